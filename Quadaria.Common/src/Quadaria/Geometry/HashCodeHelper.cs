/*
 * Combines two hash codes as h1 multiplied by 33, XORed with h2.
 */
namespace Quadaria.Geometry
{
    static class HashCodeHelper
    {
        internal static int CombineHashCodes(int h1, int h2)
        {
            return ((h1 << 5) + h1) ^ h2;
        }
    }
}
