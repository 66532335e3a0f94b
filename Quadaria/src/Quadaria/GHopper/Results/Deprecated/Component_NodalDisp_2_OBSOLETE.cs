/*
 * Keeps the inputs (model and optional load-case selector) and outputs (model, translation and
 * rotation vectors) of a hidden component, so existing definitions still load. Solving only posts
 * an error that a newer version exists and sets no output. Before each solution the load-case
 * input is passed to ValueListUtils with the _loadCaseOptions list as drop-down options. A
 * context-menu item expands value lists on that input and then recomputes.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_NodalDisp_2_OBSOLETE : GH_Component
  {
    public Component_NodalDisp_2_OBSOLETE() : base(
      "Nodal Displacements (Quadaria3D)",
      "NodeDisp",
      "Returns nodal displacements: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
      CategoryName.name(),
      SubCategoryName.results()
    ) { Hidden = true; }

    public override Guid ComponentGuid { get { return new Guid("{EDF527B8-8BE6-489F-8643-848F49537F13}"); } }
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Properties.Resources.Displacement;

    /// <summary>
    /// Starts empty and is passed to ValueListUtils as the option list for input 1 before every
    /// solution.
    /// </summary>
    List<string> _loadCaseOptions = new List<string> { };

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
      pManager.AddGenericParameter("Load Case", "LCase", "Name of load case for which to retrieve results.", GH_ParamAccess.item);
      // Input[1] is the LCase parameter registered just above, and making it optional lets the
      // component run without a load case.
      Params.Input[1].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      UnitConversion lconv = UnitsConversionFactory.Conv().m();
      pManager.RegisterParam(new Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
      pManager.Register_VectorParam("Nodal translations " + lconv.unitB, "Trans", "Nodal translations (t) in global x-, y-, and z-direction " + lconv.unitB + " for all nodes.");
      pManager.Register_VectorParam("Nodal rotations [rad]", "Rot", "Nodal rotations (r) about global x-, y-, and z-direction [rad]  for all nodes.");
    }

    protected override void BeforeSolveInstance()
    {
      // BeforeSolveInstance runs before the SolveInstance calls of a solution, so the value list
      // on input 1 is updated before any iteration reads it.
      ValueListUtils.updateValueLists(this, 1, _loadCaseOptions, null, GH_ValueListMode.DropDown);
    }

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    protected override void SolveInstance(IGH_DataAccess da)
    {
      // The Error level marks the component as failed, and because no SetData call follows, every
      // output stays empty.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria3D-components may show strange behavior.");

    }
    private void ExpandValueLists(Object sender, EventArgs e)
    {
      ValueListUtils.ExpandValueList(this, 1, GH_ValueListMode.DropDown, null);
      // ExpireSolution(true) schedules a new solution so the expanded value list is read at once.
      ExpireSolution(true);
    }
  }
}
