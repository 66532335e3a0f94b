/*
 * Creates each exported, concrete, non-generic document-object type of the plug-in that has a
 * parameterless constructor, and collects every problem (a missing name or nickname, a guid
 * already seen, an unnamed parameter, a thrown exception) into one list, so a single run reports
 * all failures at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Xunit;

namespace Quadaria.Tests
{
  // The host offers every public component and parameter class of the plug-in on its palette:
  // it creates each one, reads its texts and parameters, and tells them apart by their guid.
  public class PluginComponentsTests
  {
    public PluginComponentsTests() => PluginAssembly.Resolve();

    /// <summary>
    /// The plug-in assembly is reached through one of its exported types; types without a
    /// parameterless constructor are left out because Activator.CreateInstance needs one.
    /// </summary>
    static IEnumerable<Type> PaletteTypes() =>
      typeof(Quadaria.GHopper.Utilities.UIWidgets.GH_SwitcherComponent).Assembly.GetExportedTypes()
        .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IGH_DocumentObject).IsAssignableFrom(t)
                    && t.GetConstructor(Type.EmptyTypes) != null);

    [Fact]
    public void EveryComponentAndParameterIsCreatedWithItsNameInputsAndOutputs()
    {
      var failures = new List<string>();
      var guids = new Dictionary<Guid, string>();
      foreach (var type in PaletteTypes())
      {
        try
        {
          var obj = (IGH_DocumentObject)Activator.CreateInstance(type);
          if (string.IsNullOrEmpty(obj.Name) || string.IsNullOrEmpty(obj.NickName))
            failures.Add($"{type}: no name");
          if (guids.TryGetValue(obj.ComponentGuid, out var other))
            failures.Add($"{type}: same guid as {other}");
          // Each entry is overwritten, so a third type sharing a guid is reported against the
          // second.
          guids[obj.ComponentGuid] = type.FullName;
          if (obj is IGH_Component component)
            foreach (var p in component.Params.Input.Concat(component.Params.Output))
              if (string.IsNullOrEmpty(p.Name))
                failures.Add($"{type}: a parameter without name");
        }
        catch (Exception e)
        {
          // GetBaseException unwraps the TargetInvocationException that CreateInstance throws for
          // a failing constructor, and the loop goes on with the remaining types.
          failures.Add($"{type}: {e.GetBaseException()}");
        }
      }
      Assert.True(failures.Count == 0, string.Join("\n", failures));
    }
  }
}
