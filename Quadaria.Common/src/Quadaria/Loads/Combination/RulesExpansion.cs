/*
 * Expands named combination rules into the load cases each name produces, walking each rule's
 * expression tree as a visitor that returns upper and lower case sets. A factored reference to a
 * rule not yet expanded expands that rule on the spot through VisitSentences. Finished ids go into
 * a result map, and ids still being visited are tracked so that reaching one again raises a
 * circular-reference ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
    public class RulesExpansion : RulesVisitor<CombinationLoadCases>
    {
        /// <summary>
        /// Null until Visit runs; any key present counts as expanded.
        /// </summary>
        private MultiMap<string, LoadCase> _id2LoadCasesCombinations;
        private bool IsExpanded(string id) { return _id2LoadCasesCombinations.ContainsKey(id); }
        private readonly HashSet<string> _idsUnderConstructions = new HashSet<string>();
        private readonly MultiMap<string, CombinationSentence> _id2Rules = new MultiMap<string, CombinationSentence>();
        private string _warning = string.Empty;

        #region Constructors

        public RulesExpansion(MultiMap<string, CombinationSentence> id2Rules) { _id2Rules = id2Rules; }

        #endregion

        #region Properties

        public string Warning => _warning;

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the result map, so each call starts over, and skips ids already expanded
        /// through an earlier rule's references. The returned query is lazy but bound to this
        /// call's map.
        /// </summary>
        public IEnumerable<LoadCaseCombination> Visit()
        {
            _id2LoadCasesCombinations = new MultiMap<string, LoadCase>();
            foreach (var item in _id2Rules)
                if (!IsExpanded(item.Key))
                    VisitSentences(item.Value);

            return from i in _id2LoadCasesCombinations select new LoadCaseCombination(i.Key, i.Value);
        }

        public override CombinationLoadCases VisitAND(CombinationAND combi)
        {
            var casesList = new List<CombinationLoadCases>();
            foreach (var comb in combi.CombinationExpressions)
                casesList.Add(comb.accept(this));

            // Each operand is flattened with ToList, so AND combines both its upper and lower
            // cases, and the helper folds them from the right; at least one operand is expected,
            // since the helper reads terms[0].
            return new CombinationLoadCases(VisitANDHelper(casesList));
        }

        public override CombinationLoadCases VisitANDLF(CombinationANDLF combi)
        {
            var casesList = new List<CombinationLoadCases>();
            foreach (var comb in combi.CombinationExpressions)
                casesList.Add(comb.accept(this));

            if (casesList.Count == 0) return new CombinationLoadCases();
            var res = new List<LoadCase>();
            // Each operand leads once with its Upper cases while the rest contribute Lower: for A,
            // B, C this gives A.Upper with B and C Lower, then B.Upper with C and A Lower, then
            // C.Upper with A and B Lower, and the list ends in its original order.
            for (var i = 0; i < casesList.Count; i++)
            {
                var first = casesList[0];
                casesList.RemoveAt(0);
                // A copy is passed because the helper removes items from its list.
                var others = VisitANDLFHelper(new List<CombinationLoadCases>(casesList));
                res.AddRange(LoadCase.And(first.Upper.ToList(), others));
                casesList.Add(first);
            }

            return new CombinationLoadCases(res);
        }

        public override CombinationLoadCases VisitFACT(CombinationFactored combi)
        {
            var idsExist = UtilsRegularExpression.TryGetValue<LoadCase>(_id2LoadCasesCombinations, combi.Name, out var lcs);
            // A stored rule is rescaled from its flat list, so Facs.Item1 and Item2 each apply to
            // every stored case.
            if (idsExist)
            {
                if (_idsUnderConstructions.Contains(combi.Name))
                {
                    _id2LoadCasesCombinations.Add(combi.Name, new List<LoadCase>());
                    throw new ArgumentException($"The names '{string.Join(", ", _id2LoadCasesCombinations.KeysWithZeroItems().ToArray())}' are part of a circular reference.");
                }

                return new CombinationLoadCases(lcs, combi.Facs);
            }

            if (UtilsRegularExpression.TryGetValue<CombinationSentence>(_id2Rules, combi.Name, out var sentences))
            {
                // when during the creation of the rule the sub-rule has not yet been created
                if (!_id2LoadCasesCombinations.TryGetValue(combi.Name, out var res))
                    res = VisitSentences(sentences).ToList();
                return new CombinationLoadCases(res, combi.Facs);
            }

            // A name that is neither expanded nor a rule is a basic load case, built once with the
            // upper factor and once with the lower.
            var upper = new LoadCase(combi.Name, (combi.Facs).Upper);
            var lower = new LoadCase(combi.Name, (combi.Facs).Lower);
            
            return new CombinationLoadCases(upper, lower);
        }

        public override CombinationLoadCases VisitOR(CombinationOR combi)
        {
            var res = new CombinationLoadCases();
            foreach (var comb in combi.CombinationExpressions) res.Or(comb.accept(this));
            return res;
        }

        public override CombinationLoadCases VisitSentence(CombinationSentence sentence)
        {
            // If A refers to B and B to A, visiting A marks A, B is expanded on the spot and
            // marked, and B's reference to A arrives here. A gets an empty list and the message
            // names every id without cases.
            if (_idsUnderConstructions.Contains(sentence.exprName))
            {
                _id2LoadCasesCombinations.Add(sentence.exprName, new List<LoadCase>());
                throw new ArgumentException($"The names '{String.Join(", ", _id2LoadCasesCombinations.KeysWithZeroItems().ToArray())}' are part of a circular reference.");
            }

            _idsUnderConstructions.Add(sentence.exprName);

            var val = sentence.expr.accept(this);
            // The stored list merges upper and lower, and the mark is cleared only on success.
            _id2LoadCasesCombinations.Add(sentence.exprName, val.ToList());
            _idsUnderConstructions.Remove(sentence.exprName);

            return val;
        }

        public override CombinationLoadCases VisitSentences(List<CombinationSentence> sentences)
        {
            var res = new CombinationLoadCases();
            foreach (var sentence in sentences) res.Or(VisitSentence(sentence));

            return res;
        }

        #endregion

        #region Helpers

        private List<LoadCase> VisitANDHelper(List<CombinationLoadCases> terms)
        {
            var first = terms[0];

            if (terms.Count == 1) return new List<LoadCase>(first.ToList());

            terms.RemoveAt(0);
            var res = VisitANDHelper(terms);
            return LoadCase.And(first.ToList(), res);
        }
        
        private List<LoadCase> VisitANDLFHelper(List<CombinationLoadCases> terms)
        {
            var first = terms[0];
            if (terms.Count == 1) 
                return new List<LoadCase>(first.Lower);

            terms.RemoveAt(0);
            var res = VisitANDLFHelper(terms);

            return LoadCase.And(first.Lower.ToList(), res);
        }

        #endregion
    }
}
