using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Rhino.Geometry;
using feb;
using Quadaria.Utilities;


namespace Quadaria.CrossSections
{
	/// <summary>
	/// Hollow box cross-section. The orientation of the local y and z axes
	/// is the same as in the standard catalogues. The x axis is oriented using
	/// the right hand rule.
	/// </summary>
	/// <remarks>
	/// <para>
	///  A [] cross section, labelled as CroSec_Box, has, by definition:
	/// </para>
	/// <pre>
	/// _width: The profile's width
	/// _height: The profile's height that measures the distance
	///          between the chord lines at the top and bottom of the profile
	/// _lf_thick: The thickness of the lower flange, or chord---i.e. the
	///            chord at the bottom end
	/// _uf_thick: The thickness of the upper flange, or chord---i.e. the
	///            chord at the top end
	/// _w_thick:  The thickness of the side walls that connect the
	///            upper and lower flanges
	///</pre>
	/// </remarks>
	[Serializable]
	[DataContract]
	public class CroSec_Box : CroSec_I
	{
		public CroSec_Box() : base()
		{
		}
		public CroSec_Box(string _family, string _name, string _country)
			: base(_family, _name, _country)
		{
		}
		public override string shape()
		{
			return "[]";
		}

		/// <summary>
		///   The primary constructor of a CroSec_Box cross-section
		/// </summary>
		/// <param name="_family"> Label of one of the ASTRA cross-section family s. </param>
		/// <param name="_type"> A verbose type name that includes dimension data. </param>
		/// <param name="_country"> Descriptor of the cross-section's country's origin.</param>
		/// <param name="_height"> Vertical distance between the cross-section's chord. </param>
		/// <param name="_uf_thick"> The flange/chord thickness of the cross-section's upper chord. </param>
		/// <param name="_lf_thick"> The flange/chord thickness of the cross-section's lower chord. </param>
		/// <param name="_w_thick"> The thickness of the vertical webs. </param>
		public CroSec_Box(string _family, string _type, string _country,
			double _height, double _uf_width, double _lf_width,
			double _uf_thick, double _lf_thick, double _w_thick,double _r_fillet)
			: base(_family, _type, _country, _height, _uf_width, _lf_width, 
				   _uf_thick, _lf_thick, _w_thick, _r_fillet)
		{}


		public override void setDefaults()
		{//SI Units (m) default values
			Utilities.UnitsConversionFactory uFac = Utilities.UnitsConversionFactories.CrossConv();
			Utilities.UnitConversion lenConv = uFac.m();
			base.setDefaults();
			_height = lenConv.toBase(default_height);
			lf_width = lenConv.toBase(default_lf_width);
			uf_width = lenConv.toBase(default_uf_width);
			lf_thick = lenConv.toBase(default_lf_thick);
			uf_thick = lenConv.toBase(default_uf_thick);
			w_thick = lenConv.toBase(default_w_thick);
			fillet_r = lenConv.toBase(default_fillet_r);
		}
		static double default_height = 0.1;
		static double default_lf_width = 0.05, default_uf_width=0.05;
		static double default_lf_thick = 0.004, default_uf_thick = 0.004,
			default_w_thick = 0.004,default_fillet_r=0.008;

