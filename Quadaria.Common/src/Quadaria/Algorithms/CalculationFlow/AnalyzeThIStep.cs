using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Algorithms.CalculationFlow;

/// <summary>
/// Calculation step of a first-order (small displacement) analysis. Steps with equal options
/// merge, so all such load-case combinations are solved together in one feb step.
/// </summary>
public class AnalyzeThIStep : ICalculationStep
{
    protected readonly List<LoadCaseCombination> _combinations = new();
    private List<double> _lcMaxDisp = new();
    private List<Geometry.Vector3> _lcResultantForce = new();
    private List<double> _lcElasticEnergy = new();
    private List<int> _febLoadCaseInds = new();
    /// <summary>
    /// Indices of this step's combinations in the feb model that <see cref="Prepare"/> added them to.
    /// </summary>
    private List<int> _febCombinationInds = new();

    public AnalyzeThIStep(LoadCaseCombination lcCombination)
    {
        _combinations.Add(lcCombination);
    }

    protected ILoadCaseCombinationOptions Options => _combinations[0].Options;

    private bool InitialNII => (Options as LoadCaseCombinationOptionsThI)?.InitialNII ?? true;

    public IReadOnlyList<double> LCMaxDisp => _lcMaxDisp;
    public IReadOnlyList<Geometry.Vector3> LCResultantForce => _lcResultantForce;
    public IReadOnlyList<double> LCElasticEnergy => _lcElasticEnergy;
    public List<int> FebLoadCaseInds => _febLoadCaseInds;

    /// <summary>
    /// Takes over the combinations of a step of the same kind with equal options.
    /// </summary>
    public virtual bool TryMerge(ICalculationStep other)
    {
        if (other == null || other.GetType() != GetType() || ReferenceEquals(other, this)) return false;
        var step = (AnalyzeThIStep)other;
        if (!Options.Equals(step.Options)) return false;
        _combinations.AddRange(step._combinations.Where(c => !_combinations.Contains(c)));
        return true;
    }

    public void Solve(Model model, LoadCaseActivation loadActivation, out List<string> warnings)
    {
        Prepare(model, loadActivation);
        Resolve(model, out warnings);
    }

    /// <summary>
    /// Adds this step's combinations to the feb model.
    /// </summary>
    public void Prepare(Model model, LoadCaseActivation loadActivation)
    {
        _febCombinationInds = AddFebCombinations(model.febmodel, loadActivation);
    }

    /// <summary>
    /// Solves the prepared combinations in the model's calculation context and reads back the
    /// maximum displacement, resultant force and elastic energy (half the compliance) of every
    /// load case, in the order of <see cref="FebLoadCaseInds"/>.
    /// </summary>
    public void Resolve(Model model, out List<string> warnings)
    {
        warnings = new List<string>();
        int nSamples = model.dp.beam.elementSectNumber;
        var step = CreateFebStep(_febCombinationInds, nSamples);
        var projectors = new feb.VectVec3dProjector { model.dp.basic.dispProjector.febProjector };
        step.try_execute(model.febModelContext, projectors);

        int rigidBodyModes = step.message_info().Sum();
        if (rigidBodyModes > 0)
            warnings.Add(rigidBodyModes == 1
                ? "There is 1 rigid body mode in the system."
                : "There are " + rigidBodyModes + " rigid body modes in the system.");

        _febLoadCaseInds = step.load_case_inds(model.febmodel).ToList();
        _lcResultantForce = step.resultant_forces().Select(v => new Geometry.Vector3(v.x(), v.y(), v.z())).ToList();
        _lcElasticEnergy = step.compliances().Select(c => c * 0.5).ToList();

        var deform = new feb.Deform(model.febModelContext);
        var response = new feb.Response(deform);
        _lcMaxDisp = _febLoadCaseInds.Select(lc => response.maxLoadCaseDisplacement(lc, nSamples)).ToList();
        model.maxDisp = _lcMaxDisp.DefaultIfEmpty(0.0).Max();
        model.result_type = "LoadCase";
        System.GC.KeepAlive(response);
        System.GC.KeepAlive(deform);
        System.GC.KeepAlive(step);
    }

    public int NumberOfLoadCases() => _combinations.SelectMany(c => c.LoadCases).Distinct().Count();

    public IEnumerable<LoadCaseCombination> LoadCaseCombinations() => _combinations;

    /// <summary>
    /// A first-order step uses no normal forces of other load cases.
    /// </summary>
    public virtual List<int> LCIndsNII(List<LoadCaseCombination> lcCombinations) => new List<int>();

    /// <summary>
    /// The feb step of this step's combinations; its load cases are known from here on, as the flows
    /// of the optimisation read them before they run.
    /// </summary>
    public feb.CalculationStep febCalculationStep(feb.Model febModel, LoadCaseActivation loadActivation,
        int nInteriorMaxDisplacementSamples)
    {
        var step = CreateFebStep(AddFebCombinations(febModel, loadActivation), nInteriorMaxDisplacementSamples);
        _febLoadCaseInds = step.load_case_inds(febModel).ToList();
        return step;
    }

    /// <summary>
    /// The feb step that solves the given feb combinations.
    /// </summary>
    protected virtual feb.CalculationStep CreateFebStep(List<int> febCombinationInds, int nSamples)
        => new feb.DeformThIStep(new feb.VectIndexes(febCombinationInds), InitialNII, nSamples);

    /// <summary>
    /// Adds each combination's load cases, by their feb indices, as a combination of the feb model.
    /// </summary>
    private List<int> AddFebCombinations(feb.Model febModel, LoadCaseActivation loadActivation)
        => _combinations
            .Select(lcc => febModel.add(new feb.LoadCaseCombination(new feb.VectIndexes(loadActivation.FebLoadCaseInds(lcc))) { swigCMemOwn = false }))
            .ToList();
}
