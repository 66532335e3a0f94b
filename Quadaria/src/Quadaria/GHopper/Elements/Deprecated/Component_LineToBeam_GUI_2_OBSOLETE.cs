/*
 * Hidden Grasshopper component that turns input curves into beam elements through LineToBeam.solve
 * and outputs the beams, their endpoints and an info text. The four base inputs are registered in
 * RegisterInputParams. Six further inputs come from one evaluation unit and sit in a collapsed
 * "Options" menu. SolveInstance reads all ten inputs by position, so indices 4 to 9 depend on the
 * unit's registration order. Optional list inputs are padded to the curve count with Utils.blowUp
 * before being converted to Quadaria types and passed to the solver.
 */
#region Header

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Rhino.Geometry;
using Point = System.Drawing.Point;

#endregion

namespace Quadaria.GHopper.Elements.Deprecated
{
  public class Component_LineToBeam_GUI_2_OBSOLETE : GH_SwitcherComponent
  {

    #region fields

    /// <summary>
    /// Fallbacks used both as registered defaults and as the starting values in SolveInstance, so
    /// an unconnected optional input keeps these values.
    /// </summary>
    private static readonly bool default_remove_dup = true;
    private static readonly bool default_new = true;
    private static readonly string default_id = string.Empty;
    private static Vector3d default_z_axis = new Vector3d(0, 0, 1);

    #endregion

    #region constructors

    public Component_LineToBeam_GUI_2_OBSOLETE()
      : base(
        " Line to Beam (Quadaria3D)",
        "LineToBeam",
        "Geometry is assumed to be given in " + UnitsConversionFactory.Conv().base_length.unitB +
        ". Creates beams with default properties from given lines. Lines that meet at a common point are thus connected with each other. Quadaria3D assumes input to be in " +
        UnitsConversionFactory.Conv().base_length.unitB + ".",
        CategoryName.name(),
        SubCategoryName.model()
      ) {
      // Together with the hidden exposure below, this keeps the component out of normal use while
      // it stays loadable.
      Hidden = true;
    }

    #endregion

    #region component

    /// <summary>
    /// Saved Grasshopper definitions find the component by this GUID, so changing it would break
    /// loading of existing files.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{4B50852B-15AA-4778-AFF4-F9B4344DF432}");
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Properties.Resources.LineToBeam;

    /// <summary>
    /// Inputs get indices 0 to 3 in the order added, and each Optional flag is set by that index,
    /// so reordering the Add calls also needs the pManager indices updated.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      pManager.AddCurveParameter(
        "Line", "Line",
        "Straight line which will be connected to others if they meet at common points. Node indexes may change if lines are added.",
        GH_ParamAccess.list);

      pManager.AddColourParameter(
        "Color", "Color",
        @"Color of the beam. The component applies the longest list principle with respect to the input lines.",
        GH_ParamAccess.list);
      pManager[1].Optional = true;

      pManager.AddTextParameter(
        "Identifier", "Id",
        @"Identifier of the beam. Need not be unique in a model. The component applies the longest list principle with respect to the input lines.",
        GH_ParamAccess.list, default_id);
      pManager[2].Optional = true;

      pManager.AddParameter(
        new Param_CrossSection(),
        "Cross section", "CroSec",
        "Cross section of the beam. The component applies the longest list principle with respect to the input lines.",
        GH_ParamAccess.list);
      pManager[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Beams with default properties");
      pManager.Register_PointParam("Points", "Pts", "Endpoints of the beams");
      pManager.Register_StringParam("Info", "Info", "Information regarding the conversion of lines to beams");
    }

    #endregion

    #region UI

