/*
 * Reads results of a two-dimensional element: its node states and its local and principal stress
 * resultants as Force2D values. It also gives numeric results at a StateElement2DResultsPosition,
 * either for one load case index or as min/max values, singly or for all.
 */
using System.Collections.Generic;

namespace Quadaria.Elements.States {
  /// <summary>
  /// Values run 0 to 5 for the first six members, then continue from RotZ = 128 up to None = 143,
  /// so they do not form one contiguous range.
  /// </summary>
  public enum Element2DResultOption {
    TransX = 0, TransY = 1, TransZ = 2, Trans = 3,
    RotX = 4, RotY = 5, RotZ = 128, Rot = 129,
    UtilSigned = 130, UtilAbs = 131,
    Eps1 = 132, Eps2 = 133, Sig1 = 134, Sig2 = 135,
    SigVAbs = 136, SigVSigned = 137,
    M1 = 138, M2 = 139,
    NRes = 140, MRes = 141, VRes = 142,
    None = 143
  }

  public interface IStateElement2D {
    IEnumerable<IStateNode> nodeStates();
    int numberOfResults();
    IEnumerable<Force2D> LocalStressResultants();
    IEnumerable<Force2D> PrincipalStressResultants();
    IEnumerable<double> GetResults(
      StateElement2DResultsPosition stateElement2DResultsPosition,
      int loadCaseInd
    );
    IEnumerable<double> GetResultsMinMax(StateElement2DResultsPosition stateElement2DResultsPosition);
    IEnumerable<IEnumerable<double>> GetResultsMinMaxAll(StateElement2DResultsPosition stateElement2DResultsPosition);
  }
}
