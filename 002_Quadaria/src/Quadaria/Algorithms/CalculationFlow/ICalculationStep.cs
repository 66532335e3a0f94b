using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Algorithms.CalculationFlow;

/// <summary>
/// One step of a calculation flow: the load-case combinations it computes, the engine step it
/// hands to the solver and the results per load case after it ran.
/// </summary>
public interface ICalculationStep
{
    IReadOnlyList<double> LCMaxDisp { get; }
    IReadOnlyList<Geometry.Vector3> LCResultantForce { get; }
    IReadOnlyList<double> LCElasticEnergy { get; }
    List<int> FebLoadCaseInds { get; }

    /// <summary>
    /// Takes over <paramref name="other"/> when both can run as one; false leaves it separate.
    /// </summary>
    bool TryMerge(ICalculationStep other);

    void Prepare(Model model, LoadCaseActivation loadActivation);
    void Solve(Model model, LoadCaseActivation loadActivation, out List<string> warnings);
    void Resolve(Model model, out List<string> warnings);

    int NumberOfLoadCases();
    IEnumerable<LoadCaseCombination> LoadCaseCombinations();
    List<int> LCIndsNII(List<LoadCaseCombination> lcCombinations);

    feb.CalculationStep febCalculationStep(feb.Model febModel, LoadCaseActivation loadActivation,
        int nInteriorMaxDisplacementSamples);
}
