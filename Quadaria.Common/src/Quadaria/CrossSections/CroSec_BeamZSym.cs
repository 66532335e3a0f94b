/*
 * Serves as the base for beam sections symmetric in y and z. It adds a typed clone and conversion,
 * routes the older visitor to VisitCroSecBeam, and builds a feb.Beam3DCroSecZSymm from the section
 * values, attaching an eccentricity only when one is set.
 */
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.CrossSections
{
    /// <summary>
    /// Common superclasses for I-type and beam CroSecs with y/z symmetry.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public abstract class CroSec_BeamZSym : CroSec_Beam
    {
        protected CroSec_BeamZSym(string family, string name, string country, System.Drawing.Color? color, FemMaterial material) : base(family, name, country, color, material)
        {
        }

        protected CroSec_BeamZSym(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        protected CroSec_BeamZSym()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the base clone is not a CroSec_BeamZSym.
        /// </summary>
        public override CroSec Clone()
        {
            return (CroSec_BeamZSym)base.Clone();
        }

        public override void accept(CroSecVisitor visitor)
        {
            visitor.VisitCroSecBeam(this);
        }

        public CroSec_BeamZSym ConvertTo(CroSec_BeamZSym other)
        {
            return (CroSec_BeamZSym)base.ConvertTo(other);
        }

        public override feb.ElementCroSec febCroSec(System.Collections.Generic.IEnumerable<feb.Material> materials)
        {
            // ys and zs are fixed at 1.0. The local iz, the smaller of the two Welz moduli, goes
            // in the slot after this.iy and is separate from the radius this.iz. Only the first
            // material is used, and First throws InvalidOperationException on an empty sequence.
            double ys = 1.0;
            double zs = 1.0;
            double iz = Math.Min(Welz_y_neg, Welz_y_pos);
            var beam3DCroSecZSymm = new feb.Beam3DCroSecZSymm(materials.First(), A, Iyy, Izz, Ipp, ys, zs, 0,
              Wely_z_neg, Wely_z_pos, this.iy, iz, this.iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay, Az, Cw, alpha_lt, zg);
            if (hasEccent)
                beam3DCroSecZSymm.eccentricity(new feb.Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
            return beam3DCroSecZSymm;
        }
    }
}
