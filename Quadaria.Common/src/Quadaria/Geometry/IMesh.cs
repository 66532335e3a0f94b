/*
 * Editable 3D mesh built on IReadonlyMesh that adds triangle or quad faces, vertices and colors.
 * It provides normals, face areas, centres and normals, naked edges and vertex updates. It also
 * derives meshes by cleaning, duplication, partial selection, triangulation or new positions, and
 * carries validity and quad checks.
 */
using System.Runtime.Serialization;

namespace Quadaria.Geometry {
  /// <summary>
  /// Inheriting ISerializable obliges implementers to supply GetObjectData.
  /// </summary>
  public interface IMesh: IReadonlyMesh, ISerializable {
    bool IsValid { get; }
    bool ContainsQuads { get;  }

    bool AddFace(int v1, int v2, int v3);
    bool AddFace(int v1, int v2, int v3, int v4);
    bool AddFace(Face3 face);

    int AddVertex(double x, double y, double z);
    int AddVertex(Point3 vertex);

    void AddVertexColor(System.Drawing.Color color);

    double characteristicFaceSize();
    /// <summary>
    /// Returns an IMesh and, through cleaned_global_indexes, a list of ints, from an area limit, a
    /// duplicate-point kd-tree, points and a logger.
    /// </summary>
    IMesh Cleaned(
      double lim_area,
      feb.NKDTreeDupli point_tree,
      System.Collections.Generic.IReadOnlyList<Point3> points,
      out System.Collections.Generic.List<int> cleaned_global_indexes,
      Quadaria.Utilities.MessageLogger logger);
    void ClearVertexColors();
    Point3 ClosestMeshPoint(Point3 testPoint, double maximumDistance);
    bool ComputeNormals();
    void ComputeVertexNormals();

    Vector3 doubleFaceArea(Face3 face);
    IMesh DuplicateMesh();

    IMesh Partial(System.Collections.Generic.IEnumerable<int> indexes);

    System.Collections.Generic.IReadOnlyList<Vector3> faceAreas(bool parallel = false);
    /// <summary>
    /// Returns the area as a double and a vector through n; one overload takes a face index, the
    /// other a Face3.
    /// </summary>
    double faceArea(int face_ind, out Vector3 n);
    double faceArea(Face3 face, out Vector3 n);

    Point3 faceCOG(int faceInd);
    Vector3 faceNormal(Face3 face);
    void Flip(bool vertexNormals, bool faceNormals, bool faceOrientation);

    System.Collections.Generic.IEnumerable<Edge3> NakedEdges();

    bool SetVertex(int index, double x, double y, double z);
    bool SetVertex(int index, Point3 position);

    IMesh Triangulated();

    /// <summary>
    /// Takes the vertex positions as a sequence and returns an IMesh.
    /// </summary>
    IMesh UpdatePosition(System.Collections.Generic.IEnumerable<Point3> positions);
  }
}
