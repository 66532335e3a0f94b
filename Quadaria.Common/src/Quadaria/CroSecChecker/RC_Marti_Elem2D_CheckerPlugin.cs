using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;
using System.Drawing;

namespace Quadaria.CroSecChecker;

/// <summary>
/// The GUID string is the plugin Id. It has to stay fixed, because the registry rejects duplicates
/// and saved references resolve through it.
/// </summary>
[CheckerPluginAttribute("Shell RC Marti", "Shell RC Marti", "1.0.0", "A66F673E-5574-4956-9268-3DD1466BF0F0",
    Description = "Design checker for reinforced concrete shells based on the approach of Marti. "
     + "The cross section must have four layers of reinforcement which are oriented 0, 90, 90 and 0deg "
     + "with respect to the shell local coordinate system.")]
public class RC_Marti_Elem2D_CheckerPlugin : CheckerPluginBase {
  /// <summary>
  /// Provide a default set of parameters for this plugin.
  /// </summary>
  public override PluginParameters DefaultParameters {
    get {
      var parameters = new PluginParametersElement2D();
      // This 1.15 is the value shown to the user, while the builder falls back to 1.0 when the
      // parameter is absent.
      parameters.AddParameter("gammaS", "gammaS",
        "Material safety factor for the reinforcement material.", 1.15);
      return parameters;
    }
  }

  /// <summary>
  /// The icon comes from the host assembly's resources, not from this plugin.
  /// </summary>
  public override Bitmap Icon => SynoRo.Properties.Resources.OptimizeReinforcement;

  /// <summary>
  /// Creates a new RC Marti CheckerBuilder instance.
  /// </summary>
  /// <param name="baseParameters"></param>
  /// <param name="pluginParameters"></param>
  /// <returns></returns>
  public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters,
      PluginParameters pluginParameters) =>
    new RC_Marti_Elem2D_CheckerBuilder(baseParameters, pluginParameters, false);

  /// <summary>
  /// Elements of reinforced concrete
  /// </summary>
  public override CheckerPluginMaterialCategory MaterialCategory =>
       CheckerPluginMaterialCategory.ReinforcedConcrete;

}
