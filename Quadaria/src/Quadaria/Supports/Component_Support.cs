/*
 * Creates a support at either a node index or a point, with the given condition flags and
 * orientation plane.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.Supports;
using Rhino.Geometry;


namespace Quadaria.Supports
{
  public class Component_Support
  {
    public static void solve
    ( int ind
    , List<bool> conds
    , Plane plane
    , out Support support
    )
    { support = new Support(ind, conds, plane);}

    public static void solve
    ( Point3d point
    , List<bool> conds
    , Plane plane
    , out Support support
    )
    { support = new Support(point, conds, plane);}
  }
}
