using System.Collections.Generic;

namespace Quadaria.Utilities
{
  /// <summary>
  /// This is a singleton clas for unit conversion.
  /// </summary>
  public class UnitsConversionFactory
  {
    /// <summary>
    /// A UnitConversionCollection field.
    /// </summary>
    protected static UnitConversionCollection uc_;

    /// <summary>
    /// A UnitConversionCollection field.
    /// </summary>
    protected static UnitConversionCollection InOutUc;

    /// <summary>
    /// A UnitConversion field.
    /// </summary>
    protected static UnitConversion base_length_;

    /// <summary>
    /// A UnitConversion field.
    /// </summary>
    protected static UnitConversion base_force_;

    /// <summary>
    /// Private constructor.
    /// </summary>
    private UnitsConversionFactory() { }

    /// <summary>
    /// A readonly UnitConversionCollection property.
    /// </summary>
    public UnitConversionCollection conversion => uc_;

    /// <summary>
    /// A readonly UnitConversionCollection property.
    /// </summary>
    public UnitConversionCollection InOutConversion => InOutUc;

    /// <summary>
    /// A readonly UnitConversion property that returns the base length unit.
    /// </summary>
    public UnitConversion base_length => base_length_;

    /// <summary>
    /// A readonly UnitConversion property that returns the base force unit.
    /// </summary>
    public UnitConversion base_force => base_force_;

    /// <summary>
    /// This is a readonly UnitConversion indexer.
    /// </summary>
    public UnitConversion this[string name] => uc_[name];

    /// <summary>
    /// This method clears singleton instance.
    /// </summary>
    public static void ClearSingleton()
    {
      // After clearing, the next Conv() call rebuilds every collection from the current
      // configuration. cont_unit_ is not emptied, but init overwrites all of its keys.
      singleton_ = null;
      // Material defaults are cleared together with the units, so they are not kept with values
      // based on the old units.
      Quadaria.Materials.Material_Default.ClearSingleton();
    }

    /// <summary> 
    /// This method returns the singleton instance, creating and initializing it if necessary.
    /// </summary>
    /// <returns> singleton_ </returns>
    public static UnitsConversionFactory Conv()
    {
      // Construction and init run on the first call only. Later calls return the same instance
      // until ClearSingleton.
      if (singleton_ == null)
      {
        singleton_ = new UnitsConversionFactory();
        // init runs after singleton_ is assigned, so a call to Conv() made during init returns
        // this same instance instead of building a new one.
        init();
      }

      return singleton_;
    }

    /// <summary>
    /// This method replaces units by the given custom units.
    /// </summary>
    public static void init(IEnumerable<(string, string)> custom_units)
    {
      // A null list leaves the current mapping unchanged.
      if (custom_units == null) return;

      try
      {
        // Each pair is (unit to replace, name in uc_). The first item matches an entry either by
        // its key or by the unit string of the entry's current value, so a unit already remapped
        // by initIU can be targeted by its imperial name. Pairs apply in order, so a later pair
        // can override an earlier one.
        foreach ((string cu_unit, string uc_name) in custom_units)
          foreach (KeyValuePair<string, UnitConversion> kvp in cont_unit_)
            if (kvp.Value.unit == cu_unit || kvp.Key == cu_unit)
            {
              // If uc_name is not in uc_, the exception ends the whole loop, and the pairs after
              // it are not applied.
              cont_unit_[kvp.Key] = uc_[uc_name];
              // The break must come right after the assignment. Writing to the dictionary changes
              // its version, so moving on in the same enumeration would throw. Only the first
              // matching key is replaced for each pair.
              break;
            }
      }
      catch { }
    }

