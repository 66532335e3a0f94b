using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Results
{
    public static class Reaction
    {
        /// <summary>
        /// This solver returns the support reactions, that result from the requested result selection
        /// for all selectors within the selection, per node. If there are multiple supports per node, a subset can be provided
        /// by providing a list of indexes of nodes. If an empty list of indexes is provided, all supports of the model will be analysed.
        /// </summary>
        /// <param name="model">The analysed structural model</param>
        /// <param name="resultSelection">
        /// A result selection defines a set of result selectors that are applied to this solver in sequential order:
        /// REACTIONFORCES(0 - 15 - 0 - 0) AND REACTIONFORCES(0 - 15 - 0 - 15)
        /// </param>
        /// <param name="nodeIndexes">Optional index input for querying specific node supports</param>
        /// <param name="orientations">The node orientations</param>
        /// <param name="forces">The forces per node</param>
        /// <param name="moments">The moments per node</param>
        /// <param name="governingLoadCases">Load case governing results</param>
        /// <param name="governingLoadCaseInds">Indexes of load cases governing results</param>
        /// <param name="sumForces">Sum of all supports forces</param>
        /// <param name="sumMoments">Sum of all support moments</param>
        public static void solve(Model model, string resultSelection, List<int> nodeIndexes,
            out List<Plane3> orientations, out List<List<Vector3>> forces, out List<List<Vector3>> moments,
            out List<Vector3> sumForces, out List<Vector3> sumMoments,
            out List<List<LoadCase>> governingLoadCases, out List<List<int>> governingLoadCaseInds)
        {
            // Warnings from the logger are not passed back by this overload; nodes without
            // supports are silently dropped from the lists.
            var msg = new MessageLogger();
            solve(model, resultSelection, nodeIndexes, out IEnumerable<Vector3> sumF,
                out IEnumerable<Vector3> sumM, out IEnumerable<NodeReaction> reactionsPerNode, msg);

            sumForces = sumF.ToList();
            sumMoments = sumM.ToList();

            // reactionsPerNode is a list built by the other overload, so repeated enumeration here
            // does not recompute results.
            orientations = reactionsPerNode.Select(i => i.Orientation).ToList();
            int count = reactionsPerNode.Count();
            forces = new List<List<Vector3>>(count);
            moments = new List<List<Vector3>>(count);
            governingLoadCases = new List<List<LoadCase>>(count);
            governingLoadCaseInds = new List<List<int>>(count);

            foreach (var r in reactionsPerNode)
            {
                forces.Add(r.Forces.ToList());
                moments.Add(r.Moments.ToList());
                governingLoadCases.Add(r.GoverningLoadCases.ToList());
                governingLoadCaseInds.Add(r.GoverningLoadCaseInds.ToList());
            }
        }

        /// <summary>
        /// This solver returns the support reactions, that results from the requested result selection
        /// for all selectors within a selection, per node. If there are multiple supports per node, a subset can be provided
        /// by providing a list of indexes of nodes. If an empty list of indexes is provided, all supports of the model will be analysed.
        /// </summary>
        /// <param name="model">The analysed structural model</param>
        /// <param name="resultSelection">
        /// A result selection defines a set of result selectors that are applied to this solver in sequential order:
        /// REACTIONFORCES(0 - 15 - 0 - 0) AND REACTIONFORCES(0 - 15 - 0 - 15)
        /// </param>
        /// <param name="nodeIndexes">Optional index input for querying specific node supports</param>
        /// <param name="sumForces">Sum of all support forces for a given result selector</param>
        /// <param name="sumMoments">Sum of all support moments for a given result selector</param>
        /// <param name="reactionsPerNode">Collection of results per support, consisting of the node index, node orientation, reaction force and moment</param>
        /// <param name="logger">Optional logger</param>
        public static void solve(Model model, string resultSelection, IEnumerable<int> nodeIndexes,
            out IEnumerable<Vector3> sumForces, out IEnumerable<Vector3> sumMoments,
            out IEnumerable<NodeReaction> reactionsPerNode, MessageLogger logger)
        {
            model.check_results_availability();

            // If none or an empty set of nodeIndexes are provided
            // return indices of supports through an integer list
            var supports = nodeIndexes is null || !nodeIndexes.Any()
                ? model.supports.Select(s => s.node_ind).Distinct().ToList()
                : nodeIndexes;

            StateSelectorSet selectorSet = StateSelectorFactory.Instance().Selectors(resultSelection, model);

            if (selectorSet.StateSupport0DSelector is StateSupport0DSelectorNone)
                throw new Exception($"Could not select result '{resultSelection}'.");

            var splitSelector = selectorSet.StateSupport0DSelector.splitToMinMaxSelector();
            // One zero vector per split selector, so sumF[i] accumulates the totals for selector i
            // across all nodes.
            var sumF = splitSelector.Select(i => new Vector3()).ToList();
            sumForces = sumF;
            // Vector3 is copied into the new list, so sumM starts as independent zeros rather than
            // sharing sumF's entries.
            var sumM = new List<Vector3>(sumF);
            sumMoments = sumM;
            var reactsPerNode = new List<NodeReaction>(supports.Count());
            reactionsPerNode = reactsPerNode;
            foreach (var nodeIndex in supports)
            {
                var supportsAtNode = model.supports.Where(s => s.node_ind == nodeIndex).ToList();

                // A requested node without supports is skipped with a warning, so the result can
                // have fewer entries than the requested indexes.
                if (supportsAtNode.Count == 0)
                {
                    logger.Add($"No supports found at node {nodeIndex}", ErrorLevel.Warning);
                    continue;
                }
                
                var force = new List<Vector3>(splitSelector.Count);
                var moment = new List<Vector3>(splitSelector.Count);
                var cases = new List<LoadCase>(splitSelector.Count);
                var caseInds = new List<int>(splitSelector.Count);
                for (int i = 0; i < splitSelector.Count; i++)
                {
                    // Local forces and moments of supports at the same node are simply added,
                    // which assumes they share one local frame; the orientation below is taken
                    // from the first support.
                    var f = new Vector3();
                    var m = new Vector3();

                    LoadCase loadCase = null;
                    int loadCaseId = -1;
                    foreach (Support support in supportsAtNode)
                    {
                        var state = splitSelector[i].GetState(support, model, out var iLoadCase, out var iLoadCaseId);
                        f += state.GetLocalForce(out _);
                        m += state.GetLocalMoment(out _);
                        // Totals use global components so that supports with differing
                        // orientations can be summed meaningfully.
                        sumF[i] += state.GetGlobalForce(out _);
                        sumM[i] += state.GetGlobalMoment(out _);
                        // With several supports at a node, the load case reported is the one from
                        // the first support only.
                        if (loadCase is null)
                        {
                            loadCase = iLoadCase;
                            loadCaseId = iLoadCaseId;
                        }
                    }

                    force.Add(f);
                    moment.Add(m);
                    cases.Add(loadCase);
                    caseInds.Add(loadCaseId);
                }

                var firstSupport = supportsAtNode.FirstOrDefault();
                Plane3 orientation;
                // firstSupport is never null here because empty nodes were skipped above; the fallback
                // uses global X and Y axes.
                if (firstSupport != null)
                    orientation = new Plane3(model.nodes[firstSupport.node_ind].pos, firstSupport.plane().XAxis,
                        firstSupport.plane().YAxis);
                else
                    orientation = new Plane3(model.nodes[nodeIndex].pos, new Vector3(1, 0, 0), new Vector3(0, 1, 0));

                reactsPerNode.Add(new NodeReaction(nodeIndex, orientation, force, moment, cases, caseInds));
            }
        }

        /// <summary>
        /// The struct NodeReaction contains the results returned by solver <see cref="Reaction"/>.
        /// </summary>
        public struct NodeReaction
        {
            public int NodeIndex { get; }
            public Plane3 Orientation { get; }
            public List<Vector3> Forces { get; }
            public List<Vector3> Moments { get; }
            public List<LoadCase> GoverningLoadCases { get; }
            public List<int> GoverningLoadCaseInds { get; }

            /// <see cref="Reaction"/>
            public NodeReaction(
                int nodeIndex, Plane3 orientation,
                List<Vector3> forces, List<Vector3> moments,
                List<LoadCase> governingLoadCases, List<int> governingLoadCaseInds)
            {
                NodeIndex = nodeIndex;
                Orientation = orientation;
                // Null lists are replaced by empty ones so callers can enumerate without null
                // checks.
                Forces = forces ?? new List<Vector3>();
                Moments = moments ?? new List<Vector3>();
                GoverningLoadCases = governingLoadCases ?? new List<LoadCase>();
                GoverningLoadCaseInds = governingLoadCaseInds ?? new List<int>();
            }
        }
    }
}
