/*
 * Adds a Newton-Raphson nonlinear analysis option to an asynchronous switcher component.
 * registerEvaluationUnits creates the "NewtonRaphson" evaluation unit, stores a
 * NewtonRaphsonWorker under the unit's name in the parent's BaseWorkers, and registers six
 * optional numeric settings. The worker reads the model and these settings in GetData, checks the
 * license and the model in DoWork before calling NonlinAnalyze_NewtonRaph.solve, and SetData
 * publishes the analyzed model, the displacements, the elastic energies, an info text and the load
 * factors.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Algorithms;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms
{
  public class SubComponent_NonlinAnalysis_NewtonRaphson : SubComponent
  {
    /// <summary>
    /// These defaults serve both as the values of the unit inputs and as the starting values of the
    /// worker fields.
    /// </summary>
    private const int default_n_load_steps = 1;
    private const int default_n_load_inc = 5;
    private const int default_max_equi_iter = 50;
    private const double default_equi_tol = 0.0000001;
    private const int default_max_limit_iter = 50;
    private const double default_limit_tol = 0.01;

    public SubComponent_NonlinAnalysis_NewtonRaphson(IGH_Component component) : base(component) { }

    /// <summary>
    /// This only reports a blank message; the analysis is carried out by NewtonRaphsonWorker.
    /// </summary>
    public override
    void SolveInstance
    ( IGH_DataAccess da
    , out string msg
    , out GH_RuntimeMessageLevel level
    )
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Blank;
    }

    public override
    void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var unit = new EvaluationUnit
      ( name()
      , display_name()
      , "Applies the Newton-Raphson procedure in "
        + "combination with the bisection method "
        + "for finding the limit load factor "
        + "in case no equilibrium can be found. "
        + "For limit load factors smaller than 1 Quadaria assumes "
        + "that an unstable state has been found. "
        + "\nIn case no convergence problem is encountered "
        + "the first nSteps load-cases are applied consecutively "
        + "up to a load-factor of 1. The state thus reached "
        + "then serves as the basis for adding each "
        + "of the remaining load-cases separately. "
        + "\nIf Quadaria fails to find an equilibrium state "
        + "within the first nSteps load-cases "
        + "the remaining load-cases are not added."
      , null
      ) { Icon = Properties.Resources.AnalyseThNL };

      mngr.RegisterUnit(unit);

      ((GH_AsyncSwitcherComponent)BaseComponent).BaseWorkers[unit.Name] =
        new NewtonRaphsonWorker((GH_AsyncSwitcherComponent)BaseComponent);

      // inputs

      unit.RegisterInputParam
      ( new Param_Integer()
      , "Number of Load-Steps"
      , "nLoadSteps"
      , "Number of load-cases which shall act as load-steps. "
        + "They are added one after the other. "
        + "The remaining load-cases are then added separately."
      , GH_ParamAccess.item
      , new GH_Integer(default_n_load_steps)
      );
      // unit.Inputs uses indices local to the unit, 0 to 5, while GetData reads these inputs at
      // data indices 1 to 6 because the model input takes index 0.
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam
      ( new Param_Integer()
      , "Number of Load-Increments"
      , "nLoadIncs"
      , "Number of load increments per step"
      , GH_ParamAccess.item
      , new GH_Integer(default_n_load_inc)
      );
      unit.Inputs[1].Parameter.Optional = true;

      unit.RegisterInputParam
      ( new Param_Integer()
      , "Max. Number of Equilibrium Iterations"
      , "maxEquiIter"
      , "Maximum number of equilibrium iterations "
        + "per load increment"
      , GH_ParamAccess.item
      , new GH_Integer(default_max_equi_iter)
      );
      unit.Inputs[2].Parameter.Optional = true;

      unit.RegisterInputParam
      ( new Param_Number()
      , "Equilibrium Tolerance"
      , "EquiTol"
      , "Tolerance for out of balance forces "
        + "and displacements."
      , GH_ParamAccess.item
      , new GH_Number(default_equi_tol)
      );
      unit.Inputs[3].Parameter.Optional = true;

      unit.RegisterInputParam
      ( new Param_Integer()
      , "Max. number of Limit Load Iterations"
      , "maxLimitIter"
      , "Maximum number of limit load iterations"
      , GH_ParamAccess.item
      , new GH_Integer(default_max_limit_iter)
      );
      unit.Inputs[4].Parameter.Optional = true;

      unit.RegisterInputParam
      ( new Param_Number()
      , "Limit Load Tolerance"
      , "LimitTol"
      , "Tolerance for finding load-factors "
        + "for unstable states or limit displacements."
      , GH_ParamAccess.item
      , new GH_Number(default_limit_tol)
      );
      unit.Inputs[5].Parameter.Optional = true;
    }

    public override
    string name()
    {
      return "NewtonRaphson";
    }

    public override
    string display_name()
    {
      return "NewtonRaphson";
    }

    class NewtonRaphsonWorker : WorkerInstance
    {
      public NewtonRaphsonWorker(GH_Component parent) 
      : base(parent)
      {
      }

      public override
      WorkerInstance Duplicate()
      {
        return new NewtonRaphsonWorker(Parent);
      }

      /// <summary>
      /// This holds the input model until solve, which replaces it through its out parameter with
      /// the analyzed model that SetData outputs.
      /// </summary>
      private Model model;

      private int in_n_load_steps = default_n_load_steps;
      private int in_n_load_inc = default_n_load_inc;
      private int in_max_equi_iter = default_max_equi_iter;
      private double in_equi_tol = default_equi_tol;
      private int in_max_limit_iter = default_max_limit_iter;
      private double in_limit_tol = default_limit_tol;

      public override
      void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
      {
        GHUtils.TestSupportExpiration(Parent.Name);

        GH_Model gh_model = null;
        // Without a model, GetData returns early and leaves every field at its previous value.
        if (!DA.GetData(0, ref gh_model))
        {
          return;
        }
        // The model object is used as received, not cloned.
        model = gh_model.Value;

        // If an input has no data, its field keeps the value it already has, which starts as the
        // matching default.
        DA.GetData(1, ref in_n_load_steps);
        DA.GetData(2, ref in_n_load_inc);
        DA.GetData(3, ref in_max_equi_iter);
        DA.GetData(4, ref in_equi_tol);
        DA.GetData(5, ref in_max_limit_iter);
        DA.GetData(6, ref in_limit_tol);
      }

      public override
      void DoWork
      ( Action<string, double> ReportProgress
      , Action<WorkerInstance> Done
      )
      {
        ReportProgress(Id, 0);

        string license_error;
        if (!License.license_is_valid(model, out license_error))
        {
          AddRuntimeMessage
          (GH_RuntimeMessageLevel.Error, license_error);
          model = null;
          Done(this);
          return;
        }

        if (model == null)
        {
          AddRuntimeMessage
          (GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
          Done(this);
          return;
        }
        else if (!model.fitForDisplacementCalculation())
        {
          AddRuntimeMessage
          ( GH_RuntimeMessageLevel.Error
          , model.fitForDisplacementsCalculationMsg()
          );
          model = null;
          Done(this);
          return;
        }
        try
        {
          // The solver fills the displacement, energy and load-factor lists and the info text, and
          // it replaces model through its out parameter.
          NonlinAnalyze_NewtonRaph.solve
          ( model
          , in_n_load_steps
          , in_n_load_inc
          , in_max_equi_iter
          , in_equi_tol
          , in_max_limit_iter
          , in_limit_tol
          , out lc_max_disp
          , out lc_elastic_energy
          , out lambdas
          , out info
          , out model
          );
        }
        catch (Exception e)
        {
          // Unlike the checks above, this path does not return early; it falls through to the
          // single Done call below.
          AddRuntimeMessage
          ( GH_RuntimeMessageLevel.Error
          , e.Message
          );
        }

        Done(this);
      }

      /// <summary>
      /// These result fields stay null until solve assigns them.
      /// </summary>
      List<double> lc_max_disp;
      List<double> lc_elastic_energy;
      List<double> lambdas;
      string info;

      public override
      void SetData(IGH_DataAccess DA)
      {
        // Nothing is written when an error was raised or the run was cancelled.
        if (Error | CancellationToken.IsCancellationRequested)
        {
          return;
        }

        var cf = UnitsConversionFactory.Conv();

        DA.SetData(0, new GH_Model(model));
        // Displacements are converted to cm and energies to the factory's work unit, while the
        // load factors in lambdas are written unconverted.
        DA.SetDataList(1,cf.cm().toUnit(lc_max_disp));
        DA.SetDataList(2, cf.Work().toUnit(lc_elastic_energy));
        DA.SetData(3, new GH_String(info));
        DA.SetDataList(4, lambdas);
      }

    }
  }
}
