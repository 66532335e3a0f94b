/*
 * Static helpers that turn model geometry and loads into the pieces exporters write. Curves become
 * segments classified by span type, with their control points. Load vectors are split into
 * per-axis components. Further helpers test for columns, walls, planar surfaces and inner
 * openings. Load components come out as flat sequences, and ForEachWithOffset walks such a
 * sequence pairwise to form segments. CollectResultSelectors resolves named result selections into
 * parallel lists.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Exporters
{
  public static class ExportUtilities
  {
    /// <summary>
    /// A relative threshold: an axis counts only if its component divided by the vector length
    /// exceeds this value.
    /// </summary>
    private const double LoadDirectionTolerance = 1e-8;

    [Obsolete]
    public static bool AsSurface(IBrep brep, out ICurve outerBoundaryCurve, double toleranceIsPlanar, MessageLogger logger = null)
    {
      // get outer boundary
      outerBoundaryCurve = brep.OuterBoundaryCurve();
      // sanity check
      if (outerBoundaryCurve == null)
        return false;

      // test if all faces are planar
      if (!brep.Faces.All(face => face.UnderlyingSurface().IsPlanar(toleranceIsPlanar)))
        return false;

      return true;
    }

    [Obsolete("'GetControlPoints' will return three points instead of two for some Lines." +
      "Use 'DeconstructCurve' and 'CollectControlPoints' instead.")]
    public static void DeconstructEdgeCurve(ICurve edge, out List<Point3> controlPoints,
      out List<CurveSpanType> edgeTypes, out List<ICurve> segments)
    {
      // The set removes points repeated across segments using its own equality, with no tolerance.
      var pts = new HashSet<Point3>();
      edgeTypes = new List<CurveSpanType>();
      segments = new List<ICurve>();

      foreach (ICurve c in edge.Explode())
      {
        foreach (Point3 point in c.GetControlPoints())
        {
          pts.Add(point);
        }

        // get the appropriate curve type
        if (c.IsArc())
        {
          if (c.IsCircle())
            edgeTypes.Add(CurveSpanType.Circle);
          else
            edgeTypes.Add(CurveSpanType.Arc);
        }
        else if (c.IsLinear())
        {
          edgeTypes.Add(CurveSpanType.Line);
        }
        else
        {
          edgeTypes.Add(CurveSpanType.Bezier);
        }

        segments.Add(c);
      }

      controlPoints = pts.ToList();
    }

    /// <summary>
    /// Explodes the curve and records one type per segment at the same index: arcs and ellipses
    /// become Circle or Arc, linear pieces become Line, and everything else becomes Bezier.
    /// </summary>
    public static void DeconstructCurve(ICurve curve, out IList<ICurve> segments, out IList<CurveSpanType> segmentType)
    {
      segments = new List<ICurve>();
      segmentType = new List<CurveSpanType>();

      foreach (ICurve c in curve.Explode())
      {
        // get the appropriate curve type
        if (c.IsArc() || c.IsEllipse())
        {
          if (c.IsCircle())
            segmentType.Add(CurveSpanType.Circle);
          else
            segmentType.Add(CurveSpanType.Arc);
        }
        else if (c.IsLinear())
        {
          segmentType.Add(CurveSpanType.Line);
        }
        else
        {
          segmentType.Add(CurveSpanType.Bezier);
        }

        segments.Add(c);
      }
    }

    /// <summary>
    /// Each chosen axis yields one component at the load's position, scaled by unitFactor. For
    /// example, values (0, 0, -2) with factor 1000 yield a single Z component of -2000.
    /// </summary>
    public static IEnumerable<LoadComponent> DeconstructLoad(ConcentratedLoad load, double unitFactor, bool includeAll = false, double loadDirectionTolerance = LoadDirectionTolerance)
    {
      var components = DeconstructVector(load.Values, includeAll, loadDirectionTolerance);
      foreach (var (direction, value) in components)
        yield return new LoadComponent(direction, load.Position, value * unitFactor);
    }

    /// <summary>
    /// Multiplies each position's value by every direction component and by the unit factor. For
    /// example, direction (0, 0, -1) with values 3 and 5 gives Z -3 and then Z -5.
    /// </summary>
    public static IEnumerable<LoadComponent> DeconstructLoad(DistributedLoad load, double unitFactor, bool includeAll = false, double loadDirectionTolerance = LoadDirectionTolerance)
    {
      var positions = load.Positions;
      var components = DeconstructVector(load.Direction, includeAll, loadDirectionTolerance);
      // Pairs position i with value i; the last position is the zero pair that DistributedLoad
      // appends for the engine, so it yields nothing.
      for (int i = 0; i < positions.Count - 1; i++)
        foreach (var (direction, value) in components)
          yield return new LoadComponent(direction, load.Positions[i], load.Values[i] * value * unitFactor);
    }

    /// <summary>
    /// Always returns six components at position 0: three force components and then three moment
    /// components, each in X, Y, Z order, zeros included, because includeAll is set.
    /// </summary>
    public static IEnumerable<LoadComponent> DeconstructLoad(PointLoad load, double forceUnitFactor, double momentUnitFactor, double loadDirectionTolerance = LoadDirectionTolerance)
    {
      List<LoadComponent> result = new List<LoadComponent>();
      foreach (var (direction, value) in DeconstructVector(load.force, includeAll: true, loadDirectionTolerance))
        result.Add(new LoadComponent(direction, 0, value * forceUnitFactor));
      foreach (var (direction, value) in DeconstructVector(load.moment, includeAll: true, loadDirectionTolerance))
        result.Add(new LoadComponent(direction, 0, value * momentUnitFactor));
      return result;
    }

    /// <summary>
    /// Returns raw components, not normalized ones. For example, (0, 0, -5) has length 5; the X and
    /// Y ratios of 0 fall below the tolerance, the Z ratio of 1 passes, and the result is only (Z,
    /// -5).
    /// </summary>
    public static IEnumerable<(LoadDirection, double)> DeconstructVector(Vector3 vec, bool includeAll = false, double loadDirectionTolerance = LoadDirectionTolerance)
    {
      List<(LoadDirection, double)> tuples = new List<(LoadDirection, double)>();
      // Divides by the length. For a zero vector the ratios become NaN and
      // no axis is chosen unless includeAll is set.
      var len = vec.Length;
      if (includeAll || Math.Abs(vec.X / len) > loadDirectionTolerance)
        tuples.Add((LoadDirection.X, vec.X));
      if (includeAll || Math.Abs(vec.Y / len) > loadDirectionTolerance)
        tuples.Add((LoadDirection.Y, vec.Y));
      if (includeAll || Math.Abs(vec.Z / len) > loadDirectionTolerance)
        tuples.Add((LoadDirection.Z, vec.Z));
      return tuples;
    }

    /// <summary>
    /// Offset 3 pairs each component with the one three places later. When every position
    /// contributes all three axes, as it does with includeAll, that is the same axis at the next
    /// position.
    /// </summary>
    public static void ForEachLoadSegment(this IEnumerable<LoadComponent> components, Action<LoadComponent, LoadComponent> action)
    {
      components.ForEachWithOffset(3, action);
    }

    /// <summary>
    /// Keeps a sliding window of offset + 1 items and calls action on its first and last item. For
    /// a, b, c, d, e with offset 3, the calls are (a, d) and (b, e). Offset 0 pairs each item with
    /// itself, and a source of offset items or fewer produces no calls.
    /// </summary>
    public static void ForEachWithOffset<T>(this IEnumerable<T> source, int offset, Action<T, T> action)
    {
      if (source == null)
        throw new ArgumentNullException(nameof(source));

      if (action == null)
        throw new ArgumentNullException(nameof(action));

      if (offset < 0)
        throw new ArgumentOutOfRangeException(nameof(offset));

      var queue = new Queue<T>();
      foreach (var item in source)
      {
        queue.Enqueue(item);
        if (queue.Count > offset)
        {
          var head = queue.Peek();
          var tail = item;
          action(head, tail);
          queue.Dequeue();
        }
      }
    }

    /// <summary>
    /// Pairs segments with types by index, stopping at the shorter list. A point that equals the
    /// previously collected point within tolerance is skipped, so segments A-B and B-C give A, B,
    /// C. A closed loop keeps its repeated start point at the end.
    /// </summary>
    public static void GetControlPoints(
      IList<ICurve> segments, IList<CurveSpanType> segmentTypes,
      out IList<Point3> controlPoints, double tolerance = 1e-9)
    {
      controlPoints = new List<Point3>();
      foreach (var item in segments.Zip(segmentTypes, (curve, type) => (curve, type)))
      {
        List<Point3> cp = new List<Point3>();
        // since rhino arc curves define 3 control points circles
        // with that impedance mismatch, the edges area constructed manually
        if (item.type == CurveSpanType.Line)
        {
          cp.Add(item.curve.PointAtStart);
          cp.Add(item.curve.PointAtEnd);
        }
        else
          cp = item.curve.GetControlPoints();

        foreach (Point3 point in cp)
        {
          if (controlPoints.Count > 0)
            if (controlPoints.Last().Equals(point, tolerance))
              continue;

          controlPoints.Add(point);
        }
      }
    }

    /// <summary>
    /// Joins all inner boundaries, using toleranceIsPlanar as the join tolerance. When there are
    /// none, returns false with a null list.
    /// </summary>
    public static bool GetInnerOpenings(IBrep brep, double toleranceIsPlanar, out IList<ICurve> innerBoundaryCurves)
    {
      ICurve[] boundaries = brep.InnerBoundaryCurves(0);
      var count = boundaries.Length;
      if (count > 0)
      {
        innerBoundaryCurves = boundaries[0].JoinCurves(boundaries, toleranceIsPlanar, false);
        return true;
      }
      else
      {
        innerBoundaryCurves = null;
        return false;
      }
    }

    /// <summary>
    /// Null, empty or unparseable family text falls back to Custom. Parsing ignores case, so
    /// differently cased spellings of a member name all match.
    /// </summary>
    public static MaterialFamily GetMaterialFamily(FemMaterial material)
    {
      if (String.IsNullOrEmpty(material.family))
        return MaterialFamily.Custom;

      if (Enum.TryParse(material.family, ignoreCase: true, out MaterialFamily materialFamily))
        return materialFamily;

      return MaterialFamily.Custom;
    }

    /// <summary>
    /// Compares |Z| over the length, which is the cosine of the angle to the global Z axis, with
    /// the cosine of tolAngle in radians. Axis (0, 0, 3) gives 1 and passes, and a zero vector
    /// returns false.
    /// </summary>
    public static bool IsColumn(Vector3 axis, double tolAngle)
    {
      var len = axis.Length;
      if (len <= 0.0)
        return false;
      var cos = Math.Abs(axis.Z) / len;
      return (cos >= Math.Cos(tolAngle));
    }

    /// <summary>
    /// Accepts a normal whose Z share is at most sin(tolAngle), which means a nearly horizontal
    /// normal and so a nearly vertical surface. Normal (1, 0, 0) gives 0 and passes.
    /// </summary>
    public static bool IsWall(Vector3 normal, double tolAngle)
    {
      var len = normal.Length;
      if (len <= 0.0)
        return false;
      var sin = Math.Abs(normal.Z) / len;
      return (sin <= Math.Sin(tolAngle));
    }

    /// <summary>
    /// Returns false with both outputs null when the mesh has no underlying brep. Later failures
    /// still return the brep, so callers should check the result rather than the outputs.
    /// </summary>
    public static bool IsPlanarSurface(ModelMembrane membrane, double tolerance,
      out IBrep brep, out ICurve outerBoundaryCurve, MessageLogger logger = null)
    {
      IBrep underlyingBrep = membrane.mesh.UnderlyingBrep;
      if (underlyingBrep == null)
      {
        brep = null;
        outerBoundaryCurve = null;
        return false;
      }

      brep = underlyingBrep;

      // get outer boundary
      outerBoundaryCurve = brep.OuterBoundaryCurve();
      // sanity check
      if (outerBoundaryCurve == null)
        return false;

      // test if all faces are planar
      if (!brep.Faces.All(face => face.UnderlyingSurface().IsPlanar(tolerance)))
        return false;

      return true;
    }

    /// <summary>
    /// Three parallel lists that Add keeps aligned, so index k in each list refers to the same
    /// selection.
    /// </summary>
    public class ResultSelectorCollection<T> where T : IStateSelector
    {
      public ResultSelectorCollection()
      {
        Selector = new List<T>();
        SelectionIdentifiers = new List<List<string>>();
        SelectionLoadCases = new List<List<LoadCase>>();
      }

      public List<T> Selector { get; private set; }
      public List<List<string>> SelectionIdentifiers { get; private set; }
      public List<List<LoadCase>> SelectionLoadCases { get; private set; }

      public void Add(List<string> resultIdentifiers, List<LoadCase> selectionLoadCases, T selectorSet)
      {
        Selector.Add(selectorSet);
        SelectionIdentifiers.Add(resultIdentifiers);
        SelectionLoadCases.Add(selectionLoadCases);
      }
    }

    /// <summary>
    /// Both outputs are always created, and they stay empty when no selections are given. For each
    /// selection, the identifiers start with the selection itself followed by its load case names,
    /// and the load cases start with a null placeholder so the two lists line up. The 1D selector's
    /// load cases feed both collections, and both collections share these list instances.
    /// </summary>
    public static void CollectResultSelectors(Model model,
      out ResultSelectorCollection<IStateElement1DSelector> resultSelectors1D,
      out ResultSelectorCollection<IStateElement2DSelector> resultSelectors2D,
      List<string> resultSelections = null)
    {
      resultSelectors1D = new ResultSelectorCollection<IStateElement1DSelector>();
      resultSelectors2D = new ResultSelectorCollection<IStateElement2DSelector>();
      if (resultSelections == null)
        return;

      foreach (string selection in resultSelections)
      {
        IStateElement1DSelector selector1d =
          StateSelectorFactory.GetSelectorElement1D(model, selection);
        IStateElement2DSelector selector2d =
          StateSelectorFactory.GetSelectorElement2D(model, selection);

        var listIdents = new List<string>() { selection };
        listIdents.AddRange(selector1d.LoadCaseCombination.LoadCases.Select(i => i.Name));
        var listCases = new List<LoadCase>() { null };
        listCases.AddRange(selector1d.LoadCaseCombination.LoadCases);

        resultSelectors1D.Add(listIdents, listCases, selector1d);
        resultSelectors2D.Add(listIdents, listCases, selector2d);
      }
    }
  }
}
