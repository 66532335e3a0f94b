using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Rhino.Geometry;
using feb;
using Quadaria.Utilities;


namespace Quadaria.CrossSections
{
	/// <summary>
	///   The data structure of a Circular cross-section.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The name &quot;Circle&quot; is chosen to convey that such a cross section does not
	/// refer to a solid disk but to a circular tube.
	/// </para>
	/// <para>
	///  A O cross section, labelled as CroSec_Circle,
	///  has two dimensions, a height (a.k.a. diameter) and a thickness.
	/// The height means the diameter of the 2d view of the tube.
	/// </para>
	/// </remarks>
	[Serializable]
	[DataContract]
	public class CroSec_Circle : CroSec_Beam
	{
		[DataMember]
		protected double _height;
		[DataMember]
		public double thick_;

		public CroSec_Circle() : base() { }
		public CroSec_Circle(string _family, string _name, string _country)
			: base(_family, _name, _country)
		{ }

		/// <summary>
		/// updates was the dims member of the super class 
		/// (i.e. cross-section object) CroSec_Beam and returns
		/// the smae vector as before
		/// </summary>
		public override double?[] dims
		{
			get
			{
				double?[] _dims = base.dims;
				// Slots 0 and 1 are this class's own dimensions: the diameter and the wall
				// thickness.
				_dims[0] = _height;
				_dims[1] = thick_;
				return _dims;
			}
			set
			{
				base.dims = value;
				// Null entries leave the existing value unchanged.
				_height = value[0] ?? _height;
				thick_ = value[1] ?? thick_;
			}
		}

		public override double getHeight()
		{
			return _height;
		}
		public override double maxWidth()
		{
			return _height;
		}

		public override string shape()
		{
			return "O";
		}

		public override void setDefaults()
		{//SI Units default values, "m"
			UnitsConversionFactory uFac = UnitsConversionFactories.CrossConv();
			UnitConversion lenConv = uFac.m();
			_height = lenConv.toBase(default_height);
			thick_ = lenConv.toBase(default_thick);
			family = default_family;
			name = default_name;
			country = default_country;
		}

		//default for O pipe 114.3 in [m]
		static double default_height = 0.1143;
		static double default_thick = 0.004;
		static string default_name = "RO114.3/4";
		static string default_family = "RO";
		static string default_country = "Germany";


		/// <summary>
		///   The main constructor of a Circle cross-section
		/// </summary>
		/// <param name="_family"> Label of one of the ASTRA cross-section family s. </param>
		/// <param name="_name"> A verbose type name that includes dimension data. </param>
		/// <param name="_country"> Descriptor of the cross-section's country's origin.</param>
		/// <param name="__height"> The pipe's diameter measured from the outside
		///        of it tube's boundary. </param>
		/// <param name="_thick"> The pipe's wall's thickness. </param>
		public CroSec_Circle(string _family, string _name, string _country,
			double __height, double _thick)
			: base(_family, _name, _country)
		{
			UnitsConversionFactory uFac = UnitsConversionFactories.Conv();
			UnitConversion lenConv = uFac.cm(); // default max format
			if (__height >= 0) _height = lenConv.toBase(__height);
			// A thickness of zero or below, or one of at least half the diameter, becomes a solid
			// bar (thick_ = radius).
			if (_thick > 0 && _thick < (__height / 2)) thick_ = lenConv.toBase(_thick);
			else thick_ = _height / 2; // we want at least a stick.
			calculateProperties();
		}

		public override void sketch(
			Mesh mesh, List<double> values,
			Point3d origin, Vector3d[] axis, CroSecStrain strain, int n_faces)
		{
			// Circles use n_faces times a configurable factor (6 by default) so the outline looks
			// round; sketchGroupSizes must read the same key.
			int factor = INIReader.Instance().asInt("circular_cross_sections_n_faces_factor", 6);
			n_faces = n_faces * factor ;
			// At least 2 divisions, so a zero face count still gives a finite angle step.
			double dAlpha = 2 * Math.PI / Math.Max(2,n_faces);
			double alpha = 0.0;
			double r = _height * 0.5;
			// n_faces + 1 points make the last point repeat the first, which closes the ring.
			for (int i = 0; i <= n_faces; i++)
			{
				double y = Math.Cos(alpha) * r;
				double z = Math.Sin(alpha) * r;
				addMeshPoint(y, z, mesh, values, origin, axis, strain);
				alpha += dAlpha;
			}
		}

		public override List<int> sketchGroupSizes(int n_faces)
		{
			int factor = INIReader.Instance().asInt("circular_cross_sections_n_faces_factor", 6);
			// Reports n_faces * factor, which is one less than the number of points sketch adds.
			return new List<int>() {n_faces * factor};
		}

