/*
 * Runs a shell optimization as a Grasshopper component: it reads one model and up to ten tuning
 * values, checks that the model can be used for a displacement calculation, and passes everything
 * to BESOShell.solve for a single load case. The solver returns a new model through an out
 * parameter, along with lists of intermediate models, objective values and volumes. Each of these
 * is wrapped into Grasshopper types and written to outputs 0 to 4. Input positions in
 * SolveInstance must match the registration order in RegisterInputParams, because both sides
 * address inputs only by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_BESOShell_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Registered default for the ElemIds input. Despite the field name, the input selects
        /// shell elements.
        /// </summary>
        private static string default_beamId = string.Empty;
        /// <summary>
        /// The ER description gives V(k+1) = V(k)*(1±ER), so the default 0.05 means, for example,
        /// that a volume of 100 moves to 95 or 105 in one step.
        /// </summary>
        private static double default_ER = 0.05;
        /// <summary>
        /// With the default 0.05, at most 5 of every 100 elements may be added in one step,
        /// according to the ARmax description.
        /// </summary>
        private static double default_ARmax = 0.05;
        /// <summary>
        /// Nhist and Conv work together: the objective is compared with its value Nhist iterations
        /// earlier, and a relative change below Conv counts as converged, according to the input
        /// descriptions.
        /// </summary>
        private static int default_Nhist = 5;
        private static double default_Conv = 0.01;
        private static int default_MIter = 50;
        private static double default_Rmin = 0.1;
        private static double default_Rexp = 1.0;
        /// <summary>
        /// Thickness given to elements that are switched off, so they stay in the model with almost
        /// no stiffness instead of being removed.
        /// </summary>
        private static double default_KillThick = 1e-5;

        public Component_BESOShell_1_OBSOLETE() : base(
            "BESO for Shells (Quadaria3D)", "BESOShell",
            "Bidirectional Evolutionary Structural Optimization for shell structures.",
            CategoryName.name(), SubCategoryName.algorithms()) { }

        public override Guid ComponentGuid =>
            new Guid("{706D4D4E-4188-4D7D-93B3-FBC3BEBA88BB}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Overrides Icon rather than Internal_Icon_24x24 as the BESODesigner classes do; either
        /// one supplies the toolbar bitmap.
        /// </summary>
        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.BESODesignerShells;

        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            // Item access: each solve handles exactly one model.
            pManager.AddParameter(
                new Param_Model(), "Model", "Model", "Model to be optimized",
                GH_ParamAccess.item);

            pManager.AddTextParameter(
                "Elem Ids", "ElemIds",
                "List of identifiers of shells that take part in cross section design."
                + " By default all are included.",
                GH_ParamAccess.list, default_beamId);
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter(
                "MaxIter", "MaxIter", "Maximum number of iterations",
                GH_ParamAccess.item, default_MIter);
            Params.Input[2].Optional = true;

            // TargArea is the only input with no registered default and no optional flag.
            pManager.AddNumberParameter(
                "TargArea", "TargArea", "Target area.", GH_ParamAccess.item);

            pManager.AddNumberParameter(
                "ER", "ER", "Evolutionary volume ratio: V(k+1) = V(k)*(1+-ER).",
                GH_ParamAccess.item, default_ER);
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(
                "ARmax", "ARmax",
                "Ratio between maximum number of elements to be added per step"
                + " and all elements.",
                GH_ParamAccess.item, default_ARmax);
            Params.Input[5].Optional = true;

            pManager.AddIntegerParameter(
                "Nhist", "Nhist",
                "distance between history entries of the objective function for"
                + " calculating the convergence criteria.",
                GH_ParamAccess.item, default_Nhist);
            Params.Input[6].Optional = true;

            pManager.AddNumberParameter(
                "Conv", "Conv",
                "Relative change of the objective function between two iterations"
                + " Nhist cycles apart.",
                GH_ParamAccess.item, default_Conv);
            Params.Input[7].Optional = true;

            pManager.AddNumberParameter(
                "Rmin", "Rmin",
                "Radius of influence [m] for determining the element sensitivity.",
                GH_ParamAccess.item, default_Rmin);
            Params.Input[8].Optional = true;

            pManager.AddNumberParameter(
                "Rexp", "Rexp",
                "Exponent for weighting the distance from nodes to element centers"
                + " for the calculation of sensitivities.",
                GH_ParamAccess.item, default_Rexp);
            Params.Input[9].Optional = true;

            pManager.AddNumberParameter(
                "KillThick", "KillThick",
                "Shell thickness used for soft kill of shell elements.",
                GH_ParamAccess.item, default_KillThick);
            Params.Input[10].Optional = true;
        }

        /// <summary>
        /// Output positions 0 to 4 here match the SetData and SetDataList indexes at the end of
        /// SolveInstance.
        /// </summary>
        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model(), "BESOModel", "Model", "Model after BESO.");
            pManager.RegisterParam(
                new Param_Model(), "ModelHistory", "ModelHist",
                "History of model-evolution");
            pManager.Register_DoubleParam(
                "CHistory", "CHist", "History of objective function values");
            pManager.Register_DoubleParam(
                "VHistory", "VHist", "History of volume values");
            pManager.Register_StringParam(
                "Info", "Info", "Information regarding the optimization process.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model ghModel = null;
            // Without a model the method returns before any output is set.
            if (!DA.GetData(0, ref ghModel))
                return;
            // This local is later replaced by the solver's out model, so the name refers to the
            // input model before the solve and to the result afterwards.
            Quadaria.Models.Model model = ghModel.Value;

            // The check runs before any other input is read, so an unfit model only produces this
            // warning and leaves all outputs empty.
            if (!model.fitForDisplacementCalculation())
            {
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Warning,
                    model.fitForDisplacementsCalculationMsg());
                return;
            }

            var ghElemIds = new List<GH_String>();
            DA.GetDataList(1, ghElemIds);
            // When ElemIds is not connected, this list holds the registered default entry rather
            // than being empty.
            List<string> elemIds = FromGH.Values(ghElemIds);

            // Each wrapper is created holding the default value, so that default stays in place
            // when GetData finds no data for an optional input.
            var ghMaxIter = new GH_Integer(default_MIter);
            DA.GetData(2, ref ghMaxIter);

            // Created without a default, so if GetData supplies nothing the value is whatever
            // GH_Number holds when constructed.
            var ghTargArea = new GH_Number();
            DA.GetData(3, ref ghTargArea);

            var ghER = new GH_Number(default_ER);
            DA.GetData(4, ref ghER);

            var ghARmax = new GH_Number(default_ARmax);
            DA.GetData(5, ref ghARmax);

            var ghNhist = new GH_Integer(default_Nhist);
            DA.GetData(6, ref ghNhist);

            var ghConv = new GH_Number(default_Conv);
            DA.GetData(7, ref ghConv);

            var ghRmin = new GH_Number(default_Rmin);
            DA.GetData(8, ref ghRmin);

            var ghRexp = new GH_Number(default_Rexp);
            DA.GetData(9, ref ghRexp);

            var ghKillThick = new GH_Number(default_KillThick);
            DA.GetData(10, ref ghKillThick);

            // The load case is fixed to the single identifier "0"; no input selects another one.
            var lcIds = new List<string> { "0" };

            var info = string.Empty;
            List<Quadaria.Models.Model> modelHist;
            List<double> compHist;
            List<double> volHist;
            try
            {
                // The progress callback does nothing and the cancellation token is default, so a
                // run cannot be cancelled or report progress. The out model overwrites the local
                // model, and info is passed by reference so the solver can fill it.
                Quadaria.Algorithms.BESOShell.solve(
                    model, elemIds, ghMaxIter.Value, ghTargArea.Value,
                    ghER.Value, ghARmax.Value, ghNhist.Value, ghConv.Value,
                    ghRmin.Value, ghRexp.Value, ghKillThick.Value, lcIds,
                    ref info, progress => { }, default(CancellationToken),
                    out model, out modelHist, out compHist, out volHist);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the method returns before any output is
                // written, so no partial histories appear.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                return;
            }

            // The history lists are wrapped one entry at a time, so each output list keeps the
            // solver's order and length.
            var ghModelHist = modelHist.Select(m => new GH_Model(m)).ToList();
            var ghCompHist = compHist.Select(c => new GH_Number(c)).ToList();
            var ghVolHist = volHist.Select(v => new GH_Number(v)).ToList();

            DA.SetData(0, new GH_Model(model));
            DA.SetDataList(1, ghModelHist);
            DA.SetDataList(2, ghCompHist);
            DA.SetDataList(3, ghVolHist);
            DA.SetData(4, new GH_String(info));
        }
    }
}
