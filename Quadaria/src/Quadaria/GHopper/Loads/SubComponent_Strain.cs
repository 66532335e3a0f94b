/*
 * Defines the initial-strain mode of a multi-mode load component. registerEvaluationUnits declares
 * four optional inputs: axial strain, curvature, element ids and load case. SolveInstance reads
 * them back by the same indices, converts strain and curvature from display units to base units,
 * and checks the load case name. It then emits one StrainLoad wrapped in GH_Load. The input order
 * at registration must stay in step with the indices read in SolveInstance.
 */
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using System.Collections.Generic;
using UILibrary = Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads
{
  public class SubComponent_Strain : UILibrary.SubComponent
  {
    /// <summary>
    /// Load case name used when input 3 is left unconnected.
    /// </summary>
    private static readonly string DefaultLoadCase = "LC0";
    /// <summary>
    /// The element id list defaults to a single empty string.
    /// </summary>
    private static readonly string DefaultBeamID = string.Empty;

    public SubComponent_Strain( IGH_Component component ) : base( component ) { }
    public override string name()
    {
      return "InitialStrain";
    }
    public override string display_name()
    {
      return Properties.Resources._InitialStrain;
    }

    public override void registerEvaluationUnits( EvaluationUnitManager mngr )
    {
      EvaluationUnit unit =
        new EvaluationUnit( name( ), display_name( ),
          Properties.Resources._SetsStrainLoadsOnElements,
          null
          )
        {
          Icon = Properties.Resources.LoadLineInitialStrain
        };

      mngr.RegisterUnit( unit );

      var conv = UnitsConversionFactory.Conv( );

      var strainConv = conv.mystrain( );
      var curvConv = conv._m( );

      // A generic object input lets either a plain number or a vector be fed in; SolveInstance
      // works out which one arrived.
      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_GenericObject( ),
        Properties.Resources._Eps0, Properties.Resources._Eps0,
        string.Format( Properties.Resources._InitialAxialStrain0ImposedOnElementElongationIsPositiveProvideEitherANumberOrAVectorInTheLatterCaseX, strainConv.unitB ),
        GH_ParamAccess.item );
      unit.Inputs[ 0 ].Parameter.Optional = true;

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_Vector( ),
        Properties.Resources._Kappa0, Properties.Resources._Kappa0,
        string.Format( Properties.Resources._InitialCurvature0ImposedOnElementInLocalCoordinatesAnticlockwiseRotationAboutTheLocalAxesIsPositive, curvConv.unitB ),
        GH_ParamAccess.item );
      unit.Inputs[ 1 ].Parameter.Optional = true;

      unit.RegisterInputParam( new Grasshopper.Kernel.Parameters.Param_String( ),
        Properties.Resources._ElementIdentifiers, Properties.Resources._ElemIds,
        Properties.Resources._IdentifiersOfElementsToWhichThePretensionApplies,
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
      // The out values start as an empty warning; only a failed strain conversion replaces them
      // with an error message.
      level = GH_RuntimeMessageLevel.Warning;

      var conv = UnitsConversionFactory.Conv( );

      var strainConv = conv.mystrain( );
      var curvConv = conv._m( );

      Grasshopper.Kernel.Types.IGH_Goo goo_strain = null;
      Vector3 eps0 = new Vector3( );
      // With no input, eps0 stays the zero vector and skips unit conversion.
      if ( DA.GetData( 0, ref goo_strain ) )
      {
        double dbl_eps0 = 0;
        // A scalar is tried first and spread over the first two components, so 0.002 becomes
        // (0.002, 0.002, 0). Only if that fails is the input read as a full vector.
        if ( GHUtils.convert( goo_strain, ref dbl_eps0 ) )
          eps0 = new Vector3( dbl_eps0, dbl_eps0, 0 );
        else if ( !GHUtils.convert( goo_strain, ref eps0 ) )
        {
          msg = "Input plug Eps0: could not convert value to double or vector.";
          level = GH_RuntimeMessageLevel.Error;
          return;
        }

        eps0 = strainConv.toBase( eps0 );
      }

      // If the curvature input is unconnected, this default GH_Vector remains, so kappa0 is the
      // converted zero vector.
      var curv0 = new Grasshopper.Kernel.Types.GH_Vector( );
      DA.GetData( 1, ref curv0 );
      var kappa0 = curvConv.toBase( ToSynoRo.Convert( curv0.Value ) );

      var beam_ids = new List<Grasshopper.Kernel.Types.GH_String>( );
      DA.GetDataList( 2, beam_ids );
      var ids = FromGH.Values( beam_ids );

      var lcase = DefaultLoadCase;
      DA.GetData( 3, ref lcase );

      string txt;
      MessageLevel mLevel;
      // The checker may return a changed name. A warning is reported and the load is still built,
      // while an error stops here with no output.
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

      StrainLoad load = new StrainLoad( ids, eps0, kappa0, lcase );
      DA.SetData( 0, new GH_Load( load ) );
    }
  }
}
