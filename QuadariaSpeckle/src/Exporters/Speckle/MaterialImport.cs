/*
 * Builds a Quadaria isotropic material from a Speckle structural material, taking strengths from
 * the concrete or steel subtype when present and converting density to base units.
 */
using System;
using Quadaria.Materials;
using Objects;
using Quadaria.Utilities;
using Objects.Structural.Materials;

namespace Quadaria.Exporters.Speckle
{
	public static class MaterialImport
	{
		public static FemMaterial Convert(StructuralMaterial material)
		{
			// Default from the generic strength: tension positive, compression negative, so
			// strength 30 or -30 gives +30 and -30.
			double tensileStrength = Math.Abs(material.strength);
			double compressiveStrength = -Math.Abs(material.strength);

			if (material is Concrete concrete)
			{
				tensileStrength = concrete.tensileStrength;
				compressiveStrength = -Math.Abs(concrete.compressiveStrength);
			} else if (material is Objects.Structural.Materials.Steel steel)
			{
				// Steel uses its yield strength for both limits, with compression forced negative.
				tensileStrength = steel.yieldStrength;
				compressiveStrength = -Math.Abs(steel.yieldStrength); //Sign for steel is not set at time of development.
			}

			var quadariaUnits = UnitsConversionFactory.Conv();
			// Density is converted with the force-to-mass factor into Quadaria base units.
			var convDensity = quadariaUnits["ForceToMass"];

			return new FemMaterial_Isotrop(
				material.designCode,
					material.name, 
					material.designCode, 
					material.elasticModulus,
					material.shearModulus,
					material.shearModulus, 
					convDensity.toBase(material.density),
					tensileStrength,
					compressiveStrength,
					FemMaterial.FlowHypothesis.mises, 
					material.thermalExpansivity,
					null);
		}
	}
}
