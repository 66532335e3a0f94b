/*
 * Builds structural display symbols as curve geometry wrapped in GH_Curve: force arrows, moment
 * spirals, line loads, and joint or support markers. Each symbol is drawn in a world-aligned frame
 * at its origin. Transform.PlaneToPlane then moves it into place, so the force, moment or local
 * coordinate system sets only the final orientation. Line loads and the joint and support markers
 * reuse BuildArrowSymbol. JointOrSupport draws the markers for both joints and supports, and each
 * caller then decides how to orient them.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Rhino.Geometry.Collections;

namespace Quadaria.UIParametric
{
  public class SymbolBuilderCurve : SymbolsBuilder
  {
    const double ForceLength = 1.0;
    const double ArrowSuppLength = 1.0;
    /// <summary>
    /// Both values are multiplied by scale to give a rotational marker's centre distance from the
    /// origin and its circle radius.
    /// </summary>
    const double ArrowOffsetCirc = 0.4;
    const double ArrowDiaCirc = 0.25;


    public SymbolBuilderCurve()
    {
    }

    /// <summary>
    /// The arrow is one open polyline: a four-fin head with its tip at p0, then a shaft back to the
    /// tail. Point order is tip, head base, +X fin, tip, -X fin, base, -Y fin, tip, +Y fin, base,
    /// tail, so no segment is lifted. It is laid out along -Z and mapped so that Z becomes the
    /// force direction, which puts the tail at p0 - force*scale and the tip at p0. Example: |force|
    /// 7 and scale 10 give length 70, head height 2 and fin half-width 1.
    /// </summary>
    public override List<IGH_GeometricGoo> BuildArrowSymbol(
      Point3d p0, Vector3d force, double scale)
    {
      double length = force.Length * scale;
      double hsi = length / 35.0;
      double wid = length / 70.0;
      var poi = new Point3d[11];

      Vector3d v = new Vector3d(0, 0, -hsi);
      poi[0] = p0;
      poi[3] = p0;
      poi[7] = p0;
      poi[1] = p0 + v;
      poi[5] = poi[1];
      poi[9] = poi[1];
      v.X = wid;
      v.Z = 0;
      poi[2] = poi[1] + v;
      poi[4] = poi[1] - v;
      v.X = 0;
      v.Y = wid;
      poi[6] = poi[1] - v;
      poi[8] = poi[1] + v;
      v.X = 0; v.Y = 0; v.Z = -length;
      poi[10] = p0 + v;

      Plane oriPlane = new Plane(p0, Vector3d.ZAxis);
      Plane arrowPlane = new Plane(p0, force);
      Polyline arrow = new Polyline(poi);
      arrow.Transform(Transform.PlaneToPlane(oriPlane, arrowPlane));

      var r = new List<IGH_GeometricGoo>();
      r.Add((IGH_GeometricGoo)new GH_Curve(arrow.ToPolylineCurve()));
      return r;
    }

    /// <summary>
    /// Draws the markers at JointScale in a world XY plane at origin, then hands them to
    /// OrientateGeometry with that plane and localCoSys.
    /// </summary>
    public override List<IGH_GeometricGoo> BuildJointSymbol(
      Point3d origin, bool[] condition, Plane localCoSys)
    {
      List<IGH_GeometricGoo> temp = JointOrSupport(origin, condition, JointScale);
      Plane defCoSys = new Plane(origin, Vector3d.XAxis, Vector3d.YAxis);
      OrientateGeometry(temp, defCoSys, localCoSys);
      return temp;
    }

    /// <summary>
    /// Returns the load line, one arrow per division point, and an envelope line joining the arrow
    /// tails. Each arrow's tail sits at p - q*LoadScale, so the envelope ends use the same offset
    /// and meet the end arrows.
    /// </summary>
    public override List<IGH_GeometricGoo> BuildLineLoadSymbol(
      Point3d pointStart, Point3d pointEnd, Vector3d qStart,
      Vector3d qEnd, double lengthPerSection)
    {
      Line load = new Line(pointStart, pointEnd);
      NurbsCurve crvLoad = load.ToNurbsCurve();

      Line normVector = new Line(
        (crvLoad.PointAtStart - (qStart * ForceLength * LoadScale)),
        (crvLoad.PointAtEnd - (qEnd * ForceLength * LoadScale)));
      NurbsCurve crvNormVector = normVector.ToNurbsCurve();
      // Sections are rounded up, and dividing with ends included gives one more point than
      // sections. A 5-unit line with lengthPerSection 2 gives 3 sections and 4 arrows.
      var sectionCount = System.Convert.ToInt32(
        System.Math.Ceiling(crvLoad.GetLength() / lengthPerSection));

      List<IGH_GeometricGoo> result = new List<IGH_GeometricGoo>
                {
                    new GH_Curve(crvLoad)
                };
      crvLoad.DivideByCount(sectionCount, true, out Point3d[] loadPoints);

      var length = crvLoad.GetLength();
      foreach (var p in loadPoints)
      {
        // The load is interpolated linearly by distance from pointStart, so the arrow at the
        // midpoint gets (qStart+qEnd)/2.
        Vector3d loadDir = qStart +
                           (qEnd - qStart) * (p.DistanceTo(pointStart) / length);
        result.AddRange(BuildArrowSymbol(p, loadDir, LoadScale));
      }

      result.Add(new GH_Curve(crvNormVector));
      return result;
    }

    /// <summary>
    /// Draws a 270-degree arc of radius length/20 plus an arrowhead in a Z-normal plane at p0. It
    /// then maps the result so that Z follows the negated moment and the arc circles the moment
    /// axis. A zero length returns null instead of a list.
    /// </summary>
    public override List<IGH_GeometricGoo> BuildMomentSymbol(Point3d p0, Vector3d m, double scale)
    {
      double length = m.Length * scale;
      if (length == 0)
      {
        return null;
      }

      double spiralHeight = length / 20.0;
      double headHeight = length / 35.0;
      double headRadii = length / 70.0;

      Plane defCoSys = new Plane(p0, Vector3d.ZAxis);

      // apply load coSys
      m *= -1.0; // Quadaria to Rhino moment
      Plane localCoSys = new Plane(p0, m);

      double turns = (3 * System.Math.PI) / 2.0;

      Arc arc = new Arc(defCoSys, spiralHeight, turns);
      // For an axis-aligned moment the component sum is its signed value. For example, (0,0,3)
      // becomes (0,0,-3) after negation, giving -3, and the arc is reversed.
      double arcToArrow = m.X + m.Y + m.Z;

      if (arcToArrow < 0)
      { // arc endpoint is ArrowHead
        arc.Reverse();
      }
      // The tangent is taken after any reversal, so the head is placed and aimed from the arc's
      // current start point.
      Vector3d v0 = arc.TangentAt(0);

      // The head plane faces against the start tangent and is shifted one head height backward.
      // After ArrowHead maps into it, the head base lands on the arc start and its tip points away
      // from the arc.
      Plane headPlane = new Plane(arc.PointAt(0), v0 * -1.0);
      headPlane.Transform(Transform.Translation(v0 * -headHeight));

      PolyCurve poly = new PolyCurve();
      poly.Append(arc);
      if (arcToArrow >= 0)
      {
        //make a clean point of arc to append on
        poly.Reverse();
      }

      poly.Append(ArrowHead(p0, headHeight, headRadii, defCoSys, headPlane));
      poly.Transform(Transform.PlaneToPlane(defCoSys, localCoSys));

      var result = new List<IGH_GeometricGoo>
                {
                    new GH_Curve(poly.ToNurbsCurve())
                };
      return result;
    }

    /// <summary>
    /// A null support gives null. Markers use SupportScale and are reoriented only when the support
    /// has its own coordinate system; otherwise they stay world-aligned.
    /// </summary>
    public override List<IGH_GeometricGoo> BuildSupportSymbol(Supports.Support support)
    {
      if (support == null)
      {
        return null;
      }

      Point3d rPosition = support.position.Convert();
      var temp = JointOrSupport(rPosition, support.Condition.ToArray(), SupportScale);
      if (support.hasLocalCoosys)
      {
        Plane defCoSys = new Plane(rPosition, Vector3d.XAxis, Vector3d.YAxis);
        Plane localCoSys = support.local_coosys.Convert();
        OrientateGeometry(temp, defCoSys, localCoSys);
      }
      return temp;
    }

    /// <summary>
    /// Draws the tip at p and the base centre one height below along -Z. The polyline runs base
    /// centre, +X, tip, +Y, -Y, tip, -X, base centre, forming two crossing triangles, and is then
    /// mapped from one plane into the other.
    /// </summary>
    private Curve ArrowHead(Point3d p, double height, double radius, Plane from, Plane to)
    {
      var poi = new Point3d[8];
      Vector3d v = new Vector3d();
      v.Z = -height;
      poi[0] = p + v;
      v.X = radius;
      v.Z = 0;
      poi[1] = poi[0] + v;
      poi[2] = p;
      v.X = 0;
      v.Y = radius;
      poi[3] = poi[0] + v;
      v.Y = -radius;
      poi[4] = poi[0] + v;
      poi[5] = p;
      v.X = -radius;
      v.Y = 0;
      poi[6] = poi[0] + v;
      poi[7] = poi[0];
      Polyline arrowHead = new Polyline(poi);
      arrowHead.Transform(Transform.PlaneToPlane(from, to));
      return arrowHead.ToNurbsCurve();
    }

    /// <summary>
    /// condition needs at least six flags: the first three choose translational X, Y, Z arrows and
    /// the last three choose rotational circles. Each arrow is ForceLength*scale long, with its
    /// tail at origin and its tip one arrow length out along the positive axis. BuildArrowSymbol
    /// gets 1.0 because the vector is already scaled.
    /// </summary>
    private List<IGH_GeometricGoo> JointOrSupport(Point3d origin,
      bool[] condition, double scale)
    {
      var temp = new List<IGH_GeometricGoo>();
      bool x = condition[0];
      bool y = condition[1];
      bool z = condition[2];
      bool sx = condition[3];
      bool sy = condition[4];
      bool sz = condition[5];

      if (x)
      {
        var vector = Vector3d.XAxis * ForceLength * scale;
        var supportVector = Vector3d.XAxis * (vector.Length * ArrowSuppLength);
        var pointStart = origin + supportVector;
        temp.AddRange(BuildArrowSymbol(pointStart, vector, 1.0));
      }
      if (y)
      {
        var vector = Vector3d.YAxis * ForceLength * scale;
        var supportVector = Vector3d.YAxis * (vector.Length * ArrowSuppLength);
        var pointStart = origin + supportVector;
        temp.AddRange(BuildArrowSymbol(pointStart, vector, 1.0));
      }
      if (z)
      {
        var vector = Vector3d.ZAxis * ForceLength * scale;
        var supportVector = Vector3d.ZAxis * (vector.Length * ArrowSuppLength);
        var pointStart = origin + supportVector;
        temp.AddRange(BuildArrowSymbol(pointStart, vector, 1.0));
      }
      if (sx)
      {
        // A new circle lies in the XY plane, and a quarter turn about Y stands it in the YZ plane
        // with an X normal. With scale 2 it is centred 0.8 along X with radius 0.5.
        Point3d arrowCPoint = origin + Vector3d.XAxis * ArrowOffsetCirc * scale;
        var arrowCirc = new Circle(arrowCPoint, ArrowDiaCirc * scale);
        var arrowAxis = Vector3d.YAxis;
        arrowCirc.Transform(Transform.Rotation(System.Math.PI / 2, arrowAxis, arrowCPoint));
        temp.Add(new GH_Curve(arrowCirc.ToNurbsCurve()));
      }
      if (sy)
      {
        Point3d arrowCPoint = origin + Vector3d.YAxis * ArrowOffsetCirc * scale;
        var arrowCirc = new Circle(arrowCPoint, ArrowDiaCirc * scale);
        var arrowAxis = Vector3d.XAxis;
        arrowCirc.Transform(Transform.Rotation(System.Math.PI / 2, arrowAxis, arrowCPoint));
        temp.Add(new GH_Curve(arrowCirc.ToNurbsCurve()));
      }
      if (sz)
      {
        Point3d arrowCPoint = origin + Vector3d.ZAxis * ArrowOffsetCirc * scale;
        var arrowCirc = new Circle(arrowCPoint, ArrowDiaCirc * scale);
        temp.Add(new GH_Curve(arrowCirc.ToNurbsCurve()));
      }
      return temp;
    }
  }
}
