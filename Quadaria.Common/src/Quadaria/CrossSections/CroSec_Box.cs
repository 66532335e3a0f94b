using System;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Materials;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Newtonsoft.Json;

namespace Quadaria.CrossSections
{
  /// <summary>
  /// Box crosssection type []- -[]
  /// </summary>
  [Serializable]
  [DataContract]
  public class CroSec_Box : CroSec_I, ISerializable
  {
    #region Members

    /// <summary>
    /// Short Name : []
    /// </summary>
    public new const string shapeID = "[]";

    /// <summary>
    /// height = 0.1 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_height = 0.1;

    /// <summary>
    /// lf_width = 0.05 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_lf_width = 0.05;

    /// <summary>
    /// uf_width = 0.05 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_uf_width = 0.05;

    /// <summary>
    /// lf_thick = 0.004 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_lf_thick = 0.004;

    /// <summary>
    /// uf_thick = 0.004 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_uf_thick = 0.004;

    /// <summary>
    /// w_thick = 0.004 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_w_thick = 0.004;

    /// <summary>
    /// fillet_r = 0.006 m
    /// </summary>
    [field: NonSerialized]
    [JsonIgnore]
    public new const double default_fillet_r = 0.006;

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CroSec_Box()
      : base()
    { }

    /// <summary>
    /// Creates a cross-section with default profile parameters.
    /// </summary>
    /// <param name="family">Family of the cross-section</param>
    /// <param name="name">Name of the cross-section</param>
    /// <param name="country">Country</param>
    /// <param name="color">Representation color of the cross-section</param>
    /// <param name="material">Material of the cross-section</param>
    public CroSec_Box(
      string family,
      string name,
      string country,
      Color? color,
      FemMaterial material)
      : base(family, name, country, color, material)
    {
      fillet_r1_ = -0.001;
    }

    /// <summary>
    /// Creates a rectangular hollow section (RHS) profile.
    /// </summary>
    /// <param name="_family">Family of the cross-section</param>
    /// <param name="_type">Name of the cross-section</param>
    /// <param name="_country">Country</param>
    /// <param name="_color">Representation color of the cross-section</param>
    /// <param name="_material">Material of the cross-section</param>
    /// <param name="_height">Height of the cross-section [m]</param>
    /// <param name="_uf_width">Upper flange width</param>
    /// <param name="_lf_width">Lower flange width</param>
    /// <param name="_uf_thick">Upper flange thickness</param>
    /// <param name="_lf_thick">Lower flange thickness</param>
    /// <param name="_w_thick">Web thickness</param>
    /// <param name="_r_fillet">(External) fillet radius</param>
    /// <param name="_r1_fillet">Internal fillet radius</param>
    public CroSec_Box( // http://www.cttm.nl/steel-sizes-hollow-rectangular-sections-en-structural-steel/
      string _family,
      string _type,
      string _country,
      Color? _color,
      FemMaterial _material,
      double _height,
      double _uf_width,
      double _lf_width,
      double _uf_thick,
      double _lf_thick,
      double _w_thick,
      double _r_fillet,
      double _r1_fillet = -1.0)
      : base(_family, _type, _country, _color, _material,
      _height, _uf_width, _lf_width, _uf_thick, _lf_thick, _w_thick,
      _r_fillet, _r1_fillet)
    {
    }

    /// <summary>
    /// Creates an new cross-section object de-serializing it from the file as described by &lt;paramref name="info"/&gt;.
    /// </summary>
    /// <param name="info">Describins the position of the file for reading</param>
    /// <param name="context">Describing the serialization context if any</param>
    protected CroSec_Box(
      SerializationInfo info,
      StreamingContext context)
      : base(info, context)
    {
    }

    #endregion
    
    #region Overriding Object

    /// <summary>
    /// Cross-section profile visitor (<a href>http://stackoverflow.com/questions/8046093/how-can-i-handle-trees-of-objects-with-c-sharp-generics-and-the-visitor-pattern</a>).
    /// </summary>
    /// <param name="visitor">Visitor for this profile.</param>
    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitBoxProfile(this);
    }    

