/*
 * Computes displacement results at every vertex of section polylines cut through a shell mesh.
 * GetResults first fetches nodal displacement vectors once per load case used by any selector. For
 * each polyline point it then finds barycentric coordinates on a crossed face and weights each
 * load case's vertex displacements with them. Every selector reduces those load cases to one
 * vector. The vectors are finally split into X, Y, Z and length lists shaped
 * [polyline][point][selector].
 */
using feb;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.Results.ShellSection
{
    public class DisplacementRetriever : IResultsRetriever
    {
        public DisplacementRetriever(DisplacementsInfo infos)
        {
            this.Infos = infos;
        }
        public DisplacementsInfo Infos { get; }

        public IDictionary<ShellSecResult, List<List<List<double>>>> GetResults(IList<PolyLine3> polylines, IList<IList<int>> crossedPolylineFacInds)
        {
            ResultsRetrieverUtils.validateInput(polylines, crossedPolylineFacInds, Infos);

            // Factor converting one metre into the configured output length unit; every
            // interpolated displacement is multiplied by it.
            var conversionFak = UnitsConversionFactory.Conv().m().toUnit(1);

            // Cache keyed by load case index, so a load case shared by several selectors is read
            // from the mesh only once.
            Dictionary<int, VectVec3d> lcInd2DispResultants = new();
            // Collect displacement data needed
            foreach (var selector in Infos.StateSelectors)
            {
                foreach (var ind in selector.FebLoadCaseSelectionIndexes)
                {
                    if (!lcInd2DispResultants.ContainsKey(ind))
                        lcInd2DispResultants[ind] = Infos.MeshGroup.nodalVectorResult(Infos.Model.febmodel, SurfaceResultTag.disp, ind, 1);
                }
            }

            var allStates = new List<IList<IList<Vector3>>>();

            for (int i = 0; i < polylines.Count; i++)
            {
                PolyLine3 poly = polylines[i];
                IList<int> cutFaceIndexes = crossedPolylineFacInds[i];

                var polyStates = new List<IList<Vector3>>();
                for (int j = 0; j < poly.PointCount; j++)
                {
                    var globalAbutmentPoint = new Vector3(poly[j]);
                    // Point j closes segment j-1, so it takes that segment's face; point 0 has no
                    // preceding segment and uses segment 0's face. For face indexes [7, 9] on a
                    // 3-point polyline, the points get faces 7, 7 and 9. validateInput guarantees
                    // one face per segment, which keeps j-1 in range.
                    var faceInd = j == 0 ? cutFaceIndexes[0] : cutFaceIndexes[j - 1];
                    var barPoint = ToSynoRo.Convert(Infos.MeshGroup.elems()[faceInd].face().global2barycentric(ToFeb.ConvertToFebVec3d(globalAbutmentPoint)));

                    // Calculate results
                    var selListState = new List<Vector3>();
                    foreach (var selector in Infos.StateSelectors)
                    {

                        var compState = SelectDispState(faceInd, barPoint, conversionFak, selector, lcInd2DispResultants);
                        selListState.Add(compState);
                    }

                    polyStates.Add(selListState);
                }

                allStates.Add(polyStates);
            }

            // Rearrange results
            return new Dictionary<ShellSecResult, List<List<List<double>>>>()
            {
                { ShellSecResult.X, RetrievePropertiesFromStates(allStates, lc => lc.X) },
                { ShellSecResult.Y, RetrievePropertiesFromStates(allStates, lc => lc.Y) },
                { ShellSecResult.Z, RetrievePropertiesFromStates(allStates, lc => lc.Z) },
                { ShellSecResult.DispLen, RetrievePropertiesFromStates(allStates, lc => lc.Length) },
            };
        }

        private static List<List<List<double>>> RetrievePropertiesFromStates(
            IEnumerable<IList<IList<Vector3>>> states,
            Func<Vector3, double> func)
        {
            // Projects the nested vectors into doubles while keeping the
            // [polyline][point][selector] shape.
            return states.Select(poly => poly.Select(segment => segment.Select(func).ToList()).ToList()).ToList();
        }
        private Vector3 SelectDispState(int faceInd, Vector3 baryCoordinates,
            double dispConversionFak, IStateSection2DSelector selector, Dictionary<int, VectVec3d> lcInd2DispStates)
        {
            // Calculate displacements
            List<Vector3> dispStates = new();
            foreach (var ind in selector.FebLoadCaseSelectionIndexes)
            {
                VectVec3d resVec = lcInd2DispStates[ind];
                Vector3 interpolState = new();
                int count = 0;
                foreach (var vecInd in Infos.MeshGroup.vertexIndexesOfFace(faceInd))
                {
                    // Barycentric weights are paired with the face vertices in the order
                    // vertexIndexesOfFace returns them; count walks through the weights alongside.
                    interpolState += ToSynoRo.Convert(resVec[vecInd]) * baryCoordinates[count++];
                }

                interpolState *= dispConversionFak;

                dispStates.Add(interpolState);
            }

            // Each component is selected on its own, so the result can mix components from
            // different load cases. DispLen is then the length of this combined vector, not a
            // separately selected length.
            Vector3 selVec = new Vector3(selector.GetState(dispStates.Select(c => c.X)),
                                         selector.GetState(dispStates.Select(c => c.Y)),
                                         selector.GetState(dispStates.Select(c => c.Z)));

            return selVec;
        }
    }
}
