/*
 * Holds a shell section's polylines, the faces each one crosses, optional normals and a results
 * dictionary. All four start as empty collections, so callers can add to them at once. HasNormal
 * is true as soon as Normals holds any entry.
 */
using System.Collections.Generic;

using Quadaria.Geometry;

namespace Quadaria.Results.ShellSection
{
    public class ShellSectionState
    {
        public ShellSectionState()
        {
            Polylines = new List<PolyLine3>();
            CrossedFacesIndexes = new List<IList<int>>();
            Normals = new List<IList<Vector3>>();
            Results = new Dictionary<ShellSecResult, List<List<List<double>>>>();
        }

        //unchanged properties from the recipe
        public IList<PolyLine3> Polylines { get; set; }
        public IList<IList<int>> CrossedFacesIndexes { get; set; }
        public IList<IList<Vector3>> Normals { get; set; }

        //properties for transfering results from different components 
        public IDictionary<ShellSecResult, List<List<List<double>>>> Results { get; set; }


        public bool HasNormal()
        {
            return Normals.Count != 0;
        }
    }
}