    /// <summary>
    /// This method sets units in the IU (Imperial) System.
    /// </summary>
    public static void initIU()
    {
      // initIU and initSI assign the same set of keys, so calling either one fully replaces the
      // other's mapping and any earlier custom remaps. Keys stay the metric names, so callers
      // never change their lookups.
      cont_unit_["m"] = uc_["ft"];
      cont_unit_["1/m"] = uc_["1/ft"];
      cont_unit_["m2"] = uc_["ft2"];
      cont_unit_["m3"] = uc_["ft3"];
      cont_unit_["m4"] = uc_["ft4"];
      cont_unit_["m6"] = uc_["ft6"];
      // Both "cm" and "mm" show as inches in the imperial system.
      cont_unit_["cm"] = uc_["in"];
      cont_unit_["cm2/m"] = uc_["in2/ft"];
      cont_unit_["1/cm"] = uc_["1/in"];
      cont_unit_["mm"] = uc_["in"];
      cont_unit_["cm2"] = uc_["in2"];
      cont_unit_["cm3"] = uc_["in3"];
      cont_unit_["cm4"] = uc_["in4"];
      cont_unit_["cm6"] = uc_["in6"];
      cont_unit_["kN"] = uc_["kip"];
      cont_unit_["kNm"] = uc_["kip.ft"];
      cont_unit_["kNcm"] = uc_["kip.in"];
      cont_unit_["kNm/m"] = uc_["kip.ft/ft"];
      cont_unit_["kNm/rad"] = uc_["kip.ft/rad"];
      cont_unit_["kNm/m/rad"] = uc_["kip.ft/ft/rad"];
      cont_unit_["kN/m"] = uc_["kip/ft"];
      cont_unit_["kN/m/m"] = uc_["kip/ft/ft"];
      cont_unit_["kN/m2"] = uc_["kip/ft2"];
      cont_unit_["kN/m3"] = uc_["kip/ft3"];
      cont_unit_["kN/cm2"] = uc_["ksi"];
      cont_unit_["kg"] = uc_["lbm"];
      cont_unit_["kg/m3"] = uc_["lbm/ft3"];
      cont_unit_["C°"] = uc_["F°"];
      cont_unit_["C°/m"] = uc_["F°/in"];
      cont_unit_["1/C°"] = uc_["1/F°"];
      // The strain key "mm/m" is shown as microstrain in the imperial system.
      cont_unit_["mm/m"] = uc_["µstrain"];
      // Percent and radians are the same in both systems, but they are still assigned, so every
      // key is present after either init.
      cont_unit_["%"] = uc_["%"];
      cont_unit_["rad"] = uc_["rad"];
      cont_unit_["rad/m"] = uc_["rad/ft"];
      // Distributed loads use pound-based units, while point loads and reactions below use kip.
      cont_unit_["AreaLoad"] = uc_["psf"];
      cont_unit_["LineLoad"] = uc_["lb/ft"];
      cont_unit_["LineMoment"] = uc_["lb.ft/ft"];
      cont_unit_["PointLoad"] = uc_["kip"];
      cont_unit_["PointMoment"] = uc_["kip.ft"];
      cont_unit_["ReactionForce"] = uc_["kip"];
      cont_unit_["ReactionMoment"] = uc_["kip.ft"];
      cont_unit_["MaterialStress"] = uc_["psi"];
      cont_unit_["SpecificWeight"] = uc_["lbf/ft3"];
    }

    /// <summary>
    /// This method sets units in the SI (standard) System.
    /// </summary>
    public static void initSI()
    {
      // SI maps every key to the unit of the same name. This undoes an earlier initIU or custom
      // remap.
      cont_unit_["m"] = uc_["m"];
      cont_unit_["1/m"] = uc_["1/m"];
      cont_unit_["m2"] = uc_["m2"];
      cont_unit_["m3"] = uc_["m3"];
      cont_unit_["m4"] = uc_["m4"];
      cont_unit_["m6"] = uc_["m6"];
      cont_unit_["cm"] = uc_["cm"];
      cont_unit_["cm2/m"] = uc_["cm2/m"];
      cont_unit_["1/cm"] = uc_["1/cm"];
      cont_unit_["mm"] = uc_["mm"];
      cont_unit_["cm2"] = uc_["cm2"];
      cont_unit_["cm3"] = uc_["cm3"];
      cont_unit_["cm4"] = uc_["cm4"];
      cont_unit_["cm6"] = uc_["cm6"];
      cont_unit_["kN"] = uc_["kN"];
      cont_unit_["kNm"] = uc_["kNm"];
      cont_unit_["kNcm"] = uc_["kNcm"];
      cont_unit_["kNm/m"] = uc_["kNm/m"];
      cont_unit_["kNm/rad"] = uc_["kNm/rad"];
      cont_unit_["kNm/m/rad"] = uc_["kNm/m/rad"];
      cont_unit_["kN/m"] = uc_["kN/m"];
      cont_unit_["kN/m/m"] = uc_["kN/m/m"];
      cont_unit_["kN/m2"] = uc_["kN/m2"];
      cont_unit_["kN/m3"] = uc_["kN/m3"];
      cont_unit_["kN/cm2"] = uc_["kN/cm2"];
      cont_unit_["kg"] = uc_["kg"];
      cont_unit_["kg/m3"] = uc_["kg/m3"];
      cont_unit_["C°"] = uc_["C°"];
      cont_unit_["C°/m"] = uc_["C°/m"];
      cont_unit_["1/C°"] = uc_["1/C°"];
      cont_unit_["mm/m"] = uc_["mm/m"];
      cont_unit_["%"] = uc_["%"];
      cont_unit_["rad"] = uc_["rad"];
      cont_unit_["rad/m"] = uc_["rad/m"];
      // In SI the named load and stress categories share entries with the plain kN units.
      // Remapping "kN/m2" by key leaves AreaLoad unchanged, because AreaLoad is a separate key.
      cont_unit_["AreaLoad"] = uc_["kN/m2"];
      cont_unit_["LineLoad"] = uc_["kN/m"];
      cont_unit_["LineMoment"] = uc_["kNm/m"];
      cont_unit_["PointLoad"] = uc_["kN"];
      cont_unit_["PointMoment"] = uc_["kNm"];
      cont_unit_["ReactionForce"] = uc_["kN"];
      cont_unit_["ReactionMoment"] = uc_["kNm"];
      cont_unit_["MaterialStress"] = uc_["kN/cm2"];
      cont_unit_["SpecificWeight"] = uc_["kN/m3"];
    }

