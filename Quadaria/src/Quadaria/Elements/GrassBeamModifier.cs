/*
 * A beam element that records which of its properties have been set. Each overridden setter stores
 * the value in the base class and raises a matching flag, while each getter passes the base value
 * through. modify clones a straight-line element and overwrites only the flagged properties,
 * leaving all others as they were. ToString lists the flagged properties, converting lengths,
 * distances and forces into display units. The flags are data members, so they are serialized
 * along with the values.
 */
namespace Quadaria.Elements
{
    using Rhino.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [DataContract, Serializable]
    public class GrassBeamModifier : Quadaria.Elements.GrassBeam
    {
        /// <summary>
        /// Each flag starts false and is raised only by the matching property setter. Nothing shown
        /// clears a flag, and assigning any value counts as a change.
        /// </summary>
        [DataMember]
        private bool mod_canBuckle_;
        [DataMember]
        private bool mod_nII_;
        [DataMember]
        private bool mod_bending_stiff_;
        [DataMember]
        private bool mod_ecce_loc_;
        [DataMember]
        private bool mod_ecce_glo_;
        [DataMember]
        private bool mod_modified_height_;
        [DataMember]
        private bool mod_modified_thick_;
        [DataMember]
        private bool mod_z_ori_;
        [DataMember]
        private bool mod_is_active_;
        [DataMember]
        private bool mod_x_ori_;
        [DataMember]
        private bool mod_alpha_;
        [DataMember]
        private bool mod_buckling_length_y_;
        [DataMember]
        private bool mod_buckling_length_z_;

        /// <summary>
        /// A new modifier has an empty id and no flags raised.
        /// </summary>
        public GrassBeamModifier()
        {
            this.id = "";
        }

