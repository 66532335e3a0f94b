/*
 * Registers model elements for optimization with a ModelDesigner. It selects elements by id, pairs
 * each beam or shell selection with its family's design space, and wraps the FE elements in an
 * elastic or plastic simplified EC3 cross-section state. Registered elements are remembered so
 * later calls skip them. Their list is kept for writing the chosen cross sections back afterwards.
 */
using Quadaria.Elements;
using System.Collections.Generic;
using feb;

namespace Quadaria.Algorithms.Deprecated {
  class DesignerBuilder {
    private readonly DesignSpaceBuilder _design_spaces;
    private readonly ModelDesigner _designer;
    private readonly bool _elastic = true;
    private readonly Models.Model _model;
    private readonly List<ModelElement> _opti_elements = new List<ModelElement>();
    /// <summary>
    /// Indices of model elements already registered by any call, so an element named by several ids
    /// is optimized only once.
    /// </summary>
    private readonly Dictionary<int, bool> _added_element_ind = new Dictionary<int, bool>();
    private readonly List<CroSecState> crosec_states = new List<CroSecState>();

    public DesignerBuilder(Models.Model model, ModelDesigner designer,
      bool elastic, DesignSpaceBuilder design_spaces) {
      this._elastic = elastic;
      this._design_spaces = design_spaces;
      this._designer = designer;
      this._model = model;

    }

    public List<ModelElement> opti_elements {
      get { return this._opti_elements; }
    }

    /// <summary>
    /// Inactive and already registered elements are skipped; beams are ModelBeam, shells
    /// ModelMembrane, and anything else is ignored. A single buckling beam sets can_buckle for the
    /// whole selection, shells included.
    /// </summary>
    public int addElements(bool as_group, string elem_id, double target_util) {
      List<ModelElement> beams = new List<ModelElement>();
      List<ModelElement> shells = new List<ModelElement>();
      List<int> inds = _model.element_selector.Select(elem_id);
      bool can_buckle = false;
      foreach (int i in inds) {
        var element = _model.elems[i];
        if (!element.IsActive) { continue; }
        if (_added_element_ind.ContainsKey(i)) { continue; }
        _added_element_ind[i] = true;
        var beam = element as ModelBeam;
        if (beam != null) {
          beams.Add(beam);
          if (beam.canBuckle) { can_buckle = true; }
        }
        else {
          var shell = element as ModelMembrane;
          if (shell != null) { shells.Add(shell); }
        }
      }

      ElementCroSecSpace space;
      int num_elements = 0;
      // In group mode the whole selection shares one design space, looked up by the first
      // element's family id. If no space has that id, the elements are dropped yet stay marked as
      // registered.
      if (shells.Count > 0) {
        if (as_group) {
          if (_design_spaces.shell_design_space.TryGetValue(shells[0].crosec.familyID, out space)) {
            num_elements += this.addElements(shells, space, can_buckle, target_util);
          }
        }
        else {
          foreach (var shell in shells) {
            if (_design_spaces.shell_design_space.TryGetValue(shell.crosec.familyID, out space)) {
              num_elements += this.addElements(shell, space, can_buckle, target_util);
            }
          }
        }
      }

      if (beams.Count > 0) {
        if (as_group) {
          if (_design_spaces.beam_design_space.TryGetValue(beams[0].crosec.familyID, out space)) {
            num_elements += addElements(beams, space, can_buckle, target_util);
          }
        }
        else {
          foreach (var beam in beams) {
            if (_design_spaces.beam_design_space.TryGetValue(beam.crosec.familyID, out space)) {
              num_elements += addElements(beam, space, can_buckle, target_util);
            }
          }
        }
      }

      // Counts FE elements, not model elements.
      return num_elements;
    }

    /// <summary>
    /// One state covers all FE elements of all given elements, so the whole group gets a single
    /// cross section. FE indices run from fe_ind_begin up to but not including fe_ind_end.
    /// </summary>
    public int addElements(List<ModelElement> elems, ElementCroSecSpace crosec_space,
      bool can_buckle, double target_util) {
      _opti_elements.AddRange(elems);
      VectElem fe_elements = new VectElem();
      foreach (var elem in elems) {
        for (int i = elem.fe_ind_begin; i < elem.fe_ind_end; ++i) {
          fe_elements.Add(this._model.febmodel.element(i));
        }
      }

      CroSecState crosec_state;
      if (this._elastic) {
        crosec_state = new
          ElasticCroSecState_EC3_Simplified(fe_elements, can_buckle, target_util);
      }
      else {
        crosec_state = new
          PlasticCroSecState_EC3_Simplified(fe_elements, can_buckle, target_util);
      }

      crosec_states.Add(crosec_state);
      this._designer.add(crosec_state, crosec_space);
      return fe_elements.Count;
    }

    public int addElements(ModelElement elem, ElementCroSecSpace crosec_space,
      bool can_buckle, double target_util) {
      _opti_elements.Add(elem);

      VectElem fe_elements = new VectElem();
      for (int i = elem.fe_ind_begin; i < elem.fe_ind_end; ++i) {
        fe_elements.Add(this._model.febmodel.element(i));
      }

      // Each FE element gets its own state, so with fe_ind_begin 10 and fe_ind_end 13 one model
      // element yields three separately sized FE elements.
      foreach (Element fe_elem in fe_elements) {
        VectElem fe = new VectElem() { fe_elem };

        CroSecState crosec_state;
        if (this._elastic) {
          crosec_state = new
            ElasticCroSecState_EC3_Simplified(fe, can_buckle, target_util);
        }
        else {
          crosec_state = new
            PlasticCroSecState_EC3_Simplified(fe, can_buckle, target_util);
        }

        crosec_states.Add(crosec_state);
        this._designer.add(crosec_state, crosec_space);
      }

      return fe_elements.Count;
    }

  }
}
