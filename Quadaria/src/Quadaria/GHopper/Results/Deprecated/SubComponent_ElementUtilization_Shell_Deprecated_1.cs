/*
 * A sub-component that computes shell utilization for chosen elements and one load case, then
 * outputs the worst value of each face. SolveInstance reads the model, element ids and load-case
 * number, clones the model, prepares it with fe2model and calls Utilization_Shell.solve. A message
 * from solve becomes a warning and an exception becomes an error. The per-face maxima are arranged
 * with the returned ids under the target path of input 0 and returned together with the cloned
 * model.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Results.Deprecated
{
  // Code for Grasshopper v>=1.0
  public class SubComponent_ElementUtilization_Shell_Deprecated_1 : SubComponent
  {
    public SubComponent_ElementUtilization_Shell_Deprecated_1
      (IGH_Component component) : base(component)
    { }

    public override string name() => "Shells";
    public override string display_name() => "Shells";

    /// <summary>
    /// Only the unit is registered, with no inputs or outputs of its own.
    /// </summary>
    public override void registerEvaluationUnits( EvaluationUnitManager mngr)
    {
      EvaluationUnit eu = new EvaluationUnit(name(), display_name(), "Returns" +
        " for shells the ratio between Van Mises Stress and yield stress for" +
        " each face is returned. Buckling is not considered." +
        " '1' means 100%")
      {
        Icon = Properties.Resources.Utilisation
      };
      mngr.RegisterUnit(eu);
    }

    public override void
    SolveInstance
      ( IGH_DataAccess DA
      , out string msg
      , out GH_RuntimeMessageLevel level)
    {
      level = GH_RuntimeMessageLevel.Blank;
      msg = string.Empty;

      GH_Model ghmodel = null;
      // error check
      DA.GetData(0, ref ghmodel);
      if (ghmodel is null) return;
      
      List<string> elemIds = new List<string>();
      List<IGH_Goo> elemIdsGoo = new List<IGH_Goo>();
      DA.GetDataList(1, elemIdsGoo);
      // A non-empty msg from id parsing aborts with an Error and leaves the outputs unset.
      ComponentUtilities.GetElementIds(elemIdsGoo, out elemIds, out msg);
      if (msg != string.Empty) {
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // With no ids given, a single empty-string id is passed to solve.
      if (elemIds.Count == 0)
        elemIds.Add(default_elemId);

      // An unconnected plug keeps -1, which reaches solve as the string "-1".
      GH_Integer defLoadcase = new GH_Integer(default_loadcase);
      DA.GetData(2, ref defLoadcase);
      int subcase_id = defLoadcase.Value;

      // Create a copy of the model. Otherwise gh-param changes in model
      // will come true --> will violate recalculation of lateron deactivation
      // of sheeting elements unless a change gh inputs is evoked
      Model model = ghmodel.Value.Clone();
      model.fe2model();

      IEnumerable<int> ids;
      List<List<List<double>>> vals;
      List<List<List<int>>> tris;
      try {
        Utilization_Shell.solve (model, elemIds, subcase_id.ToString()
                                , out vals, out tris, out msg, out ids);
        if (msg != string.Empty)
          level = GH_RuntimeMessageLevel.Warning;
      } catch (Exception ex) {
        msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Show worst value of each face

      List<List<double>> dispVals = vals.Select (shellUtil =>
        shellUtil.Select(faceUtil => faceUtil.Max ()).ToList ()).ToList ();

      GH_Path basePath = DA.ParameterTargetPath(0);
      // The clone, not the input model, is returned.
      DA.SetData(0, new GH_Model(model));
      DA.SetDataTree(1, ToGH.DataTree(dispVals, ids, basePath));
    }

    static int default_loadcase = -1;
    static string default_elemId = string.Empty;
  }
}
