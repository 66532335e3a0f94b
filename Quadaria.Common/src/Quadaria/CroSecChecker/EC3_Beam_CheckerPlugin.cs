/*
 * Registers the EC3 steel checker as a plugin. It supplies the editable default parameters, the
 * icon and the steel material category, and creates an EC3_Beam_CheckerBuilder from the base and
 * plugin parameters the user settles on.
 */
using Quadaria.CrossSections;
using Quadaria.Utilities;
using System.Drawing;
using Quadaria.Materials;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// This class represents an EC3 check of Eurocode for steel.
  /// </summary>
  [CheckerPlugin("EC3", "EC3", "1.0.0", "1112DD7A-5E3D-4E96-B46A-96A75CB2440B",
    Description = "Design checker according to EC3 - the European design-code for steel structures")]
  public class EC3_Beam_CheckerPlugin : CheckerPluginBase
  {
    public override PluginParameters DefaultParameters
    {
      get
      {
        // A new parameter set is built on every get, so a caller can edit the returned object
        // without affecting later calls.
        PluginParametersElement1D parameters = new PluginParametersElement1D();
        // The gammaM0 and gammaM1 defaults come from the EN 1993 entries of the ini configuration,
        // while gammaM2 is fixed at 1.0 below.
        double gammaM0 = IniConfigData.IniConfig.Gamma_EN1993("M0");
        double gammaM1 = IniConfigData.IniConfig.Gamma_EN1993("M1");
        // The first argument of each AddParameter is the key that the EC3_Beam_CheckerBuilder
        // constructor reads back, so it must stay identical in both places.
        parameters.AddParameter("Elastic Design", "Elast?", "Indicates whether cross-section design shall be elastic of plastic.", true);
        parameters.AddParameter("gammaM0", "gammaM0", "Material safety factor 0.", gammaM0);
        parameters.AddParameter("gammaM1", "gammaM1", "Material safety factor 1.", gammaM1);
        parameters.AddParameter("gammaM2", "gammaM2", "Material safety factor 2.", 1.0);
        parameters.AddParameter("Swaying Frame", "SwayFrame?", "True if the part is susceptible to swaying.", true);
        parameters.AddParameter("Is Torsional Flexible", "Torsion?", "True if torsional flexibility shall be considered.", true);
        parameters.AddParameter("Can Buckle", "Buckling?", "True if buckling shell be considered.", true);
        parameters.AddParameter("General Stability 6.3.4", "GeneralStability?", "True if general stability method due to 6.3.4 shall be considered. Necessary for non double symmetry.", false);

        return parameters;
      }
    }

    public override System.Drawing.Bitmap Icon => SynoRo.Properties.Resources.EC3_Checker;

    /// <summary>
    /// Creates an EC3CheckBuilder.
    /// </summary>
    /// <param name="baseParameters">The base parameters (nsamples, maxdistance, color, ids, loadcombination...)</param>
    /// <param name="pluginParameters">The parameters of the plugin.</param>
    /// <returns>The EC3CheckBuilder</returns>
    public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters)
    {
      // The builder takes its settings straight from pluginParameters by key.
      return new EC3_Beam_CheckerBuilder(baseParameters, pluginParameters);
    }

    // This property defines the abstract MaterialCategory.
    public override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.Steel;

  }
}
