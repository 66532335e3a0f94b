/*
 * Grasshopper component that runs a second-order (ThII) deflection analysis on a model. It reads
 * the model, a load-case index, a tolerance, an iteration limit and a compression-only flag,
 * passes them to AnalyzeThII.solve, and returns the solved model with per-load-case maximum
 * displacement, gravity resultant and elastic energy. SolveInstance runs in a fixed order: the
 * remark, the required model, the load-case range check, the optional inputs, the licence, model
 * fitness, then the solve. Any step that fails adds a runtime message and returns before an output
 * is set. The default fields are shared by input registration and by the fallbacks in
 * SolveInstance.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Algorithms;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Licenses;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  public class Component_AnalyzeThII_0_OBSOLETE : GH_Component
  {

    public Component_AnalyzeThII_0_OBSOLETE() :
      base(" AnalyzeThII (Quadaria3D)", "AnalyzeThII",
        "Calculates the deflections of a given model using second order theory for small deflections.",
        CategoryName.name(),
        SubCategoryName.algorithms())
    {
      // Turns off the viewport preview for this component.
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      // Grasshopper matches saved definitions to this class by this GUID, so changing it would
      // stop existing files from finding the component.
      get { return new Guid("BE3F584A-622D-442F-9C6C-423893D5013D"); }
    }


    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar while still letting it load from
      // existing definitions.
      get { return GH_Exposure.hidden; }
    }


    /// <summary>
    /// Provides an Icon for this component.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.AnalyseThII; }
    }

    /// <summary>
    ///  Default arguments:
    /// </summary>
    private static double default_rtol = 1e-7;
    /// <summary>
    /// The input description reserves -1 for using the maximum compressive normal force of all load
    /// cases. It passes the range check in SolveInstance because it is below any non-negative
    /// load-case count.
    /// </summary>
    private static int default_lc_nii = -1;
    /// <summary>
    /// Used both as the registration default and as the fallback object in SolveInstance, so both
    /// paths give the solver the same limit.
    /// </summary>
    private static int default_max_iter = 50;
    /// <summary>
    /// False by default, so, per the input description, tensile normal forces may also stiffen the
    /// structure.
    /// </summary>
    private static bool default_nii_lt0 = false;

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {

      // Fill key-value pairs for input variables
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to calculate deflections",
        GH_ParamAccess.item);

      // The default passed here is the value used when nothing is wired in. SolveInstance seeds
      // its GH_Integer from the same field.
      pManager.AddIntegerParameter("Load Case", "LCase", "Load-case from which to" +
        " take the normal force which causes ThII effects. If -1 then the maximum" +
        " compressive normal force of all load-cases is used."
        , GH_ParamAccess.item, default_lc_nii);

      pManager.AddNumberParameter("RTolerance", "RTol",
        "Upper limit for the iterative increment of displacements.",
        GH_ParamAccess.item, default_rtol);

      pManager.AddIntegerParameter("Max Iterations", "MaxIter",
        "Maximum number of equilibrium iterations.",
        GH_ParamAccess.item, default_max_iter);

      pManager.AddBooleanParameter("No Tensional NII", "NoTenNII",
        "If true NII is limited to compression (i.e. negative values). This means " +
        "that no stiffening due to tension is considered.",
        GH_ParamAccess.item, default_nii_lt0);

      // Only index 4, the boolean flag, is marked optional. The other inputs rely on the defaults
      // given at registration.
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // Unit labels are built at registration. SolveInstance converts values with the same m, kN
      // and kNm unit objects, so the numbers match these names.
      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      pManager.RegisterParam(new Param_Model(),
        "Calculated model", "Model", "Model with displacements calculated");

      pManager.Register_DoubleParam("Maximum displacement " + unitsCF.m().unitB, "Disp",
        "Maximum displacement " + unitsCF.m().unitB +
        " of each load-case of the model at end-points and mid-points of elements");

      pManager.Register_DoubleParam("Resulting force of gravity "
        + unitsCF.kN().unitB, "G", "Resulting force of gravity " + unitsCF.kN().unitB
        + " of each load-case of the model");

      pManager.Register_DoubleParam("Elastic energy "
        + unitsCF.kNm().unitB, "Energy", "Internal elastic energy "
        + unitsCF.kNm().unitB + " of each load-cases of the model");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Added on every solve before any input is read, so it appears even when a later check
      // aborts.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "This component is deprecated. Use the analyze-component" +
        " in combination with load case combination options. Buckling- and Natural-Vibration-calculations" +
        " that follow downstream can not make use of the ThII forces calculated here.");

      GH_Model gh_model = null;
      // Without a model nothing is computed and no message is added.
      if (!DA.GetData(0, ref gh_model))
        return;

      Model model = gh_model.Value;

      GH_Integer idx_lc_nii = new GH_Integer(default_lc_nii);
      DA.GetData(1, ref idx_lc_nii);

      // Only the upper bound is checked against the model's load-case count. With 3 load cases,
      // indices 0 to 2 and the default -1 pass, while 3 is rejected before the licence or the
      // solver is reached.
      if (idx_lc_nii.Value >= model.lcCombinationCollection.NumberOfLoadCases)
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          "Load Case index is out of range."
          );
        return;
      }

      GH_Number rtol = new GH_Number(default_rtol);
      // If no data arrives, GetData leaves the preset object in place, so the solver still
      // receives the default tolerance.
      DA.GetData(2, ref rtol);

      GH_Integer max_iter = new GH_Integer(default_max_iter);
      DA.GetData(3, ref max_iter);

      GH_Boolean nii_lt0 = new GH_Boolean(default_nii_lt0);
      DA.GetData(4, ref nii_lt0);

      string licenseMsg;
      // The licence is checked before model fitness, so an invalid licence is reported even for an
      // unfit model.
      if (!License.license_is_valid(model, out licenseMsg))
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, licenseMsg);
        return;
      }

      // check model fit
      if (!model.fitForDisplacementCalculation())
      {
        // An unfit model is reported only as a Remark, not an Error, and all outputs are left
        // unset.
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Remark,
          model.fitForDisplacementsCalculationMsg()
          );
        return;
      }

      // calculate displacements
      List<double> maxDispPerLoadCaseAtNodesAndExtrema = default;
      List<double> GperLoadCase = default;
      List<double> spercLCase = default;

      try
      {
        string warningMsg;
        // The integer index is passed as text, so -1 becomes "-1". solve also replaces model
        // through its out parameter, and that returned model is what goes to output 0.
        AnalyzeThII.solve(model, idx_lc_nii.Value.ToString(), rtol.Value, max_iter.Value, nii_lt0.Value,
          out maxDispPerLoadCaseAtNodesAndExtrema, out GperLoadCase, out spercLCase,
          out model, out warningMsg);

        // An empty warning string adds nothing; any other text is shown as a Remark.
        if (warningMsg != string.Empty)
        {
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Remark,
            warningMsg);
        }
      }
      catch (Exception ex)
      {
        // Solver exceptions become an Error carrying the exception text, and the method returns
        // before setting any output.
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          ex.Message);
        return;
      }

      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      DA.SetData(0, new GH_Model(model));
      // Each list holds one value per load case and is converted with the unit object whose label
      // was registered for that output.
      DA.SetDataList(1, unitsCF.m().toUnit(maxDispPerLoadCaseAtNodesAndExtrema));
      DA.SetDataList(2, unitsCF.kN().toUnit(GperLoadCase));
      DA.SetDataList(3, unitsCF.kNm().toUnit(spercLCase));
    }
  }
}
