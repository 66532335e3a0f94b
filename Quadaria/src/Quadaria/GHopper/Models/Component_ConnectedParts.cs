/*
 * Takes a model, groups its elements into connected parts with ConnectedParts.solve, and outputs
 * each part's active straight-line elements as lines and its membranes as meshes. Both outputs are
 * trees with one branch per part. Each branch path is the input's target path with the part index
 * appended. Every branch is created in both trees, even when it stays empty, so branch i of the
 * lines and branch i of the meshes describe the same part.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Models
{
    public class Component_ConnectedParts : GH_Component
    {
        public Component_ConnectedParts()
            : base( Resources._ConnectedParts_Quadaria3D_,
                    Resources._ConParts,
                    Resources._ListsTheConnectedPartsOfTheActiveLineElementsOfAModel,
                    CategoryName.name(),
                    SubCategoryName.model() )
        {
            // Starts with its preview switched off on the canvas.
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("{1378E414-DA8D-410A-A141-2F1CC73F7CDD}");

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override System.Drawing.Bitmap Icon => Resources.ConnectedParts;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelFromWhichToDetermineTheConnectedParts, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam(Resources._ConnectedLines, Resources._Lines,
                Resources._ConnectedLinesOfTheModelEachBranchContainsOneConnectedPart);
            pManager.Register_MeshParam(Resources._ConnectedMeshes, Resources._Meshes,
                Resources._ConnectedMeshesOfTheModelEachBranchContainsOneConnectedPart);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 1/ input data

            GH_Model ghModelIn = null;
            // Without a model the component stops here and both outputs stay unset.
            if (!DA.GetData(0, ref ghModelIn)) return;
            Model model = ghModelIn.Value;

            // 2/ calculate

            List<List<int>> cpinds;
            // Each inner list of cpinds holds the indices into model.elems of one connected part.
            ConnectedParts.solve(model, out cpinds);
            var l3Branches = new DataTree<GH_Line>();
            var cpMeshes = new DataTree<GH_Mesh>();
            // Using the input's target path makes the part branches nest under the branch the
            // model came from when several models are processed.
            GH_Path basePath = DA.ParameterTargetPath(0);

            for (int i = 0; i < cpinds.Count; i++)
            {
                GH_Path ghPath = basePath.AppendElement(i);
                // Created before any element is added; for example, a part made only of membranes
                // still gets an empty line branch at its index.
                l3Branches.EnsurePath(ghPath);
                cpMeshes.EnsurePath(ghPath);

                foreach (int j in cpinds[i])
                {
                    ModelElement e = model.elems[j];
                    // Inactive elements are skipped, so a part whose elements are all inactive
                    // yields two empty branches.
                    if (!e.IsActive)
                    {
                        continue;
                    }

                    // Element types other than straight lines and membranes match no case and are
                    // left out of both outputs.
                    switch (e)
                    {
                        case ModelElementStraightLine straightLine:
                        {
                            // The line runs between the positions of the element's first two node
                            // indices.
                            Line3 m_l = new Line3(model.nodes[straightLine.node_inds[0]].pos,
                                model.nodes[straightLine.node_inds[1]].pos);
                            l3Branches.Add(new GH_Line(Geometry.ToRhino.Convert(m_l)), ghPath);
                            break;
                        }
                        case ModelMembrane membrane:
                            cpMeshes.Add(new GH_Mesh(Quadaria.GHopper.Geometry.ToRhino.Convert(membrane.mesh)), ghPath);
                            break;
                    }
                }
            }

            // 3/ set output

            DA.SetDataTree(0, l3Branches);
            DA.SetDataTree(1, cpMeshes);
        }
    }
}
