/*
 * Turns element selections into EC3 cross-section states registered with a ModelDesigner. The
 * public addElements(bool, string, double) selects active elements by id, skips any already taken
 * by an earlier call, splits them into truss elements and membranes, and finds each design space
 * by family ID. With as_group, all elements of a kind form one state; otherwise each element goes
 * to the per-element overload, which makes one state per FE element. The lower overloads build
 * elastic or plastic states from the partial factors, and they record the model elements in
 * opti_elements for a later model update.
 */
using System;
using System.Collections.Generic;
using feb;
using Quadaria.Elements;
using Quadaria.Models;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.Deprecated {
  internal class DesignerBuilderEC3
  {
    private readonly DesignSpaceBuilderEC3 _design_spaces;
    private readonly ModelDesigner _designer;
    private readonly Model _model;
    private readonly double gamma_m0_ = 1.00;
    private readonly double gamma_m1_ = 1.10;

    private readonly bool _elastic = true;
    private readonly List<ModelElement> _opti_elements = new List<ModelElement>();
    /// <summary>
    /// Persists across calls, so an element selected by several ids is registered only by the first
    /// call that selects it.
    /// </summary>
    private readonly Dictionary<int , bool> _added_element_ind = new Dictionary<int , bool>();

    public DesignerBuilderEC3(Model model, ModelDesigner designer , 
      bool elastic , DesignSpaceBuilderEC3 design_spaces , 
      double gamma_m0 , double gamma_m1) {
      _elastic = elastic;
      _design_spaces = design_spaces;
      _designer = designer;
      _model = model;
      gamma_m0_ = gamma_m0;
      gamma_m1_ = gamma_m1;
    }

    public List<ModelElement> opti_elements => _opti_elements;
    private readonly List<CroSecState> crosec_states = 
                             new List<CroSecState>();

    public int addElements(bool as_group, string elem_id, double target_util) {
      // Perform sorting
      List<ModelElement> beams = new List<ModelElement>();
      List<ModelElement> shells = new List<ModelElement>();
      List<int> elem_indices = _model.element_selector.Select(elem_id);
      // This single flag becomes true if any selected truss can buckle, and it is then passed for
      // the shells and for every beam of the call.
      bool needs_buckling_check = false;
      // Both start at extremes so the first truss sets them; they are only used in the beam
      // branch, which needs at least one truss.
      double longest_beam = double.MinValue;
      double eps = double.MaxValue;
      foreach (int elem_ind in elem_indices) {
        if (_model.elems[elem_ind].IsActive == false) continue;

        // Do not double count...
        if (_added_element_ind.ContainsKey(elem_ind)) continue;
        _added_element_ind[elem_ind] = true;

        if (_model.elems[elem_ind] is ModelTruss truss) {
          beams.Add(truss);
          if (truss.canBuckle) {
            needs_buckling_check = true;
          }
          longest_beam = longest_beam > truss.lg ? longest_beam : truss.lg;

          // Examples: ft(0) = 235e3 gives 1.0, and ft(0) = 355e3 gives about 0.814. eps keeps the
          // smallest value over the selected trusses.
          double min_epsilon = Math.Sqrt(235e3 / truss.crosec.material.ft(0));

          eps = eps < min_epsilon ? eps : min_epsilon;
          continue;
        }

        if (_model.elems[elem_ind] is ModelMembrane mem) {
          shells.Add(mem);
          continue;
        }
      }

      int n_elems = 0;
      if (shells.Count > 0) {
        ElementCroSecSpace cro_group;
        // In group mode only the first shell's family is looked up, and all shells of the call go
        // into that one space even if their families differ; if that family has no space, none of
        // them are added.
        if (as_group)
        {
          System.Diagnostics.Debug.Assert(shells.Count > 0);
          if (_design_spaces.shell_design_space.TryGetValue(
                shells[0].crosec.familyID , out cro_group)) {
            n_elems += addElements(shells, cro_group , needs_buckling_check , 
              target_util);
          }
        }
        else
        {
          for (int i = 0; i < shells.Count; i++)
          {
            if (_design_spaces.shell_design_space.TryGetValue(
                  shells[i].crosec.familyID , out cro_group))
            {
              n_elems += addElements(shells[i], cro_group , needs_buckling_check, 
                target_util);
            }
          }
        }
      }

      if (beams.Count > 0)
      {
        ElementCroSecSpace cro_group;
        if (as_group)
        {
          System.Diagnostics.Debug.Assert(beams.Count > 0);
          if (_design_spaces.beam_design_space.TryGetValue(beams[0].crosec.familyID , out cro_group))
          {
            n_elems += addElements(beams, cro_group , needs_buckling_check, 
              target_util , longest_beam , eps);
          }
        }
        else
        {
          // Elements whose family has no design space are skipped silently, but they stay marked
          // in _added_element_ind.
          for (int i = 0; i < beams.Count; i++)
          {
            if (_design_spaces.beam_design_space.TryGetValue(beams[i].crosec.familyID, out cro_group))
            {
              n_elems += addElements(beams[i], cro_group, needs_buckling_check, 
                target_util, longest_beam, eps);
            }
          }
        }

      }

      // Counts FE elements, not model elements; zero means nothing was registered.
      return n_elems;
    }

    /// <summary>
    /// Collects the FE elements in [fe_ind_begin, fe_ind_end) of every given element into one
    /// state; zg and eps default to 0 and 1.0 when not supplied.
    /// </summary>
    public int addElements(List<ModelElement> elems , ElementCroSecSpace crosec_space , 
      bool can_buckle, double target_util, double zg = 0, double eps = 1.0)
    {
      _opti_elements.AddRange(elems);
      var febElems = new VectElem();
      foreach (var elem in elems)
      {
        for (int i = elem.fe_ind_begin; i < elem.fe_ind_end; i++)
        {
          febElems.Add(_model.febmodel.element(i));
        }
      }

      CroSecState croState;
      if (_elastic)
        croState = new ElasticCroSecState_EC3(febElems, can_buckle, target_util,
          gamma_m0_, gamma_m1_, zg , eps);
      else
        croState = new PlasticCroSecState_EC3(febElems, can_buckle, target_util,
          gamma_m0_, gamma_m1_, zg , eps);

      crosec_states.Add(croState);
      _designer.add(croState, crosec_space);

      return febElems.Count;
    }

    /// <summary>
    /// Creates one state per FE element, all sharing the same design space. An element with
    /// fe_ind_begin 4 and fe_ind_end 7 yields three states.
    /// </summary>
    public int addElements(ModelElement elem, ElementCroSecSpace crosec_space,
      bool can_buckle, double target_util, double zg = 0, double eps = 1.0)
    {
      _opti_elements.Add(elem);
      var febElems = new VectElem();
      for (int i = elem.fe_ind_begin; i < elem.fe_ind_end; i++)
      {
        febElems.Add(_model.febmodel.element(i));
      }

      foreach (var fe_elem in febElems)
      {
        var single_fe_elem = new VectElem() {fe_elem};
        CroSecState croState;
        if (_elastic) {
          croState = new ElasticCroSecState_EC3(single_fe_elem , can_buckle , 
            target_util , gamma_m0_ , gamma_m1_ , zg , eps);
        } else {
          croState = new PlasticCroSecState_EC3(single_fe_elem , can_buckle , 
            target_util , gamma_m0_ , gamma_m1_ , zg , eps);
        }
        crosec_states.Add(croState);
        _designer.add(croState, crosec_space);
      }

      return febElems.Count;
    }
  }
}
