/*
 * Makes a GrassBeam between two node indices and gives it the id in_id. If both indices are equal,
 * no beam is made and out_beam is null.
 */
using Point3d = Rhino.Geometry.Point3d;
using Line = Rhino.Geometry.Line;

using GH = Grasshopper;
using GH_DataAccess = Grasshopper.Kernel.IGH_DataAccess;
using GH_Component = Grasshopper.Kernel.GH_Component;

using Quadaria.Utilities;
using Quadaria.Displaing;
using Quadaria.Models;
using Quadaria.GHopper.Models;




namespace Quadaria.Elements.GUI
{
  public class Component_IndexToBeam
  {
    public static void solve
    (
      int in_ind_a,
      int in_ind_b,
      string in_id,
      out GrassBeam out_beam
    )
    {
      if (in_ind_a != in_ind_b)
      {
        out_beam = new GrassBeam(in_ind_a, in_ind_b);
        out_beam.id = in_id;
      }
      else
      {
        out_beam = null;
      }
    }
  }
}
