/*
 * Editable 2D mesh with a three-vertex AddFace, boundary loop, bounding box, edges, face centres,
 * interior vertex indices and vertex indices of an edge list.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IMesh2 {
    IReadOnlyList<Point2> Vertices { get; }
    IReadOnlyList<Face3> Faces { get; }

    bool AddFace(int v1, int v2, int v3);
    int AddVertex(Point2 vertex);
    IEnumerable<Edge3> BoundaryLoop();
    AxisAlignedBoundingBox2 BoundingBox();
    IMesh2 DuplicateMesh();
    HashSet<Edge3> Edges();
    /// <summary>
    /// This overload splits edges into interior and naked lists through out parameters, while the
    /// other returns one HashSet.
    /// </summary>
    void Edges(out List<Edge3> interiorEdges, out List<Edge3> nakedEdges);
    Point2 faceCOG(int faceInd);
    HashSet<int> InteriorVerticesIndices();
    bool SetVertex(int index, Point2 position);
    HashSet<int>  VertexIndices(List<Edge3> Edges);
  }
}
