/*
 * Integer scaling extensions for System.Drawing Point and Size, plus a colour helper. ScaledUp and
 * ScaledDown return new values built from the scaled components.
 */
using System.Drawing;

namespace Quadaria.Utilities
{
    public static class DrawUtil
    {
        public static void ScaleUp(this Point p, int f)
        {
            p.X *= f;
            p.Y *= f;
        }
        public static void ScaleDown(this Point p, int f)
        {
            p.X /= f;
            p.Y /= f;
        }

        public static void ScaleUp(this Size p, int f)
        {
            p.Width *= f;
            p.Height *= f;
        }
        public static void ScaleDown(this Size p, int f)
        {
            p.Width /= f;
            p.Height /= f;
        }

        public static Point ScaledUp(this Point p, int f)
        {
            return new Point(p.X * f, p.Y * f);
        }
        /// <summary>
        /// Integer division truncates toward zero: (7, -7) scaled down by 2 gives (3, -3), and f =
        /// 0 throws DivideByZeroException.
        /// </summary>
        public static Point ScaledDown(this Point p, int f)
        {
            return new Point(p.X / f, p.Y / f);
        }

        public static Size ScaledUp(this Size p, int f)
        {
            return new Size(p.Width * f, p.Height * f);
        }
        public static Size ScaledDown(this Size p, int f)
        {
            return new Size(p.Width / f, p.Height / f);
        }

        /// <summary>
        /// Rebuilds the colour from its ARGB value alone, so a named colour such as Color.Red
        /// becomes an unnamed one that compares equal to Color.FromArgb with the same value.
        /// </summary>
        public static Color Normalized(this Color c)
        {
            return Color.FromArgb(c.ToArgb());
        }
    }
}
