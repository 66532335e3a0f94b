/*
 * Colours result meshes by value after the elements have been visited in parallel, so
 * VisitElements must run before result. VisitElements fills res_items_ concurrently, with each
 * element writing its own meshes and values, and records res_elements_ in model or selection
 * order. result builds the legend from every value of every item and colours each item's vertices
 * from its own values in parallel. It then appends the meshes in the recorded element order, so
 * output order does not depend on thread scheduling.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using System.Drawing;
using System.Threading.Tasks;

namespace Quadaria.Results
{
  /// <summary>
  /// Visitor class to produce meshes colored with values in parallel. Used for
  /// computing mesh results like displacements and stresses.
  /// </summary>
  public class ColoredMeshResultsVisitorParallel : ColoredMeshResultsVisitor
  {
    protected List<ModelElement> res_elements_;
    protected ConcurrentDictionary<ModelElement, ColoredMeshResultsParallel_Item>
        res_items_;

    public
    ColoredMeshResultsVisitorParallel(Model model, int layer_ind, double l_factor,
        string l_header, string legend_number_fmt, ResultsRenderLimits render_lims)
        : base(model, layer_ind, l_factor, l_header, legend_number_fmt, render_lims)
    {
    }

    public override void
    result(List<IMesh> meshes, out IEnumerable<string> legendTags, out IEnumerable<Color> legendColors)
    {
      // The legend must see all values before colouring, since AddRange sets ColoredNumberRange
      // from their limits.
      Legend.AddRange(res_items_.Values.SelectMany(i => i.values));

      Parallel.ForEach(res_items_.Values, (res_item) =>
      {
        List<IMesh> res_item_meshes = res_item.meshes;
        List<double> res_item_values = res_item.values;
        // k runs across all meshes of one item, so the second mesh continues with the value after
        // the last one used by the first.
        int k = 0;

        foreach (IMesh mesh in res_item_meshes)
        {
          if (mesh == null)
          {
            continue;
          }

          mesh.ClearVertexColors();

          for (int i = 0; i < mesh.Vertices.Count; i++)
          {
            // When k passes the end of the values list the exception is swallowed and the last
            // value's colour is used. For example, 3 values and 5 vertices give the colours of v0,
            // v1, v2, v2, v2.
            try
            {
              mesh.AddVertexColor(Legend.ColoredNumberRange.ColorAt(res_item_values[k++]));
            }
            catch
            {
              mesh.AddVertexColor(Legend.ColoredNumberRange.ColorAt(res_item_values[res_item_values.Count - 1]));
            }
          }

          mesh.ComputeNormals();
        }
      });

      foreach (ModelElement elem in res_elements_)
      {
        ColoredMeshResultsParallel_Item item;
        // Elements that were visited but produced no item are skipped.
        if (res_items_.TryGetValue(elem, out item))
        {
          meshes.AddRange(item.meshes);
        }
      }

      legendColors = Legend.Colors;
      legendTags = Legend.Tags;
    }

    public override void
    VisitElements(List<string> ids = null)
    {
      // A fresh dictionary per call, so results from an earlier visit never leak into this one.
      res_items_ = new ConcurrentDictionary<ModelElement, ColoredMeshResultsParallel_Item>();

      // If no specific IDs are provided, visit all elements.
      if (ids == null || ids.Count == 0)
      {
        Parallel.ForEach(model.elems, elem =>
        {
          elem.Accept(this);
        });

        // Store a list of all visited elements.
        res_elements_ = new List<ModelElement>(model.elems);
      }
      else
      {
        // The visited elements and their recorded order follow the indices returned by the
        // selector.
        List<int> indices = model.element_selector.Select(ids);
        Parallel.ForEach(indices, elem_ind =>
        {
          model.elems[elem_ind].Accept(this);
        });

        // Store a list of visited elements for individual IDs.
        res_elements_ = new List<ModelElement>(indices.Count);
        foreach (int index in indices)
        {
          res_elements_.Add(model.elems[index]);
        }
      }
    }
  }
}
