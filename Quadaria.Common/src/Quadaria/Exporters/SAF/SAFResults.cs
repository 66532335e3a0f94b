/*
 * Turns the model's 1D internal forces into SAF member result records, one for each member,
 * section position, result selection and load case state. The constructor takes the result
 * selections and the section spacing from the exporter and fixes the unit factors. Export samples
 * every active straight-line element at parametric positions and queries its state for each
 * selection. ToResultInternalForce1D then converts each set of six forces into an
 * ExcelResultInternalForce1D. Records are gathered in a concurrent bag, and GetResult returns a
 * list copy of them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Results;
using UnitsNet;

namespace Quadaria.Exporters.SAF
{
    public class SAFResults : IExportElements<IExcelModuleObject>
    {
        private const double CsPrecision = 1e-13;
        private SAFExporter exporter;
        private MessageLogger logger;
        private ConcurrentBag<IExcelModuleObject> results1D;
        private ConcurrentBag<IExcelModuleObject> results2D;

        public double MaxSectLength { get; set; } = 1.0;

        protected readonly double to_m;
        protected readonly double to_kN;
        protected readonly double to_kNm;
        /// <summary>
        /// Six cross-section force options, read by position j in Export; position j fills slot j
        /// of each force array, and the records write those slots as N, Vy, Vz, Mx, My, Mz.
        /// </summary>
        private Element1DOption[] options1d = new bool[6] { true, true, true, true, true, true }.ToCrossSectionForces().ToArray();

        public SAFResults(SAFExporter exporter, MessageLogger logger, List<string> resultSelections)
        {
            this.ResultSelections = resultSelections;
            this.exporter = exporter;
            this.logger = logger;
            // The exporter's 1D resolution replaces the 1.0 default, so that default never
            // survives construction.
            this.MaxSectLength = exporter.ResultRes1D;
            this.results1D = new ConcurrentBag<IExcelModuleObject>();
            this.results2D = new ConcurrentBag<IExcelModuleObject>();
            var conversions = UnitsConversionFactory.Conv();
            var unitConversion = conversions.InOutConversion;
            this.to_m = unitConversion["m"].toUnit(1.0);
            this.to_kN = unitConversion["kN"].toUnit(1.0);
            this.to_kNm = unitConversion["kNm"].toUnit(1.0);
        }

        public List<string> ResultSelections { get; private set; }

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            return this.results1D.ToList();
        }

        public void Export()
        {
            Model model = exporter.Model;
            // Without computed displacements no records are produced, and GetResult stays empty.
            if (!model.displacementsReady()) return;

            // divide Element into sub-elements and check the result results
            double maxEleSectLength = MaxSectLength;
            int minElSections = model.dp.beam.elementSectNumber;
            List<Element1DOption> elementOptions = new List<Element1DOption>() { Element1DOption.Nx, Element1DOption.Vy, Element1DOption.Vz, Element1DOption.Mt, Element1DOption.My, Element1DOption.Mz };
            // Sign factors applied by position to the six forces: slots 0 and 5 keep their sign,
            // and slots 1 to 4 are negated.
            double[] caution = new double[] { 1.0, -1.0, -1.0, -1.0, -1.0, 1.0 };
            List<(List<string> selectionIdentifiers, List<LoadCase> loadCases, IStateElement1DSelector selector)> stateSelectors = new List<( List<string> selectionIdentifiers, List<LoadCase> loadCases, IStateElement1DSelector selector)>();
            List<(List<string> selectionIdentifiers, List<LoadCase> loadCases, IStateElement2DSelector selector)> stateSelectors2d = new List<(List<string> selectionIdentifiers, List<LoadCase> loadCases, IStateElement2DSelector selector)>();
            foreach(var selection in this.ResultSelections)
            {
                var selector1d = StateSelectorFactory.GetSelectorElement1D(model, selection);
                var selector2d = StateSelectorFactory.GetSelectorElement2D(model, selection);
                // Index 0 holds the selection itself, with its name and a null load case, and the
                // combination's load cases follow. A state index k from GetResult therefore maps
                // to entry k + 1: k = 0 is the first load case, and k = -1 would give the
                // selection name with a null load case.
                var selectionIdentifiers = new List<string>() { selection };
                selectionIdentifiers.AddRange(selector1d.LoadCaseCombination.LoadCases.Select(i => i.Name));
                var loadCases = new List<LoadCase>() { null };
                loadCases.AddRange(selector1d.LoadCaseCombination.LoadCases);
                stateSelectors.Add((selectionIdentifiers, loadCases, selector1d));
                stateSelectors2d.Add((selectionIdentifiers, loadCases, selector2d));
            }

            // Import statics for all element results            
            foreach (var el in model.elems.OfType<ModelElementStraightLine>())
            {
                if (!el.IsActive) continue;
                // use localCoordinates

                double elementLength = el.elementLength(model);
                var localCoo = new Plane3(el.localCoSys(model.nodes));
                List<double> posParameters = DiscontinuityEnhancedPoint1D.GetParametrizedPositions(model, el, elementOptions, maxEleSectLength, minElSections).ToList();

                foreach (var stateSelectorItem in stateSelectors)
                {
                    // Section numbering restarts at 1 for every selection on every element and
                    // counts positions in the order GetParametrizedPositions returned them.
                    int sectionInd = 1;
                    foreach(var param in posParameters)
                    {
                        IStateElement1D state1d = el.GetState1D(param, model, stateSelectorItem.selector, true, out var _, out var _);

                        // order of all forces results
                        var forces = Enumerable.Range(0, state1d.NumberOfStates).Select(i => new double[6]).ToList();
                        List<int> indices = new List<int>();
                        for (int j = 0; j < 6; j++)
                        {
                            int index = 0;
                            // indices is overwritten for each option, so the mapping from the last
                            // option (j = 5) is the one used below.
                            foreach (var res in state1d.GetResult(this.options1d[j], out indices))
                            {
                                double val = res * caution[j];
                                // Magnitudes below 1e-13 are written as exactly 0.0, so rounding
                                // residue such as -2e-16 is not exported as a tiny signed value.
                                val = Math.Abs(val) < CsPrecision ? 0.0 : val;
                                forces[index++][j] = val;
                            }
                        }

                        var selectionIdentifiers = indices.Select(i => stateSelectorItem.selectionIdentifiers[i + 1]);
                        var loadCases = indices.Select(i => stateSelectorItem.loadCases[i + 1]);

                        // param times elementLength is the distance along the element; for
                        // example, 0.25 on a 4.0-long element gives 1.0, which the record then
                        // converts to meters.
                        this.ToResultInternalForce1D(sectionInd, el, selectionIdentifiers, loadCases, forces, param * elementLength);
                        sectionInd++;
                    }
                }
            }
        }

        private void ToResultInternalForce1D(int sectionInd, ModelElementStraightLine element, IEnumerable<string> selectionIdentifiers, IEnumerable<LoadCase> loasCases, IEnumerable<double[]> forces, double position)
        {
            // The three sequences are consumed in step, so an identifier, load case and force
            // array at the same position describe one state.
            foreach(var x in Utils.ZipThree(selectionIdentifiers, loasCases, forces, (selectionIdentifier, loadCase, force) => (selectionIdentifier, loadCase, force)))
            {
                // States whose load case is empty produce no record; a leaf (a load case of its
                // own, without factors) is not empty.
                if(!x.loadCase.IsLeaf() && x.loadCase.IsEmpty()) { continue; }

                var resultFor = exporter.LoadCaseAndCombinations.GetOrCreate(x.selectionIdentifier);
                // A null load case, which stands for the selection itself, gets no combination
                // key.
                var combinationKey = x.loadCase == null ? null : x.loadCase.CombinationKey();
                // resultFor decides which of LoadCase and LoadCombination carries the identifier.
                // The other stays null, and a resultFor of neither kind leaves both null.
                ExcelResultInternalForce1D result1D = new()
                {
                    ResultOn = ExcelResultOn.Member,
                    Member = SAFUtilities.Element1DName(element),
                    ResultFor = resultFor,
                    LoadCase = resultFor == ExcelResultFor.LoadCase ? x.selectionIdentifier : null,
                    LoadCombination = resultFor == ExcelResultFor.LoadCaseCombination ? x.selectionIdentifier : null,
                    CombinationKey = combinationKey,
                    Section = Length.FromMeters(position * to_m),
                    Index = sectionInd,
                    N = Force.FromKilonewtons(x.force[0] * to_kN),
                    Vy = Force.FromKilonewtons(x.force[1] * to_kN),
                    Vz = Force.FromKilonewtons(x.force[2] * to_kN),
                    Mx = Torque.FromKilonewtonMeters(x.force[3] * to_kNm),
                    My = Torque.FromKilonewtonMeters(x.force[4] * to_kNm),
                    Mz = Torque.FromKilonewtonMeters(x.force[5] * to_kNm),
                };
                // ConcurrentBag keeps no insertion order, so GetResult can return the records in
                // any order.
                this.results1D.Add(result1D);
            }
        }
    }
}
