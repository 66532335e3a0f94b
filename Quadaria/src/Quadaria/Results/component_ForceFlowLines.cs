using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using Quadaria.Algorithms;
using Quadaria.Attributes;
using Quadaria.Exceptions;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

using Material = Quadaria.Materials.FemMaterial;

using feb = Quadaria.Utilities.FEBruarySwigInterface;

using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

using Grasshopper.Kernel.Attributes;

namespace Quadaria.Results
{
    /// <summary>
    /// Shared solver that traces force flow lines through a field of directions that may vary from
    /// position to position.
    /// </summary>
    public class Component_ForceFlowLines
    {
        /// <summary>
        /// Evaluates the flow lines at lines in 'lines'.
        /// </summary>
        /// <param name="model">
        /// Analysis model. Must contain computed displacements.
        /// </param>
        /// <param name="layer_pos">
        /// Relative position of layer in shell thickness. -1 = lowest
        /// layer; +1 = highest.
        /// </param>
        /// <param name="lines">
        /// Source lines. The lines must intersect the shell.
        /// </param>
        /// <param name="max_sec_len">
        /// preffered length of the individual segments of the resulting
        /// polygonal approximation of the stream lines.
        /// </param>
        /// <param name="dAtol">
        /// Maximal angle in redians between two consecutive segments.
        /// </param>
        /// <param name="theta">
        /// Angle in redians of which the resulting lines are to be

        /// misaligned to the flow lines.
        /// </param>
        /// <param name="max_iter">
        /// max_iter Approximate maximum number of steps that any flow
        /// line may consume. (Has nothing to do with the number of
        /// iterations in the iterative seach for the gravity center of
        /// the mesh lines.)
        /// </param>
        /// <param name="res">
        /// List of lists of lists of polylines = List of flowpath
        /// sources of all flow paths intersecting the ith source p in
        /// 'lines' and having the direction stored in 'in_force_dir'.
        /// </param>
        public static void solve(Quadaria.Models.Model model,
                              double layer_pos,
                              List<Vector3d> in_force_dirs,
                              List<Point3d> in_force_dir_pos,
                              List<Line> lines,
                              double max_sec_len,
                              double dAtol,
                              double theta,
                              uint max_iter,
                              feb.VectReal superimp_factors,
                              out List<List<List<Line>>> res)
        {
            // The trace samples displaced positions, so displacements have to be computed before
            // this is called.
            if (model.febmodel == null || !model.febmodel.displacementsReady())
            {
                throw new Exception(
                    "There are no calculated results available for the model. " +
                    "Did you forget to calculate the model?");
            }

            feb.ShellMesh shellMesh = new feb.ShellMesh();
            for (uint i = 0; i < model.febmodel.numberOfTriMeshes(); ++i)
                shellMesh.add(model.febmodel.triMesh(i));
            shellMesh.finalizeConstruction();

            // create list of the directions of the global forces

            feb.VectVec3d dirs = new feb.VectVec3d(in_force_dirs.Count);

            // The vectors are constructed with Count as an argument and are then filled through
            // Add. Their element count is whatever results from the constructor plus the appends.
            feb.VectVec3d in_dir_pos = new feb.VectVec3d(in_force_dirs.Count);

            // create feb.Vec3d fs for the positions ('in_force_dir_pos[i]')
            // of the directions ('in_force_dirs') of the global forces
            for (int i = 0; i < in_force_dir_pos.Count; ++i)
            {
                Point3d pt = in_force_dir_pos[i];
                in_dir_pos.Add(
                    new feb.Vec3d(pt.X, pt.Y, pt.Z));

                int idx = (in_force_dirs.Count > i)
                            ? i : in_force_dirs.Count - 1;
                Vector3d dir = in_force_dirs[idx];
                dirs.Add(new feb.Vec3d(dir[0], dir[1], dir[2]));
            }

            // Nodal directions are interpolated from the direction samples placed at their
            // positions.
            feb.VectVec3d nodal_dirs = shellMesh.nodalFlowDirResult(dirs,
                in_dir_pos,
                layer_pos, superimp_factors,
                theta);
            feb.VectVec3d dp = shellMesh.nodalVectorResult(
                                    feb.SurfaceResultTag.displaced_position,
                                    model.superimpFacsDisplacements);
            feb.TriStream stream = new feb.TriStream(shellMesh.mesh(), dp,
                                                 max_iter,
                                                 1e-8, dAtol);
            stream.addNodalVecs(nodal_dirs);

            res = new List<List<List<Line>>>();
            foreach (Line line in lines)
            {
                feb.Vec3d src1 = new feb.Vec3d(line.FromX, line.FromY, line.FromZ);
                feb.Vec3d src2 = new feb.Vec3d(line.ToX, line.ToY, line.ToZ);

                bool has_seglen = false;
                // The trace for each source overwrites the stream's flow paths, so they are
                // collected before the next source is traced.
                stream.traceNodalDirections(0, src1, src2,
                    max_sec_len, max_iter, has_seglen);

                List<List<Line>> line_pairs = new List<List<Line>>();
                for (int i = 0; i < stream.numberOfFlowPaths(); ++i)
                {
                    List<Line> stream_lines = new List<Line>();

                    feb.VectFlowPathPos flowpath
                        = stream.flowpath((uint)i);
                    // n positions give n-1 segments, and an empty path adds an empty list.
                    for (int iter = 0; iter < flowpath.Count - 1; ++iter)
                    {
                        feb.Vec3d pt1 = flowpath[iter].pos_disp;
                        feb.Vec3d pt2 = flowpath[iter + 1].pos_disp;

                        Point3d radpt1 = new Point3d(pt1.x(), pt1.y(), pt1.z());
                        Point3d radpt2 = new Point3d(pt2.x(), pt2.y(), pt2.z());

                        Line rline = new Line(radpt1, radpt2);
                        stream_lines.Add(rline);
                    }

                    line_pairs.Add(stream_lines);
                }
                res.Add(line_pairs);
            }
            // If an exception is thrown after the mesh is built, this disposal does not run.
            shellMesh.Dispose();
        }
    }
}
