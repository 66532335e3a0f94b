/*
 * Extension methods that turn Quadaria geometry into Rhino SDK geometry. Simple values such as
 * intervals, vectors and points map field by field, and larger conversions like planes, boxes,
 * lines and circles are built from those. Section shapes become one or more outline curves laid
 * out in a given Rhino plane, with composite sections handled by recursion. Meshes are rebuilt
 * vertex by vertex unless they already wrap a Rhino mesh, and one overload caches results and
 * applies a unit conversion first. A brep linked to a mesh is kept in the mesh's user dictionary
 * under a fixed key, which the set, get and remove helpers all share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using rk_mesh = Rhino.Geometry.Mesh;
using rk_face = Rhino.Geometry.MeshFace;
using rk_polyline = Rhino.Geometry.Polyline;
using rk_point = Rhino.Geometry.Point3d;
using rk_vector = Rhino.Geometry.Vector3d;
using rk_transformation = Rhino.Geometry.Transform;
using rk_box = Rhino.Geometry.BoundingBox;
using rk_line = Rhino.Geometry.Line;
using rk_plane = Rhino.Geometry.Plane;
using rk_brep = Rhino.Geometry.Brep;
using rk_interval = Rhino.Geometry.Interval;
using rk_curve = Rhino.Geometry.Curve;
using rk_line_curve = Rhino.Geometry.LineCurve;
using rk_nurbscurve = Rhino.Geometry.NurbsCurve;
using rk_circle = Rhino.Geometry.Circle;
using rk_circle_curve = Rhino.Geometry.CircleCurve;
using rk_polyline_curve = Rhino.Geometry.PolylineCurve;

using Quadaria.CrossSections;
using Quadaria.CrossSections.Geometry;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;

using static Quadaria.CrossSections.Geometry.SectionPolygonal;

namespace Quadaria.GHopper.Geometry {
    public static class ToRhino {
        public static rk_interval Convert(this Interval3 interval)
        {
            return new rk_interval(interval.T0, interval.T1);
        }

        public static rk_vector Convert(this Vector3 vector)
        {
            return new rk_vector(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Fills a new array of the same length one element at a time. An empty input gives an
        /// empty array, and a null input throws on Length.
        /// </summary>
        public static rk_vector[] Convert(this Vector3[] vector)
        {
            var vectors_gh = new rk_vector[vector.Length];
            for (var i = 0; i < vector.Length; ++i)
            {
                vectors_gh[i] = Convert(vector[i]);
            }
            return vectors_gh;
        }
        
        public static rk_point Convert(this Point3 point)
        {
            return new rk_point(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Only the origin and the two in-plane axes are passed, so Rhino derives the normal from
        /// the axes.
        /// </summary>
        public static rk_plane Convert(this Plane3 plane)
        {
            return new rk_plane(Convert(plane.Origin), Convert(plane.XAxis), Convert(plane.YAxis));
        }

        public static rk_box Convert(this BoundingBox3 box)
        {
            return new rk_box(Convert(box.Min), Convert(box.Max));
        }

        public static rk_line Convert(this Line3 line)
        {
            return new rk_line(Convert(line.PointAtStart), Convert(line.PointAtEnd));
        }

        public static rk_circle Convert(this Circle3 circle)
        {
            // Rebuilds the circle's plane inline from its origin and axes, the same way as the
            // Plane3 overload.
            return new rk_circle(new rk_plane(Convert(circle.Plane.Origin), Convert(circle.Plane.XAxis), Convert(circle.Plane.YAxis)), circle.Radius);
        }

        /// <summary>
        /// Only the point list is passed, so whether the Rhino curve is closed depends on its first
        /// and last points.
        /// </summary>
        public static rk_polyline_curve Convert(this PolyLine3 polyline)
        {
            return new rk_polyline_curve(polyline.Points.Select(point => Convert(point)));
        }

        /// <summary>
        /// This is an iterator, so the null check and all conversion run only when the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<rk_curve> Convert(this SectionShape shape, rk_plane plane)
        {
            if (shape == null) throw new ArgumentNullException("shape");
            if (shape is SectionComposite) {
                var composite = (SectionComposite)shape;
                // Each part is converted with the same plane, so nested composites flatten into a
                // single sequence of curves.
                foreach (var s in composite.SectionShapes)
                    foreach (var crv in s.Convert(plane))
                        yield return crv;
                yield break;
            }
            if (shape is SectionCircular) {
                var circularSection = (SectionCircular)shape;
                // Rhino's Plane is a struct, so moving this copy's origin by the section's local
                // offset leaves the caller's plane unchanged. For example, origin (0,0,0) with
                // world axes and a section origin of (2,3) gives a circle centred at (2,3,0).
                plane.Origin = plane.Origin + plane.XAxis * circularSection.Origin.X;
                plane.Origin = plane.Origin + plane.YAxis * circularSection.Origin.Y;
                yield return new rk_circle(plane, circularSection.Radius).ToNurbsCurve();
                // A hollow section adds an inner circle. An inner radius of 0 yields only the
                // outer circle.
                if (circularSection.InnerRadius > 0.0)
                    yield return new rk_circle(plane, circularSection.InnerRadius).ToNurbsCurve();
                yield break;
            }
            if (shape is SectionPolygonal) {
                SectionPolygonal polySection = (SectionPolygonal)shape;
                // The section computes its own world points from the plane's origin and axes,
                // which are converted back to Quadaria types for this call.
                yield return new PolyLine3(polySection.GetPoints(plane.Origin.Convert(), plane.XAxis.Convert(), plane.YAxis.Convert())).Convert();
                // Strip sections add a second outline from GetPointsB. Shape types not handled
                // above yield no curves.
                if (polySection is SectionPolygonalStrip)
                    yield return new PolyLine3(((SectionPolygonalStrip)polySection).GetPointsB(plane.Origin.Convert(), plane.XAxis.Convert(), plane.YAxis.Convert())).Convert();
            }
        }
        
        /// <summary>
        /// Circles are returned as NURBS curves and polylines as polyline curves. Any other type
        /// throws NotImplementedException.
        /// </summary>
        public static rk_curve Convert(this ICurveGeometry curve)
        {
            if (curve == null) throw new ArgumentNullException("curve");
            if (curve is Circle3) return ((Circle3)curve).Convert().ToNurbsCurve();
            if (curve is PolyLine3) return ((PolyLine3)curve).Convert();
            throw new NotImplementedException("Conversion of type " + curve.GetType().Name + " to a Rhino native curve is not implemented.");
        }

        public static rk_curve Convert(this IIntersectableCurve curve)
        {
            var segment = curve as SegmentedCurve;
            // A segment converts its Owner, so the result spans the whole owning curve rather than
            // the single segment.
            if (segment != null) return segment.Owner.Convert();
            if (curve is Line3) {
                var crv = new rk_line_curve(((Line3)curve).Convert());
                // Reparameterizes so the Rhino curve starts at parameter 0 and ends at 1.
                crv.Domain = new rk_interval(0.0, 1.0);
                return crv;
            }
            if (curve is PolyLine3) {
                var crv = ((PolyLine3)curve).Convert();
                crv.Domain = new rk_interval(0.0, 1.0);
                return crv;
            }
            var rhinoCurve = curve as RhinoCurve;
            // A wrapped Rhino curve is handed back through its Curve property with no conversion.
            if (rhinoCurve != null) return rhinoCurve.Curve;
            throw new NotImplementedException("Cannot convert a curve of type " + curve.GetType().Name + " to a Rhino native curve.");
        }

        public static rk_mesh Convert(this IReadonlyMesh mesh) {
            if (mesh == null) throw new ArgumentNullException("mesh");
            var wrapper = mesh as RhinoMeshWrapper;
            // A wrapper returns its underlying Rhino mesh directly. Only other meshes are rebuilt
            // below.
            if (wrapper != null) return wrapper.UnderlyingRhinoMesh;
            var m = new rk_mesh();
            foreach (var v in mesh.Vertices) m.Vertices.Add(v.Convert());
            foreach (var vertexColor in mesh.VertexColors) m.VertexColors.Add(vertexColor);
            // All four indices are passed, so triangle faces keep whatever repeated fourth index
            // the source face holds.
            foreach (var f in mesh.Faces) m.Faces.AddFace(f.A, f.B, f.C, f.D);
            // Links the source mesh's brep only when it is a RhinoBrep (see SetUnderlyingBrep).
            m.SetUnderlyingBrep(mesh.UnderlyingBrep);
            return m;
        }

        /// <summary>
        /// Memoized per dictionary key. The first call converts the mesh to user units and then to
        /// Rhino. Later calls with the same key return the stored mesh, even if a different
        /// unitConversion is passed.
        /// </summary>
        public static rk_mesh Convert(this IMesh mesh, Dictionary<IMesh, rk_mesh> meshCache, UnitConversion unitConversion)
        {
            rk_mesh m;
            if (meshCache.TryGetValue(mesh, out m)) return m;
            m = unitConversion.toUnitMesh(mesh).Convert();
            meshCache[mesh] = m;
            return m;
        }

        /// <summary>
        /// A null brep or one that isn't a RhinoBrep stores nothing and leaves any earlier entry in
        /// place.
        /// </summary>
        public static void SetUnderlyingBrep(this rk_mesh mesh, IBrep brep) {
            var rhinoBrep = brep as RhinoBrep;
            if (rhinoBrep != null) mesh.UserDictionary.Set("UnderlyingSurface", rhinoBrep.Brep);
        }

        public static void SetUnderlyingBrep(this rk_mesh mesh, rk_brep brep) => mesh.UserDictionary.Set("UnderlyingSurface", brep);

        /// <summary>
        /// Returns null when the key is absent. If the stored value isn't a Brep, the cast yields
        /// null and that null is wrapped.
        /// </summary>
        public static IBrep GetUnderlyingBrep(this rk_mesh mesh) => mesh.UserDictionary.ContainsKey("UnderlyingSurface") ? new RhinoBrep(mesh.UserDictionary["UnderlyingSurface"] as rk_brep) : null;

        /// <summary>
        /// Returns true only when the key existed and was removed.
        /// </summary>
        public static bool RemoveUnderlyingBrep(this rk_mesh mesh) => mesh.UserDictionary.Remove("UnderlyingSurface");
    }
}
