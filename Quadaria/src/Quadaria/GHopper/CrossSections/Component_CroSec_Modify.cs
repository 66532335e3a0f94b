/*
 * Modifies cross sections through a switchable component whose two evaluation units come from a
 * beam sub-component and a shell sub-component. The sub-components are created and registered when
 * the units are registered. They are told when the component is loaded. On each solve the work
 * goes to the sub-component whose name equals the selected unit's name. Messages a sub-component
 * reports are raised as runtime messages at the level it chooses, with a note about exported
 * models appended.
 */
using System.Collections.Generic;
using System.Drawing;
using System;

using Grasshopper.Kernel;

using Quadaria.Properties;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.CrossSections
{
    public class Component_CroSec_Modify : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled once in RegisterEvaluationUnits, beam before shell; both loading and solving
        /// iterate it.
        /// </summary>
        List<SubComponent> subcomponents_ = new List<SubComponent>();

        public Component_CroSec_Modify() : base(Resources._ModifyCrossSection_Quadaria3D_, Resources._ModifyCroSec, Resources._ModifiesAllTypesOfCrossSections, CategoryName.name(), SubCategoryName.crosec() )
        {
            // Hides the component's viewport preview by default.
            Hidden = true;
        }

        public override string UnitMenuName => "Cross Section:";

        public override Guid ComponentGuid =>
            new Guid("31BAE47F-FBA1-4DD6-AB1D-4B40FA439919");


        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override Bitmap Icon => Resources.ModifyCrossSection;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_CrossSection(),
                Resources._Cross_minus_Section ,
                Resources._CroSec,
                Resources._Cross_minus_SectionToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheNameOfTh, 
                GH_ParamAccess.item);
            // Optional, so that an existing section can be modified on the fly or, with no input,
            // a modifier can be built from the name.
            Params.Input[0].Optional = true;
                
            pManager.AddTextParameter(
                Resources._TypeNameOfCross_minus_Section , 
                Resources._Name, 
                Resources._TheTypeNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromACross_minus_SectionTable, 
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;
                
            pManager.AddTextParameter(
                Resources._FamilyNameOfCross_minus_Section , 
                Resources._Family, 
                Resources._FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization, 
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;

            pManager.AddTextParameter(
                Resources._ElementIdentifiers, 
                Resources._ElemIds,
                Resources._ListOfIdentifierOfElementsToAttachCross_minus_SectionTo, 
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            pManager.AddColourParameter(
                Resources._Color,
                Resources._Color,
                Resources._ColorOfTheCross_minus_Section,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam( 
                new Param_CrossSection(), 
                Resources._CrossSection,
                Resources._CroSec,
                Resources._ModifiedCrossSectionOrCrossSectionModifier );
        }

        protected override void RegisterEvaluationUnits(
            EvaluationUnitManager mngr )
        {
            // Each sub-component receives this component as owner and registers its own evaluation
            // units with the manager.
            subcomponents_.Add(new SubComponent_ModifyCroSecBeam(this));
            subcomponents_.Add(new SubComponent_ModifyCroSecShell(this));

            foreach (SubComponent subcomp in subcomponents_)
            {
                subcomp.registerEvaluationUnits(mngr);
            }
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // The base class handles loading first, then each sub-component gets the same
            // notification in list order.
            foreach (SubComponent subcomp in subcomponents_)
            {
                subcomp.OnComponentLoaded();
            }
        }

        protected override void SolveInstance(
            IGH_DataAccess DA , 
            EvaluationUnit unit)
        {
            // Without a selected evaluation unit there is nothing to dispatch to, so the solve
            // produces no output.
            if (unit == null)
                return;
            string info;
            GH_RuntimeMessageLevel level;
            foreach (SubComponent subcomp in subcomponents_) {
                // Dispatch uses an exact, case-sensitive comparison between the unit name and the
                // sub-component name; the first match handles the solve.
                if (unit.Name.Equals(subcomp.name())) {
                    subcomp.SolveInstance(DA, out info, out level);
                    // Only a non-empty message is reported, and at the level the sub-component
                    // chose.
                    if (info != string.Empty)
                        AddRuntimeMessage(level, info + " May cause errors in exported models.");
                    return;
                }
            }

            // Reached only when the selected unit's name matches no registered sub-component.
            throw new Exception("Invalid sub-component");
        }
    }
}