		/// <summary>
		/// Sketch a 2d sketch the cross-section's boundary in the context of
		/// finding FEM strains by collecting points in a Rhino Rhino.Geometry.Mesh object
		/// </summary>
		/// <param name="mesh"> mesh to be filled with corners </param>
		/// <param name="values"> element-wise values of the associated mesh element on the mesh.Faces </param>
		/// <param name="origin"> "The  origin, i.e. the center of area of the cross-section's 
		///      bounding shape</param>
		/// <param name="axis"> the cross-section's normal coordinate system in the beam's
		///  node's coordinate system </param>
		/// <param name="strain"> a structure holding strain data of the beam's cross-section</param>
		/// <param name="n_faces"> a reference number of cross-section faces, that Rhino spreads
		///      evenly along the bounding shape</param>
		///   
		public override void sketch(Mesh mesh, List<double> values, Point3d origin,
			Vector3d[] axis, CroSecStrain strain, int n_faces)
		{
			// With zero faces the loops below would divide by zero when computing the step;
			// nothing is drawn instead.
			if (n_faces == 0) return;
			double y, z, step;

			// lower flange
			if (lf_thick > 0)
			{
				y = -lf_width / 2;
				z = -_height+_zs;
				step = lf_width / n_faces;
				// Loops run n_faces + 1 times so both end corners are included, e.g. n_faces = 4
				// gives 5 points along the outer edge.
				for (int i = 0; i <= n_faces; i++)
				{
					addMeshPoint(y, z, mesh, values, origin, axis, strain);   
					y += step;
				}
				// The second pass walks back along the inner edge, so the points go round the
				// flange outline in order.
				z += lf_thick;
				for (int i = 0; i <= n_faces; i++)
				{
					y -= step;
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
				}
				z -= lf_thick;
				// Closing point back on the outer edge; together with the two passes this gives
				// 2 * n_faces + 3 points, i.e. the 2 * n_faces + 2 faces that sketchGroupSizes reports.
				addMeshPoint(y, z, mesh, values, origin, axis, strain);
			}
			// upper flange
			if (uf_thick > 0)
			{
				// The upper flange starts at +uf_width/2 and steps in the negative direction, so
				// its outline runs the same way round as the lower flange.
				y = uf_width / 2;
				z = _zs;
				step = -uf_width / n_faces;
				for (int i = 0; i <= n_faces; i++)
				{
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
					y += step;
				}
				z -= uf_thick;
				for (int i = 0; i <= n_faces; i++)
				{
					y -= step;
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
				}
				z += uf_thick;
				addMeshPoint(y, z, mesh, values, origin, axis, strain);
			}
			// vertical webs
			if (w_thick > 0)
			{
				//right web
				z = -_height + _zs +lf_thick;  
				y = lf_width / 2;
				double stepZ = (_height - lf_thick - uf_thick) / n_faces;
				// The half width difference spread over n_faces lets the web follow the slope of a
				// box whose upper and lower widths differ; stepY is zero when they are equal.
				double stepY = (uf_width - lf_width)/n_faces/2;
				for (int i = 0; i <= n_faces; i++)
				{
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
					z += stepZ;
					y += stepY;
				}
				// Moves across by the wall thickness to trace the other face of the web on the way
				// back down.
				y -= w_thick;
				for (int i = 0; i <= n_faces; i++)
				{
					z -= stepZ;
					y -= stepY;
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
				}
				y += w_thick;
				addMeshPoint(y, z, mesh, values, origin, axis, strain);
				//left web
				z = _zs-uf_thick;
				// The left web starts at the top and walks downwards, mirroring the right web, so
				// both outlines run the same way round.
				y = -uf_width / 2;
				//inner points
				for (int i = 0; i <= n_faces; i++)
				{
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
					z -= stepZ;
					y += stepY;
				}
				//outer points
				y += w_thick;
				for (int i = 0; i <= n_faces; i++)
				{
					z += stepZ;
					y -= stepY;
					addMeshPoint(y, z, mesh, values, origin, axis, strain);
				}
				y -= w_thick;
				addMeshPoint(y, z, mesh, values, origin, axis, strain);

			}
		}

		/// <summary>
		/// # of vertices beloning to each collection of vertices defining the boundary of cross-section's closed face
		/// </summary>
		/// <param name="n_faces"></param>
		public override List<int> sketchGroupSizes(int n_faces)
		{
			// One entry per group drawn by sketch, in the same order and under the same thickness
			// conditions; if the two disagree, the mesh faces will be split wrongly.
			List<int> szs = new List<int>();
			if (lf_thick>0) szs.Add(n_faces * 2 + 2);
			if (uf_thick>0) szs.Add(n_faces * 2 + 2);
			// Each web is its own group, so a positive w_thick adds two entries.
			if (w_thick>0) szs.Add(n_faces * 2 + 2);
			if (w_thick>0) szs.Add(n_faces * 2 + 2);
			return szs;
		}

