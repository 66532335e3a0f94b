/*
 * Grasshopper debug component that meshes breps, honouring optional curves and points, and outputs
 * every intermediate stage of the mesher alongside the final mesh. The two register methods
 * declare four optional inputs and twelve outputs, and SolveInstance reads and writes them by
 * position, so their order must match the indices it uses. SolveInstance converts the edge length
 * to base units, calls Mesher.MeshBreps.Solve once, and turns its nested-list results into data
 * trees with the helper below before assigning them.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// Test component useful for optimization and debugging purposes
    /// </summary>
    public class Component_MeshBreps_Debug : GH_Component
    {
        /// <summary>
        /// The name gets a leading space and a "[DEBUG]" suffix, which keeps it distinct from the
        /// regular mesh-breps component that uses the same resource strings.
        /// </summary>
        public Component_MeshBreps_Debug()
          : base(" " + Properties.Resources._MeshBreps_Quadaria3D_ + "[DEBUG]",
                Properties.Resources._MeshBreps + "[DEBUG]",
                "Meshes multiple breps. This will consider breps intersections and accept optional curves.",
            CategoryName.name(),
            SubCategoryName.utilities())
        { }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, though it can still be placed by
        /// other means.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper matches components in saved definitions by this GUID, so changing it stops
        /// existing files from finding this component.
        /// </summary>
        public override System.Guid ComponentGuid => new Guid("28D8B8D6-FF5B-428B-808A-DA90AE04D33A");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.mMesh_Analyse;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Used here only for the unit label appended to the edge length description, so the
            // user knows which length unit to enter.
            var conv = UnitsConversionFactory.Conv().base_length;

            pManager.AddBrepParameter("Brep", "Brep", "Breps or surfaces to mesh", GH_ParamAccess.list);
            // Each Optional index refers to the parameter just added, so these lines must stay
            // paired with the registration order.
            Params.Input[0].Optional = true;
            pManager.AddCurveParameter("Curves", "Curves", "Surface curves to become mesh edges", GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            pManager.AddPointParameter("Points", "Points", "Surface points to become mesh vertices", GH_ParamAccess.list);
            Params.Input[2].Optional = true;
            // The default of 1.0 is in the user's units and is converted to base length in
            // SolveInstance.
            pManager.AddNumberParameter("Edge length", "Resolution", "Mesh resolution, the target edge length " + conv.unitB, GH_ParamAccess.item, 1.0);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // SolveInstance writes outputs by index 0 to 11 in exactly this order, so inserting or
            // reordering a parameter here shifts every later assignment.
            pManager.Register_MeshParam("Mesh3DRemeshed", "Mesh3DRemeshed", "Output Mesh", GH_ParamAccess.list);
            pManager.Register_MeshParam("Mesh3DClean", "Mesh3DClean", "The mesh before running the surface remesher", GH_ParamAccess.list);
            pManager.Register_MeshParam("Mesh3DInitial", "Mesh3DInitial", "The 2D mesh before running the remesher", GH_ParamAccess.list);
            pManager.Register_MeshParam("Mesh2DInitial", "Mesh2DInitial", "Output Mesh in 2D", GH_ParamAccess.list);
            pManager.Register_LineParam("MeshRequiredEdges", "MeshRequiredEdges", "All edges marked as required by the mesh.", GH_ParamAccess.tree);
            pManager.Register_LineParam("MeshEdges", "MeshEdges", "All edges used by the mesh.", GH_ParamAccess.tree);
            pManager.Register_CurveParam("Curves2D", "Curves2D", "The 2D curves before running the remesher", GH_ParamAccess.tree);
            pManager.Register_PointParam("ShatteredCurvesPoints3D", "ShatteredCurvesPoints3D", "All curves in 3D split into points", GH_ParamAccess.tree);
            pManager.Register_CurveParam("ShatteredCurves3D", "ShatteredCurves3D", "All trim, intersection, and user curves shattered at all intersection points", GH_ParamAccess.tree);
            pManager.Register_CurveParam("Curves3D", "Curves3D", "All trim, intersection, and user curves as input", GH_ParamAccess.tree);
            pManager.Register_BRepParam("Breps2D", "Breps2D", "The 2D breps before running the remesher", GH_ParamAccess.list);

            pManager.Register_StringParam("Info", "Info", "Log", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var conv = UnitsConversionFactory.Conv().base_length;

            List<Brep> breps = new List<Brep>();
            List<Curve> curves = new List<Curve>();
            List<Point3d> points = new List<Point3d>();
            double meshSize = 1.0;
            // The document tolerance is passed through to the solver unchanged.
            double tol = GH_Component.DocumentTolerance();

            // input
            DA.GetDataList(0, breps);
            DA.GetDataList(1, curves);
            DA.GetDataList(2, points);
            // With nothing connected, the registered default of 1.0 is used.
            DA.GetData(3, ref meshSize);

            // convert
            meshSize = conv.toBase(meshSize);

            // calculating
            Mesher.MeshBreps.Solve(
                breps, curves, points, out var meshes_remeshed, out var meshes_clean, out var meshes_inital, out var meshes_2d_with_final_density,
                out var required_edges, out var all_edges, out var curves2DTree, out var shatteredCurves2DTree,
                out var shatteredPoints3DTree, out var shatteredCurves3D, out var curves3D,
                out var shattered_breps_2d, out var strRemark, out var strInfo, meshSize, tol
                );

            // convert output
            if (strRemark != string.Empty)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, strRemark);

            // The target path of output 0 for the current iteration prefixes every tree branch, so
            // several solve iterations produce separate branches.
            GH_Path path = DA.ParameterTargetPath(0);

            // output
            DA.SetDataList(0, meshes_remeshed);
            DA.SetDataList(1, meshes_clean);
            DA.SetDataList(2, meshes_inital);
            DA.SetDataList(3, meshes_2d_with_final_density);
            // Each inner list becomes its own branch under the iteration path, for example {0;0}
            // and {0;1} for two lists under path {0}.
            DA.SetDataTree(4, NestedArrayToTree(required_edges, path));
            DA.SetDataTree(5, NestedArrayToTree(all_edges, path));
            DA.SetDataTree(6, NestedArrayToTree(shatteredCurves2DTree, path));
            DA.SetDataTree(7, NestedArrayToTree(shatteredPoints3DTree, path));
            DA.SetDataList(8, shatteredCurves3D);
            DA.SetDataList(9, curves3D);
            DA.SetDataList(10, shattered_breps_2d);
            DA.SetData(11, strInfo);
        }

        /// <summary>
        /// Outer index i becomes one extra path element, so items with 3 inner lists under prePath
        /// {2} fill branches {2;0}, {2;1} and {2;2}; an empty outer list gives an empty tree.
        /// </summary>
        private DataTree<T> NestedArrayToTree<T>(List<List<T>> items, GH_Path prePath)
        {
            DataTree<T> tree = new DataTree<T>();
            for (int i = 0; i < items.Count; i++)
            {
                tree.AddRange(items[i], prePath.AppendElement(i));
            }

            return tree;
        }

        /// <summary>
        /// Appends two path elements, outer index then inner index, so items[1][2] is added under
        /// prePath followed by {1;2}.
        /// </summary>
        private DataTree<T> DoubleNestedArrayToTree<T>(List<List<List<T>>> items, GH_Path prePath)
        {
            DataTree<T> tree = new DataTree<T>();
            for (int i = 0; i < items.Count; i++)
            {
                // Computing the outer path once per i means each inner branch only appends j.
                var subPath = prePath.AppendElement(i);
                for (int j = 0; j < items[i].Count; j++)
                {
                    tree.AddRange(items[i][j], subPath.AppendElement(j));
                }
            }

            return tree;
        }
    }
}
