// Resources of the core library: its messages, and blank placeholders for the checker plugins' icons.
using System.Drawing;

namespace SynoRo.Properties
{
    /// <summary>
    /// Every member is a static property, so each message or image is produced again on each read.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Composite format string with {0} and {1}; string.Format throws FormatException if given
        /// fewer than two arguments.
        /// </summary>
        public static string WhenComposing0CouldNotFindCrossSection1 =>
            "When composing {0}: could not find cross section {1}.";

        public static string WhenComposing0CrossSection1IsNotABeamCrossSection =>
            "When composing {0}: cross section {1} is not a beam cross section.";

        /// <summary>
        /// Needs three format arguments, {0} to {2}.
        /// </summary>
        public static string WhenComposing0CouldNotFindMaterial1UsingMaterialOfCrossSection2Instead =>
            "When composing {0}: could not find material {1}, using the material of cross section {2} instead.";

        /// <summary>
        /// Each read allocates a new 24 by 24 Bitmap, and the caller owns its disposal.
        /// </summary>
        public static Bitmap AIJ_Checker => Blank();
        public static Bitmap AISC_Checker => Blank();
        public static Bitmap EC3_Checker => Blank();
        public static Bitmap OptimizeReinforcement => Blank();

        private static Bitmap Blank() => new Bitmap(24, 24);
    }
}
