using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;

namespace Quadaria.Algorithms.CalculationFlow;

/// <summary>
/// Calculation step of a second-order analysis of one load-case combination: the normal forces
/// of the combination's own state enter its stiffness, so combinations are never solved together.
/// </summary>
public class AnalyzeThIIStep : AnalyzeThIStep
{
    public AnalyzeThIIStep(LoadCaseCombination lcCombination) : base(lcCombination) { }

    private LoadCaseCombinationOptionsThII OptionsThII =>
        Options as LoadCaseCombinationOptionsThII ?? new LoadCaseCombinationOptionsThII();

    public override bool TryMerge(ICalculationStep other) => false;

    /// <summary>
    /// The feb load cases whose normal forces this step uses, if its combination is one of the
    /// given ones.
    /// </summary>
    public override List<int> LCIndsNII(List<LoadCaseCombination> lcCombinations)
        => _combinations.Any(lcCombinations.Contains) ? FebLoadCaseInds.ToList() : new List<int>();

    /// <summary>
    /// Compressive normal forces are taken into account unless excluded, tensile ones likewise,
    /// each beyond its limit.
    /// </summary>
    protected override feb.CalculationStep CreateFebStep(List<int> febCombinationInds, int nSamples)
    {
        var options = OptionsThII;
        return new feb.DeformThIIStep(febCombinationInds[0], options.InitialNII,
            !options.NoComNII, options.NIILt0Limit, !options.NoTenNII, options.NIIGt0Limit, options.Tolerance, options.MaxIter, nSamples);
    }
}
