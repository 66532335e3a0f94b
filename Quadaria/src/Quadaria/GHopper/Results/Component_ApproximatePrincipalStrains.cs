/*
 * Approximates principal strain directions at user-given points by comparing an undeformed
 * reference model with a deformed model. SolveInstance reads the two models, the points and an
 * optional scale, converts the points from Grasshopper to the library's Point3 type, and hands
 * everything to ApproximatePrincipalStrains.solve, which fills two vector lists. The reference
 * model and the original points are passed straight through to the outputs next to those vectors.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.GHopper.Geometry;
using Quadaria.Results;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;


namespace Quadaria.GHopper.Results
{
  public class Component_ApproximatePrincipalStrains : GH_Component
  {
    public Component_ApproximatePrincipalStrains()
      : base(Resources._PrincipalStrainsApproximation_Quadaria3D_,
             $"{Resources._PStrainsApp}"+
             $"{StringUtil.EnglishNickname("PStrainsApp")}",
             Resources._ApproximatesThePrincipalStrainDirectionsFromTheModelDeformationAtArbitraryPoints,
             CategoryName.name(), SubCategoryName.results())
    {
      Hidden = true; // sets the initial state of the component to hidden
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{A985B204-5777-4CE3-AEB4-1041ED94382C}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.DeformFlow; }
    }

    protected override void 
    RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      pManager.AddParameter(
        new Param_Model(), 
        Resources._ReferenceModel, Resources._RefModel,
        Resources._ModelWithoutDisplacementsWhichProvidesTheReferenceGeometry,
        GH_ParamAccess.item);

      pManager.AddParameter(
        new Param_Model(),
        Resources._DeformedModel, Resources._DefModel,
        Resources._DeformedModelAsItComesOutOfTheModelView_minus_Component,
        GH_ParamAccess.item);

      pManager.AddPointParameter(
        Resources._Point, Resources._Point, 
        Resources._Point_S_WhereFlowDirectionsShallBeComputed,
        GH_ParamAccess.list);

      pManager.AddNumberParameter(
        Resources._Scale, Resources._Scale,
        Resources._MultiplicationFactorForLengthOfDirectionVectors,
        GH_ParamAccess.item);
      // Only the scale input (index 3) may be left unconnected; SolveInstance then keeps
      // default_scale, which is 1.0.
      Params.Input[3].Optional = true;
    }

    protected override void
    RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_Model(),
                             Resources._ReferenceModel,
                             Resources._RefModel,
                             Resources._ModelWithoutDisplacements);

      pManager.Register_PointParam(
        Resources._Points,
        Resources._P,
        Resources._ListOfThePointsInThePrincipalStrainVectorField);

      pManager.Register_VectorParam(
        Resources._FirstPrincipalStrainDirection,
        Resources._VT1, 
        Resources._TheFirstPrincipalStrainDirection);

      pManager.Register_VectorParam(
        Resources._SecondPrincipalStrainDirection,
        Resources._VT2, 
        Resources._TheSecondPrincipalStrainDirection);
    }

    protected override void
    SolveInstance
          (Grasshopper.Kernel.IGH_DataAccess DA) {

      GH_Model gh_refMdl = null;
      // Both models are required; a missing one stops the solve before any output is written.
      if (!DA.GetData(0, ref gh_refMdl)) return;

      GH_Model gh_defMdl = null;
      if (!DA.GetData(1, ref gh_defMdl)) return;

      var gh_pts = new List<GH_Point>();
      if (!DA.GetDataList(2, gh_pts)) return;
      // An empty point list also ends the solve here with no outputs set, so solve is never called
      // without points.
      if (gh_pts.Count == 0) return;
      List<Point3> pts = FromGH.Values(gh_pts);

      double scale = default_scale;
      // When input 3 carries no data GetData leaves scale untouched, so default_scale applies.
      DA.GetData(3, ref scale);

      // Both lists are overwritten by the out arguments of solve; tens feeds output 2 and comps
      // feeds output 3.
      List<Vector3> tens = new List<Vector3>(), comps = new List<Vector3>();
      ApproximatePrincipalStrains.solve(gh_refMdl.Value, 
                                        gh_defMdl.Value, 
                                        pts, scale, 
                                        out tens, out comps);

      // Outputs 0 and 1 echo the reference model and the original GH_Point list rather than
      // anything computed by solve.
      DA.SetData(0, gh_refMdl);
      DA.SetDataList(1, gh_pts);
      DA.SetDataList(2, ToGH.Values(tens));
      DA.SetDataList(3, ToGH.Values(comps));
    }

    private readonly static double default_scale = 1.0;
  }
}
