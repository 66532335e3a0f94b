/*
 * Builds and drives the cross-section optimization wrappers for a selection of beams and shells.
 * build walks the 1D and 2D sets from ElementsGroupedByClass and creates either one wrapper per
 * set or one per element, depending on whether the set came from a group. The wrapper constructors
 * fill a shared uid-to-wrapper map as they are created. Once the native optimizer has chosen
 * sections, update writes them into the model and rebuilds its finite element model.
 * getElementSubSelectionIndex uses the same map to turn native elements into selection strings, so
 * build must run before either of them.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class CSOptiElements
    {
        public IReadOnlyList<CSOptiElement> elems { get { return elems_; } }
        private readonly List<CSOptiElement> elems_ = new List<CSOptiElement>();
        
        /// <summary>
        /// Filled by the wrapper constructors, which receive this dictionary and store themselves
        /// under each native optimizer uid they create.
        /// </summary>
        private readonly Dictionary<long, CSOptiElement> febToOptiElement_ = new Dictionary<long, CSOptiElement>();

        public void build(feb.Model febmodel, ElementsGroupedByClass elem_grps, Dictionary<string, feb.UtilChecker> util_checkers, CroSecFamilies cs_families, double util_target)
        {
            // setup optimization elements beams
            for (int i = 0; i < elem_grps.Elem1DSets.Count; ++i)
            {
                List<ModelElementStraightLine> elem1DGroup = elem_grps.Elem1DSets[i];

                // The set's family is taken from its first element. Sets from
                // ElementsGroupedByClass.Build are not empty, because Build opens a new set only
                // after the last one is filled and drops an unfilled last set.
                string crosecFamilyID = elem1DGroup[0].crosec.familyID;

                // Sets whose family was not registered by CroSecFamilies get no wrapper and are
                // left out of optimization.
                if (cs_families.BeamCrosecFamilies.TryGetValue(crosecFamilyID, out feb.Beam3D_CSFamily familyCroSecs))
                {
                    // Sets below NumberOfElem1DGrps come from named groups; later sets hold one
                    // element each from the individual ids. For example, with NumberOfElem1DGrps =
                    // 2, sets 0 and 1 get one shared wrapper each and set 2 gets one wrapper for
                    // its single beam.
                    if (i < elem_grps.NumberOfElem1DGrps)
                    {
                        // create only one optimization for whole group
                        CSOptiBeam cs_opti = new CSOptiBeam(febmodel, elem1DGroup, familyCroSecs, util_checkers, util_target, febToOptiElement_);
                        elems_.Add(cs_opti);
                    }
                    else
                    {
                        // if beams are optimized individually then for each beam in group create own optimization
                        foreach (ModelElementStraightLine strLine in elem1DGroup)
                        {
                            List<ModelElementStraightLine> indGroup = new List<ModelElementStraightLine>(1);
                            indGroup.Add(strLine);
                            CSOptiBeam cs_opti = new CSOptiBeam(febmodel, indGroup, familyCroSecs, util_checkers, util_target, febToOptiElement_);
                            elems_.Add(cs_opti);
                        }
                    }
                }
            }

            // setup optimization elements shells
            for (int j = 0; j < elem_grps.Elem2DSets.Count; ++j)
            {
                List<ModelMembrane> elem2DGroup = elem_grps.Elem2DSets[j];

                string crosecFamilyID = elem2DGroup[0].crosec.familyID;

                if (cs_families.ShellCrosecFamilies.TryGetValue(crosecFamilyID, out feb.TriShell3D_CSFamily familyCroSecs))
                {
                    // As with beams, group-derived sets get a single wrapper with asGroup true;
                    // individual sets pass false, so each triangle gets its own native optimizer.
                    if (j < elem_grps.NumberOfElem2DGrps)
                    {
                        //create only one optimization for whole group
                        CSOptiShell cs_opti = new CSOptiShell(febmodel, elem2DGroup, true, familyCroSecs, util_checkers, util_target, febToOptiElement_);
                        elems_.Add(cs_opti);
                    }
                    else
                    {
                        //if shells are optimized individually then for each shell in group create own optimization
                        foreach (ModelMembrane mmbrn in elem2DGroup) 
                        {
                            List<ModelMembrane> indGroup = new List<ModelMembrane>(1);
                            indGroup.Add(mmbrn);
                            CSOptiShell cs_opti = new CSOptiShell(febmodel, indGroup, false, familyCroSecs, util_checkers, util_target, febToOptiElement_);
                            elems_.Add(cs_opti);
                        }
                    }                    
                }
            }
        }

        public void update(Model model, IReadOnlyList<CroSec> crosecs)
        {
            // A new list holds the same element objects, so replacing entries below does not alter
            // the list previously held in model.elems.
            model.elems = new List<ModelElement>(model.elems);
            Dictionary<int, int> crosec_uid_to_ind = new Dictionary<int, int>();
            foreach (CSOptiElement cs_opti in elems)
            {
                cs_opti.update(model, crosecs, crosec_uid_to_ind);
            }
            // After all sections are written, the section lists are refreshed and the finite
            // element model is rebuilt from them. Loads and supports are then added to the rebuilt
            // model using model.lcActivation; this order matters because they attach to the new
            // finite element model.
            model.initMaterialCroSecLists();
            model.buildFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);
        }

        public IEnumerable<string> getElementSubSelectionIndex(feb.VectConstCSOptiElem febCSOptiElements)
        {
            List<string> outInds = new List<string>();

            foreach (feb.CSOptiElement cs in febCSOptiElements)
            {
                // Native elements whose uid is not in the map are skipped. Each wrapper that is
                // found contributes strings such as "5" for a whole element or "5/2" for face 2 of
                // element 5.
                if (febToOptiElement_.TryGetValue(cs.Uid(), out CSOptiElement optiElement))
                {
                    outInds.AddRange(optiElement.getElementSubSelectionIndex(cs).Select(i => i.ToString()));
                }
            }

            return outInds;
        }
    }
}
