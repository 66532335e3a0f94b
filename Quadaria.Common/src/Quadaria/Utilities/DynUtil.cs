/*
 * Reflection helpers that inspect the call stack and loaded assemblies, and reach into Grasshopper
 * and RhinoCommon without compile-time references. The Grasshopper canvas property and the
 * Rhino.RhinoApp type are looked up once, on first use, and cached in static fields guarded by the
 * *_checked flags; every later call reuses that result. The Grasshopper and Rhino helpers return
 * null when an assembly, type, property or value along the way is missing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Text.RegularExpressions;

namespace Quadaria.Utilities
{
    public static class DynUtil
    {
        static PropertyInfo gh_canvasProp;
        static Assembly gh_assm;
        static bool gh_checked;

        static Assembly rh_assm;
        static Type rh_app;
        static bool rh_checked;

        static bool outputSet;

        /// <summary>
        /// Walks the current stack from this method outward and returns the first method whose name
        /// equals s, or null. Frame 0 is InsideOf itself, so s = "InsideOf" always matches.
        /// </summary>
        public static MethodBase InsideOf(string s)
        {
            StackTrace st = new StackTrace();
            int i = -1;
            for (; ; )
            {
                var f1 = st.GetFrame(++i);
                if (f1 == null || i >= st.FrameCount) { break; }
                var file = f1.GetFileName();
                var m = f1.GetMethod();
                var name = m.Name;
                var @class = m.DeclaringType;
                // to invoke methods via reflection frames are skipped
                if (MiniUtil.Contained(name, new[] { "Invoke", "InvokeMethod", "UnsafeInvokeInternal" })) { continue; }

                // match
                if (s == m.Name) { return m; }
            }
            return null;
        }

        /// <summary>
        /// Compares each assembly's full name cut at the first comma, so "Foo, Version=..." becomes
        /// "Foo". Returns that assembly's entry point, which is null for a library. SingleOrDefault
        /// throws if two loaded assemblies share the name.
        /// </summary>
        public static MethodBase PerLoadedAssemblies(string s)
        {
            Assembly[] asmlies = AppDomain.CurrentDomain.GetAssemblies();

            var ass = asmlies.SingleOrDefault(
                a1 => (Regex.Replace(a1.FullName, @",.*", string.Empty)) == s
            );

            if (ass == null) { return null; }
            return ass.EntryPoint;
        }

        /// <summary>
        /// A null aname returns every loaded assembly; otherwise simple names are matched exactly
        /// or, with startsWith, by prefix.
        /// </summary>
        public static IEnumerable<Assembly> FindLoadedAssemblies(string aname = null, bool startsWith = false)
        {
            return (aname == null) ? AppDomain.CurrentDomain.GetAssemblies() :
                AppDomain.CurrentDomain.GetAssemblies().Where(a => startsWith ? a.GetName().Name.StartsWith(aname) : a.GetName().Name == aname);
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException when more than one loaded assembly has
        /// this simple name.
        /// </summary>
        public static Assembly FindLoadedAssembly(string aname)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(a => a.GetName().Name == aname);
        }

        /// <summary>
        /// If Grasshopper is not loaded at the first call, the missing lookup is cached and later
        /// calls keep returning null. The Document property is read from the active canvas, so null
        /// also results when there is no active canvas.
        /// </summary>
        public static object ActiveGrassHopperDoc()
        {
            const BindingFlags bf = BindingFlags.Static | BindingFlags.Public;

            if (!gh_checked)
            {
                gh_assm = FindLoadedAssembly("Grasshopper");
                gh_canvasProp = gh_assm?.GetType("Grasshopper.Instances")?.GetProperty("ActiveCanvas", bf);
                gh_checked = true;
            }
            var g = gh_canvasProp?.GetValue(null);

            return g?.GetType().InvokeMember("Document",
               System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, g, Array.Empty<object>());
        }

        public static object ActiveGrassHopperDocValueTable(object doc = null)
        {
            doc = doc ?? ActiveGrassHopperDoc();

            var vtprop = doc?.GetType()?.GetProperty("ValueTable");
            return vtprop?.GetValue(doc);
        }

        /// <summary>
        /// With no argument this checks the assembly that called InDebugMode. Returns true only
        /// when a DebuggableAttribute is present with its Default mode flag set.
        /// </summary>
        public static bool InDebugMode(Assembly ass = null)
        {
            ass = ass ?? Assembly.GetCallingAssembly();

            var attr = ass.GetCustomAttributes(typeof(DebuggableAttribute), false)?.FirstOrDefault() as DebuggableAttribute;

            return attr != null && (attr.DebuggingFlags & DebuggableAttribute.DebuggingModes.Default) != 0;
        }

        /// <summary>
        /// Reads a property of Rhino.RhinoApp, static and public by default, with the same
        /// cache-on-first-call rule as ActiveGrassHopperDoc.
        /// </summary>
        public static object RhinoAppProperty(string name, BindingFlags bf = BindingFlags.Static | BindingFlags.Public)
        {
            if (!rh_checked)
            {
                rh_assm = FindLoadedAssembly("RhinoCommon");
                rh_app = rh_assm?.GetType("Rhino.RhinoApp");
                rh_checked = true;
            }

            return rh_app?.GetProperty(name, bf)?.GetValue(null);
        }

        /// <summary>
        /// Null when RhinoCommon is absent or CommandLineOut is not a TextWriter.
        /// </summary>
        public static TextWriter RhinoOut()
        {
            return RhinoAppProperty("CommandLineOut") as TextWriter;
        }

        public static void SetOutput()
        {
        }

        /// <summary>
        /// Runs once before DynUtil is first used; outputSet keeps SetOutput from being called a
        /// second time.
        /// </summary>
        static DynUtil()
        {
            if (outputSet) { return; }
            outputSet = true;
            SetOutput();
        }
    }
}
