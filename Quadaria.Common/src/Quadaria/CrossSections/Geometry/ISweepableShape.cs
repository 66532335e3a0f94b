/*
 * Describes a 2D outline that becomes mesh geometry in an ElementMesh. EmitVertices takes an
 * origin with uDir and vDir, Sweep works on sectionCount sections from startIndex, and Cap takes
 * flags for the start and end.
 */
using feb;
using Quadaria.Geometry;
using Quadaria.Elements.Geometry;

namespace Quadaria.CrossSections.Geometry {
  public interface ISweepableShape {
    void Cap(ElementMesh mesh, double minEdgeLength,
      bool startCap = true, bool endCap = true);
    void EmitVertices(ElementMesh mesh, Point3 origin,
      Vector3 uDir, Vector3 vDir, double minEdgeLength);
    /// <summary>
    /// Constrained to IScalarField2d and taking the field by in reference, this overload lets a
    /// struct field be used without boxing.
    /// </summary>
    void EmitVertices<TField2d>(
      ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir,
      double minEdgeLength, in TField2d field)
      where TField2d : IScalarField2d;
    void Sweep(ElementMesh mesh, int startIndex, int sectionCount,
                    double minEdgeLength, bool flipNormals = false);
    int[] GetCumulativePointCount(double minEdgeLength);
  }
}
