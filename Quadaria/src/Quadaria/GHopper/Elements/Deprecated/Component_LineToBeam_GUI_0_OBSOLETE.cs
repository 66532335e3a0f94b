/*
 * Grasshopper component, kept hidden, that turns line curves plus optional anchor points into beam
 * elements. SolveInstance reads its six inputs by position and converts a supplied limit distance
 * into base units. It pads the identifiers against the line count, converts the Grasshopper values
 * to Quadaria types through FromGH and passes everything to LineToBeam_1_Deprecated.solve. The
 * node list, beam builders and info text that solve returns are converted back with ToGH and
 * written to outputs looked up by name, so those names must match RegisterOutputParams.
 */
using RhinoRes = Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Elements.Deprecated {
  using System;
  using System.Collections.Generic;
  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Types;
  using Quadaria.Elements;
  using Quadaria.Elements.Deprecated;
  using Quadaria.Geometry;
  using Quadaria.GHopper.Geometry;
  using Quadaria.GHopper.Utilities;
  
  /// <summary>
  /// Generates a beam model from a set of intersecting lines.
  /// </summary>
  public class Component_LineToBeam_GUI_0_OBSOLETE : GH_Component {
    
    // default parameters
    static bool default_remove_dup = true;
    /// <summary>
    /// These defaults stand in for optional inputs left unconnected; SolveInstance seeds each local
    /// with one before calling GetData, which leaves the variable untouched when no value arrives.
    /// </summary>
    static bool default_new = true;
    static double default_limit_dist = 0.005;
    static string default_id = string.Empty;

    /// <summary>
    /// Grasshopper finds stored instances of this component by this GUID, so changing it would stop
    /// saved definitions from loading it.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{761B7152-1FB9-4B23-AF3C-918D9C889DA8}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    public Component_LineToBeam_GUI_0_OBSOLETE()
      : base("Line to Beam (Quadaria3D)"
            , "LineToBeam"
            , "Geometry is assumed to be given in " + UnitsConversionFactory.Conv().m().unitB + ". "
            + "Creates beams with default properties from given lines. "
            + "Lines that meet at a common point are thus connected with each other. "
            + "Quadaria3D assumes input to be in meters."
            , CategoryName.name()
            , SubCategoryName.model()) { Hidden = true; }

    protected override System.Drawing.Bitmap Icon => Properties.Resources.LineToBeam;

    protected override void RegisterInputParams(
        GH_InputParamManager pManager) {
      UnitConversion conv = UnitsConversionFactory.Conv().m();
      pManager.AddPointParameter(
          "Points", 
          "Pts", 
          "List of points which will be inserted at the beginning of the node-list at the output-plug. "
          + "This makes it easy to reference them by index in the model later on.",
          GH_ParamAccess.list);
      pManager.AddCurveParameter(
          "Line",
          "Line",
          "Straight line which will be connected to others if they meet at common points. "
          + "Node indexes may change if lines are added.",
          GH_ParamAccess.list);
      pManager.AddBooleanParameter(
          "New", 
          "New", 
          "If false, a line only result in an element "
          + "if it connects to points given in the 'Points' input-plug.",
          GH_ParamAccess.item, 
          default_new);
      pManager.AddBooleanParameter(
          "Remove",
          "Remove",
          "Remove duplicate lines - otherwise there could be two elements on"
            + " the same spot which is normally not preferred.",
          GH_ParamAccess.item,
          default_remove_dup);
      pManager.AddNumberParameter(
          "Limit distance " + conv.unitB,
          "LDist",
          "Limit distance " + conv.unitB + " for coincident points. "
            + "If negative, nodes of elements are tested for proximity (<ABS(LDist)) to list of points given to the input-plug only. This allows to add zero-length elements.",
          GH_ParamAccess.item,
          default_limit_dist);
      pManager.AddTextParameter(
          "Identifier",
          "Id",
          "Identifier of the beam. Need not be unique in a model.",
          GH_ParamAccess.list,
          default_id);
      // Every input except Line at index 1 is optional, so a missing Line is the only case that
      // stops SolveInstance before solve is called.
      pManager[0].Optional = true;
      pManager[2].Optional = true;
      pManager[3].Optional = true;
      pManager[4].Optional = true;
      pManager[5].Optional = true;
    }

    protected override void RegisterOutputParams(
        GH_OutputParamManager pManager) {
      pManager.Register_PointParam(
          "Points",
          "Pts",
          "Points for the model");
      pManager.RegisterParam(
          new Param_Element(),
          "Element",
          "Elem",
          "Beam of the model with default properties");
      pManager.Register_StringParam(
          "Info",
          "Info",
          "Information regarding the conversion of lines to beams");
    }

    /// <summary>
    /// Reads the inputs, converts them to Quadaria types and delegates the actual work to
    /// LineToBeam_1_Deprecated.solve.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA) {
      UnitConversion conv = UnitsConversionFactory.Conv().m();
      List<GH_Curve> rhino_lines = new List<GH_Curve>();
      List<GH_Point> user_points = new List<GH_Point>();
      List<GH_String> ids = new List<GH_String>();

      // Get input data
      bool new_lines = default_new;
      // Input indices follow the registration order: 0 Points, 1 Line, 2 New, 3 Remove, 4 LDist
      // and 5 Id.
      DA.GetData 
        <bool>(2, ref new_lines);
      bool remove_duplicates = default_remove_dup;
      DA.GetData 
        <bool>(3, ref remove_duplicates);
      double limit_dist = default_limit_dist;
      // Only a supplied value goes through conv.toBase; when the plug is empty, the default 0.005
      // is used as it stands, without conversion.
      if (DA.GetData<double>(4, ref limit_dist)) {
        limit_dist = conv.toBase(limit_dist);
      }
      DA.GetDataList<GH_Point>(0, user_points);

      // Without lines there is nothing to build, and returning here leaves all three outputs
      // unset.
      if (!DA.GetDataList(1, rhino_lines)) return;
      if ((rhino_lines == null) || (rhino_lines.Count == 0)) return;

      // An unconnected Id plug yields one default entry, so the list handed to Utils.blowUp with
      // the line count is never empty.
      if (!DA.GetDataList<GH_String>(5, ids)) {
        ids.Add(new GH_String(default_id));
      }
      Utils.blowUp(ids, rhino_lines.Count);

      List<Line3> lines = FromGH.Values(rhino_lines);
      List<Point3> ppoints = FromGH.Values(user_points);
      List<string> IDs = FromGH.Values(ids);

      // Do your work
      List<Point3> points;
      List<BuilderBeam> elements;
      string info;
      // solve receives the limit distance already in base units. It returns the node list, the
      // beam builders and a text report through its out parameters.
      LineToBeam_1_Deprecated.solve(
          ppoints, 
          lines, 
          new_lines, 
          remove_duplicates, 
          limit_dist, 
          IDs,
          out points,
          out elements,
          out info);

      // Outputs are addressed by the names registered in RegisterOutputParams, so renaming an
      // output there requires the same change here.
      DA.SetDataList("Points", ToGH.Values(points));
      DA.SetDataList("Element", ToGH.Values(elements));
      DA.SetData("Info", new GH_String(info));
    }
  }
}
