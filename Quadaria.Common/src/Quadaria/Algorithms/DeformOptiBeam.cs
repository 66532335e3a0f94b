/*
 * Wraps a set of straight-line model elements in one native DeformOptiElementBeam over a beam
 * section family and writes the section it picks to every element of the set. It follows the same
 * scheme as the cross-section beam wrapper, but the native optimizer gets no utilization checker
 * or target.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class DeformOptiBeam : DeformOptiElement
    {
        protected List<ModelElementStraightLine> _elem1DGroup;

        public DeformOptiBeam(feb.Model febmodel, List<ModelElementStraightLine> elem1DGroup, feb.Beam3D_CSFamily crosecFamily, Dictionary<long, DeformOptiElement> febToOptiElement)
        {
            _elem1DGroup = elem1DGroup;

            feb.VectElemStraightLine strtlines = new feb.VectElemStraightLine();
            foreach (ModelElementStraightLine strtline in elem1DGroup)
            {
                // Each model element contributes its first native element, the one at
                // fe_ind_begin; clearing swigCMemOwn keeps the wrapper from deleting it.
                feb.ElementStraightLine febstrLine = febmodel.element(strtline.fe_ind_begin).asElementStraightLine();
                febstrLine.swigCMemOwn = false;
                strtlines.Add(febstrLine);
            }
            feb.DeformOptiElementBeam cs_opti = new feb.DeformOptiElementBeam(strtlines, crosecFamily);
            cs_opti.swigCMemOwn = false;
            
            FebCsOptiElems.Add(cs_opti);

            // Registering by uid lets DeformOptiElements map native elements back to this wrapper.
            febToOptiElement[cs_opti.Uid()] = this;
        }
        public override void update(Model model, IReadOnlyList<CroSec> crosecs)
        {
            // The constructor adds one native optimizer, so index 0 holds the result; its uid
            // indexes crosecs directly.
            int crosecUid = FebCsOptiElems[0].optiCrosecUid();
            CroSec crosec = crosecs[crosecUid];

            foreach (ModelElementStraightLine strtline in _elem1DGroup)
            {
                model.elems[strtline.ind] = model.elems[strtline.ind].Clone(); //clone while building faces
                // All elements of the set share the same CroSec object.
                model.elems[strtline.ind].crosec = crosec;
            }
        }

        public override IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement)
        { 
            // The argument is not consulted; every model element of the set is reported as a whole
            // element.
            return _elem1DGroup.Select(i => i.ind).Select(ind => new ElementSubSelectionIndex(ind));
        }
    }
}
