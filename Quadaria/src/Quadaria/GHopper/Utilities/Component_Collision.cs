/*
 * Counts how many times a finite element model collides with a set of meshes in Grasshopper.
 * SolveInstance reads the model, an optional starting element index and a mesh list. It turns each
 * mesh into a feb.CollisionItem made only of triangles. It then builds one feb.CollisionAnalysis
 * from the model and sums its nCollisions result over all items, so the single integer output is
 * the total over every mesh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Models;
using Quadaria.GHopper.Models;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// Determining the number of collisions nodes
    /// </summary>
    public class Component_Collision : GH_Component
    {
        public Component_Collision()
            : base(
                Properties.Resources._DetectCollision_Quadaria3D_,
                Properties.Resources._Collisions,
                Properties.Resources._ReturnsNumberOfCollisionsBetweenGivenMeshAndModel,
                CategoryName.name(),
                SubCategoryName.utilities())
        {
            Hidden = true;            
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{53AFF506-CA82-4662-AB82-BBCDFCA563A0}"); }
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override Bitmap Icon => Properties.Resources.CollisionDetection;

        /// <summary>
        /// Default for the starting element index; the input description says that 0 lets all
        /// elements take part in collision detection.
        /// </summary>
        private static int default_start_ind = 0;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // 0 Quadaria.Model
            pManager.AddParameter(
                new Param_Model(), 
                Properties.Resources._Model, 
                Properties.Resources._Model,
                Properties.Resources._ModelForWhichToDetectCollisions,                       
                GH_ParamAccess.item);
            // 1 starting index
            pManager.AddIntegerParameter(
                Properties.Resources._StartingElementIndex, 
                Properties.Resources._StartInd, 
                Properties.Resources._StartingIndexOfElementsThatTakePartInCollisionDetectionIf0AllElementsTakePart,
                GH_ParamAccess.item,
                default_start_ind);
            // Optional, so the default index applies when the input is left unconnected.
            Params.Input[1].Optional = true;
            // 2 mesh
            pManager.AddMeshParameter(
                Properties.Resources._CollisionMeshes, 
                Properties.Resources._Meshes,
                Properties.Resources._ListOfMeshesToCollideWithModel, 
                GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // 0 number of collisions
            pManager.Register_IntegerParam(
                Properties.Resources._NumberOfCollisions, 
                Properties.Resources._NColl, 
                Properties.Resources._NumberOfCollisionsBetweenModelAndMeshes);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A missing or null model ends the solve without setting any output.
            GH_Model gh_model = null; if (!DA.GetData(0, ref gh_model)) { return; }
            if (null == gh_model) { return; }

            // Seeded with the default and the return of GetData is ignored, so an unconnected
            // index input leaves the value at 0.
            GH_Integer gh_ind = new GH_Integer(default_start_ind);
            DA.GetData(1, ref gh_ind);

            List<GH_Mesh> gh_meshes = new List<GH_Mesh>(); 
            // A missing mesh list stops here, so no count is emitted.
            if (!DA.GetDataList(2, gh_meshes)) { return; }

            // generate CollisionItem
            List<feb.CollisionItem> cis = new List<feb.CollisionItem>();
            foreach(GH_Mesh gh_mesh in gh_meshes)
            {
                feb.CollisionItem ci = new feb.CollisionItem();
                Mesh mesh = gh_mesh.Value;
                foreach (MeshFace mf in mesh.Faces)
                {
                    Point3f pa = mesh.Vertices[mf.A];
                    Point3f pb = mesh.Vertices[mf.B];
                    Point3f pc = mesh.Vertices[mf.C];
                    ci.addTriangle(
                        pa.X, pa.Y, pa.Z,
                        pb.X, pb.Y, pb.Z,
                        pc.X, pc.Y, pc.Z);
                    // A quad face A,B,C,D becomes the triangles A,B,C and A,C,D, split along the
                    // A-C diagonal; a triangle face adds only the first one.
                    if (mf.IsQuad)
                    {
                        Point3f pd = mesh.Vertices[mf.D];
                        ci.addTriangle(
                            pa.X, pa.Y, pa.Z,
                            pc.X, pc.Y, pc.Z,
                            pd.X, pd.Y, pd.Z);
                    }
                }
                cis.Add(ci);
            }

            Model model = gh_model.Value;

            // fe2model runs before the analysis is constructed, which reads model.febmodel.
            model.fe2model();

            feb.CollisionAnalysis ca = new feb.CollisionAnalysis(model.febmodel, gh_ind.Value);

            // Counts are added per mesh, so meshes with 3 and 2 collisions give 5; a model part
            // hit by two meshes is counted once for each mesh.
            int n = 0;
            for (int i = 0; i < cis.Count; i++)
            {
                n += ca.nCollisions(cis[i]);
            }
            DA.SetData(0, new GH_Integer(n));
        }
    }
}
