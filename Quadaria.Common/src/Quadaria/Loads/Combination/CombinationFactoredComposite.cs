/*
 * Abstract base for composite combination expressions that keep their child expressions in one
 * shared list. And, AndLF and Or each wrap the current composite in a new operator node and apply
 * the operator to that node, returning the node. Neg changes the children in place, while Scaled
 * builds a new composite.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    /// Represents a combination of multiple expressions
    /// generated either from load-types, load-cases or other
    /// combinations by logical and and logical or.
    /// </summary>
    public abstract class CombinationFactoredComposite : CombinationExpression
    {
        /// <summary>
        /// Contains the combination expressions.
        /// </summary>
        protected readonly List<CombinationExpression> loadCombis_ = new List<CombinationExpression>();

        /// <summary>
        /// Scaled relies on this returning the same concrete subclass, so the operator kind
        /// survives scaling.
        /// </summary>
        protected abstract CombinationFactoredComposite Clone();

        public override IReadOnlyList<CombinationExpression> CombinationExpressions
            => loadCombis_;

        /// <summary>
        /// Combines v on a new CombinationAND node built around this composite, then returns that
        /// node.
        /// </summary>
        public override CombinationExpression And(CombinationExpression v)
        {
            CombinationExpression result = new CombinationAND(this);
            result.And(v);
            return result;
        }

        public override CombinationExpression AndLF(CombinationExpression v)
        {
            CombinationExpression result = new CombinationANDLF(this);
            result.AndLF(v);
            return result;
        }

        /// <summary>
        /// Negates each child in place and returns this same instance, not a copy.
        /// </summary>
        public override CombinationExpression Neg()
        {
            loadCombis_.ForEach(x => x.Neg());
            return this;
        }

        public override CombinationExpression Or(CombinationExpression v)
        {
            CombinationExpression result = new CombinationOR(this);
            result.Or(v);
            return result;
        }

        public override CombinationExpression Scaled(CombinationFactor factor)
        {
            CombinationFactoredComposite scaled = Clone();
            // Cleared first because Clone may already have copied the children, which would
            // otherwise appear twice.
            scaled.loadCombis_.Clear();
            scaled.loadCombis_.AddRange(loadCombis_.Select(i => i.Scaled(factor)).ToList());
            return scaled;
        }
    }
}
