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
using LoadCase = Quadaria.Loads.Combination.LoadCase;

namespace Quadaria.Results
{
    /// <summary>
    /// This static class, Utilization_Beam, provides functionality to analyze utilization of beams within a structural model based on the EN1993 standard. 
    /// It computes utilization ratios for both linear and nonlinear models, considering action effects such as axial forces, moments, and their interactions.
    /// </summary>
    public static class Utilization_Beam
    {
        /// <summary>
        /// Computes utilization ratios for beams within a structural model based on EN1993.
        /// </summary>
        /// <param name="model">The structural model.</param>
        /// <param name="retElemIds">List of element labels.</param>
        /// <param name="resultSelection">Selection of load cases.</param>
        /// <param name="resNum">Number of results to be used.</param>
        /// <param name="elastDesign">True for elastic design; otherwise, design considering plastic cross-sections.</param>
        /// <param name="gammaM0">Safety factor for material (default = 1.0).</param>
        /// <param name="gammaM1">Safety factor for buckling (default = 1.0).</param>
        /// <param name="withDetails">True for detailed calculation log.</param>
        /// <param name="modelUtil">List of lists of utilization results for each beam.</param>
        /// <param name="modelUtilLCInd">List of lists of indices of critical load cases for each beam.</param>
        /// <param name="msg">Error message (if any).</param>
        /// <param name="elementInds">List of indices of elements declared in retElemIds.</param>
        public static void solve(
        Quadaria.Models.Model model,
        List<string> retElemIds,
        string resultSelection,
        int resNum,
        bool elastDesign,
        double gammaM0,
        double gammaM1,
        bool withDetails,
        out List<List<UtilizationResults_Item>> modelUtil,
        out List<List<int>> modelUtilLCInd,
        out string msg, out IEnumerable<int> elementInds)
        {
            // Delegates with no GUIDs and swayFrame fixed to true, so callers of this overload
            // always get the sway-frame buckling treatment.
            Utilization_Beam.solve(model, retElemIds, new List<System.Guid>(),
                resultSelection, resNum,
                elastDesign, gammaM0, gammaM1, true, withDetails, out modelUtil, out modelUtilLCInd, out msg, out elementInds);
        }

        /// <summary>
        /// Computes utilization ratios for beams within a structural model based on EN1993.
        /// </summary>
        /// <param name="model">The structural model.</param>
        /// <param name="retElemIds">List of element labels.</param>
        /// <param name="retElemGuids">List of element guids.</param>
        /// <param name="resultSelection">Selection of load cases.</param>
        /// <param name="resNum">Number of results to be used.</param>
        /// <param name="elastDesign">True for elastic design; otherwise, design considering plastic cross-sections.</param>
        /// <param name="gammaM0">Safety factor for material (default = 1.0).</param>
        /// <param name="gammaM1">Safety factor for buckling (default = 1.0).</param>
        /// <param name="swayFrame"> True if analysing a frame; false if analysing a part of a frame. </param>
        /// <param name="withDetails">True for detailed calculation log.</param>
        /// <param name="modelUtil">List of lists of utilization results for each beam.</param>
        /// <param name="modelUtilLCInd">List of lists of indices of critical load cases for each beam.</param>
        /// <param name="msg">Error message (if any).</param>
        /// <param name="elementInds">List of indices of elements declared in retElemIds or in retElemGuids.</param>
        public static void solve(
            Quadaria.Models.Model model,
            List<string> retElemIds,
            List<System.Guid> retElemGuids,
            string resultSelection,
            int resNum,
            bool elastDesign,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            bool withDetails,
            out List<List<UtilizationResults_Item>> modelUtil,
            out List<List<int>> modelUtilLCInd,
            out string msg, 
            out IEnumerable<int> elementInds)
        {
            // The selection string is resolved against this model; the selector set carries both
            // the load-case indices and the Minimize/Maximize extremes used at the end.
            StateSelectorSet stateSelectorSet = StateSelectorFactory.Instance().Selectors(resultSelection, model);
            Utilization_Beam.solve(model, retElemIds, retElemGuids, stateSelectorSet, resNum, elastDesign, 
                gammaM0, gammaM1, swayFrame, withDetails, out modelUtil, out modelUtilLCInd, out msg, out elementInds);
        }

