/*
 * Turns Grasshopper curve input into Quadaria beam or truss elements. registerEvaluationUnits
 * declares sixteen inputs in a fixed order, and SolveInstance reads them back by the same indexes,
 * so the two must change together. SolveInstance first drops null curves. It then stretches the
 * per-line lists to the line count, converts user lengths to base units and splits each curve into
 * line segments. It hands all of this to LineToBeam.solve, whose beams, nodes and info text become
 * the three outputs. DefaultBending lets a subclass switch the default between beam and truss.
 */
namespace Quadaria.GHopper.Elements
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Parameters;
  using Grasshopper.Kernel.Types;

  using Quadaria.Elements;
  using Quadaria.GHopper.CrossSections;
  using Quadaria.GHopper.Utilities;
  using Quadaria.GHopper.Utilities.UIWidgets;
  using Quadaria.Geometry;
  using Quadaria.Utilities;
  using Rhino.Geometry;

  using Vector3 = Quadaria.Geometry.Vector3;
  using Point3 = Quadaria.Geometry.Point3;
  using Line3 = Quadaria.Geometry.Line3;
  using Utils = Quadaria.Utilities.Utils;
  using UI_Line = Rhino.Geometry.Line;
  using Quadaria.Models;

  public class SubComponent_LineToBeam : SubComponent
  {
    /// <summary>
    /// Default for the Id input; SolveInstance also adds it when no Id is supplied, so every line
    /// still gets an identifier after stretching.
    /// </summary>
    private static readonly string DefaultID = string.Empty;
    private static Vector3d _defaultZAxis = new Vector3d(0,0,1);

    public SubComponent_LineToBeam(IGH_Component component) : base(component)
    {
    }

    /// <summary>
    /// These fallbacks serve both input registration and SolveInstance, so the registered default
    /// and the value used when GetData yields nothing agree.
    /// </summary>
    private const bool default_remove_dup = true;
    private const bool default_bending = true;
    /// <summary>
    /// A negative buckling length stands for "not given": SolveInstance replaces any negative value
    /// with the line's negated chord length.
    /// </summary>
    private const double default_bkl_len = -1;
    private const bool default_new = true;

    /// <summary>
    /// The following function is overridden in the subclass
    /// SubComponent_LineToTruss
    /// </summary>
    protected virtual bool DefaultBending()
    {
      // Used both as the registered default of the Bending input and as the fallback in
      // SolveInstance, so an override changes both.
      return default_bending;
    }

    public override string name()
    {
      return "LineToBeam";
    }

    public override string display_name()
    {
      return Properties.Resources._LnToBeam;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Converts between the user's length unit and base units; toBase maps a user-unit value into
      // base units.
      var xUnitConversion = UnitsConversionFactory.Conv().m();
      EvaluationUnit unit = new EvaluationUnit(name(), display_name(),
          string.Format(Properties.Resources._GeometryIsAssumedToBeGivenIn0CreatesBeamsWithDefaultPropertiesFromGivenLinesLinesThatMeetAtACommonPo,
          UnitsConversionFactory.Conv().base_length.unitB), null)
      { Icon = Properties.Resources.LineToBeam };
      mngr.RegisterUnit(unit);

      unit.RegisterInputParam(new Param_Curve(), Properties.Resources._Line, Properties.Resources._Line, Properties.Resources._LineWhichWillBeConnectedToOthersIfTheyMeetAtCommonPointsNodeIndexesMayChangeIfLinesAreAdded, GH_ParamAccess.list);
      unit.RegisterInputParam(new Param_Colour(), Properties.Resources._Color, Properties.Resources._Color, Properties.Resources._ColorOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines, GH_ParamAccess.list);
      unit.RegisterInputParam(new Param_String(), Properties.Resources._Identifier, Properties.Resources._Id, Properties.Resources._IdentifierOfTheBeamNeedNotBeUniqueInAModelTheComponentAppliesTheLongestListPrincipleWithRespectToThe, GH_ParamAccess.list, new GH_String(DefaultID));
      unit.RegisterInputParam(new Param_CrossSection(), Properties.Resources._Cross_minus_Section, Properties.Resources._CroSec, Properties.Resources._Cross_minus_SectionOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines, GH_ParamAccess.list);
      // The ini LimitDist is held in base units, so dividing by toBase(1.0) shows it in the user's
      // unit; e.g. 0.005 with toBase(1.0) = 0.001 gives a default of 5.
      var limitDistDefault = IniConfigData.IniConfig.LimitDist / xUnitConversion.toBase(1.0);
      unit.RegisterInputParam(new Param_Number(), string.Format(Properties.Resources._LimitDistance0, xUnitConversion.unitB), Properties.Resources._LDist, string.Format(Properties.Resources._LimitDistance0ForCoincidentPoints, xUnitConversion.unitB), GH_ParamAccess.item, new GH_Number(limitDistDefault));
      unit.RegisterInputParam(new Param_Vector(), Properties.Resources._Z_minus_Orientation, Properties.Resources._Z_minus_Ori, Properties.Resources._NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac, GH_ParamAccess.list);
      unit.RegisterInputParam(new Param_Number(), string.Format(Properties.Resources._BucklingLengthY0, xUnitConversion.unitB), Properties.Resources._BklLenY, string.Format(Properties.Resources._BucklingLength0OfElementInLocalY_minus_DirectionIf0, xUnitConversion.unitB), GH_ParamAccess.list, new GH_Number(default_bkl_len));
      unit.RegisterInputParam(new Param_Number(), string.Format(Properties.Resources._BucklingLengthZ0, xUnitConversion.unitB), Properties.Resources._BklLenZ, string.Format(Properties.Resources._BucklingLength0OfElementInLocalZ_minus_DirectionIf0, xUnitConversion.unitB), GH_ParamAccess.list, new GH_Number(default_bkl_len));
      unit.RegisterInputParam(new Param_Number(), string.Format(Properties.Resources._BucklingLengthLT0, xUnitConversion.unitB), Properties.Resources._BklLenLT, string.Format(Properties.Resources._BucklingLength0OfElementForLateralTorsionalBucklingIf0, xUnitConversion.unitB), GH_ParamAccess.list, new GH_Number(default_bkl_len));
      unit.RegisterInputParam(new Param_Boolean(), Properties.Resources._Bending, Properties.Resources._Bending, Properties.Resources._IfTrueTheBeamHasBendingStiffnessOtherwiseItIsATruss, GH_ParamAccess.item, new GH_Boolean(DefaultBending()));
      var ini_config = IniConfigData.IniConfig;
      // Polyline-conversion defaults come from the same ini keys that SolveInstance reads as
      // fallbacks for inputs 10 to 12.
      var maxAngle = ini_config["ToPolyline_maxAngleRadians"].As(0.0);
      unit.RegisterInputParam(new Param_Number(), Properties.Resources._ToPolylineMaxAngle,
          Properties.Resources._ToPAng,
          Properties.Resources._ForConvertingSplinesIntoPolylinesMaximumAngle_0ToPi_BetweenTangentsAtAdjacentVertices,
          GH_ParamAccess.item,
          new GH_Number(maxAngle));
      var tolerance = ini_config["ToPolyline_Tolerance"].As(0.0);
      unit.RegisterInputParam(new Param_Number(), Properties.Resources._ToPolylineTolerance,
          Properties.Resources._ToPTol,
          Properties.Resources._ForConvertingSplinesIntoPolylinesIfTolerance0TheParameterIsIgnoredThisParameterControlsTheMaximumPer,
          GH_ParamAccess.item,
          new GH_Number(tolerance));
      var minEdge = ini_config["ToPolyline_minEdgeLength"].As(0.0);
      unit.RegisterInputParam(new Param_Number(), Properties.Resources._ToPolylineMaxEdge_minus_Length,
          Properties.Resources._ToPMaxL, 
          Properties.Resources._ForConvertingSplinesIntoPolylinesIfMaxEdgeLength0TheParameterIsIgnoredThisParameterControlsTheMaximu,
          GH_ParamAccess.item,
          new GH_Number(minEdge));
      unit.RegisterInputParam(new Param_Point(), Properties.Resources._Points, Properties.Resources._Pts, Properties.Resources._ListOfPointsWhichWillBeInsertedAtTheBeginningOfTheNode_minus_ListAtTheOutput_minus_PlugThisMakesItEa, GH_ParamAccess.list);
      unit.RegisterInputParam(new Param_Boolean(), Properties.Resources._New, Properties.Resources._New, Properties.Resources._IfFalseALineOnlyResultsInAnElementIfItConnectsToPointsGivenInThePointsInput_minus_Plug, GH_ParamAccess.item, new GH_Boolean(default_new));
      unit.RegisterInputParam(new Param_Boolean(), Properties.Resources._Remove, Properties.Resources._Remove, Properties.Resources._RemoveDuplicateLines_minus_OtherwiseThereCouldBeTwoElementsOnTheSameSpotWhichIsNormallyNotPreferred, GH_ParamAccess.item, new GH_Boolean(default_remove_dup));

      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_LineToBeam") { Name = "Options" };
      menu.Collapse();
      unit.AddMenu(menu);

      // Only the Line input at index 0 stays required; without it SolveInstance returns before
      // doing anything.
      for (int i = 1; i < 16; i++)
      {
        unit.Inputs[i].Parameter.Optional = true;
      }
      // Inputs 4 to 15 go into the collapsed Options menu, leaving Line, Color, Id and
      // Cross-Section visible on the component.
      for (int i = 4; i < 16; i++)
      {
        menu.RegisterInputPlug(unit.Inputs[i]);
      }
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      // msg and level stay empty and Remark; the one remark this method raises goes through
      // AddRuntimeMessage instead.
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Remark;

      UnitConversion UnitLength =
        UnitsConversionFactory.Conv().m();

      List<GH_Curve> line = new List<GH_Curve>();
      List<GH_Point> points = new List<GH_Point>();
      List<GH_Vector> o_axis = new List<GH_Vector>();
      List<GH_String> id = new List<GH_String>();
      List<GH_Colour> color = new List<GH_Colour>();
      List<GH_CrossSection> cs = new List<GH_CrossSection>();
      List<GH_Number> bklY = new List<GH_Number>();
      List<GH_Number> bklZ = new List<GH_Number>();
      List<GH_Number> bklLT = new List<GH_Number>();

      // No curve input, or only null curves, means there is nothing to build, so the outputs are
      // left unset.
      if (!DA.GetDataList(0, line)) return;
      line = line.Where(ghCurve => ghCurve != null).ToList();
      if (line.Count == 0) return;
      // Per-line lists are stretched to line.Count by Utils.blowUp, so that index i further down
      // addresses the i-th line; color and cross-section stay empty when not connected.
      bool colorAvailable = DA.GetDataList(1, color);
      if (colorAvailable) Utils.blowUp(color, line.Count);
      // Unlike color, the id list always receives one entry before stretching, so every line ends
      // up with an identifier.
      if (!DA.GetDataList(2, id)) id.Add(new GH_String(DefaultID));
      Utils.blowUp(id, line.Count);
      if (DA.GetDataList(3, cs)) Utils.blowUp(cs, line.Count);

      DA.GetDataList(13, points);

      bool createNewLines = default_new;
      DA.GetData(14, ref createNewLines);

      bool remove_dup = default_remove_dup;
      DA.GetData(15, ref remove_dup);

      // The ini value is already in base units; only a distance supplied by the user needs
      // converting.
      double limitDist = IniConfigData.IniConfig.LimitDist;
      if (DA.GetData(4, ref limitDist))
        limitDist = UnitLength.toBase(limitDist);
      if (DA.GetDataList(5, o_axis))
        Utils.blowUp(o_axis, line.Count);

      if (DA.GetDataList(6, bklY)) Utils.blowUp(bklY, line.Count);
      if (DA.GetDataList(7, bklZ)) Utils.blowUp(bklZ, line.Count);
      if (DA.GetDataList(8, bklLT)) Utils.blowUp(bklLT, line.Count);

      // Starting from DefaultBending keeps subclasses in truss mode when the Bending input is not
      // set.
      GH_Boolean bending = new GH_Boolean(DefaultBending());
      DA.GetData(9, ref bending);
      bool bend = bending.Value;

      var maxAngle = IniConfigData.IniConfig["ToPolyline_maxAngleRadians"].As(0.0);
      DA.GetData(10, ref maxAngle);
      var tol = IniConfigData.IniConfig["ToPolyline_Tolerance"].As(0.0);
      DA.GetData(11, ref tol);
      var minEdge = IniConfigData.IniConfig["ToPolyline_minEdgeLength"].As(0.0);
      DA.GetData(12, ref minEdge);

      if (line.Any(curves => curves == null))
        throw new ArgumentNullException("Line");

      // Select is lazy, so GHUtils.GetLineInput splits each curve into Line3 segments, using the
      // three polyline settings, only when ll is enumerated.
      IEnumerable<IEnumerable<Line3>> ll = line.Select(ghCurve =>
        GHUtils.GetLineInput(ghCurve.Value, maxAngle, tol, minEdge)
        );

      List<Vector3> b_axiss = new List<Vector3>();
      // Builds one vector per line holding the Y, Z and lateral-torsional buckling lengths in base
      // units.
      for (int i = 0; i < line.Count; i++)
      {
        Vector3 xBklLen = new Vector3(0.0, 0.0, 0.0);
        if (line[i] != null)
        {
          // This is the negated distance between the curve's end points, its chord rather than its
          // arc length; e.g. a line from (0,0,0) to (3,4,0) gives -5.
          double lineLen = -line[i].Value.PointAtStart.DistanceTo(line[i].Value.PointAtEnd);
          // Non-negative inputs are converted to base units, and null or negative ones fall back
          // to lineLen, so the default -1 on that line becomes -5.
          double bklY_i = (bklY[i] != null && (bklY[i].Value >= 0.0)) ? UnitLength.toBase(bklY[i].Value) : lineLen;
          double bklZ_i = (bklZ[i] != null && (bklZ[i].Value >= 0.0)) ? UnitLength.toBase(bklZ[i].Value) : lineLen;
          double bklLT_i = (bklLT[i] != null && (bklLT[i].Value >= 0.0)) ? UnitLength.toBase(bklLT[i].Value) : lineLen;
          xBklLen = new Vector3(bklY_i, bklZ_i, bklLT_i);
        }
        b_axiss.Add(xBklLen);
      }

      List<Point3> fc = GHopper.Utilities.FromGH.Values(points);
      List<Vector3> oAxis = GHopper.Utilities.FromGH.Values(o_axis);
      // Invisible characters are stripped, so ids that differ only in such characters become
      // identical.
      List<string> ids = GHopper.Utilities.FromGH.Values(id).Select(Quadaria.Utilities.StringUtil.RemoveInvisibleChars).ToList();
      List<Color> colors = GHopper.Utilities.FromGH.Values(color);
      List<Quadaria.CrossSections.CroSec> CroSs = GHopper.Utilities.FromGH.Values(cs);
      List<Point3> deform_nodes;
      List<BuilderBeam> beams;
      string info;

      // A negative limit distance only triggers a remark about zero-length elements; the value
      // still reaches solve unchanged.
      if (limitDist < 0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version. See input-plug 'Points' or the manual for details.");
      }


      // BaseComponent is cast through object to Component_CreateLineElement to reach its
      // GuidGenerator, so any other host type throws InvalidCastException here.
      LineToBeam.solve(fc, ll, createNewLines, remove_dup, limitDist, oAxis, ids, colors, CroSs,
            bend, b_axiss, ((Component_CreateLineElement)(object)BaseComponent).GuidGenerator, out deform_nodes, out beams, out info);

      // Outputs are written by index: 0 beams, 1 nodes, 2 the info text from solve.
      DA.SetDataList(0, GHopper.Utilities.ToGH.Values(beams));
      DA.SetDataList(1, GHopper.Utilities.ToGH.Values(deform_nodes));
      DA.SetData(2, new GH_String(info));
    }

  }

}
