// Replacement of the Speckle Objects converter for the CAD program (Objects.Converter.RhinoGh): boundary representations to Speckle breps.
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;

namespace Objects.Geometry
{
    /// <summary>A boundary representation, shown by the meshes of its faces.</summary>
    public class Brep : Speckle.Core.Models.Base
    {
        public List<Mesh> displayValue { get; set; } = new List<Mesh>();
        public double area { get; set; }
        public bool IsClosed { get; set; }
        public string units { get; set; }
    }
}

namespace Objects.Converter.RhinoGh
{
    /// <summary>Converts the CAD program's geometry of one document to Speckle objects.</summary>
    public class ConverterRhinoGh
    {
        public RhinoDoc Doc { get; private set; }

        public void SetContextDocument(RhinoDoc doc) { Doc = doc; }

        /// <summary>Meshes every face; the face meshes are the brep's display value.</summary>
        public Objects.Geometry.Brep BrepToSpeckle(Brep brep, string units = null)
        {
            var result = new Objects.Geometry.Brep { units = units, area = brep.GetArea(), IsClosed = brep.IsSolid };
            foreach (Rhino.Geometry.Mesh mesh in Rhino.Geometry.Mesh.CreateFromBrep(brep, MeshingParameters.Default))
                result.displayValue.Add(MeshToSpeckle(mesh, units));
            return result;
        }

        /// <summary>Vertices as x, y, z triples; each face as its vertex count followed by its vertex indices.</summary>
        public Objects.Geometry.Mesh MeshToSpeckle(Rhino.Geometry.Mesh mesh, string units = null)
        {
            var vertices = new List<double>();
            foreach (Point3d v in mesh.Vertices.ToPoint3dArray())
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);
            }
            var faces = new List<int>();
            foreach (MeshFace f in mesh.Faces)
            {
                faces.Add(f.IsQuad ? 4 : 3);
                faces.Add(f.A);
                faces.Add(f.B);
                faces.Add(f.C);
                if (f.IsQuad)
                    faces.Add(f.D);
            }
            return new Objects.Geometry.Mesh(vertices, faces, null, null, units);
        }
    }
}