    /// <summary>
    /// This method returns a default 1/cm unit.
    /// </summary>
    public UnitConversion _cm() => cont_unit_["1/cm"];

    /// <summary>
    /// This method returns a default 1/C° unit.
    /// </summary>
    public UnitConversion _dT() => cont_unit_["1/C°"];

    /// <summary>
    ///  This method returns a default 1/m unit.
    /// </summary>
    public UnitConversion _m() => cont_unit_["1/m"];

    /// <summary>
    ///  This method returns a default cm unit.
    /// </summary>
    public UnitConversion cm() => cont_unit_["cm"];

    /// <summary>
    ///  This method returns a default cm2/m unit.
    /// </summary>
    public UnitConversion cm2_m() => cont_unit_["cm2/m"];

    /// <summary>
    ///  This method returns a default cm2 unit.
    /// </summary>
    public UnitConversion cm2() => cont_unit_["cm2"];

    /// <summary>
    ///  This method returns a default cm3 unit.
    /// </summary>
    public UnitConversion cm3() => cont_unit_["cm3"];

    /// <summary>
    ///  This method returns a default cm4 unit.
    /// </summary>
    public UnitConversion cm4() => cont_unit_["cm4"];

    /// <summary>
    ///  This method returns a default cm6 unit.
    /// </summary>
    public UnitConversion cm6() => cont_unit_["cm6"];

    /// <summary>
    ///  This method returns a default C°/m unit.
    /// </summary>
    public UnitConversion ddT_m() => cont_unit_["C°/m"];

    /// <summary>
    ///  This method returns a default C° unit.
    /// </summary>
    public UnitConversion dT() => cont_unit_["C°"];

    /// <summary>
    ///  This method returns a default ForceToMass unit.
    /// </summary>
    public UnitConversion force2mass() => uc_["ForceToMass"];

    /// <summary>
    ///  This method returns a default gravity unit.
    /// </summary>
    public UnitConversion gravity() => uc_["gravity"];

    /// <summary>
    ///  This method returns a default kg unit.
    /// </summary>
    public UnitConversion kg() => cont_unit_["kg"];

    /// <summary>
    ///  This method returns a default kg/m3 unit.
    /// </summary>
    public UnitConversion kg_m3() => cont_unit_["kg/m3"];

    /// <summary>
    ///  This method returns a default kN unit.
    /// </summary>
    public UnitConversion kN() => cont_unit_["kN"];

    /// <summary>
    ///  This method returns a default kN/cm2 unit.
    /// </summary>
    public UnitConversion kN_cm2() => cont_unit_["kN/cm2"];

    /// <summary>
    ///  This method returns a default kN/m unit.
    /// </summary>
    public UnitConversion kN_m() => cont_unit_["kN/m"];

    /// <summary>
    ///  This method returns a default kN/m/m unit.
    /// </summary>
    public UnitConversion kN_m_m() => cont_unit_["kN/m/m"];

    /// <summary>
    ///  This method returns a default kN/m2 unit.
    /// </summary>
    public UnitConversion kN_m2() => cont_unit_["kN/m2"];

    /// <summary>
    ///  This method returns a default kN/m3 unit.
    /// </summary>
    public UnitConversion kN_m3() => cont_unit_["kN/m3"];

    /// <summary>
    ///  This method returns a default kNm unit.
    /// </summary>
    public UnitConversion kNm() => cont_unit_["kNm"];

    /// <summary>
    ///  This method returns a default kNcm unit.
    /// </summary>
    public UnitConversion kNcm() => cont_unit_["kNcm"];

    /// <summary>
    ///  This method returns a default kNm/m unit.
    /// </summary>
    public UnitConversion kNm_m() => cont_unit_["kNm/m"];

    /// <summary>
    ///  This method returns a default kNm/m/rad unit.
    /// </summary>
    public UnitConversion kNm_m_rad() => cont_unit_["kNm/m/rad"];

