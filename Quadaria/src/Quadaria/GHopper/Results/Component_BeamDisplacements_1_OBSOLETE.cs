/*
 * Hidden, superseded Grasshopper component that still declares the full beam-displacement
 * interface: a model, an optional beam selection, a load case, maxL and NRes inputs, and model,
 * translation and rotation outputs. Solving computes nothing and sets no outputs; it only posts an
 * error pointing to a newer version. Input 2, the load case, can be driven by a value list.
 * BeforeSolveInstance refreshes any attached list from load_case_options before each solve. The
 * Expand ValueLists menu item builds a drop-down on that input from the same list and then
 * re-solves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
  public class Component_BeamDisplacements_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Hidden = true switches off the viewport preview, and GH_Exposure.hidden below keeps the
    /// component off the toolbar.
    /// </summary>
    public Component_BeamDisplacements_1_OBSOLETE() : base("Beam Displacements (Quadaria3D)", "BeamDisp",
    "Returns displacements along beams: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
      CategoryName.name(), SubCategoryName.results()) { Hidden = true; }

    private static readonly string default_beamId = string.Empty;
    private static readonly double default_results_dist = -1;
    private static readonly int default_results_n = 2;
    /// <summary>
    /// Option list shared by BeforeSolveInstance and ExpandValueLists; both calls act on input
    /// index 2.
    /// </summary>
    private List<string> load_case_options = new List<string>();

    /// <summary>
    /// Grasshopper matches saved definitions to components by this GUID, so it must stay fixed for
    /// existing instances to resolve to this class.
    /// </summary>
    public override Guid ComponentGuid => new Guid("13191A7B-1EDB-4407-BBF1-97F394376FFF");
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Resources.BeamDisplacements;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // conv.unitB is the unit label text, read once here and appended to the maxL name and
      // description.
      var conv = UnitsConversionFactory.Conv().m();
      pManager.AddParameter(
        new Param_Model(),
        "Analyzed model",
        "Model",
        "Model with calculated displacements",
        GH_ParamAccess.item);
      pManager.AddGenericParameter("Beams|Identifiers",
        "Beams|Ids",
        "Beams or identifiers of beams for which to retrieve results. By default all elements are included.",
        GH_ParamAccess.list);
      // Input[1] is the parameter just added. Each Optional line must follow its own Add call, and
      // inserting a parameter earlier shifts every later index, including the 2 used for value
      // lists.
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter(
        "Load case",
        "LCase",
        "Name of load-case for which to retrieve results. By default results for all load cases are retrieved.",
        GH_ParamAccess.item);
      Params.Input[2].Optional = true;
      pManager.AddNumberParameter(
        "Maximum distance between results " + conv.unitB,
        "maxL",
        "Maximum distance " + conv.unitB + " between results.",
        GH_ParamAccess.item,
        default_results_dist);
      Params.Input[3].Optional = true;
      pManager.AddIntegerParameter(
        "Number of results per element",
        "NRes",
        "Number of results per element. " +
        "Can be overruled when providing a value for maxL.",
        GH_ParamAccess.item,
        default_results_n);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      var conv = UnitsConversionFactory.Conv().m();
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model",
        "Model",
        "Model with calculated displacements");
      pManager.Register_VectorParam($"Translations {conv.unitB}", "Trans",
        $"Translations (t) in global x-, y-, and z-direction {conv.unitB}. For all load-cases and elements. Path-structure: Loadcase/Element/{{tx, ty, tz}}.");
      pManager.Register_VectorParam("Rotations [rad]", "Rot",
        "Rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Element/{rx, ry, rz}.");
    }

    protected override void BeforeSolveInstance()
    {
      ValueListUtils.updateValueLists(this, 2, load_case_options);
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // No input is read and no output is set, so every output stays empty whatever is connected.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown, load_case_options);
      // ExpireSolution(true) triggers a new solution so the expanded value list takes effect.
      ExpireSolution(true);
    }
  }
}
