/*
 * Grasshopper component, hidden from the toolbar, that reads a model and optimization settings and
 * hands them to Component_OptiCroSec_Depr_3.solve to choose cross sections. SolveInstance first
 * checks that a model is present, that the license check passes and that the model is fit for
 * calculation. It then reads optional inputs with defaults and converts the displacement limit to
 * base units. After the solver runs, its model, message, mass, maximum displacements and strain
 * energies go to the outputs in display units. Inputs and outputs are addressed by index, so their
 * registration order must match the indices used in SolveInstance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;

using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Licenses;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms.Deprecated
{
  /// <summary>
  /// This component selects optimum cross sections for beams and shells in the model
  /// </summary>
  public class Component_OptiCroSec_GUI_3_OBSOLETE : GH_Component
  {
    public Component_OptiCroSec_GUI_3_OBSOLETE()
      : base("Optimize Cross Section (quadaria)", "OptiCroSec",
          "Selects optimum cross sections for beams and shells in the model",
          "Quadaria", "Algorithms")
    {
    }

    /// <summary>
    /// Inputs get indices 0 to 9 in the order they are added here; SolveInstance reads them by
    /// those indices.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();

      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);
      pManager.AddIntegerParameter("Iterations", "Iter",
        "Maximum number of iterations to be used for the ultimate limit state (ULS) cross section optimization. " +
        "Cross section optimization as implemented here is an iterative process. If stopped prematurely results do not converge and may be incorrect.",
        GH_ParamAccess.item, default_max_iter);
      // pManager[1] is the parameter added just before; all inputs except 0 and 4 are marked
      // optional.
      pManager[1].Optional = true;

      pManager.AddIntegerParameter("Number of sample points", "nSamples",
        "Number of sample points where cross section forces and resistance are compared for cross section design.",
        GH_ParamAccess.item, default_n_samples);
      pManager[2].Optional = true;

      pManager.AddGenericParameter("Elem Identifiers", "ElemIds", "List of identifiers of elements that take part in cross section design. By default the whole structure is included.", GH_ParamAccess.list);
      pManager[3].Optional = true;

      // Index 4 is not marked optional; SolveInstance stops when it cannot read this list.
      pManager.AddParameter(new Param_CrossSection(), "Cross sections", "CroSecs",
        "List of cross sections for the optimization.\nMake sure that the more preferable (lighter) profiles come first in the list.\n" +
        "Search for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found." +
        "The elements you want to optimize must have an initial cross section whose family attribute matches that of the cross sections in the list you want to use for optimization.",
        GH_ParamAccess.list);

      pManager.AddNumberParameter("Target utilization", "TargUtil",
        "Target value of the element utilization. '1.0' means full utilization.",
        GH_ParamAccess.item, default_target_util);
      pManager[5].Optional = true;

      pManager.AddBooleanParameter("Elastic design of cross sections", "elast?",
        "True: elastic cross section design; false: plastic cross section design. Default: true.",
        GH_ParamAccess.item, default_elast_design);
      pManager[6].Optional = true;

      pManager.AddTextParameter("Group Identifiers", "GroupIds",
        "list of identifiers of elements that shall have uniform cross section.",
        GH_ParamAccess.list, default_elemId);
      pManager[7].Optional = true;

      // The unit label comes from the conversion factory. The default of -1 is stored in display
      // units, but SolveInstance converts only a value the user supplies.
      pManager.AddNumberParameter("Maximum displacement" + conv.m().unitB, "MaxDisp",
        "Maximum admissible displacement " + conv.m().unitB +
        " for all load cases. If negative no limit exists.",
        GH_ParamAccess.item, default_max_deform);
      pManager[8].Optional = true;

      pManager.AddIntegerParameter("Displacement Iterations", "DispIter",
        "Maximum number of iterations to be used for the cross section optimization " +
        "with respect to the maximum admissible displacement (SLS). " +
        "Cross section optimization as implemented here is an iterative process. " +
        "If stopped prematurely results do not converge and may be incorrect.",
        GH_ParamAccess.item, default_max_iter);
      pManager[9].Optional = true;
    }

    /// <summary>
    /// Outputs get indices 0 to 4 in registration order, matching the SetData calls at the end of
    /// SolveInstance.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();

      pManager.RegisterParam(new Param_Model(), "model with optimized cross sections", "Model", "Model with optimized cross sections");

      pManager.Register_StringParam("Info", "Info", "Information regarding the cross section design process");

      pManager.Register_DoubleParam("Mass" + conv.kg().unitB, "Mass", "Mass of structure in " + conv.kg().unitB);

      pManager.Register_DoubleParam("maximum displacement" + conv.m().unitB, "Disp",
        "Maximum displacement " + conv.m().unitB + " of each load-case of the model at end-points and mid-points of elements");

      pManager.Register_DoubleParam("elastic energy" + conv.kNm().unitB, "Energy",
        "Internal elastic energy " + conv.kNm().unitB + " of each load-cases of the model");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // DATA ACCESS -------------------------------------

      GH_Model gh_model = null;
      // Without a model the component returns and sets no outputs.
      if (!DA.GetData<GH_Model>(0, ref gh_model)) return; // mandatory

      Model model = gh_model.Value as Model;

      // The license is checked before the model is inspected or any other input is read.
      if (!Component_License.license_is_valid(this, model)) return;

      if (!model.fitForCalculation())
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, gh_model.Value.fitForCalculationMsg());
        return;
      }

      List<GH_CrossSection> croSecs = new List<GH_CrossSection>();
      if (!DA.GetDataList(4, croSecs)) return;

      // Each optional input keeps its default when GetData finds no data.
      double target_util = default_target_util;
      DA.GetData(5, ref target_util);

      GH_Boolean elast_design_ = new GH_Boolean(default_elast_design);
      DA.GetData(6, ref elast_design_);

      GH_Integer max_iter_ = new GH_Integer(default_max_iter);
      DA.GetData(1, ref max_iter_);

      GH_Integer disp_iter_ = new GH_Integer(default_max_iter);
      DA.GetData(9, ref disp_iter_);

      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      double maxDefl = default_max_deform;
      // Only a supplied value is converted to base units, so the default -1 reaches the solver
      // unchanged.
      if (DA.GetData(8, ref maxDefl))
        maxDefl = conv.m().toBase(maxDefl);

      GH_Integer n_samples_ = new GH_Integer(default_n_samples);
      DA.GetData(2, ref n_samples_);

      List<string> elemIds = new List<string>();
      string inval_inp = "";
      List<IGH_Goo> data = new List<IGH_Goo>();
      DA.GetDataList(3, data);
      // readStrings splits the raw items into strings and a message about items it could not read.
      // A non-empty message aborts with an error.
      Utils.readStrings(data, out elemIds, out inval_inp);
      if (inval_inp != "")
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, inval_inp);
        return;
      }
      // An empty id list is replaced by a single default_elemId entry.
      if (elemIds.Count == 0)
        elemIds.Add(default_elemId);

      List<GH_String> elemIds_ = new List<GH_String>();
      DA.GetDataList(3, elemIds_);

      List<string> groupIds = new List<string>();
      List<IGH_Goo> data2 = new List<IGH_Goo>();
      DA.GetDataList(7, data2);
      // Group ids are read the same way, but an empty list is passed on as it is.
      Utils.readStrings(data2, out groupIds, out inval_inp);
      if (inval_inp != "")
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, inval_inp);
        return;
      }

      //==============================================================================

      var sectys = Quadaria.Utilities.FromGH.Values(croSecs);

      List<double> maxDisplacements;
      List<double> glTotStrainEnergy;

      string message;
      try
      {
        // The out parameter model replaces the local model, so every output below describes the
        // model returned by the solver.
        Component_OptiCroSec_Depr_3.solve(
          model,
          n_samples_.Value,
          elast_design_.Value,
          max_iter_.Value,
          disp_iter_.Value,
          maxDefl,
          target_util,
          elemIds,
          groupIds,
          sectys,
          false,
          out maxDisplacements,
          out glTotStrainEnergy,
          out message,
          out model
        );
      }
      catch (Exception e)
      {
        // The exception text is shown as an error and no outputs are set.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }
      // A non-empty solver message is both raised as a warning and written to output 1.
      if (message != "")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message);
      //======================================================

      // OUTPUT ---------------------------------
      DA.SetData(0, new GH_Model(model));

      DA.SetData(1, message);

      // model.mass() is converted from base units to the kg display unit.
      DA.SetData(2, conv.kg().toUnit(model.mass()));

      DA.SetDataList(3, conv.m().toUnit(maxDisplacements));

      DA.SetDataList(4, conv.kNm().toUnit(glTotStrainEnergy));

    }

    // defaults
    static string default_elemId = "";
    /// <summary>
    /// These static defaults serve both as registration defaults and as fallbacks in SolveInstance.
    /// default_max_iter feeds both the Iterations input and the Displacement Iterations input.
    /// </summary>
    static int default_max_iter = 5;
    static bool default_elast_design = true;
    static int default_n_samples = 3;
    static double default_max_deform = -1;
    static double default_target_util = 1;

    public override Guid ComponentGuid
    {
      // Grasshopper identifies the component type in saved documents by this GUID, so it must stay
      // constant.
      get { return new Guid("{D170624D-F927-4B98-AF89-96204A1B36A6}"); }
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Quadaria.Properties.Resources.QuadariaIcon_OptimizeCrossSection; }
    }
  }

}
