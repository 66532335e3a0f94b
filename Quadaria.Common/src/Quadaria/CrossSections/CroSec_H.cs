using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using static Quadaria.Utilities.StringUtil;

namespace Quadaria.CrossSections
{
    /// <summary>
    /// CroSec_H class is a cross section class defining a cross section with an H shape for Quadaria.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class CroSec_H : CroSec_I
    {

        // ========================================
        // ------------- Construction -------------
        // ========================================


        /// <summary>
        /// None-specific constructor.
        /// </summary>
        public CroSec_H()
        {
        }

        /// <summary>
        /// Sets only the naming and material data; the dimensions stay at the base defaults until
        /// they are set later.
        /// </summary>
        public CroSec_H(string _family, string _name, string _country,
            Color? _color, FemMaterial _material)
          : base(_family, _name, _country, _color, _material)
        {
        }


        /// <summary>
        /// Initializes a new instance of the CroSec_H class.
        /// </summary>
        public CroSec_H(string _family, string _name, string _country, Nullable<Color> _color, FemMaterial _material,
            double __height, double _uf_width, double _lf_width, double _uf_thick,
            double _lf_thick, double _w_thick, double _r_fillet = 0.0,
            double _r1_fillet = 0.0, double _f_inclination = 0.0)
            : base(_family, _name, _country, _color, _material,
                  __height, _uf_width, _lf_width, _uf_thick,
                  _lf_thick, _w_thick, _r_fillet,
                  _r1_fillet, _f_inclination)
        {
        }

        // deserializing constructor according to ISerializable specification
        protected CroSec_H(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        /// <summary>
        /// helper function for serialization activities
        /// </summary>
        public override string shape()
        {
            return shapeID;
        }

        public const string shapeID = "H";

        protected override Guid defaultGuid()
        {
            return new Guid("37920FBB-3882-470D-892A-EB93658471FA");
        }


    }
}
