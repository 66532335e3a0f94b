/*
 * Groups finite-element cross sections into design spaces keyed by family ID, with separate
 * dictionaries for beams and shells. build checks each input cross section and then dispatches it
 * through the visitor, so one of the two Visit methods runs for it. Both methods take the first FE
 * cross section it yields, number it from a shared counter and append it to its family's space.
 * The counter is never reset, so numbering continues across repeated build calls on one instance.
 */
using System;
using System.Collections.Generic;

using feb;

namespace Quadaria.Algorithms
{
  internal class DesignSpaceBuilderEC3 : Quadaria.CrossSections.CroSecVisitor
  {
    public Dictionary<string, CroSecSpace> beam_design_space = new Dictionary<string, CroSecSpace>();
    public Dictionary<string, CroSecSpace> shell_design_space = new Dictionary<string, CroSecSpace>();
    /// <summary>
    /// Starts at 0 and is shared by beams and shells. After one build on a fresh builder, a
    /// section's uid therefore equals its position in in_crosecs.
    /// </summary>
    private int _crosec_uid_num;
    private List<feb.ElementCroSec> _crosecs;
    private bool _bisection_search;

    public DesignSpaceBuilderEC3()
    {
    }

    public void build(List<Quadaria.CrossSections.CroSec> in_crosecs, bool bisection_search)
    {
      _crosecs = new List<ElementCroSec>(in_crosecs.Count);
      _bisection_search = bisection_search;
      string error_msg;

      foreach (Quadaria.CrossSections.CroSec crosec in in_crosecs)
      {
        // A section without resistance aborts the whole build, but sections visited before it stay
        // in the dictionaries.
        if (crosec.crossSectionHasNoResistance(out error_msg))
          throw new Exception(error_msg);
        crosec.accept(this);
      }
    }

    public override void VisitCroSecBeam(Quadaria.CrossSections.CroSec_Beam crosec_beam)
    {
      ElementCroSec febcrosec = crosec_beam.FECroSecs(_crosec_uid_num)[0];
      string family_id = crosec_beam.familyID;
      if (!beam_design_space.ContainsKey(family_id))
      {
        CroSecSpace crosec_space = new CroSecSpace();
        // The iterator mode is set only when a family's space is first created.
        if (_bisection_search) crosec_space.setBisectionSearchIterator();
        beam_design_space[family_id] = crosec_space;
      }
      beam_design_space[family_id].add(febcrosec, _crosec_uid_num);
      _crosec_uid_num++;
      _crosecs.Add(febcrosec);
      febcrosec.swigCMemOwn = true; // now FEcrosec will take care of the deletion
    }

    public override void VisitCroSecShell(Quadaria.CrossSections.CroSec_Shell crosec_shell)
    {
      ElementCroSec febcrosec = crosec_shell.FECroSecs(_crosec_uid_num)[0];
      string family_id = crosec_shell.familyID;
      if (!shell_design_space.ContainsKey(family_id))
      {
        CroSecSpace crosec_space = new CroSecSpace();
        if (_bisection_search) crosec_space.setBisectionSearchIterator();
        shell_design_space[family_id] = crosec_space;
      }
      shell_design_space[family_id].add(febcrosec, _crosec_uid_num);
      _crosec_uid_num++;
      _crosecs.Add(febcrosec);
      febcrosec.swigCMemOwn = true; // now FEcrosec will take care of the deletion
    }
  }

}
