/*
 * Computes buckling modes and positive buckling load factors for a model in a hidden Grasshopper
 * component. It reads the model, checks the license, requires at least one element and one
 * support, then reads four optional solver settings that keep their defaults when unset. It calls
 * Buckling.solve, which returns the factors, a model with the modes stored as load cases, and a
 * message. Solver exceptions become errors and a non-empty solver message becomes a warning. The
 * returned model and factors go to outputs 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Algorithms;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_Buckling_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Mode numbering starts at one, so the default asks for the first mode, which the
        /// description calls the governing one.
        /// </summary>
        private static int default_from_ind = 1;
        private static int default_NShapes = 1;
        /// <summary>
        /// Iteration limit and tolerance for the eigenvalue iteration; both are passed straight to
        /// Buckling.solve without range checks here.
        /// </summary>
        private static int default_MaxIter = 300;
        private static double default_Eps = 1e-7;

        public Component_Buckling_0_OBSOLETE() : base(
            "Buckling Modes (Quadaria3D)", "BModes",
            "Calculates the buckling modes of the given model under a specified"
            + " load case and the buckling load factors. Returns positive buckling"
            + " load factors only.", CategoryName.name(), SubCategoryName.algorithms())
        {
            // Setting Hidden switches off the component's viewport preview; it is separate from
            // Exposure, which hides the component from the toolbar.
            Hidden = true;
        }

        public override Guid ComponentGuid => 
            new Guid("{A3FA4D7D-9ABE-4AA0-AC8C-3E51A8BF58E7}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.BucklingModes;
        
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(), "Model", "Model",
                "Model for which to calculate buckling-modes", GH_ParamAccess.item);
            
            pManager.AddIntegerParameter(
                "From index", "FromInd",
                "Index of first buckling-mode to be calculated."
                +" Numbering starts from one. The first one governs the problem.",
                GH_ParamAccess.item, default_from_ind);
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter(
                "Number of modes", "NModes", "Number of modes to be calculated.",
                GH_ParamAccess.item, default_NShapes);
            Params.Input[2].Optional = true;

            pManager.AddIntegerParameter(
                "Maximum number of iterations", "MaxIter",
                "Maximum number of Mises vector iterations for determining the eigenvalues.",
                GH_ParamAccess.item, default_MaxIter);
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter(
                "Epsilon", "Eps", "Convergence criteria for calculating the eigenvalues.",
                GH_ParamAccess.item, default_Eps);
            Params.Input[4].Optional = true;
        }
        
        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model(),
                "Model with buckling-modes as load-case results", "Model",
                "Model with buckling-modes stored as load-cases.");
            pManager.Register_DoubleParam(
                "Buckling-load-factors", "BLFacs",
                "Buckling load factors for the selected load-case.");
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model ghModel = null;
            if (!DA.GetData(0, ref ghModel))
                return;
            Quadaria.Models.Model model = ghModel.Value;
            // The license is checked against the model before its contents are inspected; on
            // failure the method stops after showing msg.
            var licensed = Quadaria.Licenses.License.license_is_valid(model, out var msg);
            if (!licensed)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            // This only checks that the element and support collections are non-empty. The warning
            // text is borrowed from the displacement-fitness message rather than coming from a
            // check of the same kind.
            if (!(model.elems.Count > 0 && model.supports.Count > 0))
            {
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Warning,
                    model.fitForDisplacementsCalculationMsg());
                return;
            }

            // Each setting is read into a wrapper that already holds its default, so an
            // unconnected optional input yields that default.
            var ghFromInd = new GH_Integer(default_from_ind);
            DA.GetData(1, ref ghFromInd);
            int fromInd = ghFromInd.Value;

            var ghNModes = new GH_Integer(default_NShapes);
            DA.GetData(2, ref ghNModes);
            int nModes = ghNModes.Value;

            var ghMaxIter = new GH_Integer(default_MaxIter);
            DA.GetData(3, ref ghMaxIter);
            int maxIter = ghMaxIter.Value;

            var ghEps = new GH_Number(default_Eps);
            DA.GetData(4, ref ghEps);
            double eps = ghEps.Value;

            // The sign is fixed at 1; there is no input to select it.
            int sign = 1;

            // Starts empty so that only a message actually produced by the solver triggers the
            // warning below.
            var solverMsg = string.Empty;
            List<double> bLoadFactors;
            try
            {
                // The out model replaces the local model, so output 0 carries the model with the
                // modes, not the model that was passed in.
                Quadaria.Algorithms.Buckling.solve(
                    model, fromInd, nModes, maxIter, eps, sign,
                    out bLoadFactors, out model, out solverMsg);
            }
            catch (Exception ex)
            {
                // On an exception the method returns before any output is set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                return;
            }
            // Warnings do not stop the run; the results are still written below.
            if (solverMsg != string.Empty)
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, solverMsg); }

            // Each factor is wrapped in order, so the output list has the same order and length as
            // bLoadFactors.
            var bLoadFacts = bLoadFactors.Select(n => new GH_Number(n)).ToList();

            DA.SetData(0, new GH_Model(model));
            DA.SetDataList(1, bLoadFacts);
        }
    }
}
