/*
 * Grasshopper component that reads reaction forces and moments from an analysed model and outputs
 * them per load case, along with support positions and per-load-case totals. It clones the
 * incoming model, calls fe2model on the clone and passes it to Component_Reaction.solve. That call
 * returns the support points and one list of force and moment vectors per load case. Vectors are
 * converted to kN and kNm before they are written into data trees and summed. Failures in solve
 * are reported as error messages on the component instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Quadaria.Utilities;


namespace Quadaria.Results
{
  namespace GUI
  {
    /// <summary>
    /// Get reaction forces and moments at support points
    /// </summary>
    public class Component_Reaction_GUI : GH_Component
    {
      /// <summary>
      /// Hidden = true turns off the component's geometry preview by default.
      /// </summary>
      public Component_Reaction_GUI() : base("Reaction Forces (quadaria)", "React", "Returns reaction forces and moments at supports.", "Quadaria", "Results") { Hidden = true; }

      /// <summary>
      /// Registers all the input parameters for this component.
      /// </summary>
      protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
      {
        pManager.AddParameter(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
      }

      /// <summary>
      /// Registers all the output parameters for this component.
      /// </summary>
      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {

        // The conversion objects are only used here to add unit labels to the output names.
        var convFac = UnitsConversionFactories.Conv();
        UnitConversion convForce = convFac.kN();
        UnitConversion convMom = convFac.kNm();

        pManager.RegisterParam(new Quadaria.Models.Param_Model(),
          "Analyzed model", "Model", "Model with calculated displacements");
        pManager.Register_VectorParam("Reaction Forces " + convForce.unitB, "RF",
          "Reaction forces " + convForce.unitB + " at supports. For all load-cases and supports. Path-structure: Loadcase/Support/{RFx, RFy, RF}.");
        pManager.Register_VectorParam("Reaction Moments " + convMom.unitB, "RM",
          "Reaction moments " + convMom.unitB + " at supports. For all load-cases and supports. Path-structure: Loadcase/Support/{RMx, RMy, RMz}.");
        pManager.Register_VectorParam("Support Position", "Pos",
          "List of positions of the supports.");
        pManager.Register_VectorParam("Sum of Reaction Forces " + convForce.unitB, "SumRF",
          "Sum of reaction forces " + convForce.unitB + " at supports. For all load-cases and supports. Path-structure: Loadcase/{SumRFx, SumRFy, SumRF}.");
        pManager.Register_VectorParam("Sum of Reaction Moments " + convMom.unitB, "SumRM",
          "Sum of reaction moments " + convMom.unitB + " at supports. For all load-cases and supports. Path-structure: Loadcase/{SumRMx, SumRMy, SumRMz}.");
      }

      /// <summary>
      /// This is the method that actually does the work.
      /// </summary>
      /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
      protected override void SolveInstance(IGH_DataAccess DA)
      {
        var convFac = UnitsConversionFactories.Conv();
        UnitConversion convForce = convFac.kN();
        UnitConversion convMom = convFac.kNm();

        // Model
        Quadaria.Models.GH_Model ghm = null;
        DA.GetData(0, ref ghm);
        if (ghm == null) return;
        // Work happens on the clone, and that clone is the model returned at output 0.
        Quadaria.Models.Model mdl = (Quadaria.Models.Model)ghm.Value.Clone();
        mdl.fe2model();

        List<Rhino.Geometry.Point3d> pLs;
        List<List<Rhino.Geometry.Vector3d>> rfs_lcs;
        List<List<Rhino.Geometry.Vector3d>> rms_lcs;
        try
        {
          Component_Reaction.solve(mdl, out pLs, out rfs_lcs, out rms_lcs);
        }
        catch (Exception ex)
        {
          // The iteration number identifies which incoming model failed; nothing is output for
          // that iteration.
          string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
          return;
        }

        Grasshopper.DataTree<Grasshopper.Kernel.Types.GH_Vector> RF = new DataTree<GH_Vector>();
        Grasshopper.DataTree<Grasshopper.Kernel.Types.GH_Vector> RM = new DataTree<GH_Vector>();
        List<Grasshopper.Kernel.Types.GH_Point> PL = new List<GH_Point>();
        List<GH_Vector> SumRF = new List<GH_Vector>();
        List<GH_Vector> SumRM = new List<GH_Vector>();
        // Each load case gets its own branch below the target path of input 0. For example, with
        // target path {0}, load case 2 goes to {0;2}.
        GH_Path paramTargetPath = DA.ParameterTargetPath(0);

        // The loop runs numLC times and indexes rfs_lcs and rms_lcs by load case. solve must
        // therefore return one list per load case, with as many moments as forces.
        for (int lc = 0; lc < mdl.numLC; ++lc)
        {
          GH_Path loadCasePath = paramTargetPath.AppendElement(lc);

          Rhino.Geometry.Vector3d sumRF = new Rhino.Geometry.Vector3d();
          Rhino.Geometry.Vector3d sumRM = new Rhino.Geometry.Vector3d();
          for (int i = 0; i < rfs_lcs[lc].Count; ++i)
          {
            Rhino.Geometry.Vector3d rf = convForce.toUnit(rfs_lcs[lc][i]);
            RF.Add(new GH_Vector(rf), loadCasePath);
            Rhino.Geometry.Vector3d rm = convMom.toUnit(rms_lcs[lc][i]);
            RM.Add(new GH_Vector(rm), loadCasePath);
            // Sums are built from the converted vectors, so the totals are in kN and kNm. For
            // example, supports with (1,0,0) and (0,2,0) kN sum to (1,2,0) kN.
            sumRF += rf;
            sumRM += rm;
          }

          SumRF.Add(new GH_Vector(sumRF));
          SumRM.Add(new GH_Vector(sumRM));
        }
        // Positions are written once, not per load case. The i-th vector in each load-case branch
        // and the i-th position both come from index i of the output of solve.
        foreach (Rhino.Geometry.Point3d p in pLs)
          PL.Add(new GH_Point(p));

        DA.SetData(0, new Quadaria.Models.GH_Model(mdl));
        DA.SetDataTree(1, RF);
        DA.SetDataTree(2, RM);
        DA.SetDataList(3, PL);
        DA.SetDataList(4, SumRF);
        DA.SetDataList(5, SumRM);
      }

      public override Guid ComponentGuid
      {
        get { return new Guid("{F7154BCF-D948-4511-8E19-E3B27F2114C0}"); }
      }

      public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

      protected override System.Drawing.Bitmap Icon
      {
        get
        {
          return (Quadaria.Properties.Resources.QuadariaIcon_ReactionForces);
        }
      }

    }
  }
}
