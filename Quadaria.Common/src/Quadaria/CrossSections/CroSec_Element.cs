/*
 * Models one part of a composite beam section: another beam section that is moved by an offset and
 * rotated by an angle. Properties are derived from the wrapped section by calculateProperties, and
 * the strain and stiffness methods transform states and results between the parent frame and the
 * element's own frame. FromString and the parameterless constructor leave the wrapped section
 * unset, so Resolve must later look it up by name and choose its material. Until then, most
 * geometric getters fall back to zero or empty results. The force and strain methods, Clone and
 * GetInitialStiff dereference the wrapped section directly, so they need it set.
 */
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using static Quadaria.Utilities.StringUtil;

namespace Quadaria.CrossSections
{
    /// <summary>
    /// CroSec_Element is a cross section element class of Quadaria.
    /// </summary>
    [Serializable]
    public class CroSec_Element : CroSec_Beam, ISerializable
    {
        // ========================================
        // ------------- Construction -------------
        // ========================================

        protected CroSec_Beam croSec_;
        protected bool embedded_; //defines if this element is embedded. if so, the exterior perimeter will account this.
        /// <summary>
        /// Rotation in radians. It drives the inertia transformation in calculateProperties and the
        /// axis rotation in sketch. Serialization stores it under the key "Rotation".
        /// </summary>
        protected double angle_;
        /// <summary>
        /// Only Resolve reads this, as the name of the material to apply. The positional
        /// constructor keeps the default, while FromString and deserialization overwrite it.
        /// </summary>
        protected string materialName_ = "Steel";
        /// <summary>
        /// Offset of the element's origin in the parent section's Y/Z plane. It is added to the
        /// centre of gravity and to every transformed point.
        /// </summary>
        protected Point2YZ position_ = new Point2YZ(0, 0);
        
        /// <summary>
        /// None-specific constructor.
        /// </summary>
        public CroSec_Element()
        {
        }


        /// <summary>
        /// Initializes a new instance of the CroSec_Element class.
        /// </summary>
        public CroSec_Element(
            Point2YZ _position,
            CroSec_Beam _croSec,
            double _angle = 0,
            bool _embedded = false)
      : base(
            _croSec.family,  _croSec.name, _croSec.country_, _croSec.color, _croSec.material)
    
        {
            position_ = _position;
            croSec_ = _croSec;
            angle_ = _angle;
            embedded_ = _embedded;
            // Must run after croSec_ and angle_ are assigned, because calculateProperties reads
            // both and returns early while croSec_ is null.
            calculateProperties();
        }

        // deserializing constructor according to ISerializable specification
        protected CroSec_Element(SerializationInfo info, StreamingContext context) 
          : base(info, context)
        {
            // Keys must match those written in GetObjectData. The derived mechanical properties
            // are recomputed afterwards from the restored fields.
            croSec_ = (CroSec_Beam) info.GetValue("CroSec", typeof(CroSec_Beam));
            position_ = (Point2YZ) info.GetValue("Position", typeof(Point2YZ));
            angle_ = info.GetDouble("Rotation");
            embedded_ = info.GetBoolean("Embedded");
            materialName_ = info.GetString("MaterialName");
            calculateProperties();
        }

        // keeps you from forgetting to include base's members
        // see https://stackoverflow.com/questions/3413193/how-to-properly-serialize-derived-classes
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base fields are written first so that the base deserializing constructor finds them
            // in the same SerializationInfo.
            base.GetObjectData(info, context); // crucial to add the base member values to serialized object

            // add derived member values
            info.AddValue("CroSec", croSec_);
            info.AddValue("Position", Position);
            // Stored under "Rotation", the key the deserializing constructor reads back with
            // GetDouble.
            info.AddValue("Rotation", Angle);
            info.AddValue("Embedded", embedded_);
            info.AddValue("MaterialName", materialName_);
        }


        /// <summary>
        /// Double dispatch: each visitor receives this instance through its element-specific
        /// method, not a generic one.
        /// </summary>
        public override void accept(CroSecVisitor visitor) { visitor.VisitElement(this); }