    /// <summary>
    /// The unit's six inputs appear to SolveInstance at indices 4 to 9, following the four base
    /// inputs, in the order registered here.
    /// </summary>
    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr) {
      UnitConversion ulen = UnitsConversionFactory.Conv().base_length;

      var unit = new EvaluationUnit(
        "Line to Beam", "Line to Beam",
        "Generates beam elements from straight lines.",
        Properties.Resources.LineToBeam
      );
      mngr.RegisterUnit(unit);

      unit.RegisterInputParam(new Param_Point(), "Points", "Pts", @"List of points which will be inserted at the beginning of the node-list at the output-plug. This makes it easy to reference them by index in the model later on. May contain duplicate points. In case of duplicate points elements are attached to them alternating: first element to first duplicate point, second element to second duplicate point, third element to first duplicate point in case there are only two points in one position.", GH_ParamAccess.list);
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Boolean(), "New", "New", "If false, a line only results in an element if it connects to points given in the 'Points' input-plug.", GH_ParamAccess.item, new GH_Boolean(default_new));
      unit.Inputs[1].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Boolean(), "Remove", "Remove", "Remove duplicate lines - otherwise there could be two elements on the same spot which is normally not preferred.", GH_ParamAccess.item, new GH_Boolean(default_remove_dup));
      unit.Inputs[2].Parameter.Optional = true;

      // The default is taken from the configuration, while a value read at index 7 in
      // SolveInstance is converted with toBase.
      double limitDistDefault = IniConfigData.IniConfig.LimitDist;
      unit.RegisterInputParam(new Param_Number(), $"Limit distance {ulen.unitB}", "LDist", $"Limit distance {ulen.unitB} for coincident points.", GH_ParamAccess.item, new GH_Number(limitDistDefault));
      unit.Inputs[3].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Vector(), "Z-Orientation", "Z-Ori", "New orientation of the local Z-axis of beam. If the vector has zero length, the default orientation remains in place.", GH_ParamAccess.list);
      unit.Inputs[4].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Boolean(), "Bending", "Bending", "If 'True' the beam has bending stiffness. Otherwise it is a truss.", GH_ParamAccess.item);
      unit.Inputs[5].Parameter.Optional = true;

      // The menu starts collapsed and holds all six unit inputs, keeping the options out of sight
      // until expanded.
      var menuOpt = new GH_ExtendableMenu(0, "menu_settings") { Name = "Options" };
      menuOpt.Collapse();

      unit.AddMenu(menuOpt);
      menuOpt.RegisterInputPlug(unit.Inputs[0]);
      menuOpt.RegisterInputPlug(unit.Inputs[1]);
      menuOpt.RegisterInputPlug(unit.Inputs[2]);
      menuOpt.RegisterInputPlug(unit.Inputs[3]);
      menuOpt.RegisterInputPlug(unit.Inputs[4]);
      menuOpt.RegisterInputPlug(unit.Inputs[5]);
    }

    /// <summary>
    /// Gathers all inputs, pads per-curve lists to the curve count, converts Grasshopper goo to
    /// Quadaria types, runs LineToBeam.solve and writes its three results to the outputs.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit) {
      UnitConversion ulen = UnitsConversionFactory.Conv().base_length;

      var curves = new List<GH_Curve>();
      var pts = new List<GH_Point>();
      var znew = new List<GH_Vector>();
      var ids = new List<GH_String>();
      var colors = new List<GH_Colour>();
      var crosecGH = new List<GH_CrossSection>();

      // Without curves, or with an empty list, the method returns before setting any output.
      if (!DA.GetDataList(0, curves)) { return; }
      if ((curves == null) || (curves.Count == 0)) { return; }
      // Colors and cross sections are padded only when supplied, so otherwise they reach the
      // solver as empty lists.
      if (DA.GetDataList(1, colors)) { Utils.blowUp(colors, curves.Count); }
      // Ids always get at least one entry before padding, so the solver sees as many ids as
      // curves.
      if (!DA.GetDataList(2, ids)) { ids.Add(new GH_String(default_id)); }
      Utils.blowUp(ids, curves.Count);
      if (DA.GetDataList(3, crosecGH)) { Utils.blowUp(crosecGH, curves.Count); }
      DA.GetDataList(4, pts);

      bool new_elems = default_new;
      DA.GetData(5, ref new_elems);

      bool remove_dup = default_remove_dup;
      DA.GetData(6, ref remove_dup);

      ConfigCachedType config = IniConfigData.IniConfig;
      double limitDist = config.LimitDist;
      // Only a value actually delivered by the input is converted to base length; the
      // configuration fallback is used unchanged.
      if (DA.GetData(7, ref limitDist)) limitDist = ulen.toBase(limitDist);

      if (DA.GetDataList(8, znew)) {
        Utils.blowUp(znew, curves.Count);
      }

      // Bending is registered without a default, so this pre-set true value is what remains when
      // the input gives nothing.
      GH_Boolean ghNew = new GH_Boolean(true);
      DA.GetData(9, ref ghNew);
      bool bending = ghNew.Value;

      // Polyline conversion settings come from the configuration and fall back to 0.0 through
      // As(0.0).
      double toPolyline_maxAngleRadians = config["ToPolyline_maxAngleRadians"].As(0.0);
      double toPolyline_Tolerance = config["ToPolyline_Tolerance"].As(0.0);
      double toPolyline_minEdgeLength = config["ToPolyline_minEdgeLength"].As(0.0);


      // Each input curve can yield several Line3 segments, giving one inner sequence per curve.
      // Select is lazy, so GetLineInput runs only when the solver enumerates the result.
      IEnumerable<IEnumerable<Line3>> lines =
        curves.Select(gh_curve =>
          GHUtils.GetLineInput(gh_curve.Value, toPolyline_maxAngleRadians, toPolyline_Tolerance, toPolyline_minEdgeLength));
      List<Point3> kPoints = FromGH.Values(pts);
      List<Vector3> zNew = FromGH.Values(znew);
      List<string> _ids = FromGH.Values(ids);
      List<Color> _color = FromGH.Values(colors);
      List<CroSec> crosec = FromGH.Values(crosecGH);

      // for backwards compatibility
      if (limitDist < 0)
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning,
          @"The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version. See input-plug 'Points' or the manual for details.");

      List<Point3> newPts;
      List<BuilderBeam> beams;
      string info;
      // A fresh GuidGenerator is created on every solve, and the three out values carry all
      // results back to this method.
      LineToBeam.solve(
        kPoints,
        lines,
        new_elems,
        remove_dup,
        limitDist,
        zNew,
        _ids,
        _color,
        crosec,
        bending,
        new GuidGenerator(),
        out newPts,
        out beams,
        out info);

      // Output indices follow RegisterOutputParams: beams at 0, points at 1 and info at 2.
      DA.SetDataList(0, ToGH.Values(beams));
      DA.SetDataList(1, ToGH.Values(newPts));
      DA.SetData(2, new GH_String(info));
    }
    #endregion

  }
}
