/*
 * Abstract node of a load-combination expression tree: each node exposes its children, accepts a
 * RulesVisitor, and offers And, AndLF, Or, Neg and Scaled to build larger expressions.
 */
using System.Collections.Generic;

namespace Quadaria.Loads.Combination
{
  public abstract class CombinationExpression
  {
    protected CombinationExpression() { }

    public abstract IReadOnlyList<CombinationExpression> CombinationExpressions { get; }

    public abstract R accept<R>(RulesVisitor<R> visitor);

    public abstract CombinationExpression And(CombinationExpression other);

    public abstract CombinationExpression AndLF(CombinationExpression other);

    public abstract CombinationExpression Neg();

    public abstract CombinationExpression Scaled(CombinationFactor factor);

    public abstract CombinationExpression Or(CombinationExpression other);
  }

}
