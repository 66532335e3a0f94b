using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using UtilChecker = Quadaria.CroSecChecker.UtilChecker;

namespace Quadaria.GHopper.Results
{
  /// <summary>
  /// This class is the definition of a sub component. The reason for sub components
  /// is to reduce the number of top entries in the righ-click context menu of the
  /// GenericOutputComponent.
  ///
  /// It consists of two parts: a registration part and a solve part
  /// - The registration part adds an entity in the right-click context menu by the
  ///   method name(). The menu has to support a hierarchical menu with three levels
  ///   of categories. name() should return the path of the sub component in the
  ///   top-right list of GenericOutputComponents
  /// - The solve part is similar to any other component and solves in
  ///   SolveInstance() for the output whenever this sub component is selected
  ///   in the right-click context menu.
  /// To keep the SolveInstance minimal, the actual solving is delegated.
  /// </summary>
  public class SubComponent_UtilizationShell : Utilities.UIWidgets.SubComponent
  {
    /// <summary>
    /// An empty default means no Ids are filtered, so results cover every element selected by the
    /// Id input's default handling.
    /// </summary>
    private static readonly string DefaultId = string.Empty;
    private List<string> _loadCaseOptions = new List<string>();
    private const int DefaultWithDetails = 0;

    /// <summary>
    /// Create a new subcomponent and provide the name of it as used in the path of
    /// sub components (see name() method).
    ///
    /// Please note, that the subclass of SubComponent has to take the baseComponent
    /// in its constructor.
    /// </summary>
    public SubComponent_UtilizationShell(IGH_Component baseComponent) : base(baseComponent) { }

    // Because the subcomponent name is used in a filter in generating, it must not contain the comma "," character.
    public override string name() => "Shells";
    public override string display_name() => Resources._Shells;

    /// <summary>
    /// Register any attribute of this sub component which is used by
    /// GenericOutputComponent for the registration at the selection in the
    /// GenericOutputComponents context menu. This consists of
    /// - the name() method which uniquely identifies the subcomponent and which
    ///   defines its position in the menu and in the component list.
    /// - one or more EvaluationUnits. These are containers which have the same
    ///   ambition as the outer sub components hierarchy. They describe inputs,
    ///   params and some other things needed for the registration in the system.
    /// </summary>
    /// <param name="manager">
    /// this is the manager which provides the EvaluationUnits and does the
    /// registration at the system.
    /// </param>
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      var ec = new EvaluationUnit(name(), display_name(), Resources._ReturnsForShellsTheRatioBetweenComparativeStressAndYieldStressForEachFaceIsReturnedBucklingIsNotCons,
        null)
      {
        Icon = Resources.Utilisation
      };
      manager.RegisterUnit(ec);

      ec.RegisterOutputParam(
        new Param_Number(),
        Resources._Utilization,
        Resources._Util,
        Resources._UtilizationOfTheSelectedElementsInTheGivenLoadCaseCombinationTheIndexOfTheBranchIsTheElementIndexDat_2);
      ec.RegisterOutputParam(
        new Param_String(),Resources._LoadCase, Resources._LCase,
        "Governing load case for maximum and/or minimum utilization");
    }

