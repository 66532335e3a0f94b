using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Algorithms.CalculationFlow;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    /// Represents the list of load-case combinations that need to be calculated 
    /// in order to provide results for all load-case combinations which may
    /// contain duplicates and also fill the urge to generate such results on demand.
    /// The final intention is to calculate only distinct load-cases and make them available
    /// by means of load-case combinations to a user.
    /// </summary>
    public class LoadCaseActivation : LoadCaseCombinationList
    {
        /// <summary>
        /// Collects calculation steps, merged one at a time, for each distinct combination.
        /// </summary>
        private CalculationFlow _calcFlow = new CalculationFlow();

        /// <summary>
        /// the load-case combinations that have to be calculated in order to satisfy the user.
        /// In the end they will be distinct.
        /// </summary>
        private readonly List<LoadCaseCombination> _analysisLoadCaseCombinations
        = new List<LoadCaseCombination>();

        /// <summary>
        /// the mapping of <see cref="LoadCase"/> to <see cref="feb"/> load-case index.
        /// </summary>
        private Dictionary<LoadComponent, int> _loadCase2FebLoadCaseInd
            = new Dictionary<LoadComponent, int>();

        /// <summary>
        /// Lists for each load-case to be computed all contributing load-cases
        /// in terms of the indicies in the <see cref="feb"/> model and the factors.
        /// </summary>
        private Dictionary<string, List<Tuple<LoadComponent, double>>> _loadCaseContributions
            = new Dictionary<string, List<Tuple<LoadComponent, double>>>();

        public LoadCaseActivation() { }

        public LoadCaseActivation(IEnumerable<LoadCaseCombination> loadCaseCombinations)
        {
            // Registers every combination, duplicates included; the next loop then builds steps
            // only for distinct ones.
            foreach (var lcc in loadCaseCombinations) Add(lcc);

            var hs = new HashSet<LoadCaseCombination>();

            foreach (var lcc in loadCaseCombinations)
            {
                // HashSet.Add returns false for a combination already seen, so its step is not
                // created twice.
                if (!hs.Add(lcc)) continue;

                // common load-inputs for all calculation parameter
                ICalculationStep calcStep = CalculationStepFactory.Instance().CreateCalculationStep(lcc);
                if (calcStep != null)
                {
                    _analysisLoadCaseCombinations.AddRange(calcStep.LoadCaseCombinations());
                    _calcFlow.TryMerge(calcStep);
                }
                
            }    
        }

        public IReadOnlyList<LoadCaseCombination> AnalysisLoadCaseCombinations
            => _analysisLoadCaseCombinations;

        public CalculationFlow CalculationFlow => _calcFlow;

        public LoadCaseActivation Clone()
        {
            // MemberwiseClone shares references with the source; Copy then gives the clone its own
            // maps.
            var clone = (LoadCaseActivation) MemberwiseClone();
            clone.Copy(this);
            return clone;
        }
        
        public override void Copy(LoadCaseCombinationList other)
        {
            base.Copy(other);
            if (other is LoadCaseActivation rhs)
            {
                _loadCase2FebLoadCaseInd 
                    = new Dictionary<LoadComponent, int>(rhs._loadCase2FebLoadCaseInd);
                // A new dictionary with its own contribution lists, copied from the source.
                _loadCaseContributions
                    = rhs._loadCaseContributions.ToDictionary(
                        kv => kv.Key, kv => new List<Tuple<LoadComponent, double>>(kv.Value));
            }
        }

        public bool TryGetFebLoadCaseInds(string loadCaseCombinationId, out List<int> inds)
        {
            var found = TryGetLoadCaseCombination(loadCaseCombinationId, out var lcc);
            // Throws KeyNotFoundException if a load case of the combination has no index yet.
            inds = found
                ? lcc.LoadCases.Select(i => _loadCase2FebLoadCaseInd[i]).ToList()
                : new List<int>();
            return found;
        }

        public List<int> FebLoadCaseInds(LoadCaseCombination loadCaseCombination)
        {
            var inds = new List<int>();
            foreach (var loadCase in loadCaseCombination.LoadCases)
            {
                // Load cases without an index are skipped silently, so the result may be shorter
                // than LoadCases.
                if (_loadCase2FebLoadCaseInd.TryGetValue(loadCase, out var ind))
                    inds.Add(ind);
            }

            return inds;
        }

        public IReadOnlyList<int> FebLoadCaseInds(string loadCaseCombinationId)
            => LoadCaseCombinations
                .Where(i => i.Name == loadCaseCombinationId)
                .SelectMany(x => x.LoadCases)
                .Select(y => _loadCase2FebLoadCaseInd[y])
                .ToList();

        public IEnumerable<int> FebLoadCaseInds(Model model,
                IEnumerable<string> loadCaseCombinationIds)
        {
            var result = new List<int>();
            foreach (var loadCaseCombinationId in loadCaseCombinationIds)
            {
                (LoadCaseCombination myLcc, IEnumerable<int> loadCaseIndicies)
                    = StateSelectorFactory.SelectLoadCases(loadCaseCombinationId, model);

                if (TryGetFebLoadCaseInds(myLcc.Name, out var myInds))
                {
                    // The selected positions index into the combination's own list of solver
                    // indices.
                    result.AddRange(loadCaseIndicies.Select(idx => myInds[idx]));
                }
            }
            return result;
        }

        public int FebLoadCaseInd(LoadCase loadCase)
            => _loadCase2FebLoadCaseInd[loadCase];

        public bool TryFebLoadCaseInd(LoadCase loadCase, out int febLoadCaseInd)
            => _loadCase2FebLoadCaseInd.TryGetValue(loadCase, out febLoadCaseInd);

        /// <summary>
        /// Indexes and corresponding factors in order to efficiently address all contributing
        /// load-cases to a given load-case by id.
        /// </summary>
        /// <param name="loadCaseId"></param>
        /// <returns></returns>
        public Tuple<feb.VectIndexes, feb.VectReal> ContributionIndexesFactors(string loadCaseId)
        {
            if (_loadCaseContributions.TryGetValue(loadCaseId, out var contribs))
            {
                var inds = new feb.VectIndexes(contribs.Select(i => _loadCase2FebLoadCaseInd[i.Item1]).ToList());
                var facs = new feb.VectReal(contribs.Select(i => i.Item2).ToList());
                return new Tuple<feb.VectIndexes, feb.VectReal>(inds, facs);
            }

            // An unknown id gives two empty vectors instead of throwing.
            return new Tuple<feb.VectIndexes, feb.VectReal>(new feb.VectIndexes(), new feb.VectReal());
        }
        
        public List<Tuple<int, double>> ContributionsIndexFactor(string loadCaseId)
        {
            if (loadCaseId == null) return new List<Tuple<int, double>>();

            if (_loadCaseContributions.TryGetValue(loadCaseId, out var contribs))
            {
                var l = new List<Tuple<int, double>>();
                foreach (var tuple in contribs)
                    l.Add(new Tuple<int, double>(_loadCase2FebLoadCaseInd[tuple.Item1], tuple.Item2));

                return l;
            }
            return new List<Tuple<int, double>>();
        }

        /// <summary>
        /// Throws a useful exception in case the <see cref="CalculationModel"/>
        /// does not recognizes the index.
        /// </summary>
        /// <param name="lc_ind"></param>
        public void checkLoadCaseIndex(int lc_ind)
        {
            // Valid indices run from 0 to NumberOfLoadCases - 1.
            if (lc_ind > NumberOfLoadCases - 1 || lc_ind < 0)
                throw new Exception("Index of load-case index is out of range. You provided " + lc_ind +
                                    " while there are only " + NumberOfLoadCases +
                                    " load-cases defined. The load-case index is zero based.");
        }

        /// <summary>
        /// Provides the list of indexes in the feb model for a given load-case.
        /// </summary>
        /// <param name="loadCaseCombinationName"></param>
        /// <returns></returns>
        public List<int> febLoadCaseInds(string loadCaseCombinationName)
        {
            // A null name gives an empty list, while an unknown name throws.
            if (loadCaseCombinationName == null) return new List<int>();
            if (TryGetFebLoadCaseInds(loadCaseCombinationName, out var inds))
                return inds;

            throw new KeyNotFoundException("unknown load-case '" + loadCaseCombinationName + "' encountered.");
        }

        /// <summary>
        /// Load cases are distinct elements calculated within the feb.
        /// Load-case combinations are then linear combinations of load-cases.
        /// In here, we add a load case to be calculated.
        /// This affects the number of load-cases and implicitly
        /// also the number of load-case combinations that we
        /// calculate and therefore have to store in feb.
        /// </summary>
        /// <param name="loadCaseCombination"></param>
        /// <param name="febmodel"></param>
        /// <returns></returns>
        public int Add(LoadCaseCombination loadCaseCombination, feb.Model febmodel)
        {
            // store load-case combination that need to 
            // be calculated within feb.
            Add(loadCaseCombination);

            // add all load-cases that need to be calculated 
            // as part of the current load-case-combination
            var n = febmodel.numberOfLoadCases();
            // The solver combination covers the index range [n, n + count) after the existing load
            // cases. swigCMemOwn = false hands ownership of the native object to febmodel.
            var feb_load_case_combi = new feb.LoadCaseCombination(n, n + loadCaseCombination.LoadCases.Count) {swigCMemOwn = false};
            return febmodel.add(feb_load_case_combi);
        }

        public void Clean(Model model)
        {
            // Once the flow has run, the state is kept, so the results stay consistent with the
            // indices.
            if (CalculationFlow.Executed)
                return;

            // Each clear returns a new native model, which the managed wrapper must own so the
            // native memory is released.
            model.febmodel = model.febmodel.clear_states_collection();
            model.febmodel.swigCMemOwn = true;

            model.febmodel = model.febmodel.clear_load_case_combinations();
            model.febmodel.swigCMemOwn = true;

            Clear();

            _calcFlow = new CalculationFlow();
            _loadCase2FebLoadCaseInd = new Dictionary<LoadComponent, int>();
            _loadCaseContributions = new Dictionary<string, List<Tuple<LoadComponent, double>>>();
        }

        #region private members

        /// <summary>
        /// Add a linear combination of load-cases that need to be calculated.
        /// Enforcing the system to consider the relevant load-cases when
        /// calculating a load-case combination defined as a linear combination
        /// of load-cases
        /// </summary>
        /// <param name="loadCaseCombination"></param>
        protected override void Add(LoadCaseCombination loadCaseCombination)
        {
            base.Add(loadCaseCombination);

            // A combination with no load cases gets a placeholder case named after itself, so it
            // still gets an index.
            if (loadCaseCombination.LoadCases.Count == 0)
                loadCaseCombination.Or(new LoadCase(loadCaseCombination.Name));

            // New indices continue from the current map size, so indices stay dense with no gaps.
            var lc_num = _loadCase2FebLoadCaseInd.Count;
            var known = new HashSet<LoadComponent>(_loadCase2FebLoadCaseInd.Keys);

            // generate an continuous index 
            foreach (var loadCase in loadCaseCombination.LoadCases)
                if (!_loadCase2FebLoadCaseInd.ContainsKey(loadCase))
                    _loadCase2FebLoadCaseInd[loadCase] = lc_num++;

            // store load-case contribution relations and factors based
            // on load-case names
            foreach (var combi in loadCaseCombination.LoadCases.Where(lc => !known.Contains(lc)).Distinct())
                foreach (var loadCaseContribution in combi.GetLoadLeafContributions())
                {
                    // The list is created on first sight of a leaf name, and later combinations
                    // append to it.
                    if (!_loadCaseContributions.TryGetValue(loadCaseContribution.Item1.Name, out var combReferences))
                    {
                        combReferences = new List<Tuple<LoadComponent, double>>();
                        _loadCaseContributions[loadCaseContribution.Item1.Name] = combReferences;
                    }
                    combReferences.Add(new Tuple<LoadComponent, double>(combi, loadCaseContribution.Item2));
                }
        }

        #endregion private members
    }
}
