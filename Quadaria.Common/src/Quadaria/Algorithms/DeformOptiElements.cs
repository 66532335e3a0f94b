/*
 * Builds and drives the deformation optimization wrappers for grouped beams and shells, using the
 * same set layout as the cross-section version. build creates one wrapper per group-derived set
 * and one per element for individually selected sets. Each wrapper registers its native uids in a
 * shared map. update writes the chosen sections into a copy of the element list and refreshes the
 * section lists without rebuilding the finite element model. getElementSubSelectionIndex resolves
 * native elements to selection strings through the map.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class DeformOptiElements
    {
        public IReadOnlyList<DeformOptiElement> elems { get { return elems_; } }
        private readonly List<DeformOptiElement> elems_ = new List<DeformOptiElement>();
        
       
        /// <summary>
        /// Filled by the wrapper constructors under each native optimizer uid they create, and read
        /// by getElementSubSelectionIndex.
        /// </summary>
        private readonly Dictionary<long, DeformOptiElement> febToOptiElement_ = new Dictionary<long, DeformOptiElement>();

        public void build(feb.Model febmodel, ElementsGroupedByClass elem_grps, CroSecFamilies cs_families)
        {
            // setup optimization elements beams
            for (int i = 0; i < elem_grps.Elem1DSets.Count; ++i)
            {
                List<ModelElementStraightLine> elem1DGroup = elem_grps.Elem1DSets[i];

                // The family comes from the set's first element; a family unknown to cs_families
                // leaves the set without a wrapper.
                string crosecFamilyID = elem1DGroup[0].crosec.familyID;

                if (cs_families.BeamCrosecFamilies.TryGetValue(crosecFamilyID, out feb.Beam3D_CSFamily familyCroSecs))
                {
                    // Indexes below NumberOfElem1DGrps are sets from named groups and get one
                    // shared wrapper; later sets hold single elements from the individual ids.
                    if (i < elem_grps.NumberOfElem1DGrps)
                    {
                        // create only one optimization for whole group
                        DeformOptiBeam cs_DeformOpti = new DeformOptiBeam(febmodel, elem1DGroup, familyCroSecs, febToOptiElement_);
                        elems_.Add(cs_DeformOpti);
                    }
                    else
                    {
                        // if beams are optimized individually then for each beam in group create own optimization
                        foreach (ModelElementStraightLine strLine in elem1DGroup)
                        {
                            List<ModelElementStraightLine> indGroup = new List<ModelElementStraightLine>(1);
                            indGroup.Add(strLine);
                            DeformOptiBeam cs_opti = new DeformOptiBeam(febmodel, indGroup, familyCroSecs, febToOptiElement_);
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
                    // Group-derived shell sets use one native optimizer (asGroup true); the other
                    // sets get one per triangle.
                    if (j < elem_grps.NumberOfElem2DGrps)
                    {
                        //create only one optimization for whole group
                        DeformOptiShell cs_opti = new DeformOptiShell(febmodel, elem2DGroup, true, familyCroSecs, febToOptiElement_);
                        elems_.Add(cs_opti);
                    }
                    else
                    {
                        //if shells are optimized individually then for each shell in group create own optimization
                        foreach (ModelMembrane mmbrn in elem2DGroup) 
                        {
                            List<ModelMembrane> indGroup = new List<ModelMembrane>(1);
                            indGroup.Add(mmbrn);
                            DeformOptiShell cs_opti = new DeformOptiShell(febmodel, indGroup, false, familyCroSecs, febToOptiElement_);
                            elems_.Add(cs_opti);
                        }
                    }                    
                }
            }
        }

        public void update(Model model, IReadOnlyList<CroSec> crosecs)
        {
            // Copies the list so entries replaced by the wrappers do not change the list the model
            // held before.
            model.elems = new List<ModelElement>(model.elems);           
            foreach (DeformOptiElement cs_opti in elems)
            {
                cs_opti.update(model, crosecs);
            }
            // Unlike the cross-section version, only the section lists are refreshed here; the
            // finite element model is not rebuilt and loads and supports are not added again.
            model.initMaterialCroSecLists();
        }

        public IEnumerable<string> getElementSubSelectionIndex(feb.VectConstCSOptiElem febCSOptiElements)
        {
            List<string> outInds = new List<string>();

            foreach (feb.CSOptiElement cs in febCSOptiElements)
            {
                // Unknown uids are skipped; each wrapper that is found adds strings such as "5" or
                // "5/2".
                if (febToOptiElement_.TryGetValue(cs.Uid(), out DeformOptiElement optiElement))
                {
                    outInds.AddRange(optiElement.getElementSubSelectionIndex(cs).Select(i => i.ToString()));
                }
            }

            return outInds;
        }
    }
}
