// Stand-in of the visual-scripting host: a data-tree branch address such as {0;2;1}.
using System;
using System.Linq;
using GH_IO;
using GH_IO.Serialization;

namespace Grasshopper.Kernel.Data
{
  [Serializable]
  public class GH_Path : IComparable<GH_Path>, IEquatable<GH_Path>, GH_ISerializable
  {
    int[] indices;

    public GH_Path() { indices = new int[0]; }
    public GH_Path(int index) { indices = new[] { index }; }
    public GH_Path(params int[] args) { indices = (int[])(args ?? new int[0]).Clone(); }
    public GH_Path(GH_Path other) { indices = (int[])other.indices.Clone(); }
    public GH_Path(GH_Path other, int index) { indices = other.indices.Concat(new[] { index }).ToArray(); }

    public int[] Indices { get => (int[])indices.Clone(); set => indices = (int[])value.Clone(); }
    public int Length => indices.Length;
    public bool Valid => indices.All(i => i >= 0);
    public int this[int index] { get => indices[index]; set => indices[index] = value; }

    public GH_Path AppendElement(int element) => new GH_Path(this, element);
    public GH_Path Increment(int index) => Increment(index, 1);
    public GH_Path Increment(int index, int offset) { var p = new GH_Path(this); p.indices[index] += offset; return p; }

    public override string ToString() => "{" + string.Join(";", indices) + "}";
    public string ToString(bool includeBrackets) => includeBrackets ? ToString() : string.Join(";", indices);
    public static bool TryParse(string text, out GH_Path path)
    {
      path = null;
      if (text == null) return false;
      var parts = text.Trim().Trim('{', '}').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      var ids = new int[parts.Length];
      for (int i = 0; i < parts.Length; i++) if (!int.TryParse(parts[i].Trim(), out ids[i])) return false;
      path = new GH_Path(ids);
      return true;
    }

    public int CompareTo(GH_Path other)
    {
      for (int i = 0; i < Math.Min(Length, other.Length); i++)
        if (indices[i] != other.indices[i]) return indices[i].CompareTo(other.indices[i]);
      return Length.CompareTo(other.Length);
    }
    public bool Equals(GH_Path other) => !(other is null) && indices.SequenceEqual(other.indices);
    public override bool Equals(object obj) => obj is GH_Path p && Equals(p);
    public override int GetHashCode() { int h = 17; foreach (var i in indices) h = h * 31 + i; return h; }
    public static bool operator ==(GH_Path a, GH_Path b) => a is null ? b is null : a.Equals(b);
    public static bool operator !=(GH_Path a, GH_Path b) => !(a == b);

    public bool Write(GH_IWriter writer) { writer.SetString("Path", ToString()); return true; }
    public bool Read(GH_IReader reader) { TryParse(reader.GetString("Path"), out var p); indices = p?.indices ?? new int[0]; return true; }
  }
}
