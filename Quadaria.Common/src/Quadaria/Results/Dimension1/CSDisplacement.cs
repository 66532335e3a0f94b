/*
 * Value type for one displacement result of a 1D element, taken at one position and for one state.
 * It holds a translation vector and a rotation vector, readable whole or by component, and both
 * are fixed once the constructor has run. The element index, governing load case and its index
 * default to -1, null and -1 when the caller leaves them out. Code inside the assembly can still
 * change them later through their internal setters.
 */
namespace Quadaria.Results.Dimension1
{
    using Quadaria.Geometry;
    using Quadaria.Loads.Combination;

    public struct CSDisplacement
    {
        private readonly Vector3 translations;
        private readonly Vector3 rotations;

        internal CSDisplacement(
            Vector3 translations,
            Vector3 rotations,
            double position,
            int elementIndex = -1,
            LoadCase governingLc = null,
            int governingLcInd = -1)
        {
            this.translations = translations;
            this.rotations = rotations;
            this.ElementIndex = elementIndex;
            this.GoverningLoadCase = governingLc;
            this.GoverningLoadCaseIndex = governingLcInd;
            this.Position = position;
        }

        public int ElementIndex { get; internal set; }

        public LoadCase GoverningLoadCase { get; internal set; }

        public int GoverningLoadCaseIndex { get; internal set; }

        public Vector3 Translations => this.translations;

        public Vector3 Rotations => this.rotations;

        public double Position { get; internal set; }

        public double TranslationX => this.translations.X;

        public double TranslationY => this.translations.Y;

        public double TranslationZ => this.translations.Z;

        public double RotationX => this.rotations.X;

        public double RotationY => this.rotations.Y;

        public double RotationZ => this.rotations.Z;
    }
}
