using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Supports;
using Rhino.Collections;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.UIParametric
{
    /// <summary>
    /// Provides the algorithm to generate symbols using Rhino Curves 
    /// </summary> 
    public class SymbolBuilderCurve : SymbolBuilderBrep
    {
        #region constants
        private const double ForceLength = 1.0;

        private const double ArrowSuppLength = 1.0;

        private const double ArrowOffsetCirc = 0.4;

        private const double ArrowDiaCirc = 0.25;
        #endregion constants

        #region constructors
        public SymbolBuilderCurve()
        {
        }
        #endregion constructors

        #region public methods

        /// <summary>Construct a curve symbol for a point force.</summary>
        /// <param name="p0">The start point of the vector.</param>
        /// <param name="force">The generalized vector representing the force on the node.</param>
        /// <param name="scale">The length of the force symbols.</param>
        /// <returns>A collection of Curves representing the force at the node.</returns>
        public override List<IGH_GeometricGoo> BuildArrowSymbol(Point3 p0, Vector3 force, double scale)
        {
            // Scale:
            double forceScale = force.Length * scale;
            // Height of the arrow head:
            double arrowHeadHeight = forceScale / 12.0;
            // Width of the arrow head:
            double arrowHeadWidth = forceScale / 22.0;

            // List of polylines composing the full symbol:
            List<Polyline> polylines = new List<Polyline>();

            // Set all the points of the symbol:
            Point3d[] pt = new Point3d[11];
            // Origin:
            Vector3d toTop = new Vector3d(0, 0, -arrowHeadHeight);
            // Point indices 0, 3 and 7 all sit at the tip, so a single polyline can trace four
            // head edges without lifting the pen.
            Point3d originPt = ToRhino.Convert(p0);

            pt[0] = originPt;
            pt[3] = originPt;
            pt[7] = originPt;
            // Arrow:
            pt[1] = originPt + toTop;
            pt[5] = pt[1];
            pt[9] = pt[1];
            // toTop is reused as a scratch offset; its X, Y and Z are reset before each use, so
            // the order of these assignments matters.
            toTop.X = arrowHeadWidth;
            toTop.Z = 0.0;
            pt[2] = pt[1] + toTop;
            pt[4] = pt[1] - toTop;
            toTop.X = 0.0;
            toTop.Y = arrowHeadWidth;
            pt[6] = pt[1] - toTop;
            pt[8] = pt[1] + toTop;
            // Top:
            toTop.X = 0.0;
            toTop.Y = 0.0;
            toTop.Z = -forceScale;
            // The last point lies forceScale behind the tip, so polyline segment 9 to 10 is the
            // shaft, drawn from the head base.
            pt[10] = originPt + toTop;

            // Create the amplified polyline:
            Plane originPlane = new Plane(originPt, Vector3d.ZAxis);
            // Here the plane normal is +force, whereas the solid builder uses -force; the local -Z
            // shaft therefore lies along -force.
            Plane forcePlane = new Plane(originPt, ToRhino.Convert(force));
            Polyline symbolPolyline = new Polyline(pt);
            // The plane-to-plane transform only rotates and moves; all scaling is already in the
            // point coordinates.
            symbolPolyline.Transform(Transform.PlaneToPlane(originPlane, forcePlane)); // Scale transformation and orientation.

            return new List<IGH_GeometricGoo>() { new GH_Curve(symbolPolyline.ToPolylineCurve()) };
        }

        /// <summary>Construct a curve symbol for a joint.</summary>
        /// <param name="localCooSys">Coordinate System for position and orientation of the symbol.</param>
        /// <param name="condition">Bool array of conditions. Defines the degrees of freedom that are released in the element.</param>
        /// <returns>A collection of curves representing the joint.</returns>
        public override List<IGH_GeometricGoo> BuildJointSymbol(CoordinateSystem3 localCooSys, bool[] condition)
        {
            List<IGH_GeometricGoo> geometries = new List<IGH_GeometricGoo>();
            // Items that are not GH_Brep or have no value are skipped, and each remaining brep is
            // turned into its edge curves.
            foreach (Brep brep in base.BuildJointSymbol(localCooSys, condition).Select(item => (item as GH_Brep)?.Value).
              Where(brep => brep != null))
            {
                geometries.AddRange(GeometryUtilities.ToCurves(brep)); // Extract the edges from the breps.
            }
            return geometries;
        }

        /// <summary>Construct a curve symbol for a point moment.</summary>
        /// <param name="p0">The start point of the vector.</param>
        /// <param name="m">The generalized vector representing the moment.</param>
        /// <param name="scale">The length of the moment symbols.</param>
        /// <returns>A collection of Curves representing a moment at a node.</returns>
        public override List<IGH_GeometricGoo> BuildMomentSymbol(Point3 p0, Vector3 m, double scale)
        {
            double momentScale = m.Length * scale;
            // Callers must handle a null result here, unlike the solid builder, which returns an
            // empty list.
            if (momentScale == 0) return null;
            double radius = momentScale / 7.0;
            double arrowHeadHeight = momentScale / 12.0;
            double arrowHeadWidth = momentScale / 22.0;

            Plane originPlane = new Plane(ToRhino.Convert(p0), Vector3d.ZAxis);
            Plane momentSysPlane = new Plane(ToRhino.Convert(p0), -ToRhino.Convert(m));

            double arcRotAngle = 1.5 * Math.PI;
            Arc arc = new Arc(originPlane, radius, arcRotAngle);

            double orientation = m.X + m.Y + m.Z;
            if (orientation < 0) // To have force with same orientation as external force
                arc.Reverse();
            Vector3d arcTangentAtStart = arc.TangentAt(0.0);

            // The head plane uses the tangent taken after the reversal, negated, so the head
            // points against the arc's current start direction.
            Plane headRefPlane = new Plane(arc.PointAt(0), arcTangentAtStart * -1);
            headRefPlane.Transform(Transform.Translation(arcTangentAtStart * -arrowHeadHeight));

            PolyCurve curve = new PolyCurve();
            curve.Append(arc);
            
            // Together with the earlier reversal, this gives the same final direction for either
            // sign; only the chosen start changes where the appended head attaches.
            if (orientation >= 0) // To have force with same orientation as external force
                curve.Reverse();
            curve.Append(ArrowHead(p0, arrowHeadHeight, arrowHeadWidth, originPlane, headRefPlane));
            curve.Transform(Transform.PlaneToPlane(originPlane, momentSysPlane));
            return new List<IGH_GeometricGoo>() { new GH_Curve(curve.ToNurbsCurve()) };
        }

        /// <summary>Construct a curve symbol for a support.</summary>
        /// <param name="model">Model class. Contains nodal/material information.</param>
        /// <param name="support">Support class instance. Contains all relevant support information for visualisation process.</param>
        /// <returns>A collection of curves representing the support at a node.</returns>
        public override List<IGH_GeometricGoo> BuildSupportSymbol(Model model, Support support)
        {
            List<IGH_GeometricGoo> geometries = new List<IGH_GeometricGoo>();
            foreach (Brep brep in base.BuildSupportSymbol(model, support).Select(item => (item as GH_Brep)?.Value).
              Where(brep => brep != null))
            {
                geometries.AddRange(GeometryUtilities.ToCurves(brep)); // Extract the edges from the breps.
            }
            return geometries;
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Traces four head edges in one polyline, returning to the tip p at points 2 and 5; the
        /// base sits height below p and is radius wide.
        /// </summary>
        private Rhino.Geometry.Curve ArrowHead(Point3 p, double height, double radius, Plane from, Plane to)
        {
            Point3d[] points = new Point3d[8];
            Vector3d vect = new Vector3d() { Z = -height };
            points[0] = ToRhino.Convert(p) + vect;
            vect.X = radius;
            vect.Z = 0.0;
            points[1] = points[0] + vect;
            points[2] = ToRhino.Convert(p);
            vect.X = 0.0;
            vect.Y = radius;
            points[3] = points[0] + vect;
            vect.Y = -radius;
            points[4] = points[0] + vect;
            points[5] = ToRhino.Convert(p);
            vect.X = -radius;
            vect.Y = 0.0;
            points[6] = points[0] + vect;
            points[7] = points[0];

            Polyline line = new Polyline(points);
            line.Transform(Transform.PlaneToPlane(from, to));
            return line.ToNurbsCurve();
        }
        #endregion private methods
    }
}
