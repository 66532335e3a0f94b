/*
 * Contract that turns section polylines and the faces each segment crosses into result lists keyed
 * by result kind.
 */
using Quadaria.Geometry;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public interface IResultsRetriever
    {
        public IDictionary<ShellSecResult, List<List<List<double>>>> GetResults(IList<PolyLine3> polylines, IList<IList<int>> crossedPolylineFacInds);
    }
}
