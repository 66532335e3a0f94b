using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    /// Represents a combination of generically composed expressions
    /// such as (G, G+Q) or towards or (G & G+Q) by a logical or.
    /// </summary>
    public class CombinationOR : CombinationFactoredComposite
    {
        /// <summary>
        /// Starts the alternative list with one operand; further operands are appended by Or.
        /// </summary>
        public CombinationOR(CombinationExpression v)
            => loadCombis_.Add(v);

        protected CombinationOR() {}

        protected override CombinationFactoredComposite Clone()
        {
            // The new list holds the same child references, not copies of the children.
            CombinationOR result = new CombinationOR();
            result.loadCombis_.AddRange(CombinationExpressions);
            return result;
        }

        public override IReadOnlyList<CombinationExpression> CombinationExpressions
            => loadCombis_;

        public override R accept<R>(RulesVisitor<R> visitor)
            => visitor.VisitOR(this);

        /// <summary>
        /// Appends to this node and returns it, so a chain such as a|b|c stays one flat list
        /// instead of nested OR nodes.
        /// </summary>
        public override CombinationExpression Or(CombinationExpression v)
        {
            loadCombis_.Add(v);
            return this;
        }

        /// <summary>
        /// Each alternative is bracketed, so A and B+C print as (A)|(B+C).
        /// </summary>
        public override string ToString()
            => string.Join("|", loadCombis_.Select(i => "(" + i + ")").ToArray());
    }
}
