/*
 * Keeps the inputs and the single mesh output of a brep meshing component, but its solve step only
 * reports an error pointing to a newer version and produces no output. The icon is drawn in code
 * on each access. If the process is not 64-bit, both registration methods add an error and return
 * without registering anything.
 */
using System.Drawing;
using Grasshopper.Kernel;

using GH = Grasshopper.Kernel.GH_Component;

namespace Quadaria.GHopper.Utilities.Deprecated
{
 	public class Component_MeshBreps_II_0_OBSOLETE : Grasshopper.Kernel.GH_Component
   {

        public Component_MeshBreps_II_0_OBSOLETE()
            : base(" Mesh Breps II (Quadaria3D)", "Mesh Breps II",
                  "Meshes breps using mmgtools, surface version.",
                  CategoryName.name(), SubCategoryName.utilities())
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {  get { return Grasshopper.Kernel.GH_Exposure.hidden; }  }
   		public override System.Guid ComponentGuid { get { return new System.Guid("{44C83400-7B84-4BDB-8607-A5BDE0FAA77E}"); } }
        protected override Bitmap Icon
        {
            get
            {
                // Draws a 24×24 grid: 2-pixel GreenYellow columns at x = 0, 4, …, 20 with 2-pixel
                // white columns beside them, then 2-pixel GreenYellow rows at y = 0, 4, …, 20
                // painted over both.
                Bitmap bmp = new Bitmap(24, 24);
                Graphics gr = Graphics.FromImage(bmp);
                for (int i = 0; i < 24; i += 4)
                {
                    gr.FillRectangle(Brushes.GreenYellow, i, 0, 2, 24);
                    gr.FillRectangle(Brushes.White, i + 2, 0, 2, 24);
                }
                for (int j = 0; j < 24; j += 4)
                {
                    gr.FillRectangle(Brushes.GreenYellow, 0, j, 24, 2);
                }
                return bmp;
            }
        }

        private Quadaria.Utilities.Mesher.GHMesh m = new Quadaria.Utilities.Mesher.GHMesh();

        #region registration
        protected override void RegisterInputParams(GH.GH_InputParamManager pManager)
        {
            // IntPtr.Size is 8 only in a 64-bit process; otherwise an error is added and no inputs
            // are registered.
            if (System.IntPtr.Size != 8)
            {
                AddRuntimeMessage(
                    Grasshopper.Kernel.GH_RuntimeMessageLevel.Error,
                    "We are not running in a 64 bit process. Please use Rhino 6 or higher instead. Aborting.");
                return;
            }

            // Only Breps is required; the point list is optional and the four numbers default to
            // -1, -1, 1.08 and 1.
            pManager.AddBrepParameter("Breps", "Breps", "Breps or surfaces to mesh", GH_ParamAccess.list);
            Params.Input[0].Optional = false;
            pManager.AddPointParameter("Inclusion Points", "IPts", "Points for densification", GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Densification radius around inclusion points", "Radius", "Densification radius around inclusion points", GH_ParamAccess.item, -1);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Target edge length", "TargetEL", "Target maximal length of the edges", GH_ParamAccess.item, -1);
            Params.Input[3].Optional = true;
            pManager.AddNumberParameter("Gradation for inclusion points", "MGrad", "Gradation for inclusion points: maximal ratio of adjacent edge lengths", GH_ParamAccess.item, 1.08);
            Params.Input[4].Optional = true;
            pManager.AddNumberParameter("Scalar factor for mesh density", "DensF", "Scalar factor to adjust mesh density", GH_ParamAccess.item, 1);
            Params.Input[5].Optional = true;
        }
        protected override void RegisterOutputParams(GH.GH_OutputParamManager pManager)
        {
           // Same 64-bit check; if it fails, the mesh output is not registered.
           if (System.IntPtr.Size != 8)
            {
                AddRuntimeMessage(
                    Grasshopper.Kernel.GH_RuntimeMessageLevel.Error,
                    "We are not running in a 64 bit process. Please use Rhino 6 or higher instead. Aborting.");
                return;
            }
            // One mesh list output, whose nickname and description are empty strings.
            pManager.AddMeshParameter("mesh", string.Empty, string.Empty, GH_ParamAccess.list);
        }
        #endregion

        #region execution
        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // Runs on every solution and never sets data, so the mesh output stays empty whatever
            // the inputs are.
            AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
        } //end solveinstance


        #endregion
    }
}
