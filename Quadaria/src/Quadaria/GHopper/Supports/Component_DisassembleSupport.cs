/*
 * Grasshopper component that takes one support and splits it back into its parts: node index,
 * orientation plane, translational and rotational spring stiffness vectors, and one boolean per
 * degree of freedom. The outputs registered in RegisterOutputParams must keep the same order as
 * the writes in SolveInstance. SolveInstance fills them by bumping a shared index. Stiffness
 * values are converted from internal values to the display units named in the output labels.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using Quadaria.Geometry;
using Quadaria.Utilities;

using System.Linq;
using GHPlane = Grasshopper.Kernel.Types.GH_Plane;
using GHVector = Grasshopper.Kernel.Types.GH_Vector;
using GHInt = Grasshopper.Kernel.Types.GH_Integer;
using GHBoolean = Grasshopper.Kernel.Types.GH_Boolean;

namespace Quadaria.GHopper.Supports
{
   public class Component_DisassembleSupport : GH_Component
   {
     public Component_DisassembleSupport()
       : base("Disassemble Support (Quadaria3D)", "DS", string.Empty,
           Utilities.CategoryName.name(),
           Utilities.SubCategoryName.support())
     {
       // Turns off the viewport preview of this component, so the plane output is not drawn by
       // default.
       Hidden = true;
     }

     public override Guid ComponentGuid
     {
       get { return new Guid("36735807-E319-4E05-A32C-7BC0704FC9E2"); }
     }

     public override GH_Exposure Exposure
     {
       get { return GH_Exposure.primary; }
     }

     protected override Bitmap Icon
     {
       get { return Properties.Resources.DisassembleSupport; }
     }

     protected override void RegisterInputParams(GH_InputParamManager pManager)
     {
       pManager.AddParameter(new Param_Support(),
         Properties.Resources._Support,
         Properties.Resources._Support,
         Properties.Resources._InputSupports,
         GH_ParamAccess.item);
     }

     protected override void RegisterOutputParams(GH_OutputParamManager pManager)
     {
       // The conversions here only supply unit names for the output labels. SolveInstance fetches
       // the same conversions again to convert the actual values.
       UnitsConversionFactory uCF = UnitsConversionFactory.Conv();
       UnitConversion kN_m = uCF.kN_m();
       UnitConversion kNm_rad = uCF.kNm_rad();

       pManager.AddIntegerParameter("Node Index", "Ind", "Index of node in the model.", GH_ParamAccess.item);
       pManager.AddPlaneParameter(Properties.Resources._PlaneOfReference, Properties.Resources._Plane,
         Properties.Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem,
         GH_ParamAccess.item);
       pManager.AddVectorParameter(string.Format(Properties.Resources._Ct0, kN_m.unitB), Properties.Resources._Ct, "Translational spring stiffness at the support if greater than 0. " + kN_m.unitB,
         GH_ParamAccess.item);
       pManager.AddVectorParameter(string.Format(Properties.Resources._Cr0, kNm_rad.unitB), Properties.Resources._Cr, string.Format("Rotational spring stiffness at the support if greater than 0. {0}", kNm_rad),
         GH_ParamAccess.item);

       pManager.AddBooleanParameter(Properties.Resources._Dofs, Properties.Resources._Dofs,
         Properties.Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box
         , GH_ParamAccess.list);
     }

     protected override void SolveInstance(IGH_DataAccess DA)
     {
       GH_Support ghSupport = null;
       if (!DA.GetData(0, ref ghSupport))
         return;

       Quadaria.Supports.Support supp = ghSupport.Value;

       UnitsConversionFactory uCF = UnitsConversionFactory.Conv();
       UnitConversion kN_m = uCF.kN_m();
       UnitConversion kNm_rad = uCF.kNm_rad();

       int nodeIdx = supp.node_ind;
       System.Collections.Generic.IReadOnlyList<bool> cond = supp.Condition;
       // The first three stiffness entries are translational and the rest rotational. For example,
       // a six-entry array gives indices 0–2 in kN_m units and indices 3–5 in kNm_rad units. The
       // vector outputs below read three values from each part, so the array needs at least six
       // entries.
       double[] refPtStiff = supp.Stiffness.Take(3).Select(s => kN_m.toUnit(s)).ToArray();
       double[] refPtRotStiff = supp.Stiffness.Skip(3).Select(s => kNm_rad.toUnit(s)).ToArray();

       Plane3 refPlane = null;
       if (supp.hasLocalCoosys)
       {
         refPlane = supp.plane();
       }
       else
       {
         // A support without a local coordinate system gets a plane at its position, aligned with
         // the global X and Y axes.
         refPlane = new Plane3(supp.position, Vector3.XAxis, Vector3.UnitY);
       }

       // The output index is advanced after each write, so the writes must stay in registration
       // order: index, plane, Ct, Cr, Dofs.
       int varIdx = 0;
       DA.SetData(varIdx++, new GHInt(nodeIdx));
       DA.SetData(varIdx++, new GHPlane(GHopper.Geometry.ToRhino.Convert(refPlane)));
       DA.SetData(varIdx++, new GHVector(new Rhino.Geometry.Vector3d(refPtStiff[0], refPtStiff[1], refPtStiff[2])));
       DA.SetData(varIdx++, new GHVector(new Rhino.Geometry.Vector3d(refPtRotStiff[0], refPtRotStiff[1], refPtRotStiff[2])));
       // Emits one boolean for each entry of the support's Condition list, in that list's order.
       DA.SetDataList(varIdx++, cond.Select(c => new GHBoolean(c)));
     }
   }
}