    public override void BeforeSolveInstance(GH_Component component)
    {
      // Input 2 is the load-case input; the list filled in the previous solve feeds its value
      // lists, so options always lag one solve behind the model.
      ValueListUtils.updateValueLists(component, 2, _loadCaseOptions);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      level = GH_RuntimeMessageLevel.Warning;
      msg = string.Empty;

      //==================
      // Input processing
      //==================
      #region Input processing

      // Model
      var indexM = 0;
      // Starts as null rather than reusing an existing model so that a failed read leaves no stale
      // model in the slot.
      GH_Model ghMod =
        null; // I am forced to create a new instance here because when I use M there will remain a model with messages in the ghost part slot
      if (!da.GetData(indexM++, ref ghMod))
        return;
      if (ghMod?.Value == null)
        return;
      // Work on a clone so fe2model and the checker never alter the model instance held upstream
      // by other components.
      var mod = ghMod.Value.Clone();

      // CroSecChecker
      var indexC = 1;
      var ghCroSecChecker = new List<GH_CheckerBuiler>();
      da.GetDataList(indexC++, ghCroSecChecker);
      var checkers = FromGH.Values(ghCroSecChecker);

      // CroSecChecker (manually input AND created by contained loads)
      // Only checkers of type CheckerBuilderElement2D are used.
      checkers.AddRange(mod.crosecCheckers);
      // Checkers from the input and from the model are merged first, then only the 2D-element
      // builders are kept; the cast back to CheckerBuilder keeps the list type unchanged.
      checkers = checkers.OfType<CheckerBuilderElement2D>()
        .Select(i => (CheckerBuilder) i)
        .ToList();
      // With no 2D checker left, a default one built from the model is used, so Check2DElements
      // never receives an empty list.
      if (!checkers.Any())
        checkers.Add(UIUtils.DefaultElem2DCroSecChecker(mod));

      // Ids
      var indexIds = 2;
      var ids = new List<IGH_Goo>();
      var (elemNames, elemIds) = ComponentUtilities.GetElementIds(da.GetDataList(indexIds++, ids), DefaultId, ids);

      // Results Detail Level
      var indexDet = 3;
      var withDetailed = DefaultWithDetails;
      // When the input is empty, 0 is kept and no detail output is written; 1 adds the details
      // text and 2 adds JSON, and any other value behaves like 0.
      da.GetData(indexDet++, ref withDetailed);

      // Stored for the next BeforeSolveInstance, which refreshes the load-case value lists from
      // it.
      _loadCaseOptions = mod.lcActivation.LoadCaseCombinationNames.ToList();

      #endregion

      //================================
      // Preconditioning FE-model
      //================================
      #region Preconditioning FE-model

      mod.fe2model();

      #endregion

      //================================
      // Call to the solver
      //================================
      #region Call to the solver

      // Results
      List<List<UtilizationResults_Item>> results;
      try
      {
        // Any nonzero detail level asks the checker for details, even values that produce no
        // detail output below.
        UtilChecker.Check2DElements(mod, checkers, elemNames, elemIds, withDetailed != 0, out results, out msg);
        if (msg != string.Empty)
        {
          level = GH_RuntimeMessageLevel.Warning;
          AddRuntimeMessage(level, "Model of iteration #" + da.Iteration + ": " + msg);
        }
      }
      catch (Exception err)
      {
        // On an exception no outputs are set for this iteration, and the earlier warning level is
        // left unused.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
          $"Model of iteration # {da.Iteration}: {err.Message}");
        return;
      }

      #endregion

      //==================
      // Output
      //==================
      #region Output

      var indexOut = 0;
      // All trees share the target path of output 0 so that util, load case and details line up
      // branch by branch.
      var outTree = da.ParameterTargetPath(indexOut);

      da.SetData(indexOut++, new GH_Model(mod));
      da.SetDataTree(indexOut++, ToGH.DataTree(results.Select(i => i.Select(j => j.util)), outTree));
      // A result without a governing load case is shown as "None" so the trees keep the same item
      // count as the utilization tree.
      da.SetDataTree(indexOut++, ToGH.DataTree(results.Select(i => i.Select(j => j.loadCase?.Name ?? "None")), outTree));
      // Only one detail output is written, and its index follows the three fixed outputs, so the
      // order of SetData calls must match the registered outputs.
      switch (withDetailed)
      {
        case 1:
          da.SetDataTree(indexOut++, ToGH.DataTree(results.Select(i => i.Select(j => j.details)), outTree));
          break;
        case 2:
          da.SetDataTree(indexOut++, ToGH.DataTree(results.Select(i => i.Select(j => j.ToJson())), outTree));
          break;
      }

      #endregion
    }
  }
}
