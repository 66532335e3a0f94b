// Stand-in of the visual-scripting host: the data tree of goo that parameters hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Data
{
  /// <summary>A tree whose branches can be walked without knowing the item type.</summary>
  public interface IGH_Structure
  {
    IList<GH_Path> Paths { get; }
    int PathCount { get; }
    int DataCount { get; }
    bool IsEmpty { get; }
    IList get_Branch(GH_Path path);
    IList get_Branch(int index);
    IEnumerable<IGH_Goo> AllData(bool skipNulls);
    void Clear();
    string DataDescription(bool includeIndices, bool includePaths);
  }

  /// <summary>A tree of any values, walked by branch.</summary>
  public interface IGH_DataTree
  {
    IList<GH_Path> Paths { get; }
    IList get_Branch(GH_Path path);
  }

  public enum GH_GraftMode { None, GraftAll, GraftNonEmpty }

  [Serializable]
  public class GH_Structure<T> : IGH_Structure, IEnumerable<T> where T : IGH_Goo
  {
    readonly SortedList<GH_Path, List<T>> data = new SortedList<GH_Path, List<T>>();

    public GH_Structure() { }
    public GH_Structure(GH_Structure<T> other, bool shallowCopy)
    {
      foreach (var kv in other.data)
        data.Add(new GH_Path(kv.Key), kv.Value.Select(t => shallowCopy || t == null ? t : (T)t.Duplicate()).ToList());
    }

    public IList<GH_Path> Paths => data.Keys;
    public IList<List<T>> Branches => data.Values;
    public int PathCount => data.Count;
    public int DataCount => data.Values.Sum(b => b.Count);
    public bool IsEmpty => DataCount == 0;
    public List<T> this[GH_Path path] => get_Branch(path) as List<T>;

    public IList get_Branch(GH_Path path) => data.TryGetValue(path, out var b) ? b : null;
    public IList get_Branch(int index) => data.Values[index];
    public List<T> get_DataList(GH_Path path) => data.TryGetValue(path, out var b) ? b : null;
    public List<T> get_DataList(int index) => data.Values[index];
    public T get_DataItem(GH_Path path, int index) { var b = get_Branch(path) as List<T>; return b != null && index >= 0 && index < b.Count ? b[index] : default(T); }
    public T get_DataItem(int index) => AllData(false).Cast<T>().ElementAtOrDefault(index);
    public GH_Path get_Path(int index) => data.Keys[index];
    public bool PathExists(GH_Path path) => data.ContainsKey(path);
    public bool PathExists(params int[] indices) => PathExists(new GH_Path(indices));

    public List<T> EnsurePath(GH_Path path)
    {
      if (!data.TryGetValue(path, out var b)) data.Add(new GH_Path(path), b = new List<T>());
      return b;
    }
    public List<T> EnsurePath(params int[] path) => EnsurePath(new GH_Path(path));
    public void Append(T data) => Append(data, new GH_Path(0));
    public void Append(T data, GH_Path path) => EnsurePath(path).Add(data);
    public void AppendRange(IEnumerable<T> data) => AppendRange(data, new GH_Path(0));
    public void AppendRange(IEnumerable<T> data, GH_Path path) => EnsurePath(path).AddRange(data);
    public void Insert(T data, GH_Path path, int index)
    {
      var b = EnsurePath(path);
      while (b.Count < index) b.Add(default(T));
      if (index < b.Count) b[index] = data; else b.Add(data);
    }
    public bool RemovePath(GH_Path path) => data.Remove(path);
    public void Clear() => data.Clear();

    public IEnumerable<IGH_Goo> AllData(bool skipNulls)
    {
      foreach (var b in data.Values)
        foreach (var t in b)
          if (!skipNulls || t != null) yield return t;
    }
    public List<T> FlattenData() => AllData(false).Cast<T>().ToList();
    public void Flatten() => Flatten(new GH_Path(0));
    public void Flatten(GH_Path path)
    {
      var all = FlattenData();
      data.Clear();
      data.Add(path ?? new GH_Path(0), all);
    }
    public void Graft(bool ignoreEmptyBranches) => Graft(ignoreEmptyBranches ? GH_GraftMode.GraftNonEmpty : GH_GraftMode.GraftAll);
    public void Graft(GH_GraftMode mode)
    {
      if (mode == GH_GraftMode.None) return;
      var old = data.ToList();
      data.Clear();
      foreach (var kv in old)
      {
        if (kv.Value.Count == 0 && mode == GH_GraftMode.GraftAll) EnsurePath(kv.Key);
        for (int i = 0; i < kv.Value.Count; i++) Append(kv.Value[i], kv.Key.AppendElement(i));
      }
    }
    /// <summary>Removes the leading path elements that all branches share.</summary>
    public void Simplify(GH_SimplificationMode mode)
    {
      // The mode is ignored here. Every mode, None included, strips the leading elements all paths
      // share and keeps at least the last one. In the host, the mode decides what collapses.
      if (data.Count == 0) return;
      int shortest = data.Keys.Min(p => p.Length);
      int common = 0;
      while (common < shortest - 1 && data.Keys.All(p => p[common] == data.Keys[0][common])) common++;
      if (common == 0) return;
      var old = data.ToList();
      data.Clear();
      foreach (var kv in old) AppendRange(kv.Value, new GH_Path(kv.Key.Indices.Skip(common).ToArray()));
    }
    public GH_Structure<T> Duplicate() => new GH_Structure<T>(this, false);
    public IEnumerator<T> GetEnumerator() => AllData(false).Cast<T>().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public string DataDescription(bool includeIndices, bool includePaths)
    {
      var sb = new System.Text.StringBuilder();
      foreach (var kv in data)
      {
        if (includePaths) sb.AppendLine(kv.Key.ToString());
        for (int i = 0; i < kv.Value.Count; i++)
          sb.AppendLine((includeIndices ? i + ": " : "") + (kv.Value[i]?.ToString() ?? "<null>"));
      }
      return sb.ToString();
    }
    public override string ToString() => $"Tree (Branches={PathCount}, Items={DataCount})";
  }

  public enum GH_SimplificationMode { None, CollapseLeadingOverlaps, CollapseAllOverlaps }
}
