using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace Quadaria.Results
{
  /// <summary>
  /// Visitor class to produce meshes and fill legend data in parallel.
  /// Used for generating meshes for the cross-sections of beam elements.
  /// </summary>
  public class MeshResultsVisitorParallel : MeshResultsVisitor
  {
    /// <summary>
    /// List of elements the results were produced for.
    /// </summary>
    protected List<ModelElement> res_elements_;

    /// <summary>
    /// The results that are produced by the visitor in parallel.
    /// </summary>
    protected ConcurrentDictionary<ModelElement, List<IMesh>> res_meshes_;

    public
    MeshResultsVisitorParallel(Model model, int layer_ind, bool includeInvisibleElements = false)
  : base(model, layer_ind, includeInvisibleElements)
    {
    }

    public override void
    result(List<IMesh> meshes, out IEnumerable<string> legendTags, out IEnumerable<Color> legendColors)
    {
      // Normals are computed per element in parallel; null meshes are skipped.
      Parallel.ForEach(res_meshes_.Values, res_item =>
      {
        foreach (IMesh mesh in res_item)
        {
          mesh?.ComputeNormals();
        }
      });

      // Output follows res_elements_, so the order matches the visit list rather than completion
      // order.
      foreach (ModelElement elem in res_elements_)
      {
        List<IMesh> item;
        if (res_meshes_.TryGetValue(elem, out item))
        {
          // Elements with no stored entry contribute nothing.
          meshes.AddRange(res_meshes_[elem]);
        }
      }

      // This visitor produces no legend.
      legendTags = new List<string>();
      legendColors = new List<Color>();
    }

    public override void
    VisitElements(List<string> ids = null)
    {
      // A fresh dictionary per call discards results of a previous visit.
      res_meshes_ = new ConcurrentDictionary<ModelElement, List<IMesh>>();

      // If no specific IDs are provided, visit all elements.
      if (ids == null || ids.Count == 0)
      {
        // Accept runs concurrently, so visitors must store results only through res_meshes_.
        Parallel.ForEach(model.elems, elem =>
        {
          // Visit each element to populate mesh results for all elements
          // in the model in parallel.
          elem.Accept(this);
        });

        // Store a list of all visited elements.
        res_elements_ = new List<ModelElement>(model.elems);
      }
      else
      {
        // Indices returned by the selector index straight into model.elems; duplicate indices
        // repeat elements in the output.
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

    public override void
    VisitElements(IEnumerable<ModelElement> elems)
    {
      res_meshes_ = new ConcurrentDictionary<ModelElement, List<IMesh>>();

      // Visit elements as ordered ParallelQuery to retain the order of elements.
      elems.AsParallel().AsOrdered().ForAll(e => { e.Accept(this); });

      // Store a list of the visited elements.
      res_elements_ = elems.ToList<ModelElement>();
    }
  }
}
