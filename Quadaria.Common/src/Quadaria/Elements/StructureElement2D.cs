/*
 * Groups one or more membranes into a single 2D structural element identified by an index, with
 * equality based on that index alone; its face count sizes the per-face force lists that
 * Force2DIterator fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Models;

using Quadaria.Elements.States;

namespace Quadaria.Elements
{
  /// A 2-dimensional structural element made of one or more membranes.
  public class StructureElement2D : StructureElement
  {
    private List<ModelMembrane> _modelElements;
    public IEnumerable<ModelMembrane> ModelElements => _modelElements;
    public override IEnumerable<ModelElement> SubElems => ModelElements;

    /// <summary>
    /// Sums mesh faces over all membranes, e.g. two membranes with 4 and 6 faces give 10.
    /// </summary>
    public int NumberOfFebElements => _modelElements.Sum(e => e.mesh.Faces.Count);

    #region operators

    /// Equality operator
    public static bool operator == (StructureElement2D left, StructureElement2D right)
    {
      if (ReferenceEquals(left, right))
        return true;

      // Distinct instances with the same idx_ are equal; null equals only null.
      return !(left is null) && !(right is null) && left.idx_ == right.idx_;
    }

    /// Inequality operator
    public static bool operator != (StructureElement2D left, StructureElement2D right)
    {
      return !(left == right);
    }

    #endregion


    public StructureElement2D(Models.Model model, ModelMembrane elem)
    {
      idx_ = elem.ind;
      _modelElements = new List<ModelMembrane>() { elem };
    }

    public StructureElement2D(Models.Model model, int idx, List<ModelMembrane> subElems)
    {
      idx_ = idx;
      _modelElements = subElems;
    }
  }
}
