using System;
using System.IO;
using System.Reflection;

namespace Quadaria.Tests
{
  // The plug-ins are built as .gha files, which the runtime does not probe for: a test class that
  // uses their types calls Resolve in its constructor, before its test methods are compiled.
  static class PluginAssembly
  {
    static bool installed;

    public static void Resolve()
    {
      if (installed) return;
      installed = true;
      AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
      {
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new AssemblyName(args.Name).Name + ".gha");
        return File.Exists(path) ? Assembly.LoadFrom(path) : null;
      };
    }
  }
}
