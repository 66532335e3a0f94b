namespace Quadaria.Loads.Combination
{
    /// <summary>
    /// Represents a single combination sentence within a combination rule file.
    /// </summary>
    public class CombinationSentence
    {
        /// <summary>
        /// combination expression consisting of load types and combination operators.
        /// </summary>
        public readonly CombinationExpression expr;

        /// <summary>
        /// unique name to identify the combination expression
        /// </summary>
        public readonly string exprName;

        /// <summary>
        /// line number of the sentence in the combination rule document
        /// </summary>
        public readonly int lineNum;

        /// <summary>
        /// All three values are fixed at construction; lineNum is kept so a sentence can be traced
        /// back to its line in the rule document.
        /// </summary>
        public CombinationSentence(int lineNum_, string exprName_, CombinationExpression expr_)
        {
            lineNum = lineNum_;
            exprName = exprName_;
            expr = expr_;
        }

        /// <summary>
        /// Double dispatch lets a visitor produce a result of any type R from the sentence.
        /// </summary>
        public virtual R accept<R>(RulesVisitor<R> visitor)
            => visitor.VisitSentence(this);
    }
}
