/*
 * Holds a surface load given as one stress vector per mesh face, stored divided by one signed
 * factor so that the largest stored component has magnitude 1. The constructor works out that
 * factor. InitUnitLoads then builds a MeshUnitLoad from the mesh and the unit stresses, reuses an
 * equal one from a shared cache, and wraps it in ModelUnitLoads with node positions and element
 * ids or Guids. Only after that call, or after SetModelUnitLoads, do elementLoads, pointLoads,
 * MaxAbsLoad and ToString give real values; each multiplies the unit results back by the factor.
 * Serialization writes and reads each field under a fixed key.
 */
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Quadaria.Loads.Combination;

namespace Quadaria.Loads
{
    /// <summary>
    /// Surface load over a mesh; it stores per-face stresses divided by one scale factor, and turns
    /// them into element and point loads only after assembly.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MeshLoad : Load, ICloneable
    {
        /// <summary>
        /// Null until InitUnitLoads or SetModelUnitLoads sets it; it holds the mesh unit load and
        /// its element and point loads, all for the unit stresses.
        /// </summary>
        [DataMember]
        protected ModelUnitLoads ModelUnitLoads;
        /// <summary>
        /// The face stresses divided by _unitStressesFactor; multiplying by the factor gives the
        /// real stresses back.
        /// </summary>
        [DataMember]
        private List<Vector3> _unitStresses;
        [DataMember]
        private double _unitStressesFactor;
        [DataMember]
        private Guid _guid;
        [DataMember]
        private int _lineLoadsPerElement;
        [DataMember]
        private double _minLineLoadLength;

        public MeshLoad(List<Vector3> stresses,
            int lineLoadsPerElement,
            double minLineLoadLength,
            string lcName = "LC0") : base(lcName)
        {            
            _guid = Guid.NewGuid();

            // The factor is the signed component of largest magnitude; for stresses (0,-3,1) and
            // (2,0,0) it is -3, leaving (0,1,-0.33) and (-0.67,0,0).
            _unitStressesFactor = 0;
            // determine factor by max. abs stresses
            _lineLoadsPerElement = lineLoadsPerElement;
            _minLineLoadLength = minLineLoadLength;
            double maxAbsStress = 0.0;
            // Each component of each stress is checked in turn, and a later one replaces the
            // factor only when its magnitude is strictly larger, so on a tie the first wins;
            // (3,-3,0) gives 3.
            foreach (Vector3 unitStress in stresses)
            {
                for (int j = 0; j < 3; ++j)
                {
                    if (Math.Abs(unitStress[j]) > maxAbsStress)
                    {
                        maxAbsStress = Math.Abs(unitStress[j]);
                        _unitStressesFactor = unitStress[j];
                    }
                }
            }

            // All-zero or empty stresses would divide by zero, so the factor then becomes 1.
            _unitStressesFactor = _unitStressesFactor == 0 ? 1.0 : _unitStressesFactor;
            // Select builds a new list, so the caller's list is not stored and the stored list
            // holds the divided vectors.
            _unitStresses = stresses.Select(i => i / _unitStressesFactor).ToList();
        }

        /// <summary>
        /// Reads back the fields that GetObjectData writes, so the keys here must stay in step with
        /// that method.
        /// </summary>
        protected MeshLoad(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _unitStresses = (List<Vector3>)info.GetValue("UnitStresses", typeof(List<Vector3>));
            _unitStressesFactor = (double)info.GetValue("UnitStressesFactor", typeof(double));
            ModelUnitLoads = (ModelUnitLoads)info.GetValue("ModelUnitLoads", typeof(ModelUnitLoads));
            _guid = (Guid)info.GetValue("Guid", typeof(Guid));
            _lineLoadsPerElement = (int)info.GetValue("LineLoadsPerElement", typeof(int));
            _minLineLoadLength = (double)info.GetValue("MinLineLoadLength", typeof(double));
        }

        /// <summary>
        /// This throws until InitUnitLoads or SetModelUnitLoads has filled ModelUnitLoads.
        /// </summary>
        public IReadonlyMesh Mesh => ModelUnitLoads.mesh_unit_loads.mesh;

        public List<Vector3> unit_stresses => _unitStresses;
        public double unit_stresses_factor => _unitStressesFactor;

        public ModelUnitLoads model_unit_loads => ModelUnitLoads;

        /// <summary>
        /// This reads through ModelUnitLoads, so like Mesh and area it throws a
        /// NullReferenceException before assembly.
        /// </summary>
        public LoadOrientation LoadOrientation => model_unit_loads.ld_type;
        public int LineLoadsPerElement => _lineLoadsPerElement;
        public double MinLineLoadLength => _minLineLoadLength;
        public double area => ModelUnitLoads.area;
        
        public override System.Drawing.Color CharColor
        {
            get
            {
                return IniConfigData.IniConfig.LoadMesh;
            }
        }

        public Guid Guid => _guid;

        /// <summary>
        /// The visitor gets this load, and the factor and argument are passed on unchanged.
        /// </summary>
        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
            v.VisitMeshLoad(this, factor, arg);
        }

