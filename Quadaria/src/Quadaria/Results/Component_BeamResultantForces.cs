/*
 * Computes resultant cross-section forces of the selected straight-line beams for one or all load
 * cases. It returns, per load case, lists of N, V and M with one entry per selected straight beam.
 * It overrides the model's section length and section count settings with the caller's values and
 * writes the old values back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.Elements;


namespace Quadaria.Results
{
  public class Component_BeamResultantForces
  {
    public static void solve
    (
      Model model,
      List<string> ret_elem_ids,
      int ret_lc_ind,
      double max_res_dist,
      int max_res_num,
      out List<List<double>> N ,
      out List<List<double>> V ,
      out List<List<double>> M
    )
    {
      // Results need a model whose displacements have been calculated.
      if (model.febmodel == null || !model.febmodel.displacementsReady())
      {
        throw new Exception
          (
          "There are no calculated results available for the model. " +
          "Did you forget to calculate the model?"
          );
      }

      N = new List<List<double>>(model.numLC);
      V = new List<List<double>>(model.numLC);
      M = new List<List<double>>(model.numLC);

      double init_max_sec_dist = model.dp.basic.maxSectLength;
      int init_elem_sect_num = model.dp.beam.elementSectNumber;

      // The overrides are written before the force loop, so resultantCroSecForces works at the
      // requested resolution.
      model.dp.basic.maxSectLength = max_res_dist;
      model.dp.beam.elementSectNumber = max_res_num;
      int lcbegin = 0;
      int lcend = model.numLC;

      // A negative index selects all load cases. With 4 load cases, index 2 processes only load
      // case 2 and index 4 throws.
      if (ret_lc_ind >= 0)
      {
        if (ret_lc_ind >= model.numLC)
          throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
        lcbegin = ret_lc_ind;
        lcend = ret_lc_ind + 1;
      }
      
      List<int> bi = model.element_selector.select(ret_elem_ids);
      for (int lc = lcbegin; lc < lcend; lc++)
      {
        List<double> n = new List<double>(model.elems.Count);
        List<double> v = new List<double>(model.elems.Count);
        List<double> m = new List<double>(model.elems.Count);
        foreach (int i in bi)
        {
          ModelElement line = model.elems[i];
          // Elements of other kinds are skipped, so the lists can be shorter than the selection.
          if (line is ModelElementStraightLine)
          {
            double x, y, z;
            line.resultantCroSecForces(model, lc + model.numLC, out x, out y, out z);
            n.Add(x); v.Add(y); m.Add(z);
          }
        }
        N.Add(n); V.Add(v); M.Add(m);
      }

      model.dp.basic.maxSectLength = init_max_sec_dist;
      model.dp.beam.elementSectNumber = init_elem_sect_num;
    }
  }
}
