/*
 * Computes axial and bending deformation energy for chosen elements of a finite-element model. The
 * work is always done on a clone of the model, on which fe2model is called. One overload lists
 * energies for every load case behind a load-case ID. It builds an EnergyVisitor per case and asks
 * each element for its energies. Another overload evaluates each load case of a result selection
 * with a numeric-integration visitor, through the private solve. It then keeps, for each element
 * and sub-item, the optimum values across load cases together with their load-case indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Loads;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Results
{
    public static class DeformEnergy
    {
        public static void solve(Model modelIn, string lcId, List<string> retElemIds,
            out List<List<List<double>>> axialDefEnergy, out List<List<List<double>>> bendingDefEnergy)
        {
            // Forwards with an empty GUID list, so only string IDs select elements.
            solve(modelIn, lcId, retElemIds, new List<Guid>(), out axialDefEnergy, out bendingDefEnergy);
        }
        public static void solve(Model modelIn, string lcId, List<string> retElemIds, List<Guid> elemGuids,
            out List<List<List<double>>> axialDefEnergy, out List<List<List<double>>> bendingDefEnergy)
        {
            modelIn.check_results_availability();

            // One output entry is made per index in this list, giving a nesting of load case, then
            // element, then the element's own list of values.
            IReadOnlyList<int> l = modelIn.lcActivation.FebLoadCaseInds(lcId);

            axialDefEnergy = new List<List<List<double>>>();
            bendingDefEnergy = new List<List<List<double>>>();

            Model model = modelIn.Clone();
            model.fe2model();

            // This Concat query is lazy and is enumerated again for every load case. Elements
            // found by ID come first, then those found by GUID.
            IEnumerable<int> allIndsRetElem = model.ElementInds(retElemIds).Concat(model.ElementInds(elemGuids));

            foreach (int i in l)
            {
                List<List<double>> a_l = new List<List<double>>();
                List<List<double>> b_l = new List<List<double>>();

                // The visitor is tied to load case i's state and must visit the whole febmodel
                // before any element reads energies from it.
                feb.EnergyVisitor vis = new feb.EnergyVisitor(model.febmodel, model.febmodel.state(i), i);
                vis.visit(model.febmodel);

                foreach (int j in allIndsRetElem)
                {
                    List<double> l_axDefEnergy;
                    List<double> l_bendingDefEnergy;

                    model.elems[j].deformationEnergy(model, vis, out l_axDefEnergy, out l_bendingDefEnergy);

                    a_l.Add(l_axDefEnergy);
                    b_l.Add(l_bendingDefEnergy);
                }

                axialDefEnergy.Add(a_l);
                bendingDefEnergy.Add(b_l);
            }
        }
        public static void solve(Model modelIn, string resultSelection, List<string> retElemIds, List<Guid> elemGuids, int nIntervals,
            out List<List<List<double>>> axialDefEnergy, out List<List<List<int>>> axialDefEnergyLCInds, 
            out List<List<List<double>>> bendingDefEnergy, out List<List<List<int>>> bendingDefEnergyLCInds, out List<int> elementIndices)
        {
            modelIn.check_results_availability();

            Model model = modelIn.Clone();
            model.fe2model();

            StateSelectorSet selectors = StateSelectorFactory.Instance().Selectors(resultSelection, model);
            // An empty load case set is rejected here. The optimisation below reads
            // axialDefEnergyAll[0], which requires at least one load case.
            if (!selectors.StateLoadCaseSelector.LoadCases.Any())
            {
                string msg = "The load-case-combination '" + selectors.LoadCaseCombiNameOrIndex + "' is not active.";
                throw new Exception(msg);
            }
            // nIntervals is rounded up to an even number because the private solve halves it. For
            // example, 5 becomes 6, and the integration visitor then gets 3.
            if (nIntervals % 2 != 0)
                nIntervals++;

            elementIndices = model.ElementInds(retElemIds).Concat(model.ElementInds(elemGuids)).ToList();

            axialDefEnergy = new List<List<List<double>>>();
            axialDefEnergyLCInds = new List<List<List<int>>>();
            bendingDefEnergy = new List<List<List<double>>>();
            bendingDefEnergyLCInds = new List<List<List<int>>>();

            // With no elements requested, the outputs stay empty and no load case is evaluated.
            if (elementIndices.Count == 0)
                return;
            
            List<List<List<double>>> axialDefEnergyAll = new List<List<List<double>>>();
            List<List<List<double>>> bendingDefEnergyAll = new List<List<List<double>>>();

            // axialDefEnergyAll and bendingDefEnergyAll are indexed as load case, then element,
            // then sub-item, in the order of the selector's load cases.
            foreach (LoadCase loadCase in selectors.StateLoadCaseSelector.LoadCases)
            {
                List<List<double>> axialDefEnergyLC;
                List<List<double>> bendingDefEnergyLC;
                DeformEnergy.solve(model, loadCase, elementIndices, nIntervals,
                    out axialDefEnergyLC, out bendingDefEnergyLC);

                axialDefEnergyAll.Add(axialDefEnergyLC);
                bendingDefEnergyAll.Add(bendingDefEnergyLC);
            }

            for (int elemInd = 0; elemInd < elementIndices.Count; elemInd++)
            {
                axialDefEnergy.Add(new List<List<double>>());
                axialDefEnergyLCInds.Add(new List<List<int>>());
                bendingDefEnergy.Add(new List<List<double>>());
                bendingDefEnergyLCInds.Add(new List<List<int>>());

                // The sub-item count is taken from the first load case, which assumes every load
                // case gives the same count for this element.
                for (int subElemInd = 0; subElemInd < axialDefEnergyAll[0][elemInd].Count; subElemInd++)
                {
                    // Select is evaluated lazily, so the lambda captures a per-iteration copy
                    // rather than the shared loop variable.
                    int subElemIndCopy = subElemInd;
                    // Gathers this element and sub-item's energy across all load cases. Optimize
                    // then returns the selected minimum and/or maximum values and their load-case
                    // indices.
                    OptimumItem.Optimize(axialDefEnergyAll.Select(i => i[elemInd][subElemIndCopy]), selectors.Minimize, selectors.Maximize,
                        out IEnumerable<double> energyAxial, out IEnumerable<int> energyAxialLCInds);

                    axialDefEnergy[elemInd].Add(energyAxial.ToList());
                    axialDefEnergyLCInds[elemInd].Add(energyAxialLCInds.ToList());


                    OptimumItem.Optimize(bendingDefEnergyAll.Select(i => i[elemInd][subElemIndCopy]), selectors.Minimize, selectors.Maximize,
                        out IEnumerable<double> energyBending, out IEnumerable<int> energyBendingLCInds);

                    bendingDefEnergy[elemInd].Add(energyBending.ToList());
                    bendingDefEnergyLCInds[elemInd].Add(energyBendingLCInds.ToList());
                }
            }
        }

        /// <summary>
        /// Evaluates a single load case. The LoadCase is mapped to its finite-element index, and
        /// the integration visitor, given half of nIntervals, is run over the whole model before
        /// the elements are queried.
        /// </summary>
        private static void solve(Model model, LoadCase loadCase, IEnumerable<int> retElemInds, int nIntervals,
           out List<List<double>> axialDefEnergy, out List<List<double>> bendingDefEnergy)
        {
            int lc = model.lcActivation.FebLoadCaseInd(loadCase);

            axialDefEnergy = new List<List<double>>();
            bendingDefEnergy = new List<List<double>>();

            feb.EnergyNumericIntegrationVisitor vis = new feb.EnergyNumericIntegrationVisitor(model.febmodel, nIntervals / 2, model.febmodel.state(lc), lc);
            vis.visit(model.febmodel);

            foreach (int i in retElemInds)
            {
                List<double> l_axDefEnergy;
                List<double> l_bendingDefEnergy;

                model.elems[i].deformationEnergy(model, vis, out l_axDefEnergy, out l_bendingDefEnergy);

                axialDefEnergy.Add(l_axDefEnergy);
                bendingDefEnergy.Add(l_bendingDefEnergy);
            }
        }
    }
}
