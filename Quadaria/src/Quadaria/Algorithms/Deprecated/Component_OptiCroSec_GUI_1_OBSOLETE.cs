/*
 * Reads a structural model, a list of candidate cross sections and optimization settings, then
 * hands them to Component_OptiCroSec_Depr_3.solve, which returns a new model. That model is output
 * together with its mass, displacements and elastic energies, converted to display units. Input
 * positions fixed by the registration order in RegisterInputParams are read back by number in
 * SolveInstance, so both must change together. The target utilization is not an input here and is
 * always passed to the solver as 1.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quadaria.Licenses;

namespace Quadaria.Algorithms.Deprecated
{
  public class Component_OptiCroSec_GUI_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Grasshopper identifies saved component instances by this GUID, so changing it stops existing
    /// definitions from finding the component.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{36976161-C047-4D9E-B2A9-8D4639225C06}"); }
    }


    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar, while definitions that already
      // contain it still load.
      get { return GH_Exposure.hidden; }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_OptimizeCrossSection;
      }
    }

    public Component_OptiCroSec_GUI_1_OBSOLETE()
      : base("Optimize Cross Section (quadaria)",
              "OptiCroSec",
              "Selects optimum cross sections for beams and shells in the model",
              "Quadaria", "Algorithms")
    { }

    #region parameter defaults
    /// <summary>
    /// Used both as the default for the GroupIds input and as the single name added when no element
    /// identifiers arrive.
    /// </summary>
    static string default_elemId = ""; // means all elements - polymorph
    /// <summary>
    /// Serves as the default for both the ULS iteration limit and the displacement iteration limit.
    /// </summary>
    static int default_max_iter = 5;
    static bool default_elast_design = true;
    static int default_n_samples = 3;
    /// <summary>
    /// Stays unconverted when MaxDisp is not supplied; the input description states that a negative
    /// value means no displacement limit.
    /// </summary>
    static double default_max_deform = -1;
    #endregion

    protected override void RegisterInputParams
    (GH_Component.GH_InputParamManager pManager)
    {
      // Only used here to append unit labels to parameter names and descriptions.
      UnitsConversionFactory cv = UnitsConversionFactories.Conv();

      pManager.AddParameter(new Param_Model(),
      "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);

      pManager.AddIntegerParameter("Iterations", "Iter",
        "Maximum number of iterations to be used for the ultimate limit state (ULS) "
        + "cross section optimization. "
        + "Cross section optimization as implemented here is an iterative process. If stopped "
        + "prematurely results do not converge and may be incorrect.",
      GH_ParamAccess.item, default_max_iter);
      // Params.Input[n] refers to the parameter just added, so each index must match its
      // registration position; CroSecs (input 4) is left required.
      Params.Input[1].Optional = true;

      pManager.AddIntegerParameter("Number of sample points", "nSamples",
        "Number of sample points where cross section forces and resistance are "
        + "compared for cross section design.",
        GH_ParamAccess.item, default_n_samples);
      Params.Input[2].Optional = true;

      pManager.AddGenericParameter("Elem Identifiers", "ElemIds",
        "List of identifiers of elements that take part in cross section design. By default the whole structure is included.",
      GH_ParamAccess.list);
      Params.Input[3].Optional = true;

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

      pManager.AddBooleanParameter("Elastic design of cross sections", "elast?",
      "True: elastic cross section design; false: plastic cross section design. Default: true.",
      GH_ParamAccess.item, default_elast_design);
      Params.Input[5].Optional = true;

      pManager.AddTextParameter("Group Identifiers", "GroupIds",
      "list of identifiers of elements that shall have uniform cross section.",
      GH_ParamAccess.list, default_elemId);
      Params.Input[6].Optional = true;

      // The value arrives in the display length unit and is converted to the base unit in
      // SolveInstance.
      pManager.AddNumberParameter("Maximum displacement" + cv.m().unitB, "MaxDisp",
      "Maximum admissible displacement " + cv.m().unitB + " for all load cases. " +
      "If negative no limit exists.",
      GH_ParamAccess.item, default_max_deform);
      Params.Input[7].Optional = true;

      pManager.AddIntegerParameter("Displacement Iterations", "DispIter",
        "Maximum number of iterations to be used for the cross section optimization "
        + "with respect to the maximum admissible displacement (SLS). "
        + "Cross section optimization as implemented here is an iterative process. If stopped "
        + "prematurely results do not converge and may be incorrect.",
      GH_ParamAccess.item, default_max_iter);
      Params.Input[8].Optional = true;
    }


    protected override void RegisterOutputParams(
    GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory cv = UnitsConversionFactories.Conv();

      pManager.RegisterParam(new Param_Model(),
      "model with optimized cross sections", "Model", "Model with optimized cross sections");

      pManager.Register_StringParam
      ("Info", "Info", "Information regarding the cross section design process");

      pManager.Register_DoubleParam
      ("Mass" + cv.kg().unitB, "Mass", "Mass of structure in " + cv.kg().unitB);

      pManager.Register_DoubleParam
      ("maximum displacement" + cv.m().unitB,
       "Disp",
       "Maximum displacement " + cv.m().unitB + " of each load-case of the model at "
       + "end-points and mid-points of elements");

      pManager.Register_DoubleParam
      ("elastic energy" + cv.kNm().unitB,
       "Energy",
       "Internal elastic energy " + cv.kNm().unitB + " of each load-cases of the model");
    }


    protected override void SolveInstance(IGH_DataAccess DA)
    {
      #region input
      /// input model
      GH_Model ghmodel = null;
      // Without a model the method returns before any output is set.
      if (!DA.GetData(0, ref ghmodel)) return;
      var model = ghmodel.Value;
      // An invalid license ends the solve silently, with no runtime message added here.
      var lic = Component_License.license_is_valid(this, model);
      if (!lic) return;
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
      // CroSecs is required, so an empty or missing list ends the solve here.
      if (!DA.GetDataList(4, ghcslst)) return;

      /// input rest
      GH_Boolean ghb_elast_design = new GH_Boolean(default_elast_design);
      // When an optional input has no data, GetData leaves the preset default in place.
      DA.GetData(5, ref ghb_elast_design);

      GH_Integer gh_max_iter = new GH_Integer(default_max_iter);
      DA.GetData(1, ref gh_max_iter);
      GH_Integer gh_max_disp_iter = new GH_Integer(default_max_iter);
      DA.GetData(8, ref gh_max_disp_iter);

      UnitsConversionFactory cv = UnitsConversionFactories.Conv();
      double max_deform = default_max_deform;
      // Conversion only happens for a supplied value, so the default -1 reaches the solver
      // unscaled.
      if (DA.GetData(7, ref max_deform)) max_deform = cv.m().toBase(max_deform);

      GH_Integer gh_n_samples = new GH_Integer(default_n_samples);
      DA.GetData(2, ref gh_n_samples);

      List<string> elsetNamesLst = new List<string>();
      { // 'elsetNamesList' & empty given elemId
        List<IGH_Goo> li = new List<IGH_Goo>();
        DA.GetDataList(3, li);
        // A non-empty err from readStrings aborts the whole solve with an error message.
        Utils.readStrings(li, out elsetNamesLst, out err);
        if (err != "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, err);
          return;
        }
        // An empty identifier list is replaced by one default entry, so the solver never gets an
        // empty name list.
        if (elsetNamesLst.Count == 0)
          elsetNamesLst.Add(default_elemId);
      }

      List<string> elemIdList = new List<string>();
      { // 'elemsToKeep'
        List<GH_String> li = new List<GH_String>();
        DA.GetDataList(3, li);
        // The list passed as elemIdList comes from input 6 (GroupIds).
        List<IGH_Goo> li2 = new List<IGH_Goo>();
        DA.GetDataList(6, li2);
        Utils.readStrings(li2, out elemIdList, out err);
        if (err != "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, err);
          return;
        }
      }
      #endregion

      // Converts the Grasshopper wrappers into the plain CroSec objects the solver expects.
      List<CroSec> cslst = Quadaria.Utilities.FromGH.Values(ghcslst);

      List<double> deformations, energies;
      double target_util = 1;

      try
      {
        // The solver returns the optimized model through its last out parameter, which replaces
        // the local model; the remaining outputs are then computed from that replacement.
        Component_OptiCroSec_Depr_3.solve(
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
          /* deform      */ out deformations,
          /* energy      */ out energies,
          /*   info      */ out err,
          /* new model  &*/ out model);
      }
      catch (Exception e)
      {
        // A solver exception becomes an error message, and no outputs are set.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }

      // Non-empty solver info is shown as a warning and is also output on Info.
      if (err != "")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, err);

      DA.SetData(0, new GH_Model(model));
      DA.SetData(1, err);
      // Mass, displacements and energies leave the solver in base units and are converted to
      // display units here.
      DA.SetData(2, cv.kg().toUnit(model.mass()));
      DA.SetDataList(3, cv.m().toUnit(deformations));
      DA.SetDataList(4, cv.kNm().toUnit(energies));
    }
  }
}
