/*
 * Wraps a cross-section optimization run as a Grasshopper component that is hidden from the
 * toolbar. SolveInstance reads nine positional inputs, checks the license and whether the model is
 * ready for a displacement calculation, then converts units and unwraps the Grasshopper values. It
 * hands everything to OptiCroSec_Depr_3.solve, which returns a new model, per-load-case
 * displacement and energy lists, and an info text. The five outputs are written by index, in the
 * order RegisterOutputParams declared them, with values converted from base units back to display
 * units.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms.Deprecated;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  public class Component_OptiCroSec_2_OBSOLETE : GH_Component
  {
    // default elem id
    static readonly string default_elemId = string.Empty;
    // default maximum number of iterations for ULS cross section design
    static readonly int default_max_iter = 5;
    // default cross section design method is elastic 
    static readonly bool default_elast_design = true;
    // default number of sampling points per beam used for cross section design 
    static readonly int default_n_samples = 3;
    // default arteficial limit for maximum structure displacement
    static readonly double default_max_deform = -1;

    /// <summary>
    /// Passes the display name, nickname, description, category and subcategory to GH_Component;
    /// the category strings come from shared helpers so all components group together.
    /// </summary>
    public Component_OptiCroSec_2_OBSOLETE()
      : base ("Optimize Cross Section (Quadaria3D)", "OptiCroSec",
        "Selects optimum cross sections for beams and shells in the model",
        CategoryName.name (),
        SubCategoryName.algorithms ()) {
    }

    /// <summary>
    /// Grasshopper identifies a component by this Guid when it reloads a saved definition, so
    /// changing it would break documents that already contain this component.
    /// </summary>
    public override Guid ComponentGuid =>
      new Guid ("{7BF385B1-9F61-4A04-BB2E-E25EFEFA1D72}");

    /// <summary>
    /// Hidden exposure keeps the component off the toolbar, but existing definitions that use it
    /// still load and run.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.OptimizeCrossSection;

    /// <summary>
    /// Input indices follow registration order (0 model through 8 displacement iterations), and
    /// SolveInstance reads them by those same numbers, so inserting or reordering a parameter
    /// shifts every index below it.
    /// </summary>
    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      // The conversion factory is used here only to append unit labels to names and descriptions.
      UnitsConversionFactory par = UnitsConversionFactory.Conv ();

      pManager.AddParameter (new Param_Model (), "Model", "Model", 
        "Model for which to calculate deflections", 
        GH_ParamAccess.item);

      pManager.AddIntegerParameter ("Iterations", "Iter",
        "Maximum number of iterations to be used for the ultimate limit state (ULS) cross section optimization." +
        " Cross section optimization as implemented here is an iterative process." +
        " If stopped prematurely results do not converge and may be incorrect.",
        GH_ParamAccess.item, default_max_iter);
      // Each Optional flag targets the parameter just added by its index, so it must be kept in
      // step with the registration order.
      Params.Input [1].Optional = true;

      pManager.AddIntegerParameter ("Number of sample points", "nSamples",
        "Number of sample points where cross section forces and resistance are compared for cross section design.",
        GH_ParamAccess.item, default_n_samples);
      Params.Input [2].Optional = true;

      pManager.AddTextParameter ("Elem Identifiers", "ElemIds",
        "List of identifiers of elements that take part in cross section design. By default the whole structure is included.",
        GH_ParamAccess.list, default_elemId);
      Params.Input [3].Optional = true;

      // This input is left required: SolveInstance stops when GetDataList for index 4 yields
      // nothing.
      pManager.AddParameter (new Param_CrossSection (),
        "Cross sections", "CroSecs",
        "List of cross sections for the optimization." +
        "\nMake sure that the more preferable (lighter) profiles come first in the list." +
        "\nSearch for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found. " +
        "The elements you want to optimize must have an initial cross section whose family attribute matches that of the cross sections " +
        "in the list you want to use for optimization.",
        GH_ParamAccess.list);

      pManager.AddBooleanParameter ("Elastic design of cross sections", "elastic",
        "True: elastic cross section design; false: plastic cross section design. Default: true.",
        GH_ParamAccess.item, default_elast_design);
      Params.Input [5].Optional = true;

      pManager.AddTextParameter ("Group Identifiers", "GroupIds", 
        "list of identifiers of elements that shall have uniform cross section.",
        GH_ParamAccess.list, default_elemId);
      Params.Input [6].Optional = true;

      // The default of -1 is in base units, and the input description treats any negative value as
      // "no limit".
      pManager.AddNumberParameter ("Maximum displacement" + par.m ().unitB, "MaxDisp",
        "Maximum admissible displacement " 
        + par.m ().unitB 
        + " for all load cases." 
        + " If negative no limit exists.",
        GH_ParamAccess.item, default_max_deform);
      Params.Input [7].Optional = true;

      pManager.AddIntegerParameter ("Displacement Iterations", "DispIter",
        "Maximum number of iterations to be used for the cross section optimization with respect to the maximum admissible displacement (SLS)." +
        " Cross section optimization as implemented here is an iterative process." +
        " If stopped prematurely results do not converge and may be incorrect.",
        GH_ParamAccess.item, default_max_iter);
      Params.Input [8].Optional = true;
    }

    /// <summary>
    /// Outputs are written by index in SolveInstance: 0 model, 1 info, 2 mass, 3 displacements, 4
    /// energies.
    /// </summary>
    protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
      UnitsConversionFactory par = UnitsConversionFactory.Conv ();

      pManager.RegisterParam (new Param_Model (),
        "model with optimized cross sections", "Model",
        "Model with optimized cross sections");

      pManager.Register_StringParam ("Info", "Info", 
        "Information regarding the cross section design process");

      pManager.Register_DoubleParam ("Mass" + par.kg ().unitB, "Mass",
        "Mass of structure in "
        + par.kg ().unitB);

      pManager.Register_DoubleParam ("maximum displacement" + par.m().unitB, 
        "Disp",
        "Maximum displacement " 
        + par.m().unitB 
        + " of each load-case of the model at end-points and mid-points of elements");

      pManager.Register_DoubleParam ("elastic energy" + par.kNm ().unitB,
        "Energy",
        "Internal elastic energy "
        + par.kNm ().unitB
        + " of each load-cases of the model");
    }

    protected override void SolveInstance (IGH_DataAccess DA) {
      // Posted before any input is read, so the error shows on every solve, including runs that
      // return early below.
      AddRuntimeMessage (GH_RuntimeMessageLevel.Error,
        "For this component a newer version is available. " +
        "Please use that. Outdated Quadaria-components may show strange behavior.");

      GH_Model ghmodel = null;
      if (!DA.GetData (0, ref ghmodel)) 
        return;
      Model model = ghmodel.Value;

      // An invalid license aborts before any input other than the model is read; errMsg carries
      // the reason.
      if (!License.license_is_valid (model, out string errMsg)) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, errMsg);
        return;
      }

      // A model that fails this check gets a warning with the model's own explanation, and all
      // outputs stay empty.
      if (!model.fitForDisplacementCalculation ()) {
        AddRuntimeMessage (
          GH_RuntimeMessageLevel.Warning,
          ghmodel.Value.fitForDisplacementsCalculationMsg ());
        return;
      }

      var ghcss = new List<GH_CrossSection> ();
      if (!DA.GetDataList<GH_CrossSection> (4, ghcss))
        return;

      // Each holder starts at its default, and GetData overwrites it only when the input supplies
      // a value.
      GH_Boolean use_elast_design = new GH_Boolean (default_elast_design);
      DA.GetData (5, ref use_elast_design);

      GH_Integer maxIter = new GH_Integer (default_max_iter);
      DA.GetData (1, ref maxIter);

      GH_Integer maxIterSls = new GH_Integer (default_max_iter);
      DA.GetData (8, ref maxIterSls);

      UnitsConversionFactory par = UnitsConversionFactory.Conv ();
      // Only a value the user supplied is converted to base units; the default -1 is passed on
      // unconverted, which keeps its negative sign.
      double max_deform = default_max_deform;
      if ( DA.GetData (7, ref max_deform) ) 
        max_deform = par.m ().toBase (max_deform);

      GH_Integer num_sample_points = new GH_Integer (default_n_samples);
      DA.GetData (2, ref num_sample_points);

      var ghGroupIds = new List<GH_String> ();
      DA.GetDataList (3, ghGroupIds);

      var ghElemIds = new List<GH_String> ();
      DA.GetDataList (6, ghElemIds);

      List<string> groupIds = FromGH.Values (ghGroupIds);
      List<string> elemIds = FromGH.Values (ghElemIds);
      // The order of this list matters, because the input description says the search takes the
      // first sufficient cross section.
      List<CroSec> sCs = FromGH.Values (ghcss);

      string info;
      List<double> defs;
      List<double> compl;

      // kappa is fixed at 1.0 here and is not exposed as an input.
      double kappa = 1.0;

      try {
        // The last out argument replaces the local model, so the mass and model outputs below come
        // from the optimized result rather than from the input.
        OptiCroSec_Depr_3.solve (
          model,
          num_sample_points.Value,
          use_elast_design.Value,
          maxIter.Value,
          maxIterSls.Value,
          max_deform,
          kappa,
          groupIds,
          elemIds,
          sCs,
          false,
          out defs,
          out compl,
          out info,
          out model);
      }
      catch (Exception optEx) {
        // Any exception from the solver becomes an error message and returns before any output is
        // set.
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, optEx.Message);
        return;
      }

      // A non-empty info is both shown as a warning and sent to the Info output.
      if (info != string.Empty)
        AddRuntimeMessage (GH_RuntimeMessageLevel.Warning, info);

      DA.SetData (0, new GH_Model (model));
      DA.SetData (1, info);
      // model.mass() is in base units and is converted to kilograms for display; the displacement
      // and energy lists are likewise converted element by element to metres and kNm.
      DA.SetData (2, par.kg ().toUnit (model.mass ()));
      DA.SetDataList (3, par.m ().toUnit (defs));
      DA.SetDataList (4, par.kNm ().toUnit (compl));
    }
  }
}
