/*
 * Projects two principal vectors of a plane state, such as stresses, moments or in-plane forces,
 * onto a user-chosen in-plane axis pair and returns the normal and tangential components in that
 * frame. SolveInstance reads the four input vectors, normalises the plane normal N, and projects
 * DirX into the plane to build an orthonormal frame (X, Y, N). It then takes the direction cosines
 * of each principal vector in that frame and weights them by the vector lengths, which act as the
 * principal values. Any missing input or degenerate geometry stops the solve before outputs are
 * set.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.GUI;

namespace Quadaria.Utilities.Components
{
    /// <summary>
    /// Transforms given principal vectors of stresses, moments or in-plane forces to an arbitrary direction.
    /// </summary>
    public class Component_PrincipalTransform : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the Component_PrincipalTransform class.
        /// </summary>
        public Component_PrincipalTransform()
          : base("Principal States Transformation (quadaria)", "PrincTrans", 
                 "Transforms given principal vectors of stresses, moments or in-plane forces " +
                 "to an arbitrary direction.",
                 "Quadaria", "Utilities")
        { Hidden = true; }
       
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // All four inputs use item access and none is made optional, so a missing vector ends
            // SolveInstance early with no output.
            pManager.AddVectorParameter("Vec1", "Vec1", "First principal vector", GH_ParamAccess.item);
            pManager.AddVectorParameter("Vec2", "Vec2", "Second principal vector", GH_ParamAccess.item);
            pManager.AddVectorParameter("Normal vector", "N", "Vector perpendicular to the plane in which Vec1 and Vec2 lie.", GH_ParamAccess.item);
            pManager.AddVectorParameter("DirX", "DirX",
                                        "Direction for transforming the principal vectors. " +
                                        "Gets projected into the plane spanned by Vec1 and Vec2.",
                                        GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Output indices 0, 1 and 2 must stay in this order because SolveInstance writes vXX,
            // vYY and vXY by index.
            pManager.Register_DoubleParam("Value XX", "vXX", "Normal value in direction X.");
            pManager.Register_DoubleParam("Value YY", "vYY", "Normal value in direction Y.");
            pManager.Register_DoubleParam("Value XY", "vXY", "Tangent value in direction XY.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Grasshopper.Kernel.Types.GH_Vector gH_vec1 = new Grasshopper.Kernel.Types.GH_Vector();
            if (!DA.GetData<Grasshopper.Kernel.Types.GH_Vector>(0, ref gH_vec1)) return;
            Grasshopper.Kernel.Types.GH_Vector gH_vec2 = new Grasshopper.Kernel.Types.GH_Vector();
            if (!DA.GetData<Grasshopper.Kernel.Types.GH_Vector>(1, ref gH_vec2)) return;
            Grasshopper.Kernel.Types.GH_Vector gH_vecN = new Grasshopper.Kernel.Types.GH_Vector();
            if (!DA.GetData<Grasshopper.Kernel.Types.GH_Vector>(2, ref gH_vecN)) return;
            Grasshopper.Kernel.Types.GH_Vector gH_vecDirX = new Grasshopper.Kernel.Types.GH_Vector();
            if (!DA.GetData<Grasshopper.Kernel.Types.GH_Vector>(3, ref gH_vecDirX)) return;

            // The lengths are used as the principal values in the weighted sums below. The
            // principal vectors themselves are not projected into the plane of N.
            double lenVec1 = (gH_vec1.Value).Length;
            double lenVec2 = (gH_vec2.Value).Length;
            double lenN = (gH_vecN.Value).Length;
            // N is divided by its length on the next line, so a near-zero normal is rejected first
            // rather than producing infinite components.
            if (lenN < 1e-8)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Vector n with zero length encountered");
                return;
            }
            Vector3d n = gH_vecN.Value / lenN;

            Vector3d dirX = gH_vecDirX.Value;
            // Subtracting (dirX·n)·n removes the out-of-plane part of DirX. For example, DirX =
            // (1,1,5) with n = (0,0,1) gives (1,1,0). If DirX is parallel to n, nothing is left.
            Vector3d dirX_proj = dirX - (dirX * n) * n;
            double len_dirX_proj = dirX_proj.Length;
            if (len_dirX_proj < 1e-8)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Vector DirX encountered which is parallel to n");
                return;
            }
            Vector3d dirXUnit = dirX_proj / len_dirX_proj;
            // n × dirXUnit gives the in-plane Y axis, so (dirXUnit, dirY, n) is right-handed. With
            // n = (0,0,1) and dirXUnit = (0.707,0.707,0), dirY is (-0.707,0.707,0).
            Vector3d dirY = Vector3d.CrossProduct(n, dirXUnit);

            double projX_Vec1 = 0.0;
            double projY_Vec1 = 0.0;
            // The projections are direction cosines of the principal directions against X and Y. A
            // near-zero principal vector keeps both at 0, so it adds nothing to the sums and is
            // never divided by.
            if (lenVec1 > 1e-8)
            {
                projX_Vec1 = dirXUnit * gH_vec1.Value / lenVec1;
                projY_Vec1 = dirY * gH_vec1.Value / lenVec1;
            }
            double projX_Vec2 = 0.0;
            double projY_Vec2 = 0.0;
            if (lenVec2 > 1e-8)
            {
                projX_Vec2 = dirXUnit * gH_vec2.Value / lenVec2;
                projY_Vec2 = dirY * gH_vec2.Value / lenVec2;
            }

            // Each principal value is rotated into the frame by its cosine products. For example,
            // Vec1 = (3,0,0), Vec2 = (0,1,0), N = (0,0,1) and DirX = (1,1,0) give cosines (0.707,
            // -0.707) and (0.707, 0.707). The results are vXX = 0.5·3 + 0.5·1 = 2, vYY = 2 and vXY
            // = -0.5·3 + 0.5·1 = -1.
            double vXX = projX_Vec1 * projX_Vec1 * lenVec1 + projX_Vec2 * projX_Vec2 * lenVec2;
            double vYY = projY_Vec1 * projY_Vec1 * lenVec1 + projY_Vec2 * projY_Vec2 * lenVec2;
            double vXY = projX_Vec1 * projY_Vec1 * lenVec1 + projX_Vec2 * projY_Vec2 * lenVec2;

            //---
            DA.SetData(0, vXX);
            DA.SetData(1, vYY);
            DA.SetData(2, vXY);
        }

        /// <summary>
        /// A unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper stores this GUID in saved definitions to find the component again.
            get { return new Guid("{A32FDB8D-1668-43DD-91F3-F14305C3A210}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_PrincTrans;
            }
        }
    }
}
