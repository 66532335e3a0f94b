/*
 * Read side of a mesh: a Guid, vertices, normals, vertex colors, faces and an UnderlyingBrep; Copy
 * yields an editable IMesh, and equality comes from IEquatable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Geometry {
  public interface IReadonlyMesh : IEquatable<IReadonlyMesh> {
    Guid Guid { get; }
    IReadOnlyList<Point3> Vertices { get; }
    IReadOnlyList<Vector3> Normals { get; }
    IReadOnlyList<Color> VertexColors { get; }
    IReadOnlyList<Face3> Faces { get; }
    IBrep UnderlyingBrep { get; }

    bool RemoveUnderlyingBrep();
    IMesh Copy();
    Point3 GetVertex(int idx);
  }
}
