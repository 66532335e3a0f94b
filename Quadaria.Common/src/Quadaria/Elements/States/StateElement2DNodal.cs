/*
 * Produces per-vertex results for a 2D membrane element by reading nodal data from the feb model
 * for the load cases held by the base state. nodeStates builds one StateNode per mesh vertex, and
 * each gets that vertex's leading load cases. GetResults returns one scalar per node in one of two
 * ways: a displacement component read straight from the feb node states, or a surface result
 * computed by the feb shell mesh with the stored distribution type. Scalar lists are cached per
 * load case and result position, so repeated requests return the first list. Stress resultants go
 * through NodalStressResultants, which picks among each vertex's leading load cases using the
 * minimize and maximize flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States
{
    public class StateElement2DNodal : StateElement2D
    {
        /// <summary>
        /// Passed unchanged to nodalScalarResult for surface results; the displacement branch of
        /// GetResults does not use it.
        /// </summary>
        protected readonly feb.ValueDistributionType _valueDistTyp;

        public StateElement2DNodal(Model model, IReadOnlyList<Loads.Combination.LoadCase> loadCases, ModelMembrane membrane, feb.ValueDistributionType valueDistTyp, bool minimize, bool maximize) : base(model, loadCases, membrane, minimize, maximize)
        {
            _valueDistTyp = valueDistTyp;
        }

        /// <summary>
        /// Lazy: each enumeration builds fresh StateNode objects, one per mesh vertex. The vertex
        /// index maps through node_inds to the model node and through _leadingLoadCaseInds to that
        /// vertex's load cases. Each StateNode throws if the model has no load cases.
        /// </summary>
        public override IEnumerable<IStateNode> nodeStates()
        {
            return Enumerable.Range(0, _membrane.mesh.Vertices.Count)
                .Select(ind => 
                    new StateNode(
                        _model.nodes[_membrane.node_inds[ind]], 
                        _model, 
                        _leadingLoadCaseInds[ind].Select(i => _loadCases[i]).ToList(), 
                        _minimize, 
                        _maximize
                    )
                );
        }

        /// <summary>
        /// Counts mesh vertices, the same count that nodeStates enumerates.
        /// </summary>
        public override int numberOfResults()
        {
            return _membrane.mesh.Vertices.Count;
        }

        public override IEnumerable<double> GetResults(StateElement2DResultsPosition stateElement2DResultsPosition, int loadCaseInd)
        {
            // this function computes nodal results ...
            var febLoadCaseInd = _febLoadCaseInds[loadCaseInd];
            // find if result was already computed
            if (_resultScalars[loadCaseInd].TryGetValue(stateElement2DResultsPosition, out var resultList))
            {
                return resultList;
            }
            var loadCase = _loadCases[loadCaseInd];

            // The cache key is the whole position, including layer and ZRel. A displacement option
            // asked at two layers is therefore read and stored twice, although this branch never
            // uses the layer.
            if (StateElement2DResults.nodalResults.Contains(stateElement2DResultsPosition.ResultOption))
            {
                // nodal results

                Func<feb.NodeState, double> selector;
                // Trans and Rot give the vector length, e.g. a translation of (3, 4, 0) yields 5;
                // the other cases take one global component.
                switch (stateElement2DResultsPosition.ResultOption)
                {
                    case Element2DResultOption.TransX:
                        selector = i => i.disp_trans_global().x();
                        break;
                    case Element2DResultOption.TransY:
                        selector = i => i.disp_trans_global().y();
                        break;
                    case Element2DResultOption.TransZ:
                        selector = i => i.disp_trans_global().z();
                        break;
                    case Element2DResultOption.Trans:
                        selector = i => new Vector3(i.disp_trans_global().x(), i.disp_trans_global().y(), i.disp_trans_global().z()).Length;
                        break;
                    case Element2DResultOption.RotX:
                        selector = i => i.disp_rotat_global().x();
                        break;
                    case Element2DResultOption.RotY:
                        selector = i => i.disp_rotat_global().y();
                        break;
                    case Element2DResultOption.RotZ:
                        selector = i => i.disp_rotat_global().z();
                        break;
                    case Element2DResultOption.Rot:
                        selector = i => new Vector3(i.disp_rotat_global().x(), i.disp_rotat_global().y(), i.disp_rotat_global().z()).Length;
                        break;
                    default:
                        throw new InvalidEnumArgumentException("Invalid result option: " + stateElement2DResultsPosition.ResultOption);
                }

                // One value per feb node, in fe_node_ind order, read from the feb state at the
                // index lcActivation gives for this load case.
                var resList = _membrane.fe_node_ind
                    .Select(i => _model.febmodel.state(_model.lcActivation.FebLoadCaseInd(loadCase))
                    .nodeState(i)).Select(j => selector(j)).ToList();
                _resultScalars[loadCaseInd][stateElement2DResultsPosition] = resList;
                return resList;
            }
            else if (StateElement2DResults.febSurfaceResultTags.TryGetValue(stateElement2DResultsPosition.ResultOption, out var tag))
            {
                // Surface results come from the feb shell mesh as nodal scalars for the mapped
                // tag, at the requested ZRel and layer of this load case.
                var resList = new List<double>(_membrane.feMesh(_model.febmodel).nodalScalarResult(_model.febmodel, tag, stateElement2DResultsPosition.ZRel, febLoadCaseInd, 1, stateElement2DResultsPosition.LayerInd, _valueDistTyp));
                _resultScalars[loadCaseInd][stateElement2DResultsPosition] = resList;
                return resList;
            }
            else
            {
                // Reached for options found in neither nodalResults nor febSurfaceResultTags, such
                // as None.
                throw new InvalidEnumArgumentException("Invalid result option: " + stateElement2DResultsPosition.ResultOption);
            }
        }

        /// <summary>
        /// The identity form keeps normal forces and moments in local axes.
        /// </summary>
        public override IEnumerable<Force2D> LocalStressResultants() => NodalStressResultants(v => v);

        /// <summary>
        /// princ() turns the normal-force and moment vectors into principal form before selection;
        /// shear is not transformed.
        /// </summary>
        public override IEnumerable<Force2D> PrincipalStressResultants() => NodalStressResultants(v => v.princ());

        /// <summary>
        /// Stress resultants per mesh vertex, chosen among the leading load cases of each vertex
        /// like the elemental ones; normal forces and moments pass through the given form (local
        /// or principal), shear stays in local axes.
        /// </summary>
        private IEnumerable<Force2D> NodalStressResultants(Func<feb.Vec3d, feb.Vec3d> form)
        {
            // Results fetches one nodal vector list per entry of _febLoadCaseInds, so the values
            // in _leadingLoadCaseInds are positions in that list, not feb indices.
            feb.ShellMesh feMesh = _model.febmodel.triMesh(_membrane.fe_id);
            List<feb.VectVec3d> Results(feb.SurfaceResultTag tag) =>
                _febLoadCaseInds.Select(lcInd => feMesh.nodalVectorResult(_model.febmodel, tag, lcInd, 1.0)).ToList();
            var normals = Results(feb.SurfaceResultTag.nRes);
            var shears = Results(feb.SurfaceResultTag.vRes);
            var moments = Results(feb.SurfaceResultTag.mRes);
            // The loop count doubles as the feb mesh node index, so _leadingLoadCaseInds must be
            // ordered like the mesh's nodal results. Being an iterator, the method runs the feb
            // queries only when enumeration starts.
            int nodeInd = 0;
            foreach (IReadOnlyList<int> leadingLCInds in _leadingLoadCaseInds)
            {
                // With a single load case, every vertex uses index 0 regardless of its leading
                // list.
                IReadOnlyList<int> inds = normals.Count == 1 ? new[] { 0 } : leadingLCInds;
                // Each component is selected on its own, so the normal, shear and moment of one
                // Force2D may come from different load cases; the chosen index is discarded.
                var normal = inds.Select(i => form(normals[i][nodeInd]).Convert()).Optimized(_minimize, _maximize, out int _);
                var shear = inds.Select(i => shears[i][nodeInd].Convert()).Optimized(_minimize, _maximize, out int _);
                var moment = inds.Select(i => form(moments[i][nodeInd]).Convert()).Optimized(_minimize, _maximize, out int _);
                yield return new Force2D(normal, moment, shear);
                nodeInd++;
            }
        }
    }
}
