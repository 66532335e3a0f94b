/*
 * Switcher component that routes model, element selection and load case to a beam or shell
 * sub-component chosen through the unit menu. The load case is a generic input without default
 * value, and a context-menu entry turns input 2 into a drop-down value list. Before a solution
 * runs, the sub-component of the active unit gets a BeforeSolveInstance call. During each
 * iteration the unit passed in decides which sub-component computes, and a non-empty message it
 * returns is shown with its level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;

using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_Utilization_2_OBSOLETE : GH_SwitcherComponent
  {
    public override string UnitMenuName => "Utilization of:";

    public override Guid ComponentGuid
    {
      get { return new Guid("{9720F956-7379-4639-BC14-EBACDCA00A76}"); }
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// Filled by RegisterEvaluationUnits; readonly only fixes the reference, entries are still
    /// appended.
    /// </summary>
    private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();
    private static readonly string default_elemId = string.Empty;

    public Component_Utilization_2_OBSOLETE()
      : base("Utilization of Elements (Quadaria3D)",
             "Utilization",
             "Returns the utilization of beams or shells for each load case according to " +
             "Eurocode 3. For shells the ratio between Van Mises Stress and yield " +
             "stress is returned and buckling is not considered. 1 means 100%. " +
             "By default all elements are included.",
             CategoryName.name(),
             SubCategoryName.results())
    {
      Hidden = true;
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.Utilisation;
      }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        parameter: new Param_Model(),
        name: "Analyzed model",
        nickname: "Model",
        description: "Model with calculated displacements",
        access: GH_ParamAccess.item);

      pManager.AddGenericParameter(
        "Elements|Identifiers", "Elems|Ids",
        "Identifiers of elements for which to retrieve utilization values. " +
        "By default all elements are included.",
        GH_ParamAccess.list);
      Params.Input[1].Optional = true;
      // Generic access accepts any value type for the load case, and no default value is
      // registered, unlike the integer input of the older component.
      pManager.AddGenericParameter(
        "Load-Case", "LCase",
        "Name of index of the load-case for which to retrieve results. By " +
        "default results for all result-cases are retrieved.",
        GH_ParamAccess.item);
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
        "Utilization [] of all active elements. If they are not of the desired type (e.g. shells or beams) zero is used as the default.");
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      subcomponents_.Add(new SubComponent_Utilization_Beam_2_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_Utilization_Shell_2_OBSOLETE(this));

      foreach (SubComponent sc in subcomponents_)
      {
        sc.registerEvaluationUnits(mngr);
      }
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      foreach (SubComponent sc in subcomponents_)
      {
        sc.OnComponentLoaded();
      }
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      // Base items come first, so the extra entry is appended after them.
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
      // Index 2 is the load-case input; ExpireSolution(true) reruns the solution so the new value
      // list takes effect right away.
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown);
      ExpireSolution(true);
    }

    protected override void BeforeSolveInstance()
    {
      // Only the sub-component of the active unit is prepared; without a match nothing happens.
      foreach (SubComponent sc in subcomponents_)
      {
        if (ActiveUnit.Name.Equals(sc.name()))
        {
          sc.BeforeSolveInstance(this);
          return;
        }
      }
    }

    protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
    {
      if (unit == null)
        return;

      foreach (SubComponent sc in subcomponents_)
      {
        if (unit.Name.Equals(sc.name()))
        {
          string msg;
          GH_RuntimeMessageLevel level;
          sc.SolveInstance(da, out msg, out level);
          // Checked for null as well as empty, so a sub-component may leave msg null to report
          // nothing.
          if (msg != null && msg != string.Empty)
          {
            AddRuntimeMessage(level, msg + " May cause errors in exported models.");
          }
          return;
        }
      }
      // Reached only when the unit's name matches none of the registered sub-components.
      throw new Exception("Invalid sub-component");
    }
  }
}
