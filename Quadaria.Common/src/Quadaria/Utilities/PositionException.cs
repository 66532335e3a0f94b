/*
 * Exception that carries a Point3 position alongside its message, exposed read-only through
 * Position.
 */
using System;
using Quadaria.Geometry;

namespace Quadaria.Utilities
{
    public class PositionException : Exception
    {
        private Point3 pos;
        public Point3 Position => pos;
        public PositionException(string message, Point3 pos)
            : base(message)
        {
            this.pos = pos;
        }
    }
}
