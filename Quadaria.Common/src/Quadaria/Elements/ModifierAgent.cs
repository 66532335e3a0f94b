/*
 * Modifier agents hold a set of element properties together with one flag per property that
 * records whether it was set. Each overridden setter writes through to the base class and raises
 * its flag, and the getters just read the base value. ModifierBeam.Modify and ModifierShell.modify
 * clone a given element and copy onto the clone only the flagged values, a non-default orientation
 * and, for beams, buckling lengths set by the user. ContainsModifications reports whether Modify
 * would change anything, and ToString lists only the flagged changes in display units. The flags
 * are written in GetObjectData and read back in the serialization constructor under the same key
 * strings, so both sides must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
  #region BuilderElement
  /// <summary>
  /// A modifier agent for beam elements. This contains modifications for certain beams to be applied to all model beams
  /// </summary>
  [Serializable(), DataContract]
  public class ModifierBeam : BuilderBeam, ISerializable
  {
    #region Members
    /// <summary>
    /// The flags start false and become true only in property setters. The only shown path that
    /// sets them false again is deserializing a stored false.
    /// </summary>
    [DataMember] private bool _mod_NIi = false;
    [DataMember] private bool _mod_lg = false;
    [DataMember] private bool _modBendingStiff = false;
    [DataMember] private bool _modCanBuckle = false;
    [DataMember] private bool _modCrosec = false;
    [DataMember] private bool _modEcceGlo = false;
    [DataMember] private bool _modEcceLoc = false;
    [DataMember] private bool _modIsActive = false;
    [DataMember] private bool _modModifiedHeight = false;
    [DataMember] private bool _modModifiedThick = false;
    #endregion

    #region Properties
    /// <summary>
    /// Crossection of element
    /// </summary>
    public override CroSec crosec
    {
      // The getter returns crosec_ directly, while the setter goes through base.crosec and raises
      // the flag.
      get { return crosec_; }
      set
      {
        base.crosec = value;
        _modCrosec = true;
      }
    }

    /// <summary>
    /// id has no flag and is never copied by Modify. ToString shows it as the name the agent
    /// applies to.
    /// </summary>
    public override string id
    {
      get { return _id; }
      set { _id = value; }
    }
    public override bool canBuckle
    {
      get { return base.canBuckle; }
      set
      {
        base.canBuckle = value;
        _modCanBuckle = true;
      }
    }
    public override double nII
    {
      get { return base.nII; }
      set
      {
        base.nII = value;
        _mod_NIi = true;
      }
    }

    public override double lg
    {
      get { return base.lg; }
      set
      {
        base.lg = value;
        _mod_lg = true;
      }
    }
    public override bool bending_stiff
    {
      get { return base.bending_stiff; }
      set
      {
        base.bending_stiff = value;
        _modBendingStiff = true;
      }
    }
    /// <summary>
    /// Eccentricity in local coordinate system
    /// </summary>
    public override Vector3 ecce_loc
    {
      get { return base.ecce_loc; }
      set
      {
        base.ecce_loc = value;
        _modEcceLoc = true;
      }
    }
    /// <summary>
    /// Eccentricity in global coordinate system
    /// </summary>
    public override Vector3 ecce_glo
    {
      get { return base.ecce_glo; }
      set
      {
        base.ecce_glo = value;
        _modEcceGlo = true;
      }
    }
    /// <summary>
    /// The height in global Z-direction of the cross-section calculated from the solid
    /// </summary>
    public override double modified_height
    {
      get { return base.modified_height; }
      set
      {
        base.modified_height = value;
        _modModifiedHeight = true;
      }
    }
    /// <summary>
    /// The thickness in global X-direction of the cross-section calculated from the solid
    /// </summary>
    public override double modified_thick
    {
      get { return base.modified_thick; }
      set
      {
        base.modified_thick = value;
        _modModifiedThick = true;
      }
    }
    /// <summary>
    /// Is the element active
    /// </summary>
    public override bool is_active
    {
      get { return base.is_active; }
      set
      {
        base.is_active = value;
        _modIsActive = true;
      }
    }
    #endregion

    #region methods
    public override BuilderElement Clone()
    {
      return (BuilderElement)MemberwiseClone();
    }

    /// <summary>
    /// True if any flag is set, any of the three buckling lengths is a user value, or the
    /// orientation is not the default. A new agent whose only change is lg returns true.
    /// </summary>
    public bool ContainsModifications()
    {
      return
        _modCrosec ||
        _modCanBuckle ||
        _mod_lg ||
        _mod_NIi ||
        _modBendingStiff ||
        _modEcceLoc ||
        _modEcceGlo ||
        _modModifiedHeight ||
        _modModifiedThick ||
        _modIsActive ||
        BucklingLength_IsUserValue(BucklingDir.bklY) ||
        BucklingLength_IsUserValue(BucklingDir.bklZ) ||
        BucklingLength_IsUserValue(BucklingDir.bklLT) ||
        !Ori.IsDefault;
    }

    /// <summary>
    /// Apply modification and returns new element
    /// </summary>
    /// <param name="elem">element to modify</param>
    /// <returns>modified element</returns>
    public BuilderElementStraightLine Modify(BuilderElementStraightLine elem)
    {
      // The clone is what gets changed and returned. Values whose flag is unset keep the clone's
      // own values, whatever this agent holds for them.
      BuilderElementStraightLine newBeam = (BuilderElementStraightLine)elem.Clone();

      if (_modCrosec) newBeam.crosec = crosec;
      if (_modCanBuckle) newBeam.canBuckle = canBuckle;
      if (_mod_lg) newBeam.lg = lg;
      if (_mod_NIi) newBeam.nII = nII;
      if (_modBendingStiff) newBeam.bending_stiff = bending_stiff;
      if (_modEcceLoc) newBeam.ecce_loc = ecce_loc;
      if (_modEcceGlo) newBeam.ecce_glo = ecce_glo;
      if (_modModifiedHeight) newBeam.modified_height = modified_height;
      if (_modModifiedThick) newBeam.modified_thick = modified_thick;
      if (_modIsActive) newBeam.is_active = is_active;

      // The orientation carries no flag. Any non-default Ori is assigned to the clone as is.
      if (!Ori.IsDefault)
        newBeam.Ori = Ori;

      // Buckling lengths have no flag; only those that are user values are copied.
      foreach (BucklingDir dir in Enum.GetValues(typeof(BucklingDir)))
      {
        // The stored value is read straight from _bucklingLength, indexed by the enum's integer
        // value, for every BucklingDir whose length is a user value.
        if (BucklingLength_IsUserValue(dir))
          newBeam.BucklingLength_Set(dir, _bucklingLength[(int)dir]);
      }

      return newBeam;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Heights, thicknesses and eccentricities are shown in cm, buckling lengths and lg in the base
    /// length unit, and nII in point-load units. Each flagged change is added as a " name:value;"
    /// part, with the cross section last. An agent with id "A" whose only change is is_active =
    /// false prints "BeamAgent applies to 'A'; inactive;".
    /// </summary>
    public override string ToString()
    {
      UnitsConversionFactory convFac = UnitsConversionFactory.Conv();
      UnitConversion fromLength = convFac.cm();
      UnitConversion intLength = convFac.base_length;
      UnitConversion fromForces = convFac.PointLoad();

      string strOutput =
        $"BeamAgent applies to '{id}';";

      if (_modModifiedHeight)
        strOutput = $"{strOutput} mod.height:{fromLength.toUnit(modified_height)}{fromLength.unitB};";

      if (_modModifiedThick)
        strOutput = $"{strOutput} mod.thickness:{fromLength.toUnit(modified_thick)}{fromLength.unitB};";

      if (_modIsActive)
      {
        if (is_active)
          strOutput += " active;";
        else
          strOutput += " inactive;";
      }

      if (_modBendingStiff)
      {
        if (bending_stiff)
          strOutput += " Beam;";
        else
          strOutput += " Truss;";
      }

      if (_modEcceLoc)
        strOutput = $"{strOutput} ecce-loc:({fromLength.toUnit(ecce_loc.X)}/{fromLength.toUnit(ecce_loc.Y)}/{fromLength.toUnit(ecce_loc.Z)}){fromLength.unitB};";

      if (_modEcceGlo)
        strOutput = $"{strOutput} ecce-glo:({fromLength.toUnit(ecce_glo.X)}/{fromLength.toUnit(ecce_glo.Y)}/{fromLength.toUnit(ecce_glo.Z)}){fromLength.unitB};";

      if (_modCanBuckle)
      {
        strOutput += " buckling:";
        if (canBuckle)
          strOutput += "on;";
        else
          strOutput += "off;";
      }

      if (BucklingLength_IsUserValue(BucklingDir.bklY))
        strOutput = $"{strOutput} BklLenY:{intLength.toUnit(BucklingLength(BucklingDir.bklY))}{intLength.unitB};";

      if (BucklingLength_IsUserValue(BucklingDir.bklZ))
        strOutput = $"{strOutput} BklLenZ:{intLength.toUnit(BucklingLength(BucklingDir.bklZ))}{intLength.unitB};";

      if (BucklingLength_IsUserValue(BucklingDir.bklLT))
        strOutput = $"{strOutput} BklLenLt:{intLength.toUnit(BucklingLength(BucklingDir.bklLT))}{intLength.unitB};";

      if (_mod_lg)
        strOutput = $"{strOutput} lg:{intLength.toUnit(lg)}{intLength.unitB};";

      if (_mod_NIi)
        strOutput = $"{strOutput} nII:{fromForces.toUnit(nII)}{fromForces.unitB};";

      // Ori.ToString is appended without a leading space.
      if (!Ori.IsDefault)
        strOutput += Ori.ToString();

      if (_modCrosec)
        strOutput = $"{strOutput} crosec: {crosec}";

      return strOutput;
    }

    /// <summary>
    /// The keys here must match those read in the serialization constructor. The buckling lengths
    /// and the orientation are left to the base class.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("ModLg", _mod_lg);
      info.AddValue("ModNIi", _mod_NIi);
      info.AddValue("ModBendingStiff", _modBendingStiff);
      info.AddValue("ModCanBuckle", _modCanBuckle);
      info.AddValue("ModCrosec", _modCrosec);
      info.AddValue("ModEcceGlo", _modEcceGlo);
      info.AddValue("ModEcceLoc", _modEcceLoc);
      info.AddValue("ModIsActive", _modIsActive);
      info.AddValue("ModModifiedHeight", _modModifiedHeight);
      info.AddValue("ModModifiedThick", _modModifiedThick);
    }
    #endregion

    #region Constructors
    /// <summary>
    /// id starts as an empty string, not null, so ToString can format it at once.
    /// </summary>
    public ModifierBeam()
    {
      id = string.Empty;
    }
    #endregion

    #region Serialization
    /// <summary>
    /// SerializationInfo.GetValue throws if a key is missing, so data without these flag entries
    /// cannot be read by this constructor.
    /// </summary>
    protected ModifierBeam(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      _mod_lg = (bool)info.GetValue("ModLg", typeof(bool));
      _mod_NIi = (bool)info.GetValue("ModNIi", typeof(bool));
      _modBendingStiff = (bool)info.GetValue("ModBendingStiff", typeof(bool));
      _modCanBuckle = (bool)info.GetValue("ModCanBuckle", typeof(bool));
      _modCrosec = (bool)info.GetValue("ModCrosec", typeof(bool));
      _modEcceGlo = (bool)info.GetValue("ModEcceGlo", typeof(bool));
      _modEcceLoc = (bool)info.GetValue("ModEcceLoc", typeof(bool));
      _modIsActive = (bool)info.GetValue("ModIsActive", typeof(bool));
      _modModifiedHeight = (bool)info.GetValue("ModModifiedHeight", typeof(bool));
      _modModifiedThick = (bool)info.GetValue("ModModifiedThick", typeof(bool));
    }
    #endregion
  }

  /// <summary>
  /// The shell counterpart of ModifierBeam, with flags only for nII, cross section, is_active and
  /// modified height, plus per-face orientation lists.
  /// </summary>
  [Serializable(), DataContract]
  public class ModifierShell : BuilderShell, ISerializable
  {
    #region Members
    [DataMember]
    private bool _mod_NIi = false;
    [DataMember]
    private bool _modCrosec = false;
    [DataMember]
    private bool _modIsActive = false;
    [DataMember]
    private bool _modModifiedHeight = false;
    #endregion

    #region Properties
    public override bool is_active
    {
      get { return base.is_active; }
      set
      {
        base.is_active = value;
        _modIsActive = true;
      }
    }
    /// <summary>
    /// Crossection of Element
    /// </summary>
    public override CroSec crosec
    {
      get { return crosec_; }
      set
      {
        base.crosec = value;
        _modCrosec = true;
      }
    }
    /// <summary>
    /// The height in global Z-direction of the cross-section calculated from the solid
    /// </summary>
    public override double modified_height
    {
      get { return base.modified_height; }
      set
      {
        base.modified_height = value;
        _modModifiedHeight = true;
      }
    }
    /// <summary>
    /// form finding relevant tensile force
    /// </summary>
    public override double nII
    {
      get { return base.nII; }
      set
      {
        base.nII = value;
        _mod_NIi = true;
      }
    }

    /// <summary>
    /// Setting the list copies the input into a new list, writes it through Ori.Writer and replaces
    /// Ori with the writer's Reader, so Ori is swapped rather than changed in place. A null value
    /// throws in the List constructor. No flag is raised; the change shows only through
    /// Ori.IsDefault.
    /// </summary>
    public virtual IReadOnlyList<Vector3> xOriList 
    { 
      get => Ori.XOriList; 
      set
      {
        var w = Ori.Writer;
        w.XOriList = new List<Vector3>(value);
        Ori = w.Reader;
      }
    }
    /// <summary>
    /// Same write path as xOriList, for the z orientations.
    /// </summary>
    public virtual IReadOnlyList<Vector3> zOriList 
    { 
      get => Ori.ZOriList; 
      set
      {
        var w = Ori.Writer; 
        w.ZOriList = new List<Vector3>(value);
        Ori = w.Reader;
      }
    }

      /// <summary>
      /// As in ModifierBeam, id has no flag and is not copied by modify.
      /// </summary>
      public override string id
    {
      get { return _id; }
      set { _id = value; }
    }
    #endregion

    #region Methods
    public override BuilderElement Clone()
    {
      return (BuilderElement)MemberwiseClone();
    }

    /// <summary>
    /// Apply modification and returns new element
    /// </summary>
    /// <param name="elem">element to modify</param>
    /// <returns>modified element</returns>
    public BuilderShell modify(BuilderShell elem)
    {
      // Flagged values are copied onto a clone of elem.
      BuilderShell newShell = (BuilderShell)elem.Clone();

      if (_modCrosec) newShell.crosec = crosec;
      if (_mod_NIi) newShell.nII = nII;
      if (_modModifiedHeight) newShell.modified_height = modified_height;
      if (_modIsActive) newShell.is_active = is_active;

      // A non-default orientation is rebuilt on the target's mesh, using copies of this agent's x
      // and z lists, rather than assigning Ori itself.
      if (!Ori.IsDefault)
        newShell.Ori = new BuilderElementShellOrientation(
          elem.mesh, 
          new List<Vector3>(xOriList), 
          new List<Vector3>(zOriList));

      return newShell;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// nII is shown in line-load units, since a shell's value is per length. The cross section is
    /// not printed even when flagged.
    /// </summary>
    public override string ToString()
    {
      UnitsConversionFactory convFac = UnitsConversionFactory.Conv();
      UnitConversion fromLength = convFac.cm();
      UnitConversion sharedElasticity = convFac.LineLoad();

      string strOutput =
        $"ShellAgent applies to '{id}';";

      if (_modModifiedHeight)
        strOutput = $"{strOutput} mod.height:{fromLength.toUnit(modified_height)}{fromLength.unitB};";

      if (_modIsActive)
      {
        if (is_active)
          strOutput += " active;";
        else
          strOutput += " inactive;";
      }

      if (_mod_NIi)
        strOutput = $"{strOutput} nII:{sharedElasticity.toUnit(nII)}{sharedElasticity.unitB};";

      if (!Ori.IsDefault)
        strOutput += Ori.ToString();

      return strOutput;
    }

    /// <summary>
    /// Only the four shell flags are added here, under keys that must match the serialization
    /// constructor.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("ModNIi", _mod_NIi);
      info.AddValue("ModCrosec", _modCrosec);
      info.AddValue("ModIsActive", _modIsActive);
      info.AddValue("ModModifiedHeight", _modModifiedHeight);
    }
    #endregion

    #region Constructors
    public ModifierShell() { }
    #endregion

    #region Serialization
    /// <summary>
    /// Reads the same four keys written by GetObjectData and throws if any is missing.
    /// </summary>
    protected ModifierShell(SerializationInfo info, StreamingContext context) 
      : base(info, context)
    {
      _mod_NIi = (bool) info.GetValue ("ModNIi", typeof (bool));
      _modCrosec = (bool) info.GetValue ("ModCrosec", typeof (bool));
      _modIsActive = (bool) info.GetValue ("ModIsActive", typeof (bool));
      _modModifiedHeight = (bool) info.GetValue ("ModModifiedHeight", typeof (bool));
    }
    #endregion
  }
  #endregion
}
