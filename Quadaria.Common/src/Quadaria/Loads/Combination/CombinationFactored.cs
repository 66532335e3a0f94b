/*
 * Leaf of a load-combination expression: a named load with a CombinationFactor that defaults to 1.
 * And, AndLF and Or put this leaf as the first child of a new composite and append the argument.
 * Scaled returns a new leaf, while Neg replaces the factor on this instance.
 */
using System.Collections.Generic;
using Quadaria.Loads;

namespace Quadaria.Loads.Combination
{
  public class CombinationFactored : CombinationExpression
  {
    private readonly string name_;
    private CombinationFactor facs_;

    public CombinationFactored(string name, CombinationFactor facs)
    {
      this.name_ = name;
      this.facs_ = facs;
    }

    public CombinationFactored(string name)
    {
      this.name_ = name;
      facs_ = new CombinationFactor(1);
    }

    /// <summary>
    /// Returns a one-element list holding this leaf, so code that walks children reaches the leaf
    /// itself.
    /// </summary>
    public override IReadOnlyList<CombinationExpression> CombinationExpressions => new List<CombinationExpression>() {
      this };
    public string Name => name_;
    public CombinationFactor Facs => facs_;

    public override R accept<R>(RulesVisitor<R> visitor)
    {
      return visitor.VisitFACT(this);
    }

    public override CombinationExpression And(CombinationExpression v)
    {
      var res = new CombinationAND(this);
      res.And(v);
      return res;
    }

    public override CombinationExpression AndLF(CombinationExpression v)
    {
      var res = new CombinationANDLF(this);
      res.AndLF(v);
      return res;
    }

    /// <summary>
    /// Changes this leaf in place, so every composite that references it sees the negated factor.
    /// </summary>
    public override CombinationExpression Neg()
    {
      facs_ = this.facs_.Neg();
      return this;
    }

    public override CombinationExpression Or(CombinationExpression v)
    {
      var res = new CombinationOR(this);
      res.Or(v);
      return res;
    }

    public override CombinationExpression Scaled(CombinationFactor factor)
    {
      return new CombinationFactored(Name, Facs.Scaled(factor));
    }

    public override string ToString()
    {
      // A unity factor prints only the name, such as G; otherwise the result is 1.35*G or
      // (1.5|0)*G.
      if(this.Facs.IsUnity())
        return this.Name;
      return this.Facs?.ToString() + "*" + this.Name;
    }
  }
}
