/*
 * Defines the beam element, a straight-line element that holds its own cross section. That cross
 * section may only be a beam or a spring section. The class builds on BuilderElementStraightLine
 * for position, joint and buckling data. When the element is taken apart for analysis, it replaces
 * the base's placeholder joint values with the values from its joint. Copying, cloning and
 * serialization each add the cross-section reference on top of what the base classes handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
  /// <summary>
  /// A piece-wise straight line allowing bending moments
  ///  with 2 nodal lines  (6 dof). Has an orientation, a
  ///  cross section.
  /// </summary>
  [Serializable]
  public class BuilderBeam : BuilderElementStraightLine, ISerializable
  {
    // properties

    // cross section of type Quadaria.CroSec.CroSec_Beam
    protected Quadaria.CrossSections.CroSec crosec_ = CroSec_Default.Instance().beam;

    // constructors

    public BuilderBeam()
    {
        
    }

    /// <summary>
    /// Construct a Beam with node indexes.
    /// </summary>
    /// <param name="vtx1">Index of the starting point</param>
    /// <param name="vtx2">Index of the end point</param>
    public BuilderBeam(int vtx1, int vtx2) : base(vtx1, vtx2)
    {
      
    }

    public BuilderBeam(System.Guid guid, int vtx1, int vtx2) : base(guid, vtx1, vtx2)
    {
      
    }

    public BuilderBeam(Point3 p1, Point3 p2) : base(p1, p2)
    {
      
    } 

    public BuilderBeam(System.Guid guid, Point3 p1, Point3 p2) : base(guid, p1, p2)
    {
     
    }

    /// <summary>
    /// Restores the base-class state first, then reads the section under the same "CroSec" key that
    /// GetObjectData writes.
    /// </summary>
    protected BuilderBeam(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      crosec_ = (Quadaria.CrossSections.CroSec) info.GetValue("CroSec", typeof(Quadaria.CrossSections.CroSec));
    }

    // methods

    /// <summary>
    /// Cross section of the beam as a reference
    /// </summary>
    public override Quadaria.CrossSections.CroSec crosec
    {
      get { return crosec_; }
      set
      {
        // Only beam and spring sections survive these two casts. Any other type, or null, leaves
        // croSecBeam null.
        CrossSections.CroSec croSecBeam = value as CrossSections.CroSec_Beam;
        if (croSecBeam == null)
        {
          croSecBeam = value as CrossSections.CroSec_Spring;
        }

        // The type pattern matches only a non-null reference, so a null from the casts above falls
        // to the default branch and throws.
        switch (croSecBeam)
        {
          case CrossSections.CroSec croSec:
            crosec_ = croSec;
            break;
          default:
            throw new Exception("The provided cross section is not a beam cross section.");
        }
      }
    }

    /// <summary>
    /// Shallow copy of a beam
    /// </summary>
    /// <returns>a copy of the element.</returns>
    public override BuilderElement Clone()
    {
      // MemberwiseClone copies references, so the clone shares the cross section, joint,
      // eccentricity, position, orientation, secondary-ID set and buckling list with the original.
      // Callers must use CloneSecondaryIDs or CloneBucklingLength before changing those in place.
      return (BuilderElement)MemberwiseClone();
    }

    public void Copy(BuilderBeam other)
    {
        if (this == other)
            return;

        // Resolves to BuilderElementStraightLine.Copy, which copies the joint, the buckling
        // lengths and lg, and then calls BuilderElement.Copy for the shared fields.
        base.Copy(other);
        crosec_ = other.crosec_;
    }

    /// <summary>
    /// Disassembles the element.
    /// </summary>
    public override void disassembleElement(
      out IReadOnlyList<Point3> out_points,
      out Line3 out_axis,
      out CrossSections.CroSec out_crosec,
      out List<double> out_joint,
      out Materials.FemMaterial out_material,
      out Vector3 out_ecce_loc,
      out Vector3 out_ecce_glo,
      out Plane3 out_localPlane,
      out Vector3? out_x_ori,
      out Vector3? out_y_ori,
      out Vector3? out_z_ori,
      out double out_alpha,
      out double out_bklLenY,
      out double out_bklLenZ,
      out double out_bklLenLt,
      out double out_zg,
      out Vector3? out_nII,
      MessageLogger logger)
    {
      double inf = -1.0;

      base.disassembleElement(
        out out_points, 
        out out_axis,
        out out_crosec, 
        out out_joint, 
        out out_material, 
        out out_ecce_loc, 
        out out_ecce_glo,
        out out_localPlane,
        out out_x_ori, 
        out out_y_ori, 
        out out_z_ori, 
        out out_alpha, 
        out out_bklLenY,
        out out_bklLenZ,
        out out_bklLenLt, 
        out out_zg,
        out out_nII, 
        logger);

      // The base call has already filled all 12 slots with -1.0. Each slot is now taken from the
      // joint, and a null entry keeps that same -1.0.
      for (int i = 0; i < 12; i++)
      {
        out_joint[i] = joint.c[i] ?? inf;
      }
    }

    /// <summary>
    /// Builds a single semicolon-separated line. Eccentricities and modified sizes are converted
    /// with the cm conversion, buckling lengths with the base length unit, and nII with the
    /// point-load unit.
    /// </summary>
    public override string ToString()
    {
      UnitsConversionFactory uf = UnitsConversionFactory.Conv();
      var ul = uf.cm();
      var fl = uf.base_length;
      var fl_load = uf.PointLoad();
      
      string s = string.Empty;
      // A beam without bending stiffness is labelled as a truss.
      s = bending_stiff ? "Beam "  : "Truss ";
      s += "'" + id + "';";
      s += this._position + ";";

      s += "crosec:" + crosec.name + ";";
      s += "mod.height:";
      // Only a positive value counts as set. The default of -1.0 prints as "-".
      if (modified_height > 0)
        s += ul.toUnit(modified_height) + ul.unitB + ";";
      else
        s += "-;";
      s += "mod.thickness:";
      if (modified_thick > 0)
        s += ul.toUnit(modified_thick) + ul.unitB + ";";
      else
        s += "-;";

      if (is_active)
        s += "active;";
      else
        s += "inactive;";

      if (is_valid)
        s += "valid;";
      else
        s += "invalid;";

      s += "ecce-loc:";
      s += "(" + ul.toUnit(ecce_loc.X) + "/" + ul.toUnit(ecce_loc.Y) + "/" + ul.toUnit(ecce_loc.Z) + ")" + ul.unitB + ";";
      s += "ecce-glo:";
      s += "(" + ul.toUnit(ecce_glo.X) + "/" + ul.toUnit(ecce_glo.Y) + "/" + ul.toUnit(ecce_glo.Z) + ")" + ul.unitB + ";";

      s += "Buckling:";
      if (canBuckle)
        s += "on;";
      else
        s += "off;";
      // Prints the stored value as is, so an estimated length shows as negative and an unset one
      // as 0.
      s += "BklLenY:" + fl.toUnit(BucklingLength(BucklingDir.bklY)) + fl.unitB + ";";
      s += "BklLenZ:" + fl.toUnit(BucklingLength(BucklingDir.bklZ)) + fl.unitB + ";";
      s += "BklLenLt:" + fl.toUnit(BucklingLength(BucklingDir.bklLT)) + fl.unitB + ";";
      s += "lg:" + ul.toUnit(lg) + ul.unitB + ";";
      s += "nII:" + fl_load.toUnit(nII) + fl_load.unitB + ";";

      s += this.Ori.ToString();
      s += base.ToString();

      return s;
    }

    // Serialization stuff

    /// <summary>
    /// Implementation for the ISerialized interface,
    ///  serializes the data needed to recreate the beam.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The key must match the one read in the serialization constructor.
      info.AddValue("CroSec", this.crosec_);
    }
  }
}