		/// <summary>
		/// Make the private members of the CroSec_Beam entity consistent with
		/// the public members of a user.
		/// </summary>
		public override void calculateProperties()
		{
			// Clear web height between the flanges, e.g. 0.1 - 0.004 - 0.004 = 0.092 with the
			// defaults.
			double h = _height - lf_thick - uf_thick;
			
			// Sloped web length; when both widths are equal it reduces to h.
			double ds = Math.Sqrt(Math.Pow((lf_width - uf_width) / 2,2) + h*h);
			// kTor is used later when computing the plastic modulus Wply.
			double kTor = w_thick / (h + _height) * 2 * ds;
			
			// Squared sine and cosine of the web inclination, used to rotate the web's own
			// inertias into the y and z axes.
			double sinBeta2 = Math.Pow(h / ds, 2);
			double cosBeta2 = 1 - sinBeta2;
			double Iw = Math.Pow(ds, 3) * w_thick / 12.0;
			double Iz = Math.Pow(w_thick, 3) * ds / 12.0;

			//corner_r correction - Inner corners
			double r_corner = fillet_r * fillet_r * 0.8584073464102069 / 4;
			//Outer corners
			double r_outer = fillet_r - (lf_thick + uf_thick) * 0.5;
			// Clamped so that a fillet smaller than the mean flange thickness adds no outer-corner
			// term instead of a negative one.
			r_outer = r_outer > 0 ? r_outer : 0;
			double r_corner_o = r_outer * r_outer * 0.8584073464102069 / 4;

			//Arrea
			double A_lf = lf_thick * lf_width;
			double A_uf = uf_thick * uf_width;
			double A_w = 2 * ds * w_thick;
			// Each of the four corners adds the outer-corner area and removes the inner-corner
			// area.
			A = A_lf + A_uf + A_w + 4 * (r_corner_o - r_corner);
			
			// A zero area would make the division for _zs below meaningless, so the remaining
			// properties keep their previous values.
			if (A == 0) return;

			//Inner corners
			double r_k_7_inner_y = 0.22337* fillet_r;
			double r_k_7_inner_z = 0.00755 * Math.Pow(fillet_r, 4);
			//Outer corners
			double r_k_7_outer_y = 0.22337 * r_outer;
			double r_k_7_outer_z = 0.00755 * Math.Pow(r_outer, 4);

			//Y axis moment to calculate z_s
			double S_yy_lf = A_lf* lf_thick * 0.5;
			double S_yy_uf = A_uf* (_height - uf_thick * 0.5);
			double S_yy_w = A_w * (h * 0.5 + lf_thick);
			double S_yy_fillet = 2 * (r_corner_o - r_corner) * _height;
			double S_yy = S_yy_lf + S_yy_uf + S_yy_w + S_yy_fillet;
			// Centroid height measured from the bottom, as the first moment of area divided by the
			// area.
			_zs = S_yy / A;
		

			double Iyy_lf = Math.Pow(lf_thick, 3) * lf_width / 12 + Math.Pow(_zs - lf_thick*0.5, 2) * A_lf;
			double Iyy_uf = Math.Pow(uf_thick, 3) * uf_width / 12 + Math.Pow(_height - uf_thick * 0.5 - _zs, 2) * A_uf;
			double Iyy_w = 2 * (Iz * cosBeta2 + Iw * sinBeta2) + Math.Pow((h * 0.5 + lf_thick) - _zs, 2) * A_w;
			//corner_r correction
			double Iyy_corners = 4 * (r_k_7_outer_z - r_k_7_inner_z) + Math.Pow(_zs - lf_thick - r_k_7_outer_y, 2) * r_corner_o * 2 
								+ Math.Pow(_height - uf_thick - r_k_7_outer_y - _zs, 2) * r_corner_o * 2
								- Math.Pow(_zs - r_k_7_inner_y, 2) * r_corner * 2
								- Math.Pow(_height - r_k_7_inner_y - zs, 2) * r_corner * 2;
			Iyy = Iyy_lf + Iyy_uf + Iyy_w + Iyy_corners;

			double Izz_lf = Math.Pow(lf_width, 3) * lf_thick / 12;
			double Izz_uf = Math.Pow(uf_width, 3) * uf_thick / 12;
			double Izz_w = 2 * (Iz * sinBeta2 + Iw * cosBeta2)
				+ A_w * Math.Pow((lf_width + uf_width) *0.25 - w_thick * 0.5, 2);
			//corner_r correction Outer  
			double Izz_corners = 4 * (r_k_7_outer_z - r_k_7_inner_z)
				+ Math.Pow(uf_width * 0.5 - w_thick - r_k_7_outer_y, 2) * r_corner_o * 2
				+ Math.Pow(lf_width * 0.5 - w_thick - r_k_7_outer_y, 2) * r_corner_o * 2
				- Math.Pow(uf_width * 0.5 - r_k_7_inner_y, 2) * r_corner * 2
				- Math.Pow(lf_width * 0.5 - r_k_7_inner_y, 2) * r_corner * 2;

			Izz = Izz_lf + Izz_uf + Izz_w + Izz_corners;
			double Iw_lf = Math.Pow(uf_thick, 3) * uf_width / 3;
			double Iw_uf = Math.Pow(lf_thick, 3) * lf_width / 3;
			double Iw_w = Math.Pow(w_thick, 3) * h / 3;
		  
			double Iw_f = 0;
			double Iw_fillet = 0;
			// The closed-cell term is only computed when every wall has thickness; otherwise a
			// divisor below would be zero.
			if (w_thick != 0 && lf_thick != 0 && uf_thick != 0)
			{
				double h0 =_height - 0.5 * (lf_thick + uf_thick);
				double u = lf_width-w_thick;
				double v = uf_width - w_thick;
				Iw_fillet = h0 * 0.5 * (v + u) - Math.Pow(fillet_r - 0.5 * w_thick, 2) * 0.8584;
				// Added to the open-wall terms as 4 * Am^2 / sum(s/t), where Am is the enclosed
				// mean area (Iw_fillet) and s/t is each wall length over its thickness.
				Iw_f = 4 * Iw_fillet * Iw_fillet / (2 * ds / w_thick + v / uf_thick + u / lf_thick);
			}

			Ipp = Iw_uf + Iw_lf + 2 * Iw_w + Iw_f;


			// W_yz
			Wely_z_neg = Iyy / _zs;
			// Section moduli use the distance from the centroid to the bottom fibre (_zs) and to
			// the top fibre (_height - _zs).
			Wely_z_pos = Iyy / (_height - _zs);
			// A symmetric value about z, based on the wider flange so that the outermost fibre is
			// used.
			Welz_y_neg = 2 * Izz / Math.Max(lf_width, uf_width);
			Welz_y_pos = Welz_y_neg;

			// W_T
			Wt = 2 * Iw_fillet * Math.Min( Math.Min(uf_thick, lf_thick),w_thick);
			// W_pl,y
			Wply = 2*(_zs * A_lf + 
				Math.Pow(_zs-lf_thick, 2)*kTor - 
				(_zs - r_k_7_inner_y)* 2*r_corner + (_zs - lf_thick - r_k_7_outer_y) * 2 * r_corner_o);
			// W_pl,z
			double line_1 = (A_lf * lf_width + A_uf * uf_width)*0.25;
			double line_2 = A_w * (lf_width + uf_width) * 0.25;
			double line_3 = -(uf_width * 0.5 - r_k_7_inner_y)* r_corner * 2 - (lf_width * 0.5 - r_k_7_inner_y)* r_corner * 2
						 	+ (uf_width * 0.5 - r_k_7_outer_y - w_thick)* r_corner_o * 2 + (lf_width * 0.5 - r_k_7_outer_y - w_thick)* r_corner_o * 2;
			Wplz = line_1 + line_2 + line_3;

			// shear area for shear ctr calc and cst-member
			Az = 2*w_thick*(ds+0.5*(lf_thick+uf_thick)-r_outer);
			Ay = lf_thick*(lf_width-w_thick-r_outer)
				+uf_thick*(uf_width-w_thick-r_outer);


			// Alpha values are buckling imperfection factors. When the section is cold formed and
			// slender in every wall, they are left as they were set before.
			if (product == Production.hot_finished)
			{
				alpha_y = 0.21;
				alpha_z = 0.21;
			}
			else if (product == Production.unkown)
			{
				// should not happen
				alpha_y = 0.34;
				alpha_z = 0.34;
			}
			// default is cold formed
			else 
			{
				// Only sections where some wall has a width-to-thickness ratio below 30 get 0.34
				// here.
				if (uf_width / uf_thick < 30 ||
					lf_width / lf_thick < 30 ||
					_height / w_thick < 30 )
				{
					alpha_y = 0.34;
					alpha_z = 0.34;
				}
			}
			// Must run last because it reads the Iyy, Izz and A values computed above.
			calculate_iy_iz(); // also adds the effect of rotations to Izz and Iyy
		}

