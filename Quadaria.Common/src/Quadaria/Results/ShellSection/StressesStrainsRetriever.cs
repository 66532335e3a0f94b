/*
 * Reads shell stresses and strains at the faces that section polylines cross and turns them into
 * per-segment values along each segment's own axes. GetResults first fetches the stress-strain
 * data once for each distinct load-case index used by any selector. For each segment it then takes
 * the crossed face and, for each selector, rotates that face's tensors into the segment direction
 * for every load case the selector names. The selector reduces those to one state, and the states
 * are finally split into six component lists shaped polyline, segment, selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;

namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// Class <c>StressesStrainsRetriever</c> acts as a retriever
    /// of the stresses-strains tensors at the crossing points
    /// of a <c>PolyLine3</c> and a surface <c>ModelMembrane</c> element.
    /// </summary>
    public class StressesStrainsRetriever : IResultsRetriever
    {
        public StressesStrainsRetriever(StressesStrainsInfo infos)
        {
            Infos = infos;
        }

        public StressesStrainsInfo Infos { get; set; }

        public IDictionary<ShellSecResult, List<List<List<double>>>>
            GetResults(IList<PolyLine3> polylines, IList<IList<int>> crossedPolylineFacInds)
        {
            ResultsRetrieverUtils.validateInput(polylines, crossedPolylineFacInds, Infos);

            // Each factor is the unit conversion of the value 1, so multiplying a raw value by it
            // converts that value; both are computed once per call.
            double epsilonConversionFak =
                Utilities.UnitsConversionFactory.Conv().mystrain().toUnit(1);
            double sigmaConversionFak =
                Utilities.UnitsConversionFactory.Conv().MaterialStress().toUnit(1);

            // Cache keyed by load-case index. The lookups in SelectStressStrainState need it to
            // hold every index of every selector in Infos.StateSelectors, and this loop fills it
            // before any segment is processed.
            var loadCaseNumber2FebStress = new Dictionary<int, feb.VectSurface3DSigEps>();

            foreach (IStateSection2DSelector selector in Infos.StateSelectors)
            {
                foreach (int febLC in selector.FebLoadCaseSelectionIndexes)
                {
                    if (!loadCaseNumber2FebStress.ContainsKey(febLC))
                    {
                        loadCaseNumber2FebStress[febLC] =
                            Infos.MeshGroup.elementSigEps(Infos.Model.febmodel,
                            Infos.ZRel, febLC, 1, Infos.LayerInd);
                    }
                }
            }

            //results contains results for all polylines for the selected lc
            var results = new List<IList<IList<StressStrainState>>>();

            // The k-th face-index list belongs to the k-th polyline, and its i-th entry is the
            // single face used for segment i, so each list needs at least SegmentCount entries.
            for (int k = 0; k < polylines.Count; k++)
            {
                PolyLine3 polyline = polylines[k];
                IList<int> crossedFacInds = crossedPolylineFacInds[k];

                //stateList contains results for the selected lc
                var stateList = new List<IList<StressStrainState>>(polyline.SegmentCount);

                //foreach segment in x direction the results from intersection points
                //of this segment need to be transformed into a xy coordinate system
                for (int i = 0; i < polyline.SegmentCount; i++)
                {
                    //results for one segment
                    int faceInd = crossedFacInds[i];
                    Vector3 tangent = polyline.Tangent(i, Infos.Tolerance);
                    // The cos and sin between the face and the segment tangent are computed once
                    // per segment and reused for every selector.
                    ResultsRetrieverUtils.GetIntersectionOrientation(faceInd, tangent, Infos, out double cos, out double sin);

                    var resultsIState = new List<StressStrainState>();

                    foreach (IStateSection2DSelector selector in Infos.StateSelectors)
                    {
                        resultsIState.Add(SelectStressStrainState(faceInd, sigmaConversionFak,
                            epsilonConversionFak, cos, sin, selector, loadCaseNumber2FebStress));
                    }

                    stateList.Add(resultsIState);
                }

                results.Add(stateList);
            }

            // Each entry keeps the nesting of results. For example, two polylines with three and
            // one segments and two selectors give, per key, an outer list holding 3 and 1 segment
            // lists, each with 2 values.
            var retval = new Dictionary<ShellSecResult, List<List<List<double>>>>
            {
                { ShellSecResult.Sig_tt, RetrievePropertiesFromStates(results, lc => lc.Sigtt) },
                { ShellSecResult.Sig_nn, RetrievePropertiesFromStates(results, lc => lc.Signn) },
                { ShellSecResult.Sig_tn, RetrievePropertiesFromStates(results, lc => lc.Sigtn) },
                { ShellSecResult.Eps_tt, RetrievePropertiesFromStates(results, lc => lc.Epstt) },
                { ShellSecResult.Eps_nn, RetrievePropertiesFromStates(results, lc => lc.Epsnn) },
                { ShellSecResult.Eps_tn, RetrievePropertiesFromStates(results, lc => lc.Epstn) }
            };

            return retval;
        }

        /// <summary>
        /// Creates a List with Polylines containing a List of Segments containing a list of results
        /// </summary>
        private static List<List<List<double>>>
            RetrievePropertiesFromStates(IEnumerable<IList<IList<StressStrainState>>> states,
                Func<StressStrainState, double> func)
        {
            return states.Select(poly => poly
                .Select(segment => segment.Select(func).ToList()).ToList()).ToList();
        }

        /// <summary>
        /// Transforms one stress/strain tensor on one segment from a list of 
        /// crossing points into one stress/strain tensor for the whole segment.
        /// </summary>
        private StressStrainState SelectStressStrainState(int faceInd,
            double sigmaConversionFak,
            double epsilonConversionFak,
            double cos, double sin, IStateSection2DSelector selector,
            Dictionary<int, feb.VectSurface3DSigEps> lcInd2StressStrain)
        {
            // One rotated state for each load case of the selector, in the order of
            // FebLoadCaseSelectionIndexes.
            var resultsLc = new List<StressStrainState>();

            foreach (int febLc in selector.FebLoadCaseSelectionIndexes)
            {
                feb.VectSurface3DSigEps feStressStrain = lcInd2StressStrain[febLc];
                feb.Vec3d sigma = feStressStrain[faceInd].sig();
                feb.Vec3d eps = feStressStrain[faceInd].eps();

                // Values are brought to output units before they are rotated.
                sigma.scale(sigmaConversionFak);
                eps.scale(epsilonConversionFak);

                //rotate for length of the segment
                ResultsRetrieverUtils.RotateTensor(
                    sin, cos, sigma.x(), sigma.y(),
                    sigma.z(), out double rotSigTT, out double rotSigNN, out double rotSigTN);
                ResultsRetrieverUtils.RotateTensor(
                    sin, cos, eps.x(), eps.y(), eps.z(),
                    out double rotEpsTT, out double rotEpsNN, out double rotEpsTN);

                resultsLc.Add(new StressStrainState(rotSigTT, rotSigNN, rotSigTN,
                    rotEpsTT, rotEpsNN, rotEpsTN));
            }

            // The selector reduces each component on its own, so the six values of the returned
            // state may come from different load cases. For example, if one load case gives Sigtt
            // 4 and Signn 1 and another gives 2 and 3, a selector taking the largest returns Sigtt
            // 4 with Signn 3.
            return new StressStrainState
            {
                Epsnn = selector.GetState(resultsLc.Select(i => i.Epsnn)),
                Epstt = selector.GetState(resultsLc.Select(i => i.Epstt)),
                Epstn = selector.GetState(resultsLc.Select(i => i.Epstn)),
                Signn = selector.GetState(resultsLc.Select(i => i.Signn)),
                Sigtt = selector.GetState(resultsLc.Select(i => i.Sigtt)),
                Sigtn = selector.GetState(resultsLc.Select(i => i.Sigtn))
            };
        }
    }
}
