/*
 * Retrieves the section forces of every shell element, or of selected shells, from an analysed
 * model as a Grasshopper component with a switchable result type. The component registers two
 * sub-components, Principal and Local, as evaluation units, and forwards loading,
 * BeforeSolveInstance and SolveInstance to the one whose name matches the unit. Each sub-component
 * takes a clone of the input model and sets the chosen load case on a cloned display object. It
 * then calls a results solver and writes unit-converted data trees under the input model's branch
 * path. The load case names gathered in one solve are kept in a field and pushed to value lists
 * wired to the load case input in the next BeforeSolveInstance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
  /// <summary>
  /// Host component; it owns the model input and output, and each sub-component adds its own result
  /// outputs after output 0.
  /// </summary>
  public class Component_ShellForces : GH_SwitcherComponent
  {
    public Component_ShellForces()
      : base(Resources._ShellForces_Quadaria3D_, Resources._S_minus_Forces, Resources._RetrievesSectionForcesForAllShellElementsOfTheModel, CategoryName.name(), SubCategoryName.results())
    {
      // Hides the component's preview in the viewport by default.
      this.Hidden = true;
    }

    public override string UnitMenuName
    {
      get
      {
        return "Result Type:";
      }
    }

    public override Guid ComponentGuid
    {
      get
      {
        // Grasshopper identifies saved instances by this GUID, so changing it would break existing
        // definitions that use the component.
        return new Guid("{55C26652-1A75-4E9E-9AF1-0B08D6631234}");
      }
    }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.tertiary;
      }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Resources.SectionForces;
      }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), Resources._AnalyzedModel, Resources._Model, Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
      pManager.AddGenericParameter(Resources._Shells_or_Identifiers, Resources._Shells_or_Ids, Resources._ShellsOrIdentifiersOfShellsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded, GH_ParamAccess.list);
      // Index 1 is the shells input added just above; when it is left empty the shell input
      // carries no data.
      this.Params.Input[1].Optional = true;
      pManager.AddTextParameter(Resources._LoadCase, Resources._LCase, Resources._NameOfLoadCaseForWhichToRetrieveResults + Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation, GH_ParamAccess.item);
      // Index 2 is the load case; when unset, SolveInstance keeps the model's current state
      // selection.
      this.Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The only output shared by both result types; the sub-components' numeric outputs follow it
      // at indices 1 and up.
      pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelFromWhichShellForcesWereRetrieved);
    }

    /// <summary>
    /// Holds the sub-components in registration order; the dispatch methods below search it by
    /// name.
    /// </summary>
    private readonly List<SubComponent> _subcomponents = new List<SubComponent>();

    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Principal is registered first, Local second.
      _subcomponents.Add(new SubComponent_ShellForcesPrincipal(this));
      _subcomponents.Add(new SubComponent_ShellForcesLocal(this));


      // Each sub-component creates and registers its own evaluation unit and output parameters.
      foreach (var c in _subcomponents)
      {
        c.registerEvaluationUnits(mngr);
      }

    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      // Lets each sub-component react once the component has been loaded, after the base class has
      // finished its own loading.
      foreach (var c in _subcomponents)
      {
        c.OnComponentLoaded();
      }
    }


    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);

      // Adds a context-menu entry that turns connected load case inputs into drop-down value
      // lists.
      GH_Component.Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }


    protected override void BeforeSolveInstance()
    {
      // Only the sub-component matching the active unit refreshes its value lists; the loop stops
      // at the first name match.
      foreach (var sc in _subcomponents)
        if (ActiveUnit.Name.Equals(sc.name()))
        {
          sc.BeforeSolveInstance(this);
          return;
        }
    }

    protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
    {
      // With no unit, nothing is computed and outputs stay empty.
      if (unit != null)
      {
        foreach (var sc in _subcomponents)
          if (unit.Name.Equals(sc.name()))
          {
            string msg;
            GH_RuntimeMessageLevel level;
            // Sub-components report problems through msg and level, and the host turns them into
            // runtime messages.
            sc.SolveInstance(da, out msg, out level);

            // An empty or null msg means success; any other text becomes a runtime message with
            // the fixed suffix appended, at the level the sub-component chose (Warning unless it
            // set Error).
            if (msg != null && msg != string.Empty)
              AddRuntimeMessage(level, msg+" May cause errors in exported models.");

            return;
          }

        // Reached only when the unit's name matches no registered sub-component.
        throw new Exception("Invalid sub-component");
      }
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
      // Index 2 targets the load case input; the null argument is passed through unchanged.
      ValueListUtils.ExpandValueList(
        this,
        2,
        Grasshopper.Kernel.Special.GH_ValueListMode.DropDown,
        null);

      // Forces a recompute so the new value list feeds the load case input at once.
      ExpireSolution(true);
    }

  }


  public class SubComponent_ShellForcesLocal : SubComponent
  {
    /// <summary>
    /// Load case and combination names from the last solved model; they are written in
    /// SolveInstance and read by the next BeforeSolveInstance, so the lists lag one solution
    /// behind.
    /// </summary>
    private List<string> _loadCaseOptions = new List<string>();

    public SubComponent_ShellForcesLocal(IGH_Component baseComponent)
      : base(baseComponent)
    {
    }

    public override string name()
    {
      return "Local";
    }

    public override string display_name()
    {
      return Resources._Local;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // The unit's name, "Local", is what the host compares against when dispatching.
      var myUnit = new EvaluationUnit(name(), display_name(), Resources._ReturnsTheShellsLocalCrossSectionForces, null)
      {
        Icon = Resources.SectionForces
      };

      mngr.RegisterUnit(myUnit);

      // Labels embed each conversion's unitB; SolveInstance uses the same conversions to scale
      // values, so labels and values match.
      var conFact = UnitsConversionFactory.Conv();

      var momConv = conFact.LineMoment();

      var loadConv = conFact.LineLoad();

      // Membrane forces (Nxx, Nyy, Nxy) are per-length loads, so they use the line-load
      // conversion, as do the shear forces Vx and Vy further down.
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Nxx0,loadConv.unitB), Resources._Nxx, string.Format(Resources._NormalForceOnCrossSectionXConstInLocalX_minus_Direction0OfAllShellElements, loadConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Nyy0, loadConv.unitB), Resources._Nyy, string.Format(Resources._NormalForceOnCrossSectionYConstInLocalY_minus_Direction0OfAllShellElements, loadConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Nxy0, loadConv.unitB), Resources._Nxy, string.Format(Resources._NormalForceOnCrossSectionXConstInLocalY_minus_Direction0OfAllShellElements, loadConv.unitB));

      // Bending and twisting moments per unit length use the line-moment conversion.
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Mxx0, momConv.unitB), Resources._Mxx, string.Format(Resources._BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalX_minus_Direction0OfAllShellElements, momConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Myy0, momConv.unitB), Resources._Myy, string.Format(Resources._BendingMomentOnCrossSectionYConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements, momConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Mxy0, momConv.unitB), Resources._Mxy, string.Format(Resources._BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements, momConv.unitB));
      
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Vx0, loadConv.unitB), Resources._Vx, string.Format(Resources._TransverseShearForceOnCrossSectionXConst0OfAllShellElements, loadConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Vy0, loadConv.unitB), Resources._Vy_2, string.Format(Resources._TransverseShearForceOnCrossSectionYConst0OfAllShellElements, loadConv.unitB));

      // The load case index output carries integers that are not unit-converted; it is -1 when no
      // single load case governs.
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), Resources._LoadCaseIndex, Resources._LCInd, Resources._IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists);

    }

    private static string DefaultID = string.Empty;

    public override void BeforeSolveInstance(GH_Component component)
    {
      // Updates value lists wired to input 2 using the names collected during the previous solve.
      ValueListUtils.updateValueLists(
        component,
        2,
        _loadCaseOptions,
        null,
        Grasshopper.Kernel.Special.GH_ValueListMode.DropDown);
    }


    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      // Warning is the default level; it only matters if msg is set.
      level = GH_RuntimeMessageLevel.Warning;

      var convFac = UnitsConversionFactory.Conv();

      UnitConversion momConv = convFac.LineMoment();
      UnitConversion loadConv = convFac.LineLoad();

      GH_Model ghmodel=null;

      // No model, or a wrapper with no model, ends the iteration silently with empty msg and unset
      // outputs.
      if (!da.GetData(0, ref ghmodel) || ghmodel.Value == null)
        return;


      // The solver and fe2model work on the object returned by Clone, not on ghmodel.Value.
      Quadaria.Models.Model mdl = ghmodel.Value.Clone();
      mdl.fe2model();

      var goos = new List<IGH_Goo>();


      List<string> shellIdList;
      List<Guid> shellGuidList;
      (shellIdList, shellGuidList) = ComponentUtilities.GetElementIds(da.GetDataList(1, goos),
        DefaultID,goos);


      // Starts from the model's current state selection, so an unconnected load case input keeps
      // that choice.
      var loadCase = mdl.dp.StateSelection;

      da.GetData(2, ref loadCase);
      // Strips invisible characters so a pasted name still matches a load case.
      loadCase = StringUtil.RemoveInvisibleChars(loadCase);
      // The display object is cloned before SetDisplayLoadCase changes it, so the load case is set
      // on the clone's own copy.
      mdl.dp = (Quadaria.Models.ModelDisplay)mdl.dp.Clone();
      mdl.dp.SetDisplayLoadCase(mdl, loadCase);
      // Options are read from the input model's load case activation, not from the clone.
      _loadCaseOptions = ghmodel.Value.lcActivation.LoadCaseCombinationNames.ToList();

      // Each result is nested three levels deep; ToGH.DataTree converts the nesting into branches
      // under the input path.
      List<List<List<double>>>
        Nxxs,
        Nyys,
        Nxys,
        Mxxs,
        Myys,
        Mxys,
        Vxs,
        Vys;
      List<List<List<int>>> LCindss;

      try
      {
        Quadaria.Results.ShellForcesLocal.Solve(
          mdl,
          shellIdList,
          shellGuidList,
          loadCase,
          out Nxxs,
          out Nyys,
          out Nxys,
          out Mxxs,
          out Myys,
          out Mxys,
          out Vxs,
          out Vys,
          out LCindss);
      }
      catch (Exception e)
      {
        // The iteration number identifies which model in a multi-model run failed; level becomes
        // Error, and the host appends its suffix.
        msg = "Model of iteration #" + da.Iteration + ": " + e.Message;
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Uses the branch path of the model input, so results from different models land in separate
      // branches.
      GH_Path pat = da.ParameterTargetPath(0);

      da.SetData(0, new Quadaria.GHopper.Models.GH_Model(mdl));

      // Output indices 1 to 9 follow the unit's registration order: N terms, M terms, shear
      // forces, then load case index.
      da.SetDataTree(1, ToGH.DataTree(loadConv.toUnit(Nxxs),pat));
      da.SetDataTree(2, ToGH.DataTree(loadConv.toUnit(Nyys),pat));
      da.SetDataTree(3, ToGH.DataTree(loadConv.toUnit(Nxys),pat));

      da.SetDataTree(4, ToGH.DataTree(momConv.toUnit(Mxxs),pat));
      da.SetDataTree(5, ToGH.DataTree(momConv.toUnit(Myys),pat));
      da.SetDataTree(6, ToGH.DataTree(momConv.toUnit(Mxys),pat));

      da.SetDataTree(7, ToGH.DataTree(loadConv.toUnit(Vxs),pat));
      da.SetDataTree(8, ToGH.DataTree(loadConv.toUnit(Vys),pat));

      da.SetDataTree(9, ToGH.DataTree(LCindss,pat));

    }


  }
  public class SubComponent_ShellForcesPrincipal : SubComponent
  {
    /// <summary>
    /// Same role as in the Local sub-component: names collected during a solve are shown in the
    /// next BeforeSolveInstance.
    /// </summary>
    private List<string> _loadCaseOptions = new List<string>();

    public SubComponent_ShellForcesPrincipal(IGH_Component baseComponent)
      : base(baseComponent)
    {
    }

    public override string name()
    {
      return "Principal";
    }

    public override string display_name()
    {
      return Resources._Principal;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      var myUnit = new EvaluationUnit(name(), display_name(), Resources._ReturnsTheShellsPrincipalCrossSectionForces, null)
      {
        Icon = Resources.SectionForces
      };

      manager.RegisterUnit(myUnit);

      var conFact = UnitsConversionFactory.Conv();

      var momConv = conFact.LineMoment();

      var loadConv = conFact.LineLoad();

      // Principal normal forces N1 and N2 are line loads; per the description, compressive values
      // are negative and tensile values positive.
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._FirstPrincipalNormalForce0, loadConv.unitB), Resources._N1, string.Format(Resources._FirstPrincipalIn_minus_PlaneForceN10NNCompressiveForces0TensileForces0, loadConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._SecondPrincipalNormalForce0, loadConv.unitB), Resources._N2, string.Format(Resources._SecondPrincipalIn_minus_PlaneForceN20NNCompressiveForces0TensileForces0, loadConv.unitB));

      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._FirstPrincipalMoment0, momConv.unitB), Resources._M1, string.Format(Resources._FirstPrincipalMomentM10, momConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._SecondPrincipalMoment0, momConv.unitB), Resources._M2, string.Format(Resources._SecondPrincipalMomentM20, momConv.unitB));

      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._ShearForceInLocalX_minus_Direction0, loadConv.unitB), Resources._Vx, string.Format(Resources._TransverseShearForceInLocalX_minus_Direction0, loadConv.unitB));
      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._ShearForceInLocalY_minus_Direction0, loadConv.unitB), Resources._Vy, string.Format(Resources._TransverseShearForceInLocalY_minus_Direction0, loadConv.unitB));

      myUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(), Resources._LoadCaseIndex, Resources._LCInd, Resources._IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists);

    }

    private static string DefaultID = string.Empty;

    public override void BeforeSolveInstance(GH_Component component)
    {
      ValueListUtils.updateValueLists(
        component,
        2,
        _loadCaseOptions,
        null,
        Grasshopper.Kernel.Special.GH_ValueListMode.DropDown);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;



      GH_Model ghmodel = null;

      // Same early return as the Local variant: missing input ends the iteration without messages.
      if (!da.GetData(0, ref ghmodel) || ghmodel.Value == null)
        return;


      Quadaria.Models.Model mdl = ghmodel.Value.Clone();
      mdl.fe2model();

      var goos = new List<IGH_Goo>();


      List<string> shellIdList;
      List<Guid> shellGuidList;
      (shellIdList, shellGuidList) = ComponentUtilities.GetElementIds(da.GetDataList(1, goos),
        DefaultID, goos);


      var loadCase = mdl.dp.StateSelection;

      da.GetData(2, ref loadCase);
      loadCase = StringUtil.RemoveInvisibleChars(loadCase);
      mdl.dp = (Quadaria.Models.ModelDisplay)mdl.dp.Clone();
      mdl.dp.SetDisplayLoadCase(mdl, loadCase);
      // The same lag applies: these names reach the value lists only on the next
      // BeforeSolveInstance.
      _loadCaseOptions = ghmodel.Value.lcActivation.LoadCaseCombinationNames.ToList();

      List<List<List<double>>>
        N1s,
        N2s,
        M1s,
        M2s,
        Vxs,
        Vys;
      List<List<List<int>>> LCindss;

      try
      {
        // The out arguments list the shear forces before the moments; the outputs below still
        // follow the unit's order N1, N2, M1, M2, Vx, Vy.
        Quadaria.Results.ShellForcesPrincipal.solve(
          mdl,
          shellIdList,
          shellGuidList,
          loadCase,
          out N1s,
          out N2s,
          out Vxs,
          out Vys,
          out M1s,
          out M2s,
          out LCindss);
      }
      catch (Exception e)
      {
        // This variant reports the error directly and leaves msg empty, so the host adds no suffix
        // or second message.
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          string.Format(
            "Model of iteration # {0}: {1}",
            da.Iteration,
            e.Message));
        return;
      }

      // Conversions are created after the solve here; they are used only for scaling, as the
      // labels were built at registration.
      var convFac = UnitsConversionFactory.Conv();

      UnitConversion momConv = convFac.LineMoment();
      UnitConversion loadConv = convFac.LineLoad();

      GH_Path pat = da.ParameterTargetPath(0);

      da.SetData(0, new GH_Model(mdl));

      // Outputs 1 to 7 match the registration order: N1, N2, M1, M2, Vx, Vy and the load case
      // index.
      da.SetDataTree(1, ToGH.DataTree(loadConv.toUnit(N1s),pat));
      da.SetDataTree(2, ToGH.DataTree(loadConv.toUnit(N2s),pat));
      da.SetDataTree(3, ToGH.DataTree(momConv.toUnit(M1s),pat));
      da.SetDataTree(4, ToGH.DataTree(momConv.toUnit(M2s),pat));

      da.SetDataTree(5, ToGH.DataTree(loadConv.toUnit(Vxs),pat));
      da.SetDataTree(6, ToGH.DataTree(loadConv.toUnit(Vys),pat));

      da.SetDataTree(7, ToGH.DataTree(LCindss,pat));

    }

  }
}
