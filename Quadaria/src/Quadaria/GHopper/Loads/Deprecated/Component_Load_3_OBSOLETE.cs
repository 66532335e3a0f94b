/*
 * Hidden legacy Grasshopper component that produces one Load output by handing the work to one of
 * seven load-type subcomponents. RegisterEvaluationUnits builds the subcomponent list and has each
 * entry register its evaluation units with the manager. OnComponentLoaded then passes the load
 * notification to each entry in the same order. SolveInstance picks the subcomponent whose name()
 * equals the active unit's Name and lets it fill the output through DA. The list stays empty until
 * RegisterEvaluationUnits has run, so any non-null unit throws before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Load_3_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled only by RegisterEvaluationUnits, and read in list order by the load notification
        /// and by dispatch.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        public Component_Load_3_OBSOLETE() : base(
          "Loads (Quadaria3D)",
          "Loads",
          "Creates all types of loads for a structural model.",
          CategoryName.name(),
          SubCategoryName.load())
        {
          // Turns off viewport preview for this component, while the hidden exposure below keeps
          // it off the toolbar.
          Hidden = true;
        }

        public override string UnitMenuName { get { return "Type of Load:"; } }
        /// <summary>
        /// Fixed type identity that Grasshopper uses to match saved instances, so changing it would
        /// leave existing files unable to resolve this component.
        /// </summary>
        public override Guid ComponentGuid
          { get { return new Guid("{C10F1492-F362-4c02-ADF9-BDF6883C79AE}"); } }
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
            subcomponents_.Add(new SubComponent_Imperfection_Depr_3(this));
            subcomponents_.Add(new SubComponent_Strain_Depr_3(this));
            subcomponents_.Add(new SubComponent_Temperature_Depr_3(this));
            subcomponents_.Add(new SubComponent_UniformLineLoad_Depr_3(this));
            subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_3(this, false)); 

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
                // The first subcomponent whose name() equals unit.Name handles the call. Any
                // warning it returns is posted with a suffix, and the method returns; getting past
                // the loop means nothing matched.
                foreach (SubComponent c in subcomponents_)
                {
                    if (unit.Name.Equals(c.name()))
                    {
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
