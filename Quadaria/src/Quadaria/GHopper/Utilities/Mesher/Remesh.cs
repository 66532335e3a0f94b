/*
 * Turns a Rhino mesh and refinement settings into a remeshed Rhino mesh, with joined warning and
 * info text. Solve forwards to ComputeMesh, which throws when the density is not positive and then
 * runs MMG.Remesh3DRefinement. It joins the remesher's warnings with newlines and converts the
 * MMGMesh3D result back to a Rhino mesh, or returns null when the remesher gives none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class Remesh
    {
        private const string BAD_MESH_INPUT_RES = "mesh resolution must be greater than 0";

        public static Mesh Solve(
            Mesh mesh,
            MeshRefinement refinement,
            out string warning,
            out string info)
        {
            return ComputeMesh(mesh, refinement, out warning, out info);
        }

        private static Mesh ComputeMesh(
            Mesh mesh,
            MeshRefinement refinement,
            out string warning,
            out string info)
        {
            info = string.Empty;
            List<string> warningList = new List<string>();

            // check mesh input parameters
            // -> min resolution must be greater than 0
            if (refinement.density <= 0)
            {
                // An invalid density stops the call with an exception instead of a warning, so
                // both out strings stay unset for the caller.
                throw new Exception(BAD_MESH_INPUT_RES);
            }

            MMGMesh3D remeshResult;

            List<string> returnWarning;
            string returnInfo;
            remeshResult = MMG.Remesh3DRefinement(
                mesh,
                refinement,
                out returnWarning,
                out returnInfo,
                0.001);
            warningList.AddRange(returnWarning);
            // info starts empty, so it ends up equal to the remesher's info text.
            info = info + returnInfo;

            // assemble warning
            warning = String.Join("\n", warningList);

            // return MESH
            if (remeshResult != null)
                return remeshResult.ToRhinoMesh();

            // A null result is returned as is, with the collected warnings still passed out.
            return null;
        }

    }
}
