using System;
using System.IO;
using System.Reflection;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Resolves assemblies that the runtime cannot find by looking for a
    /// matching DLL next to this assembly. Installed once; resource
    /// assemblies are ignored and any failure yields null.
    /// </summary>
    internal static class XbimAssemblyResolver
    {
        private static bool _installed;

        public static void Ensure()
        {
            // Guards against attaching the handler more than once; the flag is not synchronized.
            if (_installed)
                return;
            _installed = true;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromExporterDirectory;
        }

        private static Assembly ResolveFromExporterDirectory(object sender, ResolveEventArgs args)
        {
            try
            {
                string simpleName = new AssemblyName(args.Name).Name;
                // Satellite resource lookups are declined so culture fallback continues normally
                // instead of probing for DLLs.
                if (string.IsNullOrEmpty(simpleName) ||
                    simpleName.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
                    return null;

                string directory = Path.GetDirectoryName(typeof(XbimAssemblyResolver).Assembly.Location);
                if (string.IsNullOrEmpty(directory))
                    return null;

                string candidate = Path.Combine(directory, simpleName + ".dll");
                // Only a file named exactly after the simple name is tried; version and public key
                // from the request are not compared.
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            }
            catch
            {
                // Returning null lets the runtime raise its usual load failure instead of an
                // exception from inside the handler.
                return null;
            }
        }
    }
}
