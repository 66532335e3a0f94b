/*
 * Colours each collected mesh from ResValues through the legend. When deformed display is on, it
 * also pushes every vertex along its normal by its value times a scale. Normals are then
 * recomputed and end caps added. Values are consumed in one run across all meshes in Meshes.
 */
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Drawing;

namespace Quadaria.Results
{
  public class DeformedColoredMeshResultsVisitor : ColoredMeshResultsVisitor
  {
    /// <summary>
    /// Multiplies the shell deformation scale; it is the same l_factor the base constructor
    /// receives.
    /// </summary>
    private readonly double _factor = 1.0;

    public
    DeformedColoredMeshResultsVisitor(Model model, int layer_ind, double l_factor,
        string l_header, string legend_number_fmt, ResultsRenderLimits render_lims)
        : base(model, layer_ind, l_factor, l_header, legend_number_fmt, render_lims)
    {
      this._factor = l_factor;
    }

    public override void
    result(List<IMesh> meshes, out IEnumerable<string> legendTags,
        out IEnumerable<Color> legendColors)
    {
      legendColors = new List<Color>();
      legendTags = new List<string>();

      Legend.AddRange(ResValues);

      bool displayDeformedShape = this.model.dp.shell.DisplayResultDeformation;
      double scale = model.dp.shell.FactorResultDeformationScale * this._factor;

      int k = 0;
      int last_res_ind = ResValues.Count - 1;
      var res_meshes_list = new List<IMesh>();

      foreach (Mesh3 mesh in Meshes)
      {
        if (mesh == null)
          continue;

        // Normals are read before any vertex moves, so each offset uses the undeformed normal.
        IReadOnlyList<Vector3> normals = mesh.Normals;
        mesh.ClearVertexColors();

        for (int i = 0; i < mesh.Vertices.Count; i++)
        {
          // Indices past the end reuse the last value.
          int current_res_ind = k <= last_res_ind ? k : last_res_ind;
          mesh.AddVertexColor(Legend.ColoredNumberRange.ColorAt(ResValues[current_res_ind]));
          // The offset is value times scale along the normal; for example, value 2, scale 0.5 and
          // unit normal (0,0,1) move the vertex by 1 along z.
          if (displayDeformedShape)
            mesh.SetVertex(i, mesh.Vertices[i] + ResValues[current_res_ind] * scale * normals[i]);
          k++;
        }
        mesh.ComputeNormals();
        res_meshes_list.Add(mesh);
      }

      legendColors = Legend.Colors;
      legendTags = Legend.Tags;

      AddCaps(res_meshes_list);
      meshes.AddRange(res_meshes_list);
    }
  }
}
