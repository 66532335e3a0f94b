/*
 * Models a surface load on a mesh. Unit loads precomputed by ModelUnitLoads are scaled by the
 * magnitude of a stress vector. The constructor builds those unit loads from node positions,
 * element identifiers and a mesh unit load. pointLoads and elementLoads return scaled copies that
 * carry this load's load case. maxAbsLoad and toString use the same magnitude, |stress|, as their
 * factor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
   [Serializable]
   [DataContract]
   public class MeshLoad : Load
    {
        [DataMember] Rhino.Geometry.Vector3d _stress;
        /// <summary>
        /// Not a DataMember, so a data-contract round trip leaves it null. The null guards below
        /// then give empty lists and zero.
        /// </summary>
        ModelUnitLoads _model_unit_loads;
        
        public Rhino.Geometry.Vector3d stress { get { return _stress; } }
        public ModelUnitLoads model_unit_loads { get { return _model_unit_loads; } set { _model_unit_loads = value; } }
            
        public MeshLoad(
            MeshUnitLoad mesh_unit_loads,
            Rhino.Geometry.Vector3d stress,
            List<Rhino.Geometry.Point3d> node_pos,
            List<string> elem_ids, int loadCase)
        : base(loadCase)
        {
            _model_unit_loads = new ModelUnitLoads(node_pos, elem_ids, mesh_unit_loads);
            _stress = stress;
        }

        public List<PointLoad> pointLoads()
        {
            // Capacity is preset to the number of unit point loads, or zero when there are none.
            List<PointLoad> pls = new List<PointLoad>(_model_unit_loads != null ? _model_unit_loads.ploads.Count : 0);

            // multiply _model_unit_load with _stress:
            if (_model_unit_loads != null)
            {
                // Only the length of the stress vector is used as the scale. For example, stress
                // (0,0,-3) scales every unit point load by 3.
                double stress = this.stress.Length;
                foreach (PointLoad pload in _model_unit_loads.ploads)
                {
                    PointLoad scaled_pl = (PointLoad)pload.scaledBy(stress);
                    // Each scaled copy is given this load's load case, whatever case the unit load
                    // carried.
                    scaled_pl.loadcase = this.loadcase;
                    pls.Add(scaled_pl);
                }
            }
            return pls;
        }

        public List<ElementLoad> elementLoads()
        {
            List<ElementLoad> pls = new List<ElementLoad>(_model_unit_loads != null ? _model_unit_loads.eloads.Count : 0);

            // multiply _model_unit_load with _stress:
            if (_model_unit_loads != null)
            {
                double stress = this.stress.Length;
                // Each element unit load is cast to UniformlyDistLoad while iterating.
                foreach (UniformlyDistLoad eload in _model_unit_loads.eloads)
                {
                    UniformlyDistLoad scaled_el = (UniformlyDistLoad)eload.scaledBy(stress);
                    scaled_el.loadcase = this.loadcase;
                    pls.Add(scaled_el);
                }
            }
            return pls;
        }

        public override double maxAbsLoad()
        {
            double maxabsload = 0;
            // For example, a max_vertex_load of 0.2 and |stress| of 5 give 1.0.
            if (_model_unit_loads != null)
                maxabsload = _model_unit_loads.max_vertex_load * _stress.Length;
           return maxabsload;
        }

        #region modifiers
        /// <summary>
        /// Later calls to pointLoads, elementLoads and maxAbsLoad use the new vector's length.
        /// </summary>
        public void setStress(Rhino.Geometry.Vector3d vec) { _stress = vec; }
        #endregion

        public double area
        {
            get { return _model_unit_loads.area; }
        }

        public override string toString()
        {
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion kN_m2 = conv.kN_m2();
            UnitConversion m2 = conv.m2();
            UnitConversion kN = conv.kN();

            string str = "Mesh-load: ";
            // The stress components are shown separately, in the display area-load unit with up to
            // two decimals.
            str += "Load(" +  
                string.Format("{0:0.##}", kN_m2.toUnit(stress.X) ) + "/" +
                string.Format("{0:0.##}", kN_m2.toUnit(stress.Y) ) + "/" +
                string.Format("{0:0.##}", kN_m2.toUnit(stress.Z) ) + ")" +
                kN_m2.unitB + ";";
            
            // Appends the orientation label; any value outside the three cases adds nothing.
            switch (_model_unit_loads.ld_type)  
            {
                case  LoadOrientation.local : str += "local;"; break;
                case  LoadOrientation.global: str += "global;"; break;
                case  LoadOrientation.proj  : str += "global projected;"; break;
            }
            str += "LC[" + _loadcase + "];";
            str += "Area:" + string.Format("{0:0.####}", m2.toUnit(_model_unit_loads.area)) + m2.unitB + ";";
            // The resultant is the unit resultant scaled by |stress|, the same factor as the
            // individual loads.
            Rhino.Geometry.Vector3d res = _model_unit_loads.res_unit_load * _stress.Length;
            str += "Resultant:(" +
                string.Format("{0:0.##}", kN.toUnit(res.X)) + "/" +
                string.Format("{0:0.##}", kN.toUnit(res.Y)) + "/" +
                string.Format("{0:0.##}", kN.toUnit(res.Z)) + ")" +
                kN.unitB;
            return str;
        }

        public override System.Drawing.Color charColor() { return System.Drawing.Color.Orange; }
    }
}
