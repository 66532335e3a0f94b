namespace Quadaria.Utilities.Mesher
{
    using System.Collections.Generic;
    using Quadaria.Geometry;

    /// <summary>
    /// GHMesh
    /// </summary>
    internal static class MeshBreps_MF
    {
        /// <summary>
        /// Meshes the given breps.
        /// </summary>
        /// <param name="in_breps">The brep(s) to be meshed.</param>
        /// <param name="in_points">The mesh inclusion points.</param>
        /// <param name="in_inclusionradius">The inlcusion vertex radius.</param>
        /// <param name="in_hsizglobal">The global maximum mesh size.</param>
        /// <param name="in_gradation">The elemente size gradation rate.</param>
        /// <param name="in_tolerance">The solver tolerance.</param>
        public static List<Mesh3> solve(IBrep[] in_breps, List<Point3> in_points, double in_inclusionradius, double in_hsizglobal, double in_gradation, double in_tolerance)
        {
            GHMesh mesher = new GHMesh();
            List<Mesh3> meshes = new List<Mesh3>();
            // Null entries are skipped before the brep is dereferenced for its bounding box.
            foreach (IBrep brep in in_breps)
            {
                if (brep == null)
                {
                    continue;
                }
                double hsizglobal = in_hsizglobal;
                double diagLen = brep.GetBoundingBox(false).Diagonal.Length;
                double elemLen = brep.GetBoundingBox(false).Diagonal.Length;
                // A negative global size means size from the geometry: one eighth of the bounding
                // box diagonal, so a diagonal of 16 gives 2.
                if (hsizglobal < 0)
                {
                    hsizglobal = diagLen / 8;
                }
                if (brep != null)
                {
                    double dim = 8.0;
                    // The meshes are collected in order and returned to the caller.
                    meshes.Add(mesher.mesh(brep, in_points, hsizglobal, in_inclusionradius, dim, in_gradation, in_tolerance));
                }
            }
            return meshes;
        }
    }
}
