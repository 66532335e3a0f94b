/*
 * Wraps a cross-section optimization run as a hidden Grasshopper component with nine positional
 * inputs and five outputs. SolveInstance checks the license and whether the model is ready for a
 * displacement calculation, then gathers scalar inputs with defaults.
 * ComponentUtilities.GetElementIds turns the element-id and group-id inputs into string lists and
 * aborts when it reports an error. OptiCroSec_Depr_3.solve produces a new model, displacement and
 * energy lists per load case, and a message string, which fill the outputs after conversion to
 * display units.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
  /// <summary>
  /// The default fields below are static but not readonly, so they are shared by every instance of
  /// this component.
  /// </summary>
  public class Component_OptiCroSec_3_OBSOLETE : GH_Component
  {
    // default elem id
    static string default_elemId = string.Empty;
    // default maximum number of iterations for ULS cross section design
    static int default_max_iter = 5;
    // default cross section design method is elastic 
    static bool default_elast_design = true;
    // default number of sampling points per beam used for cross section design 
    static int default_n_samples = 3;
    // default arteficial limit for maximum structure displacement
    static double default_max_deform = -1;

    /// <summary>
    /// Same display name and nickname as the other deprecated optimizer, so Grasshopper tells the
    /// two apart only by ComponentGuid.
    /// </summary>
    public Component_OptiCroSec_3_OBSOLETE () 
      : base ("Optimize Cross Section (Quadaria3D)", "OptiCroSec",
        "Selects optimum cross sections for beams and shells in the model",
        CategoryName.name (),
        SubCategoryName.algorithms ()) {
    }

    /// <summary>
    /// This Guid is what saved definitions refer to; changing it would stop existing documents from
    /// resolving the component.
    /// </summary>
    public override Guid ComponentGuid =>
      new Guid ("{36976161-C047-4D9E-B2A9-8D4639225C06}");

    /// <summary>
    /// Hidden exposure removes the component from the toolbar while keeping it loadable in existing
    /// definitions.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon => Properties.Resources.OptimizeCrossSection;

    /// <summary>
    /// Registration order fixes the input indices used in SolveInstance (0 model, 1 iterations, 2
    /// samples, 3 element ids, 4 cross sections, 5 elastic flag, 6 group ids, 7 max displacement, 8
    /// displacement iterations).
    /// </summary>
    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      UnitsConversionFactory par = UnitsConversionFactory.Conv ();

      pManager.AddParameter (new Param_Model (), "Model", "Model", 
        "Model for which to calculate deflections", 
        GH_ParamAccess.item);

      pManager.AddIntegerParameter ("Iterations", "Iter",
        "Maximum number of iterations to be used for the ultimate limit state (ULS) cross section optimization." +
        " Cross section optimization as implemented here is an iterative process." +
        " If stopped prematurely results do not converge and may be incorrect.",
        GH_ParamAccess.item, default_max_iter);
      Params.Input [1].Optional = true;

      pManager.AddIntegerParameter ("Number of sample points", "nSamples",
        "Number of sample points where cross section forces and resistance are compared for cross section design.",
        GH_ParamAccess.item, default_n_samples);
      Params.Input [2].Optional = true;

      // A generic parameter accepts goo of any type; ComponentUtilities.GetElementIds decides
      // which entries become ids and reports the rest through its error string.
      pManager.AddGenericParameter ("Elem Identifiers", "ElemIds",
        "List of identifiers of elements that take part in cross section design. By default the whole structure is included.",
        GH_ParamAccess.list);
      Params.Input [3].Optional = true;

      // This input is not marked optional, and SolveInstance returns when it yields no cross
      // sections.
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

      // A negative default, described as "no limit", is used when nothing is connected.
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
    /// Output indices 0 to 4 match the SetData calls at the end of SolveInstance.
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
      // Added unconditionally at the start, so the error appears even when the solve later
      // succeeds or exits early.
      AddRuntimeMessage (GH_RuntimeMessageLevel.Error,
        "For this component a newer version is available. " +
        "Please use that. Outdated Quadaria-components may show strange behavior.");

      GH_Model ghmodel = null;
      if (!DA.GetData (0, ref ghmodel))
        return;
      Model model = ghmodel.Value;

      // License failure stops the solve with the checker's message before the remaining inputs are
      // read.
      if (!License.license_is_valid (model, out string errMsg)) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, errMsg);
        return;
      }

      // The warning text comes from the model itself, and the method returns without setting any
      // output.
      if (!model.fitForDisplacementCalculation ()) {
        AddRuntimeMessage (
          GH_RuntimeMessageLevel.Warning,
          ghmodel.Value.fitForDisplacementsCalculationMsg ());
        return;
      }

      var ghcss = new List<GH_CrossSection> ();
      if (!DA.GetDataList<GH_CrossSection> (4, ghcss))
        return;

      GH_Boolean use_elast_design = new GH_Boolean (default_elast_design);
      DA.GetData (5, ref use_elast_design);

      GH_Integer maxIter = new GH_Integer (default_max_iter);
      DA.GetData (1, ref maxIter);

      GH_Integer maxIterSls = new GH_Integer (default_max_iter);
      DA.GetData (8, ref maxIterSls);

      UnitsConversionFactory par = UnitsConversionFactory.Conv ();
      // Conversion to base units happens only for a supplied value, so the default -1 reaches the
      // solver as is.
      double max_deform = default_max_deform;
      if ( DA.GetData (7, ref max_deform) ) 
        max_deform = par.m ().toBase (max_deform);

      GH_Integer num_sample_points = new GH_Integer (default_n_samples);
      DA.GetData (2, ref num_sample_points);

      var ids = new List<IGH_Goo> ();
      DA.GetDataList (3, ids);

      List<string> elemIds;
      string err;
      // Any non-empty err aborts with an error message; on success err holds string.Empty, which
      // the later checks compare against.
      ComponentUtilities.GetElementIds (ids, out elemIds, out err);
      if (err != string.Empty) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, err);
        return;
      }
      // When no ids were supplied, a single default entry is added so the solver never receives an
      // empty element list.
      if (elemIds.Count == 0)
        elemIds.Add (default_elemId);

      var ghGroupIds = new List<GH_String> ();
      DA.GetDataList (3, ghGroupIds);

      var gids = new List<IGH_Goo> ();
      DA.GetDataList (6, gids);
      List<string> groupIds;
      // Group ids go through the same conversion, but there is no fallback entry, so this list may
      // be empty.
      ComponentUtilities.GetElementIds (gids, out groupIds, out err);
      if (err != string.Empty) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, err);
        return;
      }

      List<CroSec> sCs = FromGH.Values (ghcss);

      List<double> defs;
      List<double> compl;

      // kappa is passed as a fixed 1.0 and cannot be set from an input.
      double kappa = 1.0;

      try {
        // err is reused as the solver's message output, and the returned model replaces the input
        // model for all later outputs.
        OptiCroSec_Depr_3.solve (
          model,
          num_sample_points.Value,
          use_elast_design.Value,
          maxIter.Value,
          maxIterSls.Value,
          max_deform,
          kappa,
          elemIds,
          groupIds,
          sCs,
          false,
          out defs,
          out compl,
          out err,
          out model);
      }
      catch (Exception optEx) {
        // Solver exceptions surface as an error message, and no outputs are written.
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, optEx.Message);
        return;
      }

      // The solver's message is shown as a warning and is also returned through the Info output.
      if (err != string.Empty)
        AddRuntimeMessage (GH_RuntimeMessageLevel.Warning, err);

      DA.SetData (0, new GH_Model (model));
      DA.SetData (1, err);
      // Mass comes from the optimized model and is converted from base units to kilograms;
      // displacements and energies are converted to metres and kNm.
      DA.SetData (2, par.kg ().toUnit (model.mass ()));
      DA.SetDataList (3, par.m ().toUnit (defs));
      DA.SetDataList (4, par.kNm ().toUnit (compl));
    }
  }
}
