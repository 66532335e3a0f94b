/*
 * Turns a list of cross sections into design spaces, grouping beam and shell FE cross sections by
 * family id. Each FE section is tagged with a running uid.
 */
using Quadaria.CrossSections;
using Quadaria.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using CroSecVisitor = Quadaria.CrossSections.CroSecVisitor;

namespace Quadaria.Algorithms.Deprecated {
  class DesignSpaceBuilder : CroSecVisitor {
    public Dictionary<string, ElementCroSecSpace> beam_design_space = new Dictionary<string, ElementCroSecSpace>();
    public Dictionary<string, ElementCroSecSpace> shell_design_space = new Dictionary<string, ElementCroSecSpace>();

    private bool _bisection_search;
    private readonly Models.Model model_; // parent finite element model

    // for assigning a unique uid
    private int _crosec_uid_num;

    // which CroSec's FE object is to be used later for identifying a cross section
    private List<ElementCroSec> _crosecs;

    public DesignSpaceBuilder(Models.Model model) {
      this.model_ = model;
    }

    /// <summary>
    /// Any cross section without resistance aborts the whole build with its message; every other
    /// one dispatches to the visit method for its kind.
    /// </summary>
    public void build(List<CroSec> in_crosecs, bool bisection_search) {
      _bisection_search = bisection_search;
      _crosecs = new List<ElementCroSec>(in_crosecs.Count);
      foreach (CroSec crosec in in_crosecs) {
        if (crosec.crossSectionHasNoResistance(out string message)) {
          throw new Exception(message);
        }
        crosec.accept(this);
      }
    }

    /// <summary>
    /// Creates the family's space on first sight, with a bisection search iterator if requested,
    /// then adds the FE section under the current uid. The uid advances once per visited cross
    /// section, so with one visit each it equals the section's position in in_crosecs.
    /// </summary>
    public override void VisitCroSecBeam(CroSec_Beam crosec_beam) {
      ElementCroSec fe_crosec = crosec_beam.febCroSec(model_, model_.febmodel, _crosec_uid_num);
      string familyID = crosec_beam.familyID;
      if (!beam_design_space.ContainsKey(familyID)) {
        ElementCroSecSpace crosec_spec = new ElementCroSecSpace();
        if (_bisection_search) { crosec_spec.setBisectionSearchIterator(); }
        beam_design_space[familyID] = crosec_spec;
      }
      beam_design_space[familyID].add(fe_crosec, _crosec_uid_num);
      ++_crosec_uid_num;
      _crosecs.Add(fe_crosec);
    }

    /// <summary>
    /// Same steps as for beams, filling the shell spaces; beams and shells share one uid counter.
    /// </summary>
    public override void VisitCroSecShell(CroSec_Shell crosec_shell) {
      ElementCroSec fe_crosec = crosec_shell.febCroSec(model_, model_.febmodel, _crosec_uid_num);
      string familyID = crosec_shell.familyID;
      if (!shell_design_space.ContainsKey(familyID)) {
        ElementCroSecSpace crosec_spec = new ElementCroSecSpace();
        if (_bisection_search) { crosec_spec.setBisectionSearchIterator(); }
        shell_design_space[familyID] = crosec_spec;
      }
      shell_design_space[familyID].add(fe_crosec, _crosec_uid_num);
      ++_crosec_uid_num;
      _crosecs.Add(fe_crosec);
    }
  }
}
