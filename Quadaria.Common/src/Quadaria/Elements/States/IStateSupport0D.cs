/*
 * Reads a support's result state: force and moment vectors in local or global axes, and numeric
 * results per StateSupportOption, each with its selection index.
 */
using System.Collections.Generic;

using Quadaria.Geometry;

namespace Quadaria.Elements.States {
  /// <summary>
  /// Same bit layout as StateNodeOption: F = 8 and M = 128 are separate bits, not unions of the
  /// axis bits.
  /// </summary>
  public enum StateSupportOption {
    Fx = 1, Fy = 2, Fz = 4, F = 8,
    Mx = 16, My = 32, Mz = 64, M = 128,
    None = 256
  }

  public interface IStateSupport0D {
    Vector3 GetLocalForce(out int selectionInd);
    Vector3 GetLocalMoment(out int selectionInd);
    Vector3 GetGlobalForce(out int selectionInd);
    Vector3 GetGlobalMoment(out int selectionInd);
    IEnumerable<double> GetResult(StateSupportOption resultType, out List<int> selectionInds);
  }
}
