using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.GHopper.Geometry
{
  /// <summary>
  ///     Checks if elements are inside some breps.
  /// </summary>
  [Serializable]
  public class InsideBrep : IGeometrySelection
  {
    #region members

    readonly IReadOnlyList<Brep> breps_;
    readonly Model model_;

    #endregion members

    #region constructors

    public InsideBrep(IReadOnlyList<Brep> breps, Model model)
    {
      breps_ = breps;
      model_ = model;
    }

    #endregion constructors

    #region interface

    /// <summary>
    ///     Check if at least one of the nodes is inside at least one Brep.
    /// </summary>
    /// <param name="node_inds">Node inds.</param>
    /// <returns></returns>
    public bool IsSelected(IReadOnlyList<int> node_inds)
    {
      // An empty brep list selects everything, so an unfiltered selection passes every element.
      if (breps_.Count == 0) return true;

      foreach (Brep b in breps_)
      {
        foreach (int ind in node_inds)
        {
          // A node counts when it lies strictly inside a brep within 1e-8; with strictInside false
          // a node on the boundary also counts.
          if (b.IsPointInside(model_.nodes[ind].pos.Convert(), 1e-8, false))
            return true;
        }
      }

      // Also reached when node_inds is empty and breps exist, so an element with no nodes is never
      // selected.
      return false;
    }

    /// <summary>
    ///     Check if the element is inside of at least one Brep.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElement elem)
    {
      // Any single node inside any brep selects the whole element; all nodes are not required.
      return breps_.Count == 0 || IsSelected(elem.node_inds);
    }

    /// <summary>
    ///     Check if the element is inside of at least one Brep.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElementStraightLine elem)
    {
      // A line can cross a brep while both end nodes lie outside, so the end nodes are checked
      // first and the segment is intersected only if that fails.
      if (breps_.Count == 0) return true;

      // Check the boundary nodes
      if (IsSelected(elem.node_inds))
        return true;

      // Construct a line curve with the element
      LineCurve line = new LineCurve(
        model_.nodes[elem.node_inds[0]].pos.Convert(),
        model_.nodes[elem.node_inds[1]].pos.Convert());

      // Test for intersections
      foreach (Brep b in breps_)
      {
        // Intersect the element with one of the Breps
        Rhino.Geometry.Intersect.Intersection.CurveBrep(line, b, 1e-8, out Curve[] overlapCurves, out Point3d[] intersectionPoints);

        // Any intersections? 
        if (intersectionPoints.Length > 0)
          return true;
      }

      // No intersections found. If we are here, then the selector was not passed
      return false;
    }

    #endregion interface
  }
}
