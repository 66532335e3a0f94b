/*
 * Traces stream lines along user-given directions on the model's shell meshes. All triangle meshes
 * of the FE model are merged into one ShellMesh, and every vertex gets a direction vector chosen
 * by its ind() value. A TriStream over the displaced vertex positions then traces paths from each
 * input line, and each path is returned as a list of segments between successive displaced
 * positions.
 */
using System.Collections.Generic;

using feb;

using Rhino.Geometry;

using Quadaria.Models;

namespace Quadaria.Results
{
    public class Component_UserStreamLines
    {
        public static void solve (Model model, 
                                  List<Vector3d> in_vecs,
                                  List<Line> lines,                                  
                                  double dLtol, double dAtol, uint max_iter,
                                  out List<List<List<Line>>> out_stream_lines) {
            // Nesting is one entry per input line, then one per flow path, then the segments of
            // that path.
            out_stream_lines = new List<List<List<Line>>> (); // track - line - point
            // create triMesh
            feb.ShellMesh triMesh = new feb.ShellMesh ();
            for (uint i = 0; i < model.febmodel.numberOfTriMeshes (); ++i)
                triMesh.add (model.febmodel.triMesh (i));
            triMesh.finalizeConstruction ();

            // The mesh is built before this check, but with no vectors the output remains an empty
            // list.
            if (in_vecs.Count == 0) return;

            // create nodal vecs together with indexMap
            feb.VectVec3d nodalDirecs = new feb.VectVec3d ((int)triMesh.numberOfVertexes ());
            // Vertices whose ind() lies beyond the input list use the last vector; for example,
            // with three vectors a vertex with ind 5 gets in_vecs[2].
            Vector3d defaultIn = in_vecs [in_vecs.Count - 1];
            feb.Vec3d defaultVec = new feb.Vec3d (defaultIn.X, defaultIn.Y, defaultIn.Z);
            for (int vi = 0; vi < (int)triMesh.numberOfVertexes (); ++vi) {
                int vecIndex = (int)triMesh.vertex ((uint)vi).ind ();
                if (vecIndex < in_vecs.Count) {
                    Vector3d v = in_vecs [vecIndex];
                    nodalDirecs.Add (new feb.Vec3d (v.X, v.Y, v.Z));
                }
                else {
                    nodalDirecs.Add (defaultVec);
                }
            }

            // Positions include displacements scaled by the model's superposition factors, so the
            // traced paths lie on the deformed shell.
            feb.VectVec3d nodalDisplacements = triMesh.nodalVectorResult (SurfaceResultTag.displaced_position,
                                                                          model.superimpFacsDisplacements);
            TriStream triStream = new TriStream (triMesh.mesh (), nodalDisplacements, 500, 1e-8, dAtol);
            triStream.addNodalVecs (nodalDirecs);

            foreach (Line line in lines) {
                feb.Vec3d p1 = new Vec3d (line.FromX, line.FromY, line.FromZ);
                feb.Vec3d p2 = new Vec3d (line.ToX, line.ToY, line.ToZ);
                List<List<Line>> track_lines = new List<List<Line>> (); // line - point
                out_stream_lines.Add (track_lines);

                bool isUndefOriented = true;
                // Tracing runs between the line's two end points. dLtol and max_iter are passed
                // per trace, while dAtol was fixed when the TriStream was built.
                triStream.traceNodalDirections(0, p1, p2, dLtol, max_iter, isUndefOriented);
                for (int j = 0; j < (long)triStream.numberOfFlowPaths (); ++j) {
                    VectFlowPathPos flowpath = triStream.flowpath ((uint)j);

                    // each flowpath will get a list of lines.
                    List<Line> flow_lines = new List<Line> (flowpath.Count - 1);
                    // A path with n positions yields n-1 segments, each joining pos_disp of two
                    // consecutive positions.
                    for (int k = 0; k < flowpath.Count - 1; ++k) {
                        feb.Vec3d v1 = flowpath [k].pos_disp;
                        feb.Vec3d v2 = flowpath [k + 1].pos_disp;
                        Point3d p = new Point3d (v1.x (), v1.y (), v1.z ());
                        Point3d q = new Point3d (v2.x (), v2.y (), v2.z ());
                        Line a_line = new Line (p, q);
                        flow_lines.Add (a_line);
                    }
                    track_lines.Add (flow_lines);
                }
            }
        }
    }
}
