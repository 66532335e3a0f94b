/*
 * Hidden legacy load component that also implements IObsoleteComponent. Its identity lives in a
 * mutable _guid field: SetNewGuid overwrites it with the GUID of Component_Load_8_OBSOLETE, after
 * which ComponentGuid reports that type's identity. Load work follows the switcher pattern. Six
 * subcomponents are created and registered in RegisterEvaluationUnits, told when the component has
 * loaded, and chosen by exact name in SolveInstance to fill the single Load output. Captions are
 * read from resource strings.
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
    public class Component_Load_7_OBSOLETE : GH_SwitcherComponent, IObsoleteComponent
    {
        private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();
        /// <summary>
        /// Not readonly because SetNewGuid replaces it; it starts as this class's own GUID.
        /// </summary>
        private Guid _guid = new Guid("{C9B09174-E927-4A64-9E0F-B934FAA71B97}");

        public Component_Load_7_OBSOLETE() : base(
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
        /// Does nothing, so no parameters or settings are carried from the old component to the new
        /// one here.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        { }
        public void SetNewGuid()
        {
            // Builds a complete Component_Load_8_OBSOLETE only to read its GUID, which is that
            // class's _guid initializer since the new instance's SetNewGuid is never called.
            _guid = new Component_Load_8_OBSOLETE().ComponentGuid;
        }

        /// <summary>
        /// Returns whatever _guid holds, so the value changes once SetNewGuid has run.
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
            subcomponents_.Add(new SubComponent_Strain(this));
            subcomponents_.Add(new SubComponent_Temperature(this));
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_5(this, true));
            // The mesh load class is used twice, differing only in the flag; name-based dispatch
            // needs the two names to differ.
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_5(this, false));

            foreach (SubComponent unit in subcomponents_)
                unit.registerEvaluationUnits(mngr);
        }
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Subcomponents are notified in list order, after the base class has handled the load.
            foreach (SubComponent unit in subcomponents_)
                unit.OnComponentLoaded();
        }
        protected override void SolveInstance(IGH_DataAccess DA,
                                              EvaluationUnit unit)
        {
            if (unit == null) return;
            foreach (SubComponent c in subcomponents_)
            {
                // Skips entries whose name() differs from the unit's Name; the first exact match
                // handles the call and ends the method.
                if (!unit.Name.Equals(c.name())) continue;
                c.SolveInstance(
                    DA,
                    out string warning,
                    out GH_RuntimeMessageLevel warning_level);
                if (warning!= string.Empty)
                { 
                AddRuntimeMessage(warning_level,
                                   warning + " May cause errors in exported models.");
                }
                return;
            }
            // Reached only when no subcomponent's name matches the active unit.
            throw new Exception("Invalid sub-component");
        }
    }
}
