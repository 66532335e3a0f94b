/*
 * Extracts beam displacement results from an analyzed model and returns translations and rotations
 * as two data trees. SolveInstance reads the model, beam identifiers, load case, maximum result
 * spacing and result count, then converts the spacing from the display length unit to the base
 * unit. It passes them to Component_BeamDisp.solve, which returns lists nested by load case,
 * element and result point. These are copied into trees at path base/i/j; translations are
 * converted back to the display unit, and rotations stay in radians. The input model is also set
 * on the first output.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using Quadaria.Results.GUI;
using Quadaria.Results;

using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Results.GUI
{
    /// <summary>
    /// Quadaria beam-displacements result component.
    /// </summary>
    public class Component_BeamDisp_GUI : GH_Component
    {
        /// <summary>
        /// Registers the component in the Quadaria "Results" tab; it starts with its preview hidden.
        /// </summary>
        public Component_BeamDisp_GUI() : base("Beam Displacements (quadaria)", "BeamDisp", "Returns displacements along beams: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.", "Quadaria", "Results")
        {
            // Starts with the viewport preview hidden.
            Hidden = true;
        }

        /// <summary>
        /// Per the input descriptions, load case -1 and an empty beam identifier request all load
        /// cases and all beams. maxL -1 is used when no spacing is supplied, and 2 results per
        /// element is the default count.
        /// </summary>
        static int default_loadcase = -1;
        static string default_beamId = "";
        static double default_results_dist = -1;
        static int default_results_n = 2;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The length unit label unitB is read here and written into the parameter names and
            // descriptions when they are registered.
            UnitsConversionFactory unit = UnitsConversionFactories.Conv();
            UnitConversion unitL = unit.m();

            pManager.AddParameter(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddTextParameter("Beam identifiers", "BeamIds", "Identifiers of beams for which to retrieve results. By default all beams are included.", GH_ParamAccess.list, default_beamId);
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter("Load case", "LCase", "Number of loadcase for which to retrieve results. By default results for all load cases are retrieved.", GH_ParamAccess.item, default_loadcase);
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter("Maximum distance between results " + unitL.unitB, "maxL", "Maximum distance " + unitL.unitB + " between results.", GH_ParamAccess.item, default_results_dist);
            Params.Input[3].Optional = true;

            pManager.AddIntegerParameter("Number of results per element", "NRes", "Number of results per element. Can be overruled when providing a value for maxL.", GH_ParamAccess.item, default_results_n);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            UnitsConversionFactory unit = UnitsConversionFactories.Conv();
            UnitConversion unitL = unit.m();

            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_VectorParam("Translations " + unitL.unitB, "Trans", "Translations (t) in global x-, y-, and z-direction " + unitL.unitB + ". For all load-cases and elements. Path-structure: Loadcase/Element/{tx, ty, tz}.");
            pManager.Register_VectorParam("Rotations [rad]", "Rot", "Rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Element/{rx, ry, rz}.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory unit = UnitsConversionFactories.Conv();
            UnitConversion unitL = unit.m();

            // input
            GH_Model gh_model = null;
            DA.GetData(0, ref gh_model);
            // Without a model nothing is computed and the outputs stay empty.
            if (gh_model == null) return;

            // Beam-ids for which to return results:
            List<GH_String> beamIds = new List<GH_String>();
            DA.GetDataList(1, beamIds);
            List<string> beamIDs = FromGH.Values(beamIds);
            // An empty identifier list becomes a single empty identifier, which the BeamIds
            // description gives as the all-beams default.
            if (beamIDs.Count == 0) beamIDs.Add("");

            // load-case for which to return results:
            GH_Integer gh_lc = new GH_Integer(default_loadcase);
            DA.GetData(2, ref gh_lc);
            int loadcase = gh_lc.Value;

            // maximum length along beams for which to return results
            double maxL = default_results_dist;
            DA.GetData(3, ref maxL);
            // Only maxL is converted to the base unit; N is a count and needs no conversion.
            maxL = unitL.toBase(maxL);

            // number of results to retrieve per beam
            int N = default_results_n;
            DA.GetData(4, ref N);

            // solve
            List<List<List<Vector3d>>> trans;
            List<List<List<Vector3d>>> rot;

            Quadaria.Results.Component_BeamDisp.solve(
                gh_model.Value,
                beamIDs,
                loadcase,
                maxL,
                N,
                out trans,
                out rot);

            // An empty outer list means no results are available. The outputs stay unset, and the
            // error names the current solve iteration.
            if (trans.Count == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no calculated results available for model " + DA.Iteration + ". Did you forget to calculate the model?");
                return;
            }

            // copy results to grasshopper tree
            DataTree<GH_Vector> ghTrans = new DataTree<GH_Vector>();
            DataTree<GH_Vector> ghRot = new DataTree<GH_Vector>();

            // Paths start from the target path of output 0 for this iteration. With base {0},
            // entry i = 1 and element j = 2 land on {0;1;2}; i is the position in trans, not
            // necessarily the load case number.
            GH_Path basePath = DA.ParameterTargetPath(0);

            for (int i = 0; i < trans.Count; i++)
            {
                GH_Path iPath = basePath.AppendElement(i);
                for (int j = 0; j < trans[i].Count; j++)
                {
                    GH_Path jPath = iPath.AppendElement(j);
                    foreach (Vector3d vec in trans[i][j])
                    {
                        // toUnit turns base-unit translations back into the display length unit
                        // named in the output.
                        ghTrans.Add(new GH_Vector(unitL.toUnit(vec)), jPath);
                    }
                    // Rotations are indexed with the same i and j as translations, so rot needs at
                    // least the nested shape of trans; they are copied without unit conversion.
                    foreach (Vector3d vec in rot[i][j])
                    {
                        ghRot.Add(new GH_Vector(vec), jPath);
                    }
                }
            }

            // The same model object is passed on so components further along can reuse it.
            DA.SetData(0, gh_model);
            DA.SetDataTree(1, ghTrans);
            DA.SetDataTree(2, ghRot);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_BeamDisplacements;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{13191A7B-1EDB-4407-BBF1-97F394376FFF}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }
    }
}
