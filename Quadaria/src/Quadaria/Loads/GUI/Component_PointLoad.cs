/*
 * Defines two Grasshopper inputs for point loads. SubComponent_PointLoad registers a "Point"
 * evaluation unit with five inputs: force, moment, a local flag, the node of application and the
 * load case. Component_PointLoad_0_OBSOLETE is a standalone hidden component that builds a
 * PointLoad from a force vector alone. Both read the node of application through one generic input
 * that accepts either a node index or a position. The obsolete component converts the force to
 * base units, tries the index reading before the position reading, and wraps the result in a
 * GH_Load for its single output.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Loads;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities.UIWidgets;
using Grasshopper.Kernel.Types;
using Quadaria.Loads.GUI;

namespace Quadaria.Loads.GUI {
  /// <summary>
  /// The Inputs[n] indices used below follow registration order, so inserting an input changes
  /// which parameter each index marks optional.
  /// </summary>
  public class SubComponent_PointLoad : SubComponent {
    /// <summary>
    /// Load case used when the LCase input is left empty.
    /// </summary>
    private static int default_loadcase = 0;
    /// <summary>
    /// Default for the Local? input: true makes the load rotate with the node in large deformation
    /// analysis.
    /// </summary>
    private static bool default_local = true;

    public override String name() {
      return "Point";
    }
    public override void registerEvaluationUnits(
      EvaluationUnitManager mngr) {
      // Here the converters only supply the unit label appended to the input descriptions; this
      // method converts no values.
      var cFactory = UnitsConversionFactories.Conv();
      UnitConversion fConv = cFactory.kN();
      UnitConversion mConv = cFactory.kNm();
      EvaluationUnit eunit = new EvaluationUnit(
        name(),
        "Point Load",
        "Creates point loads at points of given index or position.",
        null);
      eunit.Icon = Properties.Resources.Force;
      mngr.RegisterUnit(eunit);

      // inputs

      // force vector
      eunit.RegisterInputParam(new Param_Vector(),
        "Force Vector", "Force", "Input force vector " + fConv.unitB,
        GH_ParamAccess.item);
      // Force, moment, local flag and load case are optional; only Pos|Ind, input 3, stays
      // required.
      eunit.Inputs[0].Parameter.Optional = true;

      // moment vector
      eunit.RegisterInputParam(new Param_Vector(),
        "Moment Vector", "Moment", "Input moment vector " + mConv.unitB,
        GH_ParamAccess.item);
      eunit.Inputs[1].Parameter.Optional = true;

      // local vs. global
      eunit.RegisterInputParam(new Param_Boolean(),
        "Local?", "Local?",
        "'True' if the load rotates with the node in large deformation analysis.",
        GH_ParamAccess.item, new GH_Boolean(default_local));
      eunit.Inputs[2].Parameter.Optional = true;

      // the node of application
      eunit.RegisterInputParam(new Param_GenericObject(),
        "Pos|Ind", "Pos|Ind",
        "Input indexes or coordinates",
        GH_ParamAccess.item);

      // load case
      eunit.RegisterInputParam(new Param_Integer(),
        "LCase", "LCase",
        "Number of loadcase",
        GH_ParamAccess.item, new GH_Integer(default_loadcase));
      eunit.Inputs[4].Parameter.Optional = true;
    }
  }

  /// <summary>
  /// With Exposure set to hidden it does not show in the toolbar, but its ComponentGuid still lets
  /// existing definitions that contain it open.
  /// </summary>
  [System.Obsolete("This component is remaind here for back compatibility. Use the new Quadaria PointLoad component!")]
  public class Component_PointLoad_0_OBSOLETE : GH_Component
  {
    private static int default_loadcase = 0;

    public Component_PointLoad_0_OBSOLETE()
      : base("Point-Load (quadaria)", "PLoad",
             "Creates point loads at points of given index or position.",
             "Quadaria", "Load")
    {
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      var cFactory = UnitsConversionFactories.Conv();
      UnitConversion fConv = cFactory.kN();
      pManager.AddVectorParameter("Vector", "Vec", "Input point-load Vector " + fConv.unitB, GH_ParamAccess.item);
      pManager.AddGenericParameter("Pos|Ind", "Pos|Ind", "Input indexes or coordinates", GH_ParamAccess.item);
      pManager.AddIntegerParameter("LCase", "LCase", "Number of loadcase", GH_ParamAccess.item, default_loadcase);
      // Only the load case, input 2, is optional; a missing vector or position makes SolveInstance
      // return with no output.
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(), "PointLoad", "PLoad", "Point-loads");
    }


    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var cFactory = UnitsConversionFactories.Conv();
      UnitConversion fConv = cFactory.kN();
      GH_Vector ghVec = new GH_Vector();
      if (!DA.GetData(0, ref ghVec)) return;
			// toBase turns the kN-based input vector into the model's base force units before the
			// load is built.
			Vector3d vec = fConv.toBase(ghVec.Value);
      
      IGH_Goo indexOrPos = null;
      if (!DA.GetData(1, ref indexOrPos)) return;

      // Pre-set to the default so lcase stays 0 if GetData yields nothing.
      GH_Integer ghLCase = new GH_Integer(default_loadcase);
      DA.GetData(2, ref ghLCase);

      PointLoad pointLoad = null;
      int lcase = ghLCase.Value;
      int index = 0;
      Point3d pos = new Point3d();

      // An input that converts to an integer is taken as a node index, and only otherwise is it
      // tried as a point. For example, 5 puts the load at node 5, and {1,2,0} puts it at that
      // coordinate. Both branches pass a zero moment vector and true as the last argument.
      if (Utils.convert(indexOrPos, ref index))
        pointLoad = new PointLoad(index, vec, new Vector3d(), lcase, true);
      else if (Utils.convert(indexOrPos, ref pos))
        pointLoad = new PointLoad(pos, vec, new Vector3d(), lcase, true);
      else
      {
        // Neither conversion worked, so no load is output for this solution.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input plug Index: could not convert values to integers or vectors.");
        return;
      }

      if (pointLoad != null)
			  DA.SetData(0, new GH_Load(pointLoad));
    }



    public override Guid ComponentGuid
    {
      // Grasshopper matches saved instances of this component by this GUID, so it must stay fixed.
      get { return new Guid("{652FFE85-4FFC-44cc-B7E4-EE50411C72CE}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.Force; }
    }
  }
}
