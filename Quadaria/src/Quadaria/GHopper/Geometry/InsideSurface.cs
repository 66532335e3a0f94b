using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.GHopper.Geometry
{
  /// <summary>
  ///     Checks if elements are inside some surface.
  /// </summary>
  [Serializable]
  public class InsideSurface : IGeometrySelection
  {
    #region members

    readonly IReadOnlyList<Rhino.Geometry.Surface> surfaces_;
    readonly double tolerance_;
    readonly Model model_;

    #endregion members

    #region constructors

    public InsideSurface(IReadOnlyList<Rhino.Geometry.Surface> surfaces, Model model, double tolerance = 1e-6)
    {
      surfaces_ = surfaces;
      tolerance_ = tolerance;
      model_ = model;
    }

    #endregion constructors

    #region interface

    /// <summary>
    ///     Check if at least one of the nodes is inside at least one surface.
    /// </summary>
    /// <param name="node_inds">Node inds.</param>
    /// <returns></returns>
    public bool IsSelected(IReadOnlyList<int> node_inds)
    {

      // Get node positions 
      foreach (Rhino.Geometry.Surface s in surfaces_)
      {
        // Get the Bounding box of the current surface
        var bb = s.GetBoundingBox(true);

        // Any one node within tolerance of any surface selects; an empty surface list selects
        // nothing.
        foreach (int ind in node_inds)
        {
          // Get node position
          Rhino.Geometry.Point3d nodePos =  model_.nodes[ind].pos.Convert();

          // Project node pos to the current surface
          s.ClosestPoint(nodePos, out double u, out double v);

          // If the node projection/node distance is less than the tolerance, we are inside-ish
          if (System.Math.Abs(s.PointAt(u, v).DistanceTo(nodePos)) < tolerance_)
            return true;
        }
      }

      return false;
    }

    /// <summary>
    ///     Check if the element is inside of at least one surface.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElement elem)
    {
      // Take every surface
      foreach (Rhino.Geometry.Surface s in surfaces_)
      {
        // Get the Bounding box of the current surface
        var bb = s.GetBoundingBox(true);

        // Take every node
        bool allNodesInside = true;
        // Every node must lie within tolerance of the same surface; the loop stops at the first
        // node that is too far away.
        foreach (int ind in elem.node_inds)
        {
          // Get node position
          Rhino.Geometry.Point3d nodePos = model_.nodes[ind].pos.Convert();

          // Project node pos to the current surface
          s.ClosestPoint(nodePos, out double u, out double v);

          // If the node projection/node distance is less than the tolerance, we are inside-ish
          if (System.Math.Abs(s.PointAt(u, v).DistanceTo(nodePos)) > tolerance_)
          {
            // A distance exactly equal to the tolerance does not clear the flag here, while the
            // node-list overload needs a distance strictly below it.
            allNodesInside = false;
            break;
          }
        }

        // Did the surface encounter all the nodes inside?
        if (allNodesInside)
          return true;
      }

      // The element is outside every surface
      return false;
    }

    /// <summary>
    ///     Check if the element is inside of at least one surface.
    /// </summary>
    /// <param name="elem">Element of Quadaria FEM Model.</param>
    /// <returns></returns>
    public bool IsSelected(ModelElementStraightLine elem)
    {
      return IsSelected((ModelElement)elem);
    }

    #endregion interface
  }
}
