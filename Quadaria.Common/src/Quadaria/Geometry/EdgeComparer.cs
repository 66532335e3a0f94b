using System.Collections.Generic;

namespace Quadaria.Geometry
{
    class EdgeComparer : IEqualityComparer<Edge3>
    {
        #region IEqualityComparer implementation
        public bool Equals(Edge3 x, Edge3 y)
        {
            return (x.A == y.A && x.B == y.B) || (x.A == y.B && x.B == y.A);
        }

        public int GetHashCode(Edge3 obj)
        {
            return 0; // hack: all points fall into the same hash bucket
        }
        #endregion
    }
}
