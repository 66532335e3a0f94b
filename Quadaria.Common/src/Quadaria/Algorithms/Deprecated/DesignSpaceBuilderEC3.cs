/*
 * Turns a list of cross sections into design spaces keyed by family ID, with one dictionary for
 * beam sections and another for shell sections. build visits each section; accept dispatches to
 * the beam or shell visit method, which converts the section to its FE counterpart, creates the
 * family's ElementCroSecSpace the first time that family appears, and adds the section under a
 * running uid. The uid counter is shared by beams and shells and only ever increases.
 */
using System;
using System.Collections.Generic;
using feb;
using Quadaria.CrossSections;
using Quadaria.Models;
using CroSecVisitor = Quadaria.CrossSections.CroSecVisitor;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.Deprecated {
  internal class DesignSpaceBuilderEC3 : CroSecVisitor
  {
    public Dictionary<string , ElementCroSecSpace> beam_design_space =
      new Dictionary<string , ElementCroSecSpace>();
    public Dictionary<string , ElementCroSecSpace> shell_design_space =
      new Dictionary<string , ElementCroSecSpace>();

    /// <summary>
    /// Starts at 0 and is incremented after each conversion; the same value goes to febCroSec and
    /// to add. Inputs beam A, shell B and beam C get uids 0, 1 and 2.
    /// </summary>
    private int _crosec_uid_num;
    private readonly Model model_;
    private List<ElementCroSec> _crosecs;
    private bool _bisection_search;

    public DesignSpaceBuilderEC3(Model model)
    {
      model_ = model;
    }

    public void build(List<CroSec> in_crosecs, bool bisection_search)
    {
      _bisection_search = bisection_search;
      _crosecs = new List<ElementCroSec>(in_crosecs.Count);
      foreach (var crosec in in_crosecs) {
        string errMsg;
        // A section reported as having no resistance aborts the build with its message; sections
        // visited before it stay in the dictionaries.
        if (crosec.crossSectionHasNoResistance(out errMsg)) {
          throw new Exception(errMsg);
        }
        crosec.accept(this);
      }
    }
    public override void VisitCroSecBeam(CroSec_Beam crosec_beam)
    {
      var febCroSec = crosec_beam.febCroSec(model_, model_.febmodel , _crosec_uid_num);
      string key = crosec_beam.familyID;
      if (!beam_design_space.ContainsKey(key))
      {
        var croSecGroup = new ElementCroSecSpace();
        // The bisection setting only affects spaces created after it is set, because it is applied
        // when a family's space is first made.
        if (_bisection_search)
          croSecGroup.setBisectionSearchIterator();
        beam_design_space[key] = croSecGroup;
      }

      beam_design_space[key].add(febCroSec, _crosec_uid_num);
      _crosec_uid_num++;
      _crosecs.Add(febCroSec);
    }
    public override void VisitCroSecShell(CroSec_Shell crosec_shell)
    {
      var febCroSec = crosec_shell.febCroSec(model_, model_.febmodel , _crosec_uid_num);
      string key = crosec_shell.familyID;
      if (!shell_design_space.ContainsKey(key))
      {
        var croSecGroup = new ElementCroSecSpace();
        if (_bisection_search)
          croSecGroup.setBisectionSearchIterator();
        shell_design_space[key] = croSecGroup;
      }

      shell_design_space[key].add(febCroSec, _crosec_uid_num);
      _crosec_uid_num++;
      _crosecs.Add(febCroSec);
    }


  }
}
