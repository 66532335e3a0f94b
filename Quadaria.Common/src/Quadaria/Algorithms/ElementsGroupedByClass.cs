/*
 * Splits the selected model elements into sets of straight-line elements and sets of membranes or
 * shells, visiting each element through the ModelElementVisitor callbacks. Build first makes one
 * set per group id, then one set per individually selected element. It skips any element already
 * placed and leaves inactive ones out of the sets. NumberOfElem1DGrps and NumberOfElem2DGrps mark
 * where the group sets end. The optimization builders use that boundary to decide whether a set is
 * optimized as a whole or element by element.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;

namespace Quadaria.Algorithms
{
    public class ElementsGroupedByClass : ModelElementVisitor
    {
        /// <summary>
        /// Each element placed by Build, once each, in visiting order; inactive elements are listed
        /// here even though the visitors leave them out of the sets.
        /// </summary>
        public List<ModelElement> AllOptiElems = new List<ModelElement>();
        public List<List<ModelMembrane>> Elem2DSets = new List<List<ModelMembrane>>();
        public List<List<ModelElementStraightLine>> Elem1DSets = new List<List<ModelElementStraightLine>>();
        private int _numberOfElem2DGrps;
        private int _numberOfElem1DGrps;

        public ElementsGroupedByClass(Model model) : base(model) { }

        public int NumberOfElem1DGrps { get { return _numberOfElem1DGrps; } }
        public int NumberOfElem2DGrps { get { return _numberOfElem2DGrps; } }

        public void Build(List<string> elemGrpIds, List<string> elemIds) 
        {
            // Tracks element indexes already handled, so an element selected by several ids goes
            // only to the first id that reaches it.
            Dictionary<int, bool> visited = new Dictionary<int, bool>();
            // The visit methods append to the last set of each list, so an open set must exist
            // before visiting starts.
            Elem1DSets.Add(new List<ModelElementStraightLine>());
            Elem2DSets.Add(new List<ModelMembrane>());
            foreach (string elemGrpId in elemGrpIds)
            {
                List<int> elemInds = model.element_selector.Select(elemGrpId);
                // A new set is opened only if the current one has members, so a group whose
                // elements are all skipped reuses the empty set. For example, groups A (beams 3
                // and 4, membrane 7) and B (beams 4 and 5) give 1D sets [3,4] and [5] and the 2D
                // set [7]; beam 4 stays in A.
                if (Elem1DSets[Elem1DSets.Count - 1].Count != 0)
                    Elem1DSets.Add(new List<ModelElementStraightLine>());
                if (Elem2DSets[Elem2DSets.Count - 1].Count != 0)
                    Elem2DSets.Add(new List<ModelMembrane>());
                foreach (int elemInd in elemInds)
					if(!visited.ContainsKey(elemInd))
					{
						visited[elemInd] = true;
						model.elems[elemInd].Accept(this);
						AllOptiElems.Add(model.elems[elemInd]);
					}
            }
            // The last set may be empty after the loop; removing it makes the group count cover
            // only filled sets.
            if (Elem1DSets[Elem1DSets.Count - 1].Count == 0)
                Elem1DSets.RemoveAt(Elem1DSets.Count - 1);
            if (Elem2DSets[Elem2DSets.Count - 1].Count == 0)
                Elem2DSets.RemoveAt(Elem2DSets.Count - 1);
            // The counts are taken before the individual sets are appended, so they mark the index
            // where those sets begin.
            _numberOfElem2DGrps = Elem2DSets.Count;
            _numberOfElem1DGrps = Elem1DSets.Count;
            // Opens fresh sets for the individually selected elements.
            Elem1DSets.Add(new List<ModelElementStraightLine>());
            Elem2DSets.Add(new List<ModelMembrane>());
            foreach (string elemId in elemIds)
            {
                List<int> elemInds = model.element_selector.Select(elemId);
                foreach (int elemInd in elemInds)
                {
                    if (!visited.ContainsKey(elemInd))
                    {
                        visited[elemInd] = true;
                        // Opening a set before each new element gives every individual element a
                        // set of its own. Continuing the example, individual ids selecting beams
                        // 5, 8 and 9 add [8] and [9] after index 1, because beam 5 is already
                        // placed.
                        if (Elem1DSets[Elem1DSets.Count - 1].Count != 0)
                            Elem1DSets.Add(new List<ModelElementStraightLine>());
                        if (Elem2DSets[Elem2DSets.Count - 1].Count != 0)
                            Elem2DSets.Add(new List<ModelMembrane>());
                        model.elems[elemInd].Accept(this);
                        AllOptiElems.Add(model.elems[elemInd]);
                    }
                }
            }
            // Drops the open set if no element was put into it.
            if (Elem1DSets[Elem1DSets.Count - 1].Count == 0)
                Elem1DSets.RemoveAt(Elem1DSets.Count - 1);
            if (Elem2DSets[Elem2DSets.Count - 1].Count == 0)
                Elem2DSets.RemoveAt(Elem2DSets.Count - 1);
        }

        public override void VisitBeam(ModelBeam beam)
        {
            // Beams take the truss path into the 1D sets.
            VisitTruss(beam);
        }

        public override void VisitMembrane(ModelMembrane membrane)
        {
            // Inactive membranes are kept out of every set but are still marked as visited by
            // Build.
            if (membrane.IsActive)
            {
                Elem2DSets[Elem2DSets.Count - 1].Add(membrane);
            }
        }

        public override void VisitShell(ModelShell shell)
        {
            if (shell.IsActive)
            {
                Elem2DSets[Elem2DSets.Count - 1].Add(shell);
            }
        }

        public override void VisitTruss(ModelTruss truss)
        {
            if (truss.IsActive)
            {
                Elem1DSets[Elem1DSets.Count - 1].Add(truss);
            }
        }
    }
}
