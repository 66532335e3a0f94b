/*
 * Writes the optimizer's choices back into a model. For each registered element it asks the
 * designer which input cross section its FE elements got and gives the element a cloned cross
 * section.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using System.Collections.Generic;
using feb;

namespace Quadaria.Algorithms.Deprecated {
  class ModelUpdater : ModelElementVisitor {
    private readonly ModelDesigner _designer;
    private readonly List<CroSec> _in_crosec;

    // maps from CroSec's unique ID to its designspace index
    private readonly Dictionary<int, int> _crosec_uid_to_ind = new Dictionary<int, int>();

    public ModelUpdater(ModelDesigner designer, Models.Model model,
      List<CroSec> in_crosec) : base(model) {

      this._designer = designer;
      this._in_crosec = in_crosec;

      // Copies the element and cross-section lists so the replacements below change only this
      // model's lists, not any other holder of the original lists.
      model.elems = new List<ModelElement>(model.elems);
      model.crosecs = new List<CroSec>(model.crosecs);
    }

    public void update(List<ModelElement> elements) {
      foreach (var elem in elements) { elem.Accept(this); }
    }

    /// <summary>
    /// A negative index means the element wasn't optimized. Each chosen input cross section is
    /// cloned once, cleared of element ids and appended; later elements with the same choice reuse
    /// that clone.
    /// </summary>
    public override void VisitTruss(ModelTruss truss) {

      int cs_ind_in = _designer.elemInd2DesignSpaceInd(truss.fe_id);
      if (cs_ind_in < 0) { return; }

      int cs_ind;
      if (!_crosec_uid_to_ind.TryGetValue(cs_ind_in, out cs_ind)) {

        CroSec crs = _in_crosec[cs_ind_in].Clone();
        crs.clearElemIds();

        cs_ind = model.crosecs.Count;
        model.crosecs.Add(crs);

        _crosec_uid_to_ind[cs_ind_in] = cs_ind;
      }
      model.crosecs[cs_ind].AddElemId(string.Empty + truss.ind);

      model.elems[truss.ind] = model.elems[truss.ind].Clone();
      model.elems[truss.ind].crosec = model.crosecs[cs_ind];
    }

    public override void VisitBeam(ModelBeam beam) {
      this.VisitTruss(beam);
    }

    /// <summary>
    /// Each optimized FE element sets the height at its offset within the shell. The clone is made
    /// on the first such element, and a shell with none keeps its cross section.
    /// </summary>
    public override void VisitShell(ModelShell shell) {
      // signals whether this shell's cross section should be updated
      CroSec_Shell crosec = null;

      for (int i = shell.fe_ind_begin; i < shell.fe_ind_end; ++i) {
        // index in _in_crosec
        int cs_ind_in = _designer.elemInd2DesignSpaceInd(i);
        if (cs_ind_in < 0) { continue; }

        if (crosec == null) {
          crosec = (CroSec_Shell) shell.crosec.Clone();
          crosec.clearAndSetDefault();
        }
        double h = this._in_crosec[cs_ind_in].getHeight();
        crosec.setHeight(i - shell.fe_ind_begin, h);
      }

      if (crosec != null) {
        model.elems[shell.ind] = model.elems[shell.ind].Clone();
        model.elems[shell.ind].crosec = crosec;
      }
    }
  }
}
