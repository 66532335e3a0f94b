/*
 * Provides a hidden switcher component that modifies beam or shell cross sections by handing each
 * solve to one of two sub-components. RegisterEvaluationUnits fills subcomponents_ and lets each
 * sub-component register its own evaluation units with the manager. OnComponentLoaded forwards the
 * load notice to the sub-components after the base class has run. On each solve, the selected
 * evaluation unit is matched by name against the sub-components. The matching one reads the shared
 * inputs and writes the output, and any message it reports is raised on this component.
 */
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
    public class Component_CroSec_Modify_2 : GH_SwitcherComponent
    {
        /// <summary>
        /// Holds the sub-components in registration order. SolveInstance searches it from front to
        /// back, and the first sub-component whose name equals the selected unit's name handles the
        /// solve.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();

        /// <summary>
        /// Initializes a new instance of the Component_CroSec_Modify class.
        /// </summary>
        public Component_CroSec_Modify_2()
            : base(Quadaria.Properties.Resources._ModifyCrossSection_Quadaria3D_, 
                 Quadaria.Properties.Resources._ModifyCroSec,
                 Quadaria.Properties.Resources._ModifiesAllTypesOfCrossSections,
                 CategoryName.name(), SubCategoryName.crosec())
        {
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
            // Saved documents refer to this component by its GUID, so a different value would
            // leave them unable to load it.
            get { return new Guid("{49C61F01-C1D7-468A-8CAF-6A7DAAAA4C55}"); }
        }

        #region removal_candidate
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while definitions that already
        /// contain it can still load it.
        /// </summary>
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
            // All five inputs are optional. Each Params.Input index follows the order in which
            // parameters are added, so inserting or reordering an input shifts the indexes that
            // are set optional below.
            pManager.AddParameter(
                new Param_CrossSection(),
                Quadaria.Properties.Resources._Cross_minus_Section,
                Quadaria.Properties.Resources._CroSec,
                Quadaria.Properties.Resources._Cross_minus_SectionToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheNameOfTh,
                GH_ParamAccess.item);
            Params.Input[0].Optional = true;
            pManager.AddTextParameter(
                Quadaria.Properties.Resources._TypeNameOfCross_minus_Section,
                Quadaria.Properties.Resources._Name,
                Quadaria.Properties.Resources._TheTypeNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromACross_minus_SectionTable,
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddTextParameter(
                 Quadaria.Properties.Resources._FamilyNameOfCross_minus_Section,
                 Quadaria.Properties.Resources._Family,
                 Quadaria.Properties.Resources._FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization,
                 GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            // Element identifiers arrive as a list; every other input takes a single item.
            pManager.AddTextParameter(
                Quadaria.Properties.Resources._ElementIdentifiers, 
                Quadaria.Properties.Resources._ElemIds, 
                Quadaria.Properties.Resources._ListOfIdentifierOfElementsToAttachCross_minus_SectionTo,
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;
            pManager.AddColourParameter(
                Quadaria.Properties.Resources._Color, 
                Quadaria.Properties.Resources._Color, 
                Quadaria.Properties.Resources._ColorOfTheCross_minus_Section, 
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;

        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void
        RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_CrossSection(), 
                Quadaria.Properties.Resources._CrossSection,
                Quadaria.Properties.Resources._CroSec,
                Quadaria.Properties.Resources._ModifiedCrossSectionOrCrossSectionModifier
            );
        }

        protected override void RegisterEvaluationUnits(
          EvaluationUnitManager mngr)
        {
            // Both sub-components are built with this component as their owner, and each then adds
            // its own evaluation units to mngr.
            subcomponents_.Add(new SubComponent_ModifyCroSecBeam_2_OBSOLETE(this));
            subcomponents_.Add(new SubComponent_ModifyCroSecShell(this));

            foreach (var subcom in subcomponents_)
            {
                subcom.registerEvaluationUnits(mngr);
            }
        }

        protected override void OnComponentLoaded()
        {
            // Base loading runs first; only then does each sub-component get the notice.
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
            // With no evaluation unit selected, the method returns without setting the output.
            if (unit != null)
            {
                foreach (var subcom in subcomponents_)
                {
                    if (unit.Name.Equals(subcom.name()))
                    {
                        // The sub-component reports an info text and a message level. A non-empty
                        // text is shown as a runtime message at that level, with a note about
                        // exported models appended.
                        subcom.SolveInstance(DA, out var info, out var level);
                        if (info != string.Empty)
                        {
                            this.AddRuntimeMessage(level, info + " May cause errors in exported models.");
                        }
                        return;
                    }
                }
                // Reached only when no sub-component's name matches the selected unit.
                throw new Exception("Invalid sub-component");
            }
        }
    }
}
