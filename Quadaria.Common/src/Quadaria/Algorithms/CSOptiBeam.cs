/*
 * Wraps a set of straight-line model elements in one native beam cross-section optimizer and
 * writes the section it picks back to the model. The constructor collects one native line element
 * per model element and builds the native optimizer over all of them. It then registers itself
 * under the optimizer's uid so results can be mapped back. update assigns that single chosen
 * section to every element of the set.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class CSOptiBeam:CSOptiElement
    {
        protected List<ModelElementStraightLine> _elem1DGroup;

        public CSOptiBeam(feb.Model febmodel, List<ModelElementStraightLine> elem1DGroup, feb.Beam3D_CSFamily crosecFamily, Dictionary<string, feb.UtilChecker> utilCheckers, double utilTarget, Dictionary<long, CSOptiElement> febToOptiElement)
        {
            _elem1DGroup = elem1DGroup;

            // Only the checker stored under the key "EC3" is used; a missing key throws
            // KeyNotFoundException.
            feb.UtilChecker utilChecker = utilCheckers["EC3"];

            feb.VectElemStraightLine strtlines = new feb.VectElemStraightLine();
            foreach (ModelElementStraightLine strtline in elem1DGroup)
            {
                // Each model element is represented by its first native element, the one at
                // fe_ind_begin.
                feb.ElementStraightLine febstrLine = febmodel.element(strtline.fe_ind_begin).asElementStraightLine();
                // Clearing swigCMemOwn stops the C# wrapper from deleting the native element when
                // it is disposed or finalized.
                febstrLine.swigCMemOwn = false;
                strtlines.Add(febstrLine);
            }

            feb.CSOptiElementBeam cs_opti = new feb.CSOptiElementBeam(strtlines, crosecFamily, utilChecker, utilTarget);
            cs_opti.swigCMemOwn = false;
            
            FebCsOptiElems.Add(cs_opti);

            // The uid key lets CSOptiElements.getElementSubSelectionIndex find this wrapper from a
            // native element; an existing entry under the same uid is overwritten.
            febToOptiElement[cs_opti.Uid()] = this;
        }
        public override void update(Model model, IReadOnlyList<CroSec> crosecs, Dictionary<int, int> crosecUidToInd)
        {
            // The constructor adds exactly one native optimizer, so index 0 holds the result; its
            // section uid is used directly as an index into crosecs.
            int crosecUid = FebCsOptiElems[0].optiCrosecUid();
            CroSec crosec = crosecs[crosecUid];

            foreach (ModelElementStraightLine strtline in _elem1DGroup)
            {
                model.elems[strtline.ind] = model.elems[strtline.ind].Clone(); //clone while building faces
                // Every element of the set receives the same CroSec object, so grouped beams share
                // one section.
                model.elems[strtline.ind].crosec = crosec;
            }
        }

        public override IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement)
        { 
            // The argument is not consulted: any native element of this wrapper maps to every
            // model element index of the set, each without a face part.
            return _elem1DGroup.Select(i => i.ind).Select(ind => new ElementSubSelectionIndex(ind));
        }
    }
}
