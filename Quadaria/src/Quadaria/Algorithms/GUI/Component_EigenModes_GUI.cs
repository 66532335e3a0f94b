using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Models;

namespace Quadaria.Algorithms.GUI {
    /// <summary>
    /// Class Component_EigenModes_GUI defines a quadaria grasshoper-component. It contains 
    /// all methodes to build the grasshopper user-interface of the quadaria grasshopper
    /// component for the calculation of eigen modes of models.
    /// </summary>
    public class Component_EigenModes_GUI : GH_Component {
        /// <summary>
        /// Changing this GUID breaks saved definitions that use this component.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{43df4f89-0226-4470-9474-f78401c79642}"); }
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.secondary; }
        }

        /// <summary>
        /// Mode numbering seen by the user starts at one.
        /// </summary>
        private static int default_from_ind = 1;
        private static int default_NShapes = 1;

        public Component_EigenModes_GUI()
            : base("Eigen Modes (quadaria)", "EModes",
              "Calculates the eigen modes of the given model according to the special eigenvalue problem."
             , "Quadaria", "Algorithms") {
            Hidden = true;
        }

        /// <summary>
        /// This function builds the inputs of the quadaria grasshoper-component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model for which to calculate eigen-modes", GH_ParamAccess.item);
            pManager.AddIntegerParameter("From index", "FromInd", "Index of first eigen-mode to be calculated. Numbering starts from one", GH_ParamAccess.item, default_from_ind);
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("Number of modes", "NModes", "Number of modes to be calculated", GH_ParamAccess.item, default_NShapes);
            Params.Input[2].Optional = true;

        }

        /// <summary>
        /// This function builds the outputs of the quadaria grasshoper-component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
            pManager.RegisterParam(new Param_Model(), "Model with eigen-modes as load-case results", "Model", "Model with eigen-modes stored as load-cases.");
            pManager.Register_DoubleParam("Eigenvalues", "EVals", "Eigen-values of model");
        }

        /// <summary>
        /// This is the method wich is called whenever the grasshopper-component is solved.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA) {

            #region input

            GH_Model gh_mdl = null;
            if (!DA.GetData(0, ref gh_mdl)) return;

            // The model is not cloned here; solve returns the model through its out parameter,
            // which replaces this reference.
            Model model = gh_mdl.Value;

            // Without a valid license, no outputs are set.
            if (!Licenses.Component_License.license_is_valid(this, model)) return;

            if (model.elems.Count == 0) {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The model can not be calculated. it contains no elements.");
                return;
            }

            GH_Integer gh_from_ind = new GH_Integer(default_from_ind);
            DA.GetData(1, ref gh_from_ind);

            GH_Integer gh_NShapes = new GH_Integer(default_NShapes);
            DA.GetData(2, ref gh_NShapes);

            #endregion

            #region component function
            List<double> eVals;
            try {
                // The same variable is passed in and also receives the returned model, so after
                // this call model refers to the result carrying the eigen modes as load cases.
                Component_EigenModes.solve(model, gh_from_ind.Value, gh_NShapes.Value, out eVals, out model);
            } catch (Exception ex) {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, ex.Message);
                return;
            }
            #endregion

            #region transform output data to grasshopper

            List<GH_Number> evals = new List<GH_Number>();
            foreach (double d in eVals) {
                // Each value is wrapped in a GH_Number so it can be set as a Grasshopper output
                // list.
                double d_local = (double)d;
                evals.Add(new GH_Number(d_local));
            }

            #endregion

            #region set outputs
            DA.SetData(0, new GH_Model(model));
            DA.SetDataList(1, evals);
            #endregion
        }


        /// <summary>
        /// This function return the icon of the quadaria grasshoper-component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.BuckledShapes; }
        }
    }
}
