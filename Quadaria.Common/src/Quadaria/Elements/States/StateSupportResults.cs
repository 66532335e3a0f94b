/*
 * Maps the display names of support results to StateSupportOption values. namesSet gives a fast
 * membership check before the linear lookup in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Utilities;

namespace Quadaria.Elements.States {
	public class StateSupportResults {
		public static List<Tuple<string, StateSupportOption>> resultNameOptions =
		[
			new("S-Fx", StateSupportOption.Fx),
			new("S-Fy", StateSupportOption.Fy),
			new("S-Fz", StateSupportOption.Fz),
			new("S-F", StateSupportOption.F),
			new("S-Mx", StateSupportOption.Mx),
			new("S-My", StateSupportOption.My),
			new("S-Mz", StateSupportOption.Mz),
			new("S-M", StateSupportOption.M),
			new("None", StateSupportOption.None)
		];

		/// <summary>
		/// Built once at type initialization, so entries added to resultNameOptions later are not
		/// recognised by TryFindResultOption.
		/// </summary>
		private static readonly HashSet<string> namesSet =
			new(resultNameOptions.Select(i => i.Item1));

		public static IEnumerable<string> resultNames() {
			return resultNameOptions.Select(i => i.Item1);
		}

		/// <summary>
		/// Matching is case-sensitive. The name "None" returns true with None, while an unknown
		/// name returns false with the same None option.
		/// </summary>
		public static bool TryFindResultOption(string resultName, out StateSupportOption option) {
			if (namesSet.Contains(resultName)) {
				Tuple<string, StateSupportOption> resultOption = resultNameOptions.First(i => i.Item1 == resultName);
				option = resultOption.Item2;
				return true;
			}

			option = StateSupportOption.None;
			return false;
		}
	}
}
