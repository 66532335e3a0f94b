using Quadaria.Geometry;

namespace Quadaria.GHopper.Geometry
{
    /// <summary>
    /// A Rhino mesh seen as an analysis mesh: a copy of its vertices and faces that keeps the Rhino
    /// mesh it came from, so converting it back hands out that same mesh.
    /// </summary>
    public class RhinoMeshWrapper : Mesh3
    {
        public RhinoMeshWrapper(Rhino.Geometry.Mesh mesh) : base(mesh.Convert())
        {
            UnderlyingRhinoMesh = mesh;
        }

        public Rhino.Geometry.Mesh UnderlyingRhinoMesh { get; }

        /// <summary>
        /// The brep's faces meshed and joined into one Rhino mesh.
        /// </summary>
        public static Rhino.Geometry.Mesh CreateFromBrep(Rhino.Geometry.Brep brep)
        {
            var mesh = new Rhino.Geometry.Mesh();
            foreach (var face in Rhino.Geometry.Mesh.CreateFromBrep(brep, Rhino.Geometry.MeshingParameters.Default))
                mesh.Append(face);
            return mesh;
        }
    }
}
