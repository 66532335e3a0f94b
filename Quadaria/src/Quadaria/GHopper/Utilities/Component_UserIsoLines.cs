/*
 * Builds iso-lines on the shells of an analysed model from user-supplied per-node values, starting
 * where each source line meets the shell. Point sources are first turned into such lines with a
 * VicinityMesh built from the model. After converting the segment length to base units,
 * SolveInstance passes everything to UserIsoLines.solve with the load case from the model's 2D
 * element state selector. The resulting polylines and values are then written into trees branched
 * by {path;ivar;iLine}, and the model is output as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.GHopper.Models;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.CrossSections;
using Quadaria.Models;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Quadaria.Results;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities
{
  /// <summary>
  /// Defines a Grasshopper component for constructing iso-curves on a
  /// shell surface from line intersections.
  /// </summary>
  public class Component_UserIsoLines : GH_Component
  {
    /// <summary>
    /// The default segment length is given in the unit shown in the input description (conv.unitB)
    /// and is converted to base units before solving.
    /// </summary>
    private static double default_dLtol = 0.5;

    private static bool default_smooth = false;

    public Component_UserIsoLines() :
      base(Resources._UserIso_minus_Lines_Quadaria3D_,
        Resources._UserIsoLines,
        Resources._ReturnsIso_minus_LinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedValues,
        CategoryName.name(),
        SubCategoryName.utilities())
    { }

    public override Guid ComponentGuid => new Guid("{BE1AE5DA-73A7-4E92-AF5B-738EB541599E}");

    public override GH_Exposure Exposure => GH_Exposure.quarternary;

    protected override Bitmap Icon => Resources.UserIsoLines;

    protected override void RegisterInputParams(
      GH_InputParamManager pManager)
    {
      // This conversion is used here only to name the unit in the segment-length description.
      UnitConversion conv = UnitsConversionFactory.Conv().m();

      pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model,
        Resources._AnalyzedModelWithShells,
        GH_ParamAccess.item);

      pManager.AddNumberParameter(Resources._Values, Resources._Vals,
        Resources._ValuesUsedForConstructingTheIso_minus_LinesOneForEachNodeOfTheModel,
        GH_ParamAccess.list);

      pManager.AddGenericParameter(Resources._ListOfSourcesOfIsoLines_Lines_or_Points_, Resources._Sources,
        Resources._ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAStreamLine,
        GH_ParamAccess.list);

      pManager.AddNumberParameter(Resources._SegmentLength, Resources._Seg_minus_L,
        string.Format(Resources._ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0, conv.unitB),
        GH_ParamAccess.item, default_dLtol);

      pManager.AddBooleanParameter(Resources._Smoothing, Resources._Smooth,
        Resources._IfTrueForceFlowLinesOutputAreSplinesOtherwiseListsOfStraightLines,
        GH_ParamAccess.item, default_smooth);
    }

    protected override void RegisterOutputParams(
      GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Model(), Resources._Model, Resources._Model, Resources._ModelFromWhichIso_minus_LinesWereRetrieved);
      pManager.Register_CurveParam(Resources._L, Resources._Lines,
        Resources._Iso_minus_LinesThereAreTwoHalvesPerLineWhichMeetAtTheIntersectionPoint);
      pManager.Register_DoubleParam(Resources._V, Resources._Value,
        Resources._ValueAtTheCorrespondingIso_minus_LineThereAreTwoValuesPerIso_minus_LineInOrderToMatchTheStructureOfT);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitConversion conv = UnitsConversionFactory.Conv().m();

      GH_Model gh_model = null;
      DA.GetData(0, ref gh_model);
      // Without a model the solve returns and all outputs stay empty.
      if (gh_model is null)
      {
        return;
      }

      List<IGH_Goo> sources = new List<IGH_Goo>();
      if (!DA.GetDataList(2, sources))
      {
        return;
      }

      List<Line3> lines = new List<Line3>();
      // The vicinity mesh is built once per solve and reused for every point source.
      VicinityMesh mshVic = new VicinityMesh(gh_model.Value);
      foreach (IGH_Goo item in sources)
      {
        Point3 pt = new Point3();
        Line3 lin = new Line3();
        // Line conversion is tried first, and a source is treated as a point only if it is not a
        // line. A point for which IntersectionLine finds no line is dropped without a message.
        if (GHUtils.convert(item, ref lin))
        {
          lines.Add(lin);
        }
        else if (GHUtils.convert(item, ref pt))
        {
          if (mshVic.IntersectionLine(pt, out lin))
          {
            lines.Add(lin);
          }
        }
        else
        {
          // Any source that is neither line nor point aborts the whole solve, discarding the lines
          // already collected. The message reports the solve iteration, not the position of the
          // bad item.
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Error,
            "Value " + DA.Iteration.ToString() + ": Input plug Source: could not convert value to point or line.");
          return;
        }
      }

      double dLtol = default_dLtol;
      DA.GetData(3, ref dLtol);
      dLtol = conv.toBase(dLtol);

      GH_Boolean smooth = new GH_Boolean(default_smooth);
      DA.GetData(4, ref smooth);
      bool smooth_splines = smooth.Value;

      // the maximum of new element group that can be created per
      // element
      int maxNewElementGroupsPerElement = IniConfigData.IniConfig.MaxMeshLinesPerElement;

      // read iso-line values
      List<double> isoVals = new List<double>();
      if (!DA.GetDataList(1, isoVals))
      {
        return;
      }
      // An empty value list ends the solve silently, without any runtime message.
      if (isoVals.Count == 0)
      {
        return;
      }

      Model m = gh_model.Value;

      List<List<List<PolyLine3> >> allPolys;
      List<List<double> > allVals;
      // Any exception from solve becomes an error message prefixed with the iteration number, and
      // the solve ends with no outputs set.
      try
      {
        // On success, allPolys is indexed [ivar][iLine][ival] and allVals [ivar][iLine], matching
        // the loops below.
        Quadaria.Utilities.UserIsoLines.solve(m, isoVals, lines, dLtol,
          smooth_splines, maxNewElementGroupsPerElement, m.dp.StateSelectorSet.StateElement2DSelector.LoadCase, out allPolys, out allVals);
      }
      catch (Exception ex)
      {
        string message = "Model of iteration #" + DA.Iteration.ToString() + ": " + ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
        return;
      }

      // convert iso-lines for output
      GH_Structure<GH_Curve> curves = new GH_Structure<GH_Curve>();
      GH_Structure<GH_Number> vals = new GH_Structure<GH_Number>();
      GH_Path path = DA.ParameterTargetPath(0);
      // Curves and the value of each intersection line go to sub-branch {path;ivar;iLine}, with
      // all polylines of that line and one number per
      // intersection line.
      for (int ivar = 0; ivar < allPolys.Count; ++ivar)
      {
        GH_Path branch = path.AppendElement(ivar);
        for (int iLine = 0; iLine < allPolys[ivar].Count; ++iLine)
        {
          GH_Path brb = branch.AppendElement(iLine);
          for (int ival = 0; ival < allPolys[ivar][iLine].Count; ++ival)
          {
            // Each polyline is converted to a Rhino curve, so one intersection line can contribute
            // several curves to its branch.
            curves.Append(new GH_Curve(ToRhino.Convert(allPolys[ivar][iLine][ival])), brb);
          }
          vals.Append(new GH_Number(allVals[ivar][iLine]), brb);
        }
      }

      // The Model instance that was passed to solve is wrapped again and sent to the output.
      DA.SetData(0, new GH_Model(m));
      DA.SetDataTree(1, curves);
      DA.SetDataTree(2, vals);
    }
  }
}
