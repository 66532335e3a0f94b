/*
 * Computes the utilization of 1D beam elements for a Grasshopper sub-component and writes the
 * results as data trees. registerEvaluationUnits declares the unit and its outputs.
 * BeforeSolveInstance refreshes drop-down value lists from _loadCaseOptions, which only
 * SolveInstance fills, so the lists show the names from the previous solve. SolveInstance reads
 * the model, checkers, element ids and detail level, then runs UtilChecker.Check1DElements on a
 * clone of the model. It then writes one tree per result field and converts stresses from kN/cm²
 * to the current unit.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UtilChecker = Quadaria.CroSecChecker.UtilChecker;

namespace Quadaria.GHopper.Results {
    public class SubComponent_UtilizationBeam : SubComponent {
        /// <summary>
        /// Passed to GetElementIds as its default id argument, together with the goo list read from
        /// the element-id input.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        /// <summary>
        /// Any withDetails value other than this asks the checker for details. Values 1 and 2 also
        /// fill the Details output, while a value such as 3 computes details but leaves that output
        /// unset.
        /// </summary>
        private const int DefaultWithDetails = 0;
        /// <summary>
        /// Holds the load-case combination names of the last solved model. It starts empty, so the
        /// value lists have no options before the first solve.
        /// </summary>
        private List<string> _loadCaseOptions = new List<string>();

        public SubComponent_UtilizationBeam(IGH_Component baseComponent)
            : base(baseComponent) {
        }

        public override string name() => "Beams";

        public override string display_name() => Resources._Beams;

        public override void registerEvaluationUnits(EvaluationUnitManager manager) {
            // Reading the property evaluates its getter for its side effects; the value itself is
            // discarded.
            _ = IniConfigData.IniConfig;
            var unit = new EvaluationUnit(
                name(),
                display_name(),
                Resources._ReturnsTheUtilizationOfBeamsForTheGivenLoadCaseCombinationAccordingToEurocode3_EN1993_minus_1_minus_,
                null) { Icon = Resources.Utilisation };
            manager.RegisterUnit(unit);

            // Only unitB of this conversion is used here, to put the current stress unit into the
            // names and descriptions of the three stress outputs.
            UnitConversion materialStress = UnitsConversionFactory.Conv().MaterialStress();

            unit.RegisterOutputParam(new Param_Number(),
                Resources._Utilization, Resources._Util, Resources._UtilizationOfTheSelectedElementsInTheGivenLoadCaseCombinationTheIndexOfTheBranchIsTheElementIndexDat);
            unit.RegisterOutputParam(new Param_Number(),
                string.Format(Resources._Sig_minus_Max0, materialStress.unitB), Resources._Sig_minus_Max, string.Format(Resources._MaximumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz,
                    materialStress.unitB));
            unit.RegisterOutputParam(new Param_Number(),
                string.Format(Resources._Sig_minus_Min0, materialStress.unitB), Resources._Sig_minus_Min, string.Format(Resources._MinimumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz,
                    materialStress.unitB));
            unit.RegisterOutputParam(new Param_Number(),
                string.Format(Resources._Tau_minus_Max0, materialStress.unitB), Resources._Tau_minus_Max, string.Format(Resources._MaximumAbsoluteShearStress0IncludingTorsionAndShearInLocalY_minus_OrZ_minus_Direction,
                    materialStress.unitB));

            // The utilization outputs are plain ratios, so unlike the stress outputs they carry no
            // unit label.
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_N, Resources._Util_minus_N, Resources._ContributionOfAxialForceToTheTotalUtilization);
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_Vy, Resources._Util_minus_Vy, Resources._RatioBetweenGoverningAndUltimateShearForceInY_minus_Direction);
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_Vz, Resources._Util_minus_Vz, Resources._RatioBetweenGoverningAndUltimateShearForceInZ_minus_Direction);
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_Mt, Resources._Util_minus_Mt, Resources._RatioBetweenGoverningAndUltimateTorsionalMoment);
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_My, Resources._Util_minus_My, Resources._ContributionOfBendingMomentAboutToLocalY_minus_AxisToTheTotalUtilization);
            unit.RegisterOutputParam(new Param_Number(),
                Resources._Util_minus_Mz, Resources._Util_minus_Mz, Resources._ContributionOfBendingMomentAboutToLocalZ_minus_AxisToTheTotalUtilization);

            unit.RegisterOutputParam(new Param_String(),
                Resources._LoadCase, Resources._LCase, @"Governing load case for maximum and/or minimum utilization");

            unit.RegisterOutputParam(new Param_String(),
                Resources._Details, Resources._Details, Resources._IntermediateValuesOfTheDesignCalculations);
        }

        public override void BeforeSolveInstance(GH_Component component) {
            // Passes index 2 and the current _loadCaseOptions. SolveInstance assigns the options
            // only after this runs, so the names shown come from the previous solution.
            ValueListUtils.updateValueLists(
                component,
                2,
                _loadCaseOptions,
                null,
                GH_ValueListMode.DropDown);
        }

        public override void SolveInstance(
                IGH_DataAccess da,
                out string msg,
                out GH_RuntimeMessageLevel level) {
            List<List<UtilizationResults_Item>> results = default;

            // Error is the starting level, so an early return for a missing or null model leaves
            // it with an empty message. It changes to Warning only when the checker reports a
            // message.
            level = GH_RuntimeMessageLevel.Error;
            msg = string.Empty;

            // access inputs
            GH_Model gh_model = null;
            // iArg walks the inputs in order: 0 model, 1 checkers, 2 element ids, 3 detail level.
            // Reordering these reads shifts every index after it.
            int iArg = 0;
            if (!da.GetData(iArg++, ref gh_model) || gh_model.Value == null) {
                return;
            }
            // preparing inputs
            Model model = gh_model.Value.Clone();
            // Checkers from the input are merged with those stored on the model before the filter
            // keeps only the 1D element checkers.
            var gh_checkers = new List<GH_CheckerBuiler>();
            da.GetDataList(iArg++, gh_checkers);
            var checkers = FromGH.Values(gh_checkers);
            checkers.AddRange(model.crosecCheckers);
            // use only valid checker instances:
            checkers =
                checkers.OfType<CheckerBuilderElement1D>()
                    .Select(i => i as CheckerBuilder)
                    .ToList();
            // use default checker if no checker is given:
            if (!checkers.Any()) {
                // For example, if only a non-1D checker is supplied and the model holds none, the
                // filter empties the list and the default 1D checker for this model is used.
                checkers.Add(UIUtils.DefaultElem1DCroSecChecker(model));
            }
            // The success flag of GetDataList and the filled goo list both go to GetElementIds,
            // which returns the ids and guids that are passed to the check.
            var goos = new List<IGH_Goo>();
            (List<string> ids, List<Guid> guids) =
                ComponentUtilities.GetElementIds(
                    da.GetDataList<IGH_Goo>(iArg++, goos),
                    DefaultID,
                    goos);
            // Stays 0 if the input has no data, which means no details are requested.
            int withDetails = 0;
            da.GetData(iArg++, ref withDetails);

            // The names are taken from the input model, not the clone, and kept for the next
            // BeforeSolveInstance.
            _loadCaseOptions = gh_model.Value.lcActivation.LoadCaseCombinationNames.ToList();
            // fe2model runs on the clone, and that same clone is what the check receives.
            model.fe2model();

            try {
                UtilChecker.Check1DElements(
                    model,
                    checkers,
                    ids,
                    guids,
                    withDetails != DefaultWithDetails,
                    out results,
                    out msg);
                // A nonempty checker message becomes a component warning. The iteration number is
                // added as a prefix so messages from different iterations can be told apart.
                if (msg != string.Empty) {
                    level = GH_RuntimeMessageLevel.Warning;
                    AddRuntimeMessage(
                        level,
                        "Model of iteration #" + da.Iteration + ": " + msg);
                }
            } catch (Exception ex) {
                // An exception is reported as an error and ends the solve before any output is
                // set.
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    "Model of iteration #" + da.Iteration + ": " + ex.Message);
                return;
            }
            // convert values to Rhino units
            UnitConversion kN_cm2 = UnitsConversionFactory.Conv().kN_cm2();
            // outputs
            int oArg = 0;
            // Every tree is rooted at the target path of output 0, so all fields share the same
            // branch layout.
            GH_Path path = da.ParameterTargetPath(oArg);

            // Output 0 receives the clone, after fe2model has run on it.
            da.SetData(
                oArg++,
                new GH_Model(model));
            // Ratios are written as computed; only the three stress fields below go through the
            // kN/cm² conversion.
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util)), path));
            // The checker gives stresses in kN/cm², and toUnit maps them to the current stress
            // unit.
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => kN_cm2.toUnit(j.SigMax))), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => kN_cm2.toUnit(j.SigMin))), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => kN_cm2.toUnit(j.TauMax))), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_N)), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_Vy)), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_Vz)), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_Mt)), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_My)), path));
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => j.util_Mz)), path));
            // A null load case yields "None"; any other is cast to LoadComponent to read its Name.
            da.SetDataTree(
                oArg++,
                ToGH.DataTree(results.Select(i => i.Select(j => ((LoadComponent)j.loadCase)?.Name ?? "None")), path));
            // With 0 or any value not listed in Detailing, no Details tree is written.
            switch (withDetails) {
                case (int)Detailing.WithPlaintextDetails:
                    da.SetDataTree(oArg++, ToGH.DataTree(results.Select(i => i.Select(j => j.details)), path));
                    break;

                case (int)Detailing.WithJsonDetails:
                    da.SetDataTree(oArg++, ToGH.DataTree(results.Select(i => i.Select(j => j.ToJson())), path));
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The detail levels of the Details input: 1 writes the details as plain text, 2 as JSON.
    /// </summary>
    internal enum Detailing
    {
        /// <summary>
        /// Value 0 matches DefaultWithDetails, so it is the only value that runs the check without
        /// details.
        /// </summary>
        WithoutDetails,
        WithPlaintextDetails,
        WithJsonDetails,
    }
}
