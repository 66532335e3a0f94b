/*
 * Switcher component whose beam and shell sub-components share the model, element-identifier and
 * load-case inputs and the model and utilization outputs, each adding its own parameters through
 * an evaluation unit. The sub-component list is filled in RegisterEvaluationUnits, and load and
 * solve calls are then forwarded to it. SolveInstance picks the sub-component whose name matches
 * the selected unit, lets it compute, and shows any message it returns as a runtime message with a
 * note about exported models.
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

using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_ElementUtilization_GUI_1_OBSOLETE : GH_SwitcherComponent
  {
    public override string UnitMenuName => "Utilization of:";

    public override Guid ComponentGuid
    {
      get { return new Guid("{C677D5FB-E057-46CB-8787-C525F8CBA10B}"); }
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// Empty until RegisterEvaluationUnits runs; the load and solve methods only iterate it, so
    /// before that they find no sub-component.
    /// </summary>
    List<SubComponent> subcomponents_ = new List<SubComponent>();

    public Component_ElementUtilization_GUI_1_OBSOLETE()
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

    /// <summary>
    /// -1 is the value the load-case parameter reports when nothing is connected.
    /// </summary>
    private static int default_loadcase = -1;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        parameter: new Param_Model(), name: "Analyzed model", nickname: "Model",
        description: "Model with calculated displacements", access: GH_ParamAccess.item);
      pManager.AddGenericParameter(
        "Elem identifiers", "ElemIds",
        "List of identifiers of elements that take part in cross section design. " +
        "By default the whole structure is included.",
        GH_ParamAccess.list);
      // Optional, so an unconnected identifier list reaches the sub-component as an empty list.
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter(
        "Load case", "LCase",
        "Number of loadcase for which to retrieve results. By default results for all " +
        "load cases are retrieved.",
        GH_ParamAccess.item, default_loadcase);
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
      // Registration order here fixes the order of the units; each sub-component registers its own
      // unit and parameters.
      subcomponents_.Add(new SubComponent_ElementUtilization_Beam_Deprecated_1(this));
      subcomponents_.Add(new SubComponent_ElementUtilization_Shell_Deprecated_1(this));

      foreach (SubComponent sc in subcomponents_)
      {
        sc.registerEvaluationUnits(mngr);
      }
    }

    protected override void OnComponentLoaded()
    {
      // Base loading runs first, then each sub-component gets its own load hook.
      base.OnComponentLoaded();
      foreach (SubComponent sc in subcomponents_)
      {
        sc.OnComponentLoaded();
      }
    }

    protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
    {
      // A null unit means no sub-component is selected, so the iteration produces nothing.
      if (unit == null)
        return;

      foreach (SubComponent sc in subcomponents_)
      {
        // Dispatch compares the unit name with name() and returns on the first match, so only the
        // first of two sub-components with equal names would ever run.
        if (unit.Name.Equals(sc.name()))
        {
          string msg;
          GH_RuntimeMessageLevel level;
          sc.SolveInstance(da, out msg, out level);
          // An empty message means nothing to report; any other text is shown with the level the
          // sub-component chose.
          if (msg != "")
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
