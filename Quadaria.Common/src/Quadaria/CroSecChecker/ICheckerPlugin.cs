/*
 * Defines a pluggable cross-section checker. It supplies identifying and display data, a material
 * category and default parameters, a compatibility test on material family and cross-section type,
 * and a factory that makes a CheckerBuilder from base and plugin parameters.
 */
namespace Quadaria.CroSecChecker {
  public interface ICheckerPlugin {
    string Name { get; }
    string Version { get; }
    string Description { get; }
    string CodeStandard { get; }
    System.Guid Id { get; }
    System.Drawing.Bitmap Icon { get;  }

    Quadaria.Utilities.PluginParameters DefaultParameters { get; }

    bool IsCompatible(string materialFamily, string crossSectionType);
    CheckerBuilder CreateBuilder(Quadaria.CroSecChecker.CheckerBuilder_Params baseParameters, Quadaria.Utilities.PluginParameters pluginParameters);
    Quadaria.CroSecChecker.CheckerPluginMaterialCategory MaterialCategory { get; }
  }
}
