// Stand-in of the visual-scripting host: a data tree of plain values (not goo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;

namespace Grasshopper
{
  [Serializable]
  public class DataTree<T> : IGH_DataTree, IEnumerable<T>
  {
    readonly SortedList<GH_Path, List<T>> data = new SortedList<GH_Path, List<T>>();

    public DataTree() { }
    public DataTree(DataTree<T> other) { foreach (var kv in other.data) data.Add(new GH_Path(kv.Key), new List<T>(kv.Value)); }
    public DataTree(IEnumerable<T> data, GH_Path path) { AddRange(data, path); }

    public IList<GH_Path> Paths => data.Keys;
    public List<List<T>> Branches => data.Values.ToList();
    public int BranchCount => data.Count;
    public int DataCount => data.Values.Sum(b => b.Count);
    public GH_Path Path(int index) => data.Keys[index];
    public List<T> Branch(GH_Path path) => data.TryGetValue(path, out var b) ? b : null;
    public List<T> Branch(params int[] path) => Branch(new GH_Path(path));
    public List<T> Branch(int index) => data.Values[index];
    IList IGH_DataTree.get_Branch(GH_Path path) => Branch(path);
    public bool PathExists(GH_Path path) => data.ContainsKey(path);
    public bool PathExists(params int[] path) => PathExists(new GH_Path(path));
    public List<T> EnsurePath(GH_Path path)
    {
      if (!data.TryGetValue(path, out var b)) data.Add(new GH_Path(path), b = new List<T>());
      return b;
    }
    public List<T> EnsurePath(params int[] path) => EnsurePath(new GH_Path(path));
    public void Add(T item) => Add(item, new GH_Path(0));
    public void Add(T item, GH_Path path) => EnsurePath(path).Add(item);
    public void AddRange(IEnumerable<T> items) => AddRange(items, new GH_Path(0));
    public void AddRange(IEnumerable<T> items, GH_Path path) => EnsurePath(path).AddRange(items);
    public void Insert(T item, GH_Path path, int index)
    {
      var b = EnsurePath(path);
      while (b.Count < index) b.Add(default(T));
      if (index < b.Count) b[index] = item; else b.Add(item);
    }
    public T this[GH_Path path, int index] { get => data[path][index]; set => data[path][index] = value; }
    public bool RemovePath(GH_Path path) => data.Remove(path);
    public void Clear() => data.Clear();
    public void ClearData() { foreach (var b in data.Values) b.Clear(); }
    public List<T> AllData() => data.Values.SelectMany(b => b).ToList();
    public void Flatten() => Flatten(new GH_Path(0));
    public void Flatten(GH_Path path) { var all = AllData(); data.Clear(); data.Add(path ?? new GH_Path(0), all); }
    public void Graft(bool ignoreEmptyBranches)
    {
      var old = data.ToList(); data.Clear();
      foreach (var kv in old)
      {
        if (kv.Value.Count == 0 && !ignoreEmptyBranches) EnsurePath(kv.Key);
        for (int i = 0; i < kv.Value.Count; i++) Add(kv.Value[i], kv.Key.AppendElement(i));
      }
    }
    public IEnumerator<T> GetEnumerator() => AllData().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public override string ToString() => $"Tree (Branches={BranchCount}, Items={DataCount})";
  }
}
