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
    }
}
