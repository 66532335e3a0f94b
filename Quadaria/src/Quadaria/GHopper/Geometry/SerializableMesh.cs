/*
 * Copies a Rhino mesh's faces and vertices into lists when constructed, and getMesh rebuilds a new
 * Mesh from those lists and then empties them.
 */
using System;
using Rhino.Geometry;
using System.Collections.Generic;

namespace Quadaria.GHopper.Geometry
{
  // Holds the faces and vertices of a mesh in serializable form.
  [Serializable]
  public class SerializableMesh
  {
    private List<MeshFace> faces;
    private List<Point3f> vertices;

    public SerializableMesh(Mesh mesh)
    {
      this.faces = new List<MeshFace>(mesh.Faces.Count);
      this.faces.AddRange(mesh.Faces);

      this.vertices = new List<Point3f>(mesh.Vertices.Count);
      this.vertices.AddRange(mesh.Vertices);
    }

    public Mesh getMesh()
    {
     var mesh = new Mesh();
      mesh.Faces.AddFaces(faces);
      mesh.Vertices.AddVertices(vertices);

      // Clearing makes the conversion one-shot: a second getMesh call returns a mesh with no faces
      // or vertices.
      faces.Clear();
      vertices.Clear();
      return mesh;
    }
  }
}
