using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;
using OM = ObjectDumping;


namespace Quadaria.CrossSections
{
  /// <summary>
  /// Cross section of a spring, given by six spring rates.
  /// </summary>
  [Serializable()]
  [DataContract]
  public class CroSec_Spring : CroSec, ISerializable
  {
    /// <summary>
    /// Shape code returned by shape(); kept in line with the literal there so both report the same
    /// identifier.
    /// </summary>
    public const string shapeID = "S";

    /// <summary>
    /// Six S-rates as double array;
    /// first three: translational spring rates in global x,y,z direction,
    /// next three: rotational spring rates in global x,y,z directions.
    /// </summary>
    [DataMember] 
    private readonly double[] _c = new double[6];

    /// <summary>
    /// Public parameterless Constructor for XML serialization.
    /// </summary>
    public CroSec_Spring()
    { }

    /// <summary>
    /// Stores the caller's array itself, not a copy, so later changes to that array change this
    /// section's rates; it must hold at least six entries, since febCroSec and ToString read
    /// indices 0 to 5.
    /// </summary>
    public CroSec_Spring
    ( string  _family
    , string  _name
    , string  _country
    , Color?  _color
    , double[] _c
    )
      : base(_family, _name, _country, _color)
    { this._c = _c; }


    /// <summary>
    /// De-serialzation constructor.
    /// </summary>
    protected CroSec_Spring(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Reads the rates under the key "C", which must match the key written in GetObjectData.
      this._c = (double[])info.GetValue("C", typeof(double[]));
    }


    /// <summary>
    /// Six S-rates as double array; 
    /// first three: translational spring rates in global x,y,z direction,
    /// next three: rotational spring rates in global x,y,z directions.
    /// </summary>
    public double[] c => this._c;

    /// <summary>
    /// A spring has no material, so it reports an empty name and a null material.
    /// </summary>
    public override string materialName => "";
    public override FemMaterial material => null;
    /// <summary>
    /// Yields a one-element list holding null rather than an empty list, so callers iterating
    /// Materials must tolerate a null entry.
    /// </summary>
    public override IEnumerable<FemMaterial> Materials => new List<FemMaterial>() { this.material };


    /// <summary>
    /// six constants describing the stiffnesses of the virtual spring.
    /// </summary>
    public override double?[] props
    {
      get
      {
        // Copies the rates into a fresh nullable array, so writing into the returned array does
        // not change the section.
        double?[] ans = new double?[this.c.Length];
        for (uint i = 0; i < this.c.Length; i++)
          ans[i] = this.c[i];
        return ans;
      }
      set
      {
        // A null entry keeps the current rate, so a partial update can pass null for the rates it
        // leaves alone; value must have at least as many entries as c.
        for (uint i = 0; i < this.c.Length; i++)
          this.c[i] = value[i] ?? this.c[i];
        // The rates changed, so the section gets a new identity.
        this.renewGuid();
      }
    }
    /// <summary>
    /// six constants describing the stiffnesses of the virtual spring.
    /// </summary>
    protected override int nProps => this.c.Length;


    public override Point2YZ GetCenterOfGravityLocLoc => Point2YZ.Unset;


    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitCroSecSpring(this);
    }

    /// <summary>
    /// The spring has no geometric properties to derive, so there is nothing to compute.
    /// </summary>
    public override void calculateProperties()
    {
    }


    public override feb.ElementCroSec febCroSec(IEnumerable<feb.Material> materials)
    {
      // Rates go in order x, y, z translation, then x, y, z rotation.
      feb.Spring3DCroSec febCroSec 
        = new feb.Spring3DCroSec(this.c[0],this.c[1],this.c[2]
                                ,this.c[3],this.c[4],this.c[5]);

      if (this.hasEccent)
        febCroSec.eccentricity(new feb.Vec3d(this.eccent_.X, this.eccent_.Y, this.eccent_.Z));

      return febCroSec;
    }


    

    public override IEnumerable<feb.ElementCroSec> febCroSecs
    (Model model, feb.Model febmodel, int family_id)
    { 
      // The materials argument is passed as null because the spring section does not use any
      // material.
      feb.ElementCroSec febcrosec = this.febCroSec(null);
      febcrosec.setFamilyIndex(family_id);
      yield return febcrosec;
    }

    public override double getHeight() => 0.0;
    public override double getThickness() => 0.0;

    public override void modifyHeight(double v)
    { /* do nothing */ }

    public override void modifyThickness(double value)
    { /* do nothing */ }


    public override string shape() => "S";

    public override string ToString()
    {
      string localDescription = string.Empty;
      // A named section is described by its name from the base text; only an unnamed one lists its
      // six rates.
      if (this.name == string.Empty)
      { 
        UnitsConversionFactory cf = UnitsConversionFactory.Conv();
        UnitConversion stiffLen = cf.kN_m();
        UnitConversion stiffRot = cf.kNm_rad();

        localDescription = " Spring:"
               + " Ctx:" + string.Format("{0:0.##}", stiffLen.toUnit(this.c[0])) + stiffLen.unitB
               + " Cty:" + string.Format("{0:0.##}", stiffLen.toUnit(this.c[1])) + stiffLen.unitB
               + " Ctz:" + string.Format("{0:0.##}", stiffLen.toUnit(this.c[2])) + stiffLen.unitB
               + " Crx:" + string.Format("{0:0.##}", stiffRot.toUnit(this.c[3])) + stiffRot.unitB
               + " Cry:" + string.Format("{0:0.##}", stiffRot.toUnit(this.c[4])) + stiffRot.unitB
               + " Crz:" + string.Format("{0:0.##}", stiffRot.toUnit(this.c[5])) + stiffRot.unitB;
      }
      return base.ToString() + localDescription;
    }


    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("C", this._c);
    }


    protected override Guid defaultGuid()
    {
      // Generate new Guid (e.g. on https://www.guidgen.com/) and add
      // "new Guid" to show up in the Intellisense. Use the .Net Guid and
      // not the Quadaria or System.Windows one. The "-" are needed as well.
      return new Guid("8B23A7C8-AD18-4D6B-A651-EA07C7372BE6");
    }


    /// <summary>
    /// Sets the default values.
    /// </summary>
    protected override void setDefaults()
    {
      // Defaults are all zero, i.e. a spring without stiffness in every direction.
      this.c[0] = 0.0;  // [kN/m]
      this.c[1] = 0.0;  // [kN/m]
      this.c[2] = 0.0;  // [kN/m]
      this.c[3] = 0.0;  // [kNm/rad]
      this.c[4] = 0.0;  // [kNm/rad]
      this.c[5] = 0.0;  // [kNm/rad]
      this.family_ = "Default_Spring";
      this.name_ = "Default_Spring";
      this.id_ = this.defaultGuid();
    }

    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      // A spring has no cross-section geometry, so it reports zero strain at an unset location for
      // both extremes.
      return (
          (0.0, Point2YZ.Unset),
          (0.0, Point2YZ.Unset)
        );
    }
  }
}
