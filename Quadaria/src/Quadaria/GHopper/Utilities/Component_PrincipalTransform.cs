/*
 * Converts two principal vectors into normal and shear components along a chosen pair of in-plane
 * axes. Each vector's direction gives a principal axis and its length gives the principal value.
 * SolveInstance reads the four vectors and builds an orthonormal X/Y frame in the plane normal to
 * n, taking X from DirX projected into that plane. It then sums each principal value weighted by
 * products of its direction cosines in that frame. A missing input ends the solve with no output,
 * and a zero n or a DirX parallel to n raises an error instead.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities
{
    public class Component_PrincipalTransform : GH_Component
    {
        public override Guid ComponentGuid => 
            new Guid("{A32FDB8D-1668-43DD-91F3-F14305C3A210}");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Resources.PrincTrans;

        public Component_PrincipalTransform()
          : base(Resources._PrincipalStatesTransformation_Quadaria3D_, Resources._PrincTrans, Resources._TransformsGivenPrincipalVectorsOfStressesMomentsOrIn_minus_PlaneForcesToAnArbitraryDirection, CategoryName.name(), SubCategoryName.utilities())
          => this.Hidden = true;

        protected override void RegisterInputParams(
          GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter(Resources._Vec1, Resources._Vec1, Resources._FirstPrincipalVector, GH_ParamAccess.item);
            pManager.AddVectorParameter(Resources._Vec2, Resources._Vec2, Resources._SecondPrincipalVector, GH_ParamAccess.item);
            pManager.AddVectorParameter(Resources._NormalVector, Resources._N, Resources._VectorPerpendicularToThePlaneInWhichVec1AndVec2Lie, GH_ParamAccess.item);
            pManager.AddVectorParameter(Resources._DirX, Resources._DirX, Resources._DirectionForTransformingThePrincipalVectorsGetsProjectedIntoThePlaneSpannedByVec1AndVec2, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
        {
            pManager.Register_DoubleParam(Resources._ValueXX, Resources._VXX, Resources._NormalValueInDirectionX);
            pManager.Register_DoubleParam(Resources._ValueYY, Resources._VYY, Resources._NormalValueInDirectionY);
            pManager.Register_DoubleParam(Resources._ValueXY, Resources._VXY, Resources._TangentValueInDirectionXY);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Vector vec1Goo = new GH_Vector();
            if (!DA.GetData(0, ref vec1Goo))
                return;
            GH_Vector vec2Goo = new GH_Vector();
            if (!DA.GetData(1, ref vec2Goo))
                return;
            GH_Vector normalGoo = new GH_Vector();
            if (!DA.GetData(2, ref normalGoo))
                return;
            GH_Vector dirXGoo = new GH_Vector();
            if (!DA.GetData(3, ref dirXGoo))
                return;
            Vector3d vec1 = vec1Goo.Value;
            double vec1Len = vec1.Length;
            Vector3d vec2 = vec2Goo.Value;
            double vec2Len = vec2.Length;
            Vector3d n = normalGoo.Value;
            double vecNLen = n.Length;
            // The 1e-08 tolerance guards the division by the length of n on the next step, since
            // below it no plane can be defined.
            if (vecNLen < 1e-08)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Vector n with zero length encountered");
            }
            else
            {
                Vector3d nn = n / vecNLen;
                Vector3d dirX = dirXGoo.Value;
                // Subtracts the part of DirX along the unit normal, leaving its projection into
                // the plane, so DirX need not lie in the plane itself.
                Vector3d dirX_proj = dirX - (dirX * nn) * nn;
                double dirXproj_len = dirX_proj.Length;
                if (dirXproj_len < 1e-08)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Vector DirX encountered which is parallel to n");
                }
                else
                {
                    Vector3d dirXproj_unit = dirX_proj / dirXproj_len;
                    // nn and the projected X are perpendicular unit vectors, so their cross
                    // product is already a unit Y axis that completes a right-handed frame with
                    // the normal.
                    Vector3d dirYproj_unit = Vector3d.CrossProduct(nn, dirXproj_unit);
                    double v1Xu1 = 0.0;
                    double v1Yu1 = 0.0;
                    // A principal vector shorter than the tolerance keeps both cosines at zero and
                    // adds nothing, instead of dividing by a near-zero length.
                    if (vec1Len > 1e-08)
                    {
                        v1Xu1 = dirXproj_unit * vec1 / vec1Len;
                        v1Yu1 = dirYproj_unit * vec1 / vec1Len;
                    }
                    double v2Xu1 = 0.0;
                    double v2Yu1 = 0.0;
                    if (vec2Len > 1e-08)
                    {
                        v2Xu1 = dirXproj_unit * vec2 / vec2Len;
                        v2Yu1 = dirYproj_unit * vec2 / vec2Len;
                    }
                    // Each value sums, over both principal values, the length times a product of
                    // direction cosines. Example: vec1 = (2,0,0), vec2 = (0,1,0), n = (0,0,1) and
                    // DirX = (1,1,0) give X = (0.707,0.707,0) and Y = (-0.707,0.707,0). So XX =
                    // 0.5*2 + 0.5*1 = 1.5, YY = 1.5 and XY = -0.5*2 + 0.5*1 = -0.5.
                    double valueXX = v1Xu1 * v1Xu1 * vec1Len + v2Xu1 * v2Xu1 * vec2Len;
                    double valueYY = v1Yu1 * v1Yu1 * vec1Len + v2Yu1 * v2Yu1 * vec2Len;
                    double valueXY = v1Xu1 * v1Yu1 * vec1Len + v2Xu1 * v2Yu1 * vec2Len;
                    DA.SetData(0, valueXX);
                    DA.SetData(1, valueYY);
                    DA.SetData(2, valueXY);
                }
            }
        }
    }
}
