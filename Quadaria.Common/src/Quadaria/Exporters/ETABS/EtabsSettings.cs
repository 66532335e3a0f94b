/*
 * Groups ETABS export options in internal properties, so only code inside this assembly can read
 * or set them.
 */
using Quadaria.Elements;
using Quadaria.Loads;
using System.Collections.Generic;

namespace Quadaria.Exporters.ETABS
{
    /// <summary>
    /// ETABS export settings container.
    /// </summary>
    public class EtabsSettings
    {
        /// <summary>
        /// Starts as null because no default list is assigned here.
        /// </summary>
        internal IList<Story> PredefinedStories { get; set; }
        internal bool GenerateStories { get; set; } = true;

        internal int DecimalPlaces { get; set; } = 6;
    }
}
