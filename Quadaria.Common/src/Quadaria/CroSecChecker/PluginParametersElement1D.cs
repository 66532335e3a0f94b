/*
 * Registers two default parameters for 1D element checkers: a sample count of 3 and a maximum
 * sample spacing of 1.0.
 */
using Quadaria.Utilities;

namespace Quadaria.CroSecChecker {
	public class PluginParametersElement1D : PluginParameters {
		#region ctor
		/// <summary>
		/// Provides information about parameters that are relevant for all code checkers.
		/// </summary>
		public PluginParametersElement1D() {
			// Used only to put the current length unit's name into the MaxDistance description
			// text.
			UnitConversion currentUnit = UnitsConversionFactory.Conv().m();
			AddParameter("NSamples", "NSamples",
				 "Number of sample points where cross-section forces and resistance are compared for cross section design.",
				 3);
			AddParameter("MaxDistance", "MaxDist",
				 $"Maximum distance {currentUnit.unitB} between sample points where cross-section forces and resistance are compared for cross section design.",
				 1.0);
		}
		#endregion
	}
}