    /// <summary>
    ///  This method returns a default kNm/rad unit.
    /// </summary>
    public UnitConversion kNm_rad() => cont_unit_["kNm/rad"];

    /// <summary>
    ///  This method returns a default m unit.
    /// </summary>
    public UnitConversion m() => cont_unit_["m"];

    /// <summary>
    ///  This method returns a default m2 unit.
    /// </summary>
    public UnitConversion m2() => cont_unit_["m2"];

    /// <summary>
    ///  This method returns a default m3 unit.
    /// </summary>
    public UnitConversion m3() => cont_unit_["m3"];

    /// <summary>
    ///  This method returns a default m4 unit.
    /// </summary>
    public UnitConversion m4() => cont_unit_["m4"];

    /// <summary>
    ///  This method returns a default m6 unit.
    /// </summary>
    public UnitConversion m6() => cont_unit_["m6"];

    /// <summary>
    ///  This method returns a default mm unit.
    /// </summary>
    public UnitConversion mm() => cont_unit_["mm"];

    /// <summary>
    ///  This method returns a default mm/m unit.
    /// </summary>
    public UnitConversion mystrain() => cont_unit_["mm/m"];

    /// <summary>
    ///  This method returns a default % unit.
    /// </summary>
    public UnitConversion percent() => cont_unit_["%"];

    /// <summary>
    ///  This method returns a default rad unit.
    /// </summary>
    public UnitConversion rad() => cont_unit_["rad"];

    /// <summary>
    ///  This method returns a default rad/m unit.
    /// </summary>
    public UnitConversion rad_m() => cont_unit_["rad/m"];

    /// <summary>
    /// These methods return the units of loads, moments, stresses and weights.
    /// </summary>
    public UnitConversion AreaLoad() => cont_unit_["AreaLoad"];
    public UnitConversion LineLoad() => cont_unit_["LineLoad"];
    public UnitConversion LineMoment() => cont_unit_["LineMoment"];
    public UnitConversion PointLoad() => cont_unit_["PointLoad"];
    public UnitConversion PointMoment() => cont_unit_["PointMoment"];
    public UnitConversion ReactionForce() => cont_unit_["ReactionForce"];
    public UnitConversion ReactionMoment() => cont_unit_["ReactionMoment"];
    public UnitConversion MaterialStress() => cont_unit_["MaterialStress"];
    /// <summary>
    /// Work has no key of its own and always follows the PointMoment unit.
    /// </summary>
    public UnitConversion Work() => cont_unit_["PointMoment"];
    public UnitConversion SpecificWeight() => cont_unit_["SpecificWeight"];

    /// <summary>
    /// This method returns a default string.Empty unit.
    /// </summary>
    public UnitConversion unit() => uc_[string.Empty];

    // private fields
    private static readonly Dictionary<string, UnitConversion> cont_unit_ = new Dictionary<string, UnitConversion>();
    /// <summary>
    /// All mapping state is static, so every instance and every caller share one set of units.
    /// </summary>
    private static UnitsConversionFactory singleton_ = null;

    // private methods
    private static void init()
    {
      // The unit system, base units and custom units are all read from configuration, each time
      // the singleton is built.
      UnitSystem unitSystem = IniConfigData.IniConfig.UnitSystem;

      // These unit factors of 1.0 serve only to turn the configured names into UnitConversion
      // objects whose toBase(1) gives the scale of the chosen base units.
      UnitConversionCollection baseUc = new UnitConversionCollection(1.0, 1.0);

      string baseLength = IniConfigData.IniConfig.UnitLength;
      string baseForce = IniConfigData.IniConfig.UnitForce;

      // Make sure the configuration defines
      // correct (case-sensitive) length and force units
      try
      { base_length_ = baseUc[baseLength]; }
      catch { }
      try
      { base_force_ = baseUc[baseForce]; }
      catch { }

      // Create the conversion between them
      uc_ = new UnitConversionCollection(base_length_.toBase(1d), base_force_.toBase(1d));
      // InOutUc is created separately from uc_, so its entries are distinct objects from those in
      // uc_.
      InOutUc = new UnitConversionCollection(base_length_.toBase(1d), base_force_.toBase(1d));

      // Define "base_length" and "base_force" w.r.t. the selected unit system
      try
      { base_length_ = uc_[baseLength]; }
      catch { }
      try
      { base_force_ = uc_[baseForce]; }
      catch { }

      // Choose IU or SI
      if (unitSystem == UnitSystem.imperial)
        initIU();
      else
        initSI();

      // Custom units from configuration are applied last so that they override the SI or imperial
      // choice made above. If the "CustomUnits" entry is absent, the null-conditional passes null,
      // and init returns without changing anything.
      init(IniConfigData.IniConfig["CustomUnits"]?.ParseAsRelationListOf());
    }
  }
}