    /// <summary>
    /// Cross-section visitor.
    /// </summary>
    /// <typeparam name="TOut">Type of visitor output</typeparam>
    /// <param name="visitor">Visitor for this cross-section type</param>
    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor)
    {
      return visitor.VisitBox(this);
    }

    /// <summary>
    /// Exterior perimeter of the cross-section [m]
    /// </summary>
    public override double exteriorPerimeter
    {
      get
      {
        // Each rounded corner contributes a quarter circle of length pi*r/2 and removes 2*r of
        // straight edge, hence the -8*fillet_r for four corners.
        double cornerLength = 0.5 * Math.PI * fillet_r;

        return 2 * _height + uf_width + lf_width + 4 * cornerLength - 8 * fillet_r;
      }
    }

    /// <summary>
    /// Identifies a cross-section object as of type CroSec_Box.
    /// </summary>
    /// <returns>String identifying the cross-section type</returns>
    public override string shape()
    {
      return CroSec_Box.shapeID;
    }

    /// <summary>
    /// Generates a surface mesh for Rhino viewing.
    /// </summary>
    /// <param name="mesh">Mesh output</param>
    /// <param name="values">Values to be output for each vertex of the mesh.</param>
    /// <param name="origin">Origin of the local element coordinate system.</param>
    /// <param name="axis">Axes of the local element coordinate system.</param>
    /// <param name="strainTen">Set to ten_y_pos for rendering positive strain.</param>
    /// <param name="strainCom">Set to com_y_pos for rendering negative strain.</param>
    /// <param name="nFaces">Number of circumferential sides of the mesh.</param>
    /// <param name="tensionValid">Set to true for rendering purposes</param>
    /// <param name="compressionValid">Set to true for rendering purposes</param>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(Mesh3 mesh, System.Collections.Generic.List<double> values, Point3 origin, Vector3[] axis, feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces, bool tensionValid = true, bool compressionValid = true)
    {
      // goes from bottom to top!

      if (nFaces == 0) return;

      double x; double z;
      double dx; double dz;

      // Each flange is drawn as a closed strip: nFaces+1 points along the outer edge, one point
      // across the thickness, then back along the inner edge; duplicated points split it into the
      // face groups listed in sketchGroupSizes.
      if (lf_thick > 0)
      {
        x = -lf_width / 2.0; z = -_height + Zs_;
        dx = lf_width / nFaces;
        int i0 = mesh.Vertices.Count;
        for (int i = 0; i <= nFaces; ++i)
        {
          addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          x = x + dx;
        }
        duplicateMeshPoint(mesh, values);
        x = x - dx; z = z + lf_thick;
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);
        for (int i = 1; i <= nFaces; ++i)
        {
          x = x - dx;
          addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }
        duplicateMeshPoint(mesh, values);
        // Repeating the first vertex closes the strip outline.
        duplicateMeshPoint(i0, mesh, values);
      }

      if (uf_thick > 0)
      {
        x = uf_width / 2.0; z = Zs_;
        dx = -uf_width / nFaces;
        int i0 = mesh.Vertices.Count;
        for (int i = 0; i <= nFaces; ++i)
        {
          addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          x = x + dx;
        }
        duplicateMeshPoint(mesh, values);
        x = x - dx; z = z - uf_thick;
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);
        for (int i = 1; i <= nFaces; ++i)
        {
          x = x - dx;
          addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }
        duplicateMeshPoint(mesh, values);
        duplicateMeshPoint(i0, mesh, values);
      }

      // Without webs only the flanges are drawn.
      if (w_thick <= 0) return;

      z = -_height + Zs_ + lf_thick;
      x = lf_width / 2.0;
      // dx is half the difference of the widths per step, so the web points follow the slanted web
      // of a trapezoidal section.
      dz = (_height - lf_thick - uf_thick) / nFaces;
      dx = (uf_width - lf_width) / nFaces / 2;
      int j0 = mesh.Vertices.Count;
      for (int i = 0; i <= nFaces; ++i)
      {
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        z = z + dz;
        x = x + dx;
      }
      duplicateMeshPoint(mesh, values);
      z = z - dz; x = x - dx - w_thick;
      addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      duplicateMeshPoint(mesh, values);
      for (int i = 1; i <= nFaces; ++i)
      {
        z = z - dz;  x = x - dx;
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      }
      duplicateMeshPoint(mesh, values);
      duplicateMeshPoint(j0, mesh, values);

      // The second web starts at the top on the opposite side and runs downward, mirroring the
      // first web.
      z = Zs_ - uf_thick;
      x = -uf_width / 2.0;
      j0 = mesh.Vertices.Count;
      for (int i = 0; i <= nFaces; ++i)
      {
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        z = z - dz;
        x = x + dx;
      }
      duplicateMeshPoint(mesh, values);
      z = z + dz; x = x - dx + w_thick;
      addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      duplicateMeshPoint(mesh, values);
      for (int i = 1; i <= nFaces; ++i)
      {
        z = z + dz; x = x - dx;
        addMeshPoint(x, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      }
      duplicateMeshPoint(mesh, values);
      duplicateMeshPoint(j0, mesh, values);
    }

    /// <summary>
    /// Mesh face index groups for rendering.
    /// </summary>
    /// <param name="nFaces">Number of circumferential sides for the mesh.</param>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override System.Collections.Generic.List<int> sketchGroupSizes(int nFaces)
    {
      System.Collections.Generic.List<int> groupSizes = new System.Collections.Generic.List<int>();

      // The group sizes must match the order of points written by sketch: per drawn part, nFaces
      // then 1, repeated for outer and inner edge.
      if (lf_thick > 0)
      {
        groupSizes.Add(nFaces); groupSizes.Add(1);
        groupSizes.Add(nFaces); groupSizes.Add(1);
      }
      if (uf_thick > 0)
      {
        groupSizes.Add(nFaces); groupSizes.Add(1);
        groupSizes.Add(nFaces); groupSizes.Add(1);
      }
      if (w_thick > 0)
      {
        groupSizes.Add(nFaces); groupSizes.Add(1);
        groupSizes.Add(nFaces); groupSizes.Add(1);
        groupSizes.Add(nFaces); groupSizes.Add(1);
        groupSizes.Add(nFaces); groupSizes.Add(1);
      }
      return groupSizes;
    }

    /// <summary>
    /// Specifies whether the normals of the mesh faces need to be flipped for rendering purposes.
    /// </summary>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override System.Collections.Generic.List<bool> sketchFlipFaceNormals()
    {
      System.Collections.Generic.List<bool> flipNomals = new System.Collections.Generic.List<bool>();
      if (lf_thick > 0)
      {
        flipNomals.AddRange(new System.Collections.Generic.List<bool> { false, false, false, false });
      }
      if (uf_thick > 0)
      {
        flipNomals.AddRange(new System.Collections.Generic.List<bool> { false, false, false, false });
      }
      // Two webs need two sets of four entries, matching the web groups in sketchGroupSizes.
      if (w_thick > 0)
      {
        flipNomals.AddRange(new System.Collections.Generic.List<bool> { false, false, false, false });
        flipNomals.AddRange(new System.Collections.Generic.List<bool> { false, false, false, false });
      }
      return flipNomals;
    }

    /// <summary>
    /// Calculates and sets all profile dependent properties.
    /// </summary>
    public override void calculateProperties()
    {
      //Note: Profile dependent properties determined for included fillets.
      //      Only for hot rolled box profiles sufficient information for full fillet determination could be collected.
      //      For all other box profiles only the outer fillet radii are known and the
      //      inner radii are estimated.

      if ((fillet_r > 1.0e-20) && (!productUserDefined))
      {
        product = Production.rolled;
      }
      double h = _height - lf_thick - uf_thick;
      //Determination of inner fillet-radius (fillet_r1_)
      //For all input cases eventually Zs cannot be calculated.
      //Therefore here for all input cases "fillet_r1" and "Zs/Sy/Wely_z" is estimated first.
      if (fillet_r1_ < 0)
      {
        //If possible the inner fillet_r is determined.
        //Valid only for EN etc. hot-finished and cold-formed profiles.
        if (fillet_r < 1.0e-20)
        {
          fillet_r1_ = 0.0;
        }
        else
        {
          if (product == Production.rolled)
          {
            fillet_r1_ = w_thick;
          }
          else
          {
            fillet_r1_ = fillet_r - w_thick;
            if (fillet_r1_ < 0.0) //Note: fillet might be provided with inner r = 0.0
            {
              // Inner radius estimate when the outer radius is smaller than the wall: thin walls
              // below the default fillet radius take r1 = t, walls up to 10 mm take 1.5*t, thicker
              // walls take 2*t; e.g. t = 8 mm gives r1 = 12 mm.
              if (w_thick < default_fillet_r)
              {
                fillet_r1_ = w_thick;
              }
              else if (w_thick <= 10.0e-3) // [m]
              {
                fillet_r1_ = 1.5 * w_thick;
              }
              else
              {
                fillet_r1_ = 2.0 * w_thick;
              }

              // The estimate is capped at half the clear web height h so the two inner fillets of
              // one web cannot overlap.
              double hDiv2 = 0.5 * h;
              fillet_r1_ = fillet_r1_ < hDiv2 ? fillet_r1_ : hDiv2;
            }
          }
        }
      }

      #region profile details

      //EN10210 hot-finished wall thickness tapers outward
      if (
      (Math.Abs(lf_width - uf_width) < 4.94e-321) &&
      (Math.Abs(w_thick - uf_thick) < 4.94e-321) &&
      (Math.Abs(w_thick - lf_thick) < 4.94e-321))
      {
        // Only a section whose two widths match and whose three wall thicknesses match takes the
        // constant-thickness path; any other combination, including a trapezoid, goes through the
        // general routine.
        calculateProperties_EN10210(
          lf_width, _height, w_thick, fillet_r, fillet_r1,
          out Zs_,
          out mechanicalProperties_.A,
          out mechanicalProperties_.Iyy,
          out mechanicalProperties_.Izz,
          out mechanicalProperties_.Wply,
          out mechanicalProperties_.Wplz,
          out mechanicalProperties_.Ipp,
          out mechanicalProperties_.Cw);
      }
      //profile with thickness not tapering outward
      else
      {
        double zm; // Z offset of shear center
        calculateProperties_General(
          _height,
          lf_width, uf_width, w_thick, lf_thick, uf_thick,
          fillet_r1, fillet_r,
          out Zs_,
          out mechanicalProperties_.A,
          out mechanicalProperties_.Iyy,
          out mechanicalProperties_.Izz,
          out mechanicalProperties_.Wply,
          out mechanicalProperties_.Wplz,
          out mechanicalProperties_.Ipp,
          out mechanicalProperties_.Cw,
          out zm);
      }

      //profiles with webs and flange thickness not equal to zero
      if ((Zs_ > uf_thick) && (Zs_ < (_height - lf_thick)))
      {
        //calculate manually to maintain influences of eventual difference in uf and lf thickness
        double sy_flange = (Zs_ - uf_thick * 0.5) * uf_thick * uf_width;

        //assume double ended parabola
        double sy_web = (Zs_ - uf_thick) * w_thick_ * 2.0 * ((Zs_ - uf_thick) * 0.5);
        mechanicalProperties_.Sy = sy_flange + sy_web;
      }

      //profiles with webs and flange widths not equal to zero
      if ((uf_width * 0.5) > w_thick)
      {
        double sz_flange = (uf_width * 0.5) * 0.5 * uf_thick * uf_width * 0.5;

        //neglect offset of shear center of web 
        //  -> attack point of shear forces must coincide with shear center
        //  -> shear must be correctly distributed upon the sections
        //  -> parabolic shear profile of web need not to be calculated for shear validation
        //shear area of web taken from equivalent analogy (like profile 41)
        double sz_web = (uf_width * 0.5 - w_thick * 0.5) * w_thick_ * h;

        mechanicalProperties_.Sz = sz_flange + sz_web;
      }
      //else profile is U-shaped

      #endregion

      #region Shear

      //is assumed to be box ~ 41 for calculation of Az, Ay
      //spring effect of thickness not accounted for here
      var b = (lf_width + uf_width) * 0.5;
      //length of the slanted web
      var r = Math.Sqrt(Math.Pow((lf_width - uf_width) / 2, 2) + h * h);
      //inner fillet radius
      var rq = fillet_r1;

      // With fillets present the shear areas split A in proportion to height and mean width; e.g.
      // height 0.1 and b 0.05 give Az = 2/3*A and Ay = 1/3*A, and Az + Ay = A.
      if (fillet_r > 1.0e-20)
      {
        Az = A * _height / (_height + b);
        Ay = A * b / (_height + b);
      }
      else
      {
        // Without fillets Az is two webs of length r (slanted length) plus half of each flange
        // thickness, and Ay is both flanges net of one web thickness and the inner radius.
        Az = 2.0 * w_thick * (r + 0.5 * (lf_thick + uf_thick) - rq);
        Ay = lf_thick * (lf_width - w_thick - rq) + uf_thick * (uf_width - w_thick - rq);
      }

      #endregion

      #region Section Moduli

      // The negative sign makes the modulus for the fibre below the centroid negative, so the
      // signs of Wely_z_neg and Wely_z_pos follow the side of the axis they belong to.
      mechanicalProperties_.Wely_z_neg = -Iyy / (_height - Zs_);
      mechanicalProperties_.Wely_z_pos = Iyy / Zs_;
      // The wider flange sets the extreme fibre for bending about z, so a trapezoid uses
      // max(lf_width, uf_width) / 2 as the distance.
      mechanicalProperties_.Welz_y_neg = 2.0 * Izz / Math.Max(lf_width, uf_width);
      mechanicalProperties_.Welz_y_pos = -Welz_y_neg;

      #endregion

      #region Torsion

      //Compare E.A. Witmer. Elements of approximate structural analysis. John Wiley and Sons, 1964
      //  "Technical notes," N.A.S.A. Langley Research Center, Page 118 
      //Rechtecksröhren nach Chatulla unter Einführung von Hohlraum- und Zusatzanteil 
      //x = 1/(kt * s)
      //http://www.msm.cam.ac.uk/mmd/MMD4/Torsion_of_Closed_Thin_Walled_Tubes.html
      //Eine Beschreibung der Hohlraumberechnungsformel für kt für den geschlossenen Träger sowie für
      //den  offenen Träger unter Anmerkung einer deutlichen Abweichung bei dünnen Wandungen von
      //5-10 % findet sich hier:
      //Saal, H.: Torsion von dünnwandigen Profilen. Stahlbau 79 (2010) 4, Ernst & Sohn Verlag
      //https://onlinelibrary.wiley.com/doi/abs/10.1002/stab.201001298
      //Darin wird nachgewiesen, dass die auch ON B 4600-2 eingeführten Kennwerte kt hinreichend genau
      //ermittelt wurden. 
      double avgFillet_r = (rq + fillet_r) * 0.5;

      double avgHeight = _height - (uf_thick + lf_thick) * 0.5;
      double avgLength = b - w_thick;
      double s = 2.0 * (avgHeight + avgLength - (4.0 - Math.PI) * avgFillet_r);
      double Ih = avgHeight * avgLength - (4.0 - Math.PI) * avgFillet_r * avgFillet_r;

      // delta is the mean wall thickness weighted by wall length: two webs of height plus each
      // flange of its width.
      var delta = (w_thick * _height * 2 + uf_thick * uf_width + lf_thick * lf_width) / (_height * 2 + uf_width + lf_width);

      // Wt divides the torsion constant by the closed-section term 2*Ih/s plus half the mean
      // thickness.
      mechanicalProperties_.Wt = Ipp / (2.0 * Ih / s + delta * 0.5);

      // Imperfection factors per product: 0.21 for hot finished, 0.49 for rolled, 0.34 for every
      // other product.
      if (product == Production.hot_finished)
      {
        alpha_y = 0.21;
        alpha_z = 0.21;
      }
      else if (product == Production.rolled)
      {
        alpha_y = 0.49;
        alpha_z = 0.49;
      }
      else
      {
        alpha_y = 0.34;
        alpha_z = 0.34;
      }
      #endregion
    }

    public override CroSec_ThinWalled AsCroSecThinWalled()
    {
      var lns = new System.Collections.Generic.List<Line2YZ>();
      var thks = new System.Collections.Generic.List<double>();

      // The thin-walled outline puts the top of the upper flange at z = 0 with z pointing
      // downwards, and each line lies on the mid-plane of its wall.
      lns.Add(new Line2YZ(
        new Point2YZ(-uf_width_ * 0.5, -uf_thick_ * 0.5), new Point2YZ(uf_width * 0.5, -uf_thick * 0.5)));
      thks.Add(uf_thick);

      // Web lines run only between the inner faces of the flanges, so wall material is not counted
      // twice at the corners.
      lns.Add(new Line2YZ(
        new Point2YZ(-uf_width_ * 0.5 + w_thick_ * 0.5, -uf_thick_),
        new Point2YZ(-uf_width_ * 0.5 + w_thick_ * 0.5, -_height_ + lf_thick_)));
      thks.Add(w_thick_);

      lns.Add(new Line2YZ(
        new Point2YZ(uf_width_ * 0.5 - w_thick_ * 0.5, -uf_thick_),
        new Point2YZ(uf_width_ * 0.5 - w_thick_ * 0.5, -_height_ + lf_thick_)));
      thks.Add(w_thick_);

      lns.Add(new Line2YZ(
        new Point2YZ(-lf_width_ * 0.5, -_height + lf_thick * 0.5),
        new Point2YZ(lf_width_ * 0.5, -_height + lf_thick * 0.5)));
      thks.Add(lf_thick);

      return new CroSec_ThinWalled(
        "ThinWalled", name_, country_, color_, this.material, lns, thks);
    }

    public virtual System.Collections.Generic.List<Point2YZ> GetVertices()
    {
      // outer corner points of the lower and upper edge
      var ll = new Point2YZ(lf_width * 0.5, -_height + Zs_);
      var lr = new Point2YZ(-lf_width * 0.5, -_height + Zs_);
      var ul = new Point2YZ(-uf_width * 0.5, Zs_);
      var ur = new Point2YZ(uf_width * 0.5, Zs_);

      return new System.Collections.Generic.List<Point2YZ>()
      {
        ll, lr, ul, ur
      };
    }

    /// <summary>
    /// Returns a string that represents the current cross-section.
    /// </summary>
    /// <returns>String that represents the current cross-section</returns>
    public override string ToString()
    {
      string txt = string.Empty;
      // Dimensions are listed only for unnamed sections; a named one shows just the base text.
      if (name == string.Empty)
      {
        UnitConversion cuc = UnitsConversionFactory.Conv().cm();
        txt = " []-Profile:";
        //// Profile Dimensions //
        txt += " height:" + string.Format("{0:0.##}", cuc.toUnit(_height)) + cuc.unitB;
        if (lf_width == uf_width)
        {
          txt += " Flange-width:" + string.Format("{0:0.##}", cuc.toUnit(lf_width)) + cuc.unitB;
        }
        else
        {
          txt += " Upper-width:" + string.Format("{0:0.##}", cuc.toUnit(uf_width)) + cuc.unitB;
          txt += " Lower-width:" + string.Format("{0:0.##}", cuc.toUnit(lf_width)) + cuc.unitB;
        }
        if (lf_thick == uf_thick)
        {
          txt += " Flange-thick:" + string.Format("{0:0.##}", cuc.toUnit(lf_thick)) + cuc.unitB;
        }
        else
        {
          txt += " Upper-thick:" + string.Format("{0:0.##}", cuc.toUnit(uf_thick)) + cuc.unitB;
          txt += " Lower-thick:" + string.Format("{0:0.##}", cuc.toUnit(lf_thick)) + cuc.unitB;
        }
        txt += " SWall-thick:" + string.Format("{0:0.##}", cuc.toUnit(w_thick)) + cuc.unitB;
        txt += " zs:" + string.Format("{0:0.##}", cuc.toUnit(Zs_)) + cuc.unitB;
      }
      return base.ToString() + txt;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a collection of FEM section objects representing the actual cross-section.
    /// </summary>
    /// <param name="model">Model containing this cross-section</param>
    /// <param name="febmodel">FEM equivalent of the Quadaria model (can be null)</param>
    /// <param name="family_id">Index within the family of this cross section.</param>
    /// <returns>A collection of FEM section objects representing the actual cross-section</returns>
    public override System.Collections.Generic.IEnumerable<feb.ElementCroSec> febCroSecs(Model model, feb.Model febmodel, int family_id)
    {
      System.Collections.Generic.List<feb.ElementCroSec> fcsecs = new System.Collections.Generic.List<feb.ElementCroSec>();

      // Both buckling factors are fixed at 1.0 here.
      double k_teor_y = 1.0; // compare ENV 1993-1-1, Eq. 5.45, DIN EN 1993
      double k_teor_z = 1.0;
      // The smaller of the two signed z moduli is handed on, which is the negative one since
      // Welz_y_pos is the negation of Welz_y_neg.
      double Welz = Math.Min(Welz_y_neg, Welz_y_pos);

      // The radius given to the FEM section is the outer radius less half the wall thickness, i.e.
      // the mid-line radius of the corners.
      feb.Beam3DCroSec_RHS la = new feb.Beam3DCroSec_RHS(febmodel.material(model.material_ind(material)),
        _height, w_thick, uf_width, uf_thick, lf_width, lf_thick,
        Zs_, fillet_r - 0.5 * w_thick,
        A, Iyy, Izz, Ipp, k_teor_y, k_teor_z,
        family_id, Wely_z_neg, Wely_z_pos, iy, Welz, iz,
        alpha_y, alpha_z, Wply, Wplz, Wt, Ay, Az, Cw, alpha_lt);

      if (hasEccent)
      {
        la.eccentricity(new feb.Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
      }
      
      fcsecs.Add(la);

      return fcsecs;
    }

    /// <summary>
    /// Returns the default guid for a cross-section.
    /// </summary>
    protected override Guid defaultGuid()
    {
      return new Guid("B2053722-584D-400A-8F41-BBAA08F9108E");
    }

    /// <summary>
    /// Sets all default values for a cross-section.
    /// </summary>
    protected override void setDefaults()
    {
      base.setDefaults();

      UnitConversion cuc = UnitsConversionFactory.Conv().conversion["m"];

      _height_ = cuc.toBase(default_height);
      lf_width_ = cuc.toBase(default_lf_width);
      uf_width_ = cuc.toBase(default_uf_width);
      lf_thick_ = cuc.toBase(default_lf_thick);
      uf_thick_ = cuc.toBase(default_uf_thick);
      w_thick_ = cuc.toBase(default_w_thick);
      fillet_r_ = cuc.toBase(default_fillet_r);
      // A negative inner radius means calculateProperties will estimate it.
      fillet_r1_ = cuc.toBase(-0.004);

      name_ = "Default_Box";
      family_ = "Default_Box";
      id_ = defaultGuid();
    }

    /// <summary>
    /// Profile dependent properties determined for included fillets. Implementation for box profile derived from product
    /// catalogues having superordinate position in the Box-Profile product group classification tree.
    /// </summary>
    /// <param name="B">Flange width [m]</param>
    /// <param name="H">Profile height [m]</param>
    /// <param name="T">Wall thickness</param>
    /// <param name="ro">Outer radius of corners</param>
    /// <param name="ri">Inner radius of corners (see calculateProperties())</param>
    /// <param name="zs">Vertical position of the center of gravity</param>
    /// <param name="A">Cross sectional area [m2]</param>
    /// <param name="Iyy">Second moment of area about the local y axis [m4]</param>
    /// <param name="Izz">Second moment of area about the local z axis [m4]</param>
    /// <param name="Wply">Plastic section modulus about the local y axis [m3]</param>
    /// <param name="Wplz">Plastic section modulus about the local z axis [m3]</param>
    /// <param name="Ipp">Second moment of area in sectorial coordinates [m6]</param>
    /// <param name="Cw">Warping constant [m6]</param>
    protected void calculateProperties_EN10210(
      double B,
      double H,
      double T,
      double ro,
      double ri,
      out double zs,
      out double A,
      out double Iyy,
      out double Izz,
      out double Wply,
      out double Wplz,
      out double Ipp,
      out double Cw)
    {
      // A section with matching thicknesses and widths is symmetric, so the centroid is always at
      // mid-height.
      zs = H * 0.5;

      // Gross rectangle minus hollow, less the corner material lost outside the outer fillets plus
      // that gained inside the inner fillets, each (4 - pi)*r².
      A = 2 * T * (B + H - 2 * T) - (4 - Math.PI) * ((ro * ro) - (ri * ri));

      double A1 = (1 - Math.PI / 4) * ro * ro;
      double A2 = (1 - Math.PI / 4) * ri * ri;
      // Each corner spandrel has its centroid (10 - 3*pi)/(12 - 3*pi)*r from the corner, so d1..d4
      // are the distances of the spandrels from the axes.
      double d1 = H / 2 - (10 - 3 * Math.PI) / (12 - 3 * Math.PI) * ro;
      double d2 = B / 2 - (10 - 3 * Math.PI) / (12 - 3 * Math.PI) * ro;
      double d3 = (H - 2 * T) / 2 - (10 - 3 * Math.PI) / (12 - 3 * Math.PI) * ri;
      double d4 = (B - 2 * T) / 2 - (10 - 3 * Math.PI) / (12 - 3 * Math.PI) * ri;

      // 0.0075451156415966*r^4 is the spandrel's own second moment of area about its centroid.
      double Iyyi1 = 0.0075451156415966 * Math.Pow(ro, 4);
      double Izzi1 = Iyyi1;
      double Iyyi2 = 0.0075451156415966 * Math.Pow(ri, 4);
      double Izzi2 = Iyyi2;

      Iyy = B * Math.Pow(H, 3) / 12 - (B - 2 * T) * Math.Pow((H - 2 * T), 3) / 12
        - 4 * (Iyyi1 + A1 * d1 * d1) + 4 * (Iyyi2 + A2 * d3 * d3);
      Izz = H * Math.Pow(B, 3) / 12 - (H - 2 * T) * Math.Pow((B - 2 * T), 3) / 12
        - 4 * (Izzi1 + A1 * d2 * d2) + 4 * (Izzi2 + A2 * d4 * d4);

      Wply = (B * H * H / 4) - ((B - 2 * T) * (H - 2 * T) * (H - 2 * T) / 4) - 4 * A1 * d1 + 4 * A2 * d3;
      Wplz = (H * B * B / 4) - ((H - 2 * T) * (B - 2 * T) * (B - 2 * T) / 4) - 4 * A1 * d2 + 4 * A2 * d4;

      // Torsion uses the wall mid-line, with the mean corner radius rounding the mid-line
      // perimeter s and enclosed area Ae.
      double r = (ro + ri) * 0.5;
      double s = 2 * (B - T + (H - T)) - 2 * r * (4 - Math.PI);
      double Ae = (B - T) * (H - T) - r * r * (4 - Math.PI);
      double Ae_2 = 2 * Ae * T / s;

      Ipp = Math.Pow(T, 3) * s / 3 + 2 * Ae_2 * Ae;
      Cw = Ipp / (T + Ae_2 / T);
    }

    /// <summary>
    /// Profile dependent properties determined for included fillets determined for box profiles, with neither inner nor
    /// outer thicknesses constant along the profile
    /// </summary>
    /// <param name="H">Profile height [m]</param>
    /// <param name="Bl">Lower flange width [m]</param>
    /// <param name="Bu">Upper flange width [m]</param>
    /// <param name="Tw">Web thickness</param>
    /// <param name="Tl">Lower flange thickness</param>
    /// <param name="Tu">Upper flange thickness</param>
    /// <param name="ri">Inner radius of corners (see calculateProperties())</param>
    /// <param name="ro">Outer radius of corners</param>
    /// <param name="zs">Vertical position of the center of gravity</param>
    /// <param name="A">Cross sectional area [m2]</param>
    /// <param name="Iyy">Second moment of area about the local y axis [m4]</param>
    /// <param name="Izz">Second moment of area about the local z axis [m4]</param>
    /// <param name="Wply">Plastic section modulus about the local y axis [m3]</param>
    /// <param name="Wplz">Plastic section modulus about the local z axis [m3]</param>
    /// <param name="Ipp">Second moment of area in sectorial coordinates [m6]</param>
    /// <param name="Cw">Warping constant [m6]</param>
    /// <param name="zm">Cross-sectional shear center</param>
    protected void calculateProperties_General(double H, double Bl, double Bu, double Tw, double Tl, double Tu, double ri, double ro, out double zs, out double A, out double Iyy, out double Izz, out double Wply, out double Wplz, out double Ipp, out double Cw, out double zm)
    {
      zm = 0;

      // b is the slanted web length; sa = h/b is the sine of the web slope, so a vertical web
      // gives sa = 1 and Tw2 = Tw.
      double h = H - Tl - Tu;
      double b = Math.Sqrt(Math.Pow((Bl - Bu) / 2, 2) + h * h);
      double sa = h / b;
      double ca = sa * sa; //web inclination ~ for Iyy calculation
      double sa2 = 1.0 - ca; //web inclination ~ for Izz calculation
      double Tw2 = Tw / sa; //web thickness measured perpendicularly ~ for Wply calculation
      double lw_y = Math.Pow(b, 3) * Tw / 12; //local web bending inertia ~ flat web
      double lw_z = Math.Pow(Tw, 3) * b / 12; //local web bending inertia ~ slanted web

      double Bm = (Bl + Bu) * 0.5;
      double qm = 0.25 * ro * ro * (4.0 - Math.PI);  //fillet flange corner area of half peel 
      double qi = 0.25 * ri * ri * (4.0 - Math.PI);  //fillet flange corner area of half peel

      double Al = Tu * Bu; //upper flange surface
      double Af = Tl * Bl; //lower flange surface
      double Aw = 2 * b * Tw; //web surface

      #region area

      // A uses whole flange widths plus the webs, adding four inner spandrels and taking off four
      // outer ones.
      A = Al + Af + Aw - (4 * qm - 4 * qi);

      #endregion

      #region centroid

      // 0.22337*r is the spandrel centroid offset (10 - 3*pi)/(12 - 3*pi)*r, and 0.00755*r^4 its
      // own inertia, both as in the symmetric routine.
      double jm = 0.22337 * ro; //fillet flange corner overhang half peel 
      double pm = 0.00755 * Math.Pow(ro, 4.0); //local fillet flange corner inertia half peel 
      double ji = 0.22337 * ri;
      double pi = 0.00755 * Math.Pow(ri, 4.0);

      double zf = Af * Tl * 0.5; //distance of lower flange centroid from bottom laying edge
      double zu = Al * (H - Tu * 0.5); //distance of upper flange centroid from bottom laying edge
      double zw = Aw * (h * 0.5 + Tl); //distance of webs centroid from bottom laying edge
      double zc = 2 * qi * (Tl + H - Tu) - 2 * qm * H; //distance from bottom corner fillets centroid from bottom laying edge

      // The first moments add up from the bottom edge, but zs is returned as H minus that value,
      // i.e. measured down from the top, matching Zs_ as used in sketch and GetVertices.
      zs = H - (zf + zu + zw + zc) / A; //centroid from bottom edge

      #endregion

      #region Iyy

      double Iyyf = Math.Pow(Tl, 3) * Bl / 12 + Math.Pow(H - Tl * 0.5 - zs, 2) * Af; //lower flange
      double Iyyu = Math.Pow(Tu, 3) * Bu / 12 + Math.Pow(zs - Tu * 0.5, 2) * Al; //upper flange
      double Iyyw = 2 * (lw_z * sa2 + lw_y * ca) + Math.Pow(h * 0.5 + Tu - zs, 2) * Aw; //both sloped webs

      double Iyyc = 4 * (pi - pm) + Math.Pow(zs - Tl - ji, 2) * qi * 2 + Math.Pow(H - Tu - ji - zs, 2) * qi * 2 - Math.Pow(zs - jm, 2) * qm * 2 - Math.Pow(H - jm - zs, 2) * qm * 2;

      Iyy = Iyyf + Iyyu + Iyyw + Iyyc;

      #endregion

      #region Izz

      double Izzf = Math.Pow(Bl, 3) * Tl / 12;
      double Izzu = Math.Pow(Bu, 3) * Tu / 12;
      double Izzw = 2 * (lw_z * ca + lw_y * sa2) + Aw * Math.Pow((Bl + Bu) * 0.25 - Tw * 0.5, 2); //both sloped webs

      double Izzc = 4 * (pi - pm) + Math.Pow(Bu * 0.5 - Tw - ji, 2) * qi * 2 + Math.Pow(Bl * 0.5 - Tw - ji, 2) * qi * 2 - Math.Pow(Bu * 0.5 - jm, 2) * qm * 2 - Math.Pow(Bl * 0.5 - jm, 2) * qm * 2;

      Izz = Izzf + Izzu + Izzw + Izzc;

      #endregion

      #region Ipp

      // A closed cell needs all three wall thicknesses non-zero; then torsion uses the Bredt-type
      // closed-tube form 4*A2²*tm/U plus the open-wall term U*tm³/3, with A2 the mean enclosed
      // area and U its perimeter, both reduced at the corners by (4 - pi) times the mean fillet
      // radius.
      if ((Math.Abs(Tw) > 1.0e-20) && (Math.Abs(Tl) > 1.0e-20) && (Math.Abs(Tu) > 1.0e-20))
      {
        var r = (ri + ro) * 0.5;
        var s = H - (Tu + Tl) * 0.5;
        var b2 = Bm - Tw;
        var U = 2 * (s + b2 - (4 - Math.PI) * r); //superficial circumference (arc length of peel)
        var A2 = s * b2 - (4 - Math.PI) * r * r; //mean area
        var tm = (Tw * H * 2 + Tu * Bu + Tl * Bl) / (H * 2 + Bu + Bl); //mean wall thickness

        Ipp = 4 * A2 * A2 / U * tm + U * Math.Pow(tm, 3) / 3;
        Cw = Ipp / (2 * A2 / U + tm);
        MechanicalProperties.Wt = Ipp / (2 * A2 / U + tm * 0.5);
      }
      else
      {
        // With any wall missing the section is open, so Ipp falls back to the sum of t³*l/3 over
        // the walls, and Cw and the shear centre offset zm come from the channel formulas below.
        var Iyyf2 = Math.Pow(uf_thick, 3) * uf_width / 3;
        var Iyyu2 = Math.Pow(lf_thick, 3) * lf_width / 3;
        var Iyyw2 = 2 * Math.Pow(w_thick, 3) * b / 3;

        Ipp = Iyyf2 + Iyyu2 + Iyyw2;

        var a2 = H;
        var clT = Tw;
        // The remaining flange is the lower one when Tl is non-zero, otherwise the upper one; it
        // supplies the width and thickness for the channel warping terms.
        var b2 = Math.Abs(Tl) > 1.0e-20 ? Bl : Bu;
        var t2 = Math.Abs(Tl) > 1.0e-20 ? Tl : Tu;
        var zm2 = (Bl + Bu) * 0.5;

        var clI1 = clT * a2 * b2 * b2 / 4.0;
        var clI2 = t2 * Math.Pow(zm2, 3) / 12.0;
        var clI3 = 2.0 * clI1 + clI2;

        Cw = (clI1 * clI1 + 2.0 * clI1 * clI2) / clI3 * a2 * a2 / 3.0;
        // zm is only set here; for a closed cell it stays 0, so the shear centre of a box is taken
        // at the reference axis.
        zm = -zs + clI1 / clI3 * a2;
        mechanicalProperties_.Wt = Ipp / Math.Max(Math.Max(uf_thick, lf_thick), w_thick); //More or less an approximation ...
      }

      #endregion

      #region Section moduli

      Wply = 2 * (
        zs * Al + Math.Pow(zs - Tu, 2) * Tw2 -
        (zs - jm) * qm * 2 + (zs - Tl - ji) * qi * 2);
      Wplz = (Al * Bu + Af * Bl) * 0.25 + Aw * (Bl + Bu) * 0.25 - (Bu * 0.5 - jm) * qm * 2 -
             (Bl * 0.5 - jm) * qm * 2 + (Bu * 0.5 - ji - Tw) * qi * 2 + (Bl * 0.5 - ji - Tw) * qi * 2;

      #endregion
    }

    /// <summary>
    /// Returns the stresses that a given force and moment create upon the element at different cross-section positions.
    /// </summary>
    /// <param name="N">Normal force [N]</param>
    /// <param name="M">Bending moment [Nm]</param>
    public override CroSec_Beam.BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
    {
      CroSec_Beam.BeamStressesDetailed detailedStresses = base.StressesDetailed(N, M);

      // Normal stress takes the axial force over the gross area.
      double Normal = N.X / A; // Normal stress

      // Web stresses are sampled where the fillets end, one outer radius inside each flange.
      double r_up_flange_delta = uf_thick + fillet_r;
      double Bend1Up = Normal + M.Y * (Zs_ - r_up_flange_delta) / Iyy + M.Z / Welz_y_neg;
      double Bend2Up = Normal + M.Y * (Zs_ - r_up_flange_delta) / Iyy + M.Z / Welz_y_pos;

      double r_low_flange_delta = _height - lf_thick - fillet_r;
      double Bend1Low = Normal + M.Y * (Zs_ - r_low_flange_delta) / Iyy + M.Z / Welz_y_neg;
      double Bend2Low = Normal + M.Y * (Zs_ - r_low_flange_delta) / Iyy + M.Z / Welz_y_pos;

      double SUp = Math.Min(Bend1Up, Bend1Low);
      double SLow = Math.Min(Bend2Up, Bend2Low);

      // Each web takes the pair of upper and lower stresses belonging to the side that holds the
      // smallest stress of the two z moduli.
      detailedStresses.sigWebU = (SUp < SLow) ? Bend1Up : Bend2Up;
      detailedStresses.sigWebL = (SUp < SLow) ? Bend1Low : Bend2Low;

      return detailedStresses;
    }

    #endregion
  }
}
