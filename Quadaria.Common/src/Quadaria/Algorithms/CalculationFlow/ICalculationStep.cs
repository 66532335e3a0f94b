using System.Collections.Generic;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Algorithms.CalculationFlow;

/// <summary>
/// One step of a calculation flow: computes the load-case combinations it holds and provides their
/// results in the order of its feb load-case indices.
/// </summary>
public interface ICalculationStep
{
    IReadOnlyList<double> LCMaxDisp { get; }
    IReadOnlyList<Geometry.Vector3> LCResultantForce { get; }
    IReadOnlyList<double> LCElasticEnergy { get; }
    List<int> FebLoadCaseInds { get; }

    /// <summary>
    /// Takes over the combinations of the other step if both can be calculated together.
    /// </summary>
    bool TryMerge(ICalculationStep other);

    void Solve(Model model, LoadCaseActivation loadActivation, out List<string> warnings);

    void Prepare(Model model, LoadCaseActivation loadActivation);

    void Resolve(Model model, out List<string> warnings);

    int NumberOfLoadCases();

    IEnumerable<LoadCaseCombination> LoadCaseCombinations();

    List<int> LCIndsNII(List<LoadCaseCombination> lcCombinations);

    feb.CalculationStep febCalculationStep(feb.Model febModel, LoadCaseActivation loadActivation,
        int nInteriorMaxDisplacementSamples);
}
