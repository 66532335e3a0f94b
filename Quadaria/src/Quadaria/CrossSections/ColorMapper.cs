/*
 * Hands out one fixed color for either a 2D position or a scalar value: both virtual overloads
 * ignore their argument and return the color given at construction.
 */
namespace Quadaria.CrossSections
{
    using System.Drawing;
    using Rhino.Geometry;

    // ============================ colors ===============================

    public class ColorMapper
    {
        Color _color;
        public ColorMapper() { }
        public ColorMapper(Color color)
        {
            _color = color;
        }

        virtual public Color color(Vector2d pos)
        {
            return _color;
        }

        virtual public Color color(double eps)
        {
            return _color;
        }
    }
}
