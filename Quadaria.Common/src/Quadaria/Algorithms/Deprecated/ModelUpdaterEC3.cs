/*
 * Writes the designer's chosen cross sections back into a model after optimization. The
 * constructor replaces the model's element and cross-section lists with new list objects, and
 * update then visits each given element. For trusses and beams whose FE element maps to a design
 * space index, the matching input section is cloned once per index and shared by all such
 * elements. For shells, a cloned shell section gets per-FE-element heights taken from the chosen
 * sections.
 */
using System.Collections.Generic;
using feb;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Models;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.Deprecated {
  internal class ModelUpdaterEC3 : ModelElementVisitor
  {
    private readonly ModelDesigner _designer;
    private readonly List<CroSec> _in_crosec;
    /// <summary>
    /// Maps a design space index to the position of its clone in model.crosecs, so later elements
    /// with the same index reuse that clone.
    /// </summary>
    private readonly Dictionary<int,int> _crosec_uid_to_ind =
      new Dictionary<int, int>();

    public ModelUpdaterEC3(ModelDesigner designer, Model model,
      List<CroSec> in_crosec) : base(model) {
      _designer = designer;
      _in_crosec = in_crosec;

      // Create new copies on existing model!
      model.elems = new List<ModelElement>(model.elems);
      model.crosecs = new List<CroSec>(model.crosecs);
    }

    public void update(List<ModelElement> elements)
    {
      foreach (var elem in elements)
      {
        elem.Accept(this);
      }
    }

    public override void VisitBeam(ModelBeam beam) {
      VisitTruss(beam);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      // A negative result leaves the element unchanged; otherwise the value is used directly as an
      // index into _in_crosec.
      int design_space_i = _designer.elemInd2DesignSpaceInd(truss.fe_id);
      if (design_space_i >= 0) {
        // We have an element to be swapped...
        int crosec_ind;
        if (!_crosec_uid_to_ind.TryGetValue(design_space_i, out crosec_ind))
        {
          // We have a cross section family to be cloned..
          var clone = _in_crosec[design_space_i].Clone();
          clone.clearElemIds();
          crosec_ind = model.crosecs.Count;
          model.crosecs.Add(clone);
          _crosec_uid_to_ind[design_space_i] = crosec_ind;
        }
        // The element is registered by its ind as a string, and its slot is replaced with a clone
        // before the section is reassigned, so the previous element object keeps its old section.
        model.crosecs[crosec_ind].AddElemId(string.Empty + truss.ind);
        model.elems[truss.ind] = model.elems[truss.ind].Clone();
        model.elems[truss.ind].crosec = model.crosecs[crosec_ind];

      }
    }
    public override void VisitShell(ModelShell shell)
    {
      CroSec_Shell cro_sec = null;

      // The clone is made only at the first optimized FE element, so a shell with none optimized
      // keeps its section. Heights are set at relative positions: FE elements 10 to 12 with
      // fe_ind_begin 10 fill positions 0 to 2.
      for (int i = shell.fe_ind_begin; i < shell.fe_ind_end; i++)
      {
        int design_space_i = _designer.elemInd2DesignSpaceInd(i);

        if (design_space_i >= 0)
        {
          if (cro_sec == null)
          {
            cro_sec = (CroSec_Shell)shell.crosec.Clone();
            cro_sec.clearAndSetDefault();
          }

          cro_sec.setHeight(i - shell.fe_ind_begin, _in_crosec[design_space_i].getHeight());
        }
      }

      if (cro_sec != null)
      {
        model.elems[shell.ind] = model.elems[shell.ind].Clone();
        model.elems[shell.ind].crosec = cro_sec;
      }
    }
  }
}
