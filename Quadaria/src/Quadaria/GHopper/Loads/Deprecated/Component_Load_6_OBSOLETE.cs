/*
 * Hidden legacy load component that sends the work for a single Load output to one of eight
 * subcomponents, with the mesh load class used twice under opposite flags. RegisterEvaluationUnits
 * must run before solving, because it fills the subcomponent list and has each entry register its
 * units. SolveInstance rejects a null unit, looks for an exact name match and lets the first match
 * write the output. It surfaces any warning with an export note and throws when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Loads.Beam.Deprecated;
using Quadaria.GHopper.Loads.Deprecated;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Load_6_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// readonly fixes only the list reference; entries are still appended in
        /// RegisterEvaluationUnits.
        /// </summary>
        private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();
        public Component_Load_6_OBSOLETE() : base(
          " Loads (Quadaria3D)",
          "Loads",
          "Creates all types of loads for a structural model.",
          CategoryName.name(),
          SubCategoryName.load())
        {
          // Turns off preview display for this component.
          Hidden = true;
        }

        public override string UnitMenuName { get { return "Type of Load:"; } }
        /// <summary>
        /// Unique identity of this class in saved documents.
        /// </summary>
        public override Guid ComponentGuid
          { get { return new Guid("{E68F8859-A7B6-42EE-AAB0-1BA14B455F6A}"); } }
        public override GH_Exposure Exposure
          { get { return GH_Exposure.hidden; } }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.Force; }
        }

        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager)
        {

        }

        protected override void RegisterOutputParams(
          GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
              new Param_Load(), "Load", "Load", "Load for a structural model.");

        }

        protected override void RegisterEvaluationUnits(
          EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new SubComponent_Gravity(this));
            subcomponents_.Add(new SubComponent_PointLoad(this));
            subcomponents_.Add(new SubComponent_Imperfection_4_OBSOLETE(this));
            subcomponents_.Add(new SubComponent_Strain(this));
            subcomponents_.Add(new SubComponent_Temperature(this));
            subcomponents_.Add(new SubComponent_UniformLineLoad_0_OBSOLETE(this));
            // Same class twice with opposite flags; dispatch goes by name(), so the two must
            // report different names to both be selectable.
            subcomponents_.Add(new SubComponent_MeshLoad(this, true)); 
            subcomponents_.Add(new SubComponent_MeshLoad(this, false)); 

            foreach (SubComponent unit in subcomponents_)
                unit.registerEvaluationUnits(mngr);
        }
        protected override void OnComponentLoaded()
        {
            // Base load handling finishes before any subcomponent is notified.
            base.OnComponentLoaded();
            foreach (SubComponent unit in subcomponents_)
                unit.OnComponentLoaded();
        }
        protected override void SolveInstance(IGH_DataAccess DA,
                                              EvaluationUnit unit)
        {
            if (unit == null) return;
            string warning;
            GH_RuntimeMessageLevel warning_level;
            foreach (SubComponent c in subcomponents_)
            {
                // string.Equals is ordinal and case-sensitive, so unit names must match name()
                // exactly, character for character.
                if (!unit.Name.Equals(c.name())) continue;
                c.SolveInstance(DA, out warning, out warning_level);
                // Empty means no warning. Otherwise the subcomponent's text gets a fixed suffix
                // and keeps the subcomponent's level.
                if (warning != string.Empty)
                    AddRuntimeMessage(warning_level, warning + " May cause errors in exported models.");
                return;
            }
            // Only reached when no subcomponent's name matches the active unit.
            throw new Exception("Invalid sub-component");
        }
    }
}
