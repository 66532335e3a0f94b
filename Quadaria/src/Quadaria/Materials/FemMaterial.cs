/*
 * Holds one finite-element material: family and grade name, stiffness, weight, yield strength and
 * thermal expansion, plus the ids of the elements it applies to. Values come from defaults, from
 * explicit arguments, or from a CSV row through readBaseProperties, which converts each number
 * with the CrossConv factory. ToString converts the values back for display with the Conv factory.
 * addTo(List) records the material's position in a list as its index, and addTo(feb.Model) passes
 * the numeric values to the solver model. Equality and hashing cover the seven property fields and
 * ignore the index and the element ids.
 */
using System;
using System.Runtime.Serialization;
using System.Linq;
using System.Collections.Generic;
using Quadaria.Utilities;
using Quadaria.Elements;

using Rhino.Geometry;

using feb;

namespace Quadaria.Materials
{
    [DataContract]
    [Serializable]
    public class FemMaterial: ICloneable
    {
        /// <summary>
        /// The defaults are stated in kN/cm2, kN/m3 and 1/K, as the trailing comments give, and
        /// setDefaults converts them to base units.
        /// </summary>
        public const string default_family = "Steel";
        public const string default_type = "S235";
        public const double default_E = 21000.0; // Young's modulus kN/cm2
        public const double default_G = 8076.0; // shear modulus kN/cm2
        public const double default_gamma = 78.5; // specific gravity kN/m3
        public const double default_fy = 23.5; // yield strength kN/cm2
        public const double default_alphaT = 1E-5; // thermal expansion coefficient 1/K

        // Table with material definitions
        [DataMember]
        protected uint _ind; // table index

        [DataMember]
        public string name; // Stahgüte "S-235"
        [DataMember]
        public string family;
        /// <summary>
        /// E, G, gamma, fy and alphaT are held in base units; readBaseProperties, setDefaults and
        /// ToString convert at the boundary.
        /// </summary>
        [DataMember]
        public double E;
        [DataMember]
        public double G;
        [DataMember]
        public double gamma; // Dichte
        [DataMember]
        public double fy;
        [DataMember]
        public double alphaT;

        /// <summary>
        /// Ids of the elements this material is assigned to, in insertion order. Copy and Clone
        /// share this list object with the source until cloneBeamIDs or clearBeamIds replaces it.
        /// </summary>
        [DataMember]
        protected List<string> _elem_ids = new List<string>();

        #region construction
        /// <summary>
        /// Uses the built-in S235 steel values.
        /// </summary>
        public FemMaterial()
        {
            setDefaults();
        }

        public FemMaterial(
                    string _family,
                    string _name,
                    double _E, double _G, double _gamma, double _fy, double _alphaT)
        {
            // Throws when _G or _E is exactly 0.0; the other values are taken as given.
            setMaterialProperties(_family, _name, _E, _G, _gamma, _fy, _alphaT);
        }

        public FemMaterial(FemMaterial other)
        {
            Copy(other);
        }

        /// <summary>
        /// Copies every field, but takes over _elem_ids by reference, so AddBeamId on either object
        /// changes the list seen by both.
        /// </summary>
        public void Copy(FemMaterial other)
        {
            family = other.family;
            name = other.name;
            E = other.E;
            G = other.G;
            gamma = other.gamma;
            fy = other.fy;
            alphaT = other.alphaT;
            _ind = other._ind;
            _elem_ids = other._elem_ids;
        }

