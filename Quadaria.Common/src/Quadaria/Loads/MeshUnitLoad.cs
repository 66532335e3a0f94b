/*
 * Turns a mesh and its per-face unit distributed loads into load vectors at the mesh vertices.
 * calculateMeshVertexLoads scales each face's load by the face area and orients it by the local,
 * global or projected rule. It then splits the result equally over the face's three or four
 * vertices and also records the total area, the resultant and the largest vertex load. The public
 * constructor leaves these derived values unset until calculateMeshVertexLoads is called, while
 * deserialization recomputes them at once. Equality compares the orientation, the flags and the
 * mesh exactly and the load vectors within tolerances. Mesh_DistributedForce and Mesh_PointLoad
 * are generated loads that take a MeshLoad's Guid and load case name when scaled.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Nodes;


namespace Quadaria.Loads
{
    [System.Serializable]
    [DataContract]
    public class MeshUnitLoad : ISerializable, System.IEquatable<MeshUnitLoad>
    {
        /// <summary>
        /// Tolerances used only by Equals: the angle between matching load vectors and the
        /// difference of their squared lengths.
        /// </summary>
        private const double ANGULAR_TOLERANCE = 1E-4;
        private const double LENGTH_TOLERANCE = 1E-5;
        private double _area;

        /// <summary>
        /// Equals reads indices 0 and 1, so the list needs at least two entries.
        /// </summary>
        [DataMember] private readonly System.Collections.Generic.IReadOnlyList<bool> _genType;
        [DataMember] private System.Guid _guid = System.Guid.NewGuid();
        [DataMember] private readonly LoadOrientation _ldType;
        [DataMember] private readonly Quadaria.Geometry.IMesh _mesh;
        private System.Collections.Generic.List<MeshUnitLoadsItem> _loadsItems;
        private double _maxVertexLoad;
        private double _meanEdgeLength;

        /// <summary>
        /// One load vector per face in face order; faces past the end of the list reuse the last
        /// vector.
        /// </summary>
        [DataMember] private readonly System.Collections.Generic.List<Quadaria.Geometry.Vector3> _unitDistLoads;
        private Quadaria.Geometry.Vector3 _resUnitLoad;


        public MeshUnitLoad(Quadaria.Geometry.IMesh mesh, LoadOrientation ldType, List<Vector3> unitDistLoad,
            IReadOnlyList<bool> genType)
        {
            _mesh = mesh;
            _ldType = ldType;
            _unitDistLoads = unitDistLoad;
            _genType = genType;

            // An empty list is rejected because calculateMeshVertexLoads indexes Count - 1.
            if (unitDistLoad.Count == 0)
            {
                throw new System.Exception("There are no stress vectors defined for the mesh-load");
            }
        }

        /// <summary>
        /// Reads the keys written by GetObjectData and rebuilds the derived vertex loads right
        /// away.
        /// </summary>
        protected MeshUnitLoad(SerializationInfo info, StreamingContext context)
        {
            _guid = (System.Guid)info.GetValue("Guid", typeof(System.Guid));
            _ldType = (LoadOrientation)info.GetValue("LoadOrientation", typeof(LoadOrientation));
            _genType = (IReadOnlyList<bool>)info.GetValue("GenType", typeof(List<bool>));
            _unitDistLoads = (List<Vector3>)info.GetValue("UnitDistLoads", typeof(List<Vector3>));
            _mesh = (Quadaria.Geometry.IMesh)info.GetValue("Mesh", typeof(Quadaria.Geometry.IMesh));

            calculateMeshVertexLoads();
        }

        public double area => _area;

        public IReadOnlyList<bool> gen_type => _genType;

        public double mean_edge_length => _meanEdgeLength;

        public LoadOrientation ld_type => _ldType;

        public Vector3 res_unit_load => _resUnitLoad;
        
        public List<MeshUnitLoadsItem> loads_items => _loadsItems;

        public double max_vertex_load => _maxVertexLoad;

        public System.Guid Guid => _guid;

        [DataMember]
        public Quadaria.Geometry.IMesh mesh => _mesh;

        /// <summary>
        /// Combines the orientation, each flag, the mesh hash and each load vector's hash in order.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + _ldType.GetHashCode();
            hash = _genType.Aggregate(hash, (current, item) => current * 23 + item.GetHashCode());
            hash = hash * 23 + _mesh.GetHashCode();
            hash = _unitDistLoads.Aggregate(hash, (current, item) => current * 23 + item.GetHashCode());

            return hash;
        }

        public bool Equals(MeshUnitLoad other)
        {
            if (other == null)
                return false;

            if (_unitDistLoads.Count != other._unitDistLoads.Count)
                return false;

            if (_genType[0] != other._genType[0])
                return false;

            if (_genType[1] != other._genType[1])
                return false;

            if (_ldType != other._ldType)
                return false;

            if (!_mesh.Equals(other._mesh))
                return false;

            // Example: (1,0,0) and (1,0,0.00001) have squared lengths that differ by 1e-10, and
            // their angle is about 1e-5, so they count as equal.
            for (int i = 0; i < _unitDistLoads.Count; i++)
            {
                var vi_sqlen = _unitDistLoads[i].SquaredLength;

                if (System.Math.Abs(vi_sqlen - other._unitDistLoads[i].SquaredLength) >
                    LENGTH_TOLERANCE)
                {
                    return false;
                }

                // A near-zero vector has no direction, so only the length test applies to it.
                if (vi_sqlen > 1e-20 &&
                    System.Math.Abs(Vector3.VectorAngle(_unitDistLoads[i], other._unitDistLoads[i])) > ANGULAR_TOLERANCE)
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object other)
        {
            // Type check first, then a reference-equality shortcut before the full comparison.
            return (other as MeshUnitLoad) != null && (ReferenceEquals(this, other) || Equals((MeshUnitLoad)other));
        }

        public enum generate_loads
        {
            GenPointLoad = 0,
            GenLineLoad = 1
        }

        /// <summary>
        /// Resets all accumulators, so repeated calls give the same result instead of adding up.
        /// </summary>
        public virtual void calculateMeshVertexLoads()
        {
            _meanEdgeLength = mesh.characteristicFaceSize();

            _area = 0;
            _resUnitLoad = new Vector3(0, 0, 0);
            _loadsItems = new System.Collections.Generic.List<MeshUnitLoadsItem>(mesh.Vertices.Count);
            // One item per vertex in vertex order, so the face indices A to D address it directly.
            mesh.Vertices.ToList().ForEach((Point3 pt) => _loadsItems.Add(new MeshUnitLoadsItem(pt, new Vector3(0, 0, 0))));

            // Each entry's length is used as the face area, and dividing by that length gives the
            // face normal.
            var face_areas = mesh.faceAreas(false);
            var local_coords = new List<Vector3[]>();
            if (_ldType == LoadOrientation.local)
            {
                // AsOrdered keeps the frames aligned with the face indices; they are built only
                // for local orientation.
                local_coords = face_areas.AsParallel().AsOrdered().Select(localCoordinateSystemShell).ToList();
            }

            var faces = mesh.Faces;
            for (int fi = 0; fi < faces.Count; fi++)
            {
                // Example: with 3 load vectors and 5 faces, faces 3 and 4 use index 2.
                int unitloadidx = (fi >= _unitDistLoads.Count) ? _unitDistLoads.Count - 1 : fi;

                var uniDistLoad = _unitDistLoads[unitloadidx];
                var faceA = face_areas[fi];

                double face_area = faceA.Length;
                // A zero-area face gets a zero normal, which avoids dividing by zero.
                var face_normal = (face_area == 0) ? Vector3.Zero : face_areas[fi] / face_area;

                var q_g = new Vector3();
                switch (_ldType)
                {
                    case LoadOrientation.local:
                        var localCoordSys = local_coords[fi];
                        // The third local axis is -n, so subtracting it makes a positive Z act
                        // along the face normal n.
                        q_g = (localCoordSys[0] * uniDistLoad.X + localCoordSys[1] * uniDistLoad.Y - localCoordSys[2] * uniDistLoad.Z) * face_area;
                        break;
                    case LoadOrientation.global:
                        q_g = uniDistLoad * face_area;
                        break;
                    case LoadOrientation.proj:
                        // Scales by |u·n|/|u|, so the load acts on the face's projected area.
                        // Example: u=(0,0,-10) with a normal 60° from vertical gives 0.5 × u ×
                        // area.
                        double len = uniDistLoad.Length;
                        if (len != 0)
                            q_g = uniDistLoad * face_area *
                                    System.Math.Abs(Vector3.Multiply(uniDistLoad, face_normal)) / len;
                        else
                            q_g = new Vector3(0.0, 0.0, 0.0);
                        break;
                }

                // These accumulate over the faces, starting from the values reset at the start of
                // this method.
                _area += face_area;
                _resUnitLoad += q_g;

                var node_load = q_g;
                var face = faces[fi];
                if (face.IsTriangle)
                {
                    // Equal share per vertex. Example: a triangle load of (0,0,-9) adds (0,0,-3)
                    // to each of its three vertices.
                    node_load.DivideBy(3.0);
                    _loadsItems[face.A].load += node_load;
                    _loadsItems[face.B].load += node_load;
                    _loadsItems[face.C].load += node_load;
                }
                else
                {
                    node_load.DivideBy(4.0);
                    _loadsItems[face.A].load += node_load;
                    _loadsItems[face.B].load += node_load;
                    _loadsItems[face.C].load += node_load;
                    _loadsItems[face.D].load += node_load;
                }
            }

            // With a mesh of no vertices, Max throws InvalidOperationException.
            _maxVertexLoad = _loadsItems.Select(i => i.load.Length).Max();
        }

        /// <summary>
        /// Builds a frame from normal n: start from global X, or global Y when n is close to X,
        /// then take lcarr[1]=n×e and lcarr[0]=lcarr[1]×n. Example: n=(0,0,1) gives (1,0,0),
        /// (0,1,0) and (0,0,-1).
        /// </summary>
        public Vector3[] localCoordinateSystemShell(Vector3 n)
        {
            var lcarr = new Vector3[3];

            // A vanishingly small normal is replaced by X, so Unitize has something to normalise.
            if (n.Length <= 4.94e-322)
                n = new Vector3(1, 0, 0);
            n.Unitize();

            if (System.Math.Abs(n.X) >= 1 / Utils.verticality_tol)
                lcarr[0].Y = 1.0;
            else
                lcarr[0].X = 1.0;

            lcarr[1] = Vector3.CrossProduct(n, lcarr[0]);
            lcarr[0] = Vector3.CrossProduct(lcarr[1], n);
            lcarr[2] = -n;
            return lcarr;
        }

        #region Serialization

        /// <summary>
        /// Writes only the inputs; the derived values are recomputed on read, so these key names
        /// must match the deserialization constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException(nameof(info));
            info.AddValue("Guid", _guid);
            info.AddValue("LoadOrientation", _ldType);
            info.AddValue("GenType", _genType);
            info.AddValue("UnitDistLoads", _unitDistLoads);
            info.AddValue("Mesh", mesh);
        }

        #endregion
    }

    [System.Serializable]
    [DataContract]
    public class MeshUnitLoadsItem
    {
        /// <summary>
        /// Holds the load summed from every face that touches this vertex.
        /// </summary>
        [DataMember] public Vector3 load;
        [DataMember] public Point3 position;

        public MeshUnitLoadsItem(Point3 _position, Vector3 _load)
        {
            this.position = _position;
            this.load = _load;
        }
    }

    [System.Serializable]
    [DataContract]
    public class Mesh_DistributedForce : Beam.DistributedForce, ISerializable
    {
        /// <summary>
        /// Not set by the constructors; it takes a MeshLoad's Guid only through scaledBy.
        /// </summary>
        private System.Guid _guid;

        /// <summary>
        /// Uniform load: magnitude |q| at relative positions 0 and 1.
        /// </summary>
        public Mesh_DistributedForce(System.Guid elemGuid, Vector3 q, LoadOrientation qOrient)
            : base(new List<string>(), new List<System.Guid> { elemGuid }, string.Empty, qOrient, q,
                new List<double> { 0.0, 1.0 }, new List<double> { q.Length, q.Length })
        {
        }

        /// <summary>
        /// The direction passed is q0+q1, while each end keeps its own magnitude.
        /// </summary>
        public Mesh_DistributedForce(System.Guid elemGuid, double pos0, double pos1, Vector3 q0, Vector3 q1,
            LoadOrientation qOrient)
            : base(new List<string>(), new List<System.Guid> { elemGuid }, string.Empty, qOrient, q0 + q1,
                new List<double> { pos0, pos1 }, new List<double> { q0.Length, q1.Length })
        {
        }

        protected Mesh_DistributedForce(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _guid = (System.Guid)info.GetValue("Guid", typeof(System.Guid));
        }

        public System.Guid Guid => _guid;

        public override System.Drawing.Color CharColor =>
            IniConfigData.IniConfig.LoadMeshUniformlyDistributed;

        public override bool generated() => true;

        /// <summary>
        /// Positions stay the same and only the values scale. Example: values 2 and 4 with scale
        /// 1.5 become 3 and 6.
        /// </summary>
        public Mesh_DistributedForce scaledBy(double scale, MeshLoad other)
        {
            Mesh_DistributedForce loadCopy = (Mesh_DistributedForce)Clone();
            loadCopy.lc_name_ = other.LcName;
            loadCopy.PosValues = PosValues.Select(i => new LoadPositionValue(i.Pos, i.Val * scale)).ToList();
            loadCopy._guid = other.Guid;
            return loadCopy;
        }

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
            v.VisitMeshUniformDistLoad(this, factor, arg);
        }

        #region Serialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Guid", _guid, typeof(System.Guid));
        }

        #endregion
    }

    [System.Serializable]
    [DataContract]
    public class Mesh_PointLoad : PointLoad, ISerializable
    {
        /// <summary>
        /// Stays Empty until scaledBy copies a MeshLoad's Guid.
        /// </summary>
        private System.Guid _guid = System.Guid.Empty;

        public Mesh_PointLoad(int node_ind, Point3 node_pos, Vector3 stress, bool local)
            : base(node_ind, node_pos, stress, new Vector3(), string.Empty, local)
        {
        }

        protected Mesh_PointLoad(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _guid = (System.Guid)info.GetValue("Guid", typeof(System.Guid));
        }

        public System.Guid Guid => _guid;

        public override System.Drawing.Color CharColor => IniConfigData.IniConfig.LoadMeshPoint;

        public override bool generated() => true;

        /// <summary>
        /// Scales both force and moment; the position and node index come from the clone.
        /// </summary>
        public Mesh_PointLoad scaledBy(double scale, MeshLoad other)
        {
            Mesh_PointLoad loadCopy = (Mesh_PointLoad)Clone();
            loadCopy.LcName = other.LcName;
            loadCopy._guid = other.Guid;
            loadCopy.force = new Vector3(force * scale);
            loadCopy.moment = new Vector3(moment * scale);
            return loadCopy;
        }

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
            v.VisitMeshPointLoad(this, factor, arg);
        }

        #region Serialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Guid", _guid, typeof(System.Guid));
        }

        #endregion
    }
}
