using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

using Quadaria.Models;
using Quadaria.Algorithms;
using Quadaria.Utilities;
using Quadaria.Supports;

namespace Quadaria.Algorithms.GUI
{
  /// <summary>
  /// Grasshopper front end for the buckling solver. It reads the inputs, runs the solver on a copy
  /// of the model and outputs that copy with the load factors.
  /// </summary>
  public class Component_Buckling_GUI : GH_Component
  {
    /// <summary>
    /// Each implementation of GH_Component must provide a public 
    /// constructor without any arguments.
    /// Category represents the Tab in which the component will appear, 
    /// Subcategory the panel. If you use non-existing tab or panel names, 
    /// new tabs/panels will automatically be created.
    /// </summary>
    static int default_from_ind = 1;
    static int default_NShapes = 1;
    static int default_MaxIter = 300;
    static double default_Eps = 1E-7;

    public Component_Buckling_GUI()
      : base("Buckling Modes (quadaria)", // component name
              "BModes",                 // short nick name for help
              "Calculates the buckling modes of the given model under a " +
              "specified load case and the buckling load factors. " +
              "Returns positive buckling load factors only.",
              "Quadaria",
              "Algorithms")
    {
      // Hides the preview by default.
      this.Hidden = true;
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Param_Model(), // parameter type
        "Model",                // name
        "Model",                // nick name
        "Model for which to calculate buckling-modes",
        GH_ParamAccess.item     // item or list
      );
      pManager.AddIntegerParameter(
        "From index",
        "FromInd",
        "Index of first buckling-mode to be calculated. Numbering starts from one. The first one governs the problem.",
        GH_ParamAccess.item,
        default_from_ind        //default-value
      );
      // Input indices 1 to 4 follow the order in which the parameters are registered, so
      // reordering the calls would mark the wrong inputs as optional.
      base.Params.Input[1].Optional = true;

      pManager.AddIntegerParameter(
        "Number of modes",
        "NModes",
        "Number of modes to be calculated.",
        GH_ParamAccess.item,
        default_NShapes        //default-value
        );
      base.Params.Input[2].Optional = true;

      pManager.AddIntegerParameter(
        "Maximum number of iterations",
        "MaxIter",
        "Maximum number of Mises vector iterations for determining the eigenvalues.",
        GH_ParamAccess.item,
        default_MaxIter        //default-value
        );
      base.Params.Input[3].Optional = true;

      pManager.AddNumberParameter(
        "Epsilon",
        "Eps",
        "Convergence criteria for calculating the eigenvalues.",
        GH_ParamAccess.item,
        default_Eps        //default-value
        );
      base.Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        (IGH_Param)new Quadaria.Models.Param_Model(),
        "Model with buckling-modes as load-case results",
        "Model",
        "Model with buckling-modes stored as load-cases."
      );
      pManager.Register_DoubleParam(
        "Buckling-load-factors",
        "BLFacs",
        "Buckling load factors for the selected load-case."
      );
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // load input 
      GH_Model ghmodel = null;
      // Without a model the component returns before producing any output.
      if (!DA.GetData<GH_Model>(0, ref ghmodel)) { return; }
      Model model = ghmodel.Value;
      if (!Quadaria.Licenses.Component_License.license_is_valid(this, model)) { return; }

      if (!model.fitForCalculation())
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, model.fitForCalculationMsg());
        return;
      }

      // Defaults are set in advance because GetData leaves the value unchanged when an optional
      // input is empty.
      GH_Integer ghfrom_ind = new GH_Integer(default_from_ind);
      DA.GetData<GH_Integer>(1, ref ghfrom_ind);

      GH_Integer ghNShapes = new GH_Integer(default_NShapes);
      DA.GetData<GH_Integer>(2, ref ghNShapes);

      GH_Integer ghMaxIter = new GH_Integer(default_MaxIter);
      DA.GetData<GH_Integer>(3, ref ghMaxIter);

      GH_Number gheps = new GH_Number(default_Eps);
      DA.GetData<GH_Number>(4, ref gheps);

      // do the real calculation
      Int32 sign = 1;
      string msg = "";
      List<double> load_factors;
      try
      {
        // The model reference is replaced by the solved copy. The input model is not changed.
        Component_Buckling.solve
        (
          model,
          ghfrom_ind.Value,
          ghNShapes.Value,
          ghMaxIter.Value,
          gheps.Value,
          sign,
          out load_factors,
          out model,
          out msg
        );
      }
      catch (Exception e)
      {
        // Solver exceptions, including an invalid start index, are shown on the component rather
        // than thrown.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }

      if (msg != "")
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
      }

      // prepare data for return
      List<GH_Number> ghload_factors = new List<GH_Number>();
      foreach (double lf in load_factors)
      {
        double d = (double)lf;
        ghload_factors.Add(new GH_Number(d));
      }

      // set output
      DA.SetData(0, new GH_Model(model));
      DA.SetDataList(1, ghload_factors);
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        // You can add image files to your project resources and access them like this:
        return Quadaria.Properties.Resources.BucklingModes;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // Saved definitions find this component by its GUID.
      get { return new Guid("{A3FA4D7D-9ABE-4AA0-AC8C-3E51A8BF58E7}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.secondary; }
    }
  }
}
