using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;

namespace Quadaria.Results
{
    /// <summary>
    /// Solver for computing nodal displacements.
    /// </summary>
    public static class NodeDisplacements
    {
        /// <summary>
        /// Returns the node displacements resulting from the requested result selection
        /// for each selector within the selection.
        /// </summary>
        /// <param name="model">The analysed structural model</param>
        /// <param name="resultSelection">A result selection is a query composed of different result selectors:
        /// FORCES(0 - 15 - 0 - 15)
        /// or
        /// FORCES(0 - 15 - 0 - 15) AND DISPLACEMENTS(0 - 10 - 0 - 10)</param>
        /// <param name="nodeIndexes">Optional index input for querying specific nodes</param>
        /// <param name="trans">The node translations</param>
        /// <param name="rotat">The node rotations</param>
        /// <param name="governingLoadCases">Load case governing results</param>
        /// <param name="governingLoadCaseInds">Indexes of load cases governing results</param>
        /// <param name="positions">The node coordinates</param>
        public static void solve(Model model, string resultSelection, List<int> nodeIndexes,
            out List<List<Vector3>> trans, out List<List<Vector3>> rotat, 
            out List<List<LoadCase>> governingLoadCases, out List<List<int>> governingLoadCaseInds,
            out List<Point3> positions)
        {
            model.check_results_availability();

            IStateNodeSelector selector = StateSelectorFactory.Instance().Selectors(resultSelection, model).StateNodeSelector;

            if (selector is StateNodeSelectorNone)
                throw new Exception($"Could not select result '{resultSelection}'.");

            trans = new List<List<Vector3>>();
            rotat = new List<List<Vector3>>();
            governingLoadCases = new List<List<LoadCase>>();
            governingLoadCaseInds = new List<List<int>>();

            // An empty index list means every node of the model; indexes are used as given, so
            // duplicates yield repeated rows and an out-of-range index throws.
            var nodes = nodeIndexes.Count!=0 ? nodeIndexes.Select(ind => model.nodes[ind]) : model.nodes;
            positions = nodes.Select(node => node.pos).ToList();
            // Splitting yields one selector per min or max component, so every inner list below
            // has one entry per split selector, in this order.
            var splitSelector = selector.splitToMinMaxSelector();

            foreach (var node in nodes)
            {
                var transNode = new List<Vector3>();
                var rotatNode = new List<Vector3>();
                var governingLoadCase = new List<LoadCase>();
                var governingLoadCaseInd = new List<int>();

                foreach (var iSelector in splitSelector)
                {
                    // The load case returned is the one governing this node for this selector;
                    // translation and rotation both come from that same state.
                    var eval = iSelector.GetState(model, node, out var  iLoadCase, out var iLoadCaseId);
                    transNode.Add(eval.GetTranslation(out _));
                    rotatNode.Add(eval.GetRotation(out _));
                    governingLoadCase.Add(iLoadCase);
                    governingLoadCaseInd.Add(iLoadCaseId);
                }

                // Outer lists follow the node order of positions, so row k of every output belongs
                // to positions[k].
                trans.Add(transNode);
                rotat.Add(rotatNode);
                governingLoadCases.Add(governingLoadCase);
                governingLoadCaseInds.Add(governingLoadCaseInd);
            }
        }
    }
}
