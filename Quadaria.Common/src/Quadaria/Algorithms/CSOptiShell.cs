/*
 * Wraps shell or membrane model elements in native shell cross-section optimizers and writes the
 * chosen sections back as shell sections. In group mode it puts every triangle of every shell into
 * one native optimizer. In individual mode it creates one native optimizer per triangle and
 * records which membrane owns each one. update reads the native results in the same order the
 * constructor created them, and getElementSubSelectionIndex reports whole elements or a single
 * face depending on the mode.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class CSOptiShell:CSOptiElement
    {
        protected List<ModelMembrane> opti_shells;

        /// <summary>
        /// Chooses between whole-element and per-face results in getElementSubSelectionIndex.
        /// </summary>
        protected bool asGroup_ = false;

        /// <summary>
        /// Filled only in individual mode; maps a native optimizer uid to the membrane whose
        /// triangle it covers.
        /// </summary>
        protected Dictionary<long, ModelMembrane> febToMembrane = new Dictionary<long, ModelMembrane>();

        public CSOptiShell(feb.Model febmodel, List<ModelMembrane> shellSet, 
                           bool asGroup, feb.TriShell3D_CSFamily crosecFamily, 
                           Dictionary<string, feb.UtilChecker> utilCheckers,
                           double utilTarget, Dictionary<long, CSOptiElement> febToOptiElement)
        {
            
            opti_shells = shellSet;

            asGroup_ = asGroup;

            // A missing "EC3" key throws KeyNotFoundException before any native object is built.
            feb.UtilChecker utilChecker = utilCheckers["EC3"];

            // Group mode: one native optimizer spans all triangles of all shells in shellSet.
            if (asGroup)
            {

                feb.VectTriMembrane3D febmembrs = new feb.VectTriMembrane3D();
                foreach (ModelMembrane membr in shellSet)
                {
                    // fe_ind_begin to fe_ind_end, end exclusive, is the range of native model
                    // elements belonging to this membrane.
                    for (int ind = membr.fe_ind_begin; ind < membr.fe_ind_end; ++ind)
                    {
                        feb.TriMembrane3D febmembr = febmodel.element(ind).asTriMembrane3D();
                        // Native elements in the range that do not convert to a triangle membrane
                        // give null and are left out.
                        if (febmembr != null)
                        {
                            febmembr.swigCMemOwn = false;
                            febmembrs.Add(febmembr);
                        }
                    }
                }

                // With no triangles found, no native optimizer is made, FebCsOptiElems stays empty
                // and nothing is registered for this wrapper.
                if (febmembrs.Count != 0)
                {
                    feb.CSOptiElementShell cs_opti = new feb.CSOptiElementShell(febmembrs, crosecFamily, utilChecker, utilTarget);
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
                        // Individual mode: each triangle gets its own one-element vector and
                        // native optimizer, created membrane by membrane and index by index, which
                        // is the order update consumes them in.
                        feb.VectTriMembrane3D febmembrs = new feb.VectTriMembrane3D(1);
                        feb.TriMembrane3D febmembr = febmodel.element(ind).asTriMembrane3D();
                        febmembr.swigCMemOwn = false;
                        febmembrs.Add(febmembr);
                        feb.CSOptiElementShell cs_opti = new feb.CSOptiElementShell(febmembrs, crosecFamily, utilChecker, utilTarget);
                        cs_opti.swigCMemOwn = false;
                        FebCsOptiElems.Add(cs_opti);
                        // Both maps use the same uid: febToMembrane serves the face lookup in this
                        // class, and febToOptiElement serves CSOptiElements.
                        febToMembrane[cs_opti.Uid()] = membr;
                        febToOptiElement[cs_opti.Uid()] = this;
                    }
                }     
            }
         
        }

        public override void update(Model model, IReadOnlyList<CroSec> crosecs, Dictionary<int, int> crosec_uid_to_ind)
        {

            int in_group_crosec_number = 0;

            // A single native optimizer means either group mode or an individual shell with only
            // one triangle; in both cases one section serves the whole set.
            if(FebCsOptiElems.Count == 1)
            {
                // in this case all shells defined by opti_shells has the same cross-section
                int crosecUid = FebCsOptiElems[in_group_crosec_number].optiCrosecUid();
                // The clone of the first shell's section takes the height and material of the
                // chosen section at position 0; the chosen uid indexes crosecs directly.
                CroSec_Shell crosec = (CroSec_Shell)opti_shells[0].crosec.Clone();
                crosec.setHeightAndMaterial(0, crosecs[crosecUid].getHeight(), crosecs[crosecUid].material);
                crosec.clearAndSetDefault();
                foreach (ModelMembrane membr in opti_shells)
                {
                    model.elems[membr.ind] = model.elems[membr.ind].Clone(); //clone while building faces
                    // All shells in the set share this one CroSec_Shell object.
                    model.elems[membr.ind].crosec = crosec;
                }

            }
            else
            {
                // every shell mesh element has own cross-section
                foreach (ModelMembrane membr in opti_shells)
                {
                    // Each membrane gets its own new section, cloned from the first shell's
                    // section and renamed "optimized", to hold per-triangle data.
                    CroSec_Shell crosec = (CroSec_Shell)opti_shells[0].crosec.Clone();
                    crosec.clearAndSetDefault();
                    crosec.name = "optimized";
                    crosec.family = "optimized";
                    for (int ind = membr.fe_ind_begin; ind < membr.fe_ind_end; ++ind)
                    {
                        // in_group_crosec_number runs across all membranes, so native results are
                        // taken in construction order. For example, membrane A with triangles
                        // 10..12 and membrane B with triangles 20..21 take results 0-2 and 3-4,
                        // stored at local slots 0-2 and 0-1.
                        int crosecUid = FebCsOptiElems[in_group_crosec_number++].optiCrosecUid();
                        // Only the first element section of the chosen shell section is copied; a
                        // chosen section that is not a CroSec_Shell passes null.
                        crosec.setCroSecElementData(ind - membr.fe_ind_begin, (crosecs[crosecUid] as CroSec_Shell)?.elem_crosecs[0]);
                    }
                    model.elems[membr.ind] = model.elems[membr.ind].Clone(); //clone while building faces
                    model.elems[membr.ind].crosec = crosec;
                }
            }
        }

        public override IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement)
        {
            // Group mode ignores the argument and reports every membrane as a whole element.
            if (asGroup_)
            { 
                return opti_shells.Select(i => i.ind).Select(ind => new ElementSubSelectionIndex(ind));
            }
            else
            {
                // In individual mode the uid must be in febToMembrane, otherwise the indexer
                // throws KeyNotFoundException.
                ModelMembrane membr = febToMembrane[febCSOptiElement.Uid()];
                // The face index is the triangle's position within its membrane. A membrane with
                // index 5 and fe_ind_begin 10, whose native element has a first element with ind()
                // 12, yields "5/2".
                int localFaceIndex = febCSOptiElement.elems()[0].ind() - membr.fe_ind_begin;
                return new List<ElementSubSelectionIndex>() { new ElementSubSelectionIndex (membr.ind, localFaceIndex) };
            }
        }
    }
}
