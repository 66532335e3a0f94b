/*
 * Hidden legacy load component that combines strain and temperature subcomponents without a
 * deprecated suffix with deprecated imperfection, line and mesh load ones. RegisterEvaluationUnits
 * constructs eight subcomponents, and each registers its evaluation units with the manager in list
 * order. At solve time the active unit's Name selects the subcomponent, which fills the single
 * Load output. If it returns a non-empty warning, the warning is shown with a note that exported
 * models may be affected.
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
    public class Component_Load_5_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Order here is both the registration order and the search order in SolveInstance, so if
        /// two entries share a name the earlier one wins.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        public Component_Load_5_OBSOLETE() : base(
          " Loads (Quadaria3D)",
          "Loads",
          "Creates all types of loads for a structural model.",
          CategoryName.name(),
          SubCategoryName.load())
        {
          // Hides preview geometry; the exposure override below keeps the component off the
          // toolbar.
          Hidden = true;
        }

        public override string UnitMenuName { get { return "Type of Load:"; } }
        /// <summary>
        /// Persisted identity of this class; files saved with it resolve back here.
        /// </summary>
        public override Guid ComponentGuid
          { get { return new Guid("{F0B8C266-6D81-485C-B696-4980071BA603}"); } }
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
            // A null unit leaves nothing to dispatch, so the call ends without setting output or
            // posting a message.
            if (unit != null)
            {
                string warning;
                GH_RuntimeMessageLevel warning_level;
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
                // Reached only when unit.Name matches none of the eight subcomponents, for example
                // a stored unit name that none of them reports.
                throw new Exception("Invalid sub-component");
            }
        }
    }
}
