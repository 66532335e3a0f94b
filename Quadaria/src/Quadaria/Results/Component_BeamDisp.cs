using System;
using System.Collections.Generic;

using Rhino.Geometry;
using Grasshopper.Kernel.Data;

using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.Models;
using System.Linq;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Algorithms;
using Quadaria.Results;

using feb = Finite_Element_Analysis;

namespace Quadaria.Results
{
  /// <summary>
  /// Extracts per-element translations and rotations for one or all loadcases from a copy of the
  /// model, leaving the caller's model untouched.
  /// </summary>
  public class Component_BeamDisp
  {
    public static void solve(Model model_in,
      List<string> ret_elem_ids,
      int ret_lc_ind,
      double max_res_dist,
      int results_n,
      out List<List<List<Vector3d>>> trans,
      out List<List<List<Vector3d>>> rot)
    {
      trans = new List<List<List<Vector3d>>>();
      rot = new List<List<List<Vector3d>>>();

      // Working on a clone keeps the resolution settings changed below from altering the input
      // model.
      Model model = (Model)model_in.Clone();

      // eventually calc feb model
      model.fe2model();

      // check if model has valid calculation results
      if (model.febmodel == null || !model.febmodel.displacementsReady()) return;

      // set resolution parameter for element finite elements
      model.dp.basic.maxSectLength = max_res_dist;
      model.dp.beam.elementSectNumber = results_n;

      // index of loadcase from which we retrieve the model results
      int lc_ind_r_start = 0;
      // A negative ret_lc_ind selects every loadcase, giving one outer list entry per loadcase; an
      // index of numLC or above throws.
      int lc_ind_r_end = model.numLC;
      if (ret_lc_ind >= 0)
      {
        if (ret_lc_ind >= model.numLC)
          throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
        lc_ind_r_start = ret_lc_ind;
        lc_ind_r_end = ret_lc_ind + 1;
      }

      /// Identifier of some finite elements in the model.
      /// It can be empty list (then the whole structure is included),
      /// or reference several finite elements.
      List<int> elems_fetch_indices = model.element_selector.select(ret_elem_ids);

      // *** loading model was successful -> evaluate results ***

      for (int lc_ind_r = lc_ind_r_start; lc_ind_r < lc_ind_r_end; lc_ind_r++)
      {
        List<List<Vector3d>> trans_d = new List<List<Vector3d>>();
        List<List<Vector3d>> rot_d = new List<List<Vector3d>>();
        foreach (int ind in elems_fetch_indices)
        {
          List<Vector3d> trans_b = new List<Vector3d>();
          List<Vector3d> rot_b = new List<Vector3d>();
          // Result states are requested at lc_ind_r + numLC, so the shown loadcase index is offset
          // by numLC here.
          ElementStates states = model.elems[ind].getElementStates(model, lc_ind_r + model.numLC);
          // Degrees of freedom 0 to 2 are translations and 3 to 5 are rotations; the nesting of
          // the out lists is loadcase, element, point.
          foreach (feb.PointState state in states.states)
          {
            // trans
            Vector3d dx = new Vector3d(
              state.disp(0),
              state.disp(1),
              state.disp(2));
            trans_b.Add(dx);
            // rot
            Vector3d rot_ = new Vector3d(
              state.disp(3),
              state.disp(4),
              state.disp(5));
            rot_b.Add(rot_);
          }
          trans_d.Add(trans_b);
          rot_d.Add(rot_b);
        }
        trans.Add(trans_d);
        rot.Add(rot_d);
      }
    }
  }
}
