/*
 * Reads a node's result state: translation and rotation vectors, displaced position, and a
 * displaced display position with a resultant displacement. It also offers RotatedVector for a
 * given direction and numeric results per StateNodeOption, each with the index of the selected
 * state.
 */
using System.Collections.Generic;

using Quadaria.Loads;
using Quadaria.Geometry;

namespace Quadaria.Elements.States {
  /// <summary>
  /// Members are powers of two from 1 to 256; Trans = 8 and Rot = 128 are bits of their own, not
  /// the unions 7 and 112 of the axis bits.
  /// </summary>
  public enum StateNodeOption {
    TransX = 1, TransY = 2, TransZ = 4, Trans = 8,
    RotX = 16, RotY= 32, RotZ = 64, Rot = 128,
    None = 256
  }
  public interface IStateNode {
    Vector3 GetTranslation(out int selectionInd,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    Vector3 GetRotation(out int selectionInd);

    Point3 DisplacedPosition(out int selectionInd, out Vector3 displacement,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    Point3 DisplacedDisplayPosition(out int selectionInd, out double resDisp,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    Vector3 RotatedVector(Vector3 dir, out int selectionInd, double scalingFactor = 1.0);

    IEnumerable<double> GetResult(StateNodeOption resultType, out List<int> selectionInds);
  }
}
