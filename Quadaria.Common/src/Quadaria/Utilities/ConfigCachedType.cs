/*
 * Holds configuration values in fields so that reads after setup come from memory.
 * InitializeCachedValues fills the fields in two ways: the unit and gravity fields come from the
 * base properties, and the rest come from keyed lookups through this[...] with a default for each.
 * The overridden unit, gravity and async properties read these fields. Their setters also pass the
 * new value on to the base. The remaining values have private setters, so only
 * InitializeCachedValues writes them.
 */
using System.Drawing;

namespace Quadaria.Utilities {
  /// <summary>
  /// Copies configuration values into fields once, so later reads skip the document and ini
  /// lookups; call InitializeCachedValues again after the sources change.
  /// </summary>
  public class ConfigCachedType : DocConfigType {
    /// <summary>
    /// Until this runs, every cached getter returns the C# field default: null for the unit
    /// strings, 0.0 for gravity, false for the async flag and the zero value of UnitSystem.
    /// </summary>
    public override void InitializeCachedValues() {
      // These overridden properties read the cache, so the base values must be copied in first or
      // they would start at their defaults.
      _unitSystem = base.UnitSystem;
      _unitLength = base.UnitLength;
      _unitForce = base.UnitForce;
      _unitMass = base.UnitMass;
      _gravity = base.Gravity; 

      // With a default of 0, a missing key and a key set to zero give the same value, so code that
      // reads these limits cannot tell the two apart.
      LimitDist = this["limit_dist"].As<double>(0d);
      LimitParallel = this["limit_parallel"].As<double>(0d);
      // The name-based reads use defaults when a key is missing, so a document without these keys
      // still gets the colours and counts shown here.
      CircularCrossSectionsNFacesFactor = this["circular_cross_sections_n_faces_factor"].Like<int>(6);
      MaxMeshLinesPerElement = this["maximum_mesh_lines_per_element"].As<int>(0);
      WithParametricUI = this["with_parametric_user_interface"].As<bool>(false);
      WithCaps = this["with_caps"].As<bool>(false);
      IAcceptLicenseAndTermsOfUse = this["IAcceptLicenseAndTermsOfUse"].As<bool>(false);
      // Several defaults are shared. Red is used for concentrated and point force, DarkViolet for
      // both moments, Yellow for rotational gap and imperfection, and Orange for mesh point and
      // mesh. Those pairs look alike on screen unless the keys are set.
      LoadConcentratedForce = this["load_concentrated_force"].Like<System.Drawing.Color>(System.Drawing.Color.Red);
      LoadConcentratedMoment = this["load_concentrated_moment"].Like<System.Drawing.Color>(System.Drawing.Color.DarkViolet);
      LoadRotationalGap = this["load_rotational_gap"].Like<System.Drawing.Color>(System.Drawing.Color.Yellow);
      LoadTranslationalGap = this["load_translational_gap"].Like<System.Drawing.Color>(System.Drawing.Color.Plum);
      LoadDistributedForce = this["load_distributed_force"].Like<System.Drawing.Color>(System.Drawing.Color.OliveDrab);
      LoadDistributedMoment = this["load_distributed_moment"].Like<System.Drawing.Color>(System.Drawing.Color.PaleVioletRed);
      LoadImperfection = this["load_imperfection"].Like<System.Drawing.Color>(System.Drawing.Color.Yellow);
      LoadMeshUniformlyDistributed = this["load_mesh_uniformly_distributed"].Like<System.Drawing.Color>(System.Drawing.Color.Gold);
      LoadMeshPoint = this["load_mesh_point"].Like<System.Drawing.Color>(System.Drawing.Color.Orange);
      LoadMesh = this["load_mesh"].Like<System.Drawing.Color>(System.Drawing.Color.Orange);
      LoadStrain = this["load_strain"].Like<System.Drawing.Color>(System.Drawing.Color.DarkOrange);
      LoadTemperature = this["load_temperature"].Like<System.Drawing.Color>(System.Drawing.Color.IndianRed);
      LoadGravity = this["load_gravity"].Like<System.Drawing.Color>(System.Drawing.Color.Sienna);
      LoadPointForce = this["load_point_force"].Like<System.Drawing.Color>(System.Drawing.Color.Red);
      LoadPointMoment = this["load_point_moment"].Like<System.Drawing.Color>(System.Drawing.Color.DarkViolet);
      LoadPointTranslation = this["load_point_translation"].Like<System.Drawing.Color>(System.Drawing.Color.DarkRed);
      LoadPointRotation = this["load_point_rotation"].Like<System.Drawing.Color>(System.Drawing.Color.Pink);
      LoadPointMass = this["load_point_mass"].Like<System.Drawing.Color>(System.Drawing.Color.DarkGreen);
      // Falls back to 500 when the key is absent.
      maximumNCroSecPer1DElement = this["maximum_ncrosec"].Like<int>(500);
      // Kept as plain text; nothing here checks that the value is one the caller recognises.
      NodalMeshResultsFromElements = this["nodal_mesh_results_from_elements"].Like<string>("average");
      // These four result and meshing limits all default to 0 when the key yields nothing.
      MaxEvaluationPointsDistanceForResults = this["MaxEvaluationPointsDistanceForResults"].As<double>(0d);
      MinNumberOfSegmentsForResults = this["MinNumberOfSegmentsForResults"].As<int>(0);
      MinReferenceNumberOfFacesForMeshingCrossSections = this["MinReferenceNumberOfFacesForMeshingCrossSections"].As<int>(0);
      MaxEvaluationPointsInModel = this["MaxEvaluationPointsInModel"].As<int>(0);
      // The default is true, so output meshes are welded per element unless the key turns it off.
      WeldMeshesPerElementForOutput = this["weld_meshes_per_element_for_output"].Like<bool>(true);
      // A composite format string: width 9, two decimals, so 3.14159 is shown as "     3.14".
      LegendReactionNumberFmt = this["legend_reaction_number_fmt"].Like<string>("{0,9:0.00}");
      // Unlike the unit fields at the top, the async flag comes from the "AsyncExecutionMode" key
      // and not from base.AsyncExecutionMode. The getter therefore shows the key's value, or false
      // by default.
      theAsyncExecutionMode = this["AsyncExecutionMode"].As<bool>(false);
    }

