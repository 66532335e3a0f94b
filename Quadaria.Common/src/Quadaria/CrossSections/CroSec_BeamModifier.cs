/*
 * Records overrides for a beam cross section. Each overriding property setter stores its value
 * through the base class and raises a matching flag, while modifyHeight and modifyThickness keep
 * their own positive height and thickness. modify then applies only the flagged values to a clone
 * of another beam section and leaves everything else as that section had it. The same flags decide
 * which entries ToString lists, with lengths and section values converted into the current display
 * units. Flags, height and thickness pass through custom serialization under keys shared by
 * GetObjectData and the deserializing constructor, while the geometric and stiffness queries
 * return empty or default results.
 */
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.CrossSections
{
    [Serializable]
    [DataContract]
    public sealed class CroSec_BeamModifier : CroSec_Beam, ISerializable
    {
        /// <summary>
        /// _height is read only through getHeight; modify and ToString use it only while _modHeight
        /// is true, and modifyHeight sets that flag together with a positive value.
        /// </summary>
        [DataMember]
        private double _height;
        /// <summary>
        /// Each flag below is raised by its matching setter, or by AddElemId, modifyHeight or
        /// modifyThickness. No member of this class lowers a flag again, so an override stays
        /// active for the life of the object and through serialization.
        /// </summary>
        [DataMember]
        private bool _modHeight;
        [DataMember]
        private bool _modA;
        [DataMember]
        private bool _modAlphaY;
        [DataMember]
        private bool _modAlphaZ;
        [DataMember]
        private bool _modAlphaLt;
        [DataMember]
        private bool _modZg;
        [DataMember]
        private bool _modAy;
        [DataMember]
        private bool _modAz;
        [DataMember]
        private bool _modBeamIds;
        [DataMember]
        private bool _modEcceLoc;
        [DataMember]
        private bool _modFamily;
        [DataMember]
        private bool _modIpp;
        [DataMember]
        private bool _modIyy;
        [DataMember]
        private bool _modIzz;
        [DataMember]
        private bool _modIyz;
        [DataMember]
        private bool _modWelyZNeg;
        [DataMember]
        private bool _modWelyZPos;
        [DataMember]
        private bool _modWelzYNeg;
        [DataMember]
        private bool _modWelzYPos;
        [DataMember]
        private bool _modWply;
        [DataMember]
        private bool _modWplz;
        [DataMember]
        private bool _modWt;
        /// <summary>
        /// _thickness follows the same rule as _height: only modifyThickness writes it, and only
        /// with a positive value, apart from deserialization.
        /// </summary>
        [DataMember]
        private double _thickness;
        [DataMember]
        private bool _modThick;

        /// <summary>
        /// The parameterless base constructor runs first, and name is then reset to empty; ToString
        /// quotes this name in its leading text.
        /// </summary>
        public CroSec_BeamModifier() : base()
        {
            name = string.Empty;
        }

        /// <summary>
        /// The base constructor restores the section values themselves, and this body restores only
        /// height, thickness and flags. Values are looked up by key, so read order does not matter.
        /// A key missing from the data makes GetValue throw a SerializationException.
        /// </summary>
        private CroSec_BeamModifier(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _height = (double)info.GetValue("Height", typeof(double));
            _thickness = (double)info.GetValue("Thickness", typeof(double));

            _modHeight = (bool)info.GetValue("ModHeight", typeof(bool));
            _modA = (bool)info.GetValue("ModA", typeof(bool));
            _modAlphaY = (bool)info.GetValue("ModAlphaY", typeof(bool));
            _modAlphaZ = (bool)info.GetValue("ModAlphaZ", typeof(bool));
            _modAlphaLt = (bool)info.GetValue("ModAlphaLT", typeof(bool));
            // The zg flag is stored under "ModLg" and the Iyy and Izz flags under "ModIy" and
            // "ModIz". These keys must stay identical to the ones GetObjectData writes, or reading
            // fails.
            _modZg = (bool)info.GetValue("ModLg", typeof(bool));

            _modAy = (bool)info.GetValue("ModAy", typeof(bool));
            _modAz = (bool)info.GetValue("ModAz", typeof(bool));
            _modBeamIds = (bool)info.GetValue("ModBeamIDs", typeof(bool));
            _modEcceLoc = (bool)info.GetValue("ModEcceLoc", typeof(bool));
            _modFamily = (bool)info.GetValue("ModFamily", typeof(bool));

            _modIpp = (bool)info.GetValue("ModIpp", typeof(bool));
            _modIyy = (bool)info.GetValue("ModIy", typeof(bool));
            _modIzz = (bool)info.GetValue("ModIz", typeof(bool));
            _modIyz = (bool)info.GetValue("ModIyz", typeof(bool));
            _modWelyZNeg = (bool)info.GetValue("ModWelyZNeg", typeof(bool));

            _modWelyZPos = (bool)info.GetValue("ModWelyZPos", typeof(bool));
            _modWelzYNeg = (bool)info.GetValue("ModWelzYNeg", typeof(bool));
            _modWelzYPos = (bool)info.GetValue("ModWelzYPos", typeof(bool));
            _modWply = (bool)info.GetValue("ModWply", typeof(bool));
            _modWplz = (bool)info.GetValue("ModWplz", typeof(bool));

            _modWt = (bool)info.GetValue("ModWt", typeof(bool));
            _modThick = (bool)info.GetValue("ModThickness", typeof(bool));
        }

        /// <summary>
        /// Two visitor mechanisms exist side by side: accept dispatches to VisitModifier, while the
        /// generic Accept further down dispatches to VisitBeamModifier.
        /// </summary>
        public override void accept(CroSecVisitor visitor)
        {
            visitor.VisitModifier(this);
        }

        public override CroSec_ThinWalled AsCroSecThinWalled()
        {
            return new CroSec_ThinWalled(null, null);
        }


        /// <summary>
        /// Every overriding setter below follows this pattern: it stores through the base so that
        /// the getter and modify see the value, then raises the flag. Assigning a value equal to
        /// the current one still raises the flag and so still overrides the target.
        /// </summary>
        public override string family
        {
            get { return base.family; }
            set
            {
                base.family = value;
                _modFamily = true;
            }
        }

        public override Vector3 ecce_loc
        {
            get { return base.ecce_loc; }
            set
            {
                base.ecce_loc = new Vector3(value);
                _modEcceLoc = true;
            }
        }

        public override double alpha_y
        {
            get { return base.alpha_y; }
            set
            {
                base.alpha_y = value;
                _modAlphaY = true;
            }
        }
        public override double alpha_z
        {
            get { return base.alpha_z; }
            set
            {
                base.alpha_z = value;
                _modAlphaZ = true;
            }
        }
        public override double alpha_lt
        {
            get { return base.alpha_lt; }
            set
            {
                base.alpha_lt = value;
                _modAlphaLt = true;
            }
        }
        public override double zg
        {
            get { return base.zg; }
            set
            {
                base.zg = value;
                _modZg = true;
            }
        }
        public override double A
        {
            get { return base.A; }
            set
            {
                base.A = value;
                _modA = true;
            }
        }
        public override double Ay
        {
            get { return base.Ay; }
            set
            {
                base.Ay = value;
                _modAy = true;
            }
        }
        public override double Az
        {
            get { return base.Az; }
            set
            {
                base.Az = value;
                _modAz = true;
            }
        }
        public override double Ipp
        {
            get { return base.Ipp; }
            set
            {
                base.Ipp = value;
                _modIpp = true;
            }
        }
        public override double Iyy
        {
            get { return base.Iyy; }
            set
            {
                base.Iyy = value;
                _modIyy = true;
            }
        }
        public override double Izz
        {
            get { return base.Izz; }
            set
            {
                base.Izz = value;
                _modIzz = true;
            }
        }
        public override double Iyz
        {
            get { return base.Iyz; }
            set
            {
                base.Iyz = value;
                _modIyz = true;
            }
        }
        public override double Wely_z_neg
        {
            get { return base.Wely_z_neg; }
            set { 
                base.Wely_z_neg = value;
                _modWelyZNeg = true;
            }
        }
        public override double Wely_z_pos
        {
            get { return base.Wely_z_pos; }
            set
            {
                base.Wely_z_pos = value;
                _modWelyZPos = true;
            }
        }
        public override double Welz_y_neg
        {
            get { return base.Welz_y_neg; }
            set
            {
                base.Welz_y_neg = value;
                _modWelzYNeg = true;
            }
        }
        public override double Welz_y_pos
        {
            get { return base.Welz_y_pos; }
            set
            {
                base.Welz_y_pos = value;
                _modWelzYPos = true;
            }
        }
        public override double Wply
        {
            get { return base.Wply; }
            set
            {
                base.Wply = value;
                _modWply = true;
            }
        }
        public override double Wplz
        {
            get { return base.Wplz; }
            set
            {
                base.Wplz = value;
                _modWplz = true;
            }
        }
        public override double Wt
        {
            get { return base.Wt; }
            set
            {
                base.Wt = value;
                _modWt = true;
            }
        }

        /// <summary>
        /// No centre of gravity is reported; callers receive Point2YZ.Unset.
        /// </summary>
        public override Point2YZ GetCenterOfGravityLocLoc => Point2YZ.Unset;

        public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor)
        {
            return visitor.VisitBeamModifier(this);
        }

        /// <summary>
        /// Adding any id marks the whole id list as overridden, so modify later replaces the
        /// target's ids with this modifier's ids instead of adding them.
        /// </summary>
        public override void AddElemId(string id)
        {
            base.AddElemId(id);
            _modBeamIds = true;
        }

        /// <summary>
        /// MemberwiseClone copies the flags, height and thickness by value. Reference-typed fields
        /// inherited from the base are shared between the original and the copy.
        /// </summary>
        public override CroSec Clone()
        {
            return (CroSec) MemberwiseClone();
        }

        /// <summary>
        /// Returns the stored override, not a height derived from the section values; on a new
        /// instance this is 0 until modifyHeight accepts a positive value.
        /// </summary>
        public override double getHeight()
        {
            return _height;
        }
        public override double getThickness()
        {
            return _thickness;
        }

        /// <summary>
        /// Works on cs_beam.Clone() and gives the result a fresh guid through renewGuid, so the
        /// returned section has an identity distinct from its source. For example, if only Iyy was
        /// set to 5000, the result matches the clone of cs_beam except for its guid and an Iyy of
        /// 5000.
        /// </summary>
        public CroSec_Beam modify(CroSec_Beam cs_beam)
        {
            CroSec_Beam croSec = (CroSec_Beam)cs_beam.Clone();
            croSec.renewGuid();
            if (_modFamily) 
                croSec.family = family;
            if (_modBeamIds)
            {
                // The clone's id list is rebuilt in this order: cloneElemIds, then clearElemIds,
                // then one AddElemId call for each of this modifier's elemIds. If the modifier's
                // list is empty, the result is left with no ids.
                croSec.cloneElemIds();
                croSec.clearElemIds();
                foreach (string elemId in elemIds)
                    croSec.AddElemId(elemId);
            }
            if (_modEcceLoc)
                croSec.ecce_loc = ecce_loc;
            // Height and thickness go through the target's own modifyHeight and modifyThickness.
            // The flagged section values are assigned afterwards, so they are the final values
            // whatever those two calls change on the target.
            if (_modHeight) 
                croSec.modifyHeight(getHeight());
            if (_modThick) 
                croSec.modifyThickness(getThickness());

            // Only flagged values are copied; every unflagged value keeps the target's own value.
            // alpha_lt and zg are transferred here as well when their flags are set.
            if (_modA)
                croSec.A = A;
            if (_modAy)
                croSec.Ay = Ay;
            if (_modAz)
                croSec.Az = Az;
            if (_modIyy)
                croSec.Iyy = Iyy;
            if (_modIzz)
                croSec.Izz = Izz;
            if (_modIyz)
                croSec.Iyz = Iyz;
            if (_modWelyZNeg)
                croSec.Wely_z_neg = Wely_z_neg;
            if (_modWelyZPos)
                croSec.Wely_z_pos = Wely_z_pos;
            if (_modWply)
                croSec.Wply = Wply;
            if (_modWelzYNeg)
                croSec.Welz_y_neg = Welz_y_neg;
            if (_modWelzYPos)
                croSec.Welz_y_pos = Welz_y_pos;
            if (_modWplz)
                croSec.Wplz = Wplz;
            if (_modIpp)
                croSec.Ipp = Ipp;
            if (_modWt)
                croSec.Wt = Wt;
            if (_modAlphaY)
                croSec.alpha_y = alpha_y;
            if (_modAlphaZ)
                croSec.alpha_z = alpha_z;
            if (_modAlphaLt)
                croSec.alpha_lt = alpha_lt;
            if (_modZg)
                croSec.zg = zg;
            return croSec;
        }

        /// <summary>
        /// A height of zero or less is ignored without error and leaves both the stored height and
        /// the flag unchanged; for example, modifyHeight(0.0) after modifyHeight(0.3) keeps 0.3.
        /// </summary>
        public override void modifyHeight(double height)
        {
            if (height <= 0.0)
                return;
            _height = height;
            _modHeight = true;
        }

        /// <summary>
        /// A thickness of zero or less is ignored the same way, so _modThick is only raised
        /// together with a positive stored thickness.
        /// </summary>
        public override void modifyThickness(double thick)
        {
            if (thick <= 0.0)
                return;
            _thickness = thick;
            _modThick = true;
        }

        /// <summary>
        /// No shape name is given; the result is an empty string.
        /// </summary>
        public override String shape()
        {
            return string.Empty;
        }

        /// <summary>
        /// Only flagged entries are appended, each in the form " key:value;". Lengths, areas,
        /// section moduli and second moments go through the cm, cm2, cm3 and cm4 converters and are
        /// followed by their unitB suffix, while alphaY, alphaZ and zg are printed as raw numbers.
        /// </summary>
        public override String ToString()
        {
            var uc = UnitsConversionFactory.Conv();
            var cm = uc.cm();
            var cm2 = uc.cm2();
            var cm3 = uc.cm3();
            var cm4 = uc.cm4();
            string str = "CroSecBeamModifier applies to cross section '" + name + "';";
            if (_modFamily)
                str += " family:" + family + ";";
            if (_modBeamIds)
            {
                // When ElementIds is empty, the join yields nothing, so quotedIds is just two
                // quotes and the entry is left out; with ids a and b it reads 'a','b'.
                string quotedIds = "'" + string.Join("','", ElementIds.ToArray()) + "'";
                if (quotedIds != "''")
                    str += " applies to elements: " + quotedIds + ";";
            }
            // The three eccentricity components are converted one by one, and the unit suffix is
            // written once after the closing parenthesis.
            if (_modEcceLoc)
                str = str + " ecce-loc:(" + cm.toUnit(ecce_loc.X) + "/" + cm.toUnit(ecce_loc.Y) + "/" + cm.toUnit(ecce_loc.Z) + ")" + cm.unitB + ";";
            if (_modHeight)
                str = str + " mod.height:" + cm.toUnit(getHeight()) + cm.unitB + ";";
            if (_modThick)
                str = str + " mod.thickness:" + cm.toUnit(getThickness()) + cm.unitB + ";";
            if (_modA)
                str = str + " A:" + cm2.toUnit(A) + cm2.unitB + ";";
            if (_modAy)
                str = str + " Ay:" + cm2.toUnit(Ay) + cm2.unitB + ";";
            if (_modAz)
                str = str + " Az:" + cm2.toUnit(Az) + cm2.unitB + ";";
            if (_modIyy)
                str = str + " Iy:" + cm4.toUnit(Iyy) + cm4.unitB + ";";
            if (_modIzz)
                str = str + " Iz:" + cm4.toUnit(Izz) + cm4.unitB + ";";
            if (_modIyz)
                str = str + " Iyz:" + cm4.toUnit(Iyz) + cm4.unitB + ";";
            if (_modIpp)
                str = str + " Ipp:" + cm4.toUnit(Ipp) + cm4.unitB + ";";
            if (_modWelyZPos)
                str = str + " Wely+:" + cm3.toUnit(Wely_z_pos) + cm3.unitB + ";";
            if (_modWelyZNeg)
                str = str + " Wely-:" + cm3.toUnit(Wely_z_neg) + cm3.unitB + ";";
            if (_modWply)
                str = str + " Wply:" + cm3.toUnit(Wply) + cm3.unitB + ";";
            if (_modWelzYPos)
                str = str + " Welz+:" + cm3.toUnit(Welz_y_pos) + cm3.unitB + ";";
            if (_modWelzYNeg)
                str = str + " Welz-:" + cm3.toUnit(Welz_y_neg) + cm3.unitB + ";";
            if (_modWplz)
                str = str + " Wplz:" + cm3.toUnit(Wplz) + cm3.unitB + ";";
            if (_modWt)
                str = str + " Wt:" + cm3.toUnit(Wt) + cm3.unitB + ";";
            if (_modAlphaY)
                str = str + " alphaY:" + alpha_y + ";";
            if (_modAlphaZ)
                str = str + " alphaZ:" + alpha_z + ";";
            if (_modZg)
                str = str + " zg:" + zg + ";";
            return str;
        }

        /// <summary>
        /// Writes the base data first, then height, thickness and every flag under the keys that
        /// the private constructor reads back. Any new field needs a matching entry on both sides.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Height", _height);
            info.AddValue("ModHeight", _modHeight);
            info.AddValue("ModA", _modA);
            info.AddValue("ModAlphaY", _modAlphaY);
            info.AddValue("ModAlphaZ", _modAlphaZ);
            info.AddValue("ModAlphaLT", _modAlphaLt);
            info.AddValue("ModLg", _modZg);
            info.AddValue("ModAy", _modAy);
            info.AddValue("ModAz", _modAz);
            info.AddValue("ModBeamIDs", _modBeamIds);
            info.AddValue("ModEcceLoc", _modEcceLoc);
            info.AddValue("ModFamily", _modFamily);
            info.AddValue("ModIpp", _modIpp);
            info.AddValue("ModIy", _modIyy);
            info.AddValue("ModIz", _modIzz);
            info.AddValue("ModIyz", _modIyz);
            info.AddValue("ModWelyZNeg", _modWelyZNeg);
            info.AddValue("ModWelyZPos", _modWelyZPos);
            info.AddValue("ModWelzYNeg", _modWelzYNeg);
            info.AddValue("ModWelzYPos", _modWelzYPos);
            info.AddValue("ModWply", _modWply);
            info.AddValue("ModWplz", _modWplz);
            info.AddValue("ModWt", _modWt);
            info.AddValue("Thickness", _thickness);
            info.AddValue("ModThickness", _modThick);
        }

        /// <summary>
        /// Yields no hull points.
        /// </summary>
        protected override IEnumerable<Point2YZ> GetHullPoints()
        {
            return Array.Empty<Point2YZ>();
        }

        /// <summary>
        /// The strain and stiffness queries from here to the end do not use the modifier's values.
        /// Strains come back as 0 at Point2YZ.Unset, and the force-and-stiffness tuples come back
        /// as their default value.
        /// </summary>
        public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState) 
            => ((0, Point2YZ.Unset), (0, Point2YZ.Unset));

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
        {
            return default;
        }

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
        {
            return default;
        }

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0.0, Vector2 ecc = default)
        {
            return default;
        }
    }
}
