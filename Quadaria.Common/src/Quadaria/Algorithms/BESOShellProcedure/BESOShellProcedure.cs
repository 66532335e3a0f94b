using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.Elements;
using KMesh = Quadaria.Utilities.KMesh;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.BESOShellProcedure
{
    /// <summary>
    /// The triangles of the shells that take part in the shell BESO as its mesh: one face per
    /// triangle, in the order of the shell meshes' elements, its height the triangle's thickness.
    /// Faces that leave the design are soft-killed in the finite element model.
    /// </summary>
    public class MeshFebBeso : KMesh.Mesh
    {
        private readonly ShellMesh meshes_;
        private readonly List<TriMembrane3D> elems_;

        /// <summary>
        /// Soft-killed triangles keep softKillFactor times their stiffness in the model.
        /// </summary>
        public MeshFebBeso(feb.Model model, ShellMesh meshes, double softKillFactor)
        {
            meshes_ = meshes;
            init(meshes.mesh());
            elems_ = meshes.elems().ToList();
            model.softKillFactor(softKillFactor);
            VectReal thickness = meshes.elementScalarResult(model, SurfaceResultTag.thickness, 0, 0, 1);
            for (int i = 0; i < faces_.Count; i++)
            {
                faces_[i].height = thickness[i];
                faces_[i].solid = !elems_[i].softKilled();
            }
        }

        /// <summary>
        /// Each face's characteristic value becomes the strain energy per volume of its triangle,
        /// summed over the given load cases: half of stresses times strains (engineering shear),
        /// integrated over the thickness by Simpson's rule on the bottom, middle and top layer. A
        /// soft-killed triangle's strains meet the full material, as if it were solid.
        /// </summary>
        public void syncElementSensitivity(feb.Model model, List<int> lcaseInds)
        {
            var energy = new double[faces_.Count];
            var layers = new[] { (-1.0, 1.0 / 6), (0.0, 4.0 / 6), (1.0, 1.0 / 6) };
            foreach (int lc in lcaseInds)
                foreach (var (z, weight) in layers)
                {
                    int i = 0;
                    foreach (Surface3DSigEps se in meshes_.elementSigEps(model, z, lc, 1))
                    {
                        Vec3d sig = se.sig(), eps = se.eps();
                        energy[i++] += weight * 0.5 * (sig.x() * eps.x() + sig.y() * eps.y() + sig.z() * eps.z());
                    }
                }
            for (int i = 0; i < faces_.Count; i++)
                faces_[i].updateCharacteristicValue(energy[i]);
        }

        /// <summary>
        /// Soft-kills the triangles of the faces that are not solid and revives the others.
        /// </summary>
        public void syncElementActivation()
        {
            for (int i = 0; i < faces_.Count; i++)
                elems_[i].softkill(!faces_[i].solid);
        }

        /// <summary>
        /// Shows of each shell (model.elems at shellsIndices, whose triangles follow each other in
        /// the faces) its solid faces only; the shells are cloned first, so that models cloned
        /// before keep what they showed.
        /// </summary>
        public void syncQuadariaModel(Model model, List<int> shellsIndices)
        {
            model.elems = new List<ModelElement>(model.elems);
            int offset = 0;
            foreach (int ind in shellsIndices)
            {
                var shell = (ModelMembrane)model.elems[ind].Clone();
                int n = shell.mesh.Faces.Count, first = offset;
                shell.visibleSubelementIds = Enumerable.Range(0, n).Where(j => faces_[first + j].solid).ToList();
                model.elems[ind] = shell;
                offset += n;
            }
        }
    }

    /// <summary>
    /// The sensitivity filter of the shell BESO: the faces' characteristic values are averaged at
    /// the vertices, and each face gets the mean of the vertices within rmin of its center,
    /// weighted by (rmin - distance)^rexp.
    /// </summary>
    public class FilterScheme
    {
        private double rmin_;
        private readonly double rexp_;

        public FilterScheme(double rmin, double rexp)
        {
            rmin_ = rmin;
            rexp_ = rexp;
        }

        /// <summary>
        /// The radius of influence; a negative one given is not set yet.
        /// </summary>
        public double rmin => rmin_;

        /// <summary>
        /// A radius that was not given (negative) becomes the characteristic element length.
        /// </summary>
        public void setCharacteristicElementLength(double length)
        {
            if (rmin_ < 0) rmin_ = length;
        }

        public List<double> smoothedFaceProps(KMesh.Mesh mesh)
        {
            var nodal = mesh.Vertices.Select((v, i) =>
                mesh.vertToFaceInds(i).Average(f => mesh.Faces[f].characteristicValue)).ToList();
            var smoothed = new List<double>(mesh.Faces.Count);
            foreach (KMesh.Face face in mesh.Faces)
            {
                KMesh.Vec3d center = face.center(mesh);
                double sum = 0, weights = 0;
                foreach (int v in mesh.rNearestVertices(center, rmin_))
                {
                    double w = Math.Pow(Math.Max(rmin_ - (mesh.Vertices[v].pos - center).Length(), 0), rexp_);
                    sum += w * nodal[v];
                    weights += w;
                }
                // With no vertex inside the radius the face keeps its own value.
                smoothed.Add(weights > 0 ? sum / weights : face.characteristicValue);
            }
            return smoothed;
        }
    }
}
