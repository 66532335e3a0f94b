/*
 * Value type for one internal-force result of a 1D element at one position and one state, built
 * from a force vector and a moment vector. The named getters map the vector components: N, Vy and
 * Vz read the force X, Y and Z, and Mt, My and Mz read the moment X, Y and Z. The element index,
 * governing load case and its index default to -1, null and -1.
 */
namespace Quadaria.Results.Dimension1
{
    using Quadaria.Geometry;
    using Quadaria.Loads.Combination;

    public struct CSForce
    {
        private readonly Vector3 forces;
        private readonly Vector3 moments;

        internal CSForce(
            Vector3 forces,
            Vector3 moments,
            double position,
            int elementIndex = -1,
            LoadCase governingLc = null,
            int governingLcInd = -1)
        {
            this.forces = forces;
            this.moments = moments;
            this.ElementIndex = elementIndex;
            this.GoverningLoadCase = governingLc;
            this.GoverningLoadCaseIndex = governingLcInd;
            this.Position = position;
        }

        public int ElementIndex { get; internal set; }

        public LoadCase GoverningLoadCase { get; internal set; }

        public int GoverningLoadCaseIndex { get; internal set; }

        public Vector3 Forces => this.forces;

        public Vector3 Moments => this.moments;

        public double Position { get; internal set; }

        public double N => this.forces.X;

        public double Vy => this.forces.Y;

        public double Vz => this.forces.Z;

        public double Mt => this.moments.X;

        public double My => this.moments.Y;

        public double Mz => this.moments.Z;
    }
}
