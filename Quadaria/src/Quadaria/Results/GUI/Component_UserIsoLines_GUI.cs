/*
 * Grasshopper component that wraps Component_UserIsoLines.solve. It reads a model, one scalar per
 * node, iso-line sources, a segment length and a smoothing switch, and outputs the model, the
 * iso-line curves and their values. Sources may be lines or points; points are turned into lines
 * through the model's intersectionLine. Results come back as lines[i][j][k] with one value in
 * lines_vals[i][j], and they are written to data trees whose branches pair each curve group with
 * its value.
 */
namespace Quadaria.Results.GUI
{
  using System;
  using System.Collections.Generic;
  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Types;
  using Rhino.Geometry;
  using Quadaria.Results;
  using Quadaria.Utilities;

  public class Component_UserIsoLines_GUI : GH_Component
  {
    /// <summary>
    /// Defaults for the segment length, in metres, and for smoothing; they also serve as the input
    /// parameters' default values.
    /// </summary>
    static double default_dLtol = 0.5;
    static bool default_smooth = false;

    public Component_UserIsoLines_GUI()
      : base
      ("User Iso-Lines (quadaria)",
       "UserIsoLines",
       "Returns iso-lines at intersection point of given line with shell based on user supplied values.",
       "Quadaria",
       "Utilities")
    { }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion m = conv.m();
      pManager.AddParameter(
          new Models.Param_Model(),
          "Model",
          "Model",
          "Model with shells",
          GH_ParamAccess.item);
      pManager.AddNumberParameter(
          "Values",
          "Vals",
          "Values used for constructing the iso-lines: one for each node of the model.",
          GH_ParamAccess.list);
      pManager.AddGenericParameter(
          "List of sources of iso lines (Lines|Points)",
          "Sources",
          "List of lines that intersect the shell or points close to it that define the source of a stream line.",
          GH_ParamAccess.list);
      // The label shows the unit of the metre conversion object, matching the toBase conversion in
      // SolveInstance.
      pManager.AddNumberParameter(
          "Segment Length",
          "Seg-L",
          "Approximate length of the segments of the iso-lines " + m.unitB + ".",
          GH_ParamAccess.item,
          Component_UserIsoLines_GUI.default_dLtol);
      pManager.AddBooleanParameter(
          "Smoothing",
          "Smooth",
          "If 'true' force flow lines output are splines otherwise lists of straight lines.",
          GH_ParamAccess.item,
          Component_UserIsoLines_GUI.default_smooth);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
          new Models.Param_Model(),
          "Model",
          "Model",
          "Model with shells");
      pManager.Register_CurveParam(
          "L",
          "Lines",
          "Iso-lines: There are two halves per line which meet at the intersection point.");
      pManager.Register_DoubleParam(
          "V",
          "Value",
          "Value at the corresponding iso-line. There are two values per iso-line in order to match the structure of the iso-line output.");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion m = conv.m();

      Models.GH_Model gh_model = null;
      if (!DA.GetData(0, ref gh_model)) { return; }
      if (null == gh_model) { return; }

      // collect source lines:
      List<IGH_Goo> gh_sources = new List<IGH_Goo>();
      if (!DA.GetDataList(2, gh_sources)) { return; }
      List<Line> sources = new List<Line>();
      foreach (IGH_Goo gh_source in gh_sources)
      {
        Point3d gh_pt = default(Point3d);
        Line gh_line = default(Line);
        // A line is tried first, then a point. A point for which the model finds no intersection
        // line is dropped without a message, while any other value stops the whole solve with an
        // error.
        if (Utils.convert(gh_source, ref gh_line))
        {
          sources.Add(gh_line);
        }
        else if (Utils.convert(gh_source, ref gh_pt))
        {
          if (gh_model.Value.intersectionLine(gh_pt, out gh_line))
          {
            sources.Add(gh_line);
          }
        }
        else
        {
          AddRuntimeMessage
            (GH_RuntimeMessageLevel.Error,
             "Value " + DA.Iteration + ": Input plug Source: could not " +
             "convert value to point or line.");
          return;
        }
      }

      double dLtol = default_dLtol;
      DA.GetData(3, ref dLtol);
      // The length is entered in metres and converted to base units before solving.
      dLtol = m.toBase(dLtol);

      GH_Boolean gh_smooth = new GH_Boolean(default_smooth);

      DA.GetData(4, ref gh_smooth);
      bool smooth = gh_smooth.Value;

      // Upper limit passed to the solver, read from the INI settings with 500 as the fallback.
      uint max_lines_p_elem = (uint)INIReader.Instance().
        asInt("maximum_mesh_lines_per_element", 500);

      // collect scalar values:
      List<double> values = new List<double>();
      // An empty value list ends the solve without any message.
      if (!DA.GetDataList(1, values)) { return; }

      // there must be values:
      if (values.Count == 0) { return; }

      Model model = gh_model.Value;

      List<List<List<Curve>>> lines;
      List<List<double>> lines_vals;
      try
      {
        Component_UserIsoLines.solve(
          model, values, sources, dLtol, smooth, max_lines_p_elem,
          out lines, out lines_vals);
      }
      catch (Exception ex)
      {
        // Any failure in the solver becomes an error message tagged with the iteration number, and
        // no outputs are set.
        string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      // Convert
      var gh_lines_out = new Grasshopper.DataTree<GH_Curve>();
      var gh_lines_vals_out = new Grasshopper.DataTree<double>();

      // Curves and values both get one branch per line half (path i/j), so each value branch
      // lines up with its half.
      Grasshopper.Kernel.Data.GH_Path path = DA.ParameterTargetPath(0);

      // Example: with lines[0] holding two halves, their curves go to branches {p;0;0} and
      // {p;0;1}, and each branch gets its single value lines_vals[0][j].
      for (int i = 0; i < lines.Count; i++)
      {
        Grasshopper.Kernel.Data.GH_Path path_i = path.AppendElement(i);
        for (int j = 0; j < lines[i].Count; j++)
        {
          Grasshopper.Kernel.Data.GH_Path path_j = path_i.AppendElement(j);
          for (int k = 0; k < lines[i][j].Count; k++)
          {
            // All curve pieces k of one half share that half's branch.
            gh_lines_out.Add(new GH_Curve(lines[i][j][k]), path_j);
          }
          gh_lines_vals_out.Add(lines_vals[i][j], path_j);
        }
      }

      // The model goes out in a new goo wrapper.
      DA.SetData(0, new Models.GH_Model(model));
      DA.SetDataTree(1, gh_lines_out);
      DA.SetDataTree(2, gh_lines_vals_out);
    }  // SolveInstance()

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User
    /// Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.QuadariaIcon_UserIsoLines; }
    }

    /// <summary>
    /// Each component must have a unique Guid to identify it.
    /// It is vital this Guid doesn't change otherwise old ghx files
    /// that use the old ID will partially fail during loading.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{BE1AE5DA-73A7-4E92-AF5B-738EB541599E}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.quarternary; }
    }
  }
}
