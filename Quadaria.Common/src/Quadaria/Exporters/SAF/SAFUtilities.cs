/*
 * Helpers that shape Quadaria model data for SAF export. Load and moment vectors are split into
 * per-axis components tagged with SAF direction enums. Supports and members get names built from
 * their indices and ids, and colors are written as hex strings. Curves are exploded into segments,
 * each adding exactly one SAF shape. All segments share one list of control points: the first
 * segment adds its start point, and later segments add only the points after the previous
 * segment's end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Utilities;

using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Subtypes;


namespace Quadaria.Exporters.SAF
{
    public static class SAFUtilities
    {
        /// <summary>
        /// epsilon for numerical operations
        /// </summary>
        private const double Tolerance = 1.0e-10;

        /// <summary>
        /// Vectors whose squared length is below Tolerance give an empty list. Otherwise a
        /// component is kept when its value divided by the squared length exceeds Tolerance in
        /// magnitude, and returnAllComponents keeps all three. For example, (0, 0, -10) gives only
        /// (Z, -10). The threshold scales with the squared length, not the length.
        /// </summary>
        public static IEnumerable<Tuple<ExcelActionDirection, double>> ResolveForceDirections
            (Vector3 vec, bool returnAllComponents = false)
        {
            var result = new List<Tuple<ExcelActionDirection, double>>();
            var sqLen = vec.SquaredLength;
            if (sqLen < Tolerance)
            {
                return result;
            }
            if(returnAllComponents || Math.Abs(vec.X / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelActionDirection, double>(
                    ExcelActionDirection.X, vec.X));
            }
            if (returnAllComponents || Math.Abs(vec.Y / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelActionDirection, double>(
                    ExcelActionDirection.Y, vec.Y));
            }
            if (returnAllComponents || Math.Abs(vec.Z / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelActionDirection, double>(
                    ExcelActionDirection.Z, vec.Z));
            }
            return result;
        }

        /// <summary>
        /// Uses the same rules as ResolveForceDirections, with components tagged by moment
        /// direction.
        /// </summary>
        public static IEnumerable<Tuple<ExcelMomentDirection, double>> ResolveMomentDirections
            (Vector3 vec, bool returnAllComponents = false)
        {
            var result = new List<Tuple<ExcelMomentDirection, double>>();
            var sqLen = vec.SquaredLength;
            if (sqLen < Tolerance)
            {
                return result;
            }
            if (returnAllComponents || Math.Abs(vec.X / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelMomentDirection, double>(
                    ExcelMomentDirection.X, vec.X));
            }
            if (returnAllComponents || Math.Abs(vec.Y / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelMomentDirection, double>(
                    ExcelMomentDirection.Y, vec.Y));
            }
            if (returnAllComponents || Math.Abs(vec.Z / sqLen) > Tolerance)
            {
                result.Add(new Tuple<ExcelMomentDirection, double>(
                    ExcelMomentDirection.Z, vec.Z));
            }
            return result;
        }

        public static string SupportName(Support support)
        {
            // The name depends only on the node index, so supports sharing a node share a name.
            return $"Support{support.node_ind}";
        }

        public static string Element1DName(ModelElement element)
        {
            // "Beam", then the index, then the id with underscores removed; index 3 with id "B_1"
            // gives "Beam3B1", and an empty id adds nothing.
            string result = $"Beam{element.ind}";
            if (element.id != string.Empty)
            {
                result += element.id.Replace("_","");
            }
            return result;
        }

        /// <summary>
        /// Built like Element1DName with the prefix "Surf", but called as an extension method.
        /// </summary>
        public static string Element2DName(this ModelElement element)
        {
            string result = $"Surf{element.ind}";
            if (element.id != string.Empty)
            {
                result += element.id.Replace("_", "");
            }
            return result;
        }

        /// <summary>
        /// Converting a curve to SAF shape and control points
        /// </summary>
        public static (ExcelCurveShape[], List<Point3>) ToExcelCurveShape
            (this ICurve edgeCurve, bool closeLoop = true)
        {
            double InputFactor = Quadaria.Utilities
                .UnitsConversionFactory.Conv().InOutConversion["m"].toUnit(1);
            var shapes = new List<ExcelCurveShape>();
            ICurve[] exploded = edgeCurve.Explode().ToArray();

            var cPoints = new List<Point3>();
            foreach (var e in exploded)
            {
                // Every branch adds one shape, and it adds the segment's start point only when the
                // list is still empty, so shared end points are not repeated.
                if(e.IsArc())
                {
                    if (e.IsCircle())
                    {
                        shapes.Add(new ExcelCurveShape(ExcelCurveGeometricalShape.DEFINED));
                        if (cPoints.Count == 0)
                            cPoints.Add(e.PointAtStart);
                        // For a full circle with domain [0, 1], this adds the points at 0.25 and
                        // 0.5 after the start point.
                        cPoints.Add(e.PointAt(e.Domain.Min + (e.Domain.Mid - e.Domain.Min)*0.5));
                        cPoints.Add(e.PointAt(e.Domain.Mid));
                    }
                    else
                    {
                        // An open arc is given by its start, the point at the middle parameter and
                        // its end.
                        shapes.Add(new ExcelCurveShape(ExcelCurveGeometricalShape.ARC));
                        if (cPoints.Count == 0)
                            cPoints.Add(e.PointAtStart);
                        cPoints.Add(e.PointAt(e.Domain.Mid));
                        cPoints.Add(e.PointAtEnd);
                    }
                }
                // A curve other than a four-point cubic spline is written as a line from its start
                // to its end, so that shapes and points stay in step.
                else if(e.IsLinear() || e.GetControlPoints()?.Count != 4)
                {
                    shapes.Add(new ExcelCurveShape(ExcelCurveGeometricalShape.LINE));
                    if (cPoints.Count == 0)
                        cPoints.Add(e.PointAtStart);
                    cPoints.Add(e.PointAtEnd);
                }
                else // Pray it is a NURBS!
                {
                    shapes.Add(new ExcelCurveShape(ExcelCurveGeometricalShape.BEZIER_SPLINE));
                    var pts = e.GetControlPoints();
                    // Only cubic segments with exactly four control points reach here.
                    if (pts != null && pts.Count == 4)
                    {
                        // When points already exist, pts[0] is skipped because it equals the
                        // previous segment's end, so only pts[1] to pts[3] are added.
                        for (int i = cPoints.Count != 0 ? 1: 0; i < 4; i++)
                            cPoints.Add(pts[i]);
                    }
                }
            }
            // When closing, the first point is appended again only if the last point lies farther
            // than Tolerance from it; for a single point no closing is done.
            if (closeLoop && cPoints.Count > 1)
            {
                if (cPoints[0].DistanceTo(cPoints[cPoints.Count - 1]) > Tolerance)
                    cPoints.Add(cPoints[0]);
            }
            return (shapes.ToArray(), cPoints);
        }

        /// <summary>
        /// Get Color.ToHex in a nullsafe manner. Returns string.Empty if null.
        /// </summary>
        public static string ToHex(this Color? c)
        {
            // Alpha is dropped; a color with R 255, G 128, B 0 gives "#FF8000".
            if (c != null) return $"#{c.Value.R:X2}{c.Value.G:X2}{c.Value.B:X2}";
            return string.Empty;
        }
     }
}
