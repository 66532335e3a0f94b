/*
 * Represents a sum of load-combination expressions: the children sit in the inherited loadCombis_
 * list, print joined by "+", and dispatch to the visitor's VisitAND.
 */
using System.Linq;
using System.Numerics;
using System.Collections.Generic;

using Quadaria.Loads;

namespace Quadaria.Loads.Combination
{
  public class CombinationAND : CombinationFactoredComposite
  {
    public CombinationAND(CombinationExpression v)
    {
      loadCombis_.Add(v);
    }

    protected CombinationAND() : base() { }

    public override IReadOnlyList<CombinationExpression> CombinationExpressions => loadCombis_;

    /// <summary>
    /// Copies only the child references into a new instance, so later appends to either list stay
    /// separate while the children themselves stay shared.
    /// </summary>
    protected override CombinationFactoredComposite Clone()
    {
      var c = new CombinationAND();
      c.loadCombis_.AddRange(this.CombinationExpressions);
      return c;
    }

    public override R accept<R>(RulesVisitor<R> visitor)
    {
      return visitor.VisitAND(this);
    }

    /// <summary>
    /// Appends in place and returns this same instance, so repeated And calls grow one flat list
    /// instead of nesting.
    /// </summary>
    public override CombinationExpression And(CombinationExpression v)
    {
      loadCombis_.Add(v);
      return this;
    }

    /// <summary>
    /// For children G and 1.35*Q the result is (G)+(1.35*Q).
    /// </summary>
    public override string ToString()
    {
      return string.Join("+",loadCombis_.Select(i => "("+i.ToString()+")").ToArray());
    }
  }
}
