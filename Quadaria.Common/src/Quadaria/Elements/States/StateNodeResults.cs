/*
 * Maps result names to StateNodeOption values for node displacement and rotation results, with the
 * same lookup pattern as StateElement2DResults.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    public class StateNodeResults
    {
        /// <summary>
        /// Names of results available
        /// </summary>
        public static IEnumerable<string> resultNames()
        {
            return resultNameOptions.Select(i => i.Item1);
        }

        public static bool TryFindResultOption(string resultName, out StateNodeOption option)
        {
            // Checks namesSet before scanning the list. "None" is a valid name and returns true
            // with StateNodeOption.None, the same value written on failure.
            if (namesSet.Contains(resultName))
            {
                var result = resultNameOptions.First(i => i.Item1 == resultName);
                option = result.Item2;
                return true;
            }
            option = StateNodeOption.None;
            return false;
        }

        public static List<System.Tuple<string, StateNodeOption>> resultNameOptions = new List<System.Tuple<string, StateNodeOption>>
        {
            new System.Tuple<string, StateNodeOption>("TransX", StateNodeOption.TransX),
            new System.Tuple<string, StateNodeOption>("TransY", StateNodeOption.TransY),
            new System.Tuple<string, StateNodeOption>("TransZ", StateNodeOption.TransZ),
            new System.Tuple<string, StateNodeOption>("Trans", StateNodeOption.Trans),
            new System.Tuple<string, StateNodeOption>("RotX", StateNodeOption.RotX),
            new System.Tuple<string, StateNodeOption>("RotY", StateNodeOption.RotY),
            new System.Tuple<string, StateNodeOption>("RotZ", StateNodeOption.RotZ),
            new System.Tuple<string, StateNodeOption>("Rot", StateNodeOption.Rot),
            new System.Tuple<string, StateNodeOption>("None", StateNodeOption.None)
        };

        /// <summary>
        /// Declared after resultNameOptions so the list is already built when this set initializes;
        /// later changes to the public list do not reach it.
        /// </summary>
        private static HashSet<string> namesSet = new HashSet<string>(resultNameOptions.Select(i => i.Item1));

    }
}
