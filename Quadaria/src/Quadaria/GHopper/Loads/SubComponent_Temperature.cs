/*
 * Defines the temperature mode of a multi-mode load component. Four optional inputs are registered
 * in order: uniform temperature change, temperature gradient, element ids and load case name.
 * SolveInstance reads them back by the same indices and converts both temperature values from
 * display to base units. Once the load case name passes Utils.CheckedLCInput, it builds one
 * TemperatureLoad wrapped in GH_Load.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using System.Collections.Generic;
using UILibrary = Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads
{
  public class SubComponent_Temperature : UILibrary.SubComponent
  {
    private static readonly string DefaultLoadCase = "LC0";
    private static readonly string DefaultBeamID = string.Empty;

    public SubComponent_Temperature( IGH_Component component ) : base( component ) { }
    public override string name()
    {
      return "Temperature";
    }

    public override string display_name()
    {
      return Properties.Resources._Temperature;
    }

    public override void registerEvaluationUnits( EvaluationUnitManager mngr )
    {
      EvaluationUnit unit =
        new EvaluationUnit( name( ), display_name( ),
          Properties.Resources._SetsTemperatureStrainsOnElements,
          null
          )
        {
          Icon = Properties.Resources.LoadLineTemperature
        };

      mngr.RegisterUnit( unit );

      var conv = UnitsConversionFactory.Conv( );

      var tempConv = conv.dT( );
      // The gradient uses a different unit from the uniform change, so each input gets its own
      // converter.
      var gradConv = conv.ddT_m( );

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_Number( ),
        Properties.Resources._UniformChangeOfTemperature, Properties.Resources._T,
        string.Format( Properties.Resources._UniformTemperatureChange0RelativeToTemperatureAtTimeOfConstruction, tempConv.unitB ),
        GH_ParamAccess.item );
      unit.Inputs[ 0 ].Parameter.Optional = true;

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_Vector( ),
        Properties.Resources._LinearChangeOfTemperature, Properties.Resources._ΔT,
        string.Format( Properties.Resources._LinearTemperatureChange0ImposedOnTheElementPositiveTemperatureGradientsProducePositiveRotationsAbout, gradConv.unitB ),
        GH_ParamAccess.item );
      unit.Inputs[ 1 ].Parameter.Optional = true;

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_String( ),
        Properties.Resources._ElementIdentifiers, Properties.Resources._ElemIds,
        Properties.Resources._IdentifierOfElementsToWhichTheTemperatureLoadApplies,
        GH_ParamAccess.list, new Grasshopper.Kernel.Types.GH_String( DefaultBeamID ) );
      unit.Inputs[ 2 ].Parameter.Optional = true;

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_String( ),
        Properties.Resources._LCase, Properties.Resources._LCase,
        Properties.Resources._NameOfLoad_minus_Case,
        GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_String( DefaultLoadCase ) );
      unit.Inputs[ 3 ].Parameter.Optional = true;
    }

    public override void SolveInstance( IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level )
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      var conv = UnitsConversionFactory.Conv();

      var tempConv = conv.dT();
      var gradConv = conv.ddT_m();

      var temp_change = 0.0;
      // The return value is ignored. With no input, the change stays 0.0 and is still converted
      // and used, so a gradient alone is enough.
      DA.GetData( 0, ref temp_change );
      temp_change = tempConv.toBase( temp_change );

      var grad_param = new Grasshopper.Kernel.Types.GH_Vector( );
      // If the gradient input is unconnected, the default GH_Vector remains, giving a zero
      // gradient after conversion.
      DA.GetData( 1, ref grad_param );
      var tempGrad = gradConv.toBase( ToSynoRo.Convert( grad_param.Value ) );

      var beam_ids = new List<Grasshopper.Kernel.Types.GH_String>( );
      DA.GetDataList( 2, beam_ids );
      var ids = FromGH.Values( beam_ids );

      var lcase = DefaultLoadCase;
      DA.GetData( 3, ref lcase );

      string txt;
      MessageLevel mLevel;
      // A warning continues with the checked name; an error is reported and no load is produced.
      lcase = Utils.CheckedLCInput( lcase, out txt, out mLevel );
      switch ( mLevel )
      {
        case MessageLevel.Warning:
          AddRuntimeMessage( GH_RuntimeMessageLevel.Warning, txt );
          break;
        case MessageLevel.error:
          AddRuntimeMessage( GH_RuntimeMessageLevel.Error, txt );
          return;
      }

      TemperatureLoad load = new TemperatureLoad( ids, temp_change, tempGrad, lcase );
      DA.SetData( 0, new GH_Load( load ) );
    }
  }
}
