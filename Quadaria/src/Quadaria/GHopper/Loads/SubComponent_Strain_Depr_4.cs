/*
 * Keeps two older sub-components, one for initial strain and one for temperature change. Each
 * takes a single number, an element id list and an integer load case. Each registers three inputs
 * and reads them back by index in SolveInstance. The number is converted to base units, the load
 * case index becomes its decimal text, and one load is emitted wrapped in GH_Load. Unlike the
 * newer variants, the number input is required, and neither curvature nor a gradient can be given.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;
using Quadaria.Utilities;
using Quadaria.Loads;
using UILibrary = Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Loads
{
  public class SubComponent_Strain_Depr_4 : UILibrary.SubComponent
  {
      /// <summary>
      /// Index used when input 2 is unconnected; it reaches the load as the case name "0".
      /// </summary>
      static int default_loadcase = 0;
      static string default_beam_id = string.Empty;

    public SubComponent_Strain_Depr_4( IGH_Component component ) : base( component ) { }
    public override string name()
    {
      return "InitialStrain";
    }
    public override string display_name( )
    {
      return "InitialStrain";
    }
    public override void registerEvaluationUnits( UILibrary.EvaluationUnitManager mngr )
    {
      UILibrary.EvaluationUnit unit =
        new UILibrary.EvaluationUnit( name( ), display_name( ),
          "Sets strain loads on elements.",
          null
          )
        {
          Icon = Resources.PreTen
        };

      mngr.RegisterUnit( unit );

      // Here the unit label only fills the description text; the scaling itself happens in
      // SolveInstance.
      UnitConversion strconv = UnitsConversionFactory.Conv( ).mystrain( );

      // Input 0 stays required, while inputs 1 and 2 are marked optional.
      unit.RegisterInputParam( new Param_Number( ),
        "Eps0", "Eps0",
        "Initial axial strain " + strconv.unitB + " imposed on element. Elongation is positive.", GH_ParamAccess.item );
      unit.RegisterInputParam( new Param_String( ),
        "Element Identifiers", "ElemIds",
        "Identifiers of elements to which the pretension applies", GH_ParamAccess.list, new Grasshopper.Kernel.Types.GH_String( default_beam_id ) );
      unit.Inputs[ 1 ].Parameter.Optional = true;
      unit.RegisterInputParam( new Param_Integer( ), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Integer( default_loadcase ) );
      unit.Inputs[ 2 ].Parameter.Optional = true;
    }

    public override void SolveInstance( IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level )
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      UnitConversion strconv = UnitsConversionFactory.Conv( ).mystrain( );

      double strain_param = 0.0;
      // Without a number, the method returns with no output and with msg still empty.
      if ( !DA.GetData<double>( 0, ref strain_param ) )
        return;
      strain_param = strconv.toBase( strain_param );

      List<Grasshopper.Kernel.Types.GH_String> beam_ids =
        new List<Grasshopper.Kernel.Types.GH_String>( );
      DA.GetDataList<Grasshopper.Kernel.Types.GH_String>( 1, beam_ids );
      List<string> ids = FromGH.Values( beam_ids );

      // Preset so that lcase keeps index 0 when GetData finds nothing.
      Grasshopper.Kernel.Types.GH_Integer lcase = new GH_Integer(default_loadcase);
      DA.GetData<Grasshopper.Kernel.Types.GH_Integer>( 2, ref lcase );
      // -1 only triggers a warning; it is still passed on as the name "-1".
      if ( lcase.Value == -1 )
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning,
          "BEWARE: The load case name '-1' does not stand for all load cases anymore!"
          );
      }

      // The scalar strain fills the first two components, so 0.001 becomes (0.001, 0.001, 0), and
      // curvature is fixed at zero.
      DA.SetData( 0, new GH_Load( new StrainLoad( ids, new Vector3( strain_param, strain_param, 0 ), new Vector3( ), lcase.Value.ToString() ) ) );
    }

  }

  public class SubComponent_Temperature_Depr_4 : UILibrary.SubComponent
  {
      static int default_loadcase = 0;
      static string default_beam_id = string.Empty;

    public SubComponent_Temperature_Depr_4( IGH_Component component ) : base( component ) { }
    public override string name()
    {
      return "Temperature";
    }
    public override string display_name( )
    {
      return "T";
    }
    public override void registerEvaluationUnits( UILibrary.EvaluationUnitManager mngr )
    {
      UILibrary.EvaluationUnit unit =
        new UILibrary.EvaluationUnit( name( ), display_name( ),
          "Sets temperature strains on elements.",
          null
          )
        {
          Icon = Resources.TemperatureLoad
        };

      mngr.RegisterUnit( unit );

      // The unit label feeds the description; SolveInstance applies the actual conversion.
      UnitConversion tempconv = UnitsConversionFactory.Conv( ).dT( );

      unit.RegisterInputParam( new Param_Number( ),
        "Change of Temperature", "T",
        "Temperature change " + tempconv.unitB + " relative to temperature at time of construction.", GH_ParamAccess.item );
      unit.RegisterInputParam( new Param_String( ),
        "Element Identifiers", "ElemIds",
        "Identifier of elements to which the pretension applies", GH_ParamAccess.list, new Grasshopper.Kernel.Types.GH_String( default_beam_id ) );
      unit.Inputs[ 1 ].Parameter.Optional = true;
      unit.RegisterInputParam( new Param_Integer( ), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Integer( default_loadcase ) );
      unit.Inputs[ 2 ].Parameter.Optional = true;
    }

    public override void SolveInstance( IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level )
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      UnitConversion tempconv = UnitsConversionFactory.Conv( ).dT( );

      double temp_change = 0.0;
      // As in the strain variant, a missing number ends the call with no output.
      if ( !DA.GetData<double>( 0, ref temp_change ) )
        return;
      temp_change = tempconv.toBase( temp_change );

      List<Grasshopper.Kernel.Types.GH_String> beam_ids =
        new List<Grasshopper.Kernel.Types.GH_String>( );
      DA.GetDataList<Grasshopper.Kernel.Types.GH_String>( 1, beam_ids );
      List<string> ids = FromGH.Values( beam_ids );

      Grasshopper.Kernel.Types.GH_Integer lcase = new GH_Integer(default_loadcase);
      DA.GetData<Grasshopper.Kernel.Types.GH_Integer>( 2, ref lcase );
      // As above, -1 is only warned about and becomes the case name "-1".
      if ( lcase.Value == -1 )
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning,
          "BEWARE: The load case name '-1' does not stand for all load cases anymore!"
          );
      }

      // Only a uniform change is supported; the gradient passed to TemperatureLoad is always the
      // zero vector.
      DA.SetData( 0, new GH_Load( new TemperatureLoad( ids, temp_change, new Vector3( ), lcase.Value.ToString() ) ) );
    }

  }

  /// <summary>
  /// Contains documentation.
  /// </summary>
  class NamespaceDoc
  {
  }
}
