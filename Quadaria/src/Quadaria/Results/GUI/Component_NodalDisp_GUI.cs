using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.Results.GUI
{
    /// <summary>
    /// Component to get Quadaria Nodal Displacements
    /// </summary>
    public class Component_NodalDisp_GUI : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the Component_NodalDisp_GUI class.
        /// </summary>
        public Component_NodalDisp_GUI()
            : base("Nodal Displacements (quadaria)", "NodeDisp",
                "Returns nodal displacements: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
                "Quadaria", "Results")
        {
            Hidden = true; // sets the initial state of the component to hidden
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Models.Param_Model(), "Analyzed model", "Model",
                "Model with calculated displacements", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The unit label becomes part of the output name and description when the outputs are
            // registered.
            Quadaria.Utilities.UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            var m = conv.m();
            pManager.RegisterParam(new Models.Param_Model(), "Analyzed model", "Model",
                "Model with calculated displacements");

            pManager.Register_VectorParam("Nodal translations " + m.unitB, "Trans",
                "Nodal translations (t) in global x-, y-, and z-direction " + m.unitB + ". For all load-cases and elements. Path-structure: Loadcase/Node/{tx, ty, tz}.");
            pManager.Register_VectorParam("Nodal rotations [rad]", "Rot", "Nodal rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Node/{rx, ry, rz}.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Quadaria.Utilities.UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            var m_unit = conv.m();
            GH_Model m = null;
            DA.GetData(0, ref m);
            if (m is null) { return; }

            // The input is cloned so that fe2model changes the clone and leaves the model owned by
            // the upstream component unchanged.
            Model m2 = (Model)m.Value.Clone();
            m2.fe2model();

            List<List<Vector3d>> disps;
            List<List<Vector3d>> rots;
            try
            {
                // Fills one list per load case, each with one vector per node; rots is read with
                // the same indices as disps below, so both must have the same shape.
                Component_NodalDisp.solve(m2, out disps, out rots);
            }
            catch (Exception ex)
            {
                // The iteration number shows which input model failed when the component runs over
                // several models.
                string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            DataTree<GH_Vector> translations = new DataTree<GH_Vector>();
            DataTree<GH_Vector> rotations = new DataTree<GH_Vector>();

            // Each output branch is the input's path plus the load-case index, e.g. an input at
            // {0;1} and load case 2 give {0;1;2}.
            GH_Path basePth = DA.ParameterTargetPath(0);

            for (int caseId = 0; caseId < disps.Count; ++caseId)
            {
                GH_Path pth = basePth.AppendElement(caseId);

                for (int nodeId = 0; nodeId < disps[caseId].Count; ++nodeId)
                {
                    // Only translations are converted to the chosen length unit; rotations stay in
                    // radians, as the output names state.
                    translations.Add(new GH_Vector(m_unit.toUnit(disps[caseId][nodeId])), pth);
                    rotations.Add(new GH_Vector(rots[caseId][nodeId]), pth);
                }
            }


            // Output 0 carries the clone produced by fe2model, not the input model.
            DA.SetData(0, new GH_Model(m2));
            DA.SetDataTree(1, translations);
            DA.SetDataTree(2, rotations);
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{2FC685B6-B45D-4AF5-9A73-8D342A3C72AB}"); }
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        /// <summary>
        /// Gets the Icon for this component.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Quadaria.Properties.Resources.Displacement; }
        }
    }
}
