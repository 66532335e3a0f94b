namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Quadaria.Models;

    /// <summary>
    /// A collection of helper methods for working with regular expressions and anchored names
    /// A name can be anchored to another by its name/key suffixed with a '$' to indicate it
    /// match the exact same solution. For example, when overriding forces by
    /// the same force for a load case in the rest of the model,
    /// I want to anchor its load to the pre-existing load, rather than
    /// manually edit the parallel load case.
    /// </summary>
    public static class UtilsRegularExpression
    {
        /// <summary>
        /// Tries to find by key embedded in a Multimap.
        /// </summary>
        /// <param name="map"></param>
        /// <param name="key"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool TryGetValue<V>(MultiMap<string, V> map, string key, out List<V> values)
        {
            // A key ending with '$' is an anchor for a previously parsed key (load case).
            // Due to topological relations between load cases, I can understand
            // the $ as a capture all children anchor. I.e. "LC-B$" would relate to
            // "LC-B" and "LC-B-DEAD", "LC-B-WIND", etc. 
            if (key.EndsWith("$") || key.EndsWith("*"))
            {
                // Both "$" and "*" are treated alike: the last character is dropped and every key
                // starting with the rest matches, so "LC-B$" matches "LC-B" and "LC-BX".
                var parent = key.Remove(key.Length - 1);
                values = map.AsDictionary.Where(i => i.Key.StartsWith(parent)).SelectMany(i => i.Value).ToList();
                // A wildcard with no matching key returns false, like a missing exact key.
                return values.Count != 0;
            }
            else
            {
                return map.TryGetValue(key, out values);
            }
        }

        public static IEnumerable<string> TryGetNames(HashSet<string> names, string key)
        {
            if (key.EndsWith("$") || key.EndsWith("*"))
            {
                var parent = key.Remove(key.Length - 1);
                // Lazy filter over the set; it reflects later changes to names when enumerated.
                return names.Where(i => i.StartsWith(parent));
            }
            else if (!names.Contains(key))
            {
                return new List<string>();
            }
            else
            {
                return new List<string>() { key };
            }
        }

        public static IEnumerable<V> GetValue<V>(MultiMap<string, V> map, string key)
        {
            if (key.EndsWith("$") || key.EndsWith("*"))
            {
                var parent = key.Remove(key.Length - 1);
                // Unlike TryGetValue, this returns an empty sequence for a wildcard with no match;
                // the exact branch depends on what the map indexer does for a missing key.
                return map.AsDictionary.Where(i => i.Key.StartsWith(parent)).SelectMany(i => i.Value);
            }
            else
            {
                return map[key];
            }
        }

        public static bool IsRegularExpression(string key)
        {
            // A key that starts with '&' or '/' is read as a regular expression rather than a
            // name.
            return key.StartsWith("&") || key.StartsWith("/");
        }

        public static bool TryGetRegularExpressionString(string key, out string regexString)
        {
            if (!IsRegularExpression(key))
            {
                regexString = null;
                return false;
            }

            // parse regular expression as a string inside /.../ or &...&
            Regex reRe = new Regex(@"^([&/])(?<expr>.*?)\1?$");
            if (!reRe.IsMatch(key))
            {
                regexString = null;
                return false;
            }

            regexString = reRe.Match(key).Groups["expr"].Value;
            return true;
        }

        public static bool TryGetRegularExpression(string key, out Regex regex)
        {
            // parse regular expression as a string inside /.../ or &...&
            if (!TryGetRegularExpressionString(key, out var re))
            {
                regex = null;
                return false;
            }

            try
            {
                regex = new Regex(re);
            }
            catch (Exception e)
            {
                // Any Regex construction failure is rethrown as a ModelException that includes the
                // pattern text.
                throw new ModelException("Error in regular expression '" + re + "':\n" + e.Message);
            }

            return true;
        }

        /// <summary>
        /// A name starts with a letter, letter number or underscore, followed by letters, digits,
        /// marks, connectors, format characters, '_', '.', '+' or '-'.
        /// </summary>
        public static string LoadCaseName = @"[\p{Lu}\p{Ll}\p{Lt}\p{Lm}\p{Lo}\p{Nl}_][\p{Lu}\p{Ll}\p{Lt}\p{Lm}\p{Lo}\p{Nl}\p{Mn}\p{Mc}\p{Nd}\p{Pc}\p{Cf}_.\+\-]*";

        public static string LoadCaseNameWithDollarAtTheEnd = LoadCaseName + @"[$*]?"; // an anchored name can have the anchoring sigil at the end
        /// <summary>
        /// Matches a whole string that is exactly one plain name, with no wildcard suffix.
        /// </summary>
        public static string LoadCaseNameAnchored = "^" + LoadCaseName  + "$";
    }
}