		/// <summary>
		/// Return a String representation of the cross-section, letting the user 
		/// select the length's unit in which to show the contained values.
		/// The default format is used, if no user-specific data has been edited.
		/// </summary>
		public override string ToString()
		{
			string cp = "";
			// The generated description is only used for unnamed sections; a named section passes
			// an empty string.
			if (name == "")
			{
				Utilities.UnitsConversionFactory uFac = Utilities.UnitsConversionFactories.Conv();
				Utilities.UnitConversion fmt = uFac.cm(); //default max format
				cp = " []-Profile:";
				cp += " height:" + string.Format("{0:0.##}", fmt.toUnit(_height)) + fmt.unitB;
				if (lf_width == uf_width)
				{
					cp += " Flange-width:" + string.Format("{0:0.##}", fmt.toUnit(lf_width)) + fmt.unitB;
				}
				else
				{
					cp += " Upper-width:" + string.Format("{0:0.##}", fmt.toUnit(uf_width)) + fmt.unitB;
					cp += " Lower-width:" + string.Format("{0:0.##}", fmt.toUnit(lf_width)) + fmt.unitB;
				}
				if (lf_thick == uf_thick)
				{
					cp += " Flange-thick:" + string.Format("{0:0.##}", fmt.toUnit(lf_thick)) + fmt.unitB;
				}
				else
				{
					cp += " Upper-thick:" + string.Format("{0:0.##}", fmt.toUnit(uf_thick)) + fmt.unitB;
					cp += " Lower-thick:" + string.Format("{0:0.##}", fmt.toUnit(lf_thick)) + fmt.unitB;
				}
				cp += " SWall-thick:" + String.Format("{0:0.##}", fmt.toUnit(w_thick)) + fmt.unitB;
				cp += " zs:" + String.Format("{0:0.##}", fmt.toUnit(_zs)) + fmt.unitB;
			}
			return ToString(cp);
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
			double K11 = 1.0; double K22 = 1.0;
			//We use the weakest secondary axis for restrainning the lateral torsional buckling
			//This has to be changed when rotated beams are adapted.
			double Wels_secondary_axis = Math.Min(Welz_y_neg, Welz_y_pos);
			// Fillet radius is given to the solver at the mid-thickness of the wall.
			Beam3DCroSec_RHS croSec = new Beam3DCroSec_RHS(_height, w_thick, uf_width, uf_thick, lf_width, lf_thick, _zs,
				fillet_r - w_thick * 0.5, A, Iyy, Izz, Ipp, K11, K22, (uint)family_id, Wely_z_neg, iy, Wels_secondary_axis, iz,
				alpha_y, alpha_z, Wply, Wplz, Wt, Ay, Az, Cw, alpha_lt);
			// The managed wrapper gives up ownership of the native object, so the object's
			// lifetime is left to the solver.
			croSec.swigCMemOwn = false;
			if (hasEccent)
				croSec.eccentricity(new Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
			secs.Add(croSec);
			return secs;
		}
	}
}
