/*
 * Provides a switchable Grasshopper component that delegates cross-section creation to nine
 * sub-components, plus the static input readers those sub-components share. The four shared inputs
 * (family, name, element ids, colour) occupy slots 0 to 3. The first reader then takes material
 * from slot 4, eccentricity from slot 5 and dimensions from slot 6 on, so unit parameters must be
 * registered in that order after the shared ones. RegisterEvaluationUnits fills the sub-component
 * list that OnComponentLoaded and SolveInstance later walk, so it has to run before either.
 * SolveInstance passes the call to the sub-component whose name matches the active unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.GHopper.Materials;
using Grasshopper.Kernel.Types;
using Quadaria.Materials;
using Grasshopper.Kernel.Parameters;
using Quadaria.CrossSections;
using System.Linq;
using Grasshopper;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class Component_CroSec_2_OBSOLETE : GH_SwitcherComponent
  {
    public Component_CroSec_2_OBSOLETE( )
      : base( "Cross Sections (Quadaria3D) (2)", "Cross Sections (2)",
        "Creates all types of cross sections.",
        CategoryName.name( ),
        SubCategoryName.crosec( ) )
    {
      Hidden = true;
    }

    public override string UnitMenuName { get { return "Cross Section:"; } }

    public override Guid ComponentGuid
    {
      // Fixed id by which saved definitions locate this component; changing it would detach
      // instances already placed in existing files.
      get { return new Guid("{2A806256-929E-4398-BC81-C95379A7D8E4}"); }
    }

    /// <summary>
    /// Hidden exposure keeps the component off the ribbon, while definitions that already contain
    /// it can still use it.
    /// </summary>
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.CrossSections; }
    }

    /// <summary>
    /// Fallback id added when no element id input converts, so the readers never return an empty id
    /// list.
    /// </summary>
    static readonly string DefaultID = String.Empty;
    static readonly string DefaultName = String.Empty;
    
    /// <summary>
    /// Reads the shared inputs plus a fixed-length block of numeric dimensions for one unit. Each
    /// dimension i comes from input i + 6 and starts as defaultValues[i], so an input without data
    /// keeps its default; a seven-value array reads inputs 6 to 12. A missing material falls back
    /// to the default steel, and a missing eccentricity yields null.
    /// </summary>
    public static void readCroSecDataFromComponent( IGH_DataAccess da,
      double[] defaultValues,
       out List<string> elementIds,
       out double[] inParams,
       out string family, out string name,
       out Color? color,
       out FemMaterial material,
       out Rhino.Geometry.Vector3d? localEccentricity,
       out string msg
       )
    {
      msg = string.Empty;

      // GetData leaves the ref target unchanged when it gets no data, so pre-filling with an empty
      // string supplies the fallback family.
      GH_String gh_family = new GH_String(String.Empty);
      da.GetData<GH_String>(0, ref gh_family);
      family = gh_family.Value;

      GH_String gh_name = new GH_String(String.Empty);
      da.GetData<GH_String>(1, ref gh_name);
      name = gh_name.Value;
             
      color = null;
      GH_Colour gh_color = new GH_Colour();
      if (da.GetData<GH_Colour>(3, ref gh_color))
      {
        color = gh_color.Value;
      }

      GH_FemMaterial gh_mat = null;
      if ( da.GetData<GH_FemMaterial>(4, ref gh_mat) )
        material = gh_mat.Value;
      else
        material = Material_Default.Instance( ).steel;

      GH_Vector gh_eee = new GH_Vector();
      if ( da.GetData<GH_Vector>(5, ref gh_eee) )
        localEccentricity = gh_eee.Value;
      else
        localEccentricity = null;

      int system_size = defaultValues.Length;
      inParams = new double[system_size];

      // Default first, then overwrite: with defaultValues {10, 5, ...} and no data at input 6,
      // inParams[0] stays 10.
      for ( int i = 0; i < system_size; i++ )
      {
        inParams[i] = defaultValues[i];
        da.GetData<double>(i + 6, ref inParams[i]);
      }

      List<IGH_Goo> elids = new List<IGH_Goo>();
      // Element ids arrive as generic goo, so identifiers and beams carrying them are both
      // accepted. Each item goes through TryConvertElementIDOld, and SelectWhere receives its
      // success flag together with the converted string.
      var gotElemIds = da.GetDataList<IGH_Goo>(2, elids);
      elementIds = new List<string>( );
      if ( gotElemIds )
        elementIds = elids.SelectWhere( i =>
        {
          return (i.TryConvertElementIDOld( out string s ), s);
        } ).ToList( );
      // Guarantees at least one id: an unconnected or unconvertible input yields a list holding
      // only DefaultID.
      if ( !elementIds.Any( ) )
        elementIds.Add( DefaultID );
    }

    /// <summary>
    /// Variant that reads material and height as single items or as lists, depending on isConst.
    /// ecceZ is always a single zero, and msg is left empty with level Warning.
    /// </summary>
    public static void readCroSecDataFromComponent( IGH_DataAccess da,
      double defaultEcceZ, double defaultHeight, bool isConst,
      out string msg,
       out GH_RuntimeMessageLevel level,
       out string familyName, out string crosecName,
       out List<string> elementIds, out Color? color,
       out List<Quadaria.Materials.FemMaterial> materials,
       out List<double> ecceZ, out List<double> heights
       )
    {
      familyName = String.Empty;
      crosecName = String.Empty;
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;
      UnitConversion u = UnitsConversionFactory.Conv( ).cm( );

      GH_String gh_family = new GH_String( String.Empty );
      da.GetData<GH_String>( 0, ref gh_family );
      familyName = gh_family.Value;

      GH_String gh_name = new GH_String( String.Empty );
      da.GetData<GH_String>( 1, ref gh_name );
      crosecName = gh_name.Value;

      List<IGH_Goo> elids = new List<IGH_Goo>( );
      var gotElemIds = da.GetDataList<IGH_Goo>( 2, elids );
      elementIds = new List<string>( );
      if ( gotElemIds )
        elementIds = elids.SelectWhere( i =>
        {
          return (i.TryConvertElementIDOld( out string s ), s);
        } ).ToList( );
      if ( !elementIds.Any( ) )
        elementIds.Add( DefaultID );


      color = null;
      GH_Colour gh_color = new GH_Colour();
      if ( da.GetData<GH_Colour>( 3, ref gh_color ) )
      {
        color = gh_color.Value;
      }

      var heightsIn = new List<double>( );
      materials = new List<Quadaria.Materials.FemMaterial>( );
      
      // Constant case: one material (null when absent) and one height defaulting to defaultHeight.
      // Otherwise both are read as lists, and an empty height list gets defaultHeight, so heights
      // always hold at least one entry.
      if ( isConst )
      {
        GH_FemMaterial gh_mat = null;
        if ( da.GetData<GH_FemMaterial>( 4, ref gh_mat ) )
          materials.Add( gh_mat.Value );
        else
          materials.Add( null );

        var ghHeight = new GH_Number(defaultHeight);
        da.GetData<GH_Number>( 5, ref ghHeight );
        heightsIn.Add(ghHeight.Value);
      }
      else
      {
        var gh_mats = new List<GH_FemMaterial>( );
        if ( da.GetDataList( 4, gh_mats ) )
          materials = FromGH.Values( gh_mats );
        else
          materials.Add( null );
        if ( !da.GetDataList( 5, heightsIn ) )
          heightsIn.Add( defaultHeight );
      }
      ecceZ = new List<double>() { 0 };

      // Heights are entered in the unit of UnitsConversionFactory.Conv().cm(); toBase converts
      // each one into base units.
      heights = u.toBase( heightsIn );
    }
    
    protected override void RegisterInputParams( GH_InputParamManager pManager )
    {
      pManager.AddTextParameter( "Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, DefaultFamily );
      // All four shared inputs are optional; the readers supply a fallback for each.
      Params.Input[0].Optional = true;

      pManager.AddTextParameter( "Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, DefaultName );
      Params.Input[1].Optional = true;

      pManager.AddGenericParameter( "Elements|Identifiers", "Elems|Ids", "Identifiers of beams or beams with identifiers to attach cross section to.", GH_ParamAccess.list );
      Params.Input[2].Optional = true;

      pManager.AddColourParameter( "Color", "Color", "Colour of the cross section.", GH_ParamAccess.item );
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams( GH_OutputParamManager pManager )
    {
      pManager.RegisterParam( new Param_CrossSection( ), "Cross section", "CroSec", SubCategoryName.crosec( ) );
    }

    private const string DefaultFamily = "DefaultCroSec";
    private readonly List<SubComponent> _subcomponents = new List<SubComponent>();

    /// <summary>
    /// The order of this list sets the registration order of the units, and SolveInstance searches
    /// the same list.
    /// </summary>
    protected override void RegisterEvaluationUnits( EvaluationUnitManager manager )
    {
      _subcomponents.Add( new SubComponent_CroSec_I_2_OBSOLETE( this ) );
      _subcomponents.Add( new SubComponent_CroSec_Box_2_OBSOLETE( this ) );
      _subcomponents.Add( new SubComponent_CroSec_Circle_2_OBSOLETE( this ) );
      _subcomponents.Add( new SubComponent_CroSec_Shell_2_OBSOLETE( this, true ) );
      _subcomponents.Add( new SubComponent_CroSec_Shell_2_OBSOLETE( this, false ) );
      _subcomponents.Add( new SubComponent_CroSec_Shell_RCStandard_2_OBSOLETE( this, true ) );
      _subcomponents.Add( new SubComponent_CroSec_Shell_RCStandard_2_OBSOLETE( this, false ) );
      _subcomponents.Add( new SubComponent_CroSec_Spring_2_OBSOLETE( this ) );
      _subcomponents.Add( new SubComponent_CroSec_Trapezoid_2_OBSOLETE( this ) );

      foreach ( var component in _subcomponents )
        component.registerEvaluationUnits( manager );
    }

    protected override void OnComponentLoaded( )
    {
      base.OnComponentLoaded( );
      // Forwards the load event to each sub-component after the base handler has run.
      foreach ( var component in _subcomponents )
        component.OnComponentLoaded( );
    }
    
    protected override void SolveInstance( IGH_DataAccess da,
      EvaluationUnit unit )
    {
      // With no active unit, no sub-component is solved.
      if ( unit != null )
      {
        // dispatch to respective sub components
        foreach ( SubComponent component in _subcomponents )
        {
          if ( unit.Name.Equals( component.name( ) ) )
          {
            component.SolveInstance( da,
              out string message,
              out GH_RuntimeMessageLevel level );
            // A sub-component's diagnostic is shown at its own level with a note appended; an
            // empty message adds nothing.
            if ( message != string.Empty )
              this.AddRuntimeMessage( level,
                message + " May cause errors in exported models." );
            return;
          }
        }
        // Reached only when no sub-component name matches the active unit's name.
        throw new Exception( "Invalid sub-component" );
      }
    }
  }
}