        /// <summary>
        /// Computes utilization ratios for beams within a structural model based on EN1993.
        /// </summary>
        /// <param name="model">The structural model.</param>
        /// <param name="retElemIds">List of element labels.</param>
        /// <param name="retElemGuids">List of element guids.</param>
        /// <param name="stateSelectorSet">Collection of necessary selectors.</param>
        /// <param name="resNum">Number of results to be used.</param>
        /// <param name="elastDesign">True for elastic design; otherwise, design considering plastic cross-sections.</param>
        /// <param name="gammaM0">Safety factor for material (default = 1.0).</param>
        /// <param name="gammaM1">Safety factor for buckling (default = 1.0).</param>
        /// <param name="swayFrame">True if analysing a frame; false if analysing a part of a frame.</param>
        /// <param name="withDetails">True for detailed calculation log.</param>
        /// <param name="modelUtil">List of lists of utilization results for each beam.</param>
        /// <param name="modelUtilLCInd">List of lists of indices of critical load cases for each beam.</param>
        /// <param name="msg">Error message (if any).</param>
        /// <param name="elementInds">List of indices of elements declared in retElemIds or in retElemGuids.</param>
        public static void solve(
            Quadaria.Models.Model model,
            List<string> retElemIds,
            List<System.Guid> retElemGuids,
            StateSelectorSet stateSelectorSet,
            int resNum,
            bool elastDesign,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            bool withDetails,
            out List<List<UtilizationResults_Item>> modelUtil,
            out List<List<int>> modelUtilLCInd,
            out string msg,
            out IEnumerable<int> elementInds)
        {
            // Called before the outputs are assigned, so whatever it does on missing results
            // happens while the out parameters are still unset.
            model.check_results_availability();
            msg = string.Empty;
            modelUtil = new List<List<UtilizationResults_Item>>();
            modelUtilLCInd = new List<List<int>>();
            elementInds = new List<int>();
            // Without member forces, the method returns empty lists and an empty message; callers
            // cannot tell this apart from an empty selection except by the empty result.
            if (!model.febmodel.memberForcesReady()) return;

            IEnumerable<int> febLoadCaseInds = stateSelectorSet.GetFebLoadCaseIndices(model.lcActivation);
            // An empty selection is reported through msg rather than thrown; the result lists stay
            // empty.
            if(!febLoadCaseInds.Any())
            {
                msg = "For the load case combination '" + stateSelectorSet.LoadCaseCombiNameOrIndex + "' no results exist.";
                return;
            }

            /** create VisiteeResult objects for the load case **/
            var clampedResNum = Math.Max(2, Math.Abs(resNum));
            // One collection per load case, each holding a single index, so every load case is
            // checked separately and can be named as the critical one.
            List<CSForceCollection> csForceCollections = new List<CSForceCollection>(febLoadCaseInds.Count());
            foreach (int lc_ind in febLoadCaseInds)
            {
                // Each index is validated before it is used to build forces.
                model.lcActivation.checkLoadCaseIndex(lc_ind);
                VectIndexes indexes = new VectIndexes(1);
                indexes.Add(lc_ind);
                // clampedResNum is at least 2 whatever the sign of resNum: -5 gives 5, 0 or 1 gives 2.
                CSForceCollection csForceCollection = new CSForceCollection(model.febmodel, indexes, clampedResNum);
                // update() must run before the collections are shared with the parallel workers,
                // which only read them.
                csForceCollection.update();
                csForceCollections.Add(csForceCollection);
            }

            /** create visitor factory **/
            BucklingLength bklLen = new BucklingLength(model.febmodel);

            /** determine indices of checked beams **/
            elementInds = model.ElementInds(retElemIds).Concat(model.ElementInds(retElemGuids));

            /** iterate through they beams **/
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            // A concurrent dictionary is needed because element checks run on several threads;
            // each thread writes only its own element key.
            var resItemsParallel = new ConcurrentDictionary<int, List<UtilizationResults_Item>>();
            Parallel.ForEach(elementInds, ElemInd => {
                check_element(model, ElemInd, withDetails, elastDesign, csForceCollections, bklLen, gammaM0, gammaM1, swayFrame, ucf, resItemsParallel); });
            // Reading back in elementInds order keeps the outputs aligned with elementInds,
            // whatever order the threads finished in. Each key exists because check_element stores
            // its list before any early return. A duplicated index is checked twice and listed
            // twice.
            foreach (var elementUtil in elementInds.Select(i => resItemsParallel[i]))
            {
                if (elementUtil.Any())
                {
                    // The indices returned are positions within elementUtil, which match positions
                    // in csForceCollections, so they identify the load case, not the feb index.
                    Quadaria.Utilities.OptimumItem.Optimize(elementUtil.Select(i => i.util),
                                    stateSelectorSet.Minimize, stateSelectorSet.Maximize,
                                    out var values, out IEnumerable<int> indices);

                    modelUtilLCInd.Add(indices.ToList());
                    modelUtil.Add(indices.Select(i => elementUtil[i]).ToList());
                }
                else
                {
                    // Inactive or non-truss elements still get empty entries, so every output list
                    // keeps one entry per element index.
                    modelUtilLCInd.Add(new List<int>());
                    modelUtil.Add(new List<UtilizationResults_Item>());
                }

            }

            // Keeps the native-backed objects reachable until all parallel work and reads are
            // done.
            GC.KeepAlive(bklLen);
            GC.KeepAlive(csForceCollections);
        }

