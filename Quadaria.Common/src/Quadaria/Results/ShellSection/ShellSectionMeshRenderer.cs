/*
 * Turns shell-section result values along each section polyline into offset curves and, when
 * requested, filled meshes, where each point's distance from the polyline is its scaled value
 * along a normal. Render walks every displayed result, every polyline and every component of that
 * result. For each it picks one of three drawing pairs: stepwise (one constant band per segment),
 * smooth element-based (segment values averaged at interior points) or smooth vertex-based (one
 * value per point). The smooth pairs share DrawNextPoint and DrawNextEdge, which insert a point on
 * the polyline wherever the value changes sign. Output collects in RenderedCurves and
 * RenderedMeshes, which each Render call replaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Results.ShellSection
{
  using Quadaria.Geometry;
  using Quadaria.Utilities;
  using System.Drawing;

  /// <summary>
  /// This class renders shell section results as curves and meshes
  /// </summary>
  public class ShellSectionMeshRenderer : IRenderer
  {
    /// <summary>
    /// Both lists start empty, so the properties are not null before the first Render.
    /// </summary>
    public ShellSectionMeshRenderer()
    {
      RenderedMeshes = new List<IMesh>();
      RenderedCurves = new List<List<PolyLine3>>();
    }

    /// <summary>
    /// Gets the rendered geometries. Note these are only the meshes
    /// </summary>
    public List<IMesh> RenderedMeshes { get; private set; }

    /// <summary>
    /// Gets the rendered geometries. Note these are only the curves
    /// </summary>
    public List<List<PolyLine3>> RenderedCurves { get; private set; }

    /// <summary>
    /// Render a <paramref name="state"/> with the configuration of
    /// <paramref name="rendererInfo"/>
    /// </summary>
    public void Render(ShellSectionState state, ShellSectionRendererInfo rendererInfo)
    {
      // New lists on each call, so geometry from a previous Render is dropped instead of appended
      // to; a caller holding the old lists still sees the old geometry.
      RenderedMeshes = new List<IMesh>();
      RenderedCurves = new List<List<PolyLine3>>();
      // Without normals there is no direction to offset values in, so nothing is drawn and both
      // lists stay empty.
      if (!state.HasNormal())
      {
        return;
      }

      // Factor converting one metre to the base length unit; multiplied by a result's scale, it
      // turns a value into an offset length.
      double conversion = Quadaria.Utilities.UnitsConversionFactory.Conv().m().toBase(1);
      foreach (ShellSecResult id in rendererInfo.DisplayResults.Keys)
      {
        // Skips results that are switched off, absent from the state, or empty for the first
        // polyline. Every id that passes is then looked up in ScaleResults, ColorPos and ColorNeg,
        // so those dictionaries must contain it.
        if (!rendererInfo.DisplayResults[id]
          || !state.Results.TryGetValue(id, out var result)
          || result.Count == 0 || result[0].Count == 0)
        {
          continue;
        }

        // Number of components per entry, read from the first entry of the first polyline and used
        // for every polyline; an entry {1.0, 2.0, 3.0} gives three separate drawings per polyline.
        int dof = result[0][0].Count;
        for (int polyInd = 0; polyInd < state.Polylines.Count; polyInd++)
        {
          PolyLine3 poly = state.Polylines[polyInd];
          IList<Vector3> normals = state.Normals[polyInd];
          // result is indexed by polyline, then by entry along it (segment or point), then by
          // component, so it needs an entry for each polyline of the state.
          List<List<double>> resultPoly = result[polyInd];

          for (int resultInd = 0; resultInd < dof; ++resultInd)
          {
            // Picks one component across all entries of this polyline; entries {a0, b0}, {a1, b1}
            // with resultInd 1 give {b0, b1}.
            var val = resultPoly.Select(i => i[resultInd]).ToList();
            // Offset length per unit of value; a scale of 2 with a conversion of 1 draws a value
            // of 0.5 at distance 1 from the polyline.
            double conversionFinal = rendererInfo.ScaleResults[id] * conversion;
            if (rendererInfo.DisplaySmooth && rendererInfo.BaseMeshObject == ShellSectionBaseObject.Element)
            {
              var c = DrawSmoothCurveElementBased(poly, normals, val, conversionFinal);
              // The single smooth curve is wrapped in a list so that RenderedCurves holds lists in
              // every mode.
              RenderedCurves.Add(new List<PolyLine3> { c });
              if (rendererInfo.DisplayMesh)
              {
                var m = DrawSmoothMeshElementBased(poly, normals, val, conversionFinal,
                  rendererInfo.ColorPos[id],
                  rendererInfo.ColorNeg[id]);
                RenderedMeshes.Add(m);
              }
            }
            else if (rendererInfo.DisplaySmooth && rendererInfo.BaseMeshObject == ShellSectionBaseObject.Vertex)
            {
              var c = DrawSmoothCurveVertexBased(poly, normals, val, conversionFinal);
              RenderedCurves.Add(new List<PolyLine3> { c });
              if (rendererInfo.DisplayMesh)
              {
                var m = DrawSmoothMeshVertexBased(poly, normals, val, conversionFinal,
                  rendererInfo.ColorPos[id],
                  rendererInfo.ColorNeg[id]);
                RenderedMeshes.Add(m);
              }
            }
            else if (!rendererInfo.DisplaySmooth)
            {
              // Stepwise drawing returns one short polyline per segment; they are kept together as
              // one entry of RenderedCurves.
              var c = DrawStepwiseCurve(poly, normals, val, conversionFinal);
              RenderedCurves.Add(c);
              if(rendererInfo.DisplayMesh)
              {
                var m = DrawStepwiseMesh(poly, normals, val, conversionFinal,
                  rendererInfo.ColorPos[id],
                  rendererInfo.ColorNeg[id]);
                RenderedMeshes.Add(m);
              }
            }
            else
            {
              // Reached only when smoothing is on and BaseMeshObject is neither Element nor
              // Vertex.
              throw new Exception($"{GetType()} has not enough information from {rendererInfo.GetType()}");
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds one detached two-point polyline per segment, each offset by that segment's value and
    /// normal, so the curve steps at every interior point. It needs at least two points and
    /// per-segment values and normals; three points give [p0 + s·v0·n0, p1 + s·v0·n0] and [p1 +
    /// s·v1·n1, p2 + s·v1·n1].
    /// </summary>
    private List<PolyLine3> DrawStepwiseCurve(PolyLine3 poly, IList<Vector3> normals, IList<double> values, double scale)
    {
      List<PolyLine3> curves = new List<PolyLine3>();
      PolyLine3 curve = new PolyLine3();
      Point3 basePoint = poly.Points.First();
      Point3 endPoint = basePoint + scale * values[0] * normals[0];
      curve.Add(endPoint);
      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        // At an interior point, j = i - 1 ends the previous segment's line and j = i starts the
        // next segment's line at the same base point.
        for (int j = i - 1; j <= i; ++j)
        {
          endPoint = basePoint + scale * values[j] * normals[j];
          if (j != i)
          {
            curve.Add(endPoint);
            curves.Add(curve);
            curve = new PolyLine3();
          }
          else
          {
            curve.Add(endPoint);
          }
        }
      }
      // The last point closes the final segment, whose index is PointCount - 2.
      basePoint = poly.Points.Last();
      endPoint = basePoint + scale * values[poly.PointCount - 2] * normals[poly.PointCount - 2];
      curve.Add(endPoint);
      curves.Add(curve);
      return curves;
    }

    /// <summary>
    /// Filled version of DrawStepwiseCurve: vertices are pushed as (offset, base) pairs, and the
    /// two pairs of each segment form a quad. Each pair is coloured by its segment's sign, and zero
    /// takes the negative colour.
    /// </summary>
    private Mesh3 DrawStepwiseMesh(PolyLine3 poly, IList<Vector3> normals, IList<double> values, double scale, Color colorPositive, Color colorNegative)
    {
      Mesh3 mesh = new Mesh3();
      Point3 basePoint = poly.Points.First();
      Point3 endPoint = basePoint + scale * values[0] * normals[0];
      mesh.AddVertex(endPoint);
      mesh.AddVertex(basePoint);
      Color col = values[0] > 0 ? colorPositive : colorNegative;
      mesh.AddVertexColor(col);
      mesh.AddVertexColor(col);
      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        for (int j = i - 1; j <= i; ++j)
        {
          endPoint = basePoint + scale * values[j] * normals[j];
          mesh.AddVertex(endPoint);
          mesh.AddVertex(basePoint);
          col = values[j] > 0 ? colorPositive : colorNegative;
          mesh.AddVertexColor(col);
          mesh.AddVertexColor(col);
          if (j != i)
          {
            int mVertInd = mesh.Vertices.Count;
            if (values[j] != 0)
            {
              // Quad over the last four vertices: previous offset, previous base, current base,
              // current offset. A zero-valued segment gets no face, because all four points lie on
              // the polyline.
              mesh.AddFace(mVertInd - 4, mVertInd - 3, mVertInd - 1, mVertInd - 2);
            }
          }
        }
      }
      basePoint = poly.Points.Last();
      endPoint = basePoint + scale * values[poly.PointCount - 2] * normals[poly.PointCount - 2];
      mesh.AddVertex(endPoint);
      mesh.AddVertex(basePoint);
      col = values[poly.PointCount - 2] > 0 ? colorPositive : colorNegative;
      mesh.AddVertexColor(col);
      mesh.AddVertexColor(col);
      int vertInd = mesh.Vertices.Count;
      if (values[poly.PointCount - 2] != 0)
      {
        mesh.AddFace(vertInd - 4, vertInd - 3, vertInd - 1, vertInd - 2);
      }

      if (mesh.Vertices.Count > 0)
      {
        mesh.ComputeNormals();
        mesh.Compact();
      }

      return mesh;
    }

    /// <summary>
    /// Draws one continuous polyline from per-segment values. The end points use their own
    /// segment's value and normal. Each interior point takes the mean of its two adjacent segment
    /// values, so segment values 2 and 4 give 3 at the shared point.
    /// </summary>
    private PolyLine3 DrawSmoothCurveElementBased(
      PolyLine3 poly,
      IList<Vector3> normals,
      IList<double> values,
      double scale)
    {
      PolyLine3 curve = new PolyLine3();
      Point3 basePoint = poly.Points.First();
      double oldValue, value = values[0];
      Vector3 normal = normals[0];
      Point3 endPoint = basePoint + scale * value * normal;
      curve.Add(endPoint);

      for (int i = 1; i < poly.PointCount-1; ++i)
      {
        basePoint = poly[i];
        // The unitized sum of the two segment normals points between them, so an interior offset
        // leans toward neither segment.
        normal = (normals[i] + normals[i - 1]).Unitized;
        oldValue = value;
        value = 0.5 * (values[i] + values[i - 1]);
        endPoint = basePoint + scale * value * normal;
        Point3 oldBasePoint = poly[i - 1];
        // The previous value is passed along so DrawNextPoint can add a zero crossing between the
        // two points.
        DrawNextPoint(ref curve, oldValue, value, oldBasePoint, basePoint, endPoint);
      }
      basePoint = poly.Points.Last();
      oldValue = value;
      value = values[poly.PointCount - 2];
      normal = normals[poly.PointCount - 2];
      endPoint = basePoint + scale * value * normal;
      Point3 opb = poly[poly.PointCount-2];
      DrawNextPoint(ref curve, oldValue, value, opb, basePoint, endPoint);
      return curve;
    }

    /// <summary>
    /// Filled version of DrawSmoothCurveElementBased with the same values and offsets. The mesh is
    /// seeded with the first (offset, base) pair, because DrawNextEdge expects the last two
    /// vertices to be the previous pair.
    /// </summary>
    private Mesh3 DrawSmoothMeshElementBased(
      PolyLine3 poly,
      IList<Vector3> normals,
      IList<double> values,
      double scale,
      Color colorPositive, Color colorNegative)
    {
      Mesh3 mesh = new Mesh3();
      Point3 basePoint = poly.Points.First();
      double oldValue, value = values[0];
      Vector3 normal = normals[0];
      Point3 endPoint = basePoint + scale * value * normal;
      mesh.AddVertex(endPoint);
      mesh.AddVertex(basePoint);
      Color col = value > 0 ? colorPositive : colorNegative;
      mesh.AddVertexColor(col);
      mesh.AddVertexColor(col);

      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        normal = (normals[i] + normals[i - 1]).Unitized;
        oldValue = value;
        value = 0.5 * (values[i] + values[i - 1]);
        endPoint = basePoint + scale * value * normal;
        Point3 oldBasePoint = poly[i - 1];
        DrawNextEdge(ref mesh, oldValue, value, oldBasePoint, basePoint, endPoint, colorPositive, colorNegative);
      }
      basePoint = poly.Points.Last();
      oldValue = value;
      value = values[poly.PointCount - 2];
      normal = normals[poly.PointCount - 2];
      endPoint = basePoint + scale * value * normal;
      Point3 opb = poly[poly.PointCount - 2];
      DrawNextEdge(ref mesh, oldValue, value, opb, basePoint, endPoint, colorPositive, colorNegative);
      if (mesh.Vertices.Count > 0)
      {
        mesh.ComputeNormals();
        mesh.Compact();
      }

      return mesh;
    }

    /// <summary>
    /// Appends endPoint. When oldValue and newValue have strictly opposite signs, it first appends
    /// the point on the polyline where a linear blend of the two reaches zero; a zero on either
    /// side adds no crossing.
    /// </summary>
    private void DrawNextPoint(ref PolyLine3 curve,
      double oldValue, double newValue,
      Point3 oldBasePoint, Point3 basePoint, Point3 endPoint)
    {
      if (oldValue * newValue < 0)//change of sign
      {
        // Fraction of the way from oldBasePoint to basePoint where the value is zero; oldValue 2
        // and newValue -1 give 2 / 3.
        double intersectionPoint = oldValue / (oldValue - newValue);
        Point3 pos = intersectionPoint * (basePoint) + (1 - intersectionPoint) * oldBasePoint;
        curve.Add(pos);
      }

      curve.Add(endPoint);
    }

    /// <summary>
    /// Adds one (offset, base) pair to a mesh whose last two vertices are the previous pair,
    /// choosing the face by which values are zero. Both zero adds no face; old zero and new
    /// non-zero adds a triangle from the previous base; old non-zero and new zero adds a triangle
    /// ending on the new base; both non-zero adds a quad.
    /// </summary>
    private void DrawNextEdge(ref Mesh3 mesh,
      double oldValue, double newValue,
      Point3 oldBasePoint, Point3 basePoint, Point3 endPoint,
      Color colorPos, Color colorNeg)
    {
      Color col;
      int vertInd;
      if (oldValue * newValue < 0)//change of sign
      {
        // Crossing point on the polyline, computed as in DrawNextPoint; it gets the new sign's
        // colour.
        double intersectionPoint = oldValue / (oldValue - newValue);
        Point3 pos = intersectionPoint * (basePoint) + (1 - intersectionPoint) * oldBasePoint;
        mesh.AddVertex(pos);
        col = newValue > 0 ? colorPos : colorNeg;
        mesh.AddVertexColor(col);
        vertInd = mesh.Vertices.Count;
        // Triangle closing the old-sign side: previous offset, crossing point, previous base.
        mesh.AddFace(vertInd - 3, vertInd - 1, vertInd - 2);
        // The crossing point now acts as a previous vertex with value zero, so the zero-start
        // branch below fans a triangle from it to the new pair.
        oldValue = 0;
      }

      mesh.AddVertex(endPoint);
      mesh.AddVertex(basePoint);
      col = newValue > 0 ? colorPos : colorNeg;
      mesh.AddVertexColor(col);
      mesh.AddVertexColor(col);
      vertInd = mesh.Vertices.Count;
      // In this case vertex vertInd - 3 is either the crossing point or a previous base that lies
      // on its own zero offset.
      if (oldValue == 0 && newValue != 0)
      {
        mesh.AddFace(vertInd - 3, vertInd - 1, vertInd - 2);
      }
      else if (oldValue != 0 && newValue == 0)
      {
        // Only three distinct points exist here, because a zero value puts the new offset on the
        // new base.
        mesh.AddFace(vertInd - 4, vertInd - 3, vertInd - 1);
      }
      else if (oldValue != 0 && newValue != 0)
      {
        mesh.AddFace(vertInd - 4, vertInd - 3, vertInd - 1, vertInd - 2);
      }
    }

    /// <summary>
    /// Same as the element-based curve, but with one value per point used without averaging. values
    /// needs PointCount entries, while normals still has one per segment and is averaged at
    /// interior points.
    /// </summary>
    private PolyLine3 DrawSmoothCurveVertexBased(
      PolyLine3 poly,
      IList<Vector3> normals,
      IList<double> values,
      double scale)
    {
      PolyLine3 curve = new PolyLine3();

      Point3 basePoint = poly.Points.First();
      double oldValue, value = values[0];
      Vector3 normal = normals[0];
      Point3 endPoint = basePoint + scale * value * normal;
      curve.Add(endPoint);

      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        normal = (normals[i] + normals[i - 1]).Unitized;
        oldValue = value;
        value = values[i];
        endPoint = basePoint + scale * value * normal;
        Point3 oldBasePoint = poly[i - 1];
        DrawNextPoint(ref curve, oldValue, value, oldBasePoint, basePoint, endPoint);
      }
      basePoint = poly.Points.Last();
      oldValue = value;
      value = values[poly.PointCount - 1];
      normal = normals[poly.PointCount - 2];
      endPoint = basePoint + scale * value * normal;
      Point3 opb = poly[poly.PointCount - 2];
      DrawNextPoint(ref curve, oldValue, value, opb, basePoint, endPoint);

      return curve;
    }

    /// <summary>
    /// Filled version of DrawSmoothCurveVertexBased, using the same per-point values and built
    /// through DrawNextEdge.
    /// </summary>
    private Mesh3 DrawSmoothMeshVertexBased(
      PolyLine3 poly,
      IList<Vector3> normals,
      IList<double> values,
      double scale,
      Color colorPositive, Color colorNegative)
    {
      Mesh3 mesh = new Mesh3();
      Point3 basePoint = poly.Points.First();
      double oldValue, value = values[0];
      Vector3 normal = normals[0];
      Point3 endPoint = basePoint + scale * value * normal;
      mesh.AddVertex(endPoint);
      mesh.AddVertex(basePoint);
      Color col = value > 0 ? colorPositive : colorNegative;
      mesh.AddVertexColor(col);
      mesh.AddVertexColor(col);

      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        normal = (normals[i] + normals[i - 1]).Unitized;
        oldValue = value;
        value = values[i];
        endPoint = basePoint + scale * value * normal;
        Point3 oldBasePoint = poly[i - 1];
        DrawNextEdge(ref mesh, oldValue, value, oldBasePoint, basePoint, endPoint, colorPositive, colorNegative);
      }
      basePoint = poly.Points.Last();
      oldValue = value;
      value = values[poly.PointCount - 1];
      normal = normals[poly.PointCount - 2];
      endPoint = basePoint + scale * value * normal;
      Point3 opb =  poly[poly.PointCount - 2];
      DrawNextEdge(ref mesh, oldValue, value, opb, basePoint, endPoint, colorPositive, colorNegative);

      if (mesh.Vertices.Count > 0)
      {
        mesh.ComputeNormals();
        mesh.Compact();
      }

      return mesh;
    }
  }
}
