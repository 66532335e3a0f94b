using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Base implementation of ICheckerPlugin that provides default implementations
  /// for common properties when CheckerPluginAttribute is present.
  /// </summary>
  public abstract class CheckerPluginBase : ICheckerPlugin
  {
    /// <summary>
    /// Read once and kept; a concurrent first read at worst reads it twice.
    /// </summary>
    private CheckerPluginAttribute _attribute;

    public abstract PluginParameters DefaultParameters { get;  }
    public abstract CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters);
    public abstract Bitmap Icon { get; }
    public abstract CheckerPluginMaterialCategory MaterialCategory { get; }

    /// <summary>
    /// Gets the CheckerPluginAttribute from the current instance.
    /// </summary>
    protected CheckerPluginAttribute Attribute
    {
      get
      {
        if (_attribute == null)
        {
          _attribute = GetType().GetCustomAttribute<CheckerPluginAttribute>();
          if (_attribute == null)
          {
            // Fails on first property use instead of at load time, so a class missing the
            // attribute only shows up when queried.
            throw new InvalidOperationException($"Plugin {GetType().Name} must be decorated with CheckerPluginAttribute");
          }
        }
        return _attribute;
      }
    }

    /// <summary>
    /// Gets the name from the CheckerPluginAttribute.
    /// </summary>
    public virtual string Name => Attribute.Name;

    /// <summary>
    /// Gets the version from the CheckerPluginAttribute.
    /// </summary>
    public virtual string Version => Attribute.Version ?? "1.0.0";

    /// <summary>
    /// Gets the description from the CheckerPluginAttribute.
    /// </summary>
    public virtual string Description => Attribute.Description ?? string.Empty;

    /// <summary>
    /// Gets the code standard from the CheckerPluginAttribute.
    /// </summary>
    public virtual string CodeStandard => Attribute.CodeStandard;

    /// <summary>
    /// Gets the GUID from the CheckerPluginAttribute Id property.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown when the Id is null or invalid.</exception>
    public virtual Guid Id
    {
      get
      {
        if (string.IsNullOrEmpty(Attribute.Id))
        {
          throw new InvalidOperationException($"Plugin {GetType().Name} must specify an Id in the CheckerPluginAttribute");
        }
        // A string that is not a valid GUID makes the Guid constructor throw FormatException here.
        return new Guid(Attribute.Id);
      }
    }

    /// <summary>
    /// Default implementation that returns true. Override this method
    /// if your plugin needs specific compatibility constraints.
    /// </summary>
    public virtual bool IsCompatible(string materialFamily, string crossSectionType)
    {
      // Every plugin accepts every material and cross-section type unless a subclass overrides
      // this.
      return true;
    }
  }
}
