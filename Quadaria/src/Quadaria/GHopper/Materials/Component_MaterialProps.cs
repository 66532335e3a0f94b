/*
 * Grasshopper component for material properties that delegates its work to one of two
 * sub-components, isotropic or orthotropic. It registers the shared inputs and the single material
 * output, lets each sub-component add its evaluation units, then routes loading, pre-solve and
 * solve calls to them. The sub-component whose name equals the active unit's name handles each
 * solve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;

namespace Quadaria.GHopper.Materials
{
  /// <summary>
  /// Switcher for the material properties: the selected evaluation unit picks the isotropic or the
  /// orthotropic sub-component by name to solve. The four inputs registered here (family, name,
  /// element or id, colour) are read by both sub-components at indices 0 to 3.
  /// </summary>
  public class Component_MaterialProps : GH_SwitcherComponent
  {
    /// <summary>
    /// Filled in RegisterEvaluationUnits; the other overrides search it by name, so it must be
    /// filled before any solve.
    /// </summary>
    private readonly List<SubComponent> _subcomponents = new List<SubComponent>();

    public Component_MaterialProps()
      : base(Resources._MaterialProperties_Quadaria3D_, Resources._MatProps,
          Resources._SetsTheCharacteristicParametersOfAMaterial, CategoryName.name(), SubCategoryName.material())
    { Hidden = true; }

    /// <summary>
    /// A fixed GUID, because Grasshopper identifies the component by it when definitions are saved
    /// and reopened.
    /// </summary>
    public override Guid ComponentGuid => new Guid("5D0E2A6C-8B41-4F3E-9C7A-1E6B2D84F0A3");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    public override string UnitMenuName => "Material:";

    protected override Bitmap Icon => Resources.MaterialProperties;

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      foreach (var subc in _subcomponents)
        subc.OnComponentLoaded();
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddTextParameter(
        Resources._FamilyNameOfMaterial,
        Resources._Family,
        Resources._TheFamilyNameOfMaterial,
        GH_ParamAccess.item);
      // Optional is set by index right after each add, so the order of these registrations fixes
      // indices 0 to 3, which the sub-components rely on.
      Params.Input[0].Optional = true;

      pManager.AddTextParameter(
        Resources._NameOfMaterial,
        Resources._Name,
        Resources._TheNameServesToIdentifyAMaterialUniquelyUponSelectionFromAMaterialTable,
        GH_ParamAccess.item);
      Params.Input[1].Optional = true;

      pManager.AddGenericParameter(
        Resources._Element_or_Identifier,
        Resources._Elem_or_Id,
        Resources._IdentifierOfElementOrElementWithIdentifierToAttachAMaterialTo,
        GH_ParamAccess.item);
      Params.Input[2].Optional = true;

      pManager.AddColourParameter(
        Resources._Color,
        Resources._Color,
        Resources._ColorOfTheMaterial,
        GH_ParamAccess.item);
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_FemMaterial(),
        Resources._Material,
        Resources._Mat,
        Resources._MaterialProperties);
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
    {
      // Each sub-component is created with this component as its owner before it registers its own
      // units.
      _subcomponents.Add(new SubComponent_MaterialPropsIsotrop(this));
      _subcomponents.Add(new SubComponent_MaterialPropsOrthotropic(this));

      foreach (var subc in _subcomponents)
        subc.registerEvaluationUnits(manager);
    }

    /// <summary>
    /// Only the sub-component of the active unit refreshes its strength-hypothesis value list.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      // Matching is by exact, case-sensitive name; the first match runs and the loop stops.
      foreach (var subc in _subcomponents)
        if (ActiveUnit.Name.Equals(subc.name()))
        {
          subc.BeforeSolveInstance(this);
          return;
        }
    }

    protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
    {
      // A null unit produces no output and no message.
      if (unit == null)
        return; // an error was encountered during the loading of the evaluation unit

      foreach (var subc in _subcomponents)
      {
        if (unit.Name.Equals(subc.name()))
        {
          subc.SolveInstance(da, out string msg, out GH_RuntimeMessageLevel level);

          // An empty message adds nothing; otherwise it is reported at the level the sub-component
          // chose.
          if (msg != string.Empty)
            AddRuntimeMessage(level, msg);

          return;
        }
      }

      // Reached only when no sub-component's name equals the unit's name.
      throw new Exception("Invalid sub-component");
    }
  }
}
