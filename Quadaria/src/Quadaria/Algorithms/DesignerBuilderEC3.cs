/*
 * Registers model elements with a ModelDesigner as EC3 cross-section design tasks.
 * addElements(as_group, ...) selects elements by ID, keeps the active ones not registered before,
 * splits them into beams and shells, and looks up each design space by cross-section family. The
 * list overload then builds one elastic or plastic state covering all FE elements of the group.
 * The single-element overload builds one state per FE element. Each call returns the number of FE
 * elements registered.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Exceptions;
using System;
using System.Collections.Generic;

namespace Quadaria.Algorithms
{
  internal class DesignerBuilderEC3
  {
    public List<ModelElement> opti_elements { get { return _opti_elements; } }
    double gamma_m0_ = 1.0;
    double gamma_m1_ = 1.1;
    bool _elastic = true;
    List<ModelElement> _opti_elements = new List<ModelElement>();
    /// <summary>
    /// Holds the indices registered by any earlier call. An element selected again is skipped, so
    /// at most one call ever sizes it.
    /// </summary>
    Dictionary<int, bool> _added_element_ind = new Dictionary<int, bool>();
    List<CroSecState> crosec_states = new List<CroSecState>();
    DesignSpaceBuilderEC3 _design_spaces;
    ModelDesigner _designer;
    Model _model;

    public DesignerBuilderEC3(Model model, ModelDesigner designer, bool elastic, DesignSpaceBuilderEC3 design_spaces, double gamma_m0, double gamma_m1)
    {
      _elastic = elastic;
      _design_spaces = design_spaces;
      _designer = designer;
      _model = model;
      gamma_m0_ = gamma_m0;
      gamma_m1_ = gamma_m1;
    }


    public int addElements(bool as_group, string elem_id, double target_util)
    {
      List<ModelElement> beam_elements = new List<ModelElement>();
      List<ModelElement> shell_elements = new List<ModelElement>();
      List<int> elem_inds = _model.element_selector.select(elem_id);

      bool elems_can_buckle = false;
      double max_zg = Double.MinValue;
      double min_eps = Double.MaxValue;
      foreach (int i in elem_inds)
      {
        if (_model.elems[i].is_active && !_added_element_ind.ContainsKey(i))
        {
          // Marked before the type and family checks. Elements that are neither beam nor shell, or
          // whose family has no design space, are therefore also excluded from later calls.
          _added_element_ind[i] = true;
          ModelBeam beam = _model.elems[i] as ModelBeam;
          if (beam != null)
          {
            beam_elements.Add(beam);
            // Buckling is derived from beams only, yet the same flag is also passed for the shells
            // of this call.
            if (beam.canBuckle)
              elems_can_buckle = true;
            max_zg = max_zg > beam.zg ? max_zg : beam.zg;
            // Worked number: fy = 355000 gives sqrt(0.662) ≈ 0.814. The smallest value over the
            // selected beams is kept.
            double eps = Math.Sqrt(235000.0 / beam.material.fy); 
            min_eps = min_eps < eps ? min_eps : eps;
            continue;
          }
          ModelShell shell = _model.elems[i] as ModelShell;
          if (shell != null)
          {
            shell_elements.Add(shell);
          }
        }
      }

      int n = 0;
      CroSecSpace crosec_space;
      if (shell_elements.Count > 0)
      {
        if (as_group)
        {
          // When grouped, only the first element's family picks the space, and all shells share
          // it.
          if (_design_spaces.shell_design_space.TryGetValue(shell_elements[0].crossection.familyID, out crosec_space))
            n += addElements(shell_elements, crosec_space, elems_can_buckle, target_util);
        }
        else
        {
          foreach (ModelElement elem in shell_elements)
            if (_design_spaces.shell_design_space.TryGetValue(elem.crossection.familyID, out crosec_space))
              n += addElements(elem, crosec_space, elems_can_buckle, target_util);
        }
      }
      // Shells fall back to the defaults zg 0 and eps 1, since max_zg and min_eps are passed only
      // for beams.
      if (beam_elements.Count > 0)
      {
        if (as_group)
        {
          if (_design_spaces.beam_design_space.TryGetValue(beam_elements[0].crossection.familyID, out crosec_space))
            n += addElements(beam_elements, crosec_space, elems_can_buckle, target_util, max_zg, min_eps);
        }
        else
        {
          foreach (ModelElement elem in beam_elements)
            if (_design_spaces.beam_design_space.TryGetValue(elem.crossection.familyID, out crosec_space))
              n += addElements(elem, crosec_space, elems_can_buckle, target_util, max_zg, min_eps);
        }
      }
      return n;
    }

    /// <summary>
    /// Each model element covers the FE index range [fe_ind_begin, fe_ind_end). All these FE
    /// elements feed a single state, so the whole group is sized with one cross section.
    /// </summary>
    public int addElements(List<ModelElement> elems, CroSecSpace crosec_space, bool can_buckle, double target_util, double zg = 0.0, double eps = 1.0)
    {
      _opti_elements.AddRange(elems);
      VectElem elements = new VectElem();
      foreach (ModelElement e in elems)
        for (uint i = e.fe_ind_begin; i < e.fe_ind_end; i++)
          elements.Add(_model.febmodel.element(i));
      CroSecState crosec_state;
      if (_elastic) crosec_state = new ElasticCroSecState_EC3(elements, can_buckle, target_util, gamma_m0_, gamma_m1_, zg, eps);
      else crosec_state = new PlasticCroSecState_EC3(elements, can_buckle, target_util, gamma_m0_, gamma_m1_, zg, eps);
      crosec_states.Add(crosec_state);
      _designer.add(crosec_state, crosec_space);
      return elements.Count;
    }

    public int addElements(ModelElement elem, CroSecSpace crosec_space, bool can_buckle, double target_util,
      double zg = 0.0, double eps=1.0)
    {
      _opti_elements.Add(elem);
      VectElem elements = new VectElem();
      for (uint i = elem.fe_ind_begin; i < elem.fe_ind_end; i++)
         elements.Add(_model.febmodel.element(i));
      
      // Each FE element gets its own state, so FE elements of one model element can be sized
      // separately. The count returned is FE elements, not model elements.
      foreach (Element e in elements) 
      {
        VectElem ee = new VectElem();
        ee.Add(e);
        CroSecState crosec_state;
        if (_elastic) crosec_state = new ElasticCroSecState_EC3(ee, can_buckle, target_util, gamma_m0_, gamma_m1_, zg, eps);
        else crosec_state = new PlasticCroSecState_EC3(ee, can_buckle, target_util, gamma_m0_, gamma_m1_, zg, eps);
        crosec_states.Add(crosec_state);
        _designer.add(crosec_state, crosec_space);
      };
      return elements.Count;
    }
  }
}
