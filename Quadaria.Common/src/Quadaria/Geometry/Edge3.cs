using System;
using System.Collections.Generic;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     A mesh edge from vertex index A to vertex index B. Equality is directed: (2,5) differs
    ///     from (5,2); <see cref="Normalized"/> gives the form with the smaller index first.
    /// </summary>
    [Serializable]
    public struct Edge3 : IEquatable<Edge3>
    {
        public Edge3(int a, int b)
        {
            A = a;
            B = b;
        }

        public int A { get; set; }
        public int B { get; set; }

        public int this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return A;
                    case 1: return B;
                }
                throw new IndexOutOfRangeException();
            }
        }

        public Edge3 Normalized() => A <= B ? this : new Edge3(B, A);

        public Edge3 Reversed() => new Edge3(B, A);

        /// <summary>
        /// The other edge of <paramref name="nakedEdges"/> that touches B, turned to start at B, so
        /// that repeated calls walk along a boundary loop.
        /// </summary>
        public Edge3 NakedEdgeSuccessor(IEnumerable<Edge3> nakedEdges)
        {
            foreach (var edge in nakedEdges)
            {
                if (edge.Normalized() == Normalized())
                    continue;
                if (edge.A == B)
                    return edge;
                if (edge.B == B)
                    return edge.Reversed();
            }
            throw new InvalidOperationException("The edge " + this + " has no successor.");
        }

        public static bool operator ==(Edge3 a, Edge3 b) => a.A == b.A && a.B == b.B;
        public static bool operator !=(Edge3 a, Edge3 b) => !(a == b);

        public bool Equals(Edge3 other) => this == other;
        public override bool Equals(object obj) => obj is Edge3 other && Equals(other);
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(A, B);

        public override string ToString() => $"({A}, {B})";
    }
}
