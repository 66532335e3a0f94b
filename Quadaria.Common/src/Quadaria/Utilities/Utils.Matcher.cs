using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities
{
  public static partial class Utils
  {
    /// <summary>
    /// Matches names (e.g. of load cases) against an expression: an empty expression matches every
    /// name, a regular expression (/.../ or &amp;...&amp;) the names it matches, a name ending in
    /// '$' or '*' every name that starts with the rest, any other name only itself.
    /// </summary>
    public class Matcher
    {
      readonly string expr_;

      public Matcher(string expr)
      {
        expr_ = expr ?? string.Empty;
      }

      public bool matches(string name)
      {
        if (expr_.Length == 0)
          return true;
        if (UtilsRegularExpression.IsRegularExpression(expr_))
          return Elements.ListMatcher.match(expr_, new List<string> { name });
        return UtilsRegularExpression.TryGetNames(new HashSet<string> { name }, expr_).Any();
      }
    }
  }
}
