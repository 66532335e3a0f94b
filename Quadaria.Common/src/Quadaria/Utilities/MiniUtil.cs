/*
 * Static helpers and extension methods for reading facts about the running process and its
 * assembly, converting bytes and big integers, filling collections in place, building and
 * unwrapping objects through reflection, turning objects into dictionaries, and converting regex
 * match collections. The class holds no static fields, so each call stands alone. A few methods
 * build on others: ReplaceEntries clears and then calls AddEntries, WithIndex calls WithOrdinality
 * with a start of 0, StringDictFromObj converts the result of DictFromObj, and ToTuple wraps a
 * sequence in TupleFromEnum, whose Deconstruct overloads read elements by position.
 */
using System.Diagnostics;
namespace Quadaria.Utilities
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Dynamic;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Text.RegularExpressions;

  public static class MiniUtil
  {
    public static string[] MacAddrs()
    {
      var properties = System.Net.NetworkInformation.IPGlobalProperties
                                                    .GetIPGlobalProperties();
      return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                   .Select(
                     adapter => adapter.GetPhysicalAddress()
                                       .ToString())
                   .ToArray();
    }

    /// <summary>
    /// Reads the assembly's GuidAttribute; when the attribute is absent, FirstOrDefault yields
    /// default(Guid).
    /// </summary>
    public static Guid ReadGuidFromExec()
    {
      var ass = Assembly.GetExecutingAssembly();
      return ass.GetCustomAttributes<GuidAttribute>()
                .Select(v => new Guid(v.Value))
                .FirstOrDefault();
    }

    public static string[] ReadAsmAttributeFromExec(string attrTypeName)
    {
      // Strips a trailing "Attribute" so that both "AssemblyTitle" and "AssemblyTitleAttribute"
      // give the pattern ^\[(?:[A-Za-z0-9_]+\.)*?AssemblyTitleAttribute, which matches text such
      // as [System.Reflection.AssemblyTitleAttribute("X")] with or without a namespace.
      attrTypeName = Regex.Replace(attrTypeName, "Attribute$", string.Empty);
      var search = new Regex("^\\[(?:[A-Za-z0-9_]+\\.)*?"
                             + Regex.Escape(attrTypeName)
                             + "Attribute");
      var ass = Assembly.GetExecutingAssembly();
      // Returns the text of each matching attribute's last constructor argument with its
      // surrounding quotes removed; Last throws if a matching attribute has no constructor
      // arguments.
      return ass.GetCustomAttributesData()
                .Where(x => search.IsMatch(x.ToString()))
                .Select(
                  v => Regex.Replace(v.ConstructorArguments.Last().ToString(),
                                     "^\"(.*)\"$", "$1"))
                .ToArray();
    }

    public static string ReinterpretAsString(this byte[] bytes,
      Encoding byte_enc = null)
      // default value: latin-1, ISO-8859-1, single-byte encoding
    {
      // Each byte maps to the character with the same value, so a 3-byte array gives a 3-character
      // string.
      byte_enc = byte_enc ?? Encoding.GetEncoding(28591);
      return byte_enc.GetString(bytes);
    }

    public static string AsBase64(this byte[] bytes)
    {
      return Convert.ToBase64String(bytes);
    }

    public static byte[] ToUnsignedBigEndianByteArray(this
      System.Numerics.BigInteger num)
    {
      // ToByteArray is little-endian with a sign byte, so 128 gives {0x80, 0x00}; reversing gives
      // {0x00, 0x80}, and skipping leading zeros leaves {0x80}. Zero gives an empty array.
      var b_arr = num.ToByteArray();
      Array.Reverse(b_arr);
      return b_arr.SkipWhile(b => b == 0).ToArray();
    }

    public static TupleFromEnum<T> ToTuple<T>(this IEnumerable<T> val)
    {
      return new TupleFromEnum<T>(val);
    }

    public static (T, T) ToPair<T>(this IEnumerable<T> val)
    {
      // Enumerates the source twice and throws if it has fewer than two elements.
      return (val.First(), val.ElementAt(1));
    }

    public static DateTime CompiledAt()
    {
      var assem_file = new FileInfo(Assembly.GetExecutingAssembly().Location);
      // Takes whichever of the file's creation and last-write times is later.
      return new[] {assem_file.CreationTime, assem_file.LastWriteTime}.Max();
    }

    public static T AddEntries<T, S>(this T col, IEnumerable<S> entries)
      where T : ICollection<S>
    {
      foreach (var e in entries)
      {
        col.Add(e);
      }

      return col;
    }

    public static T ReplaceEntries<T, S>(this T col, IEnumerable<S> entries)
      where T : ICollection<S>
    {
      col.Clear();
      return AddEntries(col, entries);
    }

    public static T AddEntries<T, S>(this T col, params S[] entries)
      where T : ICollection<S>
    {
      foreach (var e in entries)
      {
        col.Add(e);
      }

      return col;
    }

    public static T ReplaceEntries<T, S>(this T col, params S[] entries)
      where T : ICollection<S>
    {
      col.Clear();
      return AddEntries(col, entries);
    }

    public static Type ContainerType(this object o)
    {
      var ot = o?.GetType();

      bool IsList()
      {
        return ot.IsGenericType
               && ot.GetInterface(nameof(IList)) != null;
      }

      // Arrays pass this check with their element type, generic lists with their type argument;
      // other objects give null.
      var et = ot?.GetElementType() ?? ot?.GetGenericArguments().FirstOrDefault();
      // Checking o == null first short-circuits the test, so IsList never dereferences a null
      // type. For example, int[] and List<string> return their own type, while Dictionary<K,V> (no
      // IList) and string (not generic) return null.
      if (o == null || et == null || !(IsList() || ot.IsArray))
      {
        return null;
      }

      return ot;
    }

    public delegate Tv ParamsFunc<in Tk, out Tv>(params Tk[] ks);

    public static
      ParamsFunc<Tk, Tv> DictionaryAccessor<Tk, Tv>(Dictionary<Tk, Tv> kv)
      where Tv : class
    {
      // The returned delegate tries the keys in order, and the first key found wins.
      return delegate(Tk[] ks)
      {
        if (ks == null) return null;
        Tv ret = null;
        try
        {
          // First stops at the first successful TryGetValue, which has already filled ret. If no
          // key matches, or ks is empty, First throws, the exception is swallowed, and ret stays
          // null because each miss resets it to default.
          ks.First(k => kv.TryGetValue(k, out ret));
        }
        catch
        {
          // ignored
        }

        return ret;
      };
    }

    public static T CreateFor<T>(params object[] args) where T : class
    {
      // Calls a static method named Create; GetMethod throws AmbiguousMatchException if T has
      // several overloads named Create.
      var miCreate = typeof(T).GetMethod("Create");
      args = args ?? Array.Empty<object>();
      return (T) miCreate.Invoke(null, args);
    }

    public static T NewFor<T>() where T : class, new()
    {
      return new T();
    }

    public static T CreateOrNewFor<T>() where T : class
    {
      var miCreate = typeof(T).GetMethod("Create");
      var ciEmpty = typeof(T).GetConstructor(Type.EmptyTypes);
      var args = Array.Empty<object>();
      // A static Create method takes priority over the parameterless constructor.
      return miCreate != null
        ? (T) miCreate.Invoke(null, args)
        : (T) ciEmpty.Invoke(args);
    }

    public static IEnumerable<Tw> Wrap<Tu, Tw>(IEnumerable<Tu> in_list)
      where Tw : class, new()
    {
      var ci = typeof(Tw).GetConstructor(new[] {typeof(Tu)});
      // The constructor is looked up once but runs lazily, once per item, while the result is
      // enumerated; null items stay null.
      return in_list.Select(x => x == null ? null : (Tw) ci.Invoke(new object[] {x}));
    }

    public static IEnumerable<Tu> Unwrap<Tu, Tw>(IEnumerable<Tw> in_list,
      string per = "Value")
    {
      var type_w = typeof(Tw);
      var pi = type_w.GetProperty(per, BindingFlags.Public | BindingFlags.Instance);
      var mi = type_w.GetMethod(per, BindingFlags.Public | BindingFlags.Instance);
      Func<Tw, Tu> unwrapper = null;
      if (pi != null)
      {
        unwrapper = x => (Tu) pi.GetValue(x);
      }

      // The method is checked after the property, so if T has both, the method is used.
      if (mi != null)
      {
        unwrapper = x => (Tu) mi.Invoke(x, Array.Empty<object>());
      }

      if (unwrapper == null)
      {
        throw new Exception("Couldn't found '" + per + "' property or method!");
      }

      // Null wrappers are dropped before unwrapping.
      return in_list.Where(x => x != null).Select(unwrapper);
    }

    public static ExpandoObject ExpandoFromDict<T>(in IDictionary<string, T> dict)
    {
      if (dict == null)
      {
        return null;
      }

      var obj = new ExpandoObject();
      foreach (var kv in dict)
      {
        ((IDictionary<string, object>) obj).Add(kv.Key, kv.Value);
      }

      return obj;
    }

    public static IEnumerable<(T elem, int idx)> WithOrdinality<T>
      (this IEnumerable<T> list, int start = 1)
    {
      int i = start;
      foreach (var x in list)
      {
        // With the default start, ["a","b"] gives (a,1), (b,2); the sequence is deferred until it
        // is enumerated.
        yield return (x, i++);
      }
    }

    public static IEnumerable<(T elem, int idx)> WithIndex<T>(
      this IEnumerable<T> list, int start = 0)
    {
      return list.WithOrdinality(start);
    }

    public static Dictionary<string, object> DictFromObj(object o)
    {
      // Property values are read by reflection at call time and keyed by property name.
      return o
             .GetType()
             .GetProperties()
             .Select(k => (k.Name, k.GetValue(o)))
             .ToDictionary(kv => kv.Item1, kv => kv.Item2);
    }

    public static Dictionary<string, string> StringDictFromObj(object o)
    {
      return DictFromObj(o)
             .ToDictionary(kv => kv.Key, kv => kv.Value?.ToString());
    }

    public static bool IsNullable<T>(T obj)
    {
      if (obj == null)
      {
        return true;
      }

      var default_val = default(T);
      // A non-null default value means T is a non-nullable value type, for example int, where
      // default is 0. For int?, default is null, T is a value type and the underlying type is int,
      // so the result is true.
      if (default_val != null)
      {
        return false;
      }

      var val_type = typeof(T);
      if (!val_type.IsValueType)
      {
        return true;
      }

      return Nullable.GetUnderlyingType(val_type) != null;
    }

    public static bool Contained<T>(this T val, params T[] list)
    {
      // Reverses the usual Contains call, so it reads as x.Contained(1, 2, 3).
      return list.Contains(val);
    }

    public static bool Contained<T>(this T val, IEnumerable<T> list)
    {
      return list.Contains(val);
    }

    public static Capture[] ToArray(this CaptureCollection cc)
    {
      if (cc == null) return null;
      var ret = new Capture[cc.Count];
      cc.CopyTo(ret, 0);
      return ret;
    }

    public static Group[] ToArray(this GroupCollection gc)
    {
      if (gc == null) return null;
      var ret = new Group[gc.Count];
      gc.CopyTo(ret, 0);
      return ret;
    }

    public static IEnumerable<string> ToValues(this CaptureCollection cc)
    {
      if (cc == null) return null;
      var ret = cc.Cast<Capture>();
      // Lazily yields the captured text of each item.
      return ret?.Select(c => c.Value);
    }

    public static IEnumerable<string> ToValues(this GroupCollection gc)
    {
      if (gc == null) return null;
      var ret = gc.Cast<Group>();
      return ret?.Select(c => c.Value);
    }

    public static TValue GetValueOrDefault<TKey, TValue>(
      this IReadOnlyDictionary<TKey, TValue> dictionary,
      TKey key,
      TValue defaultValue)
    {
      return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }

    public static Process ShellExecute(string exe, params string[] args)
    {
      var p_si = new ProcessStartInfo() {UseShellExecute = true, FileName = exe};
      if (args.Length > 0)
      {
        // ArgumentList is looked up by reflection because ProcessStartInfo has it only on newer
        // .NET runtimes; when it exists, each argument is added as its own entry.
        var pi = p_si.GetType().GetProperty("ArgumentList");
        if (pi != null)
        {
          var arg_list = (IList) pi.GetValue(p_si);
          foreach (var a in args) arg_list.Add(a);
        }
        else
        {
          p_si.Arguments = StringUtil.ArgumentsAsString(args);
        }
      }

      return Process.Start(p_si);
    }

    /// <summary>
    /// The indexer calls ElementAt on every access, so deconstructing into n variables walks the
    /// source n times. Extra elements are ignored, and too few throw ArgumentOutOfRangeException.
    /// For example, var (a, b) = new[] {1, 2, 3}.ToTuple() gives a = 1 and b = 2.
    /// </summary>
    public readonly struct TupleFromEnum<T>
    {
      private readonly IEnumerable<T> _store;

      public TupleFromEnum(IEnumerable<T> val)
      {
        _store = val;
      }

      public T this[int i]
      {
        get { return _store.ElementAt(i); }
      }

      public void Deconstruct(out T f1, out T f2)
      {
        f1 = this[0];
        f2 = this[1];
      }

      public void Deconstruct(out T f1, out T f2, out T f3)
      {
        f1 = this[0];
        f2 = this[1];
        f3 = this[2];
      }

      public void Deconstruct(out T f1, out T f2, out T f3, out T f4)
      {
        f1 = this[0];
        f2 = this[1];
        f3 = this[2];
        f4 = this[3];
      }

      public void Deconstruct(out T f1, out T f2, out T f3, out T f4, out T f5)
      {
        f1 = this[0];
        f2 = this[1];
        f3 = this[2];
        f4 = this[3];
        f5 = this[4];
      }

      public void Deconstruct(out T f1, out T f2, out T f3, out T f4, out T f5,
        out T f6)
      {
        f1 = this[0];
        f2 = this[1];
        f3 = this[2];
        f4 = this[3];
        f5 = this[4];
        f6 = this[5];
      }

      public void Deconstruct(out T f1, out T f2, out T f3, out T f4, out T f5,
        out T f6, out T f7)
      {
        f1 = this[0];
        f2 = this[1];
        f3 = this[2];
        f4 = this[3];
        f5 = this[4];
        f6 = this[5];
        f7 = this[6];
      }
    }
  }
}
