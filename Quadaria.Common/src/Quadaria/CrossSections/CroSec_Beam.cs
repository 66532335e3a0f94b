/*
 * Abstract base for beam cross sections: one mechanical-properties object holds the section
 * constants (areas, second moments, section moduli, torsion and warping values), alongside
 * shear-centre and gravity offsets, three alpha factors, a production kind and one material.
 * Single-property setters go through SetMechanicalProperty or call renewGuid, so each edit marks
 * the section as changed; the props setter writes fields directly and renews once at the end.
 * Subclasses supply the hull outline, section-force and stiffness evaluation, visitor dispatch and
 * thin-walled conversion. This class adds eccentric-axial-force terms, a stiffness transformation,
 * simple stress estimates, mesh helpers for strain display and conversion to a feb beam section.
 * State is saved through ISerializable keys, binary streams and table rows, and each reader must
 * match its writer's names or order.
 */
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.CrossSections
{
	[Serializable]
	[DataContract]
	public abstract class CroSec_Beam : CroSec
	{
		/// <summary>
		/// Members take the integer values 0 to 4 in declaration order, and the binary and table
		/// formats store those integers.
		/// </summary>
		[Serializable]
		[DataContract]
		public enum Production { [EnumMember] cold_formed, [EnumMember] hot_finished, [EnumMember] welded, [EnumMember] rolled, [EnumMember] undefined }

		/// <summary>
		/// Each section owns its own instance: Clone deep-copies it, so edits to a clone's
		/// constants never reach the original.
		/// </summary>
		[DataMember] protected CroSec_Beam_MechanicalProperties mechanicalProperties_ = new CroSec_Beam_MechanicalProperties();

		[DataMember] protected double Zg;
		[DataMember] protected double Zs_;             // Position of shear center
		/// <summary>
		/// Lazily built by HullPoints and not a data member, so it is rebuilt after loading;
		/// MemberwiseClone in Clone copies the cached reference.
		/// </summary>
		protected IEnumerable<Point2YZ> _hullpoints = null;

		[DataMember] protected double AlphaLt = 0.76;
		[DataMember] protected double AlphaY = 0.34;
		[DataMember] protected double AlphaZ = 0.34;

		[DataMember] private CroSec_Beam.Production product_ = CroSec_Beam.Production.welded;

		protected double rotationAngle_;
		protected double rotationCos_;
		protected double rotationSin_;
		protected Point2YZ centerOfGravityLoc_ = Point2YZ.Default;

		[DataMember] protected FemMaterial material_;

		/// <summary>
		/// True once the production kind was set through the product setter, a table row or a
		/// stream that stored true.
		/// </summary>
		[DataMember] private bool productUserDefined_;
		
		protected CroSec_Beam() { }
		protected CroSec_Beam(string family, string name, string country, Color? color, FemMaterial material)
		  : base(family, name, country, color) { setMaterial(material); }

		// serialization
		protected CroSec_Beam(SerializationInfo info, StreamingContext context)
		  : base(info, context)
		{
			// Keys read here must match the names written in GetObjectData.
			material_ = (FemMaterial)info.GetValue("Material", typeof(FemMaterial));
			mechanicalProperties_ = (CroSec_Beam_MechanicalProperties)info.GetValue("MechanicalProperties", typeof(CroSec_Beam_MechanicalProperties));
			Zs_ = (double)info.GetValue("Zs", typeof(double));
			Zg = (double)info.GetValue("Zg", typeof(double));
			AlphaY = (double)info.GetValue("AlphaY", typeof(double));
			AlphaZ = (double)info.GetValue("AlphaZ", typeof(double));
			AlphaLt = (double)info.GetValue("AlphaLt", typeof(double));

			product_ = (CroSec_Beam.Production)info.GetValue("Production", typeof(CroSec_Beam.Production));
			productUserDefined_ = (bool)info.GetValue("ProductionUserDefined", typeof(bool));
		}

		public override string materialName => material_.name;
		public override FemMaterial material => material_;
		/// <summary>
		/// A beam section has exactly one material, so the sequence yields one item.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<FemMaterial> Materials { get { yield return material_; } }

		public virtual double iy => mechanicalProperties_.iy;
		public virtual double iz => mechanicalProperties_.iz;
		public double Zs => Zs_;
		public override double zs => Zs_;
		public double AngleFromPrincipalToLocalCordinateSystem => mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;

		public IEnumerable<Point2YZ> HullPoints
		{
			get
			{
				// The first call computes the outline through the subclass and caches it; later
				// calls return the cached sequence.
				if (_hullpoints != null) return _hullpoints;
				_hullpoints = GetHullPoints();
				return _hullpoints;
			}
		}

		protected CroSec_Beam_MechanicalProperties MechanicalProperties => mechanicalProperties_;
		internal CroSec_Beam_MechanicalProperties MechanicalProperties_ForTests => mechanicalProperties_;

		protected CroSec_Beam_MechanicalProperties SetMechanicalProperty
		{
			// The getter itself calls renewGuid, so any property write through it marks the
			// section as changed, while reads go through MechanicalProperties, which does not.
			get { renewGuid(); return mechanicalProperties_; }
		}

		public virtual double A
		{
			get { return MechanicalProperties.A; }
			set { SetMechanicalProperty.A = value; }
		}

		public virtual double Ay
		{
			get { return MechanicalProperties.Ay; }
			set { SetMechanicalProperty.Ay = value; }
		}

		public virtual double Az
		{
			get { return MechanicalProperties.Az; }
			set { SetMechanicalProperty.Az = value; }
		}

		public virtual double Iyy
		{
			get { return MechanicalProperties.Iyy; }
			set { SetMechanicalProperty.Iyy = value; }
		}

		public virtual double Wely_z_neg
		{
			get { return MechanicalProperties.Wely_z_neg; }
			set { SetMechanicalProperty.Wely_z_neg = value; }
		}

		public virtual double Wely_z_pos
		{
			get { return MechanicalProperties.Wely_z_pos; }
			set { SetMechanicalProperty.Wely_z_pos = value; }
		}

		public virtual double Wply
		{
			get { return MechanicalProperties.Wply; }
			set { SetMechanicalProperty.Wply = value; }
		}

		public virtual double Izz
		{
			get { return MechanicalProperties.Izz; }
			set { SetMechanicalProperty.Izz = value; }
		}

		public virtual double Iyz
		{
			get { return MechanicalProperties.Iyz; }
			set { SetMechanicalProperty.Iyz = value; }
		}

		public virtual double Welz_y_neg
		{
			get { return MechanicalProperties.Welz_y_neg; }
			set { SetMechanicalProperty.Welz_y_neg = value; }
		}

		public virtual double Welz_y_pos
		{
			get { return MechanicalProperties.Welz_y_pos; }
			set { SetMechanicalProperty.Welz_y_pos = value; }
		}

		public virtual double Wplz
		{
			get { return MechanicalProperties.Wplz; }
			set { SetMechanicalProperty.Wplz = value; }
		}
		public virtual double Sy
		{
			get { return MechanicalProperties.Sy; }
			set { SetMechanicalProperty.Sy = value; }
		}
		public virtual double Sz
		{
			get { return MechanicalProperties.Sz; }
			set { SetMechanicalProperty.Sz = value; }
		}

		public virtual double za
		{
			get { return MechanicalProperties.za; }
			set { SetMechanicalProperty.za = value; }
		}

		public virtual double Ipp
		{
			get { return MechanicalProperties.Ipp; }
			set { SetMechanicalProperty.Ipp = value; }
		}
		public virtual double Cw
		{
			get { return MechanicalProperties.Cw; }
			set { SetMechanicalProperty.Cw = value; }
		}
		public virtual double Wt
		{
			get { return MechanicalProperties.Wt; }
			set { SetMechanicalProperty.Wt = value; }
		}
		public override Point2YZ GetCenterOfGravityLocLoc {
			get { return centerOfGravityLoc_; }
		}

		public virtual double zg
		{
			get { return Zg; }
			set { Zg = value; renewGuid(); }
		}

		public virtual double alpha_y
		{
			get { return AlphaY; }
			set { AlphaY = value; renewGuid(); }
		}

		public virtual double alpha_z
		{
			get { return AlphaZ; }
			set { AlphaZ = value; renewGuid(); }
		}

		public virtual double alpha_lt
		{
			get { return AlphaLt; }
			set { AlphaLt = value; renewGuid(); }
		}

		public CroSec_Beam.Production product
		{
			get { return product_; }
			set { product_ = value; productUserDefined_ = true; renewGuid(); }
		}


		/// <summary>
		/// The two principal second moments are read-only here; no setter in this class changes
		/// them directly.
		/// </summary>
		public virtual double I1
		{
			get { return mechanicalProperties_.I1; }
		}

		public virtual double I2
		{
			get { return mechanicalProperties_.I2; }
		}

		public bool productUserDefined => productUserDefined_;

		public override CroSec Clone()
		{
			// MemberwiseClone is shallow: the material and cached hull points stay shared, so only
			// the mechanical properties are copied separately.
			CroSec_Beam retval = (CroSec_Beam)MemberwiseClone();
			retval.mechanicalProperties_ = mechanicalProperties_.Clone();
			return retval;
		}

		protected abstract IEnumerable<Point2YZ> GetHullPoints();
		public abstract (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState);
		public abstract (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc);
		public abstract (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = default);
		public abstract TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor);

		/// <summary>
		/// Linear strain plane: axial strain plus curvature about y times z minus curvature about z
		/// times y. For example, eps 0.001, kapaY 0.01 and z 0.1 give 0.002; the default point
		/// returns the axial strain alone.
		/// </summary>
		public static double GetPointStrain(Vector3 strainState, Point2YZ point = default)
		{
			return strainState.croSecEpsX + strainState.croSecKapaY * point.Z - strainState.croSecKapaZ * point.Y;
		}
		/// <summary>
		/// Returns the lever-arm force term and its stiffness for an axial force N acting at
		/// distance e = |ecc| in the current curvature direction.
		/// </summary>
		public (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiffPartEcc(Vector3 strainState, double N = 0, Vector2 ecc = default)
		{
			double kL, kTh; // main bending
			Vector3 f = default;
			double e = ecc.Length();
			Matrix3x3sym stiff = default;
			// A near-zero axial force gives no contribution, so both results stay zero.
			if (Math.Abs(N) < 1e-10) return (f, stiff);

			if (Math.Abs(strainState.Y) + Math.Abs(strainState.Z) > 1e-10)
			{
				// A nonzero curvature sets the direction (kL, kTh).
				kL = strainState.Y; kTh = strainState.Z;
			}
			else
			{
				// With no curvature, the direction falls back to the eccentricity turned by 90
				// degrees, and its sign follows N.
				kL = ecc.Y * Math.Sign(N); kTh = -ecc.X * Math.Sign(N);
			}

			double kL2 = kL * kL, kTh2 = kTh * kTh;
			double kLan = kTh2 + kL2;
			if (kLan == 0) return (new Vector3(0, GetCenterOfGravityLocLoc.Y, GetCenterOfGravityLocLoc.Z), stiff);
			// kLan becomes |k|^-3. For example, kL 3 and kTh 4 give 25^-1.5 = 1/125.
			kLan = Math.Pow(kLan, -1.5);

			// The three entries are N·e times the derivative of the unit vector (kL, kTh)/|k|.
			// With kL 3 and kTh 4 they are 16/125, -12/125 and 9/125 of N·e.
			stiff.M11 = kTh2 * kLan * N * e;
			stiff.M12 = -kTh * kL * kLan * N * e;
			stiff.M22 = kL2 * kLan * N * e;

			var dirEcc = new Vector3(0, kL, kTh);
			// The force vector is the eccentricity of length e in the curvature direction, shifted
			// by the centre of gravity. Zero curvature with zero ecc returns earlier with only the
			// shift, so Unitized never sees a zero vector.
			f = Math.Abs(N) * dirEcc.Unitized * e + new Vector3(0, GetCenterOfGravityLocLoc.Y, GetCenterOfGravityLocLoc.Z);
			return (f, stiff);
		}

		/// <summary>
		/// Returns T·S1·Tᵀ, where T has rows (1,0,0), (z1,c,-s) and (-th1,s,c). This shifts the
		/// section by e1 and rotates it by alpha. Only the upper-triangle entries are set, and M00
		/// passes through unchanged.
		/// </summary>
		public Matrix3x3sym GetStiffTrans(Matrix3x3sym S1, Point2YZ e1, double alpha)
		{
			Matrix3x3sym res = default;
			double th1 = e1.Y, z1 = e1.Z;
			double c, s;
			c = Math.Cos(alpha);
			s = Math.Sin(alpha);
			double a, b1, e21Zs, e21Ys, e22Ys, e22Zc;
			// a and b1 are rows 1 and 2 of T times column 0 of S1; e21Ys and e22Ys are row 1 times
			// columns 1 and 2.
			a = z1 * S1.M00 + S1.M01 * c - S1.M02 * s;
			b1 = -th1 * S1.M00 + S1.M01 * s + S1.M02 * c;

			e21Zs = s * S1.M12; e21Ys = z1 * S1.M01 + S1.M11 * c - e21Zs;

			e22Zc = c * S1.M12; e22Ys = z1 * S1.M02 - S1.M22 * s + e22Zc;

			res.M00 = S1.M00;
			res.M01 = a;
			res.M02 = b1;
			res.M11 = z1 * (a) + c * e21Ys - s * e22Ys;
			res.M12 = -th1 * (a) + c * e22Ys + s * e21Ys;
			res.M22 = -th1 * b1 + c * (-th1 * S1.M02 + S1.M22 * c + e21Zs) + s * (-th1 * S1.M01 + S1.M11 * s + e22Zc);
			return res;
		}

		public override double?[] props
		{
			get
			{
				// The array length comes from nProps (20), and the slot order here is the layout
				// the setter expects.
				var values = new double?[nProps];
				int at = 0;
				values[at++] = zs;

				values[at++] = A;
				values[at++] = Ay;
				values[at++] = Az;
				values[at++] = Iyy;
				values[at++] = Wely_z_neg;
				values[at++] = Wely_z_pos;
				values[at++] = Wply;
				values[at++] = iy;
				values[at++] = Izz;
				values[at++] = Welz_y_neg;
				values[at++] = Wplz;
				values[at++] = iz;
				values[at++] = Iyz;
				values[at++] = Ipp;
				values[at++] = Wt;
				values[at++] = Cw;
				values[at++] = alpha_y;
				values[at++] = alpha_z;
				values[at++] = alpha_lt;

				return values;
			}
			set
			{
				// A null slot keeps the current value. The read-only radii of gyration iy and iz
				// in slots 8 and 12 are not written back.
				Zs_ = value[0] ?? zs;

				// beam_mechanical_properties
				mechanicalProperties_.A = value[1] ?? A;
				mechanicalProperties_.Ay = value[2] ?? Ay;
				mechanicalProperties_.Az = value[3] ?? Az;
				mechanicalProperties_.Iyy = value[4] ?? Iyy;
				// Negative-side moduli are stored as negative and positive-side moduli as
				// positive, whatever sign the input has; Stresses relies on this to get
				// opposite-signed fibre stresses.
				mechanicalProperties_.Wely_z_neg = -Math.Abs(value[5] ?? Wely_z_neg);
				mechanicalProperties_.Wely_z_pos = Math.Abs(value[6] ?? Wely_z_pos); 
				mechanicalProperties_.Wply = value[7] ?? Wply;
				mechanicalProperties_.Izz = value[9] ?? Izz;
				mechanicalProperties_.Welz_y_neg = -Math.Abs(value[10] ?? Welz_y_neg);
				mechanicalProperties_.Welz_y_pos = Math.Abs(value[10] ?? Welz_y_pos);
				mechanicalProperties_.Wplz = value[11] ?? Wplz;
				mechanicalProperties_.Iyz = value[13] ?? Iyz;
				mechanicalProperties_.Ipp = value[14] ?? Ipp;
				mechanicalProperties_.Wt = value[15] ?? Wt;
				mechanicalProperties_.Cw = value[16] ?? Cw;

				// beam_alpha
				AlphaY = value[17] ?? alpha_y;
				AlphaZ = value[18] ?? alpha_z;
				AlphaLt = value[19] ?? alpha_lt;
				// Fields are written directly above, so the section is marked changed once here.
				renewGuid();
			}
		}

		public override bool isPlausible
		{
			get
			{
				// double.Epsilon is the smallest positive double, so any zero or negative value
				// among these six fails.
				return mechanicalProperties_.A > double.Epsilon &&
				  mechanicalProperties_.Ay > double.Epsilon &&
				  mechanicalProperties_.Az > double.Epsilon &&
				  mechanicalProperties_.Iyy > double.Epsilon &&
				  mechanicalProperties_.Izz > double.Epsilon &&
				  mechanicalProperties_.Ipp > double.Epsilon;
			}
		}

		protected override int nProps => 20;

		public override void accept(CroSecVisitor visitor) { visitor.VisitCroSecBeam(this); }

		public CroSec_Beam ConvertTo(CroSec_Beam other)
		{
			// The result has the other section's shape and constants but keeps this section's
			// element assignment and eccentricity, and it gets a new guid.
			CroSec_Beam converted = (CroSec_Beam)other.Clone();
			converted.ElementIds = ElementIds;
			converted.eccent_ = eccent_;
			converted.has_eccent_ = has_eccent_;
			converted.renewGuid();
			return converted;
		}

		public abstract CroSec_ThinWalled AsCroSecThinWalled();

		public override bool crossSectionHasNoResistance(out string msg)
		{
			// Moduli are checked first, in the order listed, and only the first zero is named. For
			// example, with Wply and A both zero the message names Wply. The comparisons are
			// exact, so tiny nonzero values pass.
			msg = string.Empty;
			// moments
			if (Wely_z_neg == 0)
				msg = "Wely_neg";
			else if (Wely_z_pos == 0)
				msg = "Wely_pos";
			else if (Welz_y_neg == 0)
				msg = "Welz_neg";
			else if (Welz_y_pos == 0)
				msg = "Welz_pos";
			else if (Wply == 0)
				msg = "Wply";
			else if (Wplz == 0)
				msg = "Wplz";
			else if (Wt == 0)
				msg = "Wt";

			if (msg != string.Empty)
			{
				msg = $"Beam cross section {family}/{name}: has no resistance moment {msg}.";
				return true;
			}

			// area
			if (A == 0)
				msg = "A";
			else if (Ay == 0)
				msg = "Ay";
			else if (Az == 0)
				msg = "Az";

			// Areas are checked only when every modulus is nonzero.
			if (msg != string.Empty)
			{
				msg = $"Beam cross section {family}/{name}: has no resistance area {msg}.";
				return true;
			}

			return false;
		}

		public override void enlistAllMaterials(Dictionary<FemMaterial, int> mat_guid2ind, List<FemMaterial> materials) {
			try
			{
				// enlistMaterial may return a different instance, which then replaces this
				// section's material. A failure is rethrown with the section name prefixed.
				material_ = enlistMaterial(material_, mat_guid2ind, materials);
			}
			catch (Exception e)
			{
				throw new Exception("Cross section '" + name + "': " + e.Message);
			}
		}

		public override feb.ElementCroSec febCroSec(System.Collections.Generic.IEnumerable<feb.Material> materials) {
			double z1 = 1;
			double z2 = 1;

			// Only the first material is used; First throws on an empty sequence. z1, z2 and the
			// zero argument are fixed constants here.
			feb.Beam3DCroSec bcro =  new feb.Beam3DCroSec(materials.First(),A,Iyy,Izz,
			  Iyz,Ipp,z1,z2,0,Ay,Az,Cw);
			// The eccentricity is passed on only when the section has one.
			if (hasEccent) 
				bcro.eccentricity(new feb.Vec3d(eccent_.X,eccent_.Y,eccent_.Z));
			return bcro;
		}

		public override System.Collections.Generic.IEnumerable<feb.ElementCroSec> febCroSecs(Quadaria.Models.Model model, feb.Model febmodel, int family_id) {
			// The model's material index maps this section's material to the matching feb
			// material, and the model yields a single section tagged with the family index.
			feb.ElementCroSec cs = febCroSec(new List<feb.Material> { febmodel.material(model.material_ind(material)) });
			cs.setFamilyIndex(family_id);
			yield return cs;
		}

		public bool isStrongerThan(CroSec_Beam other)
		{
			// Each listed constant must be at least as large as the other's, so equal sections
			// count as stronger; section moduli are not compared.
			if (A < other.A) return false;
			if (Ay < other.Ay) return false;
			if (Az < other.Az) return false;
			if (Iyy < other.Iyy) return false;
			if (Izz < other.Izz) return false;
			if (Ipp < other.Ipp) return false;
			if (Cw < other.Cw) return false;

			return true;
		}

		public override void setMaterial(FemMaterial material = null)
		{
			// A null material falls back to the default steel, so material_ is never left null by
			// this method.
			if (material == null)
				material = Material_Default.Instance().steel;
			renewGuid();
			material_ = material;
		}

		public struct BeamStresses
		{
			public double sigMin;
			public double sigMax;
			public double tauMax;

			public BeamStresses(double sigMin,
								double sigMax,
								double tauMax)
			{
				this.sigMin = sigMin;
				this.sigMax = sigMax;
				this.tauMax = tauMax;
			}
		}

		public struct BeamStressesDetailed
		{
			public double sigUfLeft;    // left upper flange
			public double sigUfMiddle;  // middle upper flange
			public double sigUfRight;   // right upper flange
			public double sigWebU;      // upper web
			public double sigWebL;      // lower web
			public double sigLfLeft;    // left lower flange
			public double sigLfMiddle;  // middle lower flange
			public double sigLfRight;   // right lower flange

			public BeamStressesDetailed(double sigUfLeft,
										double sigUfMiddle,
										double sigUfRight,
										double sigWebU,
										double sigWebL,
										double sigLfLeft,
										double sigLfMiddle,
										double sigLfRight)
			{
				this.sigUfLeft = sigUfLeft;
				this.sigUfMiddle = sigUfMiddle;
				this.sigUfRight = sigUfRight;

				this.sigWebU = sigWebU;
				this.sigWebL = sigWebL;

				this.sigLfLeft = sigLfLeft;
				this.sigLfMiddle = sigLfMiddle;
				this.sigLfRight = sigLfRight;
			}
		}

		// writing/reading in/from text data files.
		public override string readFromTableRow(CroSecTableRow crosec_table_row)
		{
			// Codes 0 to 3 map to the first four production kinds; any other code gives undefined.
			switch (crosec_table_row.product)
			{
				case 0: product = CroSec_Beam.Production.cold_formed; break;
				case 1: product = CroSec_Beam.Production.hot_finished; break;
				case 2: product = CroSec_Beam.Production.welded; break;
				case 3: product = CroSec_Beam.Production.rolled; break;
				default: product = CroSec_Beam.Production.undefined; break;
			};
			productUserDefined_ = true;
			return base.readFromTableRow(crosec_table_row);
		}

		public override void writeToTableRow(CroSecTableRow crosec_table_row)
		{
			base.writeToTableRow(crosec_table_row);

			// Casting the enum back writes 0 to 3 for the defined kinds and 4 for undefined, which
			// readFromTableRow maps back to undefined through its default case.
			crosec_table_row.product = (int)product;
		}

		// saving/loading models
		public override void read(System.IO.BinaryReader reader)
		{
			// Fields are read in the same order write stores them: base data, then the production
			// integer, then the user-defined flag.
			base.read(reader);

			product_ = (CroSec_Beam.Production)reader.ReadInt32();
			productUserDefined_ = reader.ReadBoolean();
		}

		// saving/loading models
		public override void write(System.IO.BinaryWriter writer)
		{
			base.write(writer);

			writer.Write((int)product_);
			writer.Write(productUserDefined_);
		}

		// serialization
		public override void GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			// The key names must match those read by the serialization constructor.
			base.GetObjectData(info, context);

			info.AddValue("Material", material_);
			info.AddValue("MechanicalProperties", mechanicalProperties_);
			info.AddValue("Zs", Zs_);
			info.AddValue("Zg", Zg);

			info.AddValue("AlphaY", AlphaY);
			info.AddValue("AlphaZ", AlphaZ);
			info.AddValue("AlphaLt", AlphaLt);

			info.AddValue("Production", product_);
			info.AddValue("ProductionUserDefined", productUserDefined_);
		}

		// calculate W_plastic_y and W_plastic_z via the state calculation
		// as rectangular stress distribution.
		protected virtual void CalcWplyWplz(int maxIter = 20,
		  double accuracy = 0.0000000001)
		{
			// foverc is (height + max width) times area, used as the load component passed to the
			// state calculation.
			double foverc = (getHeight() + maxWidth()) * A;
			// A clone gets the plastic material so this section's own material stays unchanged;
			// the clone's results are written into this section's properties.
			var crosecViaState = (CroSec_Beam)Clone();
			crosecViaState.setMaterial(FemMaterial_NonLin1D.FemMaterialForPlasticResistanceMoment());

			int iter;
			var beamState = Algorithms.BeamStateCalculation.ArcLengthMaterialStrain(
			  crosecViaState, new Vector3(0, foverc, 0), maxIter, accuracy, out iter);
			// Only the magnitude of the resulting moment is kept, once per axis, and the iteration
			// count is discarded. No renewGuid is called here.
			mechanicalProperties_.Wply = Math.Abs(beamState.My);

			beamState =
				Algorithms.BeamStateCalculation.ArcLengthMaterialStrain(
			  crosecViaState, new Vector3(0, 0, foverc), maxIter, accuracy, out iter);
			mechanicalProperties_.Wplz = Math.Abs(beamState.Mz);
		}

		public static void duplicateMeshPoint(Mesh3 mesh, List<double> values)
		{
			// When values is not empty, the last value is repeated so the value list stays aligned
			// with the duplicated vertex.
			mesh.DuplicateVertex();
			if ((values != null) && (values.Count > 0))
				values.Add(values.Last());
		}

		public static void duplicateMeshPoint(int ind, Mesh3 mesh, List<double> values)
		{
			// The value at ind is copied only when the list has an entry at that index.
			mesh.DuplicateVertex(ind);
			if ((values != null) && (values.Count > ind))
				values?.Add(values[ind]);
		}

		public static void addMeshPoint(double y, double z, Mesh3 mesh, List<double> values,
		  Point3 origin, Vector3[] axis, feb.CroSecStrain strainTen, feb.CroSecStrain strainCom,
		  bool tensionValid, bool compressionValid)
		{
			// The vertex is origin + y·axis[1] + z·axis[2]; axis[0] is not used.
			Point3 p = origin;
			p.Add(y * axis[1]);
			p.Add(z * axis[2]);
			mesh.AddVertex(p);

			// Without a value list or both strain states, only the vertex is added.
			if ((values == null) || (strainTen == null) || (strainCom == null))
				return;

			// The tension state decides the side: a positive strain records the tension strain, or
			// 999 when tension is not valid; otherwise it records the compression state's strain,
			// or -999 when compression is not valid.
			double strain = strainTen.strainAt(y, z);
			if (strain > 0.0)
				if (tensionValid)
					values.Add(strain);
				else
					values.Add(999.0);
			else
			if (compressionValid)
				values.Add(strainCom.strainAt(y, z));
			else
				values.Add(-999.0);
		}

		public virtual BeamStresses Stresses(Vector3 N, Vector3 M)
		{
			// Dividing by both moduli of opposite sign gives the stresses at the two extreme
			// fibres. For example, My 50 with moduli -100 and 100 gives -0.5 and 0.5.
			double s1MyNeg = M.Y / Wely_z_neg;
			double s1MyPos = M.Y / Wely_z_pos;
			double s1MyMin = Math.Min(s1MyNeg, s1MyPos);
			double s1MyMax = Math.Max(s1MyNeg, s1MyPos);
			double s1MzNeg = M.Z / Welz_y_neg;
			double s1MzPos = M.Z / Welz_y_pos;
			double s1MzMin = Math.Min(s1MzNeg, s1MzPos);
			double s1MzMax = Math.Max(s1MzNeg, s1MzPos);

			// Adding the extremes of both axes gives the worst corner. With N.X 10 and A 20, sigN
			// is 0.5, so the example above yields sigMin 0 and sigMax 1.
			double s1M2m = s1MyMax + s1MzMax;
			double s1M1m = s1MyMin + s1MzMin;

			double sigN = N.X / A;
			// Torsional shear is added to the shear from each force component, and the larger sum
			// is reported.
			double tauM = Math.Abs(M.X / Wt);
			double tauMy = Math.Abs(N.Y / Ay) + tauM;
			double tauMz = Math.Abs(N.Z / Az) + tauM;
			double tauMax = Math.Max(tauMy, tauMz);
			return new BeamStresses(sigN + s1M1m, sigN + s1M2m, tauMax);
		}

		public virtual BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
		{
			double sigN = N.X / A;
			// The upper flange uses the positive y-bending modulus and the lower flange the
			// negative one; the left side uses the negative z-bending modulus and the right side
			// the positive one. Middle points carry no z-bending term.
			double sUfLeft = sigN + M.Y / Wely_z_pos + M.Z / Welz_y_neg;
			double sUfMiddle = sigN + M.Y / Wely_z_pos;
			double sUfRight = sigN + M.Y / Wely_z_pos + M.Z / Welz_y_pos;
			double sLfLeft = sigN + M.Y / Wely_z_neg + M.Z / Welz_y_neg;
			double sLfMiddle = sigN + M.Y / Wely_z_neg;
			double sLfRight = sigN + M.Y / Wely_z_neg + M.Z / Welz_y_pos;
			// Web values equal the flange middle values on the same side.
			double sWebU = sUfMiddle;
			double sWebL = sLfMiddle;

			return new BeamStressesDetailed(sUfLeft, sUfMiddle, sUfRight,
											sWebU, sWebL,
											sLfLeft, sLfMiddle, sLfRight);
		}



		protected Point2YZ priToLoc(Point2YZ p)
		{
			// rotationSin_ and rotationCos_ are the sine and cosine of the rotation. priToLoc and locToPri
			// are inverses because only the sign of the angle differs.
			return p.rotate(-rotationSin_, rotationCos_);
		}

		protected Point2YZ locToPri(Point2YZ p)
		{
			// Uses the positive sine, undoing priToLoc.
			return p.rotate(rotationSin_, rotationCos_);
		}
	}
}
