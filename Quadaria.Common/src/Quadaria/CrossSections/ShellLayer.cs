/*
 * Describes one layer of a shell cross-section: height, eccentricity, direction, material and
 * whether it carries bending or acts only as a membrane. The main constructor sets the values, and
 * the copy constructor or Clone copies them. ToString prints them in centimetres and degrees.
 * GetObjectData and the protected constructor round-trip them and must use the same key names.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
    [Serializable, DataContract]
    public class ShellLayer : ICloneable, ISerializable
    {
        /// <summary>
        /// This default remains whenever no material is given, because the material setter ignores
        /// null.
        /// </summary>
        [DataMember] private FemMaterial _material = Material_Default.Instance().steel;

        /// <summary>
        /// Name of the material of the layer.
        /// </summary>
        [DataMember] public string material_id;

        /// <summary>
        /// Height of the layer.
        /// </summary>
        [DataMember] public double height;

        /// <summary>
        /// Eccentricity of the layer
        /// </summary>
        [DataMember] public double eccent;

        [DataMember] public double direct;
        [DataMember] public bool bending;

        // Constructors
        public ShellLayer(double _height = -1, double _eccent = 0, FemMaterial _material = null, double _direct = 0, bool _bending = true)
        {
            if (_height < 0)
            {
                UnitConversion conv = UnitsConversionFactory.Conv().conversion["m"];
                // A negative height, as with the default -1, becomes 0.01 passed through the "m"
                // conversion's toBase. A height of exactly 0 is kept as given.
                height = conv.toBase(0.01);
            }
            else
                height = _height;
            direct = _direct;
            eccent = _eccent;
            material = _material;
            bending = _bending; //membrane layer if false
        }

        /// <summary>
        /// The material reference is shared with other rather than copied.
        /// </summary>
        public ShellLayer(ShellLayer other) {
            height = other.height;
            eccent = other.eccent;
            _material = other._material;
            direct = other.direct;
            bending = other.bending;
        }

        // Constructor necessary for serialization/deserialization of the class
        protected ShellLayer(SerializationInfo info, StreamingContext context)
        {
            bending = (bool)info.GetValue("Bending", typeof(bool));
            direct = (double)info.GetValue("Direct", typeof(double));
            eccent = (double)info.GetValue("Eccent", typeof(double));
            height = (double)info.GetValue("Height", typeof(double));
            material_id = (string)info.GetValue("MaterialId", typeof(string));
            _material = (FemMaterial)info.GetValue("Material", typeof(FemMaterial));
        }

        public FemMaterial material
        {
            get => _material;
            set
            {
                // Null is ignored, so passing null never clears the current material. ToString
                // depends on this when it reads material.name.
                if (value != null)
                    _material = value;
            }
        }

        // ********************
        // Interface IClonable
        public virtual object Clone()
        {
            // This is a shallow copy: the clone shares the same FemMaterial object.
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            UnitConversion conv = UnitsConversionFactory.Conv().cm();

            // The format "0.####" keeps up to four decimals and drops trailing zeros, so a
            // converted value of 1.25 prints as "1.25" and 1.0 prints as "1".
            string shl_str = "height:" + string.Format("{0:0.####}", conv.toUnit(height)) +
                conv.unitB + ";";
            // direct goes through Utils.ToDeg before printing and is shown with at most two
            // decimals.
            shl_str += "dir:" + string.Format("{0:0.##}", Utils.ToDeg(direct)) + "[deg];";
            shl_str += "ecce:" + string.Format("{0:0.##}", conv.toUnit(eccent)) +
                conv.unitB + ";";

            shl_str += "material:" + material.name + ";";
            shl_str += "bending:" + bending.ToString();

            return shl_str;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // These key names must match the ones read in the protected constructor.
            info.AddValue("Bending", bending);
            info.AddValue("Direct", direct);
            info.AddValue("Eccent", eccent);
            info.AddValue("Height", height);
            info.AddValue("MaterialId", material_id);
            info.AddValue("Material", _material);
        }
    }
}
