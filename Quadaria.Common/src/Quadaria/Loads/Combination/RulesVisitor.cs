/*
 * Expands parsed combination rules into concrete LoadCase lists by walking their expression trees
 * with a visitor. RulesVisitorExpander keeps a memo of expanded names and a set of names currently
 * being expanded. Visit starts each rule not yet in the memo, and references to other rules
 * recurse through VisitFACT and VisitSentences, so a rule may be used before its own line appears.
 * A name met again while still under construction is recorded with no items and reported as a
 * circular reference. Intermediate results travel as VisitorLoadCaseCombination values, which hold
 * an upper and a lower set, each scaled by its own factor from the reference.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
  /// <summary>
  /// R is the value produced for each visited node; by default VisitSentence just visits the
  /// sentence's expression.
  /// </summary>
  public abstract class RulesVisitor<R>
  {
    public abstract R VisitAND(CombinationAND combi);
    public abstract R VisitANDLF(CombinationANDLF combi);
    public abstract R VisitFACT(CombinationFactored combi);
    public abstract R VisitOR(CombinationOR combi);
    public abstract R VisitSentences(List<CombinationSentence> sentences);
    public virtual R VisitSentence(CombinationSentence sentence)
    {
      return sentence.expr.accept(this);
    }
  }

  public class RulesVisitorExpander : RulesVisitor<VisitorLoadCaseCombination>
  {
    /// <summary>
    /// Names whose sentences are being visited right now; meeting one of them again signals a
    /// cycle.
    /// </summary>
    private readonly HashSet<string> _idsUnderConstructions = new HashSet<string>();
    private readonly MultiMap<string, CombinationSentence> _id2Rules = new MultiMap<string, CombinationSentence>();
    /// <summary>
    /// Memo of finished expansions per name; a key with zero items marks a name caught in a cycle.
    /// </summary>
    private MultiMap<string, LoadCase> _id2LoadCasesCombinations = new MultiMap<string, LoadCase>();
    /// <summary>
    /// Grows when a reference matches no known load case name, so that name is then treated as a
    /// load case of its own.
    /// </summary>
    private HashSet<string> _loadCaseNames = new HashSet<string>();
    private readonly Dictionary<string, LoadCase> _id2LoadCase = new Dictionary<string, LoadCase>();
    private string _warning = string.Empty;

    public RulesVisitorExpander(
        MultiMap<string, CombinationSentence> id2Rules, HashSet<LoadCase> loadCases)
    {
      _loadCaseNames = loadCases.Select(i => i.Name).ToHashSet();
      _id2LoadCase = loadCases.ToDictionary(i => i.Name, i => i);
      _id2Rules = id2Rules;
    }

    public string Warning => _warning;

    public List<string> LoadCaseNames => _loadCaseNames.ToList();

    private bool IsExpanded(string id)
    {
      return _id2LoadCasesCombinations.ContainsKey(id);
    }

    /// <summary>
    /// Expands each rule name once, covering all of its sentences together, and skips names already
    /// pulled in through another rule's references. The result has one LoadCaseCombination per memo
    /// key.
    /// </summary>
    public IEnumerable<LoadCaseCombination> Visit()
    {
      foreach (var pair in _id2Rules)
        if (!IsExpanded(pair.Key))
          VisitSentences(pair.Value);
      return _id2LoadCasesCombinations.Select(i => new LoadCaseCombination(i.Key, i.Value));
    }

    /// <summary>
    /// Visits every term first, then folds them with LoadCase.And from the last term backwards,
    /// merging each term's upper and lower sets.
    /// </summary>
    public override VisitorLoadCaseCombination VisitAND(CombinationAND combi)
    {
      var terms = new List<VisitorLoadCaseCombination>();
      foreach (var term in combi.CombinationExpressions)
        terms.Add(term.accept(this));
      return new VisitorLoadCaseCombination(VisitANDHelper(terms));
    }

    public override VisitorLoadCaseCombination VisitANDLF(CombinationANDLF combi)
    {
      var terms = new List<VisitorLoadCaseCombination>();
      foreach (var term in combi.CombinationExpressions)
        terms.Add(term.accept(this));
      if (terms.Count == 0) return new VisitorLoadCaseCombination();

      var result = new List<LoadCase>();
      // Each pass combines the front term's upper set with the lower sets of all the other terms,
      // then moves that term to the back. For A&B&C the passes give A.Upper with B and C lower,
      // B.Upper with C and A lower, and C.Upper with A and B lower, and the results are
      // concatenated.
      for (var i = 0; i < terms.Count; ++i)
      {
        var t = terms[0];
        terms.RemoveAt(0);
        // A copy is passed because the helper removes elements from its list.
        var rest = VisitANDLFHelper(new List<VisitorLoadCaseCombination>(terms));
        result.AddRange(LoadCase.And(t.Upper.ToList(), rest));
        terms.Add(t);
      }
      return new VisitorLoadCaseCombination(result);
    }

    /// <summary>
    /// Resolution order: an already expanded name first, then a rule name expanded on demand, then
    /// load case names, possibly matched by wildcard.
    /// </summary>
    public override VisitorLoadCaseCombination VisitFACT(CombinationFactored combi)
    {
      // variables have to be already defined and remain immutable
      if (UtilsRegularExpression.TryGetValue(_id2LoadCasesCombinations, combi.Name, out List<LoadCase> loadCases))
      {
        // A name can already have entries from an earlier sentence while a later sentence of the
        // same name refers back to it.
        if (_idsUnderConstructions.Contains(combi.Name))
        {
          // break circular reference
          _id2LoadCasesCombinations.Add(combi.Name, new List<LoadCase>());
          throw new System.ArgumentException(
              "The names '" +
              System.String.Join(", ", _id2LoadCasesCombinations.KeysWithZeroItems().ToArray()) +
              "' are part of a circular reference.");
        }
        return new VisitorLoadCaseCombination(loadCases, combi.Facs);
      }
      else if (UtilsRegularExpression.TryGetValue(_id2Rules, combi.Name, out List<CombinationSentence> sentences))
      {
        if (!_id2LoadCasesCombinations.TryGetValue(combi.Name, out loadCases))
          loadCases = VisitSentences(sentences).ToList();

        return new VisitorLoadCaseCombination(loadCases, combi.Facs);
      }

      // A name that matches nothing is added as a new load case, so it still appears in the
      // output.
      var names = UtilsRegularExpression.TryGetNames(_loadCaseNames, combi.Name).ToList();
      if (names.Count == 0)
      {
        _loadCaseNames.Add(combi.Name);
        names.Add(combi.Name);
      }

      // combi.Name could be just a wildcard expression from which follows
      // that not necessarily only one load case will be inserted.
      // Therefore the wildcard expression will be expaned to all possible
      // load cases.
      var expandedNames = names.Select(i => _id2LoadCase.TryGetValue(i, out LoadCase lc) ? lc : new LoadCase(i));
      // The upper list uses the upper factor and the lower list the lower factor; a zero factor
      // gives an empty-named LoadCase with factor 0 in place of the named case.
      return new VisitorLoadCaseCombination(
        expandedNames.Select(i => (combi.Facs.Upper != 0d) ? new LoadCase(i, combi.Facs.Upper) : new LoadCase("", 0d)),
        expandedNames.Select(i => (combi.Facs.Lower != 0d) ? new LoadCase(i, combi.Facs.Lower) : new LoadCase("", 0d)));
    }

    public override VisitorLoadCaseCombination VisitOR(CombinationOR combi)
    {
      // A plain union: the upper and lower sets of all alternatives are merged.
      var visitor = new VisitorLoadCaseCombination();
      foreach (var term in combi.CombinationExpressions)
        visitor.Or(term.accept(this));
      return visitor;
    }

    /// <summary>
    /// Marks the name before visiting and unmarks it afterwards, so any reference back to it during
    /// the visit is caught. On success the merged result is added to the memo under the name.
    /// </summary>
    public override VisitorLoadCaseCombination VisitSentence(CombinationSentence sentence)
    {
      // circular reference that breaks by creating a new sentence without
      // the back reference
      if (_idsUnderConstructions.Contains(sentence.exprName))
      {
        _id2LoadCasesCombinations.Add(sentence.exprName, new List<LoadCase>());
        throw new System.ArgumentException(
            "The names '" +
            System.String.Join(", ", _id2LoadCasesCombinations.KeysWithZeroItems().ToArray()) +
            "' are part of a circular reference.");
      }

      _idsUnderConstructions.Add(sentence.exprName);
      var visitor = sentence.expr.accept(this);
      _id2LoadCasesCombinations.Add(sentence.exprName, visitor.ToList());
      _idsUnderConstructions.Remove(sentence.exprName);
      return visitor;
    }

    /// <summary>
    /// Several sentences for one name act as alternatives, so their results are unioned.
    /// </summary>
    public override VisitorLoadCaseCombination VisitSentences(List<CombinationSentence> sentences)
    {
      var visitor = new VisitorLoadCaseCombination();
      foreach (var sentence in sentences)
        visitor.Or(VisitSentence(sentence));
      return visitor;
    }

    /// <summary>
    /// Recursive right fold that consumes its list; when one term remains, its cases are rebuilt
    /// one by one with new LoadCase(i).
    /// </summary>
    private List<LoadCase> VisitANDHelper(List<VisitorLoadCaseCombination> terms)
    {
      var t = terms[0];
      if (terms.Count == 1)
        return new List<LoadCase>(t.ToList().Select(i => new LoadCase(i)));
      terms.RemoveAt(0);
      var rest = VisitANDHelper(terms);
      return LoadCase.And(t.ToList(), rest);
    }

    /// <summary>
    /// The same fold as VisitANDHelper, but over lower sets only.
    /// </summary>
    private List<LoadCase> VisitANDLFHelper(List<VisitorLoadCaseCombination> terms)
    {
      var t = terms[0];
      if (terms.Count == 1)
        return new List<LoadCase>(t.Lower);
      terms.RemoveAt(0);
      var rest = VisitANDLFHelper(terms);
      return LoadCase.And(t.Lower.ToList(), rest);
    }
  }

  /// <summary>
  /// A pair of sets, one per factor of a reference: Facs.Item1 goes to Upper and Facs.Item2 to
  /// Lower. The sets drop duplicates by LoadCase equality.
  /// </summary>
  public class VisitorLoadCaseCombination
  {
    /// <summary>
    /// A factor smaller than this in magnitude counts as zero.
    /// </summary>
    private const double Tolerance = 1e-10;
    private readonly HashSet<LoadCase> _lower;
    private readonly HashSet<LoadCase> _upper;

    public VisitorLoadCaseCombination()
    {
      _upper = new HashSet<LoadCase>();
      _lower = new HashSet<LoadCase>();
    }

    public VisitorLoadCaseCombination(VisitorLoadCaseCombination other)
    {
      _upper = new HashSet<LoadCase>(other._upper);
      _lower = new HashSet<LoadCase>(other._lower);
    }

    public VisitorLoadCaseCombination(List<LoadCase> loadCases, CombinationFactor factors)
    {
      double factor = factors.Facs.Item1;
      // A zero factor replaces the whole set with a single empty-named LoadCase, e.g. factors
      // (1.5, 0) give scaled cases in Upper and only that placeholder in Lower.
      if (System.Math.Abs(factor) < Tolerance)
        _upper = new HashSet<LoadCase> { new LoadCase("") };
      else
      {
        _upper = new HashSet<LoadCase>();
        foreach (var loadCase in loadCases) _upper.Add(loadCase.Scale(factor));
      }

      _lower = new HashSet<LoadCase>();
      factor = factors.Facs.Item2;
      if (System.Math.Abs(factor) < Tolerance)
        _lower = new HashSet<LoadCase> { new LoadCase("") };
      else
      {
        _lower = new HashSet<LoadCase>();
        foreach (var loadCase in loadCases) _lower.Add(loadCase.Scale(factor));
      }
    }

    /// <summary>
    /// Everything goes into Upper and Lower stays empty, so ToList returns just these cases.
    /// </summary>
    public VisitorLoadCaseCombination(List<LoadCase> loadCases)
    {
      _upper = new HashSet<LoadCase>(loadCases);
      _lower = new HashSet<LoadCase>();
    }

    /// <summary>
    /// A null argument leaves that side empty.
    /// </summary>
    public VisitorLoadCaseCombination(LoadCase upper, LoadCase lower)
    {
      _upper = upper != null ? new HashSet<LoadCase> { upper } : new HashSet<LoadCase>();
      _lower = lower != null ? new HashSet<LoadCase> { lower } : new HashSet<LoadCase>();
    }

    public VisitorLoadCaseCombination(IEnumerable<LoadCase> upper, IEnumerable<LoadCase> lower)
    {
      _upper = upper.ToHashSet();
      _lower = lower.ToHashSet();
    }

    public HashSet<LoadCase> Upper => _upper;
    public HashSet<LoadCase> Lower => _lower;

    /// <summary>
    /// Changes this instance in place rather than returning a new one.
    /// </summary>
    public void Or(VisitorLoadCaseCombination other)
    {
      _upper.UnionWith(other._upper);
      _lower.UnionWith(other._lower);
    }

    /// <summary>
    /// The list follows the set's enumeration order, not the order the cases were added.
    /// </summary>
    public List<LoadCase> ToList()
    {
      HashSet<LoadCase> union = new HashSet<LoadCase>(_upper);
      union.UnionWith(_lower);
      return union.ToList();
    }
  }
}
