/*
 * Supplies German designation prefixes for custom cross sections in the DSTV export for RStab, and
 * inherits all other export behaviour from the English RStab builder. Each override returns a
 * fixed German name. As in the base class, it appends one trailing space when the version string
 * is exactly "RSTAB8".
 */
using Quadaria.Exporters;
using Quadaria.Loads.Combination;

namespace Quadaria
{
    namespace Exporters
    {
        /// <summary>
        /// Only the box(B), circle, tube and rectangle tags are replaced, so the remaining custom
        /// sections keep their English base designations.
        /// </summary>
        public class BuilderDSTV_GermanRStab : BuilderDSTV_EnglishRStab
        {
            public BuilderDSTV_GermanRStab(string version, LoadCaseActivation lcActivation)
                : base(version, lcActivation)
            {
            }

            protected override string customBoxB_tag()
            {
                string s = "Kasten(B)";
                if (version == "RSTAB8") s += " ";
                return s;
            }

            protected override string customCircle_tag()
            {
                string s = "Kreis";
                if (version == "RSTAB8") s += " ";
                return s;
            }

            protected override string customCircularTube_tag()
            {
                string s = "Rohr";
                if (version == "RSTAB8") s += " ";
                return s;
            }

            protected override string customRectangle_tag()
            {
                string s = "Rechteck";
                if (version == "RSTAB8") s += " ";
                return s;
            }
        } // class
    } // namespace
} // namespace
