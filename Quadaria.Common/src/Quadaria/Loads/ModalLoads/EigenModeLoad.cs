using System;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Loads.ModalLoads
{
  /// <summary>
  /// EigenMode load
  /// </summary>
  [DataContract, Serializable]
  public class EigenModeLoad : Load, ISerializable
  {
    /// <summary>
    /// FromInd, NModes and MaxIter are public fields with no range check here.
    /// </summary>
    [DataMember]
    public int FromInd, NModes, MaxIter;

    /// <summary>
    /// BoundingBox getter
    /// </summary>
    public override BoundingBox3 BoundingBox
      => new BoundingBox3(0.0, 0.0, 0.0, 5.0, 5.0, 5.0);

    /// <summary>
    /// CharColor getter
    /// </summary>
    public override Color CharColor
      => Color.FromName("DarkGreen");

    /// <summary>
    /// Accepts a visitor
    /// </summary>
    /// <param name="v">the visitor </param>
    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitEigenModeLoad(this, factor, arg);

    /// <summary>
    /// Maximum absolute load
    /// </summary>
    /// <returns></returns>
    public override double MaxAbsLoad()
    {
      // Fixed at 1.0 and not taken from any load magnitude.
      return 1.0;
    }
  }
}
