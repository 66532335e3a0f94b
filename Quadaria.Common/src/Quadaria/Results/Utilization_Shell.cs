using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using feb;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results
{
    /// <summary>
    /// Shell counterpart of Utilization_Beam: one utilization value per face and load case, with
    /// extremes picked per face.
    /// </summary>
    public static class Utilization_Shell
    {
        /// <summary>
        /// Compute utilization ratios for shells in model.
        /// </summary>
        /// <param name="model">  Finite Element Model.</param>
        /// <param name="retElemIds">List of element ids to be included in the retrieved results.</param>
        /// <param name="resultSelection"> Selection of load cases.</param>
        /// <param name="modelUtil"> List of lists of lists of utilization results for each element, each face and each selected extreme.</param>
        /// <param name="modelUtilLCInd">List of lists of lists of loadcase indexes of the extremes for each element and each face.</param>
        /// <param name="msg"> Error message in case of wrong inputs (i.e. invalid index combinations).</param>
        /// <param name="elementInds">List of indices of elements declared in retElemIds.</param>
        public static void solve(
            Model model,
            List<string> retElemIds,
            string resultSelection,
            out List<List<List<double>>> modelUtil,
            out List<List<List<int>>> modelUtilLCInd,
            out string msg, out IEnumerable<int> elementInds)
        {
            // Delegates with an empty GUID list, so only the labels select elements.
            Utilization_Shell.solve(model, retElemIds, new List<Guid>(), resultSelection, out modelUtil, out modelUtilLCInd, out msg, out elementInds);
        }

        /// <summary>
        /// Compute utilization ratios for shells in model.
        /// </summary>
        /// <param name="model">  Finite Element Model.</param>
        /// <param name="retElemIds">List of element ids to be included in the retrieved results.</param>
        /// <param name="retElemGuids">List of element guids to be included in the retrieved results.</param>
        /// <param name="resultSelection"> Selection of load cases.</param>
        /// <param name="modelUtil"> List of lists of lists of utilization results for each element, each face and each selected extreme.</param>
        /// <param name="modelUtilLCInd">List of lists of lists of loadcase indexes of the extremes for each element and each face.</param>
        /// <param name="msg"> Error message in case of wrong inputs (i.e. invalid index combinations).</param>
        /// <param name="elementInds">List of indices of elements declared in retElemIds or in retElemGuids.</param>
        public static void solve(
        Model model,
        List<string> retElemIds,
        List<System.Guid> retElemGuids,
        string resultSelection,
        out List<List<List<double>>> modelUtil,
        out List<List<List<int>>> modelUtilLCInd,
        out string msg, out IEnumerable<int> elementInds)
        {
            // Same early-exit rules as the beam version: empty outputs with no message when member
            // forces are missing.
            model.check_results_availability();
            msg = string.Empty;
            modelUtil = new List<List<List<double>>>();
            modelUtilLCInd = new List<List<List<int>>>();
            elementInds = new List<int>();
            if (!model.febmodel.memberForcesReady()) return;

            StateSelectorSet stateSelectorSet = StateSelectorFactory.Instance().Selectors(resultSelection, model);
            
            List<string> loadCases = model?.lcActivation.LoadCaseCombinationNames.ToList();
            // Unlike the beam path, the indices come from the combination name or index rather
            // than from the selector set's own load-case filter.
            var febLoadCaseInds = model.lcActivation.FebLoadCaseInds(stateSelectorSet.LoadCaseCombiNameOrIndex);
            if(febLoadCaseInds.Count == 0)
            {
                msg = "For the load case combination '" + stateSelectorSet.LoadCaseCombiNameOrIndex + "' no results exist.";
                return;
            }

            /** create VisiteResult objects for each load case **/
            List<CSForceCollection> csForceCollections = new List<CSForceCollection>(febLoadCaseInds.Count);
            // The 0 passed below sets the result count of each collection, unlike the beam path's
            // minimum of 2.
            foreach (int lc_ind in febLoadCaseInds)
            {
                model.lcActivation.checkLoadCaseIndex(lc_ind);
                VectIndexes indexes = new VectIndexes(1);
                indexes.Add(lc_ind);
                CSForceCollection csForceCollection = new CSForceCollection(model.febmodel, indexes, 0);
                csForceCollection.update();
                csForceCollections.Add(csForceCollection);
            }

            /** determine indices of shells to be checked **/
            elementInds = model.ElementInds(retElemIds).Concat(model.ElementInds(retElemGuids));

            //  prepare visitor factory
            BucklingLength bklLen = new BucklingLength(model.febmodel);

            /** checker for each element in model **/
            var resItemsParallel = new ConcurrentDictionary<int, List<List<double>>>();
            // Each worker writes only its own dictionary key, and the shared force collections are
            // only read.
            Parallel.ForEach(elementInds, ElemInd => {
                check_element(model, ElemInd, csForceCollections, bklLen, resItemsParallel);
            });

            // Iterates in elementInds order. For inactive or non-membrane elements the face list
            // is empty, so the element gets empty inner lists, keeping output positions aligned.
            foreach (List<List<double>> elementUtil in elementInds.Select(i => resItemsParallel[i]))
            {
                var resIndices = new List<List<int>>();
                var resExtremeVals = new List<List<double>>();
                foreach (var faceUtil in elementUtil)
                {
                    // Extremes are found per face across load cases, so the indices are load-case
                    // positions within csForceCollections.
                    Quadaria.Utilities.OptimumItem.Optimize(faceUtil,
                                    stateSelectorSet.Minimize, stateSelectorSet.Maximize,
                                    out var values, out IEnumerable<int> indices);

                    resIndices.Add(indices.ToList());
                    resExtremeVals.Add(indices.Select(i => faceUtil[i]).ToList());
                }
                modelUtilLCInd.Add(resIndices);
                modelUtil.Add(resExtremeVals);

            }

            // keep garbage collector away
            GC.KeepAlive(bklLen);
            GC.KeepAlive(csForceCollections);
        }

        /// <summary>
        /// Returns res[elemInd] as a list per mesh face, each holding one value per load case.
        /// </summary>
        static void check_element(Model model, int elemInd, List<CSForceCollection> actions,
                                BucklingLength bklLen, ConcurrentDictionary<int, List<List<double>>> res)
        { 
            /** only check elements which are active **/
            List<List<double>> modelUtilizationResults = new List<List<double>>();
            // Stored before any early return, so the caller's lookup never fails.
            res[elemInd] = modelUtilizationResults;
            if (!model.elems[elemInd].IsActive) return;

            ModelMembrane membrane = model.elems[elemInd] as ModelMembrane;
            if (membrane == null) return;

            // This assumes feb elements fe_ind_begin..fe_ind_end map one-to-one, in order, onto
            // the mesh faces; more feb elements than faces would go out of range.
            for (int i = 0; i < membrane.mesh.Faces.Count; i++)
                modelUtilizationResults.Add(new List<double>(actions.Count));

            foreach (CSForceCollection myActions in actions)
            {
                /** create visitor **/
                feb.UtilChecker uc = membrane.canBuckle ?
                    new UtilChecker_EC3_Simple_Elastic(bklLen, false) : new UtilChecker_EC3_Simple_Elastic(null, false);

                // The face counter is reset for each load case so every face list grows by exactly
                // one value per case.
                int ind = 0;
                for (int fei = membrane.fe_ind_begin; fei < membrane.fe_ind_end; fei++)
                {
                    feb.Element fe = model.febmodel.element(fei);
                    feb.ElementCroSec sec = fe.crosec();

                    double util = uc.visitForUtilization(fe, sec, myActions);

                    modelUtilizationResults[ind++].Add(util);
                    GC.KeepAlive(fe);
                    GC.KeepAlive(sec);
                }

                GC.KeepAlive(uc);
            }           
        }
    }
}
