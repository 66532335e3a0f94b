/*
 * Grasshopper component that takes an analyzed model, clones it, computes per-load-case element
 * utilization through a deprecated solver and returns the cloned model together with the values as
 * a data tree. Sample count and elastic or plastic design are optional inputs that fall back to
 * static defaults. Every run posts a warning pointing to a newer component. Solver exceptions
 * become an error message, and the component returns before either output is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Loads;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_ElementUtilization_GUI_0_OBSOLETE : GH_Component
  {
    public override Guid ComponentGuid
    {
      get { return new Guid("{BF465227-4A8D-46B6-9D3A-8EEA2B140786}"); }
    }

    /// <summary>
    /// Hidden exposure keeps the component out of the toolbar; definitions that already contain it
    /// still reach it through the GUID above.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    public Component_ElementUtilization_GUI_0_OBSOLETE()
      : base("Utilization of Elements (Quadaria3D)",
             "Utilization",
             "Returns the utilization of beams for each load case according to " +
             "Eurocode 3. For shells the ratio between Van Mises Stress and yield " +
             "stress is returned and buckling is not considered. 1 means 100%",
             CategoryName.name(),
             SubCategoryName.results())
    {
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.Utilisation;
      }
    }

    /// <summary>
    /// Shared by input registration and SolveInstance, so an unconnected optional input yields the
    /// same value the parameter advertises.
    /// </summary>
    private static bool default_elast_design = true;
    private static int default_n_samples = 3;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        parameter: new Param_Model(),
        name: "Analyzed model",
        nickname: "Model",
        description: "Model with calculated displacements",
        access: GH_ParamAccess.item);

      pManager.AddIntegerParameter(
       "Number of sample points", "nSamples",
       "Number of sample points where cross section forces and " +
       "resistance are compared for cross section design.",
       GH_ParamAccess.item, default_n_samples);
      // Input[1] is the integer parameter just added; marking it optional lets the component run
      // with only a model connected.
      Params.Input[1].Optional = true;

      pManager.AddBooleanParameter
        ("Elastic design", "Elast",
        "true: elastic cross section design utilization; " +
        "false: plastic cross section design utilization for beams. " +
        "Default: true.", GH_ParamAccess.item, default_elast_design);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        parameter: new Param_Model(),
        name: "Analyzed model",
        nickname: "Model",
        description: "Model with calculated displacements");

      pManager.Register_DoubleParam(
        "Utilization", "Util",
        "Utilization [] of all elements of all load-cases. Path structure: loadcases/elements");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
        "For this component a newer version is available. Please use " +
        "that. Outdated Quadaria-components may show strange behavior.");

      GH_Model goo_mod = null;
      DA.GetData(0, ref goo_mod);
      // Without a model nothing is computed and both outputs stay empty for this iteration.
      if (goo_mod == null)
        return;

      // Pre-filled with the default, which is what remains when input 1 supplies nothing; the same
      // pattern is used for input 2 below.
      GH_Integer gh_nSamples = new GH_Integer(default_n_samples);
      DA.GetData(1, ref gh_nSamples);

      GH_Boolean gh_elastic = new GH_Boolean(default_elast_design);
      DA.GetData(2, ref gh_elastic);

      // we clone the model because upper level optimization solvers might
      // be running multiple threads. in such cases the model needs to be copied:
      Model mdl = goo_mod.Value.Clone();
      // fe2model is called on the clone before solving, so the solver works on the converted state
      // of the copy.
      mdl.fe2model();

      List<List<List<double>>> util;
      try
      {
        Quadaria.Results.Deprecated.Component_Utilization_depr.solve(
          mdl, gh_nSamples.Value,
          gh_elastic.Value, out util);
      }
      catch (Exception ex)
      {
        // The iteration number tells which model of a multi-item input failed; returning here
        // leaves both outputs unset.
        string msg = "Model of iteration #" + DA.Iteration.ToString() + ": " + ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      // util is indexed as load case, element, then values; each load case and element pair
      // becomes its own branch under the target path of input 0. For example, target path {0},
      // load case 1 and element 3 give branch {0;1;3} holding all values of util[1][3].
      DataTree<double> gutil = new DataTree<double>();
      GH_Path gutilpath = DA.ParameterTargetPath(0);
      for (int ilc = 0; ilc < util.Count; ilc++)
      {
        GH_Path ilcpath = gutilpath.AppendElement(ilc);
        for (int i = 0; i < util[ilc].Count; i++)
        {
          GH_Path ipath = ilcpath.AppendElement(i);
          foreach (double val in util[ilc][i])
          {
            gutil.Add(val, ipath);
          }
        }
      }
      // Output 0 carries the clone, so downstream components see the model state produced by
      // fe2model and the solver.
      DA.SetData(0, new GH_Model(mdl));
      DA.SetDataTree(1, gutil);
    }
  }
}
