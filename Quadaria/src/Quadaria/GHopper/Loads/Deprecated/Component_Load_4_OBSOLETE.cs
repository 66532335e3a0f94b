/*
 * Hidden legacy Grasshopper load component that puts eight load variants behind one Load output.
 * RegisterEvaluationUnits creates the subcomponents and asks each to register its evaluation
 * units. OnComponentLoaded notifies them in the same order when the component is loaded. At solve
 * time the active unit is matched to a subcomponent by name, and that subcomponent reads its
 * inputs and writes the output through DA. A runtime warning it reports is shown on this component
 * with an added note about exported models.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Loads.Beam.Deprecated;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Load_4_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Shared by registration, load notification and dispatch. It is empty until
        /// RegisterEvaluationUnits runs, and while it is empty every non-null unit throws.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        public Component_Load_4_OBSOLETE() : base(
          " Loads (Quadaria3D)",
          "Loads",
          "Creates all types of loads for a structural model.",
          CategoryName.name(),
          SubCategoryName.load())
        {
          Hidden = true;
        }

        public override string UnitMenuName { get { return "Type of Load:"; } }
        /// <summary>
        /// Type identity stored in saved definitions; it differs from the other load components'
        /// GUIDs, so a saved instance reloads as this exact class.
        /// </summary>
        public override Guid ComponentGuid
          { get { return new Guid("{495F7FB4-13DB-400B-BBE5-3DA9BC7188FF}"); } }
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
            subcomponents_.Add(new SubComponent_Strain_Depr_4(this));
            subcomponents_.Add(new SubComponent_Temperature_Depr_4(this));
            subcomponents_.Add(new SubComponent_UniformLineLoad_0_OBSOLETE(this));
            // The two mesh load instances differ only in the flag. Because SolveInstance matches
            // on name(), they must report different names, or the second can never be reached.
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_4(this, true)); 
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_4(this, false)); 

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
            if (unit != null)
            {
                string warning;
                GH_RuntimeMessageLevel warning_level;
                foreach (SubComponent c in subcomponents_)
                {
                    if (unit.Name.Equals(c.name()))
                    {
                        // The subcomponent chooses both the message text and its level; an empty
                        // warning posts nothing.
                        c.SolveInstance(DA, out warning, out warning_level);
                        if (warning != string.Empty)
                            AddRuntimeMessage(warning_level, warning + " May cause errors in exported models.");
                        return;
                    }
                }
                throw new Exception("Invalid sub-component");
            }
        }
    }
}
