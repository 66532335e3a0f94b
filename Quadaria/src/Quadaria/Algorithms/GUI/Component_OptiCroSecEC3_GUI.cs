/*
 * Offers EC3-based cross-section optimization as a switcher component: basic inputs are registered
 * normally, and tuning parameters sit in a collapsible Settings menu of one evaluation unit.
 * SolveInstance_ reads every input by position, then calls Component_OptiCroSecEC3.solve with the
 * model, candidate profiles, iteration limits, utilization target and the gammaM0/gammaM1 safety
 * factors. The model returned by the solver replaces the input model, and its mass, displacements
 * and elastic energies are converted to display units for output. The six unit inputs come after
 * the six main inputs, so they are read at positions 6 to 11 in their registration order.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Widgets;
using Grasshopper.Kernel;
using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quadaria.Licenses;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Algorithms.GUI
{
  /// <summary>
  /// This class provides the GH component that is to
  /// call the solver.
  /// </summary>
  public class Component_OptiCroSecEC3_GUI : GH_SwitcherComponent
  {
    // construct the description:
    public Component_OptiCroSecEC3_GUI()
      : base("Optimize Cross Section (quadaria)",
              "OptiCroSec",
              "Selects optimum cross sections for beams and shells in the model "
              + "according to EC3 (EN 1993-1-1) for steel structures.",
              "Quadaria", "Algorithms")
    {
      // Grasshopper's Hidden flag starts the component with its preview switched off.
      Hidden = true;
    }

    /// <summary>
    /// Saved definitions find the component by this GUID, so it must stay unchanged.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{4E92D26D-63E1-4338-B1A4-DC2FED0C1A77}"); }
    }


    public override GH_Exposure Exposure
    {
      // Tertiary exposure places the component in the third toolbar group of its panel.
      get { return GH_Exposure.tertiary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_OptimizeCrossSection;
      }
    }

    #region parameter defaults

    /// <summary>
    /// Used as the GroupIds default and as the single name added when no element identifiers are
    /// supplied.
    /// </summary>
    static string default_elemId = ""; // means all elements - polymorph
    /// <summary>
    /// Shared default for both the ULS and the displacement iteration limits.
    /// </summary>
    static int default_max_iter = 5;
    static bool default_elast_design = true;
    static int default_n_samples = 3;
    /// <summary>
    /// Passed on unconverted when MaxDisp is absent; the input description gives negative values
    /// the meaning of no limit.
    /// </summary>
    static double default_max_deform = -1;

    /// <summary>
    /// All three defaults are 1, so unless changed the solver aims at full utilization with unit
    /// safety factors.
    /// </summary>
    static double default_target_util = 1;
    static double default_gammaM0 = 1;
    static double default_gammaM1 = 1;

    #endregion

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory cv = UnitsConversionFactories.Conv();

      pManager.AddParameter(new Param_Model(),
      "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);

      pManager.AddGenericParameter("Elem Identifiers", "ElemIds",
        "List of identifiers of single elements that take part in cross section design. By default the whole structure is included.",
      GH_ParamAccess.list);
      // Input indices follow registration order; CroSecs (index 3) is left required, so a missing
      // list ends the solve.
      Params.Input[1].Optional = true;

      pManager.AddTextParameter("Group Identifiers", "GroupIds",
      "List of identifiers of groups of elements that take part in cross section design and shall have uniform cross section."
      + " You can use the names of element sets and regular expressions for defining groups.",
      GH_ParamAccess.list, default_elemId);
      Params.Input[2].Optional = true;

      pManager.AddParameter(new Param_CrossSection(),
      "Cross sections", "CroSecs",
      "List of cross sections for the optimization.\n" +
      "Make sure that the more preferable (lighter) profiles come first in " +
      "the list.\n" +
      "Search for sufficient cross section starts at the beginning of the list " +
      "and ends as soon as a sufficient cross section is found." +
      "The elements you want to optimize must have an initial cross section whose family " +
      "attribute matches that of the cross sections in the list you want to use for optimization.",
      GH_ParamAccess.list);

      // Read at position 4 and passed to the solver unchanged as target_util.
      pManager.AddNumberParameter("Maximum utilization", "MaxUtil",
      "Target value of the element utilization. '1.0' means full utilization.",
      GH_ParamAccess.item, default_target_util);
      Params.Input[4].Optional = true;

      // Given in the display length unit and converted to the base unit before solving.
      pManager.AddNumberParameter("Maximum displacement " + cv.m().unitB, "MaxDisp",
      "Maximum admissible displacement " + cv.m().unitB + " for all load cases. " +
      "If negative no limit exists.",
      GH_ParamAccess.item, default_max_deform);
      Params.Input[5].Optional = true;
    }


    protected override void RegisterOutputParams
    (GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory cv = UnitsConversionFactories.Conv();

      pManager.RegisterParam(new Param_Model(),
      "Model with optimized cross sections", "Model", "Model with optimized cross sections");

      pManager.Register_StringParam
      ("Info", "Info", "Information regarding the cross section design process");

      pManager.Register_DoubleParam
      ("Mass " + cv.kg().unitB, "Mass", "Mass of structure in " + cv.kg().unitB);

      pManager.Register_DoubleParam
      ("Maximum displacement " + cv.m().unitB,
       "Disp",
       "Maximum displacement " + cv.m().unitB + " of each load-case of the model at "
       + "end-points and mid-points of elements");

      pManager.Register_DoubleParam
      ("Elastic Energy " + cv.kNm().unitB,
       "Energy",
       "Internal elastic energy " + cv.kNm().unitB + " of each load-cases of the model");
    }


    /// <summary>
    /// Registers one evaluation unit whose six optional inputs follow the main inputs;
    /// SolveInstance_ reads them at 6 (ULSIter), 7 (DispIter), 8 (nSamples), 9 (Elast), 10
    /// (gammaM0) and 11 (gammaM1).
    /// </summary>
    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      //  --- unit 1 ------------------
      EvaluationUnit unit1 = new EvaluationUnit(
      "Optimize Cross Section",
      "OptiCroSec",
       "Selects optimum cross sections for beams and shells in the model using EC3.",
       Properties.Resources.QuadariaIcon_OptimizeCrossSection);
      // register the unit described above
      mngr.RegisterUnit(unit1);

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Integer(),
        "Ultimate Limit State Iterations", "ULSIter",
        "Maximum number of iterations to be used for the ultimate limit state (ULS) "
        + "cross section optimization. "
        + "Cross section optimization as implemented here is an iterative process. If stopped "
        + "prematurely results do not converge and may be incorrect.",
      GH_ParamAccess.item, new GH_Integer(default_max_iter));
      // Each unit input is optional, so a missing value keeps the matching static default.
      unit1.Inputs[0].Parameter.Optional = true;

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Integer(),
        "Displacement Iterations", "DispIter",
        "Maximum number of iterations to be used for the cross section optimization "
        + "with respect to the maximum admissible displacement (SLS). "
        + "Cross section optimization as implemented here is an iterative process. If stopped "
        + "prematurely results do not converge and may be incorrect.",
      GH_ParamAccess.item, new GH_Integer(default_max_iter));
      unit1.Inputs[1].Parameter.Optional = true;

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Integer(),
        "Number of sample points", "nSamples",
        "Number of sample points where cross section forces and resistance are "
        + "compared for cross section design.",
        GH_ParamAccess.item, new GH_Integer(default_n_samples));
      unit1.Inputs[2].Parameter.Optional = true;

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Boolean(),
        "Elastic design", "Elast",
        "True: elastic cross section design; false: plastic cross section design. Default: true.",
      GH_ParamAccess.item, new GH_Boolean(default_elast_design));
      unit1.Inputs[3].Parameter.Optional = true;

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        "gammaM0", "gammaM0",
        "Material safety factor in case that buckling does not lead to failure.",
      GH_ParamAccess.item, new GH_Number(default_gammaM0));
      unit1.Inputs[4].Parameter.Optional = true;

      unit1.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        "gammaM1", "gammaM1",
        "Material safety factor in case that buckling leads to failure.",
      GH_ParamAccess.item, new GH_Number(default_gammaM1));
      unit1.Inputs[5].Parameter.Optional = true;

      // --- collapsible menu 'Settings':
      GH_ExtendableMenu optionsMenu = new GH_ExtendableMenu();
      optionsMenu.Name = "Settings";
      // The menu starts collapsed, so these settings stay out of view until the user expands it.
      optionsMenu.Collapse(); // initially collapsed
      unit1.AddMenu(optionsMenu);
      // Every unit input is plugged into the Settings menu, so all of them appear inside the
      // collapsible section.
      optionsMenu.RegisterInputPlug(unit1.Inputs[0]);
      optionsMenu.RegisterInputPlug(unit1.Inputs[1]);
      optionsMenu.RegisterInputPlug(unit1.Inputs[2]);
      optionsMenu.RegisterInputPlug(unit1.Inputs[3]);
      optionsMenu.RegisterInputPlug(unit1.Inputs[4]);
      optionsMenu.RegisterInputPlug(unit1.Inputs[5]);
    }


    protected override void SolveInstance(
      IGH_DataAccess DA, EvaluationUnit unit)
    {
      // Work only happens when the switcher supplies an evaluation unit; with a null unit nothing
      // is read or output.
      if (unit != null)
        SolveInstance_(DA);
    }


    protected void SolveInstance_(IGH_DataAccess DA)
    {
      #region input
      /// input model
      GH_Model ghmodel = null;
      // No model means an early return with no outputs.
      if (!DA.GetData(0, ref ghmodel)) return;
      var model = ghmodel.Value;
      // A failed license check ends the solve without a message from this method.
      var lic = Component_License.license_is_valid(this, model);
      if (!lic) return;
      // An unfit model yields a warning with the model's own explanation, and the solve stops.
      if (!model.fitForCalculation())
      {
        AddRuntimeMessage(
            GH_RuntimeMessageLevel.Warning,
            ghmodel.Value.fitForCalculationMsg());
        return;
      }

      /// input cross sections
      string err;
      List<GH_CrossSection> ghcslst = new List<GH_CrossSection>();
      // Cross sections are required; GetDataList fails for a missing list and the solve stops.
      if (!DA.GetDataList(3, ghcslst)) return;

      double target_util = default_target_util;
      DA.GetData(4, ref target_util);

      /// input rest
      GH_Boolean ghb_elast_design = new GH_Boolean(default_elast_design);
      // Elastic design is the fourth unit input and therefore sits at overall position 9.
      DA.GetData(9, ref ghb_elast_design);

      GH_Integer gh_max_iter = new GH_Integer(default_max_iter);
      DA.GetData(6, ref gh_max_iter);
      GH_Integer gh_max_disp_iter = new GH_Integer(default_max_iter);
      DA.GetData(7, ref gh_max_disp_iter);

      UnitsConversionFactory cv = UnitsConversionFactories.Conv();
      double max_deform = default_max_deform;
      // Only supplied values are converted from display to base units; the default -1 passes
      // unchanged.
      if (DA.GetData(5, ref max_deform))
        max_deform = cv.m().toBase(max_deform);

      GH_Integer gh_n_samples = new GH_Integer(default_n_samples);
      DA.GetData(8, ref gh_n_samples);

      List<string> elsetNamesLst = new List<string>();
      { // 'elsetNamesList' & empty given elemId
        List<IGH_Goo> li = new List<IGH_Goo>();
        // Input 1 (Elem Identifiers) supplies the list passed as elsetNames.
        DA.GetDataList(1, li);
        // Any reading error in the identifiers becomes an error message and aborts before solving.
        Utils.readStrings(li, out elsetNamesLst, out err);
        if (err != "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, err);
          return;
        }
        // An empty identifier list becomes one default entry, so the solver always gets at least
        // one name.
        if (elsetNamesLst.Count == 0)
          elsetNamesLst.Add(default_elemId);
      }

      List<string> elemIdList = new List<string>();
      { // 'elemsToKeep'
        List<IGH_Goo> li2 = new List<IGH_Goo>();
        // Input 2 (GroupIds) supplies the list passed as elemIdList.
        DA.GetDataList(2, li2);
        Utils.readStrings(li2, out elemIdList, out err);
        if (err != "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, err);
          return;
        }
      }

      double gammaM0 = default_gammaM0;
      // The safety factors keep their default of 1 when the Settings inputs are left empty.
      DA.GetData(10, ref gammaM0);
      double gammaM1 = default_gammaM1;
      DA.GetData(11, ref gammaM1);

      #endregion

      // Unwraps the Grasshopper cross-section goo into the solver's own cross-section objects.
      var cslst = Quadaria.Utilities.FromGH.Values(ghcslst);

      List<double> deformations, energies;

      try
      {
        // Apart from the two extra safety factors, the arguments match the other optimizer's; the
        // optimized model comes back through the last out parameter and replaces the local model.
        Component_OptiCroSecEC3.solve(
           /*    model &    */model,
           /*  n_samples  */ gh_n_samples.Value,
           /* elast_design*/ ghb_elast_design.Value,
           /*  ULS_iter   */ gh_max_iter.Value,
           /*  SLS_iter   */ gh_max_disp_iter.Value,
           /*  max_def    */ max_deform,
           /* target_util */ target_util,
           /* elsetNames  */ elsetNamesLst,
           /*  elemIdList */ elemIdList,
           /* cslist      */ cslst,
           /*    head     */ false,
           /* gammaM0     */ gammaM0,
           /* gammaM1     */ gammaM1,
           /* deform      */ out deformations,
           /* energy      */ out energies,
           /*   info      */ out err,
           /* new model  &*/ out model);
      }
      catch (Exception e)
      {
        // Solver exceptions become runtime errors, and no outputs are written.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }

      // Non-empty info from the solver shows as a warning and is still written to Info.
      if (err != "")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, err);

      #region output
      // Results are set in output order; mass, displacements and energies are converted from base
      // to display units.
      DA.SetData(0, new GH_Model(model));
      DA.SetData(1, err);
      DA.SetData(2, cv.kg().toUnit(model.mass()));
      DA.SetDataList(3, cv.m().toUnit(deformations));
      DA.SetDataList(4, cv.kNm().toUnit(energies));
      #endregion
    }
  }
}
