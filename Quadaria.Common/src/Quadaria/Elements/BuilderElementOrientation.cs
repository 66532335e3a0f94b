/*
 * Holds an element's orientation as a list of alpha angles plus a list of direction-vector
 * entries, read at index 0 for x, 1 for y and 2 for z, and exposes them read-only. Changes go
 * through a writer. Writer builds a BuilderElementOrientationWriter from both lists, and the
 * setters there replace entries. The writer's Reader then builds a new orientation from its lists
 * and sets them to null. Both classes serialize the same two lists under the keys "Alphas" and
 * "Ori". The base CooSys ignores its inputs and returns the global axes.
 */
using System;
using System.Collections.Generic;

using Quadaria.Geometry;
using feb;
using Quadaria.Models;
using Quadaria.Utilities;
using SynoRo;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{
  /// <summary>
  /// Element orientation by alpha angle and/or direction vectors.
  /// </summary>
  [DataContract, Serializable]
  public class BuilderElementOrientation : IBuilderElementOrientation, ISerializable
  {
    /// <summary>
    /// Alpha reads only the first angle, and an empty list counts as no angle given.
    /// </summary>
    [DataMember] protected readonly List<double> Alphas;
    /// <summary>
    /// Indexed as 0 = x, 1 = y and 2 = z by every Given, single-vector and List property, so any
    /// list passed in needs at least three entries.
    /// </summary>
    [DataMember] protected readonly List<ExtendedList<Vector3>> Ori;

    public BuilderElementOrientation
    (
      List<ExtendedList<Vector3>> ori    = null,
      List<double>                alphas = null
    )
    {
      // A null argument gives an empty list. A non-null list is stored by reference, so later
      // changes made by the caller show up here.
      Alphas = alphas ?? new List<double>();
      // A null ori is replaced by three fresh entries, so indexing Ori at 0, 1 and 2 below stays
      // within the list.
      Ori    = ori    ?? new List<ExtendedList<Vector3>>
      {
        new ExtendedList<Vector3>(1),
        new ExtendedList<Vector3>(1),
        new ExtendedList<Vector3>(1)
      };
    }

    protected BuilderElementOrientation
    (
      SerializationInfo info,
      StreamingContext  context
    )
    {
      // Reads the keys written by GetObjectData; the two key strings must stay in step with it.
      Alphas = (List<double>)info.GetValue
      (
        "Alphas", 
        typeof(List<double>)
      );

      Ori     = (List<ExtendedList<Vector3>>)info.GetValue
      (
        "Ori",
        typeof(List<ExtendedList<Vector3>>)
      );
    }

    /// <summary>
    /// The static field is already set by its initializer at the end of the class, so the null
    /// check acts only as a guard.
    /// </summary>
    public static BuilderElementOrientation Default =>
      _defaultInstance ?? (_defaultInstance = new BuilderElementOrientation());

    public bool AlphaGiven => Alphas.Count > 0;
    /// <summary>
    /// Returns 0 instead of throwing when no angle is given; with angles [0.3, 0.5] it returns 0.3.
    /// </summary>
    public double Alpha => Alphas.Count == 0 ? 0 : Alphas[0];
    public IReadOnlyList<double> AlphaList => Alphas;

    public virtual bool XOriGiven => Ori[0].Items.Count > 0;
    /// <summary>
    /// XOri, YOri and ZOri return the first vector of their direction, or null when ori finds none.
    /// </summary>
    public virtual Vector3? XOri => ori(0);
    public virtual IReadOnlyList<Vector3> XOriList => Ori[0].Items;

    public virtual bool YOriGiven => Ori[1].Items.Count > 0;
    public virtual Vector3? YOri => ori(1);
    public virtual IReadOnlyList<Vector3> YOriList => Ori[1].Items;

    public virtual bool ZOriGiven => Ori[2].Items.Count > 0;
    public virtual Vector3? ZOri => ori(2);
    public virtual IReadOnlyList<Vector3> ZOriList => Ori[2].Items;

    public bool IsDefault =>
      !AlphaGiven && !XOriGiven &&
      !YOriGiven && !ZOriGiven;

    /// <summary>
    /// Each access creates a new writer from the current lists. Its setters replace the writer's
    /// own entries or list fields, so this object changes only if a new one is built from the
    /// writer's Reader.
    /// </summary>
    public virtual IBuilderElementOrientationWriter Writer =>
      new BuilderElementOrientationWriter(Ori, Alphas);

    /// <summary>
    /// The base ignores elem_pos, segment_ind and logger and returns the global unit axes; the
    /// subclasses override it.
    /// </summary>
    public virtual Vector3[] CooSys
    (
      IBuilderElementPosition elem_pos,
      int                     segment_ind = 0,
      MessageLogger           logger      = null
    )
    {
      return new Vector3[]
      {
        new Vector3(1, 0, 0),
        new Vector3(0, 1, 0),
        new Vector3(0, 0, 1)
      };
    }

    public virtual void GetObjectData
    (
      SerializationInfo info,
      StreamingContext  context
    )
    {
      if (info == null)
        throw new ArgumentNullException("info");

      info.AddValue("Alphas", Alphas);
      info.AddValue("Ori", Ori);
    }

    /// <summary>
    /// Looks up vector ind of direction dir_ind (0 x, 1 y, 2 z). A failed TryGet yields null
    /// instead of throwing.
    /// </summary>
    protected Vector3? ori(int dir_ind, int ind = 0)
    {
      Vector3 val = default;
      return Ori[dir_ind].TryGet(ind, out val) ? val : (Vector3?)null;
    }

    private static BuilderElementOrientation _defaultInstance =
      new BuilderElementOrientation();
  }

  /// <summary>
  /// Element orientation writer by alpha angle and/or direction vectors.
  /// </summary>
  [DataContract, Serializable]
  internal class BuilderElementOrientationWriter :
    IBuilderElementOrientationWriter, ISerializable
  {
    /// <summary>
    /// Same x, y, z layout as the reader's Ori. It is not readonly because Clear sets it to null.
    /// </summary>
    [DataMember] protected List<ExtendedList<Vector3>> ori_;
    [DataMember] protected List<double>                alphas_;

    public BuilderElementOrientationWriter
    (
      List<ExtendedList<Vector3>> ori    = null,
      List<double>                alphas = null
    )
    {
      // The alphas are copied into a new list, so setting Alpha here never alters the source
      // orientation's list.
      alphas_ = (alphas == null)? new List<double>() : new List<double>(alphas);

      if (ori == null)
      {
        ori_ = new List<ExtendedList<Vector3>>
        {
          new ExtendedList<Vector3>(1),
          new ExtendedList<Vector3>(1),
          new ExtendedList<Vector3>(1)        
        };
      }
      else
      {
        // Each given entry is wrapped in a new ExtendedList, so replacing an entry here leaves the
        // source list unchanged.
        ori_ = new List<ExtendedList<Vector3>>(3);
        foreach (var elO in ori)
          ori_.Add(new ExtendedList<Vector3>(elO));
      }
    }

    protected BuilderElementOrientationWriter(SerializationInfo info, StreamingContext context)
    {
      ori_ = (List<ExtendedList<Vector3>>)info.GetValue("Ori", typeof (List<ExtendedList<Vector3>>));
      alphas_ = (List<double>)info.GetValue("Alphas", typeof (List<double>));
    }


    /// <summary>
    /// Hands the writer's lists to a new orientation and then clears them. Any later setter or
    /// Reader call on this writer finds the lists null.
    /// </summary>
    public virtual IBuilderElementOrientation Reader
    {
      get
      {
        var reader = new BuilderElementOrientation(ori_, alphas_);
        Clear();

        return reader;
      }
    }

    /// <summary>
    /// Setting Alpha drops all existing angles and keeps just this one. AlphaList stores the
    /// caller's list by reference.
    /// </summary>
    public double Alpha { set { alphas_ = new List<double> { value }; } }
    public List<double> AlphaList { set { alphas_ = value; } }

    public virtual Vector3? XOri
    {
      set
      {
        // A null or zero vector is ignored and the existing entry stays. Otherwise the x entry
        // becomes a one-vector list.
        if (value.HasValue && !value.Value.IsZero)
          ori_[0] = new ExtendedList<Vector3>(value.Value, 1);
      }
    }

    /// <summary>
    /// Replaces only the Items of the existing x entry, with no null or zero check.
    /// </summary>
    public virtual List<Vector3> XOriList { set { ori_[0].Items = value; } }

    public virtual Vector3? YOri
    {
      set
      {
        if (value.HasValue && !value.Value.IsZero)
          ori_[1] = new ExtendedList<Vector3>(value.Value, 1);
      }
    }

    public virtual List<Vector3> YOriList { set { ori_[1].Items = value; } }

    public virtual Vector3? ZOri
    {
      set
      {
        if (value.HasValue && !value.Value.IsZero)
          ori_[2] = new ExtendedList<Vector3>(value.Value, 1);
      }
    }

    public virtual List<Vector3> ZOriList { set { ori_[2].Items = value; } }

    public virtual void GetObjectData
    (
      SerializationInfo info, 
      StreamingContext context
    )
    {
      if (info == null)
        throw new ArgumentNullException("info");

      info.AddValue("Ori", ori_);
      info.AddValue("Alphas", alphas_);
    }

    protected virtual void Clear()
    {
      ori_   = null;
      alphas_ = null;
    }

    protected Vector3? ori(int dir_ind, int ind = 0)
    {
      Vector3 val = default;
      return ori_[dir_ind].TryGet(ind, out val) ? val : (Vector3?)null;
    }
  }
}
