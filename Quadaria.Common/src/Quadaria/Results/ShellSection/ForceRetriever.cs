/*
 * Computes section forces along polylines cut through a shell mesh, one state per polyline
 * segment. GetResults fetches element resultants once per load case used by any selector. For each
 * segment it takes the crossed face and measures the angle from the face's local x axis to the
 * segment tangent. Every load case's membrane forces, moments and shears are rotated into that
 * tangent/normal frame. Each selector then reduces the load cases component by component, and the
 * states are split into eight lists shaped [polyline][segment][selector].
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
    /// <summary>
    /// Section forces in the segment frame: N membrane forces, M moments and V shears. tt and t lie
    /// along the tangent, nn and n across it, and tn is the mixed term.
    /// </summary>
    public struct ForceState
    {
        public double Ntt;
        public double Nnn;
        public double Ntn;
        public double Mtt;
        public double Mnn;
        public double Mtn;
        public double Vt;
        public double Vn;
        public ForceState(double ntt, double nnn, double ntn, double mtt, double mnn, double mtn, double vt, double vn)
        {
            Ntt = ntt;
            Nnn = nnn;
            Ntn = ntn;
            Mtt = mtt;
            Mnn = mnn;
            Mtn = mtn;
            Vt = vt;
            Vn = vn;
        }
    }
    public class ForceRetriever : IResultsRetriever
    {
        public ForceRetriever(ForcesInfo infos)
        {
            this.Infos = infos;
        }
        public ForcesInfo Infos { get; }
        public IDictionary<ShellSecResult, List<List<List<double>>>> GetResults(IList<PolyLine3> polylines, IList<IList<int>> crossedPolylineFacInds)
        {
            // Before calculation of states, check for validity of input.
            ResultsRetrieverUtils.validateInput(polylines, crossedPolylineFacInds, Infos);

            // Factors converting one unit of line load and line moment into the configured output
            // units; shears also use the force factor.
            var conversionFakForce = UnitsConversionFactory.Conv().LineLoad().toUnit(1);
            var conversionFakMoment = UnitsConversionFactory.Conv().LineMoment().toUnit(1);
            // Per-load-case cache, filled once so selectors that share a load case do not reread
            // the mesh.
            Dictionary<int, VectSurface3DResultants> lcInd2Force = new();
            // Collect force data needed
            foreach (var selector in Infos.StateSelectors)
            {
                foreach (int ind in selector.FebLoadCaseSelectionIndexes)
                {
                    if (!lcInd2Force.ContainsKey(ind))
                        lcInd2Force[ind] = Infos.MeshGroup.elementResultants(Infos.Model.febmodel, ind, 1);
                }
            }

            var allStates = new List<IList<IList<ForceState>>>();
            for (int i = 0; i < polylines.Count; i++)
            {
                PolyLine3 poly = polylines[i];
                IList<int> cutFaceIndexes = crossedPolylineFacInds[i];

                var polyStates = new List<IList<ForceState>>();
                for (int j = 0; j < poly.SegmentCount; j++)
                {
                    // Forces are taken per segment, not per point: segment j uses only face j.
                    int faceInd = cutFaceIndexes[j];
                    Vector3 secantDir = poly.Tangent(j, Infos.Tolerance);
                    // cos and sin describe the turn from the face's local x axis to the segment
                    // direction, and they feed every rotation in SelectForceState.
                    ResultsRetrieverUtils.GetIntersectionOrientation(faceInd, secantDir, Infos, out double cos, out double sin);

                    // Calculate results
                    var selListState = new List<ForceState>();
                    foreach (var selector in Infos.StateSelectors)
                    {
                        var compState = SelectForceState(faceInd, conversionFakForce, conversionFakMoment,
                            cos, sin, selector, lcInd2Force);
                        selListState.Add(compState);
                    }

                    polyStates.Add(selListState);
                }

                allStates.Add(polyStates);
            }

            // Rearrange results
            return new Dictionary<ShellSecResult, List<List<List<double>>>>()
            {
                { ShellSecResult.N_tt, RetrievePropertiesFromStates(allStates, lc => lc.Ntt) },
                { ShellSecResult.N_nn, RetrievePropertiesFromStates(allStates, lc => lc.Nnn) },
                { ShellSecResult.N_tn, RetrievePropertiesFromStates(allStates, lc => lc.Ntn) },
                { ShellSecResult.M_tt, RetrievePropertiesFromStates(allStates, lc => lc.Mtt) },
                { ShellSecResult.M_nn, RetrievePropertiesFromStates(allStates, lc => lc.Mnn) },
                { ShellSecResult.M_tn, RetrievePropertiesFromStates(allStates, lc => lc.Mtn) },
                { ShellSecResult.V_t, RetrievePropertiesFromStates(allStates, lc => lc.Vt) },
                { ShellSecResult.V_n, RetrievePropertiesFromStates(allStates, lc => lc.Vn) }
            };
        }

        private static List<List<List<double>>> RetrievePropertiesFromStates(
            IEnumerable<IList<IList<ForceState>>> states,
            Func<ForceState, double> func)
        {
            // Projects the nested states into doubles while keeping the
            // [polyline][segment][selector] shape.
            return states.Select(poly => poly.Select(segment => segment.Select(func).ToList()).ToList()).ToList();
        }

        private ForceState SelectForceState(int faceInd, double conversionFakForce, double conversionFakMoment,
            double cos, double sin, IStateSection2DSelector selector, Dictionary<int, VectSurface3DResultants> lcInd2Force)
        {
            List<ForceState> states = new();
            foreach (var ind in selector.FebLoadCaseSelectionIndexes)
            {
                VectSurface3DResultants allRes = lcInd2Force[ind];
                // The x, y and z components of N and M are read as the xx, yy and xy tensor
                // entries in the face's local frame, matching RotateTensor's a11, a22 and a12.
                Vec3d n = allRes[faceInd].N();
                Vec3d m = allRes[faceInd].M();
                Vec3d v = allRes[faceInd].V();
                n.scale(conversionFakForce);
                m.scale(conversionFakMoment);
                v.scale(conversionFakForce);

                ResultsRetrieverUtils.RotateTensor(sin, cos, n.x(), n.y(), n.z(), out double nxx, out double nyy, out double nxy);
                ResultsRetrieverUtils.RotateTensor(sin, cos, m.x(), m.y(), m.z(), out double mxx, out double myy, out double mxy);
                // The shear vector rotates as a plain 2D vector: at 90 degrees (sin 1, cos 0) vt
                // becomes vy and vn becomes -vx.
                double vx = v.x() * cos + v.y() * sin;
                double vy = v.x() * (-sin) + v.y() * cos;

                states.Add(new(nxx, nyy, nxy, mxx, myy, mxy, vx, vy));
            }

            // Selectors act on each component separately, so the returned state can combine
            // components taken from different load cases.
            var state = new ForceState
            {
                Ntt = selector.GetState(states.Select(i => i.Ntt)),
                Nnn = selector.GetState(states.Select(i => i.Nnn)),
                Ntn = selector.GetState(states.Select(i => i.Ntn)),
                Mtt = selector.GetState(states.Select(i => i.Mtt)),
                Mnn = selector.GetState(states.Select(i => i.Mnn)),
                Mtn = selector.GetState(states.Select(i => i.Mtn)),
                Vt = selector.GetState(states.Select(i => i.Vt)),
                Vn = selector.GetState(states.Select(i => i.Vn))
            };

            return state;
        }
    }
}
