/*
 * Hidden legacy load component that can hand its identity to Component_Load through
 * IObsoleteComponent. When SetNewGuid is called, the _guid field takes Component_Load's GUID, so
 * ComponentGuid from then on reports that class's identity. The load behaviour uses seven
 * subcomponents built in RegisterEvaluationUnits, each registering its evaluation units with the
 * manager. SolveInstance matches the active unit's Name against each subcomponent's name() and
 * lets the first match fill the Load output, surfacing any warning it reports.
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

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Load_9_OBSOLETE : GH_SwitcherComponent, IObsoleteComponent
    {
        /// <summary>
        /// List reference is fixed, but entries are appended by RegisterEvaluationUnits and read by
        /// loading and dispatch.
        /// </summary>
        private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();
        /// <summary>
        /// Starts as this class's own GUID and is replaced by SetNewGuid.
        /// </summary>
        private Guid _guid = new Guid("{A425FCAB-03B5-474B-A422-2646ED230DFC}");
        public Component_Load_9_OBSOLETE() : base(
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
        /// No parameters or settings are carried to the replacement component here.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        { }

        public void SetNewGuid()
        {
            // Creates a Component_Load instance only to copy its ComponentGuid into this one.
            _guid =  new Component_Load().ComponentGuid;
        }

        /// <summary>
        /// Reads _guid on each call, so it tracks any change made by SetNewGuid.
        /// </summary>
        public override Guid ComponentGuid => _guid;

        /// <summary>
        /// Keeps the component off the toolbar, so it only appears through saved documents.
        /// </summary>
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
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_6(this, true));
            // The same mesh load class appears twice, split by the flag; dispatch by name() needs
            // their names to differ.
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_6(this, false));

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
            foreach (SubComponent c in subcomponents_)
            {
                // Only an exact, case-sensitive name match is handled; other entries are skipped.
                if (!unit.Name.Equals(c.name())) continue;
                c.SolveInstance(
                    DA,
                    out var warning,
                    out var warningLevel);
                // A non-empty warning is posted with a fixed export note at the level the
                // subcomponent chose.
                if (warning != string.Empty)
                { 
                AddRuntimeMessage(
                    warningLevel,
                    $"{warning} May cause errors in exported models.");
                }
                return;
            }
            // Reached only when unit.Name matches none of the seven subcomponents.
            throw new Exception("Invalid sub-component");
        }
    }
}
