/*
 * Adapts a Rhino Brep to the Quadaria IBrep interface, so that Quadaria geometry code can query
 * topology, bounds, boundary curves and closest points without handling Rhino types. RhinoBrep
 * owns the Rhino brep. When it is constructed or deserialized, it builds one wrapper list per
 * topology collection. Each list and element wrapper holds a single Rhino object. It returns newly
 * built wrappers from its indexers, enumerators and link properties, and converts Rhino values
 * with Convert. Only the brep itself is serialized. Init must rebuild the wrapper lists after
 * every construction path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;

namespace Quadaria.GHopper.Geometry
{
    /// <summary>
    /// Serializable through both ISerializable and DataContract, but in each case only the Rhino
    /// brep is stored. Every topology list is derived from that brep.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RhinoBrep : IBrep, ISerializable, ICurveCutter
    {
        /// <summary>
        /// Single source for this wrapper: the seven list fields below all wrap collections read
        /// from it.
        /// </summary>
        [DataMember()]
        private Brep brep;

        /// <summary>
        /// The wrapper lists are NonSerialized, so they are never written out. The deserialization
        /// constructor recreates them rather than restoring them.
        /// </summary>
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepCurveList curves2D;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepCurveList curves3D;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepFaceList faces;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepEdgeList edges;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepVertexList vertices;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepSurfaceList surfaces;
        [NonSerialized]
        [JsonIgnoreAttribute]
        private RhinoBrepTrimList trims;

        /// <summary>
        /// Rejects a null brep before Init runs, because Init reads every topology collection of
        /// the brep.
        /// </summary>
        public RhinoBrep(Brep brep)
        : base()
        {
            this.brep = brep ?? throw new ArgumentNullException("brep");
            Init();
        }


        /// <summary>
        /// Converts the wrapped surface to a brep with a single face, then builds the topology
        /// wrappers the same way as for any other brep.
        /// </summary>
        public RhinoBrep(RhinoSurfaceWrapper surface)
        : base()
        {
            this.brep = surface.Surface.ToBrep();
            Init();
        }

        /// <summary>
        /// Deserialization constructor paired with GetObjectData. It reads the brep stored under
        /// the key "Brep" and then calls Init, because the NonSerialized list fields are not
        /// restored and would stay null.
        /// </summary>
        protected RhinoBrep(SerializationInfo info, StreamingContext context)
        : base()
        {
            brep = (Brep)info.GetValue("Brep", typeof(Brep));
            Init();
        }

        /// <summary>
        /// Builds one wrapper per topology collection of the brep. It must run after the brep field
        /// is assigned, in every constructor; otherwise the list properties return null.
        /// </summary>
        private void Init()
        {
            curves2D = new RhinoBrepCurveList(brep.Curves2D);
            curves3D = new RhinoBrepCurveList(brep.Curves3D);
            faces = new RhinoBrepFaceList(brep.Faces);
            edges = new RhinoBrepEdgeList(brep.Edges);
            vertices = new RhinoBrepVertexList(brep.Vertices);
            surfaces = new RhinoBrepSurfaceList(brep.Surfaces);
            trims = new RhinoBrepTrimList(brep.Trims);
        }

        public Brep Brep { get { return brep; } }

        public IBrepCurveList Curves2D { get { return curves2D; } }
        public IBrepCurveList Curves3D { get { return curves3D; } }
        public IBrepFaceList Faces { get { return faces; } }
        public IBrepEdgeList Edges { get { return edges; } }
        public IBrepVertexList Vertices { get { return vertices; } }
        public IBrepSurfaceList Surfaces { get { return surfaces; } }
        public IBrepTrimList Trims { get { return trims; } }

        /// <summary>
        /// Returns the integer value of Rhino's solid orientation enum without mapping it, so
        /// callers compare against that enum's numbering.
        /// </summary>
        public int Orientation { get { return (int)brep.SolidOrientation; } }

        /// <summary>
        /// Unlike the lists cached by Init, this builds a new loop list wrapper on every call.
        /// </summary>
        public IBrepLoopList Loops()
        {
            return new RhinoBrepLoopList(brep.Loops);
        }

        /// <summary>
        /// Always requests the accurate box; the overload below lets the caller trade accuracy for
        /// speed.
        /// </summary>
        public BoundingBox3 GetBoundingBox()
        {
            return GetBoundingBox(true);
        }
        public BoundingBox3 GetBoundingBox(bool accurate)
        {
            return brep.GetBoundingBox(accurate).Convert();
        }

        /// <summary>
        /// Copies the naked edges (edges used by only one face) as Rhino curves and wraps each one
        /// in a RhinoCurve. The outer and inner flags select edges on outer and inner loops.
        /// </summary>
        public ICurve[] DuplicateNakedEdgeCurves(bool outer, bool inner)
        {
            ICurve[] curves =
                brep.DuplicateNakedEdgeCurves(outer, inner)
                .ToList()
                .ConvertAll(c => new RhinoCurve(c))
                .ToArray();

            return curves;
        }

        /// <summary>
        /// Forwards to Rhino's closest-point search and converts every output to Quadaria types.
        /// The component index type is cast by its numeric value, so ComponentIndexType3 must share
        /// Rhino's numbering. The outputs are converted and assigned even when the returned flag is
        /// false.
        /// </summary>
        public bool ClosestPoint(Point3 testPoint, out Point3 closestPoint, out ComponentIndex3 ci, out double s, out double t, double maximumDistance, out Vector3 normal)
        {
            Rhino.Geometry.Point3d _closestPoint;
            Rhino.Geometry.ComponentIndex _ci;
            Rhino.Geometry.Vector3d _normal;

            bool result = brep.ClosestPoint(testPoint.Convert(), out _closestPoint, out _ci, out s, out t, maximumDistance, out _normal);

            closestPoint = _closestPoint.Convert();
            ci = new ComponentIndex3((ComponentIndexType3)_ci.ComponentIndexType, _ci.Index);
            normal = _normal.Convert();

            return result;
        }

        /// <summary>
        /// Overload that returns only the closest point, converted from Rhino's result.
        /// </summary>
        public Point3 ClosestPoint(Point3 testPoint)
        {
            return brep.ClosestPoint(testPoint.Convert()).Convert();
        }

        /// <summary>
        /// Writes only the brep, under the key "Brep", which the protected constructor reads back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Brep", brep);
        }


        /// <summary>
        /// Joins all outer naked edges into one curve within tolerance. Returns null when there are
        /// no naked edges, as for a closed box, and also when joining gives more than one curve or
        /// an open one. Example: a planar rectangle has four naked edges, which join into one
        /// closed curve that is returned. A brep whose outer naked edges form two separate loops
        /// joins into two curves and yields null.
        /// </summary>
        public ICurve OuterBoundaryCurve(int faceInd = 0, double tolerance = 1e-10)
        {
            ICurve[] curves = DuplicateNakedEdgeCurves(true, false);
            if (curves.Length == 0)
                return null;
            // JoinCurves is called on the first curve but receives the whole array, so every naked
            // edge takes part in the join.
            var joined = curves[0].JoinCurves(curves, tolerance, false);
            if (joined.Count != 1 || !joined[0].IsClosed)
                return null;

            return joined[0];
        }


        /// <summary>
        /// Scans every loop of the brep and keeps those that lie on face faceInd and have type
        /// Inner, converting each one to its 3D curve. A face without holes, or an index that
        /// matches no face, gives an empty array.
        /// </summary>
        public ICurve[] InnerBoundaryCurves(int faceInd = 0)
        {
            var loops = Loops();
            var innerCurves = new List<ICurve>();
            foreach (var loop in loops)
            {
                if (loop.Face.FaceIndex != faceInd || loop.LoopType != BrepLoopType3.Inner)
                    continue;

                innerCurves.Add(loop.To3dCurve());
            }
            return innerCurves.ToArray();
        }

        /// <summary>
        /// Only another RhinoBrep can be compared. Any other IBrep implementation, or null, returns
        /// false before Rhino's duplicate test runs.
        /// </summary>
        public bool IsDuplicate(IBrep other, double tolerance = 1e-10)
        {
            var o = other as RhinoBrep;
            if (o == null)
                return false;
            return brep.IsDuplicate(o.brep, tolerance);
        }

        /// <summary>
        /// Tests the untrimmed underlying surface of each face, so trims are ignored. A brep with
        /// no faces counts as planar, because All returns true on an empty sequence.
        /// </summary>
        public bool IsPlanar(double toleranceIsPlanar = 1e-10)
        {
            return brep.Faces.All(face => face.UnderlyingSurface().IsPlanar(toleranceIsPlanar));
        }

        public bool IsSolid()
        {
            return brep.IsSolid;
        }
    }

    /// <summary>
    /// Wraps one Rhino brep curve collection. RhinoBrep uses this class for both its
    /// parameter-space curve list and its 3D curve list.
    /// </summary>
    public class RhinoBrepCurveList : IBrepCurveList
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepCurveList curve_list;

        public RhinoBrepCurveList(Rhino.Geometry.Collections.BrepCurveList curve_list)
        : base()
        {
            this.curve_list = curve_list ?? throw new ArgumentNullException("curve_list");
        }

        public Rhino.Geometry.Collections.BrepCurveList CurveList { get { return curve_list; } }
        public int Count { get { return curve_list.Count; } }

        /// <summary>
        /// Each indexer access builds a new RhinoCurve, so two reads of the same index give
        /// distinct wrapper objects. The other list and link wrappers in this file behave the same
        /// way.
        /// </summary>
        public ICurve this[int index] { get { return new RhinoCurve(curve_list[index]); } }

        public IEnumerator<ICurve> GetEnumerator()
        {
            // Enumerates lazily through yield, wrapping each curve only when it is reached.
            foreach (var c in curve_list)
                yield return new RhinoCurve(c);
        }
    }

    /// <summary>
    /// Exposes one Rhino brep edge. The vertex properties build a new RhinoBrepVertex on each read.
    /// </summary>
    public class RhinoBrepEdge : IBrepEdge
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.BrepEdge edge;

        public RhinoBrepEdge(Rhino.Geometry.BrepEdge edge)
        : base()
        {
            this.edge = edge ?? throw new ArgumentNullException("edge");
        }

        /// <summary>
        /// Converts the edge's parameter interval to the Quadaria interval type.
        /// </summary>
        public Interval3 Domain { get { return edge.Domain.Convert(); } }
        public Rhino.Geometry.BrepEdge Edge { get { return edge; } }
        public int EdgeCurveIndex { get { return edge.EdgeCurveIndex; } }
        public int EdgeIndex { get { return edge.EdgeIndex; } }
        public IBrepVertex StartVertex { get { return new RhinoBrepVertex(edge.StartVertex); } }
        public IBrepVertex EndVertex { get { return new RhinoBrepVertex(edge.EndVertex); } }
        public bool ProxyCurveIsReversed { get { return edge.ProxyCurveIsReversed; } }

        /// <summary>
        /// Returns, straight from Rhino, the indices of the faces that use this edge.
        /// </summary>
        public int[] AdjacentFaces()
        {
            return edge.AdjacentFaces();
        }

        public int[] TrimIndices()
        {
            return edge.TrimIndices();
        }
    }

    public class RhinoBrepEdgeList : IBrepEdgeList
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepEdgeList edges;

        public RhinoBrepEdgeList(Rhino.Geometry.Collections.BrepEdgeList edges)
        : base()
        {
            this.edges = edges ?? throw new ArgumentNullException("edges");
        }

        public Rhino.Geometry.Collections.BrepEdgeList Edges { get { return edges; } }
        public int Count { get { return edges.Count; } }

        public IBrepEdge this[int index] { get { return new RhinoBrepEdge(edges[index]); } }

        public IEnumerator<IBrepEdge> GetEnumerator()
        {
            foreach (var e in edges)
                yield return new RhinoBrepEdge(e);
        }
    }

    /// <summary>
    /// A face wrapper that is also a surface. The base RhinoSurfaceWrapper is built from the face's
    /// untrimmed underlying surface, so the surface queries inherited from it ignore the face's
    /// trims.
    /// </summary>
    internal class RhinoBrepFace : RhinoSurfaceWrapper, IBrepFace
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.BrepFace face;

        public RhinoBrepFace(Rhino.Geometry.BrepFace face)
        : base(face.UnderlyingSurface())
        {
            this.face = face ?? throw new ArgumentNullException("face");
        }

        public Rhino.Geometry.BrepFace Face { get { return face; } }
        public int FaceIndex { get { return face.FaceIndex; } }
        public int SurfaceIndex { get { return face.SurfaceIndex; } }
        public bool OrientationIsReversed { get { return face.OrientationIsReversed; } }

        public IBrepLoop OuterLoop { get { return new RhinoBrepLoop(face.OuterLoop); } }
        public IBrepLoopList Loops { get { return new RhinoBrepLoopList(face.Loops); } }

        /// <summary>
        /// Copies T0 and T1 into a Rhino interval. The direction argument picks the parameter
        /// direction, and Rhino's success flag is returned.
        /// </summary>
        public bool SetDomain(int direction, IInterval domain)
        {
            return face.SetDomain(direction, new Rhino.Geometry.Interval(domain.T0, domain.T1));
        }
        /// <summary>
        /// Extracts this face as a new standalone brep and wraps it, which runs Init on that new
        /// brep.
        /// </summary>
        public IBrep ToBrep()
        {
            return new RhinoBrep(face.ToBrep());
        }

        /// <summary>
        /// Builds a fresh surface wrapper on each call instead of returning this object's own base
        /// part.
        /// </summary>
        public ISurface UnderlyingSurface()
        {
            return new RhinoSurfaceWrapper(face.UnderlyingSurface());
        }
    }

    /// <summary>
    /// Face list that also implements the non-generic IEnumerable, which forwards to the generic
    /// enumerator.
    /// </summary>
    public class RhinoBrepFaceList : IBrepFaceList, IEnumerable<IBrepFace>, System.Collections.IEnumerable
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepFaceList faces;

        public RhinoBrepFaceList(Rhino.Geometry.Collections.BrepFaceList faces)
        : base()
        {
            this.faces = faces ?? throw new ArgumentNullException("faces");
        }

        public Rhino.Geometry.Collections.BrepFaceList Faces { get { return faces; } }
        public int Count { get { return faces.Count; } }

        public IBrepFace this[int index] { get { return new RhinoBrepFace(faces[index]); } }

        public IEnumerator<IBrepFace> GetEnumerator()
        {
            foreach (var f in faces)
                yield return new RhinoBrepFace(f);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps one Rhino loop. Trims and Face build new wrappers on each read.
    /// </summary>
    public class RhinoBrepLoop : IBrepLoop
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.BrepLoop loop;

        public RhinoBrepLoop(Rhino.Geometry.BrepLoop loop)
        : base()
        {
            this.loop = loop ?? throw new ArgumentNullException("loop");
        }

        public Rhino.Geometry.BrepLoop Loop { get { return loop; } }
        public IBrepTrimList Trims { get { return new RhinoBrepTrimList(loop.Trims); } }
        public int LoopIndex { get { return loop.LoopIndex; } }
        /// <summary>
        /// Cast by numeric value, so the BrepLoopType3 members must share Rhino's loop type
        /// numbering. InnerBoundaryCurves depends on the Inner member matching.
        /// </summary>
        public BrepLoopType3 LoopType { get { return (BrepLoopType3)loop.LoopType; } }
        public IBrepFace Face { get { return new RhinoBrepFace(loop.Face); } }

        /// <summary>
        /// Gives the loop as a curve in the face's parameter space. To3dCurve below gives the same
        /// loop in model space.
        /// </summary>
        public ICurve To2dCurve()
        {
            return new RhinoCurve(loop.To2dCurve());
        }
        public ICurve To3dCurve()
        {
            return new RhinoCurve(loop.To3dCurve());
        }
    }

    public class RhinoBrepLoopList : IBrepLoopList
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepLoopList loops;

        public RhinoBrepLoopList(Rhino.Geometry.Collections.BrepLoopList loops)
        : base()
        {
            this.loops = loops ?? throw new ArgumentNullException("loops");
        }

        public Rhino.Geometry.Collections.BrepLoopList Loops { get { return loops; } }
        public int Count { get { return loops.Count; } }

        public IBrepLoop this[int index] { get { return new RhinoBrepLoop(loops[index]); } }

        public IEnumerator<IBrepLoop> GetEnumerator()
        {
            foreach (var l in loops)
                yield return new RhinoBrepLoop(l);
        }
    }

    /// <summary>
    /// Unlike the other lists, this one exposes no accessor for the underlying Rhino collection, so
    /// items are reached only as ISurface wrappers.
    /// </summary>
    public class RhinoBrepSurfaceList : IBrepSurfaceList, IEnumerable<ISurface>, System.Collections.IEnumerable
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepSurfaceList surfaces;

        public RhinoBrepSurfaceList(Rhino.Geometry.Collections.BrepSurfaceList surfaces)
        : base()
        {
            this.surfaces = surfaces ?? throw new ArgumentNullException("surfaces");
        }

        public int Count { get { return surfaces.Count; } }

        public ISurface this[int index] { get { return new RhinoSurfaceWrapper(surfaces[index]); } }

        public IEnumerator<ISurface> GetEnumerator()
        {
            foreach (var s in surfaces)
                yield return new RhinoSurfaceWrapper(s);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps one Rhino trim, which links a face, an edge and a loop. Each of these is returned as a
    /// newly built wrapper.
    /// </summary>
    public class RhinoBrepTrim : IBrepTrim
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.BrepTrim trim;

        public RhinoBrepTrim(Rhino.Geometry.BrepTrim trim)
        : base()
        {
            this.trim = trim ?? throw new ArgumentNullException("trim");
        }

        public Rhino.Geometry.BrepTrim Trim { get { return trim; } }
        public IBrepFace Face { get { return new RhinoBrepFace(trim.Face); } }
        public IBrepEdge Edge { get { return new RhinoBrepEdge(trim.Edge); } }
        public IBrepLoop Loop { get { return new RhinoBrepLoop(trim.Loop); } }
        /// <summary>
        /// Cast by numeric value, so BrepTrimType3 must follow Rhino's trim type numbering.
        /// IsoStatus is likewise reduced to its raw integer.
        /// </summary>
        public BrepTrimType3 TrimType { get { return (BrepTrimType3)trim.TrimType; } }
        public int TrimCurveIndex { get { return trim.TrimCurveIndex; } }
        public IBrepVertex StartVertex { get { return new RhinoBrepVertex(trim.StartVertex); } }
        public IBrepVertex EndVertex { get { return new RhinoBrepVertex(trim.EndVertex); } }
        public int IsoStatus { get { return (int)trim.IsoStatus; } }
        public int TrimIndex { get { return trim.TrimIndex; } }

        public bool IsReversed()
        {
            return trim.IsReversed();
        }
    }

    public class RhinoBrepTrimList : IBrepTrimList
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepTrimList trims;

        public RhinoBrepTrimList(Rhino.Geometry.Collections.BrepTrimList trims)
        : base()
        {
            this.trims = trims ?? throw new ArgumentNullException("trims");
        }

        public Rhino.Geometry.Collections.BrepTrimList Trims { get { return trims; } }
        public int Count { get { return trims.Count; } }

        public IBrepTrim this[int index] { get { return new RhinoBrepTrim(trims[index]); } }

        public IEnumerator<IBrepTrim> GetEnumerator()
        {
            foreach (var t in trims)
                yield return new RhinoBrepTrim(t);
        }
    }

    /// <summary>
    /// Vertex wrapper whose Location converts the Rhino point to a Point3 on each read.
    /// </summary>
    public class RhinoBrepVertex : IBrepVertex
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.BrepVertex vertex;

        public RhinoBrepVertex(Rhino.Geometry.BrepVertex vertex)
        : base()
        {
            this.vertex = vertex ?? throw new ArgumentNullException("vertex");
        }

        public Rhino.Geometry.BrepVertex Vertex { get { return vertex; } }
        public Point3 Location { get { return vertex.Location.Convert(); } }
        public int VertexIndex { get { return vertex.VertexIndex; } }
    }

    /// <summary>
    /// Vertex list that is enumerable through both the generic and the non-generic IEnumerable, the
    /// latter forwarding to the former.
    /// </summary>
    public class RhinoBrepVertexList : IBrepVertexList, IEnumerable<IBrepVertex>, System.Collections.IEnumerable
    {
        [NonSerialized]
        [JsonIgnoreAttribute]
        private Rhino.Geometry.Collections.BrepVertexList vertices;

        public RhinoBrepVertexList(Rhino.Geometry.Collections.BrepVertexList vertices)
        : base()
        {
            this.vertices = vertices ?? throw new ArgumentNullException("vertices");
        }

        public Rhino.Geometry.Collections.BrepVertexList Vertices { get { return vertices; } }
        public int Count { get { return vertices.Count; } }

        public IBrepVertex this[int index] { get { return new RhinoBrepVertex(vertices[index]); } }

        public IEnumerator<IBrepVertex> GetEnumerator()
        {
            foreach (var v in vertices)
                yield return new RhinoBrepVertex(v);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
