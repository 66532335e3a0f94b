/*
 * Hidden, superseded Grasshopper component for beam section forces that keeps the old parameter
 * layout. Its inputs are the model, an optional beam selection, the load case, maxL and NRes. Its
 * outputs are the model plus N, Vz, Vy, Mt, My and Mz. SolveInstance reads no input and sets no
 * output; it only raises an error asking for the newer version. A value list wired to input 2 is
 * refreshed from _loadCaseOptions before every solve. The Expand ValueLists context-menu item
 * creates a drop-down on that input from the same list and then re-solves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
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
  public class Component_BeamForces_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Hidden = true turns off preview; together with GH_Exposure.hidden the component does not
    /// appear on the toolbar.
    /// </summary>
    public Component_BeamForces_1_OBSOLETE() : base("Beam Forces (Quadaria3D)", "B-Forces",
        "Retrieves section forces for all beam elements of the model.",
        CategoryName.name(), SubCategoryName.results()) { Hidden = true; }

    private static readonly double default_results_dist = -1;
    private static readonly int default_results_n = 2;
    /// <summary>
    /// Single list instance handed to both ValueListUtils calls, which address input index 2, the
    /// load case.
    /// </summary>
    private List<string> _loadCaseOptions = new List<string>();

    /// <summary>
    /// Saved definitions link to this class through the GUID; changing it leaves existing instances
    /// unresolved on load.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{156B3881-561B-47F5-AE6B-42C99251F58C}");
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Resources.SectionForces;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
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
      // Optional flags address inputs by position right after registration, so the order 0 Model,
      // 1 Beams|Ids, 2 LCase, 3 maxL, 4 NRes must be kept.
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter(
        "Load Case",
        "LCase",
        "Name of load case for which to retrieve results.",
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
        "Number of results per beam element",
        "NRes",
        "Number of results per beam element. " +
          "Can be overruled when providing a value for maxL.",
        GH_ParamAccess.item,
        default_results_n);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // Forces and moments use separate converters: convF labels N, Vz and Vy, and convM labels
      // Mt, My and Mz.
      var convF = UnitsConversionFactory.Conv().kN();
      var convM = UnitsConversionFactory.Conv().kNm();
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model",
        "Model",
        "Model with calculated displacements");
      pManager.Register_DoubleParam("Normal Force " + convF.unitB, "N",
        $"Axial forces N {convF.unitB} of all beam elements of all load-cases. \n" +
        "N: Compressive forces < 0; tensile forces > 0.");
      pManager.Register_DoubleParam($"Shear force Vz {convF.unitB}",
        "Vz",
        $"Shear force Vz {convF.unitB} in local Z-direction of all beam elements of all load-cases.");
      pManager.Register_DoubleParam($"Shear force Vy {convF.unitB}",
        "Vy",
        $"Shear force Vy {convF.unitB} in local Y-direction of all beam elements of all load-cases.");
      pManager.Register_DoubleParam($"Bending moment Mt {convM.unitB}", "Mt",
        $"Torsional moment Mt {convM.unitB} of all beam elements of all load-cases.");
      pManager.Register_DoubleParam($"Bending moment My {convM.unitB}", "My",
        $"Moment My {convM.unitB} of all beam elements of all load-cases.");
      pManager.Register_DoubleParam($"Bending moment Mz {convM.unitB}", "Mz",
        $"Moment Mz {convM.unitB} of all beam elements of all load-cases.");
    }

    protected override void BeforeSolveInstance()
    {
      ValueListUtils.updateValueLists(this, 2, _loadCaseOptions);
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    /// <summary>
    /// The parameter declarations above are kept, but solving ends here with a message and no data.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess da)
    {
      AddRuntimeMessage(
        GH_RuntimeMessageLevel.Error,
        "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown, _loadCaseOptions);
      // Forces a fresh solution so the newly expanded drop-down on input 2 is read.
      ExpireSolution(true);
    }
  }
}