        /// <summary>
        /// Fills modelUtilizations[elemInd] with one item per load case, in csForceCollections
        /// order, for an active ModelTruss; for anything else the list stays empty.
        /// </summary>
        private static void check_element(
            Model model, 
            int elemInd, 
            bool withDetails,
            bool elastDesign, 
            List<CSForceCollection> csForceCollections, 
            BucklingLength bklLen, 
            double gammaM0, 
            double gammaM1, 
            bool swayFrame,
            UnitsConversionFactory ucf,
            ConcurrentDictionary<int, List<UtilizationResults_Item>> modelUtilizations)
        {
            List<UtilizationResults_Item> elementUtilizationList = new List<UtilizationResults_Item>();
            // The list is stored before the early returns, so the caller's lookup by index never
            // misses.
            modelUtilizations[elemInd] = elementUtilizationList;
            if (!model.elems[elemInd].IsActive) return;

            // ModelTruss is tested rather than the beam type, so beams are included only if they
            // derive from it.
            ModelTruss beam1 = model.elems[elemInd] as ModelTruss;
            if (beam1 == null) return;

            feb.Element feml = model.febmodel.element(beam1.fe_id);
            ElementCroSec sec = feml.crosec();

            // One visitor is reused across load cases; its fields are overwritten on each accept
            // and read straight after.
            UtilCheckerVisitor_EC3 visitor = new UtilCheckerVisitor_EC3();
            foreach (CSForceCollection csForceCollection in csForceCollections)
            {

                // The load case here is a placeholder; the actual case is identified by position
                // in the list.
                UtilizationResults_Item item = new UtilizationResults_Item(elemInd, withDetails, new LoadCase("Dummy"));
                elementUtilizationList.Add(item);

                // create and apply visitation
                /** create visitor **/
                feb.UtilChecker uc = elastDesign
                    ? (beam1.canBuckle
                        ? new UtilChecker_EC3_Elastic(bklLen, gammaM0, gammaM1, swayFrame, false)
                        : new UtilChecker_EC3_Elastic(null, gammaM0, gammaM1, swayFrame, false))
                    : (beam1.canBuckle
                        ? new UtilChecker_EC3_Plastic(bklLen, gammaM0, gammaM1, swayFrame, false)
                        : new UtilChecker_EC3_Plastic(null, gammaM0, gammaM1, swayFrame, false));

                /** visit **/
                uc.visitForUtilization(feml, sec, csForceCollection);
                uc.accept(visitor);

                item.util = visitor.util.util();
                // The N/My/Mz split comes from whichever bending interaction is higher; on a tie
                // the Z one is used.
                if (visitor.util.bending_Y.util() > visitor.util.bending_Z.util())
                {
                    item.util_N = visitor.util.bending_Y.fac_N;
                    item.util_My = visitor.util.bending_Y.fac_My;
                    item.util_Mz = visitor.util.bending_Y.fac_Mz;
                }
                else
                {
                    item.util_N = visitor.util.bending_Z.fac_N;
                    item.util_My = visitor.util.bending_Z.fac_My;
                    item.util_Mz = visitor.util.bending_Z.fac_Mz;
                }
                item.util_Vz = visitor.util.shear.fac_Vz;
                item.util_Vy = visitor.util.shear.fac_Vy;
                item.util_Mt = visitor.util.shear.fac_Mt;
                item.crosec_class = visitor.calc.crosec_class;

                UnitConversion ucM = ucf.PointMoment();
                UnitConversion ucF = ucf.PointLoad();
                UnitConversion ucS = ucf.MaterialStress();

                // Stresses are converted to the display units, and the same goes for forces and
                // moments in the details.
                item.SigMax = ucS.toUnit(visitor.util.stresses.sig_xx_max);
                item.SigMin = ucS.toUnit(visitor.util.stresses.sig_xx_min);
                item.TauMax = ucS.toUnit(visitor.util.stresses.tau_max);

                if (withDetails)
                {
                    // Units are appended with no separator and entries are joined by ';', so any
                    // consumer parsing this string depends on the fixed key order and the
                    // "key:value" form.
                    List<string> details = new List<string>()
                    {
                        "EN 1993-1-1",
                        "elem:" + elemInd,
                        "sample point:" + visitor.calc.sample_point_ind,
                        "crosec-class:" + visitor.calc.crosec_class,

                        "N_Rd:" + String.Format("{0:0.##}", ucF.toUnit(visitor.calc.N_Rd)) + ucF.unitB,
                        "Vy_Rd:" + String.Format("{0:0.##}", ucF.toUnit(visitor.calc.Vy_Rd)) + ucF.unitB,
                        "Vz_Rd:" + String.Format("{0:0.##}", ucF.toUnit(visitor.calc.Vz_Rd)) + ucF.unitB,
                        "Mt_Rd:" + String.Format("{0:0.##}", ucM.toUnit(visitor.calc.Mt_Rd)) + ucM.unitB,
                        "My_Rd:" + String.Format("{0:0.##}", ucM.toUnit(visitor.calc.My_Rd)) + ucM.unitB,
                        "Mz_Rd:" + String.Format("{0:0.##}", ucM.toUnit(visitor.calc.Mz_Rd)) + ucM.unitB,

                        "Mcr:" + String.Format("{0:0.##}", ucM.toUnit(visitor.calc.Mcr)) + ucM.unitB,
                        "Ncr_y:" + String.Format("{0:0.##}", ucF.toUnit(visitor.calc.Ncr_y)) + ucF.unitB,
                        "Ncr_z:" + String.Format("{0:0.##}", ucF.toUnit(visitor.calc.Ncr_z)) + ucF.unitB,

                        "psi_y:" + String.Format("{0:0.####}", visitor.calc.psi_y),
                        "Cmy:" + String.Format("{0:0.####}", visitor.calc.Cmy),
                        "Cmz:" + String.Format("{0:0.####}", visitor.calc.Cmz),
                        "CmLT:" + String.Format("{0:0.####}", visitor.calc.CmLT),
                        "chi_y:" + String.Format("{0:0.####}", visitor.calc.chi_y),
                        "chi_z:" + String.Format("{0:0.####}", visitor.calc.chi_z),
                        "chi_LT_mod:" + String.Format("{0:0.####}", visitor.calc.chi_LT_mod),
                        "kyy:" + String.Format("{0:0.####}", visitor.calc.kyy),
                        "kzz:" + String.Format("{0:0.####}", visitor.calc.kzz),
                        "kyz:" + String.Format("{0:0.####}", visitor.calc.kyz),
                        "kzy:" + String.Format("{0:0.####}", visitor.calc.kzy)
                    };
                    string detailsStr = string.Join(";", details);

                    item.details = detailsStr;
                }

                // Keeps the checker reachable until its results have been copied out.
                GC.KeepAlive(uc);
            }
            
            // Keeps the native element and section alive for the whole loop, since the checker may
            // hold only unmanaged references to them.
            GC.KeepAlive(feml);
            GC.KeepAlive(sec);
            GC.KeepAlive(visitor);
        }
    }
}
