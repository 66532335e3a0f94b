/*
 * A deprecated Grasshopper component that takes a list of models, converts a clone of each to its
 * finite element form, and reads back the solved nodal degrees of freedom. Each converted clone is
 * passed on as an output model, and its node values for every load case are written to a data tree
 * under the input's target path. Every run first warns that a newer version exists. The run stops
 * with an error at the first model whose results are missing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper;
using Rhino.Geometry;

using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper;

namespace Quadaria.Results.Deprecated
{
    public class NodalDisp_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// The last two arguments place the component under the Quadaria tab, in the ZZZ-Deprecated
        /// subcategory.
        /// </summary>
        public NodalDisp_0_OBSOLETE()
              : base("Nodal Displacements Deprecated!", "Disp Depr!",
            "Output nodal displacements: translations/rotations in global x-, y-, and " +
            "z-direction; rotations about global x-, y- and z-axis.",
            "Quadaria", "ZZZ-Deprecated")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // List access delivers all models in one SolveInstance call, so index i in the output
            // paths follows the order of the input list.
            pManager.AddParameter(
                       new Param_Model(),
                       "Model", "Model",
                       "input model for which to determine section forces.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                   new Param_Model(),
                   "model with displacements", "Model",
                   "Model with displacements calculated");

            // This is output index 1, which gets the tree built in SolveInstance; output index 0
            // gets the models.
            pManager.Register_DoubleParam(
                "Nodal displacements", "Disp",
                "Nodal displacements: translations (t) and rotations (r) in global x-, y-, and z-direction. " +
                "For all load-cases and elements. Path-structure: Model/Loadcase/Node/{tx, ty, tz, rx, ry, rz}.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Issued on every solve, before the input is read.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
            List<GH_Model> ghmodels = new List<GH_Model>();
            if (DA.GetDataList(0, ghmodels))
            {
                DataTree<double> ow_nodal_disps = new DataTree<double>();
                List<GH_Model> output_models = new List<GH_Model>();
                // Paths extend the input's own target path, so each model's branches sit under the
                // branch its list came from.
                GH_Path root_path = DA.ParameterTargetPath(0);
                for (int i = 0; i < ghmodels.Count; ++i)
                {
                    // Clone first, since fe2model changes the model and the input instance may be
                    // shared with other components.
                    Model model = (Model)ghmodels[i].Value.Clone();
                    model.fe2model();
                    if (model.febmodel == null || 
                        !model.febmodel.displacementsReady())
                    {
                        AddRuntimeMessage(
                            GH_RuntimeMessageLevel.Error,
                            "There are no calculated results available. Did you forget to calculate the model?");
                        // Leaving on the first model without results sets no outputs, including
                        // for models already processed.
                        return;
                    }
                    // Values go to root/model/loadcase. Each node's dofs are appended to that one
                    // branch in node order, so 4 nodes with 6 dofs each give 24 values.
                    GH_Path path_i = root_path.AppendElement(i);
                    for (int k = 0; k < model.numLC; ++k)
                    {
                        GH_Path path_ik = path_i.AppendElement(k);
                        // Nodes are counted and fetched from the converted febmodel, not from
                        // model.nodes, and the index is cast to the unsigned type that node()
                        // takes.
                        for (int j = 0; j < model.febmodel.numberOfNodes(); ++j)
                        {
                            feb.Node node = model.febmodel.node((uint)j);
                            // These are the values of node j for load case k; how many a node has
                            // depends on what SWIG_dofs returns, so branch lengths follow from
                            // that.
                            feb.VectReal dofs_jk = node.SWIG_dofs(k);
                            foreach (double dof in dofs_jk)
                            {
                                double val = (double)dof;
                                ow_nodal_disps.Add(val, path_ik);                                
                            }                            
                        }
                    }                    

                    // The converted clone, not the input instance, goes out, so later components
                    // receive a model on which fe2model has already run.
                    GH_Model ghmodel = new GH_Model(model);
                    output_models.Add(ghmodel);
                }
                // Both outputs are set only here, after every model has passed the results check.
                DA.SetDataList(0, output_models);
                DA.SetDataTree(1, ow_nodal_disps);
            }
        }

        /// <summary>
        /// Keep this GUID fixed, because saved definitions find the component by it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{2BE5D359-3295-43A6-A42C-AB998F99A673}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps it off the toolbar while existing definitions can still load it.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Quadaria.Properties.Resources.Displacement; }
        }
    }
}