        public override int GetHashCode()
        {
            unchecked {
                // Combines the same seven fields that Equals compares, as hash = hash*47 +
                // fieldHash starting from 269, and overflow wraps instead of throwing. family and
                // name must be non-null here, or calling GetHashCode on them throws.
                var hash = 269;
                hash = (hash * 47) + family.GetHashCode();
                hash = (hash * 47) + name.GetHashCode();
                unchecked {
                    hash = (hash * 47) + E.GetHashCode();
                    hash = (hash * 47) + G.GetHashCode();
                    hash = (hash * 47) + gamma.GetHashCode();
                    hash = (hash * 47) + fy.GetHashCode();
                    hash = (hash * 47) + alphaT.GetHashCode();
                }
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            FemMaterial material = obj as FemMaterial;
            if (material == null) return false;

            // Doubles are compared exactly, so 21000.0 and 21000.0000001 count as different
            // materials.
            return E == material.E &&
                   G == material.G && 
                   gamma == material.gamma &&
                   fy == material.fy &&
                   alphaT == material.alphaT &&
                   family == material.family &&
                   name == material.name;
        }

        public virtual object Clone()
        {
            // Shallow copy: the new object shares _elem_ids with this one, so call cloneBeamIDs on
            // it before changing its ids.
            return MemberwiseClone();
        }
        #endregion
        #region element materials
        public bool matchIds(List<string> ids)
        { return ListMatcher.match(_elem_ids, ids); }

        public void cloneBeamIDs()
        {
            // Replaces the shared list with a new list holding the same ids, which detaches this
            // object from any other object that shares it.
            _elem_ids = new List<string>(_elem_ids);
        }

        public void clearBeamIds()
        {
            _elem_ids = new List<string>();
        }

        public void AddBeamId(string id)
        {
            // Skips an id only when it equals the last id added; adding a, a, b, a gives [a, b,
            // a].
            if (_elem_ids.Count > 0 && _elem_ids[_elem_ids.Count-1] == id) return;
            _elem_ids.Add(id);
        }

        public List<string> elemIds
        { get {return _elem_ids;} }
        #endregion
        #region topology
        /// <summary>
        /// Meaningful only after addTo(List&lt;FemMaterial&gt;); until then it is 0 or whatever
        /// value Copy took over.
        /// </summary>
        public uint ind {get {return _ind;}}

        public void addTo(List<FemMaterial> materials)
        {
            // Stores the count before adding, so the index equals the position in the list, for
            // example 0 for the first material added. Adding the same object twice leaves the
            // later position.
            _ind = (uint)materials.Count;
            materials.Add(this);
        }
        #endregion
        #region serialization
        public void readBaseProperties(List<string> items, CSVReader csv_reader)
        {
            // Column numbers come from TableEntries, so the row must hold at least eight fields (0
            // to 7); column 0 is not read here.
            family = items[(int)TableEntries.family];
            name = items[(int)TableEntries.name];
            UnitsConversionFactory ucf = UnitsConversionFactories.CrossConv();
            UnitConversion KN_CM2 = ucf.kN_cm2();
            UnitConversion KN_CM3 = ucf.kN_m3();
            UnitConversion K = ucf._dT();

            // doubleValue turns a blank or unparseable cell into 0.0.
            E = KN_CM2.toBase(csv_reader.doubleValue(items, (int)TableEntries.E));
            G = KN_CM2.toBase(csv_reader.doubleValue(items, (int)TableEntries.G));
            gamma = KN_CM3.toBase(csv_reader.doubleValue(items, (int)TableEntries.gamma));
            fy = KN_CM2.toBase(csv_reader.doubleValue(items, (int)TableEntries.fy));
            alphaT = K.toBase(csv_reader.doubleValue(items, (int)TableEntries.alphaT));
        }

        public virtual void setDefaults()
        {
            family = FemMaterial.default_family;
            name = FemMaterial.default_type;
            UnitsConversionFactory ucf = UnitsConversionFactories.CrossConv();
            UnitConversion KN_CM2 = ucf.kN_cm2();
            UnitConversion KN_CM3 = ucf.kN_m3();
            UnitConversion K = ucf._dT();

            E = KN_CM2.toBase(FemMaterial.default_E);
            G = KN_CM2.toBase(FemMaterial.default_G);
            gamma = KN_CM3.toBase(FemMaterial.default_gamma);
            fy = KN_CM2.toBase(FemMaterial.default_fy);
            alphaT = K.toBase(FemMaterial.default_alphaT);
            // The checks run after conversion, so they test the base-unit values.
            if (G == 0.0) throw new Exception("'" + name + "': shear modulus G=0 is not allowed.");
            if (E == 0.0) throw new Exception("'" + name + "': Young's modulus E=0 is not allowed.");
        }

        public void setMaterialProperties(
                            string _family,
                            string _name,
                            double _E, double _G, double _gamma, double _fy, double _alphaT)
        {
            family = _family;
            name = _name;
            E = _E;
            G = _G;
            gamma = _gamma;
            fy = _fy;
            alphaT = _alphaT;
            if (G == 0.0) throw new Exception("'" + name + "': shear modulus G=0 is not allowed.");
            if (E == 0.0) throw new Exception("'" + name + "': Young's Modulus E=0 is not allowed.");
        }
        #endregion
        #region standard output
        public bool IsValid
        {
            get
            {
                // Constant: every material reports itself valid.
                return true;
            }
        }

        public Rhino.Geometry.BoundingBox BoundingBox
        {
            get
            {
                // A fixed box from (0,0,0) to (5,5,5) that does not depend on the material's data.
                return new Rhino.Geometry.BoundingBox(0,0,0,5,5,5);
            }
        }

        public override string ToString()
        {
            // for Id, we need to provide the original format.
            // Otherwise the referencing fails.
            string info = family + " '" + name + "'";
            // Ids a and b give " applies to elements: 'a','b';"; with no ids the text stays empty.
            string ids = string.Join("','", _elem_ids.ToArray());
            if (ids != "")
            {
                ids = " applies to elements: '" + ids + "';";
            }
            UnitsConversionFactory ucf = UnitsConversionFactories.Conv();
            UnitConversion KN_CM2 = ucf.kN_cm2();
            UnitConversion KN_CM3 = ucf.kN_m3();
            UnitConversion K = ucf._dT();

            // The format 0.## prints at most two decimals, so 23.456 becomes 23.46, followed by
            // the target unit label unitB.
            string E_txt = " E:" + string.Format("{0:0.##}", KN_CM2.toUnit(E)) + KN_CM2.unitB;
            string G_txt = " G:" + string.Format("{0:0.##}", KN_CM2.toUnit(G)) + KN_CM2.unitB;
            string gamma_txt = " gamma:" + string.Format("{0:0.####}", KN_CM3.toUnit(gamma)) + KN_CM3.unitB;
            string fy_txt = " fy:" + string.Format("{0:0.##}", KN_CM2.toUnit(fy)) + KN_CM2.unitB;
            // Scientific format with one decimal, so 0.00001 prints as 1.0E-5.
            string alphaT_txt = " alphaT:" + string.Format("{0:0.0E+0}", K.toUnit(alphaT)) + K.unitB;
            // fy is appended after alphaT, not in declaration order.
            return info + ids + E_txt + G_txt + gamma_txt + alphaT_txt + fy_txt;
        }
        #endregion
        #region compiling
        public void addTo(feb.Model femodel)
        {
            // Only the five numbers reach the solver; family, name and element ids stay on this
            // side.
            feb.Material mat = new feb.Material(E, G, gamma, fy, alphaT);
            mat.swigCMemOwn = false; // leave structure ownership to the mesh
            femodel.add(mat);
        }
        #endregion

        public string trait(int ind)
        {
            // 0 gives family; 1 and every other value give name.
            switch (ind)
            {
                case 0: return family;
                case 1: return name;
                default: return name; // should not happen
            }
        }

        [DataContract]
        [Serializable]
        public enum TableEntries
        {
            [EnumMember]
            family = 1,
            [EnumMember]
            name = 2,
            [EnumMember]
            E = 3,
            [EnumMember]
            G = 4,
            [EnumMember]
            gamma = 5,
            [EnumMember]
            alphaT = 6,
            [EnumMember]
            fy = 7
        }
    }
}
