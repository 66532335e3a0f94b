/*
 * Turns breps, with optional constraint curves and points, into triangle meshes. Each brep is
 * first laid out flat in UV space, meshed there with MMG, and the flat mesh vertices are then
 * mapped back onto the 3D surface. Solve and SolveDebug both forward to ComputeMeshes: SolveDebug
 * hands back every intermediate stage, while Solve keeps only the curve polylines. ComputeMeshes
 * relies on UVGeometry.BrepsUVGeometry returning lists that line up by index, so the i-th UV
 * projection belongs to breps3D[i] and breps2D[i]. Most per-mesh failures are recorded as warnings
 * and replaced by an empty mesh, so the run does not abort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class MeshBreps
    {
        #region help 
        /// <summary>
        /// Thrown by ComputeMeshes when the refinement density is zero or negative.
        /// </summary>
        private const string BAD_MESH_INPUT_RES = "mesh resolution must be greater than 0";

        /// <summary>
        /// Settings handed to UVGeometry and MMG. ComputeMeshes itself reads only reparameterize,
        /// meshInputGeometryType, removeHoles and epsilon; the rest reach the helpers through the
        /// options argument.
        /// </summary>
        public struct Options
       {
          public bool debug;
          /// <summary>
          /// Tolerance passed to MMG.RemoveInitialMeshHoles in both the 2D and the 3D hole-removal
          /// pass.
          /// </summary>
          public double epsilon;
          /// <summary>
          /// When true, every face of every input brep is given the domain 0 to 1 in both
          /// directions before the UV geometry is built. This changes the caller's breps in place.
          /// </summary>
          public bool reparameterize;
          public UVGeometry.MeshInputGeometryType meshInputGeometryType;
          public UVGeometry.UVProjectionMethod uvProjectionMethod;
          public bool intersectBreps;
          public bool stitchSeams;
          public RemoveHolesMoment removeHoles;
       }

       /// <summary>
       /// Picks where hole removal runs: Never skips it, In2D works on the flat meshes against
       /// breps2D, and In3D works on the mapped meshes against breps3D. At most one of the two
       /// passes runs.
       /// </summary>
       public enum RemoveHolesMoment
       {
          Never,
          In2D,
          In3D
       }

       /// <summary>
       /// the standard options used by the mesher
       /// </summary>
       /// <returns>populated mesher options struct</returns>
       public static Options StandardOptions() {
          // Fields not set here keep their default values, so debug is false.
          return new Options {
             epsilon = 0.001,
             reparameterize = true,
             meshInputGeometryType = UVGeometry.MeshInputGeometryType.PointsAndCurves,
             uvProjectionMethod = UVGeometry.UVProjectionMethod.Project,
             intersectBreps = true,
             stitchSeams = true,
             removeHoles = RemoveHolesMoment.In3D
          };
       }
        #region funtion

        /// <summary>
        /// Returns the same final meshes as Solve, and also exposes each intermediate list so the
        /// pipeline stages can be inspected.
        /// </summary>
        public static List<Mesh> SolveDebug(List<Brep> inputBreps, 
            List<Curve> inputCurves, List<Point3d> inputPoints, MeshRefinement refinement,
           Options options,
           out List<string> warnings, out string info,
           out List<Mesh> meshes3D, out List<Mesh> meshes2D, 
           out List<List<Line>> meshes3DRequiredEdges,
           out List<List<Line>> meshes2DRequiredEdges,
           out List<List<Polyline>> curvesPolylines3D,
           out List<(List<Polyline>, List<Point3d>)> initialUVGeometry,
           out List<List<Point3d>> shatterCurvesPoints3D,
           out List<Curve> shatterCurves3D,
           out List<Curve> curves3D,
           out List<List<int>> baseCurvesBrepsIndices,
           out List<Curve> baseCurves,
           out List<Brep> flatBreps2D) {
             return ComputeMeshes(
                inputBreps, inputCurves, inputPoints, refinement, options, 
                out warnings, out info,
                out meshes3D, out meshes2D, 
                out meshes3DRequiredEdges, out meshes2DRequiredEdges,
                out curvesPolylines3D, out initialUVGeometry,
                out shatterCurvesPoints3D, out shatterCurves3D, out curves3D,
                out  baseCurvesBrepsIndices, out baseCurves,
                out flatBreps2D);
        }

        public static List<Mesh> Solve(List<Brep> breps, List<Curve> curves, List<Point3d> points,
             MeshRefinement refinement,
             MeshBreps.Options options,
             out List<string> warnings, 
             out string info,
             out List<List<Polyline>> curvesPolylines)
        {
            // These locals only receive the intermediate outputs that Solve does not return.
            List<Mesh> meshes3D, meshes2D;
            List<List<Line>> meshes3DRequiredEdges, meshes2DRequiredEdges;
            List<(List<Polyline>, List<Point3d>)> initialUVGeometry;
            List<List<Point3d>> shatterCurvesPoints3D;
            List<Curve> shatterCurves3D, curves3D;
            List<List<int>> baseCurvesBrepsIndices;
            List<Curve> baseCurves;
            List<Brep> flatBreps;

            return ComputeMeshes(
                breps, curves, points, refinement, options,
                out warnings, out info,
                out meshes3D, out meshes2D,
                out meshes3DRequiredEdges, out meshes2DRequiredEdges,
                out curvesPolylines, out initialUVGeometry,
                out shatterCurvesPoints3D, out shatterCurves3D, out curves3D,
                out baseCurvesBrepsIndices, out baseCurves,
                out flatBreps);
        }

        private static List<Mesh> ComputeMeshes(List<Brep> inputBreps, 
            List<Curve> inputCurves, List<Point3d> inputPoints, MeshRefinement refinement,
            Options options, 
            out List<string> warnings, out string info,
            out List<Mesh> meshes3D, out List<Mesh> meshes2D,
            out List<List<Line>> meshes3DRequiredEdges,
            out List<List<Line>> meshes2DRequiredEdges,
            out List<List<Polyline>> curvesPolylines3D,
            out List<(List<Polyline>, List<Point3d>)> initialUVGeometry,
            out List<List<Point3d>> shatterCurvesPoints3D,
            out List<Curve> shatterCurves3D,
            out List<Curve> curves3D,
            out List<List<int>> baseCurvesBrepsIndices,
            out List<Curve> baseCurves,
            out List<Brep> flatBreps2D) {

            // warnings refers to the same list as errors, so every later errors.Add is visible to
            // the caller.
            info = string.Empty;
            var errors = new List<string>();
            warnings = errors;
            
            // Null curves or points become empty lists. inputBreps is used as given.
            if (inputCurves == null) inputCurves = new List<Curve>();
            if (inputPoints == null) inputPoints = new List<Point3d>();

            // Checked before the breps are reparameterized, so a bad density leaves the inputs
            // untouched.
            if (refinement.density <= 0.0) throw new Exception(BAD_MESH_INPUT_RES);
            
            if (options.reparameterize) {
                Interval unitDomain = new Interval(0.0, 1.0);
                foreach (BrepFace face in inputBreps.SelectMany(brep => brep.Faces)) {
                    face.SetDomain(0, unitDomain);
                    face.SetDomain(1, unitDomain);
                }
            }
            List<(List<Polyline>, List<Point3d>)> initialUVProjectionsAndSingularities = new List<(List<Polyline>, List<Point3d>)>();
            var breps3D = new List<Brep>(); var breps2D = new List<Brep>();
            string newInfo = string.Empty;
            // Failures in building the planar embedding are wrapped and rethrown. This is one of
            // the few errors that stops the whole computation.
            try {
                initialUVProjectionsAndSingularities =  UVGeometry.BrepsUVGeometry(
                            inputBreps, inputCurves, inputPoints, refinement, options,
                            out newInfo, out breps3D, out breps2D, out curvesPolylines3D,
                            out shatterCurvesPoints3D, out shatterCurves3D, out curves3D, out baseCurvesBrepsIndices, out baseCurves);
                info += newInfo;
            } catch (Exception e) {
                throw new Exception("Error while creating the initial planar embedding", e);
            }
            string meshInfo = string.Empty;
            // Meshes each flat brep. The boolean argument is true only for PointsAndCurves input.
            // When meshing fails, an empty MMGMesh3D is returned so later stages still line up
            // with breps3D and breps2D by index.
            List<MMGMesh3D> initialMeshes = initialUVProjectionsAndSingularities.Select((geom, i) => {
                try {
                    List<string> errs; string dummyMeshInfo;
                    MMGMesh3D result = MMG.MakePlanarMeshEvaluatedRefinement(
                        breps3D[i],
                        breps2D[i],
                        geom.Item1, geom.Item2,
                        refinement,
                        options.meshInputGeometryType == UVGeometry.MeshInputGeometryType.PointsAndCurves,
                        out errs,
                        out dummyMeshInfo);
                    errors.AddRange(errs);
                    meshInfo += dummyMeshInfo;
                    return result;
                } catch (Exception e) {
                    errors.Add("error while creating the initial planar mesh");
                    errors.Add(e.Message);
                    return new MMGMesh3D();
                }
            }).ToList();
            info += meshInfo;
            // Sums the vertices removed across all meshes: for example, 3 and 5 give 8. A mesh
            // whose removal throws adds 0.
            int removedPoints = 0;
            if (options.removeHoles == RemoveHolesMoment.In2D) {
                removedPoints = initialMeshes.Select((mesh, i) => {
                    try {
                        return MMG.RemoveInitialMeshHoles(breps2D[i], mesh, options.epsilon);
                    } catch (Exception e) {
                        errors.Add($"error while removing holes from mesh #{i}");
                        errors.Add(e.Message);
                        return 0;
                    }
                }).Aggregate(0, (a, b) => a+=b);
            }
            
            // Both out values are set whichever hole-removal mode is chosen. meshes2D is captured
            // after any 2D hole removal but before the mapping to 3D.
            flatBreps2D = breps2D;
            initialUVGeometry = initialUVProjectionsAndSingularities;
            // A mesh that fails to convert becomes an empty Rhino Mesh, so the list keeps one
            // entry per brep.
            meshes2D = initialMeshes.Select(mesh => {
                try {
                    return mesh.ToRhinoMesh();
                } catch (Exception) {
                    return new Mesh();
                }
            }).ToList();
            meshes2DRequiredEdges = initialMeshes.Select(mesh => {
                try {
                    return mesh.RequiredEdgesAsLines();
                } catch (Exception) {
                    return new List<Line>();
                }
            }).ToList();
            // map 2D mesh vertices onto the 3D surface(s)
            List<MMGMesh3D> deformedMeshes = initialMeshes.Select((mesh, i) => {
                // Not guarded by try/catch, so an exception while mapping vertices leaves
                // ComputeMeshes.
                return MMG.TransferMeshVertices(mesh, breps2D[i], breps3D[i]);
            }).ToList();
            
            if (options.removeHoles == RemoveHolesMoment.In3D) {
                    removedPoints = deformedMeshes.Select((mesh, i) => {
                    try {
                        return MMG.RemoveInitialMeshHoles(breps3D[i], mesh, options.epsilon);
                    } catch (Exception e) {
                        errors.Add($"error while removing holes from mesh #{i}");
                        errors.Add(e.Message);
                        return 0;
                    }
                }).Aggregate(0, (a, b) => a += b);
            }
            // Reports 0 when removeHoles is Never, because removedPoints stays at its initial
            // value.
            info += $"{removedPoints} vertices removed from holes\n";

            // Only invalid meshes produce a message; the null entries for valid meshes are
            // filtered out before they are added.
            errors.AddRange(deformedMeshes.Select((mesh, i) => {
                if (mesh.IsValid()) return null;
                return $"Mesh #{i} is invalid following hole removal";
            }).Where(err => err != null).ToList());
            
            // Snapshot taken before the cleanup below, so meshes3D can differ from the meshes
            // returned at the end.
            meshes3D = deformedMeshes.Select(m => {
                try { return m.ToRhinoMesh(); } catch (Exception) { return new Mesh(); }}).ToList();
            // Performing some structure cleanup to the mesh to avoid numerical issues
            info += deformedMeshes.Select((mesh, i) => {
                try {
                    string dummyInfo;
                    // After each cleanup step the mesh is checked for validity, so the warning
                    // names the step that broke it. Duplicate vertices are merged at 1e-07 and
                    // invalid faces use 0.001. The info strings from the meshes are concatenated
                    // in order.
                    MMG.RemoveDuplicateVertices(ref mesh, out dummyInfo, 1e-07);
                    if (!mesh.IsValid()) errors.Add("mesh cleaning step caused an error (removing duplicate vertices)");
                    MMG.RemoveInvalidEdges(ref mesh);
                    if (!mesh.IsValid()) errors.Add("mesh cleaning step caused an error (removing invalid edges)");
                    MMG.RemoveInvalidFaces(ref mesh, 0.001);
                    if (!mesh.IsValid()) errors.Add("mesh cleaning step caused an error (removing invalid faces)");
                    return dummyInfo;
                } catch (Exception) {
                    errors.Add("mesh cleaning resulted in an invalid mesh");
                    return string.Empty;
                }
            }).Aggregate(string.Empty, (a, b) => a + b);
            // Converted again after cleanup; this list, not meshes3D, is the return value.
            var mesh3Ds = deformedMeshes.Select(m => {
                try { return m.ToRhinoMesh(); } catch (Exception) { return new Mesh(); }}).ToList();
            // Normals are rebuilt first so the flips below work on current normals.
            foreach (Mesh m in mesh3Ds) { m.RebuildNormals(); }
            // Meshes and breps are paired by index. Only the first face of each brep decides
            // whether its mesh is flipped.
            mesh3Ds.Zip(breps3D, (mesh, brep) => new {mesh, brep})
                .Where(zip => zip.brep.Faces[0].OrientationIsReversed)
                .ToList()
                .ForEach(zip => zip.mesh.Flip(true, true, true));
            // Links each returned mesh to its source brep through
            // Geometry.ToRhino.SetUnderlyingBrep.
            mesh3Ds.Zip(breps3D, (mesh, brep) => new { mesh, brep })
                   .ToList()
                   .ForEach(zip => Geometry.ToRhino.SetUnderlyingBrep(zip.mesh, zip.brep));
            // If converting any one mesh throws, the whole list becomes empty. The 2D version
            // instead substitutes an empty list for each failing mesh.
            try { meshes3DRequiredEdges = deformedMeshes.Select(mesh => mesh.RequiredEdgesAsLines()).ToList(); }
            catch (Exception) { meshes3DRequiredEdges = new List<List<Line>>(); }
            // Returns one mesh per brep. Meshes that failed along the way come back empty rather
            // than missing.
            return mesh3Ds;
		}
        #endregion
        #endregion
    }
} // end of namespace Quadaria.GHopper.Utilities.Mesher
