/*
 * Brep trim: owning face, edge and loop, type, end vertices, iso status, curve and trim indexes,
 * and a reversal test.
 */
namespace Quadaria.Geometry {
  public interface IBrepTrim {
    IBrepFace Face { get; }
    IBrepEdge Edge { get; }
    IBrepLoop Loop { get; }
    BrepTrimType3 TrimType { get; }
    IBrepVertex StartVertex { get; }
    IBrepVertex EndVertex { get; }
    int IsoStatus { get; }
    int TrimCurveIndex { get; }
    int TrimIndex { get; }

    bool IsReversed();

  }
}
