/*
 * Writes designer results back into the model. For each optimised element it asks the designer
 * which design-space section its FE elements received, clones that input section and adds it to
 * the model's list. It then points a clone of the element at the new section. Beams and trusses
 * share one added section per design-space index, while each shell gets its own section holding
 * one height per FE element.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Models;
using System.Collections.Generic;

namespace Quadaria.Algorithms
{
  internal class ModelUpdaterEC3 : ModelElementVisitor
  {
    private Model _model;
    private ModelDesigner _designer;
    private List<Quadaria.CrossSections.CroSec> _in_crosec;
    /// <summary>
    /// Maps a design-space index to the position returned by addTo, so each chosen beam section is
    /// cloned and added only once.
    /// </summary>
    private Dictionary<int, int> _crosec_uid_to_ind = new Dictionary<int, int>();

    public ModelUpdaterEC3(ModelDesigner designer, Model model, List<Quadaria.CrossSections.CroSec> in_crosec)
    {
      _model = model;
      _designer = designer;
      _in_crosec = in_crosec;
      // Both lists are copied, so replacing entries below leaves lists held elsewhere unchanged.
      model.elems = new List<ModelElement>(model.elems);
      model.crosecs = new List<Quadaria.CrossSections.CroSec>(model.crosecs);
    }

    public void update(List<ModelElement> elements)
    {
      foreach (ModelElement e in elements)
        e.accept(this);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      VisitBeam(truss);
    }

    public override void VisitBeam(ModelBeam beam)
    {
      int crosec_ind = _designer.elemInd2DesignSpaceInd(beam.fe_id);

      // A negative index means the designer has no result for this FE element, and the beam is
      // left as it is.
      if (crosec_ind >= 0)
      {
        int crosec_uid;
        if (!_crosec_uid_to_ind.TryGetValue(crosec_ind, out crosec_uid))
        {
          Quadaria.CrossSections.CroSec crosec = (Quadaria.CrossSections.CroSec)_in_crosec[crosec_ind].Clone();
          crosec.clearElemIds();
          crosec_uid = crosec.addTo(_model.crosecs);
          _crosec_uid_to_ind[crosec_ind] = crosec_uid;
        }
        _model.crosecs[crosec_uid].AddElemId(beam.ind+"");
        // The element is cloned before its section changes, so the original element object is not
        // modified.
        _model.elems[beam.ind] = (ModelElement)_model.elems[beam.ind].Clone();
        _model.elems[beam.ind].crossection = _model.crosecs[crosec_uid];
      }
    }
    
    public override void VisitShell(ModelShell shell)
    {
      Quadaria.CrossSections.CroSec_Shell crosec = null;
      for (uint fe_elem_id = shell.fe_ind_begin; fe_elem_id < shell.fe_ind_end; fe_elem_id++)
      {
        int crosec_ind = _designer.elemInd2DesignSpaceInd(fe_elem_id);
        if (crosec_ind >= 0)
        {
          if (crosec == null)
          {
            crosec = (Quadaria.CrossSections.CroSec_Shell)shell.crossection.Clone();
            crosec.clearHeights();
          }
          // Heights are indexed by FE position within the shell; for example, FE element
          // fe_ind_begin + 2 sets height 2.
          crosec.setHeight((int)(fe_elem_id-shell.fe_ind_begin), _in_crosec[crosec_ind].getHeight());
        }
      }
      if (crosec != null)
      {
        crosec.clearElemIds();
        crosec.AddElemId(shell.ind+"");
        int crosec_uid = crosec.addTo(_model.crosecs);
        _model.elems[shell.ind] = (ModelElement)_model.elems[shell.ind].Clone();
        _model.elems[shell.ind].crossection = _model.crosecs[crosec_uid];
      }
    }


  }
}
