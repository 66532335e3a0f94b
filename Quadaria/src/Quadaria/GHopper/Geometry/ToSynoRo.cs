/*
 * Extension methods going the other way, turning Rhino SDK geometry into Quadaria types, with
 * overloads for both double- and single-precision points and vectors. Larger types are assembled
 * from the point and vector conversions. Meshes are rebuilt from vertices and face indices and
 * pick up a brep linked under the user-dictionary key that ToRhino manages. The cached overloads
 * convert each Rhino mesh once per dictionary, and one of them also rescales the result into base
 * units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using rk_mesh = Rhino.Geometry.Mesh;
using rk_face = Rhino.Geometry.MeshFace;
using rk_polyline = Rhino.Geometry.Polyline;
using rk_point = Rhino.Geometry.Point3d;
using rk_point_f = Rhino.Geometry.Point3f;
using rk_vector = Rhino.Geometry.Vector3d;
using rk_vector_f = Rhino.Geometry.Vector3f;
using rk_transformation = Rhino.Geometry.Transform;
using rk_box = Rhino.Geometry.BoundingBox;
using rk_line = Rhino.Geometry.Line;
using rk_plane = Rhino.Geometry.Plane;
using rk_brep = Rhino.Geometry.Brep;
using rk_interval = Rhino.Geometry.Interval;

using Quadaria.Geometry;
using Quadaria.Utilities;

using Quadaria.GHopper.Utilities;

using static Quadaria.CrossSections.Geometry.SectionPolygonal;

namespace Quadaria.GHopper.Geometry
{
    public static class ToSynoRo
    {
        public static Interval3 Convert(this rk_interval interval)
        {
            return new Interval3(interval.T0, interval.T1);
        }

        public static Vector3 Convert(this rk_vector vector)
        {
            return new Vector3(vector.X, vector.Y, vector.Z);
        }

        public static Vector3 Convert(this rk_vector_f vector)
        {
            return new Vector3(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Builds a same-length array. An empty input gives an empty array, and a null input throws
        /// on Length.
        /// </summary>
        public static Vector3[] Convert(this rk_vector[] vecs)
        {
            var vec3s = new Vector3[vecs.Length];
            for (var i = 0; i < vecs.Length; ++i)
                vec3s[i] = Convert(vecs[i]);
            return vec3s;
        }
        
        public static Point3 Convert(this rk_point point)
        {
            return new Point3(point.X, point.Y, point.Z);
        }

        public static Point3 Convert(this rk_point_f point)
        {
            return new Point3(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// ToFloatArray(true) flattens the 4x4 matrix row by row into single precision, and
        /// Transform3 receives the values in that order.
        /// </summary>
        public static Transform3 Convert(this rk_transformation transform)
        {
            return new Transform3(transform.ToFloatArray(true));
        }

        public static BoundingBox3 Convert(this rk_box box)
        {
            return new BoundingBox3(Convert(box.Min), Convert(box.Max));
        }

        public static Line3 Convert(this rk_line line)
        {
            return new Line3(Convert(line.From), Convert(line.To));
        }

        public static Plane3 Convert(this rk_plane plane)
        {
            // An invalid Rhino plane throws here instead of producing a degenerate Plane3.
            if (!plane.IsValid) throw new InvalidOperationException("invalid plane encountered.");
            return new Plane3(Convert(plane.Origin), Convert(plane.XAxis), Convert(plane.YAxis));
        }

        public static PolyLine3 Convert(this rk_polyline polyline)
        {
            // The closed flag is copied explicitly, since the Quadaria polyline does not derive it
            // from the points.
            return new PolyLine3(polyline.Select(point => Convert(point))) { IsClosed = polyline.IsClosed };
        }

        /// <summary>
        /// All four indices are kept, so a Rhino triangle's repeated last index carries over
        /// unchanged.
        /// </summary>
        public static Face3 Convert(this rk_face face) => new Face3(face.A, face.B, face.C, face.D);

        public static Mesh3 Convert(this rk_mesh mesh) {
            // Capacities are preset from the Rhino counts. The brep is read back through ToRhino's
            // user-dictionary key and is null when none is stored.
            var m = new Mesh3(mesh.Vertices.Count, mesh.Faces.Count);
            foreach (var v in mesh.Vertices) m.AddVertex(v.Convert());
            foreach (var f in mesh.Faces) m.AddFace(f.A, f.B, f.C, f.D);
            m.UnderlyingBrep = ToRhino.GetUnderlyingBrep(mesh);
            return m;
        }

        /// <summary>
        /// Cache keyed by Rhino mesh: repeated meshes share a single Mesh3 instance.
        /// </summary>
        public static Mesh3 Convert(this rk_mesh mesh, Dictionary<rk_mesh, Mesh3> meshCache) {
            Mesh3 m;
            if (meshCache.TryGetValue(mesh, out m)) return m;
            m = mesh.Convert();
            meshCache[mesh] = m;
            return m;
        }

        public static Mesh3 Convert(this rk_mesh mesh, Dictionary<rk_mesh, Mesh3> meshCache, UnitConversion unitConversion)
        {
            Mesh3 m;
            if (meshCache.TryGetValue(mesh, out m)) return m;
            // Converts first and then rescales from user units into base units. The cached value
            // is the rescaled mesh, so later hits skip the conversion entirely.
            m = unitConversion.toBaseMesh(mesh.Convert());
            meshCache[mesh] = m;
            return m;
        }
    }
}
