using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.GHopper.CrossSections.Deprecated;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// This class provides an implementation of the "Modify CroSec" component.
    /// </summary>
    public class Component_CroSec_Modify_0_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Holds the beam and shell sub-components; the order they are added decides the order of
        /// the switcher's units.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();

        /// <summary>
        /// Initializes a new instance of the Component_CroSec_Modify class.
        /// </summary>
        public Component_CroSec_Modify_0_OBSOLETE()
            : base("Modify Cross Sections (Quadaria3D)", "Modify CroSecs",
            "Modifies all types of cross sections.",
             CategoryName.name(), SubCategoryName.crosec())
        {
            // Hidden in the canvas search as well as in the toolbar, so it only shows up when
            // loaded from old files.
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
            // The ID ties saved files to this class and must stay fixed.
            get { return new Guid("{1E78537B-C3B0-44DE-A4C2-82CE746243CE}"); }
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
            // The two sub-components are created here and not in the constructor, because they
            // need the component's evaluation-unit manager.
            subcomponents_.Add(new SubComponent_ModifyCroSecBeam_0_Deprecated(this));
            subcomponents_.Add(new SubComponent_ModifyCroSecShell_0_Deprecated(this));

            foreach (var subcom in subcomponents_)
            {
                // Each sub-component registers its own inputs as an evaluation unit that can be
                // selected.
                subcom.registerEvaluationUnits(mngr);
            }
        }

        protected override void OnComponentLoaded()
        {
            // The base call runs first, so the restored unit state is in place before the
            // sub-components read it.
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
            // With no unit selected the component does nothing and gives no output.
            if (unit != null)
            {
                foreach (var subcom in subcomponents_)
                {
                    // The unit's name must equal a sub-component's name() exactly, or no
                    // sub-component is chosen.
                    if (unit.Name.Equals(subcom.name()))
                    {
                        subcom.SolveInstance(DA, out var info, out var level);
                        // Any warning text from the sub-component is shown at its reported level,
                        // with the export caveat added.
                        if (info != string.Empty)
                        {
                            this.AddRuntimeMessage(level, info + " May cause errors in exported models.");
                        }
                        return;
                    }
                }
                // Reached only when the selected unit matches no registered sub-component.
                throw new Exception("Invalid sub-component");
            }
        }
    }
}
