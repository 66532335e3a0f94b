/*
 * Traces force flow lines over the triangulated shell meshes of an analysed model and returns them
 * as a Grasshopper line tree. SolveInstance reads the model, a list of line or point sources, a
 * global force direction and tracing tolerances. It then merges the model's tri meshes into one
 * ShellMesh and derives nodal flow directions for the chosen layer. These directions and the
 * displaced nodal positions feed a single TriStream tracer, which traces each source line in turn.
 * Every resulting flow path is split into straight segments between consecutive displaced
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;

using Rhino.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.GHopper.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Algorithms;
using Grasshopper.Kernel.Parameters;

using Material = Quadaria.Materials.FemMaterial;

using Quadaria.GHopper.Attributes;
using Quadaria.Exceptions;
using Quadaria.Utilities;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.Loads;

using feb = Quadaria.Utilities.FEBruarySwigInterface;

namespace Quadaria.Results.Deprecated
{
    public class Component_ForceFlowLines_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Defaults serve both as the registered input defaults and as the starting values in
        /// SolveInstance. The layer default 0 lies halfway between the lower (-1) and upper (+1)
        /// sides.
        /// </summary>
        private static int default_layer_pos = 0;
        private static double default_max_sec_len = 0.5;
        /// <summary>
        /// Angle tolerance in degrees. SolveInstance converts it to radians, so 5 becomes about
        /// 0.0873.
        /// </summary>
        private static double default_dAtol = 5.0;
        private static double default_theta = 0;

        public Component_ForceFlowLines_0_OBSOLETE()
            : base("Force Flow Lines on Shells (quadaria)", 
                   "ShellForceFlow",
                   "Returns force flow line in shell in the global direction provided at intersection point of given line with shell.", 
                   "Quadaria", 
                   "Results")
        {
        }

        /// <summary>
        /// The input order fixes the indices read in SolveInstance: 0 model, 1 layer, 2 force
        /// direction, 3 sources, 4 segment length, 5 angle tolerance, 6 theta. Reordering the
        /// inputs means changing every DA.GetData index.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddNumberParameter("Layer", "Layer", "Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.", GH_ParamAccess.item, default_layer_pos);
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter("Global Force Direction", "ForceDir", "Global direction of force for which flow lines shall be generated. Gets projected to elements in case of curved shell geometry and then renders approximate results.", GH_ParamAccess.item);
            pManager.AddGenericParameter("List of sources of force flow lines (Lines|Points)", "Sources", "List of lines that intersect the shell or points close to it that define the source of a force flow line.",
                GH_ParamAccess.list);
            pManager.AddNumberParameter(
                "Segment Length", "Seg-L",
                "Approximate length of the segments of the stream lines [m].",
                GH_ParamAccess.item, default_max_sec_len);
            Params.Input[4].Optional = true;
            pManager.AddNumberParameter(
                "dA", "dA",
                "Approximate maximum angle between the segments of the stream lines [°].",
                GH_ParamAccess.item, default_dAtol);
            Params.Input[5].Optional = true;
            pManager.AddNumberParameter(
                "Theta", "Theta",
                "Angular deviation of displayed lines from flow lines [°].",
                GH_ParamAccess.item, default_theta);
            Params.Input[6].Optional = true;
        }

        /// <summary>
        /// Output 0 passes the model on; output 1 carries the segment tree built from the traced
        /// paths.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_LineParam("Line", "Line", "flow line.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input
            Quadaria.Models.GH_Model ghmodel = null;
            // A missing model ends the solve silently, with no outputs set.
            DA.GetData<Quadaria.Models.GH_Model>(0, ref ghmodel);
            if (ghmodel == null)
            {
                return;
            }

            List<IGH_Goo> sources = new List<IGH_Goo> { };
            if (!DA.GetDataList(3, sources))
            {
                return;
            }

            List<Rhino.Geometry.Line> src_lines = new List<Rhino.Geometry.Line>();
            // Lines are used as they are. A point is turned into a line through the model's
            // intersectionLine and is dropped without a message when that returns false. Any item
            // that is neither aborts the whole solve with an error, so one bad item yields no
            // output for this iteration.
            foreach (IGH_Goo goo in sources)
            {
                Rhino.Geometry.Point3d point = new Rhino.Geometry.Point3d();
                Rhino.Geometry.Line line = new Rhino.Geometry.Line();
                if (Utils.convert(goo, ref line)) src_lines.Add(line);
                else if (Utils.convert(goo, ref point))
                {
                    if (ghmodel.Value.intersectionLine(point, out line)) src_lines.Add(line);
                    continue;
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.");
                    return;
                }
            }
            GH_Vector ghForceDir = null;
            DA.GetData(2, ref ghForceDir);
            if (ghForceDir == null)
            {
                return;
            }

            double max_sec_len = default_max_sec_len;
            DA.GetData(4, ref max_sec_len);
            double dAtol = default_dAtol;
            DA.GetData(5, ref dAtol);
            // Both angles arrive in degrees and are converted to radians before reaching the
            // native code; for example, a theta of 90 becomes π/2 ≈ 1.5708.
            dAtol = dAtol / 180.0 * System.Math.PI;
            double theta = default_theta;
            DA.GetData(6, ref theta);
            theta = theta / 180.0 * System.Math.PI;

            // Step bound for the tracer, read from the settings key with 500 passed alongside. It
            // is cast to uint because the native calls take unsigned counts.
            uint max_iter = (uint)INIReader.Instance().asInt("maximum_mesh_lines_per_element", 500); 
            double layer_pos = default_layer_pos;
            DA.GetData(1, ref layer_pos);

            DataTree<GH_Line> stream_lines = new DataTree<GH_Line>();
            // Output paths start from the target path of the model input, so results stay grouped
            // per model branch.
            GH_Path path = DA.ParameterTargetPath(0);
            Quadaria.Models.Model model = ghmodel.Value;
            // Tracing needs solved displacements. Without them an error is reported and nothing is
            // output.
            if (model.febmodel == null || !model.febmodel.displacementsReady())
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                            "There are no calculated results available for model "
                            + DA.Iteration + ". Did you forget to calculate the model?");
                return;
            }

            // All tri meshes of the native model are merged into one shell mesh.
            // finalizeConstruction is called after the last add and before any result query.
            feb.ShellMesh shellMesh = new feb.ShellMesh();
            for (uint i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
                shellMesh.add(model.febmodel.triMesh(i));
            shellMesh.finalizeConstruction();
            Rhino.Geometry.Vector3d forceDir = ghForceDir.Value;
            feb.Vec3d dir = new feb.Vec3d(forceDir[0], forceDir[1], forceDir[2]);
            // Computes nodal flow directions for the single global force direction at the
            // requested layer, using the model's state superposition factors and the deviation
            // angle theta.
            feb.VectVec3d dirs = shellMesh.nodalFlowDirResult(dir, layer_pos,
                model.superimpFacsStates, theta);
            // Nodes are placed at their displaced positions using the displacement superposition
            // factors, and the segments below are built from pos_disp.
            feb.VectVec3d dp = shellMesh.nodalVectorResult(feb.SurfaceResultTag.displaced_position,
                model.superimpFacsDisplacements);
            // One tracer serves all sources. The value 1e-08 is passed as a tolerance alongside
            // max_iter and the angle limit.
            feb.TriStream stream = new feb.TriStream(shellMesh.mesh(), dp, max_iter, 1e-08, dAtol);
            stream.addNodalVecs(dirs);
            int j = 0;

            foreach (Rhino.Geometry.Line line in src_lines)
            {
                // Each source adds one path level, numbered in src_lines order, so points without
                // an intersection take no index. Flow paths add a second level; for example,
                // target {0}, second source and third path gives {0;1;2}.
                GH_Path path2 = path.AppendElement(j++);

                feb.Vec3d src1 = new feb.Vec3d(line.FromX, line.FromY, line.FromZ);
                feb.Vec3d src2 = new feb.Vec3d(line.ToX, line.ToY, line.ToZ);

                bool has_seglen = false;
                // Traces from the segment src1–src2. The flow path count and paths are read back
                // from the same tracer before the next source is traced.
                stream.traceNodalDirections(0, src1, src2,
                    max_sec_len, max_iter, has_seglen);

                for (int i = 0; i < stream.numberOfFlowPaths(); ++i)
                {
                    GH_Path path3 = path2.AppendElement(i);
                    feb.VectFlowPathPos flowpath = stream.flowpath((uint)i);
                    // A path with n positions gives n−1 segments, so a path of zero or one
                    // position adds nothing.
                    for (int iter = 0; iter < flowpath.Count - 1; ++iter)
                    {
                        feb.Vec3d pt1 = flowpath[iter].pos_disp;
                        feb.Vec3d pt2 = flowpath[iter + 1].pos_disp;
                        Rhino.Geometry.Point3d radpt1 = new Rhino.Geometry.Point3d(pt1.x(), pt1.y(), pt1.z());
                        Rhino.Geometry.Point3d radpt2 = new Rhino.Geometry.Point3d(pt2.x(), pt2.y(), pt2.z());
                        Rhino.Geometry.Line rline = new Rhino.Geometry.Line(radpt1, radpt2);
                        stream_lines.Add(new GH_Line(rline), path3);
                    }
                }
            }
            // The native mesh is disposed only after every flow path has been copied into Rhino
            // lines.
            shellMesh.Dispose();
            // The model is passed on wrapped in a new GH_Model alongside the line tree.
            DA.SetData(0, new Quadaria.Models.GH_Model(model));
            DA.SetDataTree(1, stream_lines);
        }

        public override Guid ComponentGuid
        {
            // obsolete component!
            get { return new Guid("{5bc5b4d7-32d7-420f-bacf-5e3a2c61ab75}"); }
        }

        /// <summary>
        /// Hidden keeps the component off the toolbar, while saved definitions that use its GUID
        /// still load.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Quadaria.Properties.Resources.QuadariaIcon_ShellForceFlowLines; }
        }


    }
}
