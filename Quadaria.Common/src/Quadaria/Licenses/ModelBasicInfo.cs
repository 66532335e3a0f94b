/*
 * Holds a model's shell and beam counts as an immutable pair that compares by value. Two instances
 * are equal when both counts match. == treats two nulls as equal and one null as unequal. The hash
 * combines both counts.
 */
using System;

namespace Quadaria.Licenses
{
    public  class ModelBasicInfo : IModelBasicInfo
    {
        public ModelBasicInfo(IModelBasicInfo o) => (ShellCount, BeamCount) = (o.ShellCount, o.BeamCount);
        public ModelBasicInfo((int, int) t) =>(ShellCount, BeamCount) = (t.Item1, t.Item2);
        public ModelBasicInfo(int shellCount, int beamCount) => (ShellCount, BeamCount) = (shellCount, beamCount);
        public int ShellCount { get; }
        public int BeamCount { get; }

        public static bool operator ==(ModelBasicInfo a, ModelBasicInfo b)
        {
            // A null left side is equal only to a null right side; otherwise Equals decides.
            if ((object)a != null)
                return a.Equals(b);
            else
                return (object)b == null;
        }

        public static bool operator != (ModelBasicInfo a, ModelBasicInfo b) => !(a == b);

        public override bool Equals(object other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (other != null)
                if (other is ModelBasicInfo toCompare)
                    if (ShellCount == toCompare.ShellCount && BeamCount == toCompare.BeamCount)
                        return true;
            return false;
        }
        public override int GetHashCode()
        {
            int result;

            unchecked
            {
                // XOR makes the hash symmetric: (2,3) and (3,2) both hash to 1 yet are unequal,
                // which Equals resolves.
                result = ShellCount.GetHashCode() ^ BeamCount.GetHashCode();
            }

            return result;
        }

    }
}