        public override Load Clone()
        {
            // The stress list gets its own copy, so editing one load's list leaves the other
            // alone; ModelUnitLoads is cloned only when it is set.
            var clone = (MeshLoad)base.Clone();
            clone._unitStresses = new List<Vector3>(_unitStresses);
            clone._unitStressesFactor = _unitStressesFactor;
            if (ModelUnitLoads != null)
                clone.ModelUnitLoads = (ModelUnitLoads)ModelUnitLoads.Clone();
            return clone;
        }

        public List<ElementLoad> elementLoads()
        {
            // The null-conditional check covers both an unset ModelUnitLoads and one without
            // element loads.
            if (ModelUnitLoads?.eloads == null)
            {
                throw new Exception("MeshLoads can be disassembled into Element-Loads only after integration into a model"
                    + " via the 'Assemble'-component.");
            }
            {
                var res = new List<ElementLoad>();
                if (ModelUnitLoads?.eloads != null)
                    foreach (var eload in ModelUnitLoads.eloads)
                    {
                        // The unit loads are scaled back by the factor to give real element loads.
                        var femload = eload.scaledBy(_unitStressesFactor, this);
                        res.Add(femload);
                    }
                return res;
            }
        }

        /// <summary>
        /// This must run after construction and before element or point loads are read. The cache
        /// is keyed by the MeshUnitLoad itself, so its equality decides which meshes share one
        /// computation.
        /// </summary>
        public void InitUnitLoads
        (
            IMesh mesh, 
            LoadOrientation ldType, 
            IReadOnlyList<bool> genType,
            IReadOnlyList<Point3> nodePos, 
            IReadOnlyList<string> elemIds,
            IReadOnlyList<Guid> elemGuids,
            Dictionary<MeshUnitLoad, MeshUnitLoad> meshUnitLoadsCache)
        {
            // The unit stresses are passed in, so the vertex loads computed here are per unit of
            // the factor.
            var mul = new MeshUnitLoad(mesh, ldType, unit_stresses, genType);
            // Equal mesh unit loads are computed only once and shared through the cache.
            if (!meshUnitLoadsCache.TryGetValue(mul, out var mul_cached))
            {
                // Only a new, uncached instance computes its vertex loads; on a cache hit mul is
                // dropped and the earlier result is used.
                mul.calculateMeshVertexLoads();
                mul_cached = mul;
                meshUnitLoadsCache[mul] = mul;
            }
            
            // The line-load count per element and the minimum line-load length from the
            // constructor go in with the ids and Guids that pick the model elements.
            ModelUnitLoads = new ModelUnitLoads
            (nodePos, elemIds, elemGuids, mul_cached, _lineLoadsPerElement, _minLineLoadLength);
        }

        public override double MaxAbsLoad()
        {
            if (ModelUnitLoads != null)
            {
                // Unit vertex loads are scaled by the factor to give real values; the result is 0
                // before assembly.
                return Math.Abs(ModelUnitLoads.max_vertex_load * _unitStressesFactor);
            }
            return 0;
        }

