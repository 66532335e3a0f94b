using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using System.Drawing;
using Quadaria.Materials;

namespace Quadaria.Factories
{
	/// <summary>
	/// Stateless factory for materials.
	/// </summary>
	public class FactoryMaterial
	{
		/// <summary>
		/// Builds a material given its isotropic mechanical properties.
		/// </summary>
		/// <param name="family">material family</param>
		/// <param name="name">material name</param>
		/// <param name="country">country of application standards</param>
		/// <param name="E">material secant elasticity modulus</param>
		/// <param name="Gip">in plane shear modulus</param>
		/// <param name="Gtr">out plane shear modulus</param>
		/// <param name="gamma">material density</param>
		/// <param name="ft">material tension yield stress</param>
		/// <param name="fc">material compression yield stress</param>
		/// <param name="flowHypo">ductility hypothesis</param>
		/// <param name="alphaT">material thermal expansion coefficient</param>
		/// <param name="color">material color</param>
		/// <returns>isotropic material</returns>
		public FemMaterial IsotropicMaterial(
		  string family, string name, string country, double E,
		  double Gip, double Gtr, double gamma,
		  double ft, double fc, FemMaterial.FlowHypothesis flowHypo, double alphaT,
		  Color? color = null
		)
		{
			// Any warning from the constructor is dropped here; use the overload with an out
			// parameter to receive it.
			string w;
			return new FemMaterial_Isotrop(family, name, country, E, Gip, Gtr, gamma, ft, fc, flowHypo, alphaT, color, out w);
		}

		/// <summary>
		/// Builds a material given its isotropic mechanical properties.
		/// </summary>
		/// <param name="family">material family</param>
		/// <param name="name">material name</param>
		/// <param name="E">material secant elasticity modulus</param>
		/// <param name="Gip">in plane shear modulus</param>
		/// <param name="Gtr">out plane shear modulus</param>
		/// <param name="gamma">material density</param>
		/// <param name="ft">material tension yield stress</param>
		/// <param name="fc">material compression yield stress</param>
		/// <param name="flowHypo">ductility hypothesis</param>
		/// <param name="alphaT">material thermal expansion coefficient</param>
		/// <param name="color">material color</param>
		/// <returns>isotropic material</returns>
		public FemMaterial IsotropicMaterial(
		  string family, string name, double E,
		  double Gip, double Gtr, double gamma,
		  double ft, double fc, FemMaterial.FlowHypothesis flowHypo, double alphaT,
		  Color? color = null
		)
		{
			string w;
			// The country is always passed as an empty string.
			return new FemMaterial_Isotrop(family, name, "", E, Gip, Gtr, gamma, ft, fc, flowHypo, alphaT, color, out w);
		}
		public FemMaterial IsotropicMaterial(
		  string family, string name, double E,
		  double Gip, double Gtr, double gamma,
		  double ft, double fc, FemMaterial.FlowHypothesis flowHypo, double alphaT, Color? color, out string warning)
		{
			// Same as above with country empty, but the constructor's warning is handed back to
			// the caller.
			return new FemMaterial_Isotrop(family, name, "", E, Gip, Gtr, gamma, ft, fc, flowHypo, alphaT, color, out warning);
		}

		/// <summary>
		/// reads values of materials from a table
		/// </summary>
		/// <param name="path">path of the material table</param>
		/// <returns>materials read from the table</returns>
		public List<FemMaterial> ReadMaterialTable(string path)
		{
			return FemMaterial_TableReader.readMaterialTable(path);
		}
	}
}
