/*
 * Builds a support that prescribes displacements for one load case, located either by node index
 * or by point. Both overloads create the support and then let init fill in its load case and its
 * six prescribed displacement components.
 */
namespace Quadaria.Supports.GUI
{
  using System;
  using System.Collections.Generic;
  using Grasshopper.Kernel;
  using Rhino.Geometry;
  using Quadaria.Utilities;

  public class Component_PrescribedDisp
  {
    /// <summary>
    /// Solve the prescribed displacement components, returning a kinematic support.
    /// </summary>
    public static void
    solve(int ind,
          List<Boolean> conds,
          Plane plane,
          Vector3d prescribed_trans,
          Vector3d prescribed_rot,
          int load_case_ind,
          out Support support)
    {
      // The node index, conditions and plane go straight to the Support constructor before init
      // sets the prescribed values.
      support = new Support(ind, conds, plane);
      init(ref support, prescribed_trans, prescribed_rot, load_case_ind);
    }

    public static void
    solve(Point3d point,
          List<Boolean> conds,
          Plane plane,
          Vector3d prescribed_trans,
          Vector3d prescribed_rot,
          int load_case_ind,
          out Support support)
    {
      support = new Support(point, conds, plane);
      init(ref support, prescribed_trans, prescribed_rot, load_case_ind);
    }

    private static void
    init(ref Support support,
          Vector3d prescribed_trans,
          Vector3d prescribed_rot,
          int load_case_ind)
    {
      support.loadcase = load_case_ind;
      // Slots 0 to 2 take the translation components and slots 3 to 5 the rotation components,
      // each in X, Y, Z order.
      support._displacement[0] = prescribed_trans.X;
      support._displacement[1] = prescribed_trans.Y;
      support._displacement[2] = prescribed_trans.Z;
      support._displacement[3] = prescribed_rot.X;
      support._displacement[4] = prescribed_rot.Y;
      support._displacement[5] = prescribed_rot.Z;
    }
  }
}
