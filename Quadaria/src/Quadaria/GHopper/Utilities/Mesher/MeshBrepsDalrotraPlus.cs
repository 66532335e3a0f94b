/*
 * Triangulates each Brep face into its own mesh, keeping the face edges and the curves where faces
 * intersect as mesh edges. Curves are split, sampled at mResolution spacing and mapped to UV, and
 * interior points are added. The points are then Delaunay-triangulated in the UV plane, and the
 * faces that pass validation go onto a mesh whose vertices are the 3D points in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Geometry.Delaunay;
using Grasshopper.Kernel.Geometry;
using Rhino.Geometry;
using rh = Rhino;


namespace Quadaria.GHopper.Utilities.Mesher {
  public static class MeshBrepsDalrotraPlus {

    /// <summary>
    /// Each returned mesh lines up by index with the single-face Brep it came from; outUVPoints
    /// holds the 2D nodes given to the triangulator.
    /// </summary>
    public static List<Mesh> BrepsToMeshes(
      List<Brep> inputBreps,
      out List<List<Curve>> outCurves,
      out List<List<Point3d>> outPoints,
      out List<Brep> outUVBreps,
      out List<List<Curve>> outUVCurves,  // stays empty
      out List<List<Point3d>> outUVPoints,
      out string warning,
      out string info,
      double mResolution = 1.0,
      double epsilon = 1E-3
    ) {
      warning = string.Empty;
      info = string.Empty;
      outCurves = new List<List<Curve>>();
      outPoints = new List<List<Point3d>>();
      outUVCurves = new List<List<Curve>>();
      outUVPoints = new List<List<Point3d>>();

      if (mResolution == 0)
        throw new Exception("mesh and edge resolutions must be greater than 0");

      // Item1 holds single-face Breps and Item2 their UV counterparts; every list below is indexed
      // by the same face index i.
      var breps_uvBreps = inputBreps.SingleFaceBrepList(epsilon);
      var breps = breps_uvBreps.Item1;
      var uvBreps = breps_uvBreps.Item2;

      outUVBreps = uvBreps;

      breps.Select(
        brep => {
          double uSize, vSize;
          brep.Faces[0].GetSurfaceSize(out uSize, out vSize);
          return 0;
        }
      ).ToList();

      {
        outUVCurves = new List<List<Curve>>();
      }
      var intersectFaceCurves = breps.ConvertAll(brep => brep.Curves3D.Select(c => c).ToList());

      var pwX = breps.BrepsPairwiseIntersections(epsilon);
      var intersectCurves = pwX.Item1;

      // Each intersection names both faces it touches, so a copy goes into each face's curve list
      // and the shared edge is sampled on both meshes.
      foreach (var intersection in intersectCurves) {
        var intersectCurve = intersection.Item1;
        var ifFaceIDA = intersection.Item2;
        var ifFaceIDB = intersection.Item3;
        intersectFaceCurves[ifFaceIDA].Add(intersectCurve.DuplicateCurve() as Curve);
        intersectFaceCurves[ifFaceIDB].Add(intersectCurve.DuplicateCurve() as Curve);
      }

      var brepsSplitCurves =
        intersectFaceCurves.Select(curves => LegacyUtils.SplitCurves(curves, epsilon)).ToList();

      brepsSplitCurves.Select(curves => { string curveInfo; LegacyUtils.MakeCurvesUnique(curves, epsilon, out curveInfo); return curveInfo; }).Aggregate(string.Empty, (a, b) => a + b);

      //if curves intersect greater than 2 times then points on the curves don't end up in the mesh
      //but are needed to triangulate correctly
      var brepsCurvesEndpoints =
        brepsSplitCurves.Select(curves => curves.SelectMany(curve => new List<Point3d> { curve.PointAtStart, curve.PointAtEnd }).ToList()).ToList();

      info += brepsCurvesEndpoints.Select(points => { string pointInfo; LegacyUtils.MakePoint3dListUnique(points, epsilon, out pointInfo); return pointInfo; }).Aggregate(string.Empty, (a,b) => a + b);

      // includeEnds is false because endpoints were already collected; a null result becomes an
      // empty array so per-curve lists stay aligned with brepsSplitCurves. With mResolution 1.0, a
      // curve 3.5 long gives points at lengths 1, 2 and 3.
      var brepsCurvesInnerpoints = brepsSplitCurves.Select(curves => curves.Select(curve => { Point3d[] t; curve.DivideByLength(mResolution, false, out t); return t ?? new Point3d[0]; }).ToList()).ToList();
      var brepsCurvesOnlyInnerpoints = brepsCurvesInnerpoints.Select(brepPoints => brepPoints.SelectMany(point => point).ToList()).ToList();

      var brepsCurvesPoints = brepsCurvesEndpoints.Zip(brepsCurvesOnlyInnerpoints, (a, b) => a.Concat(b)).Select(points => points.ToList()).ToList();

      // ClosestPoint projects each point onto the face, so UV k belongs to
      // brepsCurvesPoints[i][k].
      var brepsCurvesPointUVs = brepsCurvesPoints.Select((points, i) => points.Select(point => { double u, v;breps[i].Faces[0].ClosestPoint(point, out u, out v); return (u, v); }).ToList()).ToList();

      outCurves = brepsSplitCurves;
      outPoints = brepsCurvesPoints;

      string interiorInfo = string.Empty;
      var interiorPointsAndUVs = breps.Select((brep, i) => { string brepInfo; var pointsAndUVs = LegacyUtils.PopulateBrepAndValidate(brep, brepsCurvesPoints[i], mResolution, out brepInfo); interiorInfo += brepInfo; return pointsAndUVs; }).ToList();
      info += interiorInfo;

      // Points and UVs grow in lockstep (curve points, interior points, then duplicated curve
      // points) because triangle indices found in UV space index the 3D vertex list directly.
      var brepsPoints = brepsCurvesPoints.Select((points, i) => points.Concat(interiorPointsAndUVs[i].Item1).ToList()).ToList();
      var uvBrepsPoints = brepsCurvesPointUVs.Select((uvs, i) => uvs.Concat(interiorPointsAndUVs[i].Item2).ToList()).ToList();

      breps.Select(
        (brep, i) => LegacyUtils.DuplicateCurveUVs(brep, uvBreps[i], brepsSplitCurves[i], brepsCurvesInnerpoints[i])
      ).ToList().Select((el, i) => { brepsPoints[i].AddRange(el.Item1); uvBrepsPoints[i].AddRange(el.Item2); return true; }).ToList();

      var morePointBrepMeshes = brepsPoints.Select(LegacyUtils.MakeNewMeshWithVertices).ToList();
      // Each UV pair is evaluated on the UV Brep's face and only X and Y are kept.
      var uvBrepPoints = uvBreps.Zip(uvBrepsPoints, (brep, uvs) => new { brep, uvs }).Select(zip => zip.uvs.Select(uv => new { uv, point = zip.brep.Faces[0].PointAt(uv.Item1, uv.Item2) }).Select(a => new Node2(a.point.X, a.point.Y)).ToList()).ToList();
      outUVPoints = uvBrepPoints.Select(nodes => nodes.Select(node => new Point3d(node.x, node.y, 0)).ToList()).ToList();
      var node2Lists = uvBrepPoints.Select(LegacyUtils.MakeNode2ListFromListOfNode2).ToList();

      // The solver gets a tenth of epsilon, so 1E-3 becomes 1E-4.
      var brepsFaces = node2Lists.Select(nodelist => Solver.Solve_Faces(nodelist, epsilon/10)).Select(faces => faces.Select(face => new MeshFace(face.A, face.B, face.C)).ToList()).ToList();
      brepsFaces.Select((faces, i) => LegacyUtils.GetValidMeshFaces(faces, breps[i], brepsPoints[i], uvBrepsPoints[i], epsilon)).Zip(morePointBrepMeshes, (faces, mesh) => new { faces, mesh }).ToList().ForEach(zip => zip.mesh.Faces.AddFaces(zip.faces));

      morePointBrepMeshes.ForEach(mesh => mesh.Normals.ComputeNormals());
      // An angle tolerance of π welds vertices across creases of any angle.
      morePointBrepMeshes.ForEach(mesh => mesh.Weld(Math.PI));

      // The Where index matches breps, so a mesh is flipped only when its own face is reversed.
      morePointBrepMeshes.Where((mesh, i) => breps[i].Faces.Count > 0 && breps[i].Faces[0].OrientationIsReversed).ToList().ForEach(mesh => mesh.Flip(true, true, true));

      return morePointBrepMeshes;
    }
  }
}
