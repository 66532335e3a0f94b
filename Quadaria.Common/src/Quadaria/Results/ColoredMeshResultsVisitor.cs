/*
 * Colors result meshes by value. Subclasses fill the inherited Meshes list and the ResValues list
 * while visiting. result then feeds every value into the legend and gives each mesh vertex the
 * legend color of its value. It recomputes normals, adds caps and appends the meshes to the
 * caller's list.
 */
using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System.Drawing;
using String=System.String;

namespace Quadaria.Results
{
  public class ColoredMeshResultsVisitor :
    MeshResultsVisitor
  {
    protected ResultsLegend Legend;
    /// <summary>
    /// These values are consumed strictly in visit order: one value per vertex, for the meshes in
    /// the order they sit in Meshes.
    /// </summary>
    protected List<double> ResValues = new List<double>();
    public ColoredMeshResultsVisitor(Model model, int layer_ind, double l_factor, String l_header,
      string legend_number_fmt, ResultsRenderLimits render_lims, bool? center_color_range_on_zero = null) :
      base(model, layer_ind, false)
    {
      Legend = new ResultsLegend(model, render_lims, l_factor, l_header, legend_number_fmt, center_color_range_on_zero);
    }

    // MeshResultsVisitor abstract members

    public override void result(List<IMesh> meshes, out IEnumerable<String> legend_tags, out IEnumerable<Color> legend_colors)
    {
      legend_colors = new List<Color>();
      legend_tags = new List<String>();
      Legend.AddRange(ResValues);

      // count is not reset per mesh, so a later mesh's values start where the previous mesh's
      // vertices ended; meshes of 3 and 4 vertices use ResValues[0..2] and [3..6].
      int count = 0;
      List<IMesh> meshList = new List<IMesh>();
      foreach (Mesh3 m in Meshes)
      {
        if (m == null) continue;
        m.ClearVertexColors();
        for (int vInd = 0; vInd < m.Vertices.Count; ++vInd)
        {
          try
          {
            m.AddVertexColor(Legend.ColoredNumberRange.ColorAt(ResValues[count++]));
          }
          catch
          {
            // Any exception, for instance from indexing past the end of ResValues, stops coloring
            // this mesh, but the mesh is still added below.
            break;
          }
        }
        m.ComputeNormals(); // necessary for rendering that ignores vertex colors
        meshList.Add(m);
      }
      legend_colors = Legend.Colors;
      legend_tags = Legend.Tags;
      AddCaps(meshList);
      meshes.AddRange(meshList);
    }

  } // class ColoredMeshResultsVisitor
}
