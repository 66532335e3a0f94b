using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.GHopper.Geometry
{
    /// <summary>
    /// The meshes of a model's shell elements, for turning a point near them into a line through
    /// them (a source of iso and stream lines).
    /// </summary>
    public class VicinityMesh
    {
        private readonly List<IMesh> _meshes;

        public VicinityMesh(Model model)
        {
            _meshes = model.elems.OfType<ModelMembrane>().Select(e => e.mesh).Where(m => m != null && m.Faces.Count > 0).ToList();
        }

        /// <summary>
        /// The line through the mesh point nearest to pt, along the normal of the face there, one
        /// face size (plus the distance of pt) to either side; false where the model has no shell.
        /// </summary>
        public bool IntersectionLine(Point3 pt, out Line3 line)
        {
            line = new Line3();
            IMesh nearestMesh = null;
            Point3 nearest = Point3.Unset;
            double best = double.MaxValue;
            foreach (var mesh in _meshes)
            {
                var p = mesh.ClosestMeshPoint(pt, 0.0);
                if (!p.IsValid) continue;
                double d = p.DistanceTo(pt);
                if (d < best) { best = d; nearest = p; nearestMesh = mesh; }
            }
            if (nearestMesh == null) return false;

            int face = Enumerable.Range(0, nearestMesh.Faces.Count)
                .OrderBy(i => nearestMesh.faceCOG(i).DistanceTo(nearest)).First();
            var normal = nearestMesh.faceNormal(nearestMesh.Faces[face]);
            if (normal.Length == 0.0) return false;
            double half = nearestMesh.characteristicFaceSize() + best;
            line = new Line3(nearest - normal * half, nearest + normal * half);
            return true;
        }
    }
}
