/*
 * Grasshopper component that takes an analyzed shell model, a list of tangent vectors, and a list
 * of lines or points as sources, then hands them to UserStreamLines.solve with a segment length,
 * an angle limit and a per-element line cap. Inputs are read in a fixed order: model, sources, the
 * two tolerances, then tangent vectors. A missing model, sources or vectors input ends the solve
 * with no outputs set. The nested result lists are flattened into a line tree whose branches
 * extend the model input's path, and the model is passed out again in a new GH_Model wrapper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.GHopper.Utilities
{
  public class Component_UserStreamLines : GH_Component
  {
    public Component_UserStreamLines() :
      base(Resources._UserStream_minus_Lines_Quadaria3D_,
      Resources._UserStreamLines,
      Resources._ReturnsStreamLinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedTangentVectors,
      CategoryName.name(), SubCategoryName.utilities()) { }
    public override Guid ComponentGuid => new Guid("{4CD5ADA6-B8AE-4EE7-9909-DE0FF17FCE37}");

    public override GH_Exposure Exposure => GH_Exposure.quarternary;
    protected override Bitmap Icon => Resources.UserStreamLines;

    /// <summary>
    /// Default segment length in the user-facing length unit; SolveInstance converts it to base
    /// units.
    /// </summary>
    private static double default_dLtol = 0.5;
    /// <summary>
    /// Default angle limit in degrees; SolveInstance converts it to radians before solving.
    /// </summary>
    private static double default_dAtol = 5.0;
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // Used here only to put the length unit name into the segment length description.
      UnitConversion uConv = UnitsConversionFactory.Conv().m();
      pManager.AddParameter(new Param_Model(),
        Resources._Model,
        Resources._Model,
        Resources._AnalyzedModelWithShells,
        GH_ParamAccess.item);

      pManager.AddVectorParameter(
        Resources._TangentVectors,
        Resources._TVecs,
        Resources._TangentVectorsOfStreamLinesAtAllNodesOfTheModel,
        GH_ParamAccess.list);

      pManager.AddGenericParameter(
        Resources._ListOfSourcesOfStreamLines_Lines_or_Points_,
        Resources._Sources,
        Resources._ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAStreamLine,
        GH_ParamAccess.list);
      pManager.AddNumberParameter(
        Resources._SegmentLength,
        Resources._Seg_minus_L,
        string.Format(Resources._ApproximateLengthOfTheSegmentsOfTheStreamLines0, uConv.unitB),
        GH_ParamAccess.item,
        default_dLtol);
      pManager.AddNumberParameter(
        Resources._DA,
        Resources._DA,
        Resources._ApproximateMaximumAngleBetweenTheSegmentsOfTheStreamLinesDeg,
        GH_ParamAccess.item,
        default_dAtol/* Grasshopper needs it in degrees, but it's transformed to Rad*/);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
        Resources._Model,
        Resources._Model,
        Resources._ModelFromWhichLine_minus_ResultsWereRetrieved);
      pManager.Register_LineParam(
        Resources._Lines,
        Resources._Lines,
        Resources._PairsOfLinesThatMakeUpAStreamLine);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // /* define conversion factors */
      var uConv = UnitsConversionFactory.Conv().m();
      GH_Model ghmodel = null;
      DA.GetData(0, ref ghmodel);
      if (ghmodel == null)
      {
        return;
      }

      // /* read input data */

      // /* 1) input source */
      var input_sources = new List<IGH_Goo>();
      // If no sources are supplied, the solve stops without setting any output.
      if (!DA.GetDataList(2, input_sources)) { return; }

      var sources = new List<Line3>();
      // Built once before the loop and used only to turn point sources into lines that cross the
      // shell.
      var vm = new VicinityMesh(ghmodel.Value);
      foreach (var elem_source in input_sources)
      {
        var gh_point = new Point3();
        var gh_line = new Line3();
        // Line conversion is tried first, so an item that converts to a line is never treated as a
        // point.
        if (GHUtils.convert(elem_source, ref gh_line))
        {
          sources.Add(gh_line);
          continue;
        }

        // A single item that is neither a line nor a point aborts the whole solve, even if earlier
        // items were valid.
        if (!GHUtils.convert(elem_source, ref gh_point))
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Value " + DA.Iteration.ToString() + ": Input plug Source: could not convert value to point or line.");
          return;
        }
        // A point for which no intersection line is found is dropped without a message, so sources
        // can be shorter than the input list.
        if (vm.IntersectionLine(gh_point, out gh_line))
        {
          sources.Add(gh_line);
        }
      }

      /* 3) derivate tolerances */
      double delta_l_tol =
        default_dLtol;
      DA.GetData(3/* Index of DLtol */, ref delta_l_tol);
      // The solver receives the length in base units, while the user enters it in uConv's unit.
      delta_l_tol = uConv.toBase(delta_l_tol);
      double delta_alpha_tol =
          default_dAtol;
      DA.GetData(4/* Index of DAtol */, ref delta_alpha_tol);
      delta_alpha_tol = Utils.ToRad(delta_alpha_tol);

      int nsl_max = IniConfig.MaxMeshLinesPerElement;

      /* 4) tangent vectors */
      var input_tvecs = new List<GH_Vector>();
      if (!DA.GetDataList(1, input_tvecs)) { return; }

      var tvecs = FromGH.Values(input_tvecs);
      // An empty vector list also ends the solve without output.
      if (tvecs.Count == 0) { return; }

      var model = ghmodel.Value;

      List<List<List<Line3>>> split_lines;
      try
      {
        UserStreamLines.solve(model, tvecs,
          sources, delta_l_tol, delta_alpha_tol, nsl_max,
          out split_lines);
      }
      catch (Exception e)
      {
        // Any exception from the solver becomes an error message tagged with the iteration number,
        // and both outputs stay unset.
        var msg = "Model of iteration #" + DA.Iteration.ToString() + ": " + e.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      var ghlines_tree = new Grasshopper.DataTree<GH_Line>();
      // Starting from the model's path keeps results from different iterations apart. For example,
      // with the model at {2}, split_lines[1][0] lands in branch {2;1;0}.
      var entry_path = DA.ParameterTargetPath(0);
      for (int i = 0; i < split_lines.Count; i++)
      {
        var toLinePath = entry_path.AppendElement(i);
        for (int j = 0; j < split_lines[i].Count; j++)
        {
          // AppendElement returns a new path, so the lines of source i and inner index j
          // land in the branch {…;i;j}.
          var toInnerPath = toLinePath.AppendElement(j);
          for (int l = 0; l < split_lines[i][j].Count; l++)
          {
            ghlines_tree.Add(
              new GH_Line(ToRhino.Convert(split_lines[i][j][l])),
              toInnerPath);
          }
        }
      }
      DA.SetData(0, new GH_Model(model));
      DA.SetDataTree(1, ghlines_tree);
    }
  }
}
