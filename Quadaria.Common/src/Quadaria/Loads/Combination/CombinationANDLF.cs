/*
 * Represents a group of load-combination expressions that prints joined by "&" and dispatches to
 * the visitor's VisitANDLF. AndLF and Neg change this instance and return it. Or and Scaled build
 * new objects and leave this group as it is.
 */
using System.Linq;
using System.Collections.Generic;
using System.Numerics;

using Quadaria.Loads;

namespace Quadaria.Loads.Combination
{
  public class CombinationANDLF : CombinationFactoredComposite
  {
    public CombinationANDLF(CombinationExpression v)
    {
      loadCombis_.Add(v);
    }

    public CombinationANDLF()
    {
    }

    protected override CombinationFactoredComposite Clone()
    {
      var c = new CombinationANDLF();
      c.loadCombis_.AddRange(this.CombinationExpressions);
      return c;
    }

    public override IReadOnlyList<CombinationExpression> CombinationExpressions => loadCombis_;

    public override R accept<R>(RulesVisitor<R> visitor)
    {
      return visitor.VisitANDLF(this);
    }

    public override CombinationExpression AndLF(CombinationExpression v)
    {
      loadCombis_.Add(v);
      return this;
    }

    /// <summary>
    /// Negates each child through its own Neg, which for CombinationFactored children rewrites
    /// their factor, so the change also shows wherever those children are shared.
    /// </summary>
    public override CombinationExpression Neg()
    {
      loadCombis_.ForEach(x => x.Neg());
      return this;
    }

    /// <summary>
    /// Wraps this whole group as the first operand of a new CombinationOR rather than appending to
    /// it.
    /// </summary>
    public override CombinationExpression Or(CombinationExpression v)
    {
      var orComb = new CombinationOR(this);
      orComb.Or(v);
      return orComb;
    }

    /// <summary>
    /// Builds a new group from each child's Scaled result; for a factored child, upper is
    /// multiplied by upper and lower by lower.
    /// </summary>
    public override CombinationExpression Scaled(CombinationFactor factor)
    {
      CombinationANDLF scaled = new CombinationANDLF();
      scaled.loadCombis_.AddRange(loadCombis_.Select(i => i.Scaled(factor)).ToList());
      return scaled;
    }

    public override string ToString()
    {
      return string.Join("&", loadCombis_.Select(i => "(" + i.ToString() + ")").ToArray());
    }
  }
}
