using System.Drawing;

namespace Quadaria.Exporters.Speckle.Properties
{
    /// <summary>
    /// The connector's icons. Their art is missing, so each is a blank placeholder.
    /// </summary>
    public static class Resources
    {
        public static Bitmap Speckle_Export => new Bitmap(24, 24);

        public static Bitmap Speckle_Import => new Bitmap(24, 24);
    }
}
