/*
 * Finds the section polylines that a projected input polyline cuts through a shell mesh, together
 * with the faces each segment crosses and those faces' normals. FindSection starts from empty
 * outputs and rejects projection directions parallel to any input segment. It then hands the cut
 * to the marching algorithm and derives one normal per crossed face.
 */
using feb;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class MarchingAlgorithmRetriever : IIntersectionRetriever
    {
        public MarchingAlgorithmRetriever(MarchingInfo infos)
        {
            this.Infos = infos;
        }
        public MarchingInfo Infos { get; }
        public void FindSection(out IList<PolyLine3> allPolylines,
                         out IList<IList<int>> allCrossedFaces,
                         out IList<IList<Vector3>> allNormals)
        {
                allPolylines = new List<PolyLine3>();
                allCrossedFaces = new List<IList<int>>();
                allNormals = new List<IList<Vector3>>();

                // Missing or invalid settings return the empty lists instead of throwing, so
                // callers get an empty section.
                if (Infos is null || !Infos.IsValid) return;

                CheckForParallelism(Infos.InputPolyline, Infos.ProjectionVector, Infos.Tolerance);

                ShellSectionMarchingAlgorithms.MarchingAlgorithm(Infos, out allPolylines, out allCrossedFaces);

                allNormals = GetNormals(allCrossedFaces);
        }

        private static void CheckForParallelism(PolyLine3 poly, Vector3 vector, double tol)
        {
            for (int i = 0; i < poly.PointCount - 1; i++)
            {
                // Dot product of two unit vectors; a value near 1 or -1 means the two are
                // parallel. With tol 0.001, any segment within about 2.6 degrees of the projection
                // vector throws.
                double ang = vector.Unitized * (new Vector3(poly[i + 1] - poly[i])).Unitized;
                if (ang > 1 - tol | ang < -1 + tol)
                    throw new Exception($"The direction vector is parallel to a line of the polyline. ");
            }
        }

        private IList<IList<Vector3>> GetNormals(IList<IList<int>> crossedFaces)
        {
            if (Infos.ShellSectionGeometry.MeshGroup == null)
                return null;

            var allNormals = new List<IList<Vector3>>();

            if (crossedFaces == null) return allNormals;

            foreach (var facePoly in crossedFaces)
            {
                var normals = new List<Vector3>();
                foreach (var faceInd in facePoly)
                {
                    // Axis 2 of the face coordinate system is taken as the normal; the nested list
                    // mirrors crossedFaces, with one normal per face index.
                    Vector3 norm = ToSynoRo.Convert(Infos.ShellSectionGeometry.MeshGroup.elem(faceInd).face().coosys().axis(2));
                    normals.Add(norm);
                }
                allNormals.Add(normals);
            }
            return allNormals;
        }
    }
}
