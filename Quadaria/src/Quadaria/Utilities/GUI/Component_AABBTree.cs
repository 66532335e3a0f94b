/*
 * Merges the input meshes into one, splits every face into triangles, builds an axis-aligned
 * bounding-box tree over them, then casts one ray per input line and gathers every returned hit
 * point into a single output list. The tree build time is printed to the Rhino command line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities.AABBTrees;
using Rhino;
using Rhino.Geometry;

namespace Quadaria.Utilities.GUI
{
    public class Component_AABBTree : GH_Component
    {
        public Component_AABBTree()
            : base("Line-Mesh-Intersection (quadaria)", "LMInter", 
                "Calculates the number of intersections between given lines and a mesh.", "Quadaria", "Utilities")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddMeshParameter("Mesh", "M", "Input Mesh(s)", GH_ParamAccess.list);
            pManager.AddLineParameter("Lines", "L", "Lines to be intersected with the mesh", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam("IntersectionPoints", "IP", "Output IntersectionPoints");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Mesh> ml = new List<GH_Mesh>();
            List<GH_Line> ll = new List<GH_Line>();
            List<GH_Point> pl = new List<GH_Point>();

            // If either input list cannot be read, nothing is computed and an empty list is still
            // written to the output.
            if (   DA.GetDataList(0, ml)
                && DA.GetDataList(1, ll)
            )
            {
                Mesh M = new Mesh();
                // Appending into one mesh gives all faces a single shared vertex numbering, which
                // is what lets face indices address the vv array below.
                M.Append(ml.ConvertAll(m => m.Value));
                Rhino.Geometry.Collections.MeshVertexList vertors = M.Vertices;
                Rhino.Geometry.Collections.MeshFaceList faces = M.Faces;

                AABBVertex[] vv = new AABBVertex[vertors.Count];
                List<Triangle> tt = new List<Triangle>();

                // vv keeps the mesh's vertex order so that triangles built from face indices share
                // the same vertex objects.
                for (int i = 0; i < vertors.Count; ++i)
                    vv[i] = new AABBVertex( vertors[i].X, vertors[i].Y, vertors[i].Z);

                for (int i = 0; i < faces.Count; ++i)
                {
                    MeshFace f = faces[i];
                    tt.Add(new Triangle(vv[f.A], vv[f.B], vv[f.C]));
                    // A quad A,B,C,D is split along the diagonal A–C into triangles ABC and ACD; a
                    // triangle face yields only ABC.
                    if (f.IsQuad)
                        tt.Add(new Triangle(vv[f.A], vv[f.C], vv[f.D]));
                }

                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                AABBTree AABBTree = new AABBTree();
                // The tree must be built before intersect is called on it.
                AABBTree.build2(tt.ToArray());
                sw.Stop();
                RhinoApp.WriteLine("done " + sw.ElapsedMilliseconds);
                for (int i = 0; i < ll.Count; ++i)
                {
                    Line l = ll[i].Value;
                    // The direction is the unnormalized line vector, so its length equals the line
                    // length; a line from (1,0,0) to (3,0,0) gives direction (2,0,0).
                    Ray r = new Ray(
                        new AABBVertex(l.FromX, l.FromY, l.FromZ),
                        new AABBVertex(l.ToX - l.FromX, l.ToY - l.FromY, l.ToZ-l.FromZ));

                    List<AABBVertex> v = AABBTree.intersect(r);

                    // Hits from all lines go into one flat list, so the output does not show which
                    // line produced a point.
                    for (int j = 0; j < v.Count; ++j)
                    {
                        AABBVertex p = v[j];
                        pl.Add(new GH_Point(new Point3d(p.x, p.y, p.z)));
                    }
                }
            }

            DA.SetDataList(0, pl);
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed id to find the component in saved definitions.
            get { return new Guid("{596F6562-3ED8-480A-917B-367F31D6A055}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.AABB;
            }
        }
    }
}
