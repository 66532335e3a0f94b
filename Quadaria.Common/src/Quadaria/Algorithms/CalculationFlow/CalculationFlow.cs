/*
 * Groups calculation steps into one composite step that passes preparation, solving and re-solving
 * to each leaf step in order and joins their per-load-case results. A step being added is first
 * offered to the existing steps through TryMerge, and it is appended only when none of them
 * accepts it. Enumeration flattens nested flows, so Solve, Prepare and Resolve reach every leaf
 * step. The Execute overload with an output model works on a deep clone whose stored states and
 * combinations are cleared before loads and supports are added again. The Ordered methods put the
 * joined results back into load-case index order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Algorithms.CalculationFlow;

/// <summary>
/// Class representing the calculation flow.
/// It holds the individual steps of the calculation flow and provides methods for calculation.
/// </summary>
public class CalculationFlow : ICalculationStep, IComparable<ICalculationStep>, IEnumerable<ICalculationStep>, IEnumerable
{
    /// <summary>
    /// Internal calculation steps. This is a Composite in the Composite pattern.
    /// </summary>
    private readonly List<ICalculationStep> _steps = new();
    /// <summary>
    /// Solve and Resolve set this before any step runs, so it stays true even if a step throws.
    /// </summary>
    private bool _executed;

    /// <summary>
    /// Each result list is rebuilt on every read by joining the children's lists in step order; the
    /// Ordered methods treat entry k as belonging to load case FebLoadCaseInds[k].
    /// </summary>
    public IReadOnlyList<double> LCMaxDisp => _steps.SelectMany(i => i.LCMaxDisp).ToList();
    public IReadOnlyList<Geometry.Vector3> LCResultantForce => _steps.SelectMany(i => i.LCResultantForce).ToList();
    public IReadOnlyList<double> LCElasticEnergy => _steps.SelectMany(i => i.LCElasticEnergy).ToList();
    public List<int> FebLoadCaseInds => _steps.SelectMany(i => i.FebLoadCaseInds).ToList();
    public bool Executed => _executed;
    
    public IReadOnlyList<ICalculationStep> CalculationSteps => _steps;

    /// <summary>
    /// Always returns true: a null step is ignored; otherwise the step is absorbed by the first
    /// existing step whose TryMerge succeeds (Any stops there), or else appended as a new child.
    /// </summary>
    public bool TryMerge(ICalculationStep other)
    {
        if (other == null) return true;
        if (this._steps.Any(step => step.TryMerge(other))) return true;
        this._steps.Add(other);
        return true;
    }

    public void Solve(Model model, LoadCaseActivation loadActivation, out List<string> warnings)
    {
        _executed = true;
        warnings = new List<string>();
        // Enumerating this instead of _steps descends into nested flows, so each leaf step solves
        // once with the same model and activation, and warnings keep enumeration order.
        foreach (var step in this)
        {
            step.Solve(model, loadActivation, out var stepWarnings);
            warnings.AddRange(stepWarnings);
        }
    }

    /// <summary>
    /// Prepares every leaf step without solving it; the optimizer in CroSecOpti_Utilisation calls
    /// this once before its loop of Resolve calls.
    /// </summary>
    public void Prepare(Model model, LoadCaseActivation loadActivation)
    {
        foreach (var step in this)
        {
            step.Prepare(model, loadActivation);
        }
    }

    /// <summary>
    /// Like Solve, but no load activation is passed; the optimizer calls this after each round of
    /// cross-section changes.
    /// </summary>
    public void Resolve(Model model, out List<string> warnings)
    {
        _executed = true;
        warnings = new List<string>();
        foreach (var step in this)
        {
            step.Resolve(model, out var stepWarnings);
            warnings.AddRange(stepWarnings);
        }
    }

    /// <summary>
    /// Counts over the direct children; a nested flow sums its own children, so the total equals
    /// the sum over the leaves.
    /// </summary>
    public int NumberOfLoadCases()
        => _steps.Sum(step => step.NumberOfLoadCases());

    public IEnumerable<LoadCaseCombination> LoadCaseCombinations()
    {
        // Starting from an empty list gives an empty result when there are no steps; Concat is
        // lazy, so the sequences the children return are walked only when the result is
        // enumerated.
        IEnumerable<LoadCaseCombination> combinations = new List<LoadCaseCombination>();
        return _steps.Aggregate(combinations,
            (current, step) => current.Concat(step.LoadCaseCombinations()));
    }

    public int CompareTo(ICalculationStep other)
    {
        //for now just assume that only one CalculationFlow is available
        if (other == null) return 1;
        // Any other flow ranks equal and every non-flow step ranks after this one, so sorting a
        // list of steps puts flows first.
        return other is CalculationFlow ? 0 : -1;
    }

    /// <summary>
    /// Returns an enumerator that flattens nested CalculationFlows.
    /// </summary>
    public IEnumerator<ICalculationStep> GetEnumerator()
    {
        // Flattens any depth by recursing through the nested flow's own enumerator; the nested
        // flow object itself is never yielded.
        foreach(var step in _steps)
        {
            if(step is CalculationFlow flow)
            {
                foreach(var child in flow)
                {
                    yield return child;
                }
            }
            else
            {
                yield return step;
            }
        }
    }

    /// <summary>
    /// Execute the calculation flow.
    /// </summary>
    /// <param name="inModel">Input model. Will not be altered during the solution.</param>
    /// <param name="loadActivation"></param>
    /// <param name="outModel">Solved output model.</param>
    /// <param name="warnings"></param>
    public void Execute(Model inModel, LoadCaseActivation loadActivation, out Model outModel,
        out List<string> warnings)
    {
        // Clone plus deepCloneFEModel leave the input model untouched; loads and supports come
        // from outModel.lcActivation, while Solve gets the loadActivation argument.
        outModel = inModel.Clone();
        outModel.deepCloneFEModel();

        // The clear calls return new wrappers; swigCMemOwn makes each managed wrapper own and
        // later free its native object.
        outModel.febmodel = outModel.febmodel.clear_states_collection();
        outModel.febmodel.swigCMemOwn = true;

        outModel.febmodel = outModel.febmodel.clear_load_case_combinations();
        outModel.febmodel.swigCMemOwn = true;

        ModelBuilderFEB.AddLoadsAndSupports(outModel, outModel.lcActivation);

        Solve(outModel, loadActivation, out warnings);
    }

    /// <summary>
    /// Resolve the calculation flow in-place.
    /// </summary>
    public void Execute(Model model, LoadCaseActivation loadActivation, out List<string> warnings)
    {
        // Solves on the given model, so its FE state changes in place and no loads or supports are
        // added again.
        Solve(model, loadActivation, out warnings);
    }

    public List<int> LCIndsNII(List<LoadCaseCombination> lcCombinations)
    {
        // A set drops indices reported by more than one step; the returned order is the set's
        // enumeration order, not a sorted one.
        var lcIndsNII = new HashSet<int>();
        foreach (var step in _steps)
        {
            lcIndsNII.UnionWith(step.LCIndsNII(lcCombinations));
        }

        return lcIndsNII.ToList();
    }

    /// <summary>
    /// Transform the calculation flow into a feb-calculation flow,
    /// which can be added to FEBio.Response.
    /// </summary>
    public feb.CalculationStep febCalculationStep(feb.Model febModel, LoadCaseActivation loadActivation,
        int nInteriorMaxDisplacementSamples)
    {
        // When try_merge reports success, the step wrapper stops owning its native object and
        // leaves it to the flow; a rejected step keeps ownership, so its wrapper frees it.
        var flow = new feb.CalculationFlow { swigCMemOwn = true };

        foreach (var step in _steps.Select(step =>
                     step.febCalculationStep(febModel, loadActivation, nInteriorMaxDisplacementSamples)))
        {
            // KeepAlive keeps the step wrapper reachable until try_merge has returned and
            // ownership is set.
            step.swigCMemOwn = !flow.try_merge(step);
            //GC.KeepAlive(flow); will be called by try_merge
            GC.KeepAlive(step);
        }

        return flow;
    }


    /// <summary>
    /// Scatters joined values to their load-case positions: with FebLoadCaseInds [2,0,1] and values
    /// [a,b,c] the result is [b,c,a]. Every index must be below the value count and FebLoadCaseInds
    /// must be at least as long, or the indexer throws.
    /// </summary>
    public List<double> LCMaxDispOrdered()
    {
        // The property is read once, because each read builds a new list.
        var currentLCMaxDisps = LCMaxDisp;
        var lcmaxdispList = new List<double>(currentLCMaxDisps);
        var loadCaseInds = FebLoadCaseInds;

        for (var counter = 0; counter < lcmaxdispList.Count; counter++)
        {
            lcmaxdispList[loadCaseInds[counter]] = currentLCMaxDisps[counter];
        }

        return lcmaxdispList;
    }

    /// <summary>
    /// Same scattering as LCMaxDispOrdered, applied to resultant force vectors.
    /// </summary>
    public List<Geometry.Vector3> LCResultantForceOrdered()
    {
        var currentForces = LCResultantForce;
        var lcForcesList = new List<Geometry.Vector3>(currentForces);
        var loadCaseInds = FebLoadCaseInds;

        for (var counter = 0; counter < lcForcesList.Count; counter++)
        {
            lcForcesList[loadCaseInds[counter]] = currentForces[counter];
        }

        return lcForcesList;
    }

    /// <summary>
    /// Same scattering as LCMaxDispOrdered, applied to elastic energies.
    /// </summary>
    public List<double> LCElasticEnergyOrdered()
    {
        var currentEnergies = LCElasticEnergy;
        var lcEnergyList = new List<double>(currentEnergies);
        var loadCaseInds = FebLoadCaseInds;

        for (var counter = 0; counter < lcEnergyList.Count; counter++)
        {
            lcEnergyList[loadCaseInds[counter]] = currentEnergies[counter];
        }

        return lcEnergyList;
    }

    /// <summary>
    /// Non-generic enumeration also uses the flattening enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
