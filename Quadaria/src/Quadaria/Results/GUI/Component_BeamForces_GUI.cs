/*
 * A Grasshopper component that returns section forces of the beam elements of an analyzed model as
 * six data trees. SolveInstance reads the model, the beam identifiers, the load case and the
 * sampling settings, converts the distance input to base units, and passes a clone of the model to
 * Component_BeamForces.solve. The nested result is split into one tree per force component,
 * converted to display units, and output together with the clone. Unit labels in parameter names
 * come from the unit conversion that is current at registration time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Quadaria.Results.GUI {
    /// <summary>
    /// Class Component_BeamForces_GUI defines the quadaria grasshopper component for post processing of
    /// section forces. It retrieves the forces for the beam
    /// elements of the model.
    /// </summary>
    public class Component_BeamForces_GUI : GH_Component {
        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this fixed GUID; changing
        /// it breaks that identification in existing documents.
        /// </summary>
        public override Guid ComponentGuid =>
            new Guid("{156B3881-561B-47F5-AE6B-42C99251F58C}");

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        /// <summary>
        /// -1 is passed as the load case when LCase is not connected.
        /// </summary>
        private static int default_loadcase = -1;
        private static string default_beamId = "";

        /// <summary>
        /// -1 is the maxL value used when the input is not connected; the NRes description says
        /// NRes is overruled only when maxL is given.
        /// </summary>
        private static double default_results_dist = -1;
        /// <summary>
        /// Default number of results per elements / 2 nodes
        /// </summary>
        private static int default_results_n = 2;

        public Component_BeamForces_GUI()
            : base("Beam Forces (quadaria)", "B-Forces",
             "Retrieves section forces for all beam elements of the model.",
             "Quadaria", "Results") {
            // Turns the component's preview off by default.
            Hidden = true;
        }

        /// <summary>
        /// Inputs are registered at indices 0 to 4, and the Optional flags and the GetData calls in
        /// SolveInstance address them by these positions.
        /// </summary>
        override protected void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
            Utilities.UnitsConversionFactory conversionFactories = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion lenConversion = (Utilities.UnitConversion)conversionFactories.m();

            pManager.AddParameter(new Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddTextParameter("Beam Identifiers", "BeamIds", "Identifiers of beams for which to retrieve results. By default all beams are included.", GH_ParamAccess.list, default_beamId);
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("LCase", "LCase", "Number of loadcase for which to retrieve results. By default results for all load cases are retrieved.", GH_ParamAccess.item, default_loadcase);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Maximum distance between results " + lenConversion.unitB, "maxL", "Maximum distance " + lenConversion.unitB + " between results.", GH_ParamAccess.item, default_results_dist);
            Params.Input[3].Optional = true;
            pManager.AddIntegerParameter("Number of results per beam element", "NRes", "Number of results per beam element. Can be overruled when providing a value for maxL.", GH_ParamAccess.item, default_results_n);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Outputs are registered in the order model, N, Vz, Vy, Mt, My, Mz; the SetDataTree
        /// indices in SolveInstance follow this order.
        /// </summary>
        override protected void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
            Utilities.UnitsConversionFactory conversionFactories = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion forceConversion = (Utilities.UnitConversion)conversionFactories.kN();
            Utilities.UnitConversion momentConversion = (Utilities.UnitConversion)conversionFactories.kNm();

            pManager.RegisterParam(new Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_DoubleParam("Normal Force " + forceConversion.unitB, "N", "Axial forces N " + forceConversion.unitB + " of all beam elements of all load-cases. \nN: Compressive forces < 0; tensile forces > 0.");
            pManager.Register_DoubleParam("Shear force Vz " + forceConversion.unitB, "Vz", "Shear force Vz " + forceConversion.unitB + " in local Z-direction of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Shear force Vy " + forceConversion.unitB, "Vy", "Shear force Vy " + forceConversion.unitB + " in local Y-direction of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment Mt " + momentConversion.unitB, "Mt", "Torsional moment Mt " + momentConversion.unitB + " of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment My " + momentConversion.unitB, "My", "Moment My " + momentConversion.unitB + " of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment Mz " + momentConversion.unitB, "Mz", "Moment Mz " + momentConversion.unitB + " of all beam elements of all load-cases.");
        }

        /// <summary>
        /// This function solves the grasshopper component for post processing of section forces.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA) {
            Utilities.UnitsConversionFactory conversionFactories = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion lenConversion = (Utilities.UnitConversion)conversionFactories.m();
            Utilities.UnitConversion forceConversion = (Utilities.UnitConversion)conversionFactories.kN();
            Utilities.UnitConversion momentConversion = (Utilities.UnitConversion)conversionFactories.kNm();

            #region input

            // model
            Models.GH_Model gh_model = null;
            // When no model is connected, the method returns without outputs or a warning.
            DA.GetData(0, ref gh_model);
            if (gh_model == null) return;
            // fe2model and solve both work on the clone, and the clone is what gets output.
            Models.Model model = (Models.Model)gh_model.Value.Clone();
            model.fe2model();

            // element ids
            List<GH_String> gh_ids = new List<GH_String>();
            DA.GetDataList(1, gh_ids);
            List<string> ids = Utilities.FromGH.Values(gh_ids);
            // An empty identifier list is replaced by one empty string, the same value as the
            // input's default.
            if (ids.Count == 0)
                ids.Add("");

            // loadcase
            GH_Integer gh_lc = new GH_Integer(default_loadcase);
            DA.GetData(2, ref gh_lc);
            int lc = gh_lc.Value;

            // results per beam
            double res_dist = default_results_dist;
            // res_dist is converted to base units even when it keeps the default -1.
            DA.GetData(3, ref res_dist);
            res_dist = lenConversion.toBase(res_dist);
            int n_res = default_results_n;
            DA.GetData(4, ref n_res);
            #endregion

            #region component function

            List<List<List<List<double>>>> result;
            string errMessage;
            try {
                // Any exception becomes a warning prefixed with the iteration number, and no
                // outputs are set.
                Component_BeamForces.solve(model, ids, lc, res_dist, n_res, out result);
            } catch (Exception ex) {
                errMessage = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, errMessage);
                return;
            }
            #endregion

            #region create data trees
            DataTree<double> tree_n = new DataTree<double>();
            DataTree<double> tree_vy = new DataTree<double>();
            DataTree<double> tree_vz = new DataTree<double>();
            DataTree<double> tree_mt = new DataTree<double>();
            DataTree<double> tree_my = new DataTree<double>();
            DataTree<double> tree_mz = new DataTree<double>();

            // Each result[i][j] goes to the path formed by output 0's target path plus i and j
            // (target {0} gives {0;i;j}), and that path holds its sample values in order.
            GH_Path pathZero = DA.ParameterTargetPath(0);
            for (int i = 0; i < result.Count; ++i) {
                GH_Path pathI = pathZero.AppendElement(i);
                for (int j = 0; j < result[i].Count; ++j) {
                    GH_Path pathJ = pathI.AppendElement(j);
                    List<List<double>> res = result[i][j];
                    foreach (List<double> r in res) {
                        // r[1] goes to the Vy tree and r[2] to the Vz tree, while the outputs list
                        // Vz before Vy. Entries 0 to 2 are converted as forces and entries 3 to 5
                        // as moments.
                        tree_n.Add(forceConversion.toUnit(r[0]), pathJ);
                        tree_vz.Add(forceConversion.toUnit(r[2]), pathJ);
                        tree_vy.Add(forceConversion.toUnit(r[1]), pathJ);
                        tree_mt.Add(momentConversion.toUnit(r[3]), pathJ);
                        tree_my.Add(momentConversion.toUnit(r[4]), pathJ);
                        tree_mz.Add(momentConversion.toUnit(r[5]), pathJ);
                    }
                }
            }
            #endregion

            #region set outputs

            // The trees are set at the indices fixed in RegisterOutputParams.
            DA.SetData(0, new Models.GH_Model(model));
            DA.SetDataTree(1, tree_n);
            DA.SetDataTree(2, tree_vz);
            DA.SetDataTree(3, tree_vy);
            DA.SetDataTree(4, tree_mt);
            DA.SetDataTree(5, tree_my);
            DA.SetDataTree(6, tree_mz);
            #endregion
        }

        protected override Bitmap Icon => Properties.Resources.sectionForces;
    }
}
