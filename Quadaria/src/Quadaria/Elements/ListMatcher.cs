using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Elements
{
    /// <summary>
    /// A matcher applying a list of strings to another string.
    /// Single strings either have to be identical to the mached string or
    /// have to match as a regular expression. Regular expressions are
    /// marked by '&amp;' in the first position.
    /// </summary>
    public class ListMatcher
    {
        /// <summary>
        /// Returns true if set1 matches at least one entry of set2. With a leading '&amp;' the rest
        /// of set1 is a regular expression that may match anywhere inside an entry; otherwise set1
        /// must equal an entry exactly.
        /// </summary>
        public static bool match(
        string set1,  // may be a regular expression
        List<string> set2)
        {
            if (set1.StartsWith("&"))
            {
                // Drops only the leading '&'. A bare "&" gives an empty pattern, which matches
                // every entry, so any non-empty set2 returns true.
                string expr = set1.Substring(1, set1.Length - 1);
                System.Text.RegularExpressions.Regex rex;
                try
                {
                    rex = new System.Text.RegularExpressions.Regex(expr);
                }
                catch (System.Exception e)
                {
                    // Turns regex syntax errors into a ModelException so the caller sees the
                    // faulty pattern.
                    throw new ModelException("Error in regular expression '" + expr + "':\n" + e.Message);
                }
                foreach (string s_set2 in set2)
                    if (rex.IsMatch(s_set2))
                        return true;
            }
            else   // set1 is not a regular expression
            {
                if (set2.Contains(set1))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True as soon as any string in set1 matches set2. An empty set1 always gives false.
        /// </summary>
        public static bool match(
        List<string> set1,
        List<string> set2)
        {
            foreach (string s in set1)
                if (match(s, set2))
                    return true;
            return false;
        }
    }
}
