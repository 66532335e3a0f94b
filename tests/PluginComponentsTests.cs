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
          guids[obj.ComponentGuid] = type.FullName;
          if (obj is IGH_Component component)
            foreach (var p in component.Params.Input.Concat(component.Params.Output))
              if (string.IsNullOrEmpty(p.Name))
                failures.Add($"{type}: a parameter without name");
        }
        catch (Exception e)
        {
          failures.Add($"{type}: {e.GetBaseException()}");
        }
      }
      Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    // A component that can hide its unused parameters reads a visible input by its name: the value
    // reaches the component (here 5 comes out as it went in).
    class Reducible : Quadaria.GHopper.Utilities.UIWidgets.GH_ReducibleComponent
    {
      public Reducible() : base("Reducible", "R", "", "Test", "Test") { }
      public override Guid ComponentGuid => new Guid("6B1F3C58-2D7A-4E0B-9A51-0C3E8F2D4A17");
      protected override void RegisterInputParams(GH_InputParamManager pManager) => pManager.AddIntegerParameter("Value", "V", "", GH_ParamAccess.item, 5);
      protected override void RegisterOutputParams(GH_OutputParamManager pManager) => pManager.AddIntegerParameter("Value", "V", "", GH_ParamAccess.item);
      protected override void SolveInstance(IGH_DataAccess da)
      {
        int value = 0;
        if (TryGetData(da, "Value", ref value)) da.SetData(0, value);
      }
    }

    [Fact]
    public void ReducibleComponentReadsAVisibleInputByName()
    {
      var component = new Reducible();
      var doc = new GH_Document();
      component.CreateAttributes();
      doc.AddObject(component, false);
      doc.NewSolution(true);

      var value = Assert.Single(component.Params.Output[0].VolatileData.AllData(true));
      Assert.Equal(5, ((Grasshopper.Kernel.Types.GH_Integer)value).Value);
    }
  }
}
