using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.GHopper.Geometry
{
  /// <summary>
  ///     Checks if elements are inside some planes.
  /// </summary>
  [Serializable]
  public class InsidePlane : IGeometrySelection
  {
    #region members

    readonly IReadOnlyList<Rhino.Geometry.Plane> planes_;
    readonly double tolerance_;
    readonly Model model_;

    #endregion members

    #region constructors

    public InsidePlane(IReadOnlyList<Rhino.Geometry.Plane> planes, Model model, double tolerance = 1e-8)
    {
      planes_ = planes;
      tolerance_ = tolerance;
      model_ = model;
    }

    #endregion constructors

    #region interface
          
    /// <summary>
    ///     Check if at least one of the nodes is inside at least one plane.
    /// </summary>
    /// <param name="node_inds">Node inds.</param>
    /// <returns></returns>
    public bool IsSelected(IReadOnlyList<int> node_inds)
    {
      // Unlike InsideBrep, an empty plane list selects nothing here.
      foreach (Rhino.Geometry.Plane p in planes_)
      {
        foreach (int ind in node_inds)
        {
          // DistanceTo is signed, so the absolute value makes nodes on either side of the plane
          // equally close.
          if (System.Math.Abs(p.DistanceTo(model_.nodes[ind].pos.Convert())) < tolerance_)
            return true;
        }
      }

      return false;
    }

    /// <summary>
    ///     Check if the element is inside of at least one plane.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElement elem)
    {
      // Stricter than the node-list overload: every node of the element must lie on one and the
      // same plane. An element with no nodes passes All, so it is selected whenever at least one
      // plane exists.
      return planes_.Any(plane => 
        elem.node_inds.All(idx => 
          System.Math.Abs(plane.DistanceTo(model_.nodes[idx].pos.Convert())) < tolerance_));
    }

    /// <summary>
    ///     Check if the element is inside of at least one plane.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElementStraightLine elem)
    {
      // Straight lines use the all-nodes rule; a line with both ends on a plane lies wholly in it,
      // so no intersection test is needed.
      return IsSelected((ModelElement)elem);
    }
    #endregion interface
  }
  
}