        /// <summary>
        /// The element is cloned, so the caller's element is never changed. For example, a modifier
        /// whose only setting was alpha = 30 returns a clone of elem with alpha 30 and every other
        /// property taken from elem.
        /// </summary>
        public GrassElementStraightLine modify(GrassElementStraightLine elem)
        {
            GrassElementStraightLine line = (GrassElementStraightLine) elem.Clone();
            if (this.mod_canBuckle_)
            {
                line.canBuckle = this.canBuckle;
            }
            if (this.mod_nII_)
            {
                line.nII = this.nII;
            }
            if (this.mod_bending_stiff_)
            {
                line.bending_stiff = this.bending_stiff;
            }
            if (this.mod_ecce_loc_)
            {
                line.ecce_loc = this.ecce_loc;
            }
            if (this.mod_ecce_glo_)
            {
                line.ecce_glo = this.ecce_glo;
            }
            if (this.mod_modified_height_)
            {
                line.modified_height = this.modified_height;
            }
            if (this.mod_modified_thick_)
            {
                line.modified_thick = this.modified_thick;
            }
            if (this.mod_z_ori_)
            {
                line.z_ori = this.z_ori;
            }
            if (this.mod_is_active_)
            {
                line.is_active = this.is_active;
            }
            if (this.mod_x_ori_)
            {
                line.x_ori = this.x_ori;
            }
            if (this.mod_alpha_)
            {
                line.alpha = this.alpha;
            }
            if (this.mod_buckling_length_y_)
            {
                line.buckling_length_y = this.buckling_length_y;
            }
            if (this.mod_buckling_length_z_)
            {
                line.buckling_length_z = this.buckling_length_z;
            }
            return line;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the flags are copied with the values and
        /// reference-typed fields stay shared.
        /// </summary>
        public override object Clone()
        {
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Modifiers draw nothing in the preview.
        /// </summary>
        public override void preview(Grasshopper.Kernel.IGH_PreviewArgs args, System.Collections.Generic.List<Quadaria.Nodes.Node> vertices, bool selected)
        {
        }

        /// <summary>
        /// Height, thickness and eccentricities are shown in centimetres, buckling lengths in
        /// metres and nII in kilonewtons. Orientations and alpha are printed as stored. For
        /// example, id "A" with only is_active set to false gives "BeamAgent applies to 'A';
        /// inactive;".
        /// </summary>
        public override string ToString()
        {
            Quadaria.Utilities.UnitsConversionFactory factory = Quadaria.Utilities.UnitsConversionFactories.Conv();
            Quadaria.Utilities.UnitConversion conv_len = factory.cm();
            Quadaria.Utilities.UnitConversion conv_dist = factory.m();
            Quadaria.Utilities.UnitConversion conv_s_N = factory.kN();
            string str = "BeamAgent applies to '" + this.id + "';";
            if (this.mod_modified_height_)
            {
                object obj2 = str;
                str = obj2 + " mod.height:" + conv_len.toUnit(this.modified_height) + conv_len.unitB + ";";
            }
            if (this.mod_modified_thick_)
            {
                object obj3 = str;
                str = obj3 + " mod.thickness:" + conv_len.toUnit(this.modified_thick) + conv_len.unitB + ";";
            }
            if (this.mod_is_active_)
            {
                if (this.is_active)
                {
                    str = str + " active;";
                }
                else
                {
                    str = str + " inactive;";
                }
            }
            if (this.mod_bending_stiff_)
            {
                if (this.bending_stiff)
                {
                    str = str + " Beam;";
                }
                else
                {
                    str = str + " Truss;";
                }
            }
            if (this.mod_ecce_loc_)
            {
                object obj4 = str;
                str = obj4 + " ecce-loc:(" + conv_len.toUnit(this.ecce_loc.X) + "/" + conv_len.toUnit(this.ecce_loc.Y) + "/" + conv_len.toUnit(this.ecce_loc.Z) + ")" + conv_len.unitB + ";";
            }
            if (this.mod_ecce_glo_)
            {
                object obj5 = str;
                str = obj5 + " ecce-glo:(" + conv_len.toUnit(this.ecce_glo.X) + "/" + conv_len.toUnit(this.ecce_glo.Y) + "/" + conv_len.toUnit(this.ecce_glo.Z) + ")" + conv_len.unitB + ";";
            }
            if (this.mod_canBuckle_)
            {
                str = str + " buckling:";
                if (this.canBuckle)
                {
                    str = str + "on;";
                }
                else
                {
                    str = str + "off;";
                }
            }
            // A negative buckling length is left out of the text even when its flag is set.
            if (this.mod_buckling_length_y_ && (this.buckling_length_y >= 0.0))
            {
                object obj6 = str;
                str = obj6 + " BklLenY:" + conv_dist.toUnit(this.buckling_length_y) + conv_dist.unitB + ";";
            }
            if (this.mod_buckling_length_z_ && (this.buckling_length_z >= 0.0))
            {
                object obj7 = str;
                str = obj7 + " BklLenZ:" + conv_dist.toUnit(this.buckling_length_z) + conv_dist.unitB + ";";
            }
            if (this.mod_nII_)
            {
                object obj8 = str;
                str = obj8 + " nII:" + conv_s_N.toUnit(this.nII) + conv_s_N.unitB + ";";
            }
            if (this.mod_x_ori_)
            {
                object obj9 = str;
                str = obj9 + " X-ori:(" + this.x_ori.X + "/" + this.x_ori.Y + "/" + this.x_ori.Z + ");";
            }
            if (this.mod_z_ori_)
            {
                object obj10 = str;
                str = obj10 + " Z-ori:(" + this.z_ori.X + "/" + this.z_ori.Y + "/" + this.z_ori.Z + ");";
            }
            if (this.mod_alpha_)
            {
                object obj11 = str;
                str = obj11 + " alpha:" + this.alpha + "[deg];";
            }
            return str;
        }

        /// <summary>
        /// The base value is set before the flag, so a base setter that throws leaves the flag
        /// unchanged.
        /// </summary>
        public override bool canBuckle
        {
            get
            {
                return base.canBuckle;
            }
            set
            {
                base.canBuckle = value;
                this.mod_canBuckle_ = true;
            }
        }

        public override double nII
        {
            get
            {
                return base.nII;
            }
            set
            {
                base.nII = value;
                this.mod_nII_ = true;
            }
        }

        public override bool bending_stiff
        {
            get
            {
                return base.bending_stiff;
            }
            set
            {
                base.bending_stiff = value;
                this.mod_bending_stiff_ = true;
            }
        }

        public override Vector3d ecce_loc
        {
            get
            {
                return base.ecce_loc;
            }
            set
            {
                base.ecce_loc = value;
                this.mod_ecce_loc_ = true;
            }
        }

        public override Vector3d ecce_glo
        {
            get
            {
                return base.ecce_glo;
            }
            set
            {
                base.ecce_glo = value;
                this.mod_ecce_glo_ = true;
            }
        }

        public override double modified_height
        {
            get
            {
                return base.modified_height;
            }
            set
            {
                base.modified_height = value;
                this.mod_modified_height_ = true;
            }
        }

        public override double modified_thick
        {
            get
            {
                return base.modified_thick;
            }
            set
            {
                base.modified_thick = value;
                this.mod_modified_thick_ = true;
            }
        }

        public override Vector3d z_ori
        {
            get
            {
                return base.z_ori;
            }
            set
            {
                base.z_ori = value;
                this.mod_z_ori_ = true;
            }
        }

        /// <summary>
        /// Once set, the activity state is imposed by modify whether it is true or false.
        /// </summary>
        public override bool is_active
        {
            get
            {
                return base.is_active;
            }
            set
            {
                base.is_active = value;
                this.mod_is_active_ = true;
            }
        }

        public override Vector3d x_ori
        {
            get
            {
                return base.x_ori;
            }
            set
            {
                base.x_ori = value;
                this.mod_x_ori_ = true;
            }
        }

        public override double alpha
        {
            get
            {
                return base.alpha;
            }
            set
            {
                base.alpha = value;
                this.mod_alpha_ = true;
            }
        }

        public override double buckling_length_y
        {
            get
            {
                return base.buckling_length_y;
            }
            set
            {
                base.buckling_length_y = value;
                this.mod_buckling_length_y_ = true;
            }
        }

        public override double buckling_length_z
        {
            get
            {
                return base.buckling_length_z;
            }
            set
            {
                base.buckling_length_z = value;
                this.mod_buckling_length_z_ = true;
            }
        }
    }
}
