/*
 * Beam sub-component of the version-1 switcher component. It adds sample count, elastic or plastic
 * design, two partial safety factors and a details switch to the shared inputs, and six partial
 * utilization outputs plus a details text to the shared outputs. SolveInstance reads shared and
 * own inputs through one continuous index range, solves beam utilization on a cloned model, keeps
 * the governing item of each load case and writes the model, the total and the partial
 * utilizations. Problems go back to the parent through msg and level, except solver warnings,
 * which are posted directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.GHopper.Models;
using Quadaria.CrossSections;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class SubComponent_ElementUtilization_Beam_Deprecated_1 : SubComponent
  {
    public SubComponent_ElementUtilization_Beam_Deprecated_1(IGH_Component component) : base(component) { }

    public override String name() { return "Beams"; }

    public override String display_name() { return "Beams"; }

    /// <summary>
    /// Each value serves both as the registered parameter default and as the fallback in
    /// SolveInstance.
    /// </summary>
    private static double default_gammaM0 = 1.00;
    private static double default_gammaM1 = 1.00;
    private static int default_loadcase = -1;
    private static String default_elemId = string.Empty;
    private static bool default_elast_design = true;
    private static int default_n_samples = 3;
    private static bool default_with_details = false;

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // SolveInstance reads this unit's five inputs at indices 3 to 7, after the parent's model,
      // identifier and load-case inputs, and writes its outputs at indices 2 to 8.
      EvaluationUnit unit
        = new EvaluationUnit(
            name: name(),
            display_name: display_name(),
            description:
              "Returns the utilization of beams for each load case according " +
              "to Eurocode 3. " +
              "\'1\' means 100%"
            , icon: null
            ) { Icon = Properties.Resources.Utilisation };

      mngr.RegisterUnit(unit);

      unit.RegisterInputParam(
        param: new Param_Integer(),
        name: "Number of sample points",
        nickName: "nSamples",
        description: "Number of sample points where cross section forces and " +
        "resistance are compared for cross section design.",
        access: GH_ParamAccess.item,
        defaultValue: new GH_Integer(default_n_samples));

      // Inputs[0] is this unit's first input, nSamples, not the component's model input.
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(
        param: new Param_Boolean(),
        name: "Elastic design",
        nickName: "Elast",
        description:
          "true: elastic cross section design utilization; "+
          "false: plastic cross section design utilization for beams. " +
          "Default: true.",
        access: GH_ParamAccess.item,
        defaultValue: new GH_Boolean(default_elast_design));

      unit.Inputs[1].Parameter.Optional = true;

      unit.RegisterInputParam(
        param: new Param_Number(),
        name: "gammaM0",
        nickName: "gammaM0",
        description: "Material safety factor in case that buckling does not lead to failure.",
        access: GH_ParamAccess.item,
        defaultValue: new GH_Number(default_gammaM0));

      unit.Inputs[2].Parameter.Optional = true;

      unit.RegisterInputParam(
        param: new Param_Number(),
        name: "gammaM1",
        nickName: "gammaM1",
        description: "Material safety factor in case that buckling leads to failure.",
        access: GH_ParamAccess.item,
        defaultValue: new GH_Number(default_gammaM1));

      unit.Inputs[3].Parameter.Optional = true;

      unit.RegisterInputParam(
        param: new Param_Boolean(),
        name: "With details?",
        nickName: "Details?",
        description: "If true details regarding intermediate results are " +
        "output at \'Details\'.",
        access: GH_ParamAccess.item,
        defaultValue: new GH_Boolean(default_with_details));

      unit.Inputs[4].Parameter.Optional = true;

      // Outputs are registered in the order SolveInstance writes them: N, Vy, Vz, Mt, My, Mz, then
      // Details.
      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-N",
        name: "Util-N",
        description: "Contribution of axial force to the total utilization.");

      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-Vy",
        name: "Util-Vy",
        description: "Ratio between governing and ultimate shear force in Y-direction.");

      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-Vz",
        name: "Util-Vz",
        description: "Ratio between governing and ultimate shear force in Z-direction.");

      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-Mt",
        name: "Util-Mt",
        description: "Ratio between governing and ultimate torsional moment.");

      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-My",
        name: "Util-My",
        description: "Contribution of bending moment about to local Y-axis to the total utilization.");

      unit.RegisterOutputParam(
        new Param_Number(),
        nickName: "Util-Mz",
        name: "Util-Mz",
        description: "Contribution of bending moment about to local Z-axis to the total utilization.");

      unit.RegisterOutputParam(
        new Param_String(),
        name: "Details",
        nickName: "Details",
        description: "Intermediate values of the design calculations.");
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      // Starts as a warning with no text; an empty msg on return tells the parent there is nothing
      // to show.
      level = GH_RuntimeMessageLevel.Warning;
      msg = string.Empty;

      // --- INPUT --- //

      GH_Model model = null;
      DA.GetData(0, ref model);
      // Without a model the method returns with an empty msg, so nothing is reported and outputs
      // stay unset.
      if (model == null)
        return;
      
      List<string> elemIds;
      List<IGH_Goo> gooIds = new List<IGH_Goo>();
      DA.GetDataList(1, gooIds);
      // GetElementIds turns the generic items into identifier strings; any text it returns in msg
      // is treated as an error and stops before solving.
      ComponentUtilities.GetElementIds(gooIds, out elemIds, out msg);
      
      if (msg != String.Empty)
      {
        level = GH_RuntimeMessageLevel.Error;
        return;
      }
      // An empty selection is replaced by one default identifier, so the solver never receives an
      // empty list.
      if (elemIds.Count == 0)
      {
        elemIds.Add(default_elemId);
      }
      
      GH_Integer lc = new GH_Integer(default_loadcase);
      DA.GetData(2, ref lc);
      // The load-case index is passed to the solver as text, so the default -1 becomes "-1".
      int lc_ind = lc.Value;

      GH_Integer nSamples = new GH_Integer(default_n_samples);
      DA.GetData(3, ref nSamples);

      GH_Boolean elast_design = new GH_Boolean(default_elast_design);
      DA.GetData(4, ref elast_design);

      // The safety factors are read as plain doubles; unconnected inputs keep the defaults of 1.0.
      double gammaM0 = default_gammaM0;
      DA.GetData(5, ref gammaM0);

      double gammaM1 = default_gammaM1;
      DA.GetData(6, ref gammaM1);

      bool with_details = default_with_details; 
      DA.GetData(7, ref with_details); 

      // --- OUTPUT --- //

      // Cloned because upper-level analyses might be going on in parallel for
      // other tasks, which would then meddle with this one.
      Model mdl = model.Value.Clone();
      // fe2model is called on the clone before solving, so the solver works on the converted copy.
      mdl.fe2model();

      List<List<UtilizationResults_Item>> all_results = new List<List<UtilizationResults_Item>>();

      try
      {
        // Only all_results and msg are used; the other two out values are discarded.
        Utilization_Beam.solve(
          mdl, elemIds, lc_ind.ToString(), nSamples.Value, elast_design.Value, gammaM0, gammaM1, with_details,
          out all_results, out var _, out msg, out var _);

        // Solver warnings are posted here directly, because msg is overwritten by addItems below.
        if (msg != String.Empty)
        {
          level = GH_RuntimeMessageLevel.Warning;
          AddRuntimeMessage(level, "Model of iteration #" + DA.Iteration + ": " + msg);
        }
      }
      catch (Exception ex)
      {
        // An exception becomes an error message returned to the parent, and no outputs are set.
        msg = "Model of iteration #" + DA.Iteration.ToString() + ": " + ex.Message;
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Only the item with the largest util is kept for each load case. Aggregate keeps the later
      // item on ties, so utils 0.4, 0.9, 0.9 select the third item. Aggregate without a seed
      // throws on an empty load-case list.
      List<UtilizationResults_Item> maximum_utilization_per_lc = new List<UtilizationResults_Item>();
      foreach (List<UtilizationResults_Item> lc_list in all_results)
      {
        UtilizationResults_Item max_util_for_lc = lc_list.Aggregate((i1, i2) => i1.util > i2.util ? i1 : i2);
        maximum_utilization_per_lc.Add(max_util_for_lc);
      }

      UtilizationResults_Beam res = new UtilizationResults_Beam();
      // addItems fills the result lists written below and sets msg, which is what the parent
      // receives.
      res.addItems(
         items: maximum_utilization_per_lc,
         with_details: with_details,
         max_n_crosec_4: 0,
         n_crosec_4: out int _,
         msg: out msg);

      // Indices 0 and 1 are the parent's model and Util outputs; 2 to 8 are this unit's outputs in
      // registration order.
      DA.SetData(0, new GH_Model(mdl));
      DA.SetDataList(1, res.util);
      DA.SetDataList(2, res.util_N);
      DA.SetDataList(3, res.util_Vy);
      DA.SetDataList(4, res.util_Vz);
      DA.SetDataList(5, res.util_Mt);
      DA.SetDataList(6, res.util_My);
      DA.SetDataList(7, res.util_Mz);
      DA.SetDataList(8, res.details);
    }
  }
}
