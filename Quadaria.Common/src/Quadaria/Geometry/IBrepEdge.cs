/*
 * Brep edge: domain, curve and edge indexes, end vertices, reversal flag, adjacent faces and trim
 * indices.
 */
namespace Quadaria.Geometry {
  public interface IBrepEdge {
    Interval3 Domain { get; }
    int EdgeCurveIndex { get; }
    int EdgeIndex { get; }
    IBrepVertex StartVertex { get; }
    IBrepVertex EndVertex { get; }
    bool ProxyCurveIsReversed { get; }

    int[] AdjacentFaces();
    int[] TrimIndices();

  }
}