    /// <summary>
    /// Backing fields for the overridden properties below. Only InitializeCachedValues and those
    /// properties' setters write them.
    /// </summary>
    private string _unitLength;
    private string _unitForce;
    private string _unitMass;
    private UnitSystem _unitSystem;
    private double _gravity;
    private bool theAsyncExecutionMode;

    /// <summary>
    /// Each setter writes through to the base as well as the cache, so stored values and cached
    /// values stay in step.
    /// </summary>
    public override UnitSystem UnitSystem {
      get { return _unitSystem; }
      // The base is written first. If the base setter throws, the cache keeps its old value, and
      // the two stay consistent.
      set { base.UnitSystem = value; _unitSystem = value; }
    }

    public override string UnitLength {
      get { return _unitLength; }
      set { base.UnitLength = value; _unitLength = value; }
    }

    public override string UnitForce {
      get { return _unitForce; }
      set { base.UnitForce = value; _unitForce = value; }
    }

    public override string UnitMass {
      get { return _unitMass; }
      set { base.UnitMass = value; _unitMass = value; }
    }

    public override double Gravity {
      get { return _gravity; }
      set { base.Gravity = value; _gravity = value; }
    }

    /// <summary>
    /// A value set here holds only until the next InitializeCachedValues call. That call refills
    /// the field from the "AsyncExecutionMode" key rather than from base.AsyncExecutionMode.
    /// </summary>
    public override bool AsyncExecutionMode {
      get { return theAsyncExecutionMode; }
      set { base.AsyncExecutionMode = value; theAsyncExecutionMode = value; }
    }

    /// <summary>
    /// These values change only in InitializeCachedValues; setting the matching configuration key
    /// does not refresh them until that method runs again.
    /// </summary>
    public int CircularCrossSectionsNFacesFactor { get; private set; }
    public double LimitParallel { get; private set; }
    public double LimitDist { get; private set; }
    public int MaxMeshLinesPerElement { get; private set; }
    public bool WithParametricUI { get; private set; }
    public bool WithCaps { get; private set; }
    public bool IAcceptLicenseAndTermsOfUse { get; private set; }
    public Color LoadConcentratedForce { get; private set; }
    public Color LoadConcentratedMoment { get; private set; }
    public Color LoadRotationalGap { get; private set; }
    public Color LoadTranslationalGap { get; private set; }
    public Color LoadDistributedForce { get; private set; }
    public Color LoadDistributedMoment { get; private set; }
    public Color LoadImperfection { get; private set; }
    public Color LoadMeshUniformlyDistributed { get; private set; }
    public Color LoadMeshPoint { get; private set; }
    public Color LoadMesh { get; private set; }
    public Color LoadStrain { get; private set; }
    public Color LoadTemperature { get; private set; }
    public Color LoadGravity { get; private set; }
    public Color LoadPointForce { get; private set; }
    public Color LoadPointMoment { get; private set; }
    public Color LoadPointTranslation { get; private set; }
    public Color LoadPointRotation { get; private set; }
    public Color LoadPointMass { get; private set; }
    public string NodalMeshResultsFromElements { get; private set; }
    public int MinNumberOfSegmentsForResults { get; private set; }
    public int MinReferenceNumberOfFacesForMeshingCrossSections { get; private set; }
    public double MaxEvaluationPointsDistanceForResults { get; private set; }
    public int MaxEvaluationPointsInModel { get; private set; }
    /// <summary>
    /// Holds whatever text the key supplies; whether it is a valid format string is not checked
    /// here.
    /// </summary>
    public string LegendReactionNumberFmt { get; private set; }
    public bool WeldMeshesPerElementForOutput { get; private set; }
    /// <summary>
    /// Named in lower case, unlike its neighbours; callers must use this exact spelling.
    /// </summary>
    public int maximumNCroSecPer1DElement { get; private set; }
  }
}
