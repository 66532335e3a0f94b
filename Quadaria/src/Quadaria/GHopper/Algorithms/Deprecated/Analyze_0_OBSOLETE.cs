/*
 * Runs a static finite-element analysis on each model in the input list and reports, for every
 * load case, the maximum displacement, the dead weight and the elastic energy. SolveInstance
 * handles the models in order. Each model is cloned, its loads and supports are added, and it is
 * then solved through Deform and Response. An EnergyVisitor is run for each load-case state. The
 * per-load-case numbers from all models are appended to one shared output branch, while the solved
 * models go to the input's own branch. The first analysis that throws stops the loop.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Grasshopper.Kernel.Types;
using feb;
using Quadaria.Models;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Quadaria.GHopper.Utilities;
using Model = Quadaria.Models.Model;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    /// <summary>
    /// This class describes the component's behavior
    /// </summary>
    public class Analyze_0_OBSOLETE : GH_Component
    {
        public Analyze_0_OBSOLETE() :
        base(
            name: "Analyze Deprecated!",
            nickname: "Analyze Deprecated!",
            description: "Calculate deflection from given model. Is deprecated. Will be removed in one of the next versions. " +
            "Use the new Analyze-component instead: it returns max. displacement, weight and compliance (=deformation energy) for each load case.",
            category: CategoryName.name(),
            subCategory: "ZZZ-Deprecated"
        )
        { }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // List access hands the whole list of models to a single SolveInstance call, so all
            // the models of one branch are analysed together and their results are merged.
            pManager.AddParameter(
                new Quadaria.GHopper.Models.Param_Model(),
                "Model",
                "Model",
                "input model for which to calculate deflections",
                GH_ParamAccess.list);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Quadaria.GHopper.Models.Param_Model(),
                "model with displacements",
                "Model",
                "Model with displacements calculated");

            pManager.Register_DoubleParam(
                "maximum displacement",
                "max.disp",
                "maximum displacement [m] of all load cases of the model at end-points and mid-points of elements");

            pManager.Register_DoubleParam(
                "maximum dead weight",
                "max.weight",
                "maximum dead weight [kN] of all load cases of the model");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The warning is added before any input is read, so it appears even when the component
            // returns early because it has no data.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
            var gh_mlist = new List<GH_Model>();
            // With no model data the method returns before any output is set.
            if (!DA.GetDataList(0, gh_mlist)) return;

            var outDisp = new DataTree<double>();
            var outWeight = new DataTree<double>();
            // This tree is filled alongside the others, but it is written out only when the
            // component has a fourth output.
            var outEnergy = new DataTree<double>();
            var outModel = new DataTree<GH_Model>();

            GH_Path gp = DA.ParameterTargetPath(0);
            outModel.EnsurePath(gp);
            // The number trees use a sub-branch of the model path. For example, input path {0}
            // gives the models {0} and the per-load-case values {0;1}.
            GH_Path pth = gp.AppendElement(1);

            outDisp.EnsurePath(pth);
            outWeight.EnsurePath(pth);
            outEnergy.EnsurePath(pth);
            
            //Loop over path
            for (int i = 0; i < gh_mlist.Count; ++i)
            {
                // Clone and deepCloneFEModel are called before AddLoadsAndSupports is applied with
                // the model's own lcActivation, and the analysis then runs on m.febmodel of this
                // copy.
                Model m = gh_mlist[i].Value.Clone();
                m.deepCloneFEModel();
                ModelBuilderFEB.AddLoadsAndSupports(m, m.lcActivation);

                try
                {
                    //calculate deflections and display the results
                    using (Deform deform = new Deform(m.febmodel))
                    using (Response r = new Response(deform))
                    {
                        // update must run before the per-load-case queries below, because
                        // maxLoadCaseDisplacement reads from this Response.
                        r.update();
                        // maxDisp is reset and then raised to the largest value over all load
                        // cases. For example, values 0.02 and 0.05 leave 0.05.
                        m.maxDisp = 0;
                        for (int i_lcc = 0; i_lcc < m.lcCombinationCollection.NumberOfLoadCases; ++i_lcc)
                        {
                            // The visitor is built for one load case from that case's state and
                            // must visit the model before elasticEnergy is read.
                            EnergyVisitor ev = new EnergyVisitor(m.febmodel, m.febmodel.state(i_lcc), i_lcc);
                            ev.visit(m.febmodel);

                            double max_disp_lc = r.maxLoadCaseDisplacement(i_lcc, 1);
                            m.maxDisp = Math.Max(m.maxDisp, max_disp_lc);
                            // Every load case of every model is appended to the same branch. Two
                            // models with three load cases each give six values in {0;1}, in model
                            // order.
                            outDisp.Add(max_disp_lc, pth);

                            double dead_weight = deform.deadWeight(i_lcc);
                            outWeight.Add(dead_weight, pth);

                            double elastic_energy = ev.elasticEnergy();
                            outEnergy.Add(elastic_energy, pth);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from the analysis is reported as a singular stiffness matrix.
                    // Only the displacement and model trees are cleared, so weight and energy
                    // values from earlier models stay. The break skips all remaining models.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Singular Stiffness-matrix: Can not solve static system.\n" +
                                                                    "Make sure that boundary conditions are set so that the structure can not move in rigid body modes.\n" +
                                                                    "You can detect rigid body modes with the BuckledShape component: \n" +
                                                                    "They will be the first few modes. \n" +
                                                                    "If you see no rigid body modes check for rotations of elements about their longitudinal axis.");
                    outDisp.Clear();
                    outModel.Clear();
                    break;
                }
                // A model reaches the output only after its analysis has finished without
                // throwing.
                GH_Model gm = new GH_Model(m);
                outModel.Add(gm, gp);
            }
            DA.SetDataTree(0, outModel);
            DA.SetDataTree(1, outDisp);
            DA.SetDataTree(2, outWeight);
            // Output index 3 is written only if more than three outputs exist, and
            // RegisterOutputParams registers three.
            if (Params.Output.Count > 3)
                DA.SetDataTree(3, outEnergy);
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.Analysis_B;

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{8C285569-3B9A-4077-AE09-9823C22B730F}"); }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while saved definitions that use it
        /// can still load it by its GUID.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden; // deprecated: hide from canvas
    }
}
