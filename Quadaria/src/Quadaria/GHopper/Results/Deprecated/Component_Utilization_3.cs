/*
 * Switcher component that dispatches utilization requests to beam or shell sub-components, with
 * labels, nicknames and descriptions taken from resources. It registers the model, element and
 * load-case inputs but only a model output; further outputs come from the sub-components'
 * evaluation units. A context-menu entry expands input 2 into a drop-down value list,
 * BeforeSolveInstance prepares the active sub-component, and SolveInstance hands each iteration to
 * the sub-component matching the unit. Messages returned by the sub-component are discarded, and
 * an unknown unit produces an error message instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_Utilization_3 : GH_SwitcherComponent
  {
    public override string UnitMenuName => "Utilization of:";
    public override Guid ComponentGuid => new Guid("27EFE29A-34D5-4DE3-A6EA-FCA25DF8766F");
    public override GH_Exposure Exposure => GH_Exposure.secondary;
    /// <summary>
    /// Empty until RegisterEvaluationUnits appends the beam and shell sub-components.
    /// </summary>
    readonly List<SubComponent> _subcomponents = new List<SubComponent>();


    public Component_Utilization_3() : base(Properties.Resources._UtilizationOfElements_Quadaria3D_,
      Properties.Resources._Utilization + StringUtil.EnglishNickname("Utilization"),
      Properties.Resources._ReturnsTheUtilizationOfBeamsOrShellsForEachLoadCaseAccordingToEurocode3ForShellsTheRatioBetweenVanMi,
      CategoryName.name(), SubCategoryName.results())
    {
      Hidden = true;
    }


    protected override System.Drawing.Bitmap Icon => Properties.Resources.Utilisation;


    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), Properties.Resources._AnalyzedModel, Properties.Resources._Model,
        Properties.Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
      pManager.AddGenericParameter(Properties.Resources._Elements_or_Identifiers,
        Properties.Resources._Elems_or_Ids,
        Properties.Resources._ElementsOrIdentifiersOfElementsForWhichToRetrieveUtilizationValuesByDefaultAllElementsAreIncluded,
        GH_ParamAccess.list);
      Params.Input[1].Optional = true;
      // Text input, so the load-case combination arrives as a string whether it is given by name
      // or by index; it is optional and has no default value.
      pManager
        .AddTextParameter(Properties.Resources._LoadCaseCombination, Properties.Resources._LCase,
          Properties.Resources._NameOrIndexOfTheLoadCaseCombinationForWhichToRetrieveResults +
          Properties.Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation,
          GH_ParamAccess.item);
      Params.Input[2].Optional = true;
    }


    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // Only the model output is registered here; utilization outputs are added by each
      // sub-component's unit.
      pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
        Properties.Resources._ModelFromWhichUtilizationValuesWereRetrieved);
    }


    protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
    {
      _subcomponents.Add(new SubComponent_UtilizationBeam_3_OBSOLETE(this));
      _subcomponents.Add(new SubComponent_UtilizationShell_3_OBSOLETE(this));
      // Each sub-component registers its own unit, so the menu lists beams before shells.
      foreach (var subcomponent in _subcomponents) subcomponent.registerEvaluationUnits(manager);
    }


    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      foreach (var subcomponent in _subcomponents) subcomponent.OnComponentLoaded();
    }


    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }


    private void ExpandValueLists(object sender, EventArgs e)
    {
      // Index 2 is the load-case text input; ExpireSolution(true) reruns the solution so the new
      // list takes effect.
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown);
      ExpireSolution(true);
    }


    /// <summary>
    /// Runs once before the iterations of a solution; only the active unit's sub-component is
    /// prepared, and without a match nothing happens.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      foreach (var subcomponent in _subcomponents)
      {
        if (!ActiveUnit.Name.Equals(subcomponent.name())) continue;
        subcomponent.BeforeSolveInstance(this);
        return;
      }
    }


    protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
    {
      if (unit == null) return;
      // Takes the first sub-component whose name equals the unit name, so equal names would leave
      // later ones unreachable.
      var subcomponent = _subcomponents.FirstOrDefault(c => unit.Name.Equals(c.name()));
      if (subcomponent == null)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid sub-component");
        return;
      }
      // Message and level from the sub-component are discarded, so any runtime message has to be
      // added by the sub-component itself.
      subcomponent.SolveInstance(da, out _, out _);
    }
  }
}
