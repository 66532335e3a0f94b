/*
 * Computes the local coordinate system of a straight-line element segment from the segment
 * direction, an optional alpha angle and optional x, y or z orientation vectors. CooSys first gets
 * the segment's x direction from XDir, which flips it to agree with a given x orientation.
 * ResAlpha then turns a given y or z vector into a correction of alpha. Finally,
 * localCoordinateSystem lets an Edge between two Nodes build the axes. The writer subclass reuses
 * the base writer and only makes Reader return this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;
using feb;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{
  /// <summary>
  /// Straight line element orientation by alpha angle and/or direction vectors.
  /// Vectors of direction can be:
  ///   -> individual one for each segment or
  ///   -> one for all segments or
  ///   -> variant one in which no vectors are given, and the default is used.
  /// </summary>
  [DataContract, Serializable]
  public class BuilderElementStraightLineOrientation : BuilderElementOrientation
  {
    public BuilderElementStraightLineOrientation
    (
      List<ExtendedList<Vector3>> ori,
      List<double>                alphas
    ) : base(ori, alphas)
    {
    }

    /// <summary>
    /// Each null list becomes a fresh entry, and a null alphas gives an empty angle list. Called
    /// with no arguments, it builds Default.
    /// </summary>
    public BuilderElementStraightLineOrientation
    (
      List<Vector3> xOrientations = null,
      List<Vector3> yOrientations = null,
      List<Vector3> zOrientations = null,
      List<double>  alphas        = null
    )
      : base
      (
        new List<ExtendedList<Vector3>>
        {
          (xOrientations != null) ?
            new ExtendedList<Vector3>(xOrientations) :
            new ExtendedList<Vector3>(1),
          (yOrientations != null) ?
            new ExtendedList<Vector3>(yOrientations) :
            new ExtendedList<Vector3>(1),
          (zOrientations != null) ?
            new ExtendedList<Vector3>(zOrientations) :
            new ExtendedList<Vector3>(1)
        },
        alphas
      )
    {
    }

    protected BuilderElementStraightLineOrientation(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      
    }

    public static BuilderElementStraightLineOrientation Default =>
      _defaultInstance ?? (_defaultInstance = new BuilderElementStraightLineOrientation());

    public override IBuilderElementOrientationWriter Writer =>
        new BuilderElementStraightLineOrientationWriter(Ori, Alphas);

    /// <summary>
    /// Builds an Edge from the origin to x, rotated by alpha, lets it compute its frame, and
    /// converts the three axes to Vector3.
    /// </summary>
    public static Vector3[] localCoordinateSystem(Vector3 x, double alpha)
    {
      var target = new Vector3[3];

      // A vector this short, including the zero vector, is replaced by the global x axis so that
      // the edge still has a direction.
      if (x.Length <= 4.94e-322)
        x = new Vector3(1, 0, 0);

      // The nodes and the edge are disposed at the end of the block, so the axes are converted
      // inside it.
      using (var a = new Node(0, 0, 0))
      using (var b = new Node(x.X, x.Y, x.Z))
      using (var edge = new Edge(a, b, alpha))
      {
        edge.updateCooSys();
        var cs = edge.coosys();
        for (int i = 0; i < 3; i++)
          target[i] =
            Quadaria.Utilities.ToSynoRo.Convert(cs.axis(i));
        GC.KeepAlive(edge);
        GC.KeepAlive(b);
        GC.KeepAlive(a);
      }

      return target;
    }

    /// <summary>
    /// The x direction and the corrected alpha both come from the same segment index. With no alpha
    /// for that segment, ResAlpha returns 0 and the y or z vector has no effect.
    /// </summary>
    public override Vector3[] CooSys
    (
      IBuilderElementPosition elem_pos,
      int                     segment_ind = 0,
      MessageLogger           logger      = null
    )
    {
      return localCoordinateSystem
      (
        XDir(elem_pos, segment_ind),
        ResAlpha(elem_pos, segment_ind, logger)
      );
    }

    public override string ToString()
    {
      string ret = " X-ori:";
      if (XOri.HasValue)
        ret += "(" + XOri.Value.X + "/" + XOri.Value.Y + "/" + XOri.Value.Z + ");";
      else
        ret += "-;";
      ret += " Y-ori:";
      if (YOri.HasValue)
        ret += "(" + YOri.Value.X + "/" + YOri.Value.Y + "/" + YOri.Value.Z + ");";
      else
        ret += "-;";
      ret += " Z-ori:";
      if (ZOri.HasValue)
        ret += "(" + ZOri.Value.X + "/" + ZOri.Value.Y + "/" + ZOri.Value.Z + ");";
      else
        ret += "-;";
      ret += " alpha:" + Utils.ToDeg(Alpha) + "[deg];";

      return ret;
    }

    /// <summary>
    /// Returns the alpha of segmentInd, adjusted so the frame turns toward a given y vector, or
    /// else a given z vector. It returns 0 before any vector is looked at when the alpha list has
    /// no entry for segmentInd.
    /// </summary>
    private double ResAlpha
    (
      IBuilderElementPosition elemPos,
      int                     segmentInd,
      MessageLogger           logger
    )
    {
      // check if angle is given
      if (AlphaList.Count <= segmentInd)
        return 0.0;

      // A threshold on the absolute dot product of the unit x axis with the unit orientation
      // vector; above it the two count as parallel.
      double limitParallel = IniConfigData.IniConfig.LimitParallel;

      double alpha = AlphaList[segmentInd];
      // The frame at alpha 0, which the correction angle is measured from.
      Vector3[] localCoordSys = localCoordinateSystem(XDir(elemPos, segmentInd), 0);

      // check if orientation vector is given
      bool yOriIsUsed = false;
      Vector3 yOri = default(Vector3);
      if(YOriGiven)
      {
        // A zero-length y vector is skipped without a warning. YOriList must hold an entry at
        // segmentInd.
        double yLength = YOriList[segmentInd].Length;
        if (yLength != 0.0)
        {
          yOri = YOriList[segmentInd] / yLength;
          // The y vector is used only when it is not nearly parallel to x. If it is parallel, a
          // warning is logged only when no z vector is there to fall back on.
          if (Math.Abs(localCoordSys[0] * yOri) < limitParallel)
            yOriIsUsed = true;
          else if (!ZOriGiven)
            logger?.Add(String.Format("orientation vector for y-axis ({0}) is parallel to x-axis of beam. Beam can not be oriented. Add a z-axis orientation to solve that. The default orientation will be used instead.", YOriList[segmentInd]), ErrorLevel.Warning);
        }
      }
      if (yOriIsUsed)
      {
        // Atan2 gives the angle of y in the plane of local y and z, measured from local y. For
        // example, a y vector along local z gives pi/2, so an alpha of 0 becomes -pi/2.
        double newAlpha1 = localCoordSys[1] * yOri;
        double newAlpha2 = localCoordSys[2] * yOri;
        double deltaAlpha = Math.Atan2(newAlpha2, newAlpha1);
        alpha -= deltaAlpha;
      }
      else if (ZOriGiven)
      {
        double zLength = ZOriList[segmentInd].Length;
        if (zLength != 0.0)
        {
          var zOri = ZOriList[segmentInd] / zLength;
          // A nearly parallel z vector only gives a warning; the correction below is then
          // skipped.
          if (Math.Abs(localCoordSys[0] * zOri) > limitParallel)
            logger?.Add(String.Format("orientation vector for z-axis ({0}) is parallel to x-axis of beam. Beam can not be oriented. Add a y-axis orientation to solve that. The default orientation will be used instead.", ZOriList[segmentInd]), ErrorLevel.Warning);
          else
          {
            // For z the arguments are swapped, giving Atan2(z·localY, z·localZ). For example, a z
            // vector along local z gives 0, and one along local y gives pi/2, which is subtracted
            // from alpha.
            double newAlpha1 = localCoordSys[2] * zOri;
            double newAlpha2 = localCoordSys[1] * zOri;
            double deltaAlpha = Math.Atan2(newAlpha2, newAlpha1);
            alpha -= deltaAlpha;
          }
        }
      }
      return alpha;
    }

    /// <summary>
    /// Calculates the direction vector of the element segment.
    /// The direction is reversed if it points against a given x-orientation.
    /// </summary>
    /// <param name="elem_pos">position of the element</param>
    /// <param name="segment_ind">index of the segment, that shall be calculated</param>
    /// <returns></returns>
    private Vector3 XDir(IBuilderElementPosition elem_pos, int segment_ind = 0)
    {
      var pts = elem_pos.Points();
      Vector3 xDir = Vector3.XAxis;
      // Unless there are at least segment_ind + 2 points, the global x axis is returned without
      // checking the x orientation.
      if (segment_ind < pts.Count - 1)
      {
        // Runs from point segment_ind to the next one; its length is kept, not normalized.
        xDir = elem_pos.Points()[segment_ind + 1] - elem_pos.Points()[segment_ind];
        if (XOriGiven)
        {
          // A negative dot product means the segment points against the given x orientation for
          // that index; Reverse is then called on xDir.
          if (Vector3.DotProduct(xDir, XOriList[segment_ind]) < 0)
            xDir.Reverse();
        }
      }
      return xDir;
    }

    private static BuilderElementStraightLineOrientation _defaultInstance =
      new BuilderElementStraightLineOrientation();
  }

  /// <summary>
  /// Straight line element orientation writer by alpha angle and/or direction vectors.
  /// </summary>
  [DataContract, Serializable]
  internal class BuilderElementStraightLineOrientationWriter :
    BuilderElementOrientationWriter
  {
    public BuilderElementStraightLineOrientationWriter
    (
      List<ExtendedList<Vector3>> ori    = null,
      List<double>                alphas = null
    ) : base(ori, alphas)
    {
    }

    protected BuilderElementStraightLineOrientationWriter(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Same as the base Reader, but returns a straight-line orientation before clearing the
    /// writer's lists.
    /// </summary>
    public override IBuilderElementOrientation Reader
    {
      get
      {
        var reader =
          new BuilderElementStraightLineOrientation(ori_, alphas_);
        Clear();

        return reader;
      }
    }
  }
}
