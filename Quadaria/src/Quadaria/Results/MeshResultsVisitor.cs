using Rhino.Geometry;
using Quadaria.Elements;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  // Base class for mesh visitors like the class ColoredMeshResultsVisitor
  public class MeshResultsVisitor : ModelElementVisitor
  {
    protected Model _model; // with reference to the main model
    protected List<Mesh> _meshes = new List<Mesh>();

    /// <summary>
    /// Collects one mesh per visited element that gives results; the base type gives none.
    /// </summary>
    public MeshResultsVisitor(Model model)
    {
      _model = model;
    }

    /// <summary>
    /// Hands over the non-null meshes with normals computed and welded, and passes back empty
    /// legend lists.
    /// </summary>
    public virtual void result(List<Mesh> meshes, ref List<string> legend_tags, ref List<Color> legend_colors)
    {
      foreach (Mesh m in _meshes)
      {
        if (m != null)
        {
          m.Normals.ComputeNormals();
          m.Weld(0.0);
          meshes.Add(m);
        }
      }
      // this is not nice, ColoredMeshResultsVisitor should iprovide special numeric range informtion
      legend_tags = new List<string>();
      legend_colors = new List<Color>();
    }

    // default behaviour elements do not provide results
    public override void VisitBeam(ModelBeam beam) { return; }

    // default behaviour elements do not provide results
    public override void VisitTruss(ModelTruss truss) { return; }

    // default behaviour elements do not provide results
    public override void VisitSpring(ModelSpring spring) { return; }

    // default behaviour elements do not provide results
    public override void VisitShell(ModelShell shell) { return; }

  } // class MeshResultsVisitor

  // this class implements an interface for visiting model elements. the meshes
  // for visualization of their results are
  // computed with colors representing numeric ranges
  public class ColoredMeshResultsVisitor : MeshResultsVisitor
  {

    /// <summary>
    /// _res_values holds one value per mesh vertex, in the order the meshes were added; result()
    /// reads them in that order.
    /// </summary>
    protected List<string> _legend_tags = new List<string>();
    protected List<Color> _legend_colors = new List<Color>();
    protected List<double> _res_values = new List<double>();
    protected double _l_factor;
    protected string _l_header;
    protected string _legend_number_fmt;
    /// <summary>
    /// These start at the opposite extremes so that the first value seen replaces both.
    /// </summary>
    protected double _min_res = double.MaxValue;
    protected double _max_res = double.MinValue;
    protected string _color_scheme = "legend_colors";
    protected ResultsRenderLimits _render_lims;

    // the visitor object collects meshes. 
    public ColoredMeshResultsVisitor(
        Model model,
        double l_factor,
        string l_header,
        string legend_number_fmt,
        ResultsRenderLimits render_lims
        )
        : base(model)
    { // the mesh of each element will be coloured according to the results.

      _l_factor = l_factor;
      _l_header = l_header;
      _render_lims = render_lims;
      _legend_number_fmt = legend_number_fmt;
    }

    // result() is called after visiting all elements. it produces 
    // numeric range labels and legend colors for them as well as 
    // colored element meshes.
    public override void result(
      List<Mesh> meshes, ref List<string> legend_tags, ref List<Color> legend_colors)
    {

      double l_limit;
      double u_limit;

      // In percentage mode the limits are fractions of the observed range: with a range of -10..30
      // and limits 10 and 90 percent, h = 40 and the range becomes -6..26.
      if (_render_lims.asPercentage) {
        if (_res_values.Count != 0) {
          l_limit = _res_values.Min();  // deepest strain results of the model
          u_limit = _res_values.Max();  // maximum strain result of the model
        }
        else {
          l_limit = 0.0;
          u_limit = 0.0;
        }
        l_limit = l_limit < _min_res ? l_limit : _min_res;
        u_limit = u_limit > _max_res ? u_limit : _max_res;
        double h = u_limit - l_limit;
        u_limit = l_limit + h * _render_lims.upperLimit / 100.0;
        l_limit = l_limit + h * _render_lims.lowerLimit / 100.0;
      }
      else {
        // Absolute limits are given in display units and divided by _l_factor to get back to
        // internal units.
        u_limit = _render_lims.upperLimit / _l_factor;
        l_limit = _render_lims.lowerLimit / _l_factor;
      }

      // determine the number of colour bins
      int num_colors = INIReader.Instance().asInt("legend_num_colors",20); // number of colors
      double ulh = System.Math.Abs(u_limit) + System.Math.Abs(l_limit); // unsigned length of range
      // With a zero range the legend has one bin from 0 to 0.01; a nearly flat range also gets one
      // bin.
      if (ulh == 0.0) // then we have a range of 0 magnitude.
      {
        num_colors = 1;
        u_limit = 0.01; // 1 percent
      } else {
        if ((u_limit - l_limit) / ulh < 1e-8) {
          num_colors = 1;
        }
        // The upper limit is moved up slightly so the largest value still falls inside the top
        // bin.
        u_limit += 1e-5 * ulh;   // to prevent surprises from rounding effects
      }

      // Setup the number colouring ranges.
      // This object has a list of intended ranges which then
      // will be adjusted according to the observed range of the results.
      bool centered_zero_valued_range 
        = INIReader.Instance().asBool("center_color_range_on_zero", true);
      double lu_diff = u_limit - l_limit;
      double tiny_for_rounding = lu_diff * 1e-8;
      ColoredNumberRanges color_numbering = new ColoredNumberRanges(l_limit - tiny_for_rounding);

      // When the range crosses zero, half of the bins go below zero and half above, so zero is a
      // bin boundary.
      if (centered_zero_valued_range && u_limit * l_limit < 0.0 
      && -l_limit> tiny_for_rounding) {
          color_numbering.addRange(0.0, 0.5 * num_colors);
          color_numbering.addRange(u_limit + tiny_for_rounding, 0.5 * num_colors); // zero valued range will be centered
      } else {
        color_numbering.addRange(u_limit + tiny_for_rounding, num_colors);
      }     

      List<double> intv_limits = color_numbering.intervalLimits(tiny_for_rounding);

      // Add color information.
      color_numbering.AddColors(_model, _color_scheme, intv_limits.Count + 1);
      _legend_colors = color_numbering.colors();

      // Add legend information.
      legend_tags = new List<string>(_legend_colors.Count);

      legend_tags.Add(_l_header);

      for(int i=0; i<intv_limits.Count; i++)
      {
        legend_tags.Add(string.Format(_legend_number_fmt,intv_limits[i] * _l_factor) ?? System.String.Empty);
      }
      // The top label gets a ">" in front because it marks the open upper bin.
      legend_tags[legend_tags.Count - 1] = ">" + legend_tags[legend_tags.Count - 1];

      // Color the meshes
      int l = 0;
      foreach (Mesh m in _meshes) {
        if(m != null)
        {
          m.VertexColors.Clear();
          for(int i=0; i<m.Vertices.Count; i++)
          {
            try { 
              m.VertexColors.Add(color_numbering.interval(_res_values[l++]));
            }
            catch { // to be safe for unattended errors in hte current shell code
              // If a lookup fails, the vertex takes the colour of the vertex before it; the first
              // vertex of a mesh gets an empty colour.
              m.VertexColors.Add(i > 0 ? m.VertexColors[i - 1] : Color.Empty); 
            }
          }
                    
          m.Normals.ComputeNormals();
          m.Weld(0.0);
          meshes.Add(m);
        }
      }

      // export legend and  colored meshes
      legend_colors = _legend_colors;
    }

  } // class ColoredMeshResultsVisitor : MeshResultsVisitor 

} // namespace
