/*
 * Splits element orientation into a reader and a writer that point at each other through Reader
 * and Writer. The reader exposes Alpha and optional x, y and z orientation vectors, each as a
 * single value, a list and a Given flag. It also has IsDefault and CooSys, which turns an element
 * position and segment index into a Vector3 array.
 */
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Elements {
  public interface IBuilderElementOrientation {
    IBuilderElementOrientationWriter Writer { get;  }

    double/*!*/ Alpha { get; }
    IReadOnlyList<double>/*!*/ AlphaList { get; }
    bool AlphaGiven { get; }

    Vector3? XOri { get;  }
    IReadOnlyList<Vector3>/*!*/ XOriList { get; }
    bool XOriGiven { get; }

    Vector3? YOri { get; }
    IReadOnlyList<Vector3>/*!*/ YOriList { get; }
    bool YOriGiven { get; }

    Vector3? ZOri { get; }
    IReadOnlyList<Vector3>/*!*/ ZOriList { get; }
    bool ZOriGiven { get; }

    bool IsDefault { get; }
    Vector3[] CooSys(IBuilderElementPosition elemPos,
      int segmentInd = 0, MessageLogger logger = default);
  }

  public interface IBuilderElementOrientationWriter {
    IBuilderElementOrientation Reader { get; }

    double Alpha { set; }
    /// <summary>
    /// Setters take mutable List instances while the reader hands out IReadOnlyList, so changes go
    /// through Writer and reads through Reader.
    /// </summary>
    List<double> AlphaList { set; }

    Vector3? XOri { set; }
    List<Vector3> XOriList { set; }

    Vector3? YOri { set; }
    List<Vector3> YOriList { set; }

    Vector3? ZOri { set; }
    List<Vector3> ZOriList { set; }
  }
}