        /// <summary>
        /// This works like elementLoads: each stored unit point load is scaled by the factor into a
        /// Mesh_PointLoad tied to this load.
        /// </summary>
        public List<Mesh_PointLoad> pointLoads()
        {
            if (ModelUnitLoads?.ploads == null)
            {
                throw new Exception("MeshLoads can be disassembled into Point-Loads only after integration into a model"
                    + " via the 'Assemble'-component.");
            }
            List<Mesh_PointLoad> res = new List<Mesh_PointLoad>();
            if (ModelUnitLoads == null)
                return res;
            if (ModelUnitLoads.ploads == null)
                return res;
            foreach(var pload in ModelUnitLoads.ploads)
            {
                var femload = pload.scaledBy(_unitStressesFactor, this);
                res.Add(femload);
            }    
            return res;      
        }

        /// <summary>
        /// This sets the unit loads directly and skips the cache used by InitUnitLoads.
        /// </summary>
        public void SetModelUnitLoads(ModelUnitLoads value)
        {
            ModelUnitLoads = value;
        }

        /// <summary>
        /// Builds one message from the base text, the orientation, the area, the resultant force,
        /// and then the stresses, each converted to display units.
        /// </summary>
        public override string ToString()
        {
            UnitsConversionFactory cf = UnitsConversionFactory.Conv();
            UnitConversion f = cf.AreaLoad();
            UnitConversion f_length = cf.m2();
            UnitConversion f_force = cf.PointLoad();

            var message = new MessageLogger();
            message.Add(base.ToString() + "Mesh-load;");
            // This needs ModelUnitLoads to be set; before assembly it throws.
            switch (ModelUnitLoads.ld_type)
            {
                case LoadOrientation.local:
                    message.AddInSameLine("local;");
                    break;
                case LoadOrientation.global:
                    message.AddInSameLine("global;");
                    break;
                case LoadOrientation.proj:
                    message.AddInSameLine("global projected;");
                    break;
            }

            message.AddInSameLine("Area:" + string.Format("{0:0.####}", f_length.toUnit(ModelUnitLoads.area))
                                + f_length.unitB + ";");
            // The resultant is stored per unit, so multiplying it by the factor gives the real
            // force, which is printed with up to two decimals per component.
            Vector3 Fb = ModelUnitLoads.res_unit_load * _unitStressesFactor;

            message.AddInSameLine("Resultant:(" +
                                string.Format("{0:0.##}", f_force.toUnit(Fb.X)) + "/" +
                                string.Format("{0:0.##}", f_force.toUnit(Fb.Y)) + "/" +
                                string.Format("{0:0.##}", f_force.toUnit(Fb.Z)) + ")" +
                                f_force.unitB + ";");
            // A single stress is printed inline. With several stresses, each face gets its own
            // line and the unit is added once at the end.
            if (_unitStresses.Count == 1)
            {
                message.AddInSameLine("Load(" +
                                    string.Format("{0:0.##}", f.toUnit(_unitStresses[0].X * _unitStressesFactor)) +
                                    "/" +
                                    string.Format("{0:0.##}", f.toUnit(_unitStresses[0].Y * _unitStressesFactor)) +
                                    "/" +
                                    string.Format("{0:0.##}", f.toUnit(_unitStresses[0].Z * _unitStressesFactor)) +
                                    ")" + f.unitB + ";");
            }
            else
            {
                message.AddInSameLine("Loads");
                for (int j = 0; j < _unitStresses.Count; j++)
                {
                    message.Add(" face " + j + ": (");
                    message.AddInSameLine(
                        string.Format("{0:0.##}", f.toUnit(_unitStresses[j].X * _unitStressesFactor)) + "/" +
                        string.Format("{0:0.##}", f.toUnit(_unitStresses[j].Y * _unitStressesFactor)) + "/" +
                        string.Format("{0:0.##}", f.toUnit(_unitStresses[j].Z * _unitStressesFactor)) + ")");
                }

                message.AddInSameLine(f.unitB);
            }

            return message.message();
        }

        /// <summary>
        /// Each field is written under the key that the serialization constructor reads; Guid goes
        /// through its property, which returns _guid.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("UnitStresses", _unitStresses);
            info.AddValue("UnitStressesFactor", _unitStressesFactor);
            info.AddValue("ModelUnitLoads", ModelUnitLoads);
            info.AddValue("Guid", Guid);
            info.AddValue("LineLoadsPerElement", _lineLoadsPerElement);
            info.AddValue("MinLineLoadLength", _minLineLoadLength);
        }
    }
}