        public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) => visitor.VisitElement(this);

        /// <summary>
        /// Null until the element is built with a section, deserialized, or resolved.
        /// </summary>
        public CroSec_Beam UnderlyingCroSec => croSec_;

        /// <summary>
        /// Returns false only when the name is missing or maps to a non-beam section, logging a
        /// message in both cases. A missing material only logs and still succeeds. Example: an
        /// element named HEB200 with materialName_ S355, whose section uses S235, gets a clone of
        /// HEB200 switched to S355.
        /// </summary>
        public bool Resolve(string parentCroSecName, Dictionary<string, CroSec> name2crosec, Dictionary<string, FemMaterial> name2material, MessageLogger logger)
        {
            // An already assigned section is kept, so repeated calls neither reload nor re-clone
            // it.
            if (IsResolved)
            {
                return true;
            }

            // The lookup uses this element's own name, which FromString fills from the first
            // field.
            if (!name2crosec.TryGetValue(name, out CroSec crosec))
            {
                logger.Add(string.Format(SynoRo.Properties.Resources.WhenComposing0CouldNotFindCrossSection1, parentCroSecName, name));
                return false;
            }

            if (!(crosec is CroSec_Beam beamCroSec))
            {
                logger.Add(string.Format(SynoRo.Properties.Resources.WhenComposing0CrossSection1IsNotABeamCrossSection, parentCroSecName, name));
                return false;
            }

            // When the materials already agree, the dictionary's instance is shared directly
            // without a copy.
            if (beamCroSec.material.name == materialName_)
            {
                croSec_ = beamCroSec;
                return true;
            }

            // With no matching material, the section's own material is used and the call still
            // counts as success.
            if (!name2material.TryGetValue(materialName_, out FemMaterial material))
            {
                logger.Add(string.Format(SynoRo.Properties.Resources.WhenComposing0CouldNotFindMaterial1UsingMaterialOfCrossSection2Instead,
                    parentCroSecName,
                    materialName_,
                    name));
                croSec_ = beamCroSec;
                return true;
            }

            // The clone keeps setMaterial from altering the instance that other users of
            // name2crosec share.
            beamCroSec = (CroSec_Beam)beamCroSec.Clone();
            beamCroSec.setMaterial(material);
            croSec_ = beamCroSec;
            return true;
        }

        public bool IsResolved => croSec_ != null;

        // ==================================
        // ------------- Fields -------------
        // ==================================

        public Point2YZ Position => position_;

        // rotation about positive local x_axis with respect to principal coordinate
        // does not include effect of AngleFromPrincipalToLocalCordinateSystem
        // in radian
        public double Angle => angle_;

        // rotation about positive local x_axis with respect to principal coordinate
        // does include effect of AngleFromPrincipalToLocalCordinateSystem
        // in radian
        public double AnglePriToLoc => angle_ + croSec_.AngleFromPrincipalToLocalCordinateSystem;

        // =====================================
        // ------------- CroSec... -------------
        // =====================================

        public override double zm => croSec_?.zm ?? 0;
        
        /// <summary>
        /// Precedence reads as embedded_ ? 0 : (croSec_?.exteriorPerimeter ?? 0), so an embedded or
        /// unresolved element adds no perimeter.
        /// </summary>
        public override double exteriorPerimeter => embedded_ ?
         0 : croSec_?.exteriorPerimeter ?? 0;

        /// <summary>
        /// An unresolved element yields an empty thin-walled section built from nulls.
        /// </summary>
        public override CroSec_ThinWalled AsCroSecThinWalled()
          => croSec_?.AsCroSecThinWalled()
            ?? new CroSec_ThinWalled(null, null);

        /// <summary>
        /// Like the other delegating getters, this returns 0 while no section is assigned.
        /// </summary>
        public override double getHeight()
          => croSec_?.getHeight() ?? 0;

        public override double maxWidth()
          => croSec_?.maxWidth() ?? 0;
        
        public override double Wplz => croSec_?.Wplz ?? 0;
        public override double Wply => croSec_?.Wply ?? 0;

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the wrapped section is cloned separately to
        /// keep the copies independent. This throws a NullReferenceException if croSec_ is null.
        /// </summary>
        public virtual CroSec Clone()
        {
            CroSec_Element croSec_element = (CroSec_Element)this.MemberwiseClone();
            croSec_element.croSec_ = (CroSec_Beam) this.croSec_.Clone();
            return croSec_element;
        }

        /// <summary>
        /// helper function for serialization activities
        /// </summary>
        public override string shape() => croSec_?.shape() ?? "";


        /// <summary>
        /// Draws the wrapped section in a local frame whose origin is shifted by Position and whose
        /// Y/Z axes are turned by Angle (not AnglePriToLoc).
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override void sketch(
          Mesh3 mesh,
          List<double> values,
          Point3 origin,
          Vector3[] axis,
          feb.CroSecStrain strainTen,
          feb.CroSecStrain strainCom,
          int nFaces,
          bool tensionValid = true,
          bool compressionValid = true)
        {
            if (croSec_ == null) return;
                
            // The x axis stays fixed. Y and Z are rotated about it by Angle.
            Vector3[] axis_sub =
            {
        axis[0],
        axis[1].Rotated(Angle, axis[0]),
        axis[2].Rotated(Angle, axis[0])
      };

            // Example: Position (0.1, 0.2) moves the origin by 0.1 along axis[1] and 0.2 along
            // axis[2].
            Point3 P_sub = origin + Position.Y * axis[1] + Position.Z * axis[2];

            croSec_.sketch(
              mesh, 
              values, 
              P_sub, 
              axis_sub, 
              strainTen, 
              strainCom, 
              nFaces,
              tensionValid,
              compressionValid);
        }

        /// <summary>
        /// Unresolved elements report no groups.
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<int> sketchGroupSizes(int nFaces)
          => croSec_?.sketchGroupSizes(nFaces) ?? new List<int>();

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<bool> sketchFlipFaceNormals()
          => croSec_?.sketchFlipFaceNormals() ?? new List<bool>();

        // helper functions for internal force and stiffness
        // transfer the element state due to global lateral displacement 
        // into local state in principal cordinate system
        protected Vector3 GetStateElementPri(Vector3 strainState)
        {
            // The elongation comes from the global state evaluated at the element's offset. The
            // curvatures are turned into the element's principal frame, so the wrapped section
            // sees its own local strain state.
            double elon = GetPointStrain(strainState, Position);
            // rotation about x of local coordinate
            Vector3 rate = strainState.RotatedAboutX(AnglePriToLoc);
            Vector3 state = new Vector3(
              elon,
              rate.Y,
              rate.Z);

            return state;
        }

        protected Point2YZ GetVertexPosition(Point2YZ p)
        {
            // Rotates by AnglePriToLoc, then translates by Position. Example: p (1, 0), angle π/2,
            // Position (2, 3) gives (2, 4).
            var cosAlph = Math.Cos(AnglePriToLoc);
            var sinAlph = Math.Sin(AnglePriToLoc);

            return new Point2YZ(p.Y * cosAlph - p.Z * sinAlph + Position.Y, p.Z * cosAlph + p.Y * sinAlph + Position.Z);
        }

        protected IEnumerable<Point2YZ> GetVertexPositions(IEnumerable<Point2YZ> p)
        {
            // Polygon, point and thin-walled sections hold their hull points in their principal axes,
            // the others in their local axes.
            var ang = croSec_ is CroSec_Polygon || croSec_ is CroSec_Points || croSec_ is CroSec_ThinWalled ? AnglePriToLoc : Angle;
            // Sine and cosine are taken once. The same rotation followed by translation is then
            // applied to every point.
            var sin = Math.Sin(ang);
            var cos = Math.Cos(ang);
            // Select is deferred, so the points are transformed only when the caller enumerates
            // the result.
            return p.Select(i=> new Point2YZ(i.Y * cos - i.Z * sin + Position.Y, i.Z * cos + i.Y * sin + Position.Z));
        }

        /// <summary>
        /// </summary>
        /// <returns>Returns the cross section's compression and tension stress as well as their locations.</returns>
        /// <param name="strainState">strainState[0] is compatible
        /// strain, strainState[1] and strainState[2] are curvatures.</param>
        public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
        {
            // The strain values come back unchanged from the wrapped section. Only their locations
            // are mapped back into the parent's coordinates.
            Vector3 localStrain = GetStateElementPri(strainState);
            // get max stress and its location respectively
            var strain = croSec_.GetMinMaxStrain(localStrain);
            var straincom = strain.strainCom;
            var straincomPosTran = GetVertexPosition(straincom.pos);
            var strainten = strain.strainTen;
            var strainTenPosTran = GetVertexPosition(strainten.pos);

            return (
                    (straincom.strain, straincomPosTran), 
                    (strainten.strain, strainTenPosTran));
        }
        
        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
        {
            Vector3 f = new Vector3();
            Matrix3x3sym stiff = new Matrix3x3sym();

            Vector3 localStrain = GetStateElementPri(strainState);
            // compute element internal force state
            var fstiff = croSec_.GetFIntStiff(localStrain);
            Vector3 localForce = fstiff.fAcl;
            Matrix3x3sym localStiff = fstiff.stiff;

            // The stiffness is carried back through the inherited GetStiffTrans, using the rotated
            // offset and the reverse angle.
            Point2YZ newPosition = Position.rotate(AnglePriToLoc);
            stiff += GetStiffTrans(localStiff, newPosition, -AnglePriToLoc);


            // correct internal force due to height offset of cross section
            // (resulting moment)
            Vector3 fTrans = localForce.RotatedAboutX(-AnglePriToLoc);
            // The axial force acting at the offset adds moments. Example: fTrans.X = 100 with
            // Position (0.1, 0.2) adds 20 to f.Y and subtracts 10 from f.Z.
            f += fTrans;
            f.Y += fTrans.X * Position.Z;
            f.Z -= fTrans.X * Position.Y;

            return (f, stiff);
        }

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(
            Vector3 strainState,
            double N,
            Vector2 ecc)
        {
            // Second order moment due to N and ym and zm
            // axial force partial derivative with y
            var intStiff = GetFIntStiff(strainState);
            var fAcl = intStiff.fAcl;
            var stiff = intStiff.stiff;
            
            // The eccentricity contributions from the inherited GetFIntStiffPartEcc are subtracted
            // from the first-order force and stiffness.
            var intStiffEcc = GetFIntStiffPartEcc(strainState, N, ecc);
            var fAclEcc = intStiffEcc.fAcl;
            var stiffEcc = intStiffEcc.stiff;

            fAcl -= fAclEcc;
            stiff -= stiffEcc;

            return (fAcl, stiff);
        }


        public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = new Vector2())
        {
            Vector3 f = new Vector3();
            Matrix3x3sym stiff = new Matrix3x3sym();
            // Makes the eccentricity relative to the wrapped section's centre of gravity. Example:
            // ecc.X 0.5 with centre Y 0.2 gives ymNew 0.3.
            var ymNew = ecc.X - croSec_.GetCenterOfGravityLocLoc.Y;
            var zmNew = ecc.Y - croSec_.GetCenterOfGravityLocLoc.Z;
            // compute element internal force state
            var fstiff = croSec_.GetInitialStiff(N, new Vector2(ymNew, zmNew));
            Vector3 localForce = fstiff.fAcl;
            Matrix3x3sym localStiff = fstiff.stiff;

            // correct internal force due to height offset of cross section
            // (resulting moment)
            f += localForce;
            // Unlike GetFIntStiff, this uses localForce without rotation and passes the unrotated
            // Position to GetStiffTrans.
            f.Y += localForce.X * Position.Z;
            f.Z -= localForce.X * Position.Y;

            stiff += GetStiffTrans(
              localStiff, 
              Position, 
              -AnglePriToLoc);

            return (f, stiff);
        }

        protected override System.Collections.Generic.IEnumerable<Point2YZ> GetHullPoints()
        {
            // Hull points of the wrapped section are placed into the parent frame. An unresolved
            // element contributes none.
            return GetVertexPositions(croSec_?.HullPoints ?? Enumerable.Empty<Point2YZ>());
        }

        public override void calculateProperties()
        {
            // Leaves all previously stored properties untouched while unresolved.
            if (croSec_ == null)
                return;

            mechanicalProperties_.A = croSec_.A;
            // The element's centroid is the wrapped section's centroid shifted by the offset.
            centerOfGravityLoc_ = croSec_.GetCenterOfGravityLocLoc + Position;

            double Iyy_init = croSec_.Iyy;
            double Izz_init = croSec_.Izz;
            double Iyz_init = croSec_.Iyz;
            double Ay_init = croSec_.Ay;
            double Az_init = croSec_.Az;

            // Rotates the second moments of area. Example: Angle π/2 swaps Iyy and Izz and negates
            // Iyz.
            if (Angle != 0)
            {
                double cosalph = Math.Cos(Angle);
                double sinalph = Math.Sin(Angle);

                // Koordinatentransformation
                double Iyy_new = Iyy_init * Math.Pow(cosalph, 2) +
                                Izz_init * Math.Pow(sinalph, 2) -
                                2 * Iyz_init * cosalph * sinalph;

                double Izz_new = Izz_init * Math.Pow(cosalph, 2) +
                                Iyy_init * Math.Pow(sinalph, 2) +
                                2 * Iyz_init * cosalph * sinalph;

                double Iyz_new = Iyz_init * (Math.Pow(cosalph, 2) - Math.Pow(sinalph, 2)) +
                                (Iyy_init - Izz_init) * cosalph * sinalph;

                // Satz von Steiner
                mechanicalProperties_.Iyy = Iyy_new + croSec_.A * Math.Pow(GetCenterOfGravityLocLoc.Z, 2);
                // Parallel-axis terms add A times the squared centroid offset. Example: A 10 and Z
                // 0.5 add 2.5 to Iyy.
                mechanicalProperties_.Izz = Izz_new + croSec_.A * Math.Pow(GetCenterOfGravityLocLoc.Y, 2);
                mechanicalProperties_.Iyz = Iyz_new + croSec_.A * GetCenterOfGravityLocLoc.Y * GetCenterOfGravityLocLoc.Z;

                // Ay and Az are turned by the angle like the components of a vector.
                mechanicalProperties_.Ay = Ay_init * cosalph + Az_init * sinalph;
                mechanicalProperties_.Az = -Ay_init * sinalph + Az_init * cosalph;
            }
            else
            {
                mechanicalProperties_.Iyy = Iyy_init + croSec_.A * Math.Pow(GetCenterOfGravityLocLoc.Z, 2);
                mechanicalProperties_.Izz = Izz_init + croSec_.A * Math.Pow(GetCenterOfGravityLocLoc.Y, 2);
                mechanicalProperties_.Iyz = Iyz_init + croSec_.A * GetCenterOfGravityLocLoc.Y * GetCenterOfGravityLocLoc.Z;

                mechanicalProperties_.Ay = Ay_init;
                mechanicalProperties_.Az = Az_init;
            }

            // Ipp and Wt are copied from the wrapped section regardless of Angle or Position.
            mechanicalProperties_.Ipp = croSec_.Ipp;

            mechanicalProperties_.Wely_z_pos = 0;  // hmm, das sollte hier eigentlich gar nicht berechnet werden
            mechanicalProperties_.Wely_z_neg = 0;
            mechanicalProperties_.Welz_y_pos = 0;
            mechanicalProperties_.Welz_y_neg = 0;

            mechanicalProperties_.Wt = croSec_.Wt;
        }

        /// <summary>
        /// Ignored, since the element's dimensions belong to the wrapped section.
        /// </summary>
        public override void modifyHeight(double v)
        {
            //no-op
        }

        public override double getThickness() => croSec_?.getThickness() ?? 0;
        
        public override void modifyThickness(double value)
        {
            //no-op
        }


        /// <summary>
        /// Fixed default identifier for this type, distinct from the one in CroSec_H.
        /// </summary>
        protected override Guid defaultGuid()
        {
            return new Guid("4A84170C-73E0-47DD-9BFF-9C31FAA9EF27");
        }

        /// <summary>
        /// Changes the wrapped instance in place and renews the GUID. Unresolved elements are
        /// skipped without renewal, and materialName_ is left unchanged.
        /// </summary>
        public virtual void setMaterial(FemMaterial material = null)
        {
            if (croSec_ == null)
                return;

            croSec_.setMaterial(material);

            renewGuid();
        }

        #region -------- IO I/O

        public static CroSec_Element FromString(string input)
        {
            // The input must split into exactly five items: section name, material name, position,
            // angle and embedded flag, in that order.
            var items = SplitBySeparatorOutsideOfBrackets('{', '}', '|', input).ToList();
            if (items.Count != 5)
                throw new Exception("CroSec_Element.FromString: input string must be of form 'cross section name|material name|offset|angle|embedded'.");

            var croSecName = items[0].Trim();
            var materialName = items[1].Trim();
            var position = Point2YZ.FromString(items[2].Trim());
            double angle;
            // The angle is parsed in radians with the invariant culture, so "0.5" means 0.5 rad
            // whatever the current locale.
            if (!double.TryParse(
                    items[3],
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out angle))
                throw new Exception($"CroSec_Element.FromString: could not parse angle, got '{items[3]}' as input.");

            bool embedded;
            // bool.TryParse accepts "true" or "false" in any letter case.
            if (!bool.TryParse(items[4], out embedded))
                throw new Exception($"CroSec_Element.FromString: could not parse embedded, got '{items[4]}' as input.");

            // Only names and placement are set. The result has no section, so its properties stay
            // uncomputed until Resolve assigns one.
            return new CroSec_Element()
            {
                name = croSecName,
                materialName_ = materialName,
                position_ = position,
                angle_ = angle,
                embedded_ = embedded
            };
        }

        /// <summary>
        /// Round-trip form for FromString: the angle is in radians and in the invariant culture's
        /// default formatting.
        /// </summary>
        public string ToStringWithInvariantUnit() => 
            $"({name}|{material.name}|{Position.ToStringWithInvariantUnit()}|{Angle.ToString(CultureInfo.InvariantCulture)}|{embedded_})";

        /// <summary>
        /// Display form: the angle is converted to the configured angle unit with four decimals,
        /// and the labels and commas mean FromString cannot parse it.
        /// </summary>
        public override string ToString()
        {
            var conv = UnitsConversionFactory.Conv().rad();
            return $"({name}, {material.name}, pos:{Position.ToString()}, angle:{conv.toUnit(Angle).ToString("F4", CultureInfo.InvariantCulture)}{conv.unitB}, embedded: {embedded_})";
        }

        #endregion
    }
}
