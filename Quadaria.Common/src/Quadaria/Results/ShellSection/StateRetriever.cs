/*
 * Builds a shell section state by first finding the section geometry and then computing results on
 * it; the results need the polylines and faces found in the first step.
 */
using Quadaria.Geometry;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class StateRetriever
    {
        public IResultsRetriever ResultsRetriever { get; set; }
        public IIntersectionRetriever IntersectionRetriever { get; set; }
        public ShellSectionState ComputeState()
        {
            ShellSectionState state = new();
            IList<PolyLine3> allpolys = null;
            IList<IList<int>> allFaces = null;
            IList<IList<Vector3>> allNormals = null;

            // Without an intersection retriever the lists stay null, and validateInput in the
            // result retrievers here rejects them with an exception.
            IntersectionRetriever?.FindSection(out allpolys, out allFaces,out allNormals);

            state.Polylines = allpolys;
            state.CrossedFacesIndexes = allFaces;
            state.Normals = allNormals;

            state.Results = ResultsRetriever?.GetResults(allpolys, allFaces);

            return state;
        }
    }
}
