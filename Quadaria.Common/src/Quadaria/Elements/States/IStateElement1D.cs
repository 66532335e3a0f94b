/*
 * Reads results of a one-dimensional element at one position. These include its displaced position
 * and coordinate systems under a scale factor and optional projector, and strains from axial and
 * bending stiffnesses. It also gives normal stress, stress-based utilization, and force, moment,
 * translation and rotation vectors. Each query reports which selected state it came from through
 * an out index or list of indexes.
 */
using System.Collections.Generic;

using Quadaria.Geometry;

namespace Quadaria.Elements.States {
  /// <summary>
  /// Each member holds its own bit, from Nx = 0x00001 to None = 0x40000, so OR-ed values stay
  /// distinct; for example Mt | My gives 0x30, which is 48.
  /// </summary>
  public enum Element1DOption {
    Nx = 0x00001, Vy = 0x00002, Vz = 0x00004, RF = 0x00008,
    Mt = 0x00010, My = 0x00020, Mz = 0x00040, RM = 0x00080,
    TransX = 0x00100, TransY = 0x00200, TransZ = 0x00400, Trans = 0x00800,
    RotX = 0x01000, RotY = 0x02000, RotZ = 0x04000, Rot = 0x08000,
    SigXX = 0x10000,
    Util = 0x20000,
    None = 0x40000
  }

  public interface IStateElement1D {
    int NumberOfStates { get; }
    Point3 Position { get; }

    Point3 DisplacedPosition(
      out Vector3 displacement,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    /// <summary>
    /// Returns one CoordinateSystem3, while DisplacedCoordinateSystems returns a sequence; both
    /// default scalingFactor to 1.0 and projector to null.
    /// </summary>
    CoordinateSystem3 DisplacedCoordinateSystem(bool local,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    IEnumerable<CoordinateSystem3> DisplacedCoordinateSystems(bool local,
      double scalingFactor = 1.0,
      feb.Vec3dProjector projector = null);

    IEnumerable<feb.CroSecStrain> Strain(double EA, double EIyy, double EIzz, double EIyz,
      out List<int> selectionInds);

    List<double> UtilizationStressWise(out List<int> selectionInds);
    List<double> NormalStress(out List<int> selectionInds);
    /// <summary>
    /// Takes one Element1DOption and returns a sequence of doubles, with the matching selection
    /// indexes in selectionInds.
    /// </summary>
    IEnumerable<double> GetResult(Element1DOption option, out List<int> selectionInds);
    Vector3 GetResultVec(Element1DOption option, out int selectionInd);
    Vector3 GetForce(out int selectionInd);
    Vector3 GetMoment(out int selectionInd);
    Vector3 GetTranslation(out int selectionInd);
    Vector3 GetRotation(out int selectionInd);
    Vector3 GetMomentAtBasePoint(Vector3 eccentricity, out int selectionInd);
    double GetResultantTranslationalDisplacements(out int selectionInd, feb.Vec3dProjector projector = null);
  }
}
