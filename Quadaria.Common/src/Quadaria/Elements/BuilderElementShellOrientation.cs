/*
 * Specializes the orientation for triangle shell meshes, where the x and z direction lists are
 * indexed by mesh face and the y list stays at its default. CooSys takes the face at segment_ind
 * and builds a TriShell3D from its three vertices and the optional x and z directions. It then
 * copies out the local axes that shell computes. The writer subclass carries the mesh along so
 * that its Reader rebuilds a shell orientation. Both classes add the mesh to the base
 * serialization under the key "Mesh".
 */
using System;
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Utilities;

using feb;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{
  /// <summary>
  /// Shell element orientation by alpha angle and/or direction vectors.
  /// Each direction vector has one given direction for each face of the shell.
  /// </summary>
  [DataContract, Serializable]
  public class BuilderElementShellOrientation : BuilderElementOrientation, ISerializable
  {
    /// <summary>
    /// Its Faces are indexed by the same segment_ind as the per-face x and z lists.
    /// </summary>
    [DataMember] protected readonly IReadonlyMesh Mesh;

    /// <summary>
    /// A null x or z list falls back to a fresh entry. No alpha list is passed, so the base starts
    /// with an empty angle list.
    /// </summary>
    public BuilderElementShellOrientation
    (
      IReadonlyMesh       mesh,
      List<Vector3>       xOrientations,
      List<Vector3>       zOrientations
    ) :
      base
      (
        ori: new List<ExtendedList<Vector3>>
        {
          xOrientations != null
            ? new ExtendedList<Vector3>(xOrientations)
            : new ExtendedList<Vector3>(1),
          new ExtendedList<Vector3>(1),
          zOrientations != null
            ? new ExtendedList<Vector3>(zOrientations)
            : new ExtendedList<Vector3>(1)
        }
      )
    {
      Mesh = mesh;
    }

    /// <summary>
    /// The writer's Reader uses this to rebuild from raw lists; a null ori gets the three base
    /// default entries.
    /// </summary>
    public BuilderElementShellOrientation
    (
      IReadonlyMesh                    mesh,
      List<ExtendedList<Vector3>> ori = null,
      List<double>            alphas  = null
    ) : base(ori, alphas)
    {
      Mesh = mesh;
    }

    protected BuilderElementShellOrientation
    (
      SerializationInfo info, 
      StreamingContext context
    ) : base(info, context)
    {
      // The base constructor restores Alphas and Ori first; only the mesh is read here.
      Mesh = (IReadonlyMesh)info.GetValue("Mesh", typeof(IReadonlyMesh));
    }

    public IReadonlyMesh mesh => Mesh;

    public override IBuilderElementOrientationWriter Writer =>
      new BuilderElementShellOrientationWriter(Mesh, Ori, Alphas);

    /// <summary>
    /// segment_ind is used directly as a face index into the mesh and into the x and z lists, so it
    /// must be valid in each list that is given. Without an x direction, the global x axis (1,0,0)
    /// is used. Without a z direction, d3 stays null and is passed to the shell as null.
    /// </summary>
    public override Vector3[] CooSys
    (
      IBuilderElementPosition elem_pos,
      int                     segment_ind = 0,
      MessageLogger           logger      = null
    )
    {
      Vec3d d1 = null;
      if (XOriGiven)
      {
        var xo = XOriList[segment_ind];
        d1 = new Vec3d(xo.X, xo.Y, xo.Z);
      }
      else
        d1 = new Vec3d(1, 0, 0);

      Vec3d d3 = null;
      if (ZOriGiven)
      {
        var zo = ZOriList[segment_ind];
        d3 = new Vec3d(zo.X, zo.Y, zo.Z);
      }

      // Only the first three vertex indexes of the face are read, so each face is handled as a
      // triangle.
      var nodes = new List<Node>(0);
      for (int i = 0; i < 3; i++)
      {
        var v = mesh.Vertices[mesh.Faces[segment_ind][i]];
        nodes.Add(new Node(v.X, v.Y, v.Z));
      }

      Vector3[] target = new Vector3[3];
      // The shell is disposed at the end of the using block, so its three axes are copied into
      // Vector3 values inside it.
      using (var shell = new TriShell3D(nodes[0], nodes[1], nodes[2], null, d1, d3))
      {
        var cs = shell.coosys_loc();
        for (int i = 0; i < 3; i++)
          target[i] = new Vector3(cs.axis(i).x(), cs.axis(i).y(), cs.axis(i).z());
        // Keeps the three nodes reachable until the axes have been read from the shell that was
        // built on them.
        GC.KeepAlive(nodes[2]);
        GC.KeepAlive(nodes[1]);
        GC.KeepAlive(nodes[0]);
      }

      return target;
    }

    /// <summary>
    /// Lists all per-face x vectors and then all z vectors. A direction is printed only when its
    /// first vector exists, so two x vectors give " X-ori: face[0](x/y/z); face[1](x/y/z);".
    /// </summary>
    public override string ToString()
    {
      var totalString = new MessageLogger();
      var xori = XOri;
      if (xori.HasValue)
      {
        int fI = 0;
        totalString.Add(" X-ori:");
        foreach (var o in XOriList)
        {
          totalString.Add(" face[" + fI.ToString() + "]" + "(" + o.X + "/" + o.Y + "/" + o.Z + ");");
          fI++;
        }
      }
      var zori = ZOri;
      if (zori.HasValue)
      {
        int fI = 0;
        totalString.Add(" Z-ori:");
        foreach (var o in ZOriList)
        {
          totalString.Add(" face[" + fI.ToString() + "]" + "(" + o.X + "/" + o.Y + "/" + o.Z + ");");
          fI++;
        }
      }

      return totalString.message();
    }

    public override void GetObjectData
    (
      SerializationInfo info, 
      StreamingContext context
    )
    {
      base.GetObjectData(info, context);
      info.AddValue("Mesh", Mesh);
    }
  }

  /// <summary>
  /// Shell element orientation writer by alpha angle and/or direction vectors.
  /// Each direction vector has one given direction for each face of the shell.
  /// </summary>
  [DataContract, Serializable]
  internal class BuilderElementShellOrientationWriter :
    BuilderElementOrientationWriter, ISerializable
  {
    [DataMember] protected readonly IReadonlyMesh Mesh;

    public BuilderElementShellOrientationWriter
    (
      IReadonlyMesh                    mesh,
      List<ExtendedList<Vector3>> ori = null,
      List<double>            alphas  = null
    ) : base(ori, alphas)
    {
      Mesh = mesh;
    }

    protected BuilderElementShellOrientationWriter
    (
      SerializationInfo info,
      StreamingContext context
    ) : base(info, context)
    {
      Mesh = (IReadonlyMesh)info.GetValue("Mesh", typeof(IReadonlyMesh));
    }

    public IReadonlyMesh mesh => Mesh;

    /// <summary>
    /// Works like the base Reader but passes the mesh, so the result is a shell orientation. The
    /// writer's lists are then cleared.
    /// </summary>
    public override IBuilderElementOrientation Reader
    {
      get
      {
        var reader = new BuilderElementShellOrientation(Mesh, ori_, alphas_);
        Clear();

        return reader;
      }
    }

    public override void GetObjectData
    (
      SerializationInfo info, 
      StreamingContext context
    )
    {
      base.GetObjectData(info, context);
      info.AddValue("Mesh", Mesh);
    }
  }
}
