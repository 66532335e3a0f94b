/*
 * Grasshopper component that runs a second-order (ThII) deflection analysis in which the load case
 * supplying the normal force is chosen by name. It gathers the model, the load-case text, a
 * tolerance, an iteration limit and a compression-only flag, calls AnalyzeThII.solve, and returns
 * the solved model with per-load-case maximum displacement, gravity resultant and elastic-energy
 * change. SolveInstance adds a deprecation remark, then checks in order for a model, a valid
 * licence and a fit model. Each failure adds a message and returns before any output is written.
 * The load-case text is passed to the solver as is, with no check here.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Algorithms;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Licenses;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  public class Component_AnalyzeThII_1_OBSOLETE : GH_Component
  {

    public Component_AnalyzeThII_1_OBSOLETE() :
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
      get { return new Guid("{E1CEA425-DE20-4190-9E55-99BBEA309F5E}"); }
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

    //  Default arguments:
    private const double default_rtol = 1e-7;
    private const int default_lc_nii = -1;
    /// <summary>
    /// Serves as both the registration default and the fallback in SolveInstance, so both paths
    /// give the solver the same limit.
    /// </summary>
    private const int default_max_iter = 50;
    private const bool default_nii_lt0 = false;

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {

      // Fill key-value pairs for input variables
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to calculate deflections",
        GH_ParamAccess.item);

      // The text default (-1).ToString() is "-1", the value the description reserves for using the
      // maximum compressive normal force of all load cases.
      pManager.AddTextParameter("Load Case", "LCase", "Name of load-case from which to" +
        " take the normal force which causes ThII effects. If -1 then the maximum" +
        " compressive normal force of all load-cases is used."
        , GH_ParamAccess.item, (-1).ToString());

      pManager.AddNumberParameter("RTolerance", "RTol",
        "Upper limit for the iterative increment of displacements.",
        GH_ParamAccess.item, default_rtol);

      pManager.AddIntegerParameter("Max Iterations", "MaxIter",
        "Maximum number of equilibrium iterations.",
        GH_ParamAccess.item, default_max_iter);

      pManager.AddBooleanParameter("No Tensional NII", "NoTenNII",
        "If true NII is limited to compression (i.e. negative values). This means " +
        "that no stiffening due to tension is considered.",
        GH_ParamAccess.item, false);

      // Only index 4, the boolean flag, is marked optional. The other inputs rely on the defaults
      // given at registration.
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // Labels come from the cm, kN and kNm unit objects, and SolveInstance converts the values
      // with the same objects, so the numbers match the names.
      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      pManager.RegisterParam(new Param_Model(),
        "Calculated model", "Model", "Model with displacements calculated");

      pManager.Register_DoubleParam("Maximum displacement " + unitsCF.cm().unitB, "Disp",
        "Maximum displacement " + unitsCF.cm().unitB +
        " of each load-case of the model at end-points and mid-points of elements");

      pManager.Register_DoubleParam("Resulting force of gravity "
        + unitsCF.kN().unitB, "G", "Resulting force of gravity "
        + unitsCF.kN().unitB + " of each load-case of the model");

      // The label describes an energy change computed from external nodal loads and nodal
      // displacements. The value itself is the solver's third list.
      pManager.Register_DoubleParam("Elastic Energy Change "
        + unitsCF.kNm().unitB, "DEnergy", "Change of the internal elastic energy "
        + unitsCF.kNm().unitB + " of each load-cases of the model computed as the "
        + "scalar product of external nodal loads and nodal displacements.");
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

      GH_String idx_lc_nii = new GH_String((-1).ToString());
      // Any text is accepted here. No name or range check is done before the solve.
      DA.GetData(1, ref idx_lc_nii);

      GH_Number rtol = new GH_Number(default_rtol);
      DA.GetData(2, ref rtol);

      GH_Integer max_iter = new GH_Integer(default_max_iter);
      DA.GetData(3, ref max_iter);

      GH_Boolean nii_lt0 = new GH_Boolean(false);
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
        // solve replaces model through its out parameter, and the returned model is what goes to
        // output 0.
        AnalyzeThII.solve(model, idx_lc_nii.Value, rtol.Value, max_iter.Value, nii_lt0.Value,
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
      // Displacements are converted with the cm unit object, the same one that supplied this
      // output's label.
      DA.SetDataList(1, unitsCF.cm().toUnit(maxDispPerLoadCaseAtNodesAndExtrema));
      DA.SetDataList(2, unitsCF.kN().toUnit(GperLoadCase));
      DA.SetDataList(3, unitsCF.kNm().toUnit(spercLCase));
    }
  }
}
