using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using feb;

namespace Quadaria.CrossSections
{
  /// <summary>
  /// Represents a simple spring type of cross section that inserts a Spring3D element in the FEM model, 
  /// instead of a beam element. The spring can have different stiffness values (in the 6 DOFs)
  /// </summary>
  [System.Serializable()]
  [DataContract]
  public class CroSec_Spring : CroSec
  {
    /// <summary>
    /// Shared instance returned by defaultCroSec; it is created on first access.
    /// </summary>
    [System.NonSerialized()]
    static CroSec_Spring _default_crosec = null;
    /// <summary>
    /// Six stiffness values: translations along x, y, z at indices 0 to 2, rotations about x, y, z
    /// at indices 3 to 5.
    /// </summary>
    [DataMember()]
    public double[] c;

    public CroSec_Spring() : base("Spring", "Spring", "")
    {
      // All six stiffnesses start at zero.
      c = new double[6];
    }

    public CroSec_Spring(string _family, string _name, string _country, double[] _c) : base(_family, _name, _country)
    {
      // The array is stored as given, not copied. setDefaults writes indices 0 to 5, so it needs
      // at least six entries.
      c = _c;
    }

    /// <summary>
    /// Every caller gets the same instance, so a change made through one caller is seen by all.
    /// </summary>
    public static CroSec_Spring defaultCroSec
    {
      get
      {
        if (_default_crosec == null)
          _default_crosec = new CroSec_Spring();
        return _default_crosec;
      }
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitCroSecSpring(this);
    }


    /// <summary>
    /// Gets / sets the props of this CroSec
    /// </summary>
    public override double?[] props
    {
      get
      {
        double?[] _props = new double?[c.Length];
        for (int i = 0; i < c.Length; i++)
          _props[i] = c[i];
        return _props;
      }
      set
      {
        // A null entry leaves that stiffness unchanged. value needs at least c.Length entries.
        for (int i = 0; i < c.Length; i++)
          c[i] = (value[i] != null ? ((double?)value[i]).GetValueOrDefault() : c[i]);
      }
    }

    /// <summary>
    /// Gets the topological type of this CroSec
    /// </summary>
    public override string shape()
    {
      return "S";
    }

    public override string ToString()
    {
      string add = "";
      // The stiffness summary is appended only for unnamed sections.
      if (this.name == "")
      {


        var conv = Utilities.UnitsConversionFactories.Conv();
        var convL = conv.kN_m();
        var convPhi = conv.kNm_rad();


        add = " Spring:";
        // Translational stiffnesses use the kN/m conversion and rotational ones use kNm/rad.
        add = add + " Ctx:" + string.Format("{0:0.##}", convL.toUnit(c[0])) + convL.unitB;
        add = add + " Cty:" + string.Format("{0:0.##}", convL.toUnit(c[1])) + convL.unitB;
        add = add + " Ctz:" + string.Format("{0:0.##}", convL.toUnit(c[2])) + convL.unitB;
        add = add + " Crx:" + string.Format("{0:0.##}", convPhi.toUnit(c[3])) + convPhi.unitB;
        add = add + " Cry:" + string.Format("{0:0.##}", convPhi.toUnit(c[4])) + convPhi.unitB;
        add = add + " Crz:" + string.Format("{0:0.##}", convPhi.toUnit(c[5])) + convPhi.unitB;
      }
      return ToString(add);
    }

    public override void setDefaults()
    {
      c[0] = 0.0;
      c[1] = 0.0;
      c[2] = 0.0;
      c[3] = 0.0;
      c[4] = 0.0;
      c[5] = 0.0;

    }

    public override List<feb.ElementCroSec> FECroSecs(int family_id)
    {
      List<ElementCroSec> ret = new List<ElementCroSec>();
      var sp = new Spring3DProperties(c[0], c[1], c[2], c[3], c[4], c[5]);
      // Clearing swigCMemOwn keeps the managed wrapper from freeing the native object when it is
      // collected.
      sp.swigCMemOwn = false;
      if (this.hasEccent)
        sp.eccentricity(new Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
      ret.Add(sp);
      return ret;
    }

    public override double getThickness()
    {
      return 0; // Currently not supported
    }

    public override void modifyThickness(double value)
    {
      // Not supported
    }

    public override double getHeight()
    {
      return 0; // Currently not supported
    }

    public override void modifyHeight(double v)
    {
      // Not supported
    }

    public override void calculateProperties()
    {
      // The DOF-stiffness props are already given and just need to be returned after each analysis
    }

    public override void stiffness(double L, double E, out double axial_stiffness, out double bending_stiffness)
    {
      axial_stiffness = c[0];
      // Bending stiffness is the largest rotational value: c[3..5] = 2, 7, 4 gives 7. L and E are
      // ignored.
      bending_stiffness = Math.Max(c[3], Math.Max(c[4], c[5]));
    }
  }
}
