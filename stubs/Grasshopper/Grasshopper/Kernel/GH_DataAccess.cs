// Stand-in of the visual-scripting host: the data a component reads and writes in one iteration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;
using IGH_DataTree = Grasshopper.Kernel.Data.IGH_DataTree;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
  public interface IGH_DataAccess
  {
    int Iteration { get; }
    bool GetData<T>(int index, ref T destination);
    bool GetData<T>(string name, ref T destination);
    bool GetDataList<T>(int index, List<T> list);
    bool GetDataList<T>(string name, List<T> list);
    bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo;
    bool GetDataTree<T>(string name, out GH_Structure<T> tree) where T : IGH_Goo;
    bool SetData(int paramIndex, object data);
    bool SetData(string paramName, object data);
    bool SetDataList(int paramIndex, IEnumerable data);
    bool SetDataList(string paramName, IEnumerable data);
    bool SetDataTree(int paramIndex, IGH_DataTree tree);
    bool SetDataTree(int paramIndex, IGH_Structure tree);
    GH_Path ParameterTargetPath(int paramIndex);
    int ParameterTargetIndex(int paramIndex);
    void AbortComponentSolution();
    void IncrementIteration();
  }

  /// <summary>
  /// Matches the inputs as the host does: branches are matched by index (the last branch of a shorter tree
  /// repeats), and within a branch the item inputs run the longest list (the last item of a shorter list
  /// repeats). List inputs get the whole branch, tree inputs the whole tree; an item input read as a list gets its
  /// current item alone.
  /// </summary>
  internal class GH_DataAccess : IGH_DataAccess
  {
    readonly GH_Component owner;
    int branch, item, itemsInBranch;
    GH_Path targetPath;
    readonly int[] outputItemCounter;
    readonly int[] outputIteration, outputIndex;

    public GH_DataAccess(GH_Component owner)
    {
      this.owner = owner;
      outputItemCounter = new int[owner.Params.Output.Count];
      outputIteration = Enumerable.Repeat(-1, owner.Params.Output.Count).ToArray();
      outputIndex = new int[owner.Params.Output.Count];
    }

    public int Iteration { get; private set; } = -1;
    public bool Aborted { get; private set; }

    IEnumerable<IGH_Param> Matched => owner.Params.Input.Where(p => p.Access != GH_ParamAccess.tree);

    internal IEnumerable<int> Iterations()
    {
      var matched = Matched.ToList();
      int branches = matched.Count == 0 ? 1 : Math.Max(1, matched.Max(p => p.VolatileData.PathCount));
      var lead = matched.Where(p => p.VolatileData.PathCount == branches).FirstOrDefault();
      for (branch = 0; branch < branches; branch++)
      {
        targetPath = lead != null && lead.VolatileData.PathCount > 0 ? lead.VolatileData.Paths[branch] : new GH_Path(0);
        var itemParams = matched.Where(p => p.Access == GH_ParamAccess.item).ToList();
        itemsInBranch = itemParams.Count == 0 ? 1 : Math.Max(1, itemParams.Max(p => Branch(p)?.Count ?? 0));
        for (item = 0; item < itemsInBranch; item++)
        {
          Iteration++;
          yield return Iteration;
        }
      }
    }

    IList Branch(IGH_Param p)
    {
      var tree = p.VolatileData;
      if (tree.PathCount == 0) return null;
      return tree.get_Branch(Math.Min(branch, tree.PathCount - 1));
    }

    IGH_Param Input(string name) => owner.Params.Input.FirstOrDefault(p => p.Name == name || p.NickName == name);
    int OutputIndex(string name) => owner.Params.Output.FindIndex(p => p.Name == name || p.NickName == name);

    /// <summary>Converts goo into what the caller asked for (the goo itself, its value, or another goo).</summary>
    bool Cast<T>(IGH_Param p, object goo, out T result)
    {
      result = default(T);
      if (goo == null) return false;
      if (goo is T t) { result = t; return true; }
      var g = goo as IGH_Goo;
      if (g != null && g.CastTo(out T cast)) { result = cast; return true; }
      if (typeof(IGH_Goo).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null)
      {
        var target = (IGH_Goo)Activator.CreateInstance(typeof(T));
        if (target.CastFrom(goo) || (g?.ScriptVariable() != null && target.CastFrom(g.ScriptVariable()))) { result = (T)target; return true; }
      }
      if (typeof(T) == typeof(object)) { result = (T)(g?.ScriptVariable() ?? goo); return true; }
      var wrapped = GH_Convert.ToGoo(g?.ScriptVariable());
      if (wrapped != null && !(wrapped is GH_ObjectWrapper) && wrapped.GetType() != goo.GetType() && wrapped.CastTo(out cast)) { result = cast; return true; }
      string from = g?.TypeName ?? goo.GetType().Name;
      owner.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Data conversion failed from {from} to {typeof(T).Name}");
      return false;
    }

    public bool GetData<T>(int index, ref T destination)
    {
      if (index < 0 || index >= owner.Params.Input.Count) throw new IndexOutOfRangeException("Input parameter index out of range");
      var p = owner.Params.Input[index];
      var b = Branch(p);
      if (b == null || b.Count == 0) return false;
      var goo = b[Math.Min(item, b.Count - 1)];
      if (goo == null) return false;
      if (!Cast(p, goo, out T value)) return false;
      destination = value;
      return true;
    }
    public bool GetData<T>(string name, ref T destination) => GetData(owner.Params.Input.IndexOf(Input(name)), ref destination);

    public bool GetDataList<T>(int index, List<T> list)
    {
      if (index < 0 || index >= owner.Params.Input.Count) throw new IndexOutOfRangeException("Input parameter index out of range");
      var p = owner.Params.Input[index];
      var b = Branch(p);
      if (b == null || b.Count == 0) return false;
      list.Clear();
      // An input with item access hands the current iteration's item (longest list) as a one-item list.
      var goos = p.Access == GH_ParamAccess.item ? new[] { b[Math.Min(item, b.Count - 1)] } : (IEnumerable)b;
      foreach (var goo in goos)
      {
        if (goo == null) { list.Add(default(T)); continue; }
        if (Cast(p, goo, out T value)) list.Add(value);
      }
      return true;
    }
    public bool GetDataList<T>(string name, List<T> list) => GetDataList(owner.Params.Input.IndexOf(Input(name)), list);

    public bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo
    {
      var p = owner.Params.Input[index];
      tree = p.VolatileData as GH_Structure<T>;
      if (tree != null) return true;
      tree = new GH_Structure<T>();
      foreach (var path in p.VolatileData.Paths)
      {
        tree.EnsurePath(path);
        foreach (var goo in p.VolatileData.get_Branch(path))
          if (goo == null) tree.Append(default(T), path);
          else if (Cast(p, goo, out T value)) tree.Append(value, path);
      }
      return true;
    }
    public bool GetDataTree<T>(string name, out GH_Structure<T> tree) where T : IGH_Goo => GetDataTree(owner.Params.Input.IndexOf(Input(name)), out tree);

    public GH_Path ParameterTargetPath(int paramIndex) => targetPath ?? new GH_Path(0);
    public int ParameterTargetIndex(int paramIndex) => outputItemCounter[paramIndex];

    static object Raw(object data) => data;

    public bool SetData(int paramIndex, object data)
    {
      if (paramIndex < 0 || paramIndex >= owner.Params.Output.Count) return false;
      var p = owner.Params.Output[paramIndex];
      // A second item set in the same iteration replaces the first, as the host keeps one item an iteration.
      var path = ParameterTargetPath(paramIndex);
      if (outputIteration[paramIndex] == Iteration)
      {
        p.AddVolatileData(path, outputIndex[paramIndex], data);
        return true;
      }
      outputIndex[paramIndex] = p.VolatileData.get_Branch(path)?.Count ?? 0;
      p.AddVolatileData(path, -1, data);
      outputItemCounter[paramIndex]++;
      outputIteration[paramIndex] = Iteration;
      return true;
    }
    public bool SetData(string paramName, object data) => SetData(OutputIndex(paramName), data);

    public bool SetDataList(int paramIndex, IEnumerable data)
    {
      if (paramIndex < 0 || paramIndex >= owner.Params.Output.Count) return false;
      var path = ParameterTargetPath(paramIndex);
      if (itemsInBranch > 1) path = path.AppendElement(item);
      owner.Params.Output[paramIndex].AddVolatileDataList(path, data ?? new object[0]);
      return true;
    }
    public bool SetDataList(string paramName, IEnumerable data) => SetDataList(OutputIndex(paramName), data);

    public bool SetDataTree(int paramIndex, IGH_DataTree tree)
    {
      if (paramIndex < 0 || paramIndex >= owner.Params.Output.Count || tree == null) return false;
      var p = owner.Params.Output[paramIndex];
      foreach (var path in tree.Paths) p.AddVolatileDataList(path, tree.get_Branch(path));
      return true;
    }
    public bool SetDataTree(int paramIndex, IGH_Structure tree)
    {
      if (paramIndex < 0 || paramIndex >= owner.Params.Output.Count || tree == null) return false;
      owner.Params.Output[paramIndex].AddVolatileDataTree(tree);
      return true;
    }

    public void AbortComponentSolution() => Aborted = true;
    public void IncrementIteration() => Iteration++;
  }
}
