using System;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Exactly one per plugin class and not inherited, so each concrete plugin must carry its own.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
  public class CheckerPluginAttribute : Attribute
  {
    public CheckerPluginAttribute(string name, string codeStandard, string version, string id)
    {
      Name = name;
      CodeStandard = codeStandard;
      Version = version;
      Id = id;
    }

    /// <summary>
    /// Gets the name of the check method.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Gets the code standard used for the check method.
    /// </summary>
    public string CodeStandard { get; }

    /// <summary>
    /// Gets the version of the check method.
    /// </summary>
    public string Version { get; } 

    /// <summary>
    /// Gets the description of the check method. Can be long.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Platform independent identifier of the check method. Used to link a cross section ot its checker.
    /// E.g. Eurocode 3-1-1-2005.
    /// </summary>
    public string Id { get; }
  }
}
