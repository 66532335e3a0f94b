using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.Models;
using feb;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Grasshopper;
using Grasshopper.Kernel.Data;

namespace Quadaria.Algorithms.Deprecated
{
    /// <summary>
    /// This class provides a grasshopper component for calculating the 
    /// deformation of a model.
    /// </summary>
    public class Analyze_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Analyze_0_OBSOLETE()
            : base("Analyze Deprecated!", "Analyze Depr!",
                "Calculate deflection from given model. Is deprecated. Will be removed in one of the next versions. Use the new Analyze-component instead: it returns max. displacement, weight and compliance (=deformation energy) for each load case.",
                "Quadaria", "ZZZ-Deprecated")
        {}

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Model", "Model",
                "input model for which to calculate deflections", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(),
                "model with displacements", "Model",
                "Model with displacements calculated");
            pManager.Register_DoubleParam("maximum displacement", "max.disp",
                "maximum displacement [m] of all loadcases of the model at end-points and mid-points of elements");
            pManager.Register_DoubleParam("maximum dead weight", "max.weight",
                "maximum dead weight [kN] of all loadcases of the model");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This warning is raised on every solve, before the input is read, so it appears even
            // when nothing gets computed.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
            List<GH_Model> model_list = new List<GH_Model>();
            // Returns without setting any output when no model arrives.
            if (!DA.GetDataList(0, model_list))
                return;
            DataTree<double> max_displacement =
                new DataTree<double>();
            DataTree<double> dead_weight =
                new DataTree<double>();
            DataTree<double> deformation_energy =
                new DataTree<double>();
            DataTree<GH_Model> def_model =
                new DataTree<GH_Model>();
            // path to input
            GH_Path gH_Path = DA.ParameterTargetPath(0);
            // including this path (though no values currently attached to this)
            // leads to another more intuitive structure when DataTrees
            // are displayed in the GH-Users-Interface.
            def_model.EnsurePath(gH_Path);
            // +1 means be responsible for one number after path from inputs
            // The responsibility for this single value will be shared with 
            // all other input values of the input path
            GH_Path gH_Path_displacements = gH_Path.AppendElement(1);
            // these ensure that for every path where we want to insert a
            // value we first create a list at this path.
            max_displacement.EnsurePath(gH_Path_displacements);
            // All models share this one path, so per-load-case values of several models are
            // appended one after another without a separator.
            dead_weight.EnsurePath(gH_Path_displacements);
            deformation_energy.EnsurePath(gH_Path_displacements);
            // Each model is cloned and solved on its own. A failure in one model stops the loop
            // for all following models.
            for (int i = 0; i < model_list.Count; i++)
            {
                // always first make a copy and only modify the copy.
                // otherwise the original input would be modified also.
                // besides the input might also be used by other components.
                // that could be fatal sometimes.
                Model model = (Model)model_list[i].Value.Clone();
                // the copy-operation above on the managed side (32bit) does
                // not copy deeply the unmanaged backend-component (on some 
                // simple examples the backend might or might not be there)
                // So we make a deep copy of the backend ourselves
                model.deepCloneFEModel();
                // creates a deformable model, the numerical core for computing
                // the deformation of the structure
                Deform febDef;
                // create the object that provides the methods 
                // for querying the deformation results
                Response febResp;
                // Any exception from building the deformable model or querying results is reported
                // as a singular stiffness matrix.
                try
                {
                    // make new Deform because model has changed
                    febDef = new Deform(model.febmodel);
                    // responses
                    febResp = new Response(febDef);
                    // ensure response values computed
                    febResp.updateNodalDisplacements();
                    // ensure response values computed
                    febResp.updateMemberForces();
                    // start with zero as mamximum displacement
                    model.maxDisp = 0.0;
                    // for each load case one value for max. displacements
                    for (int lc_i = 0; lc_i < model.numLC; lc_i++)
                    {
                        // get value
                        double lc_i_md = febResp.maxDisplacement(lc_i);
                        // keep larger value
                        model.maxDisp = Math.Max(model.maxDisp, lc_i_md);
                        // append to data tree
                        max_displacement.Add(lc_i_md, gH_Path_displacements);
                        //
                        // query dead weight of the structure for load case lc_i
                        double lci_dw = febDef.deadWeight((uint)lc_i);
                        // append that value to data tree
                        dead_weight.Add(lci_dw, gH_Path_displacements);
                        //
                        // query deformation energy of the structure for load case lc_i
                        double lc_i_de = 0.5 * febResp.compliance(lc_i);
                        // append that value to data tree
                        deformation_energy.Add(lc_i_de, gH_Path_displacements);
                    }
                    // These are released only when every step above succeeded.
                    febDef.Dispose();
                    febResp.Dispose();
                }
                catch (Exception)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                        "Singular Stiffness-matrix: Can not solve static system.\n"+
                        "Make sure that boundary conditions are set so that the structure can not move in rigid body modes.\n"+
                        "You can detect rigid body modes with the BuckledShape component: \n"+
                        "They will be the first few modes. \n"+
                        "If you see no rigid body modes check for rotations of elements about their longitudinal axis.");
                    // acknowledge that this result is void
                    max_displacement.Clear();
                    // acknowledge that this result is void
                    def_model.Clear();
                    // Stops at the first failing model. max_displacement and the model output are
                    // emptied, while dead_weight and deformation_energy keep the values already
                    // added before the failure.
                    break;
                }
                GH_Model gh_model = new GH_Model(model);
                // Models go to the plain input path, not to the path with the appended element
                // used for the numeric results.
                def_model.Add(gh_model, gH_Path);
            }
            // Output indices follow the order of registration in RegisterOutputParams.
            DA.SetDataTree(0, def_model);
            DA.SetDataTree(1, max_displacement);
            DA.SetDataTree(2, dead_weight);
            if (Params.Output.Count > 3)
                DA.SetDataTree(3, deformation_energy);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{8C285569-3B9A-4077-AE09-9823C22B730F}"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        /// Provides an Icon (24x24 pixel) for this component.
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get 
            {
                return Properties.Resources.Analysis_B;
            }
        }
    }
}
