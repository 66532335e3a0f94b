/*
 * Scalar field over a cross-section plane. It reports the tension state's strain where that strain
 * is positive and the compression state's strain everywhere else. When the chosen state is flagged
 * invalid, it returns a fixed marker value instead.
 */
namespace Quadaria.Results.Writer
{
    public readonly struct Element1DSectionStrainField : Quadaria.CrossSections.Geometry.IScalarField2d
    {
        private const double InvalidTensionValue = 999.0;
        private const double InvalidCompressionValue = -999.0;

        private readonly feb.CroSecStrain tension;

        private readonly feb.CroSecStrain compression;

        private readonly bool tensionValid;

        private readonly bool compressionValid;

        internal Element1DSectionStrainField(
            feb.CroSecStrain tension,
            feb.CroSecStrain compression,
            bool tensionValid,
            bool compressionValid)
        {
            this.tension = tension;
            this.compression = compression;
            this.tensionValid = tensionValid;
            this.compressionValid = compressionValid;
        }

        /// <summary>
        /// A tension strain of 0.002 returns 0.002 when tension is valid and 999 otherwise, while a
        /// tension strain of -0.001 switches to the compression state, which returns -999 if
        /// compression is invalid.
        /// </summary>
        public double Evaluate(double x, double y)
        {
            double taux = this.tension.strainAt(x, y);
            if (taux > 0)
            {
                return this.tensionValid ? taux : InvalidTensionValue;
            }

            return this.compressionValid ? this.compression.strainAt(x, y) : InvalidCompressionValue;
        }
    }
}
