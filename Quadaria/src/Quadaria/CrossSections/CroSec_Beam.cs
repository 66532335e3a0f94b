using System;
using System.Collections.Generic;
using Quadaria.Elements;
using feb;
using System.Runtime.Serialization;
using Quadaria.GUI;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
	/// <summary>
	/// data container for member variables that specify the mechanical
	/// behaviour of a beam cross-section: Moment of inertia, section modules
	/// and others
	/// </summary>
	[Serializable]
	[DataContract]
	public abstract class CroSec_Beam : CroSec
	{
		[Serializable]
		[DataContract]
		public enum Production
		{
			[EnumMember]
			cold_formed,
			[EnumMember]
			hot_finished,
			[EnumMember]
			welded,
			[EnumMember]
			rolled,
			[EnumMember]
			undefined
		};
		/// <summary>
		/// Flag for to define the used rolling process at time rolling of steel structures.
		/// </summary>
		[DataMember]
		public Production product = Production.welded;

		[DataMember]
		protected double A_ = 0;
		[DataMember]
		protected double Ay_ = 0;
		[DataMember]
		protected double Az_ = 0;
		[DataMember]
		protected double Iyy_ = 0;
		[DataMember]
		protected double Wely_z_neg_ = 0;
		[DataMember]
		protected double Wely_z_pos_ = 0;
		[DataMember]
		protected double Wply_ = 0;
		[DataMember]
		public double iy = 0;
		[DataMember]
		protected double Izz_ = 0;
		[DataMember]
		protected double Welz_y_neg_ = 0;
		[DataMember]
		protected double Welz_y_pos_ = 0;
		[DataMember]
		protected double Wplz_ = 0;
		[DataMember]
		public double iz = 0;
		[DataMember]
		protected double Ipp_ = 0;
		[DataMember]
		public double Cw = 0;
		[DataMember]
		protected double Wt_ = 0;
		[DataMember]
		protected double _zs = 0;

		[DataMember]
		protected double alpha_y_ = 0.34;
		[DataMember]
		protected double alpha_z_ = 0.34;
		[DataMember]
		protected double alpha_lt_ = 0.76;
		public virtual double A
		{
			get
			{
				return A_;
			}
			set { A_ = value; }
		}
		public virtual double Ay
		{
			get
			{
				return Ay_;
			}
			set { Ay_ = value; }
		}
		public virtual double Az
		{
			get
			{
				return Az_;
			}
			set { Az_ = value; }
		}
		public virtual double Iyy
		{
			get
			{
				return Iyy_;
			}
			set { Iyy_ = value; }
		}
		/// <summary>
		/// Extreme fibre elastic section modulus for bending about local y-axis
		/// if bottom fibres are under negative strain.
		/// </summary>
		public virtual double Wely_z_neg
		{
			get { return Wely_z_neg_; }
			set { Wely_z_neg_ = value; }
		}
		/// <summary>
		/// Extreme fibre elastic section modulus for bending about local y-axis
		/// if top fibres are under positive strain.
		/// </summary>
		public virtual double Wely_z_pos
		{
			get { return Wely_z_pos_; }
			set { Wely_z_pos_ = value; }
		}
		public virtual double Wply
		{
			get { return Wply_; }
			set { Wply_ = value; }
		}
		public virtual double Izz
		{
			get
			{
				return Izz_;
			}
			set { Izz_ = value; }
		}
		/// <summary>
		/// Extreme fibre elastic section modulus for bending about local z-axis
		/// if right fibre is under negative strain.
		/// </summary>
		public virtual double Welz_y_neg
		{
			get { return Welz_y_neg_; }
			set { Welz_y_neg_ = value; }
		}
		/// <summary>
		/// Extreme fibre elastic section modulus for bending about local z-axis
		/// if left fibre is under positive strain.
		/// </summary>
		public virtual double Welz_y_pos
		{
			get { return Welz_y_pos_; }
			set { Welz_y_pos_ = value; }
		}
		public virtual double Wplz
		{
			get { return Wplz_; }
			set { Wplz_ = value; }
		}
		public virtual double Ipp
		{
			get
			{
				return Ipp_;
			}
			set { Ipp_ = value; }
		}
		public virtual double Wt
		{
			get
			{
				return Wt_;
			}
			set { Wt_ = value; }
		}
		public virtual double alpha_y
		{
			get { return alpha_y_; }
			set { alpha_y_ = value; }
		}
		public virtual double alpha_z
		{
			get { return alpha_z_; }
			set { alpha_z_ = value; }
		}
		public virtual double alpha_lt
		{
			get { return alpha_lt_; }
			set { alpha_lt_ = value; }
		}

		/// <summary>
		/// The setter reads entries back by position, so this array order is the contract between
		/// the two. A null entry in the setter keeps the current value.
		/// </summary>
		public override double?[] props
		{
			get
			{
				return (new double?[] {
					zs,A,Ay,Az,
					Iyy,Wely_z_neg,Wely_z_pos,Wply,iy,
					Izz,Welz_y_neg,Wplz,iz,
					Ipp,Wt,Cw,
					alpha_y,alpha_z,alpha_lt});
			}
			set
			{
				// The backing field is written because zs only has a getter.
				_zs = value[0] ?? zs;
				A = value[1] ?? A;
				Ay = value[2] ?? Ay;
				Az = value[3] ?? Az;
				Iyy = value[4] ?? Iyy;
				Wely_z_neg = value[5] ?? Wely_z_neg;
				Wely_z_pos = value[6] ?? Wely_z_pos;
				Wply = value[7] ?? Wply;
				iy = value[8] ?? iy;
				Izz = value[9] ?? Izz;
				Welz_y_neg = value[10] ?? Welz_y_neg;
				Welz_y_pos = value[10] ?? Welz_y_pos;
				Wplz = value[11] ?? Wplz;
				iz = value[12] ?? iz;
				Ipp = value[13] ?? Ipp;
				Wt = value[14] ?? Wt;
				Cw = value[15] ?? Cw;
				alpha_y = value[16] ?? alpha_y;
				alpha_z = value[17] ?? alpha_z;
				alpha_lt = value[18] ?? alpha_lt;
			}
		}

		public CroSec_Beam() { }
		public CroSec_Beam(string _family, string _name, string _country)
			: base(_family, _name, _country)
		{ }

		public override void accept(CroSecVisitor visitor)
		{
			visitor.VisitCroSecBeam(this);
		}

		/// <summary>
		/// Returns true only if this section is at least as large in every compared value, so two
		/// equal sections are each stronger than the other. iy, iz and the alpha factors are not
		/// compared.
		/// </summary>
		public bool isStrongerThan(CroSec_Beam other)
		{
			if (this.A < other.A) { return false; }
			if (this.Ay < other.Ay) { return false; }
			if (this.Az < other.Az) { return false; }
			if (this.Iyy < other.Iyy) { return false; }
			if (this.Wely_z_neg < other.Wely_z_neg) { return false; }
			if (this.Wely_z_pos < other.Wely_z_pos) { return false; }
			if (this.Wply < other.Wply) { return false; }
			if (this.Izz < other.Izz) { return false; }
			if (this.Welz_y_neg < other.Welz_y_neg) { return false; }
			if (this.Welz_y_pos < other.Welz_y_pos) { return false; }
			if (this.Wplz < other.Wplz) { return false; }
			if (this.Ipp < other.Ipp) { return false; }
			if (this.Cw < other.Cw) { return false; }
			if (this.Wt < other.Wt) { return false; }
			return true;
		}
		/// <summary>
		/// Returns a copy of the other cross section that takes over the element
		/// identifiers and the eccentricity of this cross section.
		/// </summary>
		/// <param name="other">cross section whose values are copied</param>
		/// <returns>copy of the other cross section</returns>
		public CroSec_Beam ConvertTo(CroSec_Beam other)
		{
			// The clone keeps the section values of other but takes the element identifiers and
			// eccentricity of this section.
			CroSec_Beam bthis = (CroSec_Beam)other.Clone();
			bthis.elem_ids_ = this.elem_ids_;
			bthis.eccent_= this.eccent_;
			bthis.has_eccent_ = this.has_eccent_;
			return bthis;
		}
		public void calculate_iy_iz()
		{
			// When A is zero, iy and iz keep their previous values instead of dividing by zero.
			// For example, Iyy = 800 and A = 8 give iy = 10.
			if (A != 0)
			{
				this.iy = Math.Sqrt(Iyy / A);
				this.iz = Math.Sqrt(Izz / A);
			}
		}
		public override String readFromTableRow(CroSecTableRow crosec_table_row)
		{
			// Table codes 0 to 3 map to the first four enum members, and any other code gives
			// undefined. writeToTableRow stores the enum's integer value, so undefined is written
			// back as 4.
			if (crosec_table_row.product == 0)
				this.product = CroSec_Beam.Production.cold_formed;
			else if (crosec_table_row.product == 1)
				this.product = CroSec_Beam.Production.hot_finished;
			else if (crosec_table_row.product == 2)
				this.product = CroSec_Beam.Production.welded;
			else if (crosec_table_row.product == 3)
				this.product = CroSec_Beam.Production.rolled;
			else
				this.product = CroSec_Beam.Production.undefined;
			return base.readFromTableRow(crosec_table_row);
		}
		public override void writeToTableRow(CroSecTableRow crosec_table_row)
		{
			base.writeToTableRow(crosec_table_row);
			crosec_table_row.product = (int)product;
		}
		/// <summary>
		/// Returns the z coordinate of the shear center. (Beams to be loaded by dead weight.)
		/// </summary>
		public override double zs
		{
			get
			{
				return _zs;
			}
		}

		public override List<ElementCroSec> FECroSecs(int family_id)
		{
			List<ElementCroSec> crosecs = new List<ElementCroSec>();
			// we assume: eii = 1.0
			double eii = 1.0;
			double eij = 1.0;
			// For z-bending the solver receives the smaller of the two moduli; for y-bending only
			// Wely_z_neg is passed.
			double weli = Math.Min(Welz_y_neg,Welz_y_pos);
			var feles = new Beam3DCroSec(
				A, Iyy, Izz, Ipp, eii, eij, family_id, Wely_z_neg, iy, weli, iz,
				alpha_y, alpha_z, Wply, Wplz, Wt, Ay, Az, Cw, alpha_lt);
			// The managed wrapper is told not to free the native object when it is collected.
			feles.swigCMemOwn = false;
			if (hasEccent)
				feles.eccentricity(new Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
			crosecs.Add(feles);
			return crosecs;
		}

		/// <summary>
		/// Adds the point at the local coordinates y, z to the mesh and,
		/// if given, the strain at that point to the values.
		/// </summary>
		protected void addMeshPoint(double y, double z, Rhino.Geometry.Mesh mesh,
			List<double> values, Rhino.Geometry.Point3d origin, Rhino.Geometry.Vector3d[] axis, CroSecStrain strain)
		{
			// axis[1] and axis[2] are the local y and z directions; axis[0] is not used here.
			Rhino.Geometry.Point3d p = origin + y * axis[1] + z * axis[2];
			// Vertex indices and value indices must stay aligned, so each vertex and its strain
			// are appended together.
			mesh.Vertices.Add(p); // keep this order!!!
			if (values != null && strain != null)
				values.Add(strain.strainAt(y, z));// KEEP THIS ORDER!!!
		}

		public override bool crossSectionHasNoResistance(out string msg)
		{
			msg = "";
			if (Wely_z_neg == 0)
				msg = "Wely_upper";
			else if (Wely_z_pos == 0)
				msg = "Wely_lower";
			else if (Welz_y_neg == 0)
				msg = "Welz_left";
			else if (Welz_y_pos == 0)
				msg = "Welz_right";
			else if (Wply == 0)
				msg = "Wply";
			else if (Wplz == 0)
				msg = "Wplz";
			else if (Wt == 0)
				msg = "Wt";
			// Section moduli are checked before areas, and only the first missing quantity is
			// named in the message.
			if (msg != "")
			{
				msg = "Beam cross section " +
					family + "/" + name + ": has no resistance moment " + msg + ".";
				return true;
			}
			if (A == 0)
				msg = "A";
			else if (Ay == 0)
				msg = "Ay";
			else if (Az == 0)
				msg = "Az";
			if (msg != "")
			{
				msg = "Beam cross section " +
					family + "/" + name + ": has no resistance area " + msg + ".";
				return true;
			}
			return false;
		}

		public override void stiffness(double L, double E, out double axial_stiffness, out double bending_stiffness)
		{
			// A length of zero gives infinite stiffness under double arithmetic.
			axial_stiffness = E * A / L;
			// The largest of Iyy, Izz and Ipp is used. For example, Iyy = 800, Izz = 200 and Ipp =
			// 50 give E·800/L.
			double Icomp = Math.Max(Iyy, Math.Max(Izz, Ipp));
			bending_stiffness = E * Icomp / L;
		}
	}
}