		/// <summary>
		/// Return a String representation of the cross-section, letting the user 
		/// select the length's unit in which to show the contained values.
		/// The default format is used, if no user-specific data has been edited.
		/// </summary>
		public override string ToString()
		{
			string cp = "";
			if (name == "")
			{
				UnitsConversionFactory uFac = UnitsConversionFactories.Conv();
				UnitConversion fmt = uFac.cm(); //default max format
				cp = " O-Profile:";
				cp += " height:" + string.Format("{0:0.##}", fmt.toUnit(_height)) + fmt.unitB;
				cp += " thick:" + string.Format("{0:0.##}", fmt.toUnit(thick_)) + fmt.unitB;
			}
			return ToString(cp);
		}

		public override void minmaxEps(CroSecStrain strain, ref double minEpsX, ref double maxEpsX)
		{
			// For a circle the largest curvature acts in the direction of the resulting vector,
			// e.g. kapa_y = 3 and kapa_z = 4 give k = 5.
			double k = Math.Sqrt(Math.Pow(strain.kapa_y(), 2) + Math.Pow(strain.kapa_z(), 2));
			double minX = strain.eps_x() - k * (_height * 0.5);
			double maxX = strain.eps_x() + k * (_height * 0.5);
			// Only widens the range passed in, so several sections can share one accumulated min
			// and max.
			minEpsX = minEpsX > minX ? minX : minEpsX;
			maxEpsX = maxEpsX < maxX ? maxX : maxEpsX;
		}

		public override void calculateProperties()
		{
			// Clamped at zero so a wall thicker than the radius is treated as solid.
			double di = Math.Max(_height - 2 * thick_, 0);
			A = Math.PI * (Math.Pow(_height, 2) - Math.Pow(di, 2)) / 4.0;
			// Tube inertia written as A * (D^2 + d^2) / 16, which equals pi * (D^4 - d^4) / 64.
			Iyy = A * (Math.Pow(_height, 2) + Math.Pow(di, 2)) / 16.0;
			//Every axis through the center has the same properties.
			Izz = Iyy;
			Ipp = Iyy * 2;

			Wely_z_neg = 2.0 * Iyy / _height;
			Wely_z_pos = Wely_z_neg;
			Welz_y_neg = Wely_z_neg;
			Welz_y_pos = Welz_y_neg;
			// For a thin-walled tube the torsional modulus is twice the elastic modulus.
			Wt = 2.0 * Wely_z_neg;
			Wply = 1.27 * Wely_z_neg;
			Wplz = Wply;
			Ay = 2 * A / Math.PI;
			Az = Ay;
			//no eccentrisity
			 _zs = _height * 0.5;

			// A solid bar (di == 0) uses 0.49 whatever the production method.
			if (di == 0)
			{
				alpha_z = 0.49;
				alpha_y = 0.49;
			}
			else if (product == Production.hot_finished)
			{
				alpha_y = 0.21;
				alpha_z = 0.21;
			}
			else
			{
				alpha_y = 0.34;
				alpha_z = 0.34;
			}
			calculate_iy_iz ();  // also adds the effect of rotations to Izz and Iyy
		}

		public override void modifyHeight(double v)
		{
			// Values of zero or below are ignored, which keeps the diameter positive.
			if (v > 0) _height = v;
		}

		public override double getThickness()
		{
			return thick_;
		}
		public override void modifyThickness(double thick)
		{
			if (thick > 0) thick_ = thick;
		}

		/// <summary>
		/// creates a list of Element Section Property records, i.e. 
		/// records of ElementSectPropConst, ElementSectPropLaminate or 
		/// ElementSectPropVaryThickness instances
		/// </summary>
		/// <param name="family_id"> id of the cross section family</param>
		/// <returns> list of new section properties combining the current cross sectoin ' family id
		///    and updated structural member/beam</returns>
		public override List<ElementCroSec> FECroSecs(int family_id)
		{
			List<ElementCroSec> secs = new List<ElementCroSec>();
			Double K11 = 1.0; Double K22 = 1.0;
			//We use the weakest secondary axis for restrainning the lateral torsional buckling
			//This has to be changed when rotated beams are adapted.
			double Wels_secondary_axis = Math.Min(Welz_y_neg, Welz_y_pos);

			Beam3DCroSec croSec = new Beam3DCroSec_CHS(
			   _height, thick_, A, Iyy, Izz, Ipp, K11, K22, (uint)family_id,
			   Wely_z_neg, iy, Wels_secondary_axis, iz,
			   alpha_y, alpha_z, Wply, Wplz, Wt, Ay, Az, Cw, alpha_lt);

			croSec.swigCMemOwn = false;
			if (hasEccent)
				croSec.eccentricity(new Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
			secs.Add(croSec);
			return secs;
		}

	}

}
