/*
 * Rendering settings for stress and strain results on element-based shell sections. The six stress
 * and strain results start hidden with scale 1. Their positive and negative colours are read from
 * the ini configuration.
 */
using Quadaria.Utilities;
using System.Drawing;
using System.Linq;

namespace Quadaria.Results.ShellSection
{
    public class ShellSectionRendererInfoStressStrain : ShellSectionRendererInfo
    {
        public static double StressScale { get; } = 1;
        public static double StrainScale { get; } = 1;

        public ShellSectionRendererInfoStressStrain() : base(ShellSectionBaseObject.Element)
        {
            this.DisplayResults = new()
            {
                { ShellSecResult.Sig_tt, false },
                { ShellSecResult.Sig_nn, false },
                { ShellSecResult.Sig_tn, false },
                { ShellSecResult.Eps_nn, false },
                { ShellSecResult.Eps_tt, false },
                { ShellSecResult.Eps_tn, false }
            };
            this.ScaleResults = new()
            {
                { ShellSecResult.Sig_tt, 1 },
                { ShellSecResult.Sig_nn, 1 },
                { ShellSecResult.Sig_tn, 1 },
                { ShellSecResult.Eps_nn, 1 },
                { ShellSecResult.Eps_tt, 1 },
                { ShellSecResult.Eps_tn, 1 }
            };

            var ini = IniConfigData.IniConfig;
            // Keys use the result's enum name, for example shellsec_pos_Sig_tt. The colours cover
            // exactly the keys of DisplayResults, with light blue and light salmon as fallbacks.
            this.ColorPos = this.DisplayResults.Keys.ToDictionary(k => k, k => ini.Color($"shellsec_pos_{k}", Color.LightBlue));
            this.ColorNeg = this.DisplayResults.Keys.ToDictionary(k => k, k => ini.Color($"shellsec_neg_{k}", Color.LightSalmon));
        }

    }
}
