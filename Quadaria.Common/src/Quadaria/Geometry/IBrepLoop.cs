/*
 * Brep loop: its trims, index, type, owning face, and 2D or 3D curve form.
 */
namespace Quadaria.Geometry {
  public interface IBrepLoop {
    IBrepTrimList Trims { get; }
    int LoopIndex { get; }
    BrepLoopType3 LoopType { get; }
    IBrepFace Face { get; }

    ICurve To2dCurve();
    ICurve To3dCurve();

  }
}
