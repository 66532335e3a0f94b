/*
 * Hidden legacy load component that takes part in IObsoleteComponent replacement. Calling
 * SetNewGuid replaces its mutable _guid with the GUID of Component_Load_9_OBSOLETE, so
 * ComponentGuid then reports that type's identity instead of its own. For load creation,
 * RegisterEvaluationUnits creates seven subcomponents, including a point displacement one, and has
 * each register its evaluation units. SolveInstance passes the active unit to the subcomponent
 * whose name() matches, and that subcomponent writes the Load output and may report a warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Loads.Beam;
using Quadaria.GHopper.Loads.Beam.Deprecated;
using Quadaria.GHopper.Loads.Deprecated;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Load_8_OBSOLETE : GH_SwitcherComponent, IObsoleteComponent
    {
        /// <summary>
        /// Shared subcomponent list. It is empty until RegisterEvaluationUnits fills it, and after
        /// that it drives the load notification and name lookup.
        /// </summary>
        private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();
        /// <summary>
        /// Mutable so SetNewGuid can replace it; it starts as this class's own identity.
        /// </summary>
        private Guid _guid = new Guid("{3598D812-0D6C-4A7C-8D89-19D487862572}");
        public Component_Load_8_OBSOLETE() : base(
          $" {Properties.Resources._Loads_Quadaria3D_}",
          Properties.Resources._Loads,
          Properties.Resources._CreatesAllTypesOfLoadsForAStructuralModel,
          CategoryName.name(),
          SubCategoryName.load())
        {
          Hidden = true;
        }

        public override string UnitMenuName => "Type of Load:";

        /// <summary>
        /// Empty: this class adds no adjustment when a replacement component is created.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        { }

        public void SetNewGuid()
        {
            // The value read here is Component_Load_9_OBSOLETE's _guid initializer, because the
            // freshly built instance never has its own SetNewGuid called.
            _guid = new Component_Load_9_OBSOLETE().ComponentGuid;
        }

        /// <summary>
        /// Reflects _guid, so before SetNewGuid it is this class's GUID, and after it the next
        /// class's GUID.
        /// </summary>
        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resources.Force;

        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager)
        { }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Load(),
                Properties.Resources._Load,
                Properties.Resources._Load,
                Properties.Resources._LoadForAStructuralModel);
        }

        protected override void RegisterEvaluationUnits(
          EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new SubComponent_Gravity(this));
            subcomponents_.Add(new SubComponent_PointLoad(this));
            subcomponents_.Add(new SubComponent_PointDisplacement(this));
            subcomponents_.Add(new SubComponent_Strain(this));
            subcomponents_.Add(new SubComponent_Temperature(this));
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_5(this, true));
            // Both mesh entries come from one class and differ only in the flag, so their name()
            // values must differ for each to be selectable.
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_5(this, false));

            foreach (SubComponent unit in subcomponents_)
                unit.registerEvaluationUnits(mngr);
        }
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            foreach (SubComponent unit in subcomponents_)
                unit.OnComponentLoaded();
        }
        protected override void SolveInstance(IGH_DataAccess DA,
                                              EvaluationUnit unit)
        {
            if (unit == null) return;
            // Linear search in registration order; the first name match wins and returns.
            foreach (SubComponent c in subcomponents_)
            {
                if (!unit.Name.Equals(c.name())) continue;
                c.SolveInstance(
                    DA,
                    out var warning,
                    out GH_RuntimeMessageLevel warningLevel);
                // Posts the warning with a fixed export note at the level the subcomponent chose;
                // an empty string means no message.
                if (warning != string.Empty)
                    AddRuntimeMessage(
                        warningLevel,
                        $"{warning} May cause errors in exported models.");
                return;
            }
            // Reached only if the unit's Name matches none of the seven subcomponents.
            throw new Exception("Invalid sub-component");
        }
    }
}
