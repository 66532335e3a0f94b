/*
 * Builds a Grasshopper component that collects nine optional inputs (points, elements, supports,
 * loads, cross sections, materials, joints, element sets and a limit distance) and converts them
 * from their Grasshopper wrappers into Quadaria objects. It passes them to
 * Component_AssembleModel.solve, which returns the model, an info text, the mass, the centre of
 * gravity and a message with its level through out parameters. A message at error level ends the
 * solve with no outputs set. Warnings are shown, and the outputs are still written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.Supports;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Materials;
using Rhino.Geometry;
using Quadaria.Loads;
using Grasshopper.Kernel.Types;

/// <summary>
/// Contains the component for assembling the model, i.e., 
/// combining loads, supports, elemnts, and so on.
/// </summary>
namespace Quadaria.Models.GUI
{
  public class Component_AssembleModel_GUI : GH_Component
  {
    public Component_AssembleModel_GUI()
      : base( "Assemble Model (quadaria)", "Assemble",
      "Creates a finite element model from given entities " +
      "(points, beams, supports, loads, cross sections, materials,... ).",
      "Quadaria", "Model" )
    {
      // Hiding the component turns off its preview geometry in the Rhino viewport by default.
      Hidden = true;
    }

    protected override void RegisterInputParams( GH_Component.GH_InputParamManager pManager )
    {
      // The length conversion supplies the unit label shown in the limit distance input and
      // converts its default value into the user's unit.
      var uf = UnitsConversionFactories.Conv();
      var lengthConv = uf.m();

      pManager.AddPointParameter( "Point", "Pt", "Input nodes of the model that may be connected " +
        "by beams. May contain duplicate points. " +
        "However, in case of elements whose nodes are given by coordinates the node to which they " +
        "connect is then random.", GH_ParamAccess.list );
      pManager.AddParameter( new Param_Element(), "Elem", "Elem",
        "Input beams/shells of the model", GH_ParamAccess.list );
      pManager.AddParameter( new Param_Support(), "Support", "Support",
        "input supports", GH_ParamAccess.list );
      pManager.AddParameter( new Param_Load(), "Load", "Load",
        "input loads", GH_ParamAccess.list );
      pManager.AddParameter( new Param_CrossSection(), "Cross section", "CroSec",
        "Input cross sections of the model", GH_ParamAccess.list );
      pManager.AddParameter( new Param_FemMaterial(), "Material", "Material",
        "Input material of the model", GH_ParamAccess.list );
      pManager.AddParameter( new Param_CrossSection(), "Joint", "Joint",
        "Input element joints", GH_ParamAccess.list );
      pManager.AddParameter( new Param_ElemSet(), "Beam set", "Set",
        "Input sets of beams", GH_ParamAccess.list );
      // The default of 0.005 m is converted to the user's length unit; the value itself is
      // converted back to base units in SolveInstance.
      pManager.AddNumberParameter( "Limit distance " + lengthConv.unitB, "LDist", "Limit Distance " + lengthConv.unitB + " for coincident points " +
        "(for point-loads, supports given with coordinates).If negative " +
        "nodes of " +
        "elements are tested for proximity (<ABS(LDist)) to predefined " +
        "Point-list only. This allows to add zero-length elements.", GH_ParamAccess.item, lengthConv.toUnit( UnitsConversionFactories.CrossConv().m().toBase( default_limit_dist ) ) );

      // All inputs are optional.
      Params.Input[0].Optional = true;
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
      Params.Input[5].Optional = true;
      Params.Input[6].Optional = true;
      Params.Input[7].Optional = true;
      Params.Input[8].Optional = true;
    }

    /// <summary>
    /// There are four outputs: the model, the assembly info text, the mass in the user's mass unit
    /// and the centre of gravity.
    /// </summary>
    protected override void RegisterOutputParams( GH_Component.GH_OutputParamManager pManager )
    {
      var ufs = UnitsConversionFactories.Conv();
      UnitConversion massconv = ufs.kg();

      pManager.RegisterParam( new Param_Model(), "Model", "Model", "Model based on inputs" );
      pManager.Register_StringParam( "Info", "Info",
        "information regarding the assembly of the model" );
      pManager.Register_DoubleParam( "Mass " + massconv.unitB, "Mass", "Mass of structure in " + massconv.unitB );
      pManager.Register_PointParam( "Center of Gravity", "COG", "Center of gravity of the model." );
    }

          // the component's default limit distance in [m]
    static double default_limit_dist = 0.005;

    /// <summary>
    /// Reads all inputs, converts units and wrappers, hands the work to the shared solve routine,
    /// then publishes its results.
    /// </summary>
    protected override void SolveInstance( IGH_DataAccess DA )
    {
      var ufs = UnitsConversionFactories.Conv();
      var lengthConv = ufs.m();
      var massconv = ufs.kg();

      List<Point3d> ghpoints = new List<Point3d>();
      List<GH_Support> ghsupports = new List<GH_Support>();
      List<GH_Load> ghloads = new List<GH_Load>();
      List<GH_Element> ghelements = new List<GH_Element>();

      List<GH_CrossSection> ghcs = new List<GH_CrossSection>();
      List<GH_FemMaterial> ghmats = new List<GH_FemMaterial>();
      List<GH_CrossSection> ghjoints = new List<GH_CrossSection>();
      List<GH_ElemSet> ghbsets = new List<GH_ElemSet>();
      DA.GetDataList( 0, ghpoints ); 
      DA.GetDataList( 1, ghelements );
      DA.GetDataList( 2, ghsupports );
      DA.GetDataList( 3, ghloads );
      DA.GetDataList( 4, ghcs );
      DA.GetDataList( 5, ghmats );
      DA.GetDataList( 6, ghjoints );
      DA.GetDataList( 7, ghbsets );

      // The fallback is first expressed in user units, so the single toBase call that follows
      // gives base units whether or not input 8 supplied a value; GetData leaves limit_dist
      // unchanged when the input is empty.
      double limit_dist = lengthConv.toUnit( UnitsConversionFactories.CrossConv().m().toBase( default_limit_dist ) );
      DA.GetData( 8, ref limit_dist );
      limit_dist = lengthConv.toBase( limit_dist );

      // Convert from gh to local data.
      List<FemMaterial> mats = FromGH.Values( ghmats );
      // FromGH.Values unwraps each list, so an unconnected input gives an empty list rather than
      // null.
      var cs = FromGH.Values( ghcs );
      var joints = FromGH.Values( ghjoints );
      // Joints come in on a cross-section parameter, so they are merged into the cross-section
      // list and solve receives them together.
      cs.AddRange( joints );
      var elms = FromGH.Values( ghelements );
      var bsets = FromGH.Values( ghbsets );
      var loads = FromGH.Values( ghloads );
      var sups = FromGH.Values( ghsupports );

      Model model;
      string info;
      double mass;
      Point3d mass_center;
      string errorMsg;
      GH_RuntimeMessageLevel errorMsgLevel;
      // The limit distance is passed in base units, while mass and mass_center come back in base
      // units and are converted only when they are written out.
      Component_AssembleModel.solve(
         ghpoints, elms, sups, loads, cs, mats,
         bsets, limit_dist,
         out model, out info, out mass,
         out mass_center,
         out errorMsg, out errorMsgLevel );

      // An empty string means solve reported nothing.
      if (errorMsg != "")
      {
        AddRuntimeMessage( errorMsgLevel, errorMsg );
        if (errorMsgLevel == GH_RuntimeMessageLevel.Error)
        {
          // Returning here leaves all four outputs unset for this solve.
          return;
        }
      }

      // Write Model into data tree of OUT
      GH_Model gh_model = new GH_Model( model );
      DA.SetData( 0, gh_model );
      DA.SetData( 1, new GH_String( info ) );
      // The mass is converted back to the unit named in the output's label.
      DA.SetData( 2, massconv.toUnit( mass ) );
      DA.SetData(3, new GH_Point( mass_center) );

      // Cache the maximum number of cross sections per beam element. This is a
      // kind of magic setting.
      ModelElementStraightLine.maximum_nCroSec = INIReader.Instance().asInt( "maximum_ncrosec", 500 );
    }//SolveInstance

    #region Component interface

    public override Guid ComponentGuid
    {
      // Grasshopper uses this fixed GUID to identify the component in saved definitions, so
      // changing it would break existing files that use it.
      get { return new Guid( "{36CEFB8A-A36A-4F35-8351-F83E9C20DC38}" ); }
    }

    public override GH_Exposure Exposure
    {
      // Secondary exposure places the component in the second group of its ribbon panel.
      get { return GH_Exposure.secondary; }
    }

    /// <summary>
    /// Provides an Icon for the component.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Quadaria.Properties.Resources.FEModul; }
    }

    #endregion
  }
}
