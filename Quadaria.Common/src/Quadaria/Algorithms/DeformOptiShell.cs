/*
 * Wraps shell or membrane model elements in native DeformOptiElementShell optimizers over a shell
 * section family and writes the chosen sections back as shell sections. It follows the
 * cross-section shell scheme without a utilization checker or target. In group mode one native
 * optimizer spans every triangle of every shell. In individual mode each triangle gets its own
 * optimizer, and febToMembrane records the membrane that owns it. update consumes native results
 * in creation order.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class DeformOptiShell : DeformOptiElement
    {
        protected List<ModelMembrane> opti_shells;

        /// <summary>
        /// Set by the constructor; selects whole-element or per-face reporting.
        /// </summary>
        protected bool asGroup_ = false;

        /// <summary>
        /// Used only in individual mode, keyed by native optimizer uid.
        /// </summary>
        protected Dictionary<long, ModelMembrane> febToMembrane = new Dictionary<long, ModelMembrane>();

        public DeformOptiShell(feb.Model febmodel, List<ModelMembrane> shellSet, 
                               bool asGroup, feb.TriShell3D_CSFamily crosecFamily, 
                               Dictionary<long, DeformOptiElement> febToOptiElement)
        {
            
            opti_shells = shellSet;

            asGroup_ = asGroup;

            if (asGroup)
            {

                feb.VectTriMembrane3D febmembrs = new feb.VectTriMembrane3D();
                foreach (ModelMembrane membr in shellSet)
                {
                    // Walks the membrane's native element range, end exclusive.
                    for (int ind = membr.fe_ind_begin; ind < membr.fe_ind_end; ++ind)
                    {
                        feb.TriMembrane3D febmembr = febmodel.element(ind).asTriMembrane3D();
                        // Native elements that are not triangle membranes convert to null and are
                        // skipped.
                        if (febmembr != null)
                        {
                            febmembr.swigCMemOwn = false;
                            febmembrs.Add(febmembr);
                        }
                    }
                }

                // If no triangle is found, FebCsOptiElems stays empty and nothing is registered.
                if (febmembrs.Count != 0)
                {
                    feb.DeformOptiElementShell cs_opti = new feb.DeformOptiElementShell(febmembrs, crosecFamily);
                    cs_opti.swigCMemOwn = false;
                    FebCsOptiElems.Add(cs_opti);
                    febToOptiElement[cs_opti.Uid()] = this;
                }

            }
            else
            {
                foreach (ModelMembrane membr in shellSet)
                {
                    for (int ind = membr.fe_ind_begin; ind < membr.fe_ind_end; ++ind)
                    {
                        // One native optimizer per triangle, created membrane by membrane and
                        // index by index; update relies on that order.
                        feb.VectTriMembrane3D febmembrs = new feb.VectTriMembrane3D(1);
                        feb.TriMembrane3D febmembr = febmodel.element(ind).asTriMembrane3D();
                        febmembr.swigCMemOwn = false;
                        febmembrs.Add(febmembr);
                        feb.DeformOptiElementShell cs_opti = new feb.DeformOptiElementShell(febmembrs, crosecFamily);
                        cs_opti.swigCMemOwn = false;
                        FebCsOptiElems.Add(cs_opti);
                        // The same uid keys febToMembrane for face lookup and febToOptiElement for
                        // DeformOptiElements.
                        febToMembrane[cs_opti.Uid()] = membr;
                        febToOptiElement[cs_opti.Uid()] = this;
                    }
                }     
            }
         
        }

        public override void update(Model model, IReadOnlyList<CroSec> crosecs)
        {

            int in_group_crosec_number = 0;

            // A single native result, from group mode or from a shell with one triangle, gives one
            // section shared by the whole set.
            if(FebCsOptiElems.Count == 1)
            {
                // in this case all shells defined by opti_shells has the same cross-section
                int crosecUid = FebCsOptiElems[in_group_crosec_number].optiCrosecUid();
                CroSec_Shell crosec = (CroSec_Shell)opti_shells[0].crosec.Clone();
                // The clone of the first shell's section takes the height and material of the
                // chosen section at position 0; the uid indexes crosecs directly.
                crosec.setHeightAndMaterial(0, crosecs[crosecUid].getHeight(), crosecs[crosecUid].material);
                crosec.clearAndSetDefault();
                foreach (ModelMembrane membr in opti_shells)
                {
                    model.elems[membr.ind] = model.elems[membr.ind].Clone(); //clone while building faces
                    model.elems[membr.ind].crosec = crosec;
                }

            }
            else
            {
                // every shell mesh element has own cross-section
                foreach (ModelMembrane membr in opti_shells)
                {
                    // A separate section per membrane, cloned from the first shell's section and
                    // renamed "optimized".
                    CroSec_Shell crosec = (CroSec_Shell)opti_shells[0].crosec.Clone();
                    crosec.clearAndSetDefault();
                    crosec.name = "optimized";
                    crosec.family = "optimized";
                    for (int ind = membr.fe_ind_begin; ind < membr.fe_ind_end; ++ind)
                    {
                        // The counter spans all membranes. With triangles 10..12 in the first
                        // membrane and 20..21 in the second, results 0-2 fill local slots 0-2 of
                        // the first and results 3-4 fill slots 0-1 of the second.
                        int crosecUid = FebCsOptiElems[in_group_crosec_number++].optiCrosecUid();
                        // Copies the first element section of the chosen shell section into slot
                        // ind - fe_ind_begin; a choice that is not a shell section yields null.
                        crosec.setCroSecElementData(ind - membr.fe_ind_begin, (crosecs[crosecUid] as CroSec_Shell)?.elem_crosecs[0]);
                    }
                    model.elems[membr.ind] = model.elems[membr.ind].Clone(); //clone while building faces
                    model.elems[membr.ind].crosec = crosec;
                }
            }
        }

        public override IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement)
        {
            // In group mode every membrane is reported as a whole element, regardless of the
            // argument.
            if (asGroup_)
            { 
                return opti_shells.Select(i => i.ind).Select(ind => new ElementSubSelectionIndex(ind));
            }
            else
            {
                // The uid has to be one this wrapper registered; otherwise the indexer throws
                // KeyNotFoundException.
                ModelMembrane membr = febToMembrane[febCSOptiElement.Uid()];
                // For a membrane with index 5 and fe_ind_begin 10, a native element whose first
                // element has ind() 12 gives face 2, printed as "5/2".
                int localFaceIndex = febCSOptiElement.elems()[0].ind() - membr.fe_ind_begin;
                return new List<ElementSubSelectionIndex>() { new ElementSubSelectionIndex (membr.ind, localFaceIndex) };
            }
        }
    }
}
