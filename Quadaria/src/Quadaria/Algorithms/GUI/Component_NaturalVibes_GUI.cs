/*
 * Wraps the natural-vibration solver in a Grasshopper component. It reads a model plus an optional
 * first-mode index, mode count, iteration limit and tolerance, passes them to
 * Component_NaturalVibes.solve, and publishes the returned model, frequencies, modal masses and
 * participation factors. Before solving, the model must pass the license check and the
 * calculation-fitness check, and any failure ends the solve early. Unconnected optional inputs
 * fall back to the static defaults. Output lists are cut to the requested number of modes.
 */
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Algorithms;
using Quadaria.Utilities;
using System;

namespace Quadaria.Algorithms.GUI
{
  public class Component_NaturalVibes_GUI : GH_Component
  {
    /// <summary>
    /// One-based index of the first mode to compute; the value 1 means the fundamental mode.
    /// </summary>
    private static int default_from_ind = 1;
    private static int default_NShapes = 1;
    /// <summary>
    /// Upper bound on Mises vector iterations, passed straight to the solver.
    /// </summary>
    private static int default_MaxIter = 30;
    /// <summary>
    /// Convergence tolerance for the eigenvalue iteration, passed unchanged to the solver.
    /// </summary>
    private static double default_Eps = 0.00001;

    // Constructor
    public Component_NaturalVibes_GUI()
      : base("Natural Vibrations (quadaria)",
          "NVibes",
          "Calculates the natural vibrations of the given model.",
          "Quadaria", "Algorithms")
    {
      // Hides the component's preview geometry by default.
      this.Hidden = true;
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(
      GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
        "Model", "Model",
        "Model for which to calculate natural vibrations",
        GH_ParamAccess.item);
      pManager.AddIntegerParameter("From index", "FromInd",
        "Index of first natural vibration mode to be calculated. Numbering starts from one.",
        GH_ParamAccess.item, default_from_ind);
      // Params.Input indices follow registration order, so index 1 is the parameter added just
      // above; the same holds for indices 2, 3 and 4 below.
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter("Number of modes", "NModes",
        "Number of modes to be calculated",
        GH_ParamAccess.item, default_NShapes);
      Params.Input[2].Optional = true;
      pManager.AddIntegerParameter("Maximum number of iterations", "MaxIter",
        "Maximum number of Mises vector iterations for determining the eigenvalues.",
        GH_ParamAccess.item, default_MaxIter);
      Params.Input[3].Optional = true;
      pManager.AddNumberParameter("Epsilon", "Eps",
        "Convergence criteria for calculating the natural vibration frequencies.",
        GH_ParamAccess.item, default_Eps);
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(
      GH_OutputParamManager pManager)
    {
      // Unit labels are read when the parameters are registered, so the descriptions show the
      // display units active at that moment.
      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      pManager.RegisterParam(new Param_Model(),
        "Model with vibration modes as load-case results",
        "Model",
        "Model with vibration-modes stored as load-cases. Vibration modes are scaled such that the largest displacement is " +
        1 + convs.m().unitB + ".");
      pManager.Register_DoubleParam("Natural frequencies [Hz]", "NFrequ",
        "Frequencies of the corresponding natural vibration mode");
      pManager.Register_DoubleParam("Modal mass " + convs.kg().unitB, "MMass",
        "Modal mass " + convs.kg().unitB + " of the corresponding natural vibration mode");
      pManager.Register_DoubleParam("Participation-factor in global x-, y- and z-direction", "PartiF",
        "Participation-factor in global x-, y- and z-direction" +
        "They are scaled according to the largest modal displacement being " + 1 + convs.m().unitB + ".");
    }

    /// <summary>
    /// The solve instance is the actual meat of any component.
    /// Where you would normally do computations, you would here retrieve and set data.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Model
      GH_Model gh_model = null;
      // Without a model there is nothing to solve, so the outputs stay empty.
      if (!DA.GetData(/*"Model"*/0, ref gh_model)) return;
      Model model = gh_model.Value;
      if (!Licenses.Component_License.license_is_valid(this, model)) return;
      // An unfit model is reported as an error and never reaches the solver.
      if (!model.fitForCalculation())
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.fitForCalculationMsg());
        return;
      }

      // from_ind        
      GH_Integer gh_from_ind = new GH_Integer(default_from_ind);
      // GetData leaves the pre-filled default wrapper in place when the optional input is not
      // connected, so the default value is used.
      DA.GetData(/*"From index"*/1, ref gh_from_ind);

      // number
      GH_Integer gh_number = new GH_Integer(default_NShapes);
      DA.GetData(/*"Number of modes"*/2, ref gh_number);

      // maxiter
      GH_Integer gh_maxiter = new GH_Integer(default_MaxIter);
      DA.GetData(/*"Maximum number of iterations"*/3, ref gh_maxiter);

      // eps
      GH_Number gh_eps = new GH_Number(default_Eps);
      DA.GetData(/*"Epsilon"*/4, ref gh_eps);

      List<double> freqs, mmasses;
      List<Vector3d> partis;

      // Solver exceptions become warnings, and the solve ends before any output is set.
      try
      {
        // The out model replaces the local reference, so the model output carries the mode shapes
        // as load cases.
        Component_NaturalVibes.solve(model, gh_from_ind.Value, gh_number.Value,
          gh_maxiter.Value, gh_eps.Value, out freqs, out mmasses, out partis, out model);
      }
      catch (Exception ex)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, ex.Message);
        return;
      }

      List<GH_Number> GHfreqs = new List<GH_Number>();
      List<GH_Number> GHmmasses = new List<GH_Number>();
      List<GH_Number> GHpartis = new List<GH_Number>();
      // Output is capped at the requested count; for example, if solve returns 5 frequencies and
      // NModes is 3, only 3 are written.
      for (int i = 0; i < Math.Min(freqs.Count, gh_number.Value); i++)
        GHfreqs.Add(new GH_Number(freqs[i]));

      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      // Each mode adds one mass, converted from base units to the display unit, and three flat
      // participation values in X, Y, Z order, so 2 modes give 6 entries.
      for (int i = 0; i < Math.Min(mmasses.Count, gh_number.Value); i++)
      {
        GHmmasses.Add(new GH_Number(convs.kg().toUnit(mmasses[i])));
        GHpartis.Add(new GH_Number(partis[i].X));
        GHpartis.Add(new GH_Number(partis[i].Y));
        GHpartis.Add(new GH_Number(partis[i].Z));
      }

      // Outputs are set only after a successful solve, in registration order.
      DA.SetData(/*"Model with vibration modes as load-case results"*/0, new GH_Model(model));
      DA.SetDataList(/*"Natural frequencies [Hz]"*/1, GHfreqs);
      DA.SetDataList(/*"Modal mass"*/2, GHmmasses);
      DA.SetDataList(/*"Participation-factors"*/3, GHpartis);
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Quadaria.Properties.Resources.QuadariaIcon_NaturalVibration; }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // Grasshopper identifies saved component instances by this Guid.
      get { return new Guid("{17F7FAEA-780B-4741-AA07-11FD8A3C2F6B}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.secondary; }
    }
  }
}
