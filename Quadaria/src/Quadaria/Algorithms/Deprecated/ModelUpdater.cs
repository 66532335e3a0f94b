/*
 * Writes optimised cross-sections back into a model by visiting its elements. The constructor
 * swaps the model's element and cross-section lists for shallow copies, so replaced entries land
 * in the new lists and not in the ones held before. update dispatches each element to a visit
 * method, and trusses take the beam path. A beam mapped to a design-space axis gets a clone of
 * that axis's section from the input list; beams on the same axis then share it through the
 * dictionary. A shell gets one new shell section that holds a height for each of its finite
 * elements that is a design variable.
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Models;

namespace Quadaria.Algorithms.Deprecated
{
  /// <summary>
  /// This visitor updates the global model with the post-optimization
  /// results.
  /// </summary>
  class ModelUpdater : ModelElementVisitor
  {
    public ModelUpdater (feb.ModelDesigner designer, Model model, List<CroSec> in_crosec)
    {
      _model = model;
      _designer = designer;
      _in_crosec = in_crosec;
      // new List<T>(collection) copies the references, so writes to _model.elems and
      // _model.crosecs below leave the previous lists unchanged.
      model.elems = new List<ModelElement>(model.elems);
      model.crosecs = new List<CroSec>(model.crosecs);
    }

    public void update(List<ModelElement> elements)
    {
      foreach (ModelElement elem in elements)
      {
        elem.accept(this);
      }
    }

    #region ModelElementVisitor overrides

    public override void VisitTruss(ModelTruss truss)
    {
      VisitBeam(truss);
    }

    public override void VisitBeam(ModelBeam beam)
    {
      // A negative index means the element is not a design variable, and the beam is left as it
      // is.
      int axis_i = _designer.elemInd2DesignSpaceInd(beam.fe_id);
      if (axis_i >= 0)
      {
        // Create a cross-section for the beam or replace its old one
        // with a cross-section from crosec_uid_to_ind.
        int crosec_i;
        // The dictionary is keyed by design-space axis and gives an index into _model.crosecs. If
        // two beams map to axis 3, the first clones _in_crosec[3], appends it at some index k and
        // stores 3→k; the second only adds its id to section k.
        if (_crosec_uid_to_ind.TryGetValue(axis_i, out crosec_i))
        {
          _model.crosecs[crosec_i].AddElemId(beam.ind.ToString());
          // The list entry is replaced by a clone and the section is set on that clone, not on the
          // object the entry held before.
          _model.elems[beam.ind] = (ModelElement)(_model.elems[beam.ind].Clone());
          _model.elems[beam.ind].crossection = _model.crosecs[crosec_i];
        }
        else
        {
          // Element ids are cleared so the new section lists only the beams assigned to it here;
          // the index returned by addTo is what later beams on this axis reuse.
          CroSec crosec = (CroSec)_in_crosec[axis_i].Clone();
          crosec.clearElemIds();
          crosec_i = crosec.addTo(_model.crosecs);
          _crosec_uid_to_ind[axis_i] = crosec_i;
          _model.crosecs[crosec_i].AddElemId(beam.ind.ToString());
          _model.elems[beam.ind] = (ModelElement)(_model.elems[beam.ind].Clone());
          _model.elems[beam.ind].crossection = _model.crosecs[crosec_i];
        }
      }
    }

    public override void VisitShell(ModelShell shell)
    {
      // For now there is one design variable per shell element.
      CroSec_Shell new_crosec = null;
      // The range is half-open, and heights are stored relative to the shell's first index. With
      // fe_ind_begin 10, element 12 writes height slot 2.
      for (uint fe_ind = shell.fe_ind_begin; fe_ind < shell.fe_ind_end; fe_ind++)
      {
        int axis_ind = _designer.elemInd2DesignSpaceInd(fe_ind);
        if (axis_ind >= 0)
        {
          if (new_crosec == null)
          {
            // The section is created only on the first element that is a design variable; if none
            // are, the shell keeps its section.
            new_crosec = (CroSec_Shell)shell.crossection.Clone();
            new_crosec.clearHeights();
          }
          new_crosec.setHeight((int)(fe_ind-shell.fe_ind_begin), _in_crosec[axis_ind].getHeight());
        }
      }
      if (new_crosec != null)
      {
        new_crosec.clearElemIds();
        new_crosec.AddElemId(shell.ind.ToString());
        // Each shell with design variables gets its own appended section; shells are not shared
        // through _crosec_uid_to_ind.
        int crosec_ind_nb = new_crosec.addTo(_model.crosecs);
        _model.elems[shell.ind] = (ModelElement)(_model.elems[shell.ind].Clone());
        _model.elems[shell.ind].crossection = _model.crosecs[crosec_ind_nb];
      }
    }
    #endregion

    #region Fields
    /// <summary>
    /// Model that is being updated
    /// </summary>
    Model _model;

    /// <summary>
    /// Designer the structural model is connected to.
    /// </summary>
    feb.ModelDesigner _designer;

    /// <summary>
    /// Optimised cross-sections indexed by design-space axis; beams clone a whole entry, shells
    /// read only its height.
    /// </summary>
    List<CroSec> _in_crosec;

    /// <summary>
    /// Associates elements with their new cross-sections.
    /// </summary>
    Dictionary<int,int> _crosec_uid_to_ind = new Dictionary<int,int>();
    #endregion
  }
}
