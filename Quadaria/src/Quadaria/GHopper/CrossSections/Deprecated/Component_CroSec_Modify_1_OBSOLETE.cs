using System;
using System.Collections.Generic;

using Grasshopper.Kernel;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System.Drawing;
using Quadaria.GHopper.CrossSections.Deprecated;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// This class provides an implementation of the "Modify CroSec" component.
    /// </summary>
    public class Component_CroSec_Modify_1_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Same switcher layout as version 0, with the newer shell sub-component in place of the
        /// old one.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();

        /// <summary>
        /// Initializes a new instance of the Component_CroSec_Modify class.
        /// </summary>
        public Component_CroSec_Modify_1_OBSOLETE()
            : base("Modify Cross Sections (Quadaria3D)", "Modify CroSecs",
            "Modifies all types of cross sections.",
             CategoryName.name(), SubCategoryName.crosec())
        {
            // Hidden flag so the component is not offered to users, while old files still load it.
            this.Hidden = true;
        }

        public override string UnitMenuName
        {
            get { return "Cross Section:"; }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Fixed ID that distinguishes this version from the other Modify versions in saved
            // files.
            get { return new Guid("{BD305C74-04B2-49F4-9992-F3FD1A3125C4}"); }
        }

        #region removal_candidate
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
        #endregion

        /// <summary>
        /// Read icons from resource.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.ModifyCrossSection;
            }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void
        RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void
        RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section",
                                   "CroSec",
                                   "Modified cross section or cross section modifier.");
        }

        protected override void RegisterEvaluationUnits(
          EvaluationUnitManager mngr)
        {
            // A beam sub-component is paired with the shared shell sub-component; files saved with
            // this version expect these two units.
            subcomponents_.Add(new SubComponent_ModifyCroSecBeam_1_OBSOLETE(this));
            subcomponents_.Add(new SubComponent_ModifyCroSecShell(this));

            // Registration follows list order, so that order decides which unit comes first.
            foreach (var subcom in subcomponents_)
            {
                subcom.registerEvaluationUnits(mngr);
            }
        }

        protected override void OnComponentLoaded()
        {
            // Base loading has to finish before the sub-components restore their own state.
            base.OnComponentLoaded();
            // all components read in
            foreach (var subcom in subcomponents_)
            {
                subcom.OnComponentLoaded();
            }
        }

        /// <summary>
        /// Compute Solution for the chosen evaluation unit.
        /// </summary>
        protected override void
        SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            if (unit != null)
            {
                // The selected unit is dispatched to the sub-component whose name matches it.
                foreach (var subcom in subcomponents_)
                {
                    if (unit.Name.Equals(subcom.name()))
                    {
                        subcom.SolveInstance(DA, out var info, out var level);
                        // An empty message means success, so no runtime message is added.
                        if (info != string.Empty)
                        {
                            this.AddRuntimeMessage(level, info + " May cause errors in exported models.");
                        }
                        return;
                    }
                }
                // A unit name that matches nothing is treated as a fault and is raised as an
                // exception.
                throw new Exception("Invalid sub-component");
            }
        }
    }
}
