using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Host
{
  /// <summary>
  /// The start: does the host's part through the stand-in host. It loads the plug-ins as the host does, then wires
  /// and solves a cantilever beam from the plug-in's own components and prints their outputs and messages.
  /// </summary>
  static class Program
  {
    static int Main()
    {
      var server = Instances.ComponentServer;
      // A plug-in's modal dialog (the terms-of-use disclaimer) is shown on the console: its texts and buttons are
      // printed and the person at the console types the number of the button to press. With no answer (end of
      // input) it is closed unanswered, as a user closing the window would.
      var closer = new System.Windows.Forms.Timer { Interval = 500 };
      closer.Tick += (s, e) =>
      {
        foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
        {
          closer.Stop();
          var controls = Flatten(form).ToList();
          Console.WriteLine($"  dialog {form.GetType().Name}: {form.Text}");
          foreach (var c in controls.Where(c => !(c is System.Windows.Forms.ButtonBase) && !string.IsNullOrWhiteSpace(c.Text)))
            Console.WriteLine("    " + c.Text.Replace("\n", "\n    "));
          var buttons = controls.OfType<System.Windows.Forms.ButtonBase>().ToList();
          for (int i = 0; i < buttons.Count; i++)
            Console.WriteLine($"    [{i + 1}] {(buttons[i] is System.Windows.Forms.CheckBox ? "tick " : "press ")}{buttons[i].Text}");
          Console.Write("  numbers to tick or press in turn (nothing closes the dialog): ");
          string answer = Console.In.ReadLine() ?? string.Empty;
          Console.WriteLine();
          foreach (var n in answer.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => int.TryParse(a, out int i) ? i : 0))
            if (n >= 1 && n <= buttons.Count)
            {
              if (buttons[n - 1] is System.Windows.Forms.CheckBox box) box.Checked = !box.Checked;
              else if (buttons[n - 1] is System.Windows.Forms.Button button) button.PerformClick();
            }
          if (form.Visible)
          {
            Console.WriteLine($"  dialog {form.GetType().Name} closed unanswered");
            form.Close();
          }
          closer.Start();
        }
      };
      closer.Start();
      string dir = AppDomain.CurrentDomain.BaseDirectory;
      foreach (var file in new[] { "Quadaria.gha", "QuadariaSpeckle.gha" })
      {
        int before = server.ObjectProxies.Count;
        bool loaded = server.LoadLibrary(Path.Combine(dir, file));
        var info = server.Libraries.LastOrDefault();
        Console.WriteLine(loaded
          ? $"Loaded {file}: {info.Name} {info.Version} ({info.License}), {server.ObjectProxies.Count - before} objects"
          : $"Could not load {file} (no assembly info, or a priority load aborted)");
      }
      foreach (var msg in server.LoadingExceptions)
        Console.WriteLine("  loading error: " + msg);
      foreach (var group in server.ObjectProxies.GroupBy(p => p.Desc.Category + " / " + p.Desc.SubCategory).OrderBy(g => g.Key))
        Console.WriteLine($"  {group.Key}: {group.Count()}");

      SolveCantilever(server);
      return 0;
    }

    static IEnumerable<System.Windows.Forms.Control> Flatten(System.Windows.Forms.Control control) =>
      control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Flatten(c)));

    static GH_Component Create(GH_ComponentServer server, GH_Document doc, string typeName)
    {
      var proxy = server.ObjectProxies.FirstOrDefault(p => p.Type.Name == typeName);
      if (proxy == null)
      {
        Console.WriteLine($"Component {typeName} is not loaded.");
        return null;
      }
      var component = (GH_Component)proxy.CreateInstance();
      doc.AddObject(component, false);
      return component;
    }

    static void Set<T>(IGH_Param param, T value) where T : class, IGH_Goo
    {
      if (param is GH_PersistentParam<T> typed)
        typed.SetPersistentData(value);
      else
        (param as GH_PersistentParam<IGH_Goo>)?.SetPersistentData(value);
    }

    static void Connect(GH_Component from, int output, GH_Component to, int input)
    {
      if (from != null && to != null)
        to.Params.Input[input].AddSource(from.Params.Output[output]);
    }

    /// <summary>
    /// Cantilever of 5 m: line → beam, fixed support at the start, point load at the tip, assemble, analyse, then
    /// nodal displacements, reactions and beam forces.
    /// </summary>
    static void SolveCantilever(GH_ComponentServer server)
    {
      var doc = new GH_Document();
      Instances.DocumentServer.AddDocument(doc);

      var start = new Point3d(0, 0, 0);
      var tip = new Point3d(5, 0, 0);

      var beam = Create(server, doc, "Component_CreateLineElement");
      Set(beam?.Params.Input[0], new GH_Curve(new LineCurve(start, tip)));

      var support = Create(server, doc, "Component_Support");
      Set(support?.Params.Input[0], new GH_Point(start));
      // Dofs: the indexes of the fixed degrees of freedom, all six for a clamped end.
      (support?.Params.Input.FirstOrDefault(p => p.Name == Quadaria.Properties.Resources._Dofs) as GH_PersistentParam<GH_Integer>)
        ?.SetPersistentData(Enumerable.Range(0, 6).Select(i => new GH_Integer(i)));

      // The load component shows its inputs once the user picks the type of load from its menu.
      var load = Create(server, doc, "Component_Load");
      (load as Quadaria.GHopper.Utilities.UIWidgets.GH_SwitcherComponent)?.SwitchUnit("Point", false, false);
      Set(load?.Params.Input.FirstOrDefault(p => p.Type == typeof(GH_Point) || p.Type == typeof(IGH_Goo)), new GH_Point(tip));
      Set(load?.Params.Input.FirstOrDefault(p => p.Type == typeof(GH_Vector)), new GH_Vector(new Vector3d(0, 0, -10)));

      var assemble = Create(server, doc, "Component_AssembleModel");
      Connect(beam, 0, assemble, 0);
      Connect(support, 0, assemble, 1);
      Connect(load, 0, assemble, 2);

      var analyze = Create(server, doc, "Component_AnalyzeThI_1_OBSOLETE");
      Connect(assemble, 0, analyze, 0);

      var results = new List<GH_Component>
      {
        Create(server, doc, "Component_NodalDisp"),
        Create(server, doc, "Component_Reaction"),
        Create(server, doc, "Component_BeamForces"),
      };
      foreach (var r in results)
        Connect(analyze, 0, r, 0);

      doc.NewSolution(true);

      Console.WriteLine("Cantilever:");
      foreach (var c in new[] { beam, support, load, assemble, analyze }.Concat(results).Where(c => c != null))
      {
        Console.WriteLine($"  {c.Name}");
        foreach (var p in c.Params.Output)
          Console.WriteLine($"    {p.Name}: {string.Join("; ", p.VolatileData.AllData(true).Take(6).Select(d => d.ToString()))}");
        foreach (var level in new[] { GH_RuntimeMessageLevel.Error, GH_RuntimeMessageLevel.Warning, GH_RuntimeMessageLevel.Remark })
          foreach (var m in c.RuntimeMessages(level))
            Console.WriteLine($"    {level}: {m}");
      }
    }
  }
}
