/*
 * Stands in for a membrane element that has no computed state: nodes stay at their model
 * positions, and every result is zero or empty.
 */
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
    public class StateElement2DNone : IStateElement2D
    {
        private readonly Model _model;
        private readonly ModelMembrane _membrane;

        public StateElement2DNone(Model model, ModelMembrane membrane)
        {
            _model = model;
            _membrane = membrane;
        }

        public int numberOfResults()
        {
            return 0;
        }

        public IEnumerable<IStateNode> nodeStates()
        {
            // One StateNodeNone per mesh vertex, mapped through node_inds, so displaced positions
            // equal the model node positions.
            for (var i = 0; i < _membrane.mesh.Vertices.Count; i++)
                yield return new StateNodeNone(_model.nodes[_membrane.node_inds[i]]);
        }


        public IEnumerable<Force2D> LocalStressResultants()
        {
            return new Force2D[]{};
        }

        public IEnumerable<Force2D> PrincipalStressResultants()
        {
            return new Force2D[]{};
        }

        public IEnumerable<double> GetResults(StateElement2DResultsPosition stateElement2DResultsPosition, int loadCaseInd)
        {
            // Yields one 0.0 per mesh vertex, whatever position or load case is asked.
            for (var i = 0; i < _membrane.mesh.Vertices.Count; i++)
                yield return 0.0;
        }

        /// <summary>
        /// Gets min/max result per element face
        /// </summary>
        /// <param name="stateElement2DResultsPosition"></param>
        public IEnumerable<double> GetResultsMinMax(StateElement2DResultsPosition stateElement2DResultsPosition)
        {
            for (var i = 0; i < _membrane.mesh.Vertices.Count; i++)
                yield return 0.0;
        }

        /// <summary>
        /// Gets min/max result per element face, including all load cases
        /// </summary>
        /// <param name="stateElement2DResultsPosition"></param>
        public IEnumerable<IEnumerable<double>> GetResultsMinMaxAll(StateElement2DResultsPosition stateElement2DResultsPosition)
        {
            // The same list instance is yielded for every vertex, so changing it through one
            // vertex changes it for all.
            var resList = new List<double> { 0.0 };
            for (var i = 0; i < _membrane.mesh.Vertices.Count; i++)
                yield return resList;
        }
    }
}
