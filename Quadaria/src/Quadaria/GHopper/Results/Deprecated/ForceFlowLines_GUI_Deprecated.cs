/*
 * Two Grasshopper front ends, a sub-component and a hidden standalone component, run the same
 * force-flow-line computation on an analysed shell model and return the traced segments as lines.
 * Each reads the model and turns every Sources item into a line, either taken directly or, for a
 * point, built by VicinityMesh.IntersectionLine. It then gathers force directions, their
 * positions, segment length, angle tolerance, theta and layer position. Lengths are converted to
 * base units and angles to radians before ForceFlowLines.Solve runs with the load case of the
 * model's 2D state selector. The three-level result goes into a data tree whose paths extend the
 * target path of input 0 by two indices, and the model is passed on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Geometry;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
  // Code for Grasshopper v>=1.0
  public class SubComponent_ForceFlowLines_GUI_3_OBSOLETE : SubComponent
  {
    public SubComponent_ForceFlowLines_GUI_3_OBSOLETE
      ( IGH_Component component) 
    : base(component) 
    { }

    /// <summary>
    /// Both names return "ForceFlow" and are passed to the evaluation unit as its identifier and
    /// its displayed name.
    /// </summary>
    public override string name() => "ForceFlow";
    public override string display_name() => "ForceFlow";

    /// <summary>
    /// Inputs are marked optional by their index right after each is registered. Inserting or
    /// reordering a parameter therefore shifts which input each Optional assignment hits. ForceDirs
    /// and Sources are the inputs left required.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var eu = new EvaluationUnit(name(), display_name(), "Returns force flow" +
        " line in shell in the global direction provided at intersection" + 
        " point of given line with shell. The considered loadcase is that" +
        " set at the nearest upstream ModelView-component.")
      {
        Icon = Resources.ShellForceFlowLines
      };
      mngr.RegisterUnit(eu);

      // Used only for the unit label unitB, which is appended to the Seg-L name and description.
      UnitConversion uc = UnitsConversionFactory.Conv().m();

      // The int default 0 is wrapped as a GH_Number, so an unconnected plug yields 0, the middle
      // of the range from -1 to +1.
      eu.RegisterInputParam(new Param_Number(), "Layer Position", "LayerPos"
                           , "Position on layer '0' for which stresses/strains" +
                             " shall be calculated. -1 designates the lower," +
                             " +1 the upper side of the shell."
                           , GH_ParamAccess.item
                           , new GH_Number(default_layer_pos));
      eu.Inputs[0].Parameter.Optional = true;
      eu.RegisterInputParam(new Param_Vector(), "Global Force Directions"
                            , "ForceDirs", "List of global directions of" +
                              " force for which flow lines shall be generated." +
                              " Get projected to elements in case of curved" +
                              " shell geometry and then renders approximate" +
                              " results.", GH_ParamAccess.list);
      eu.RegisterInputParam(new Param_Vector(), "Global Force Direction Position"
                           , "ForceDirPos", "List of points where force directions" +
                            " are given. The force direction selected for an " +
                            "element is equal to the direction closest to the " +
                            "element center."
                           , GH_ParamAccess.list);
      // Positions are optional; how their absence is handled is decided in SolveInstance.
      eu.Inputs[2].Parameter.Optional = true;
      eu.RegisterInputParam(new Param_GenericObject(), "List of sources of force"
                       + " flow lines (Lines|Points)", "Sources"
                       , "List of lines that intersect the shell or points" +
                         " close to it that define the source of a force" +
                         " flow line."
                       , GH_ParamAccess.list);
      // The default 0.5 is in the displayed unit, since SolveInstance converts the entered value
      // with uc.toBase.
      eu.RegisterInputParam(new Param_Number(), "Segment Length " + uc.unitB
                          , "Seg-L", "Approximate length of the segments of" +
                            " the stream lines " + uc.unitB + ". A negative" +
                            " value means that only INT(-'Seg-L') segments" +
                            " are drawn.", GH_ParamAccess.item
                          , new GH_Number(default_max_sec_len));
      eu.Inputs[4].Parameter.Optional = true;
      eu.RegisterInputParam(new Param_Number(), "dA [deg]", "dA"
                          , "Approximate maximum angle between the segments of" +
                            " the stream lines [deg]."
                          , GH_ParamAccess.item, new GH_Number(default_dAtol));
      eu.Inputs[5].Parameter.Optional = true;
      eu.RegisterInputParam(new Param_Number(), "Theta [deg]", "Theta"
                          , "Angular deviation of displayed lines from flow" +
                            " lines [deg]."
                          , GH_ParamAccess.item, new GH_Number(default_theta));
      eu.Inputs[6].Parameter.Optional = true;

      eu.RegisterOutputParam (new Param_Line(), "Lines", "Lines"
                             , "flow lines resulting from the superposition of" +
                               " load-cases as prescribed in the ModelView-" +
                               "component.");
    }


    /// <summary>
    /// Problems are reported through msg and level rather than runtime messages. Level starts as
    /// Warning with an empty message, so the early returns for a missing model or list leave no
    /// output set and no text.
    /// </summary>
    public override void SolveInstance
      ( IGH_DataAccess DA
      , out string msg
      , out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      UnitConversion uc = UnitsConversionFactory.Conv().m();

      GH_Model ghmodel = null;

      // error check
      DA.GetData(0, ref ghmodel);
      // Without a model nothing is computed and no output is set.
      if (ghmodel is null) return;
      // get tangent elements to work on
      
      List<IGH_Goo> sources = new List<IGH_Goo>();
      // A missing Sources list ends the call, while sources that convert to nothing are not
      // treated as an error.
      if (!DA.GetDataList(4, sources)) return;

      List<Line3> fieldLines = new List<Line3>();

      VicinityMesh vcm = new VicinityMesh(ghmodel.Value);

      // Each source is tried as a line first, then as a point. A point whose IntersectionLine
      // fails is skipped silently. Any other value aborts the whole call with an Error and no
      // output, even if earlier sources converted.
      foreach (IGH_Goo source in sources) {
        Point3 pt = new Point3();
        Line3 line = new Line3();
        if (GHUtils.convert(source, ref line))
          fieldLines.Add(line);
        else if (GHUtils.convert(source, ref pt)) {
          if (vcm.IntersectionLine(pt, out line))
            fieldLines.Add(line);
        } else {
          msg = "Value " + DA.Iteration + ": Input plug Source: could not" +
                         " convert value to point or line.";
          level = GH_RuntimeMessageLevel.Error;
          return;
        }
      }

      List<GH_Vector> forceDirs = new List<GH_Vector>();
      // ForceDirs is required, so a missing list ends the call before Solve.
      if (!DA.GetDataList(2, forceDirs)) return;

      List<Vector3> forceDirs_ = FromGH.Values(forceDirs);

      List<GH_Point> forceDirPts = new List<GH_Point>();
      // If no positions are connected, the list stays empty and is passed to Solve empty; the
      // standalone component substitutes the origin in that case.
      DA.GetDataList(3, forceDirPts);
      List<Point3> forceDirPts_ = FromGH.Values(forceDirPts);

      double dL = default_max_sec_len;
      DA.GetData(5, ref dL);
      // The value as entered is kept before conversion, so the sign check below does not depend on
      // the unit factor.
      double dL_in = dL;
      dL = uc.toBase (dL);

      double dAtol = default_dAtol;
      DA.GetData(6, ref dAtol);
      // Degrees are turned into radians, e.g. the default 5 deg becomes about 0.0873 rad.
      dAtol = Utils.ToRad(dAtol);

      double theta = default_theta;
      DA.GetData(7, ref theta);
      theta = Utils.ToRad(theta);

      double layerPos = default_layer_pos;
      DA.GetData(1, ref layerPos);

      // By default the cap comes from the ini configuration; only a negative Seg-L replaces it.
      int maxStreamLines = Quadaria.Utilities.IniConfigData.IniConfig.MaxMeshLinesPerElement;
      // The check runs on the value as entered. A negative Seg-L caps the lines, e.g. -12.7
      // gives 12, and the negative dL is still passed to the solver as it is.
      if (dL_in < 0)
        maxStreamLines = (int)(-dL_in);

      // Indexed below as [i][j][k]; i and j become path elements and k orders the segments inside
      // one branch.
      List<List<List<Line3>>> fforcelines;
      try {
        // The progress callback does nothing, and a default CancellationToken is never cancelled,
        // so Solve runs to completion or throws.
        ForceFlowLines.Solve ( ghmodel.Value
                            , layerPos
                            , forceDirs_
                            , forceDirPts_
                            , fieldLines
                            , dL
                            , dAtol
                            , theta
                            , maxStreamLines
                            , ghmodel.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase
                            , (double progress) => { }
                            , new System.Threading.CancellationToken ()
                            , out fforcelines);

      } catch (Exception ex) {
        // Any exception from Solve becomes an Error carrying the iteration number, and no outputs
        // are set.
        msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      DataTree<GH_Line> res = new DataTree<GH_Line>();

      // path of param in gh-canvas containing this macro-component
      GH_Path basePath = DA.ParameterTargetPath(0);

      // Segments land under basePath plus i and j, e.g. base {0}, i = 2, j = 1 gives branch
      // {0;2;1} holding that list's segments in order.
      for (int i = 0; i < fforcelines.Count; i++) {
        // since i may run up to 1 000 000, parameter-manipulation will
        // be slow. Consequently compute it once
        GH_Path ipath = basePath.AppendElement(i);
        for (int j = 0; j < fforcelines[i].Count; j++) {
          GH_Path pathij = ipath.AppendElement(j);
          for (int k = 0; k < fforcelines[i][j].Count; k++)
            res.Add(new GH_Line(ToRhino.Convert(fforcelines[i][j][k])), pathij);
        }
      }

      // Output 0 receives the input model unchanged and output 1 the line tree.
      DA.SetData(0, ghmodel);
      DA.SetDataTree(1, res);
    }

    /// <summary>
    /// These defaults serve both as registration defaults and as fallbacks when GetData finds no
    /// value. The length is in display units and the angles are in degrees.
    /// </summary>
    static readonly int default_layer_pos = 0;
    static readonly double default_max_sec_len = 0.5;
    static readonly double default_dAtol = 5;
    static readonly double default_theta = 0;
  }

  /// <summary>
  /// The same computation as a hidden GH_Component. Because the model is registered as input 0, the
  /// input indices match those read in SolveInstance: layer 1, ForceDirs 2, ForceDirPos 3, Sources
  /// 4, Seg-L 5, dA 6, Theta 7.
  /// </summary>
  public class Component_ForceFlowLines_GUI_0_OBSOLETE : GH_Component
  {
    static readonly int default_layer_pos = 0;
    static readonly double default_max_sec_len = 0.5;
    static readonly double default_dAtol = 5;
    static readonly double default_theta = 0;

    public Component_ForceFlowLines_GUI_0_OBSOLETE()
      : base( "Force Flow Lines on Shells (Quadaria3D)"
            , "ShellForceFlow"
            , "Returns force flow line in shell in the global direction provided" +
              " at intersection point of given line with shell. The considered " +
              "loadcase is that set at the nearest upstream ModelView-component."          
            , CategoryName.name()
            , SubCategoryName.results())
    { }

    /// <summary>
    /// Grasshopper identifies the component in saved definitions by this fixed GUID, so changing it
    /// stops existing files from resolving it.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{44395D06-6604-4BEB-8AC6-7CDB95CEA4A6}"); }
    }

    /// <summary>
    /// Hidden exposure keeps it off the toolbar while definitions that already contain it still
    /// load.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon =>
                                               (Resources.ShellForceFlowLines);

    /// <summary>
    /// Optional is set through Params.Input by index after each addition, so the model, ForceDirs
    /// and Sources stay required.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitConversion uc = UnitsConversionFactory.Conv().m();

      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model",
                                                "Model with calculated displacements",
                                                GH_ParamAccess.item);
      pManager.AddNumberParameter("Layer", "Layer", "Layer for which " +
                                    "stresses/strains shall be calculated." +
                                    " -1 designates the lower, +1" +
                                    " the upper side of the shell.",
                                  GH_ParamAccess.item, default_layer_pos);
      Params.Input[1].Optional = true;
      pManager.AddVectorParameter( "Global Force Directions", "ForceDirs"
                     , "List of global directions of force for which flow lines " +
                       "shall be generated. Get projected to elements in case of" +
                       " curved shell geometry and then renders approximate results."
                     , GH_ParamAccess.list);
      pManager.AddVectorParameter ( "Global Force Direction Position"
                     , "ForceDirPos", "List of points where force directions are" +
                       " given.The force direction selected for an element is" +
                       " equal to the direction closest to the element center."
                     , GH_ParamAccess.list);
      Params.Input[3].Optional = true;
      pManager.AddGenericParameter("List of sources of force flow lines" +
                   " (Lines|Points)", "Sources", "List of lines that intersect" +
                   " the shell or points close to it that define the source of" +
                   " a force flow line.", GH_ParamAccess.list);
      pManager.AddNumberParameter("Segment Length " + uc.unitB, "Seg-L",
                                  "Approximate length of the segments" +
                                  " of the stream lines " + uc.unitB + ".",
                                  GH_ParamAccess.item, default_max_sec_len);
      Params.Input[5].Optional = true;
      pManager.AddNumberParameter("dA", "dA", "Approximate maximum angle between" +
                                    " the segments of the stream lines [deg].",
                                  GH_ParamAccess.item, default_dAtol);
      Params.Input[6].Optional = true;
      pManager.AddNumberParameter("Theta", "Theta", "Angular deviation of displayed" +
                                    " lines from flow lines [deg].", GH_ParamAccess.item,
                                  default_theta);
      Params.Input[7].Optional = true;
    }


    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam
        (new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
      pManager.Register_LineParam
        ("Line", "Line", "flow lines resulting from the superposition of load-cases as prescribed in the ModelView-component.");
    }


    /// <summary>
    /// Unlike the sub-component, failures are reported with AddRuntimeMessage.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitConversion uc = UnitsConversionFactory.Conv ().m ();

      GH_Model ghmodel = null;

      // error check
      DA.GetData(0, ref ghmodel);
      if (ghmodel is null) return;
      // get tangent elements to work on

      List<IGH_Goo> sources = new List<IGH_Goo>();
      if (!DA.GetDataList(4, sources)) return;

      List<Line3> fieldLines = new List<Line3>();

      VicinityMesh vcm = new VicinityMesh(ghmodel.Value);

      foreach (IGH_Goo source in sources) {
        Point3 pt = new Point3();
        Line3 line = new Line3();
        if (GHUtils.convert(source, ref line))
          fieldLines.Add(line);
        else if (GHUtils.convert(source, ref pt)) {
          if (vcm.IntersectionLine(pt, out line))
            fieldLines.Add(line);
        } else {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                            "Value " + DA.Iteration + ": Input plug Source:" +
                            " could not convert value to point or line.");
          return;
        }
      }

      List<GH_Vector> forceDirs = new List<GH_Vector>();
      if (!DA.GetDataList(2, forceDirs)) return;

      List<Vector3> forceDirs_ = FromGH.Values(forceDirs);

      List<GH_Point> forceDirPts = new List<GH_Point>();
      // Without positions a single origin point is used, so Solve always receives at least one
      // position.
      if (!DA.GetDataList(3, forceDirPts))
        forceDirPts.Add(new GH_Point(new Rhino.Geometry.Point3d(0, 0, 0)));
      List<Point3> forceDirPts_ = FromGH.Values(forceDirPts);

      double dL = default_max_sec_len;
      DA.GetData(5, ref dL);
      dL = uc.toBase (dL);

      double dAtol = default_dAtol;
      DA.GetData(6, ref dAtol);
      dAtol = Utils.ToRad(dAtol);

      double theta = default_theta;
      DA.GetData(7, ref theta);
      theta = Utils.ToRad(theta);

      double layerPos = default_layer_pos;
      DA.GetData(1, ref layerPos);

      // Here the cap always comes from the configuration, because Seg-L has no negative-value
      // handling in this component.
      int maxStreamLines = Quadaria.Utilities.IniConfigData.IniConfig.MaxMeshLinesPerElement;

      List<List<List<Line3>>> fforcelines;
      try {
        ForceFlowLines.Solve(ghmodel.Value
                              , layerPos
                              , forceDirs_
                              , forceDirPts_
                              , fieldLines
                              , dL
                              , dAtol
                              , theta
                              , maxStreamLines
                              , ghmodel.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase
                              , (double progress) => { }
                              , new System.Threading.CancellationToken()
                              , out fforcelines);

      } catch (Exception ex) {
        string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      DataTree<GH_Line> res = new DataTree<GH_Line>();

      // path of param in gh-canvas containing this macro-component
      GH_Path basePath = DA.ParameterTargetPath(0);

      // The same i/j path scheme as the sub-component, so both produce identically shaped trees.
      for (int i = 0; i < fforcelines.Count; i++) {
        // since i may run up to 1 000 000, parameter-manipulation will
        // be slow. Consequently compute it once
        GH_Path ipath = basePath.AppendElement(i);
        for (int j = 0; j < fforcelines[i].Count; j++) {
          GH_Path pathij = ipath.AppendElement(j);
          for (int k = 0; k < fforcelines[i][j].Count; k++)
            res.Add(new GH_Line(ToRhino.Convert(fforcelines[i][j][k])), pathij);
        }
      }

      DA.SetData(0, ghmodel);
      DA.SetDataTree(1, res);
    }
  }
}
