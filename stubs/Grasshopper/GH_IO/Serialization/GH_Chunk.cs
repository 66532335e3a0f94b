// Stand-in of the visual-scripting host's GH_IO: archive chunks that store named, indexed values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace GH_IO.Serialization
{
  /// <summary>
  /// GH_IO's own GH_IWriter has more setters, such as ones for points, dates and single-precision
  /// numbers. This stub declares only these, so code that calls the others cannot build against it.
  /// </summary>
  public interface GH_IWriter
  {
    string Name { get; }
    int Index { get; }
    void SetBoolean(string itemName, bool itemValue);
    void SetBoolean(string itemName, int itemIndex, bool itemValue);
    void SetInt32(string itemName, int itemValue);
    void SetInt32(string itemName, int itemIndex, int itemValue);
    void SetInt64(string itemName, long itemValue);
    void SetDouble(string itemName, double itemValue);
    void SetDouble(string itemName, int itemIndex, double itemValue);
    void SetString(string itemName, string itemValue);
    void SetString(string itemName, int itemIndex, string itemValue);
    void SetGuid(string itemName, Guid itemValue);
    void SetByteArray(string itemName, byte[] itemValue);
    void SetDoubleArray(string itemName, double[] itemValue);
    void SetDrawingColor(string itemName, Color itemValue);
    GH_IWriter CreateChunk(string name);
    GH_IWriter CreateChunk(string name, int index);
  }

  public interface GH_IReader
  {
    string Name { get; }
    int Index { get; }
    bool ItemExists(string itemName);
    bool ItemExists(string itemName, int itemIndex);
    bool ChunkExists(string name);
    bool ChunkExists(string name, int index);
    bool GetBoolean(string itemName);
    bool GetBoolean(string itemName, int itemIndex);
    int GetInt32(string itemName);
    int GetInt32(string itemName, int itemIndex);
    long GetInt64(string itemName);
    double GetDouble(string itemName);
    double GetDouble(string itemName, int itemIndex);
    string GetString(string itemName);
    string GetString(string itemName, int itemIndex);
    Guid GetGuid(string itemName);
    byte[] GetByteArray(string itemName);
    double[] GetDoubleArray(string itemName);
    Color GetDrawingColor(string itemName);
    bool TryGetBoolean(string itemName, ref bool value);
    bool TryGetInt32(string itemName, ref int value);
    bool TryGetDouble(string itemName, ref double value);
    bool TryGetString(string itemName, ref string value);
    bool TryGetGuid(string itemName, ref Guid value);
    /// <summary>The archive this chunk belongs to.</summary>
    GH_Archive Archive { get; }
    GH_IReader FindChunk(string name);
    GH_IReader FindChunk(string name, int index);
    int ItemCount { get; }
    int ChunkCount { get; }
  }

  /// <summary>Thrown when an item asked for is not in the chunk.</summary>
  public class GH_IO_Exception : Exception
  {
    public GH_IO_Exception(string message) : base(message) { }
  }

  /// <summary>One node of an archive: items keyed by (name, index) and child chunks.</summary>
  public class GH_Chunk : GH_IWriter, GH_IReader
  {
    readonly Dictionary<(string, int), object> items = new Dictionary<(string, int), object>();
    readonly List<GH_Chunk> chunks = new List<GH_Chunk>();

    public GH_Chunk(string name, int index = -1) { Name = name; Index = index; }
    GH_Chunk parent;
    internal GH_Archive archive;
    public GH_Archive Archive => archive ?? parent?.Archive;
    public string Name { get; }
    public int Index { get; }
    public int ItemCount => items.Count;
    public int ChunkCount => chunks.Count;
    public IEnumerable<GH_Chunk> Chunks => chunks;

    void Set(string name, int index, object value) => items[(name, index)] = value;
    object Get(string name, int index)
    {
      if (!items.TryGetValue((name, index), out var v)) throw new GH_IO_Exception($"Item {name}({index}) does not exist in chunk {Name}");
      return v;
    }
    bool TryGet<T>(string name, ref T value)
    {
      if (items.TryGetValue((name, -1), out var v) && v is T t) { value = t; return true; }
      return false;
    }

    public void SetBoolean(string itemName, bool itemValue) => Set(itemName, -1, itemValue);
    public void SetBoolean(string itemName, int itemIndex, bool itemValue) => Set(itemName, itemIndex, itemValue);
    public void SetInt32(string itemName, int itemValue) => Set(itemName, -1, itemValue);
    public void SetInt32(string itemName, int itemIndex, int itemValue) => Set(itemName, itemIndex, itemValue);
    public void SetInt64(string itemName, long itemValue) => Set(itemName, -1, itemValue);
    public void SetDouble(string itemName, double itemValue) => Set(itemName, -1, itemValue);
    public void SetDouble(string itemName, int itemIndex, double itemValue) => Set(itemName, itemIndex, itemValue);
    public void SetString(string itemName, string itemValue) => Set(itemName, -1, itemValue ?? string.Empty);
    public void SetString(string itemName, int itemIndex, string itemValue) => Set(itemName, itemIndex, itemValue ?? string.Empty);
    public void SetGuid(string itemName, Guid itemValue) => Set(itemName, -1, itemValue);
    public void SetByteArray(string itemName, byte[] itemValue) => Set(itemName, -1, itemValue);
    public void SetDoubleArray(string itemName, double[] itemValue) => Set(itemName, -1, itemValue);
    public void SetDrawingColor(string itemName, Color itemValue) => Set(itemName, -1, itemValue);
    public GH_IWriter CreateChunk(string name) => CreateChunk(name, -1);
    public GH_IWriter CreateChunk(string name, int index)
    {
      var c = new GH_Chunk(name, index) { parent = this };
      chunks.Add(c);
      return c;
    }

    public bool ItemExists(string itemName) => items.ContainsKey((itemName, -1));
    public bool ItemExists(string itemName, int itemIndex) => items.ContainsKey((itemName, itemIndex));
    public bool ChunkExists(string name) => FindChunk(name) != null;
    public bool ChunkExists(string name, int index) => FindChunk(name, index) != null;
    public bool GetBoolean(string itemName) => (bool)Get(itemName, -1);
    public bool GetBoolean(string itemName, int itemIndex) => (bool)Get(itemName, itemIndex);
    public int GetInt32(string itemName) => (int)Get(itemName, -1);
    public int GetInt32(string itemName, int itemIndex) => (int)Get(itemName, itemIndex);
    public long GetInt64(string itemName) => (long)Get(itemName, -1);
    public double GetDouble(string itemName) => (double)Get(itemName, -1);
    public double GetDouble(string itemName, int itemIndex) => (double)Get(itemName, itemIndex);
    public string GetString(string itemName) => (string)Get(itemName, -1);
    public string GetString(string itemName, int itemIndex) => (string)Get(itemName, itemIndex);
    public Guid GetGuid(string itemName) => (Guid)Get(itemName, -1);
    public byte[] GetByteArray(string itemName) => (byte[])Get(itemName, -1);
    public double[] GetDoubleArray(string itemName) => (double[])Get(itemName, -1);
    public Color GetDrawingColor(string itemName) => (Color)Get(itemName, -1);
    public bool TryGetBoolean(string itemName, ref bool value) => TryGet(itemName, ref value);
    public bool TryGetInt32(string itemName, ref int value) => TryGet(itemName, ref value);
    public bool TryGetDouble(string itemName, ref double value) => TryGet(itemName, ref value);
    public bool TryGetString(string itemName, ref string value) => TryGet(itemName, ref value);
    public bool TryGetGuid(string itemName, ref Guid value) => TryGet(itemName, ref value);
    public GH_IReader FindChunk(string name) => chunks.FirstOrDefault(c => c.Name == name);
    public GH_IReader FindChunk(string name, int index) => chunks.FirstOrDefault(c => c.Name == name && c.Index == index);

    // XML form: <chunk name index><item name index type>value</item>...<chunk/>...</chunk>
    internal XElement ToXml()
    {
      // The XML written here has its own layout: a plain .NET type name on each item, and no
      // wrapping items or chunks elements with counts. GH_IO's .ghx layout has those wrappers and
      // tags each item with a type name and a type code, so files from this stub and real .ghx
      // files cannot be read by each other.
      var e = new XElement("chunk", new XAttribute("name", Name), new XAttribute("index", Index));
      foreach (var kv in items)
        e.Add(new XElement("item", new XAttribute("name", kv.Key.Item1), new XAttribute("index", kv.Key.Item2),
                           new XAttribute("type", kv.Value.GetType().Name), Format(kv.Value)));
      foreach (var c in chunks) e.Add(c.ToXml());
      return e;
    }

    internal static GH_Chunk FromXml(XElement e)
    {
      var c = new GH_Chunk((string)e.Attribute("name"), (int)e.Attribute("index"));
      foreach (var i in e.Elements("item"))
        c.items[((string)i.Attribute("name"), (int)i.Attribute("index"))] = Parse((string)i.Attribute("type"), i.Value);
      foreach (var sub in e.Elements("chunk")) { var k = FromXml(sub); k.parent = c; c.chunks.Add(k); }
      return c;
    }

    static string Format(object v)
    {
      switch (v)
      {
        case byte[] b: return Convert.ToBase64String(b);
        case double[] d: return string.Join(" ", d.Select(x => x.ToString("R", CultureInfo.InvariantCulture)));
        case double d: return d.ToString("R", CultureInfo.InvariantCulture);
        case Color col: return col.ToArgb().ToString(CultureInfo.InvariantCulture);
        default: return Convert.ToString(v, CultureInfo.InvariantCulture);
      }
    }

    static object Parse(string type, string s)
    {
      var ci = CultureInfo.InvariantCulture;
      switch (type)
      {
        case nameof(Boolean): return bool.Parse(s);
        case nameof(Int32): return int.Parse(s, ci);
        case nameof(Int64): return long.Parse(s, ci);
        case nameof(Double): return double.Parse(s, ci);
        case nameof(Guid): return Guid.Parse(s);
        case "Byte[]": return Convert.FromBase64String(s);
        case "Double[]": return s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, ci)).ToArray();
        case nameof(Color): return Color.FromArgb(int.Parse(s, ci));
        default: return s;
      }
    }
  }
}
