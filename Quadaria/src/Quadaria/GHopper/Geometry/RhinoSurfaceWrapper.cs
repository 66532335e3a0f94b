using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Rhino.Geometry;
using Rhino.Geometry.Intersect; // in RhinoCommon
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Geometry
{
    /// <summary>
    /// Wrapper around the rhinocommon type Rhino.Geometry.Surface.
    /// ISurface: Represents an abstract interface for general surface classes
    /// in Quadaria.  It defines a surface's basis properties and methods.
    /// </summary>
    public class RhinoSurfaceWrapper : ISurface, ICurveCutter, IHasBoundingBox
    {
        /// <summary>
        /// This field is skipped by binary and JSON serialization.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        readonly Rhino.Geometry.Surface _surface;

        public RhinoSurfaceWrapper(
            Rhino.Geometry.Surface surface)
        {
            // Rejecting null here lets every member use _surface without checking it.
            _surface = surface ?? throw new ArgumentNullException(nameof(surface));
        }

        /// <summary>
        /// The wrapped Rhino surface for geometry operations.
        /// </summary>
        public Rhino.Geometry.Surface Surface => _surface;

        /// <summary>
        /// True if the NURBS form of the surface is rational.
        /// </summary>
        public bool IsRational
        {
            get
            {
                if (!TryCastToNurbs(out NurbsSurface nurbs))
                    return false;

                return nurbs.IsRational;
            }
        }

        public IInterval Domain(int direction)
        {
            return ToSynoRo.Convert(_surface.Domain(direction));
        }

        public bool Evaluate(
            double u,
            double v,
            int numberDerivatives,
            out Point3 point,
            out Vector3[] derivatives)
        {
            // The out values are converted even when status is false.
            bool status = _surface.Evaluate(u, v, numberDerivatives, out Point3d p, out Vector3d[] ds);

            point = ToSynoRo.Convert(p);
            derivatives = ToSynoRo.Convert(ds);

            return status;
        }

        public BoundingBox3 GetBoundingBox()
        {
            // true requests the accurate box rather than one built from control points.
            return ToSynoRo.Convert(_surface.GetBoundingBox(true));
        }

        /// <summary>
        /// Get the control points for the surface as NURBS
        /// </summary>
        public IEnumerable<List<(Point3, double)>> GetControlPoints()
        {
            // A surface with no NURBS form yields no rows, not an error. Because this is an
            // iterator, the conversion runs only when enumeration starts.
            if (!TryCastToNurbs(out NurbsSurface nurbs))
                yield break; // empty

            var controlPoint = nurbs.Points;
            // Rows follow the U direction and each row holds CountV entries. For example, a 4×3
            // net gives 4 lists of 3 (point, weight) pairs.
            for (int i = 0; i < controlPoint.CountU; i++)
            {
                var row = new List<(Point3, double)>();
                for (int j = 0; j < controlPoint.CountV; j++)
                {
                    var point = controlPoint.GetControlPoint(i, j);

                    row.Add((ToSynoRo.Convert(point.Location), point.Weight));
                }

                yield return row;
            }
        }

        public ICurve IsoCurve(int direction, double constantParameter)
        {
            return new RhinoCurve(_surface.IsoCurve(direction, constantParameter));
        }

        public bool IsClosed(int direction)
        {
            // Only 0 and 1 reach Rhino. Any other direction reports the surface as open.
            if (direction == 0)
                return _surface.IsClosed(0);
            if (direction == 1)
                return _surface.IsClosed(1);

            return false;
        }

        public bool IsPlanar(double tolerance)
        {
            return _surface.IsPlanar(tolerance);
        }

        /// <summary>
        /// Getting a knot vector of a NURBS surface in direction uv, 
        /// </summary>
        public IEnumerable<double> Knots(int direction)
        {
            // Knots follow RhinoCommon's count of points + order - 2. For example, 4 points of
            // order 4 give 6 knots. No NURBS form, or a direction other than 0 or 1, gives an
            // empty list.
            if (!TryCastToNurbs(out NurbsSurface nurbs))
                return new List<double>();

            if (direction == 0)
                return nurbs.KnotsU.ToList();
            if (direction == 1)
                return nurbs.KnotsV.ToList();

            return new List<double>();
        }
        /// <summary>
        /// Surface normal at a parameter space point.
        /// </summary>
        public Vector3 NormalAt(double u, double v)
        {
            return ToSynoRo.Convert(_surface.NormalAt(u, v));
        }

        public int Order(int direction)
        {
            // 0 means there is no NURBS form or the direction is invalid. A real order is degree +
            // 1, so it is never 0.
            if (!TryCastToNurbs(out NurbsSurface nurbs))
                return 0;

            if (direction == 0)
                return nurbs.OrderU;
            if (direction == 1)
                return nurbs.OrderV;

            return 0;
        }

        public Point3 PointAt(double u, double v)
        {
            return ToSynoRo.Convert(_surface.PointAt(u, v));
        }

        /// <summary>
        /// Converts the surface to a Brep.
        /// </summary>
        public IBrep ToBrep()
        {
            return new RhinoBrep(_surface.ToBrep());
        }

        public bool ClosestPoint(Point3 testPoint, out double u, out double v)
        {
            return _surface.ClosestPoint(ToRhino.Convert(testPoint), out u, out v);
        }

        public bool GetSurfaceSize(out double width, out double height)
        {
            return _surface.GetSurfaceSize(out width, out height);
        }

        /// <summary>
        /// Returns false when the NURBS conversion yields null or throws InvalidCastException. Any
        /// other exception reaches the caller.
        /// </summary>
        private bool TryCastToNurbs(out NurbsSurface nurbs)
        {
            nurbs = null;

            try
            {
                nurbs = _surface.ToNurbsSurface();
            }
            catch(InvalidCastException)
            {
                return false;
            }

            return nurbs != null;
        }
    }
}
