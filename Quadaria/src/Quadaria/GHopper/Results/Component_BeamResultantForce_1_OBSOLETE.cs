/*
 * Hidden, superseded Grasshopper component for resultant beam forces. It still registers its
 * inputs: the model, beam identifier text, the load case, probing distance maxL and probing count
 * NRes. It also registers its outputs: the model, N, resultant moment M and resultant shear V.
 * Solving does no calculation and sets no outputs; it only posts an error that redirects users to
 * the BeamForces component. A value list on the load-case input, index 2, is refreshed from
 * _loadCaseOptions before each solve. It can also be expanded into a drop-down via the context
 * menu, which then expires the solution.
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
using Quadaria.Loads.Combination;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
  public class Component_BeamResultantForce_1_OBSOLETE : GH_Component
  {
    public Component_BeamResultantForce_1_OBSOLETE() : base("Beam Resultant Forces (Quadaria3D)", "B-Res-Force",
    "Retrieves maximum resultant section forces for all beam elements of the model.",
      CategoryName.name(), SubCategoryName.results()) { Hidden = true; }

    /// <summary>
    /// Default passed to AddTextParameter for the beam identifier list at input 1.
    /// </summary>
    private static readonly string DefaultBeamId = string.Empty;
    private static readonly double DefaultResultsDist = -1;
    /// <summary>
    /// Three probing points by default, where the displacement and force components register two.
    /// </summary>
    private static readonly int DefaultResultsN = 3;
    /// <summary>
    /// Option list shared by BeforeSolveInstance and ExpandValueLists for the value list on input
    /// 2.
    /// </summary>
    private List<string> _loadCaseOptions = new List<string>();

    /// <summary>
    /// The GUID ties saved definitions to this class and must not change for existing instances to
    /// load.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{375431C1-5442-4931-ABC9-B7D778646862}");
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Resources.ResultantSectionForces;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      var conv = UnitsConversionFactory.Conv().m();
      pManager.AddParameter(
        new Param_Model(),
        "Analyzed model",
        "Model",
        "Model with calculated displacements",
        GH_ParamAccess.item);
      // Unlike the other result components here, input 1 is typed as a text parameter with a
      // default instead of a generic parameter.
      pManager.AddTextParameter("Beam identifiers",
        "BeamIds",
        "Identifiers of beams for which to retrieve results. By default all beams are included.",
        GH_ParamAccess.list,
        DefaultBeamId);
      // Input[1] refers to the parameter just added, so each Optional line must stay directly
      // after its Add call; adding an input earlier shifts index 2 used by the value lists.
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter(
        "Load Case",
        "LCase",
        "Name of load case for which to retrieve results.",
        GH_ParamAccess.item);
      Params.Input[2].Optional = true;
      // The maxL default is negative; the NRes description says a given maxL overrides the point
      // count, and neither value is read in this class.
      pManager.AddNumberParameter(
        "Maximum probing distance " + conv.unitB,
        "maxL",
        "Maximum distance " + conv.unitB + " between probing points for calculating the maximum resultants.",
        GH_ParamAccess.item,
        DefaultResultsDist);
      Params.Input[3].Optional = true;
      pManager.AddIntegerParameter(
        "Number of probing points per element",
        "NRes",
        "Number of probing points per beam element for calculating the maximum resultants. Can be overruled when providing a value for maxL.",
        GH_ParamAccess.item,
        DefaultResultsN);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The PointLoad and PointMoment converters supply the unit labels here, rather than the kN
      // and kNm converters used by the section force component.
      var convF = UnitsConversionFactory.Conv().PointLoad();
      var convM = UnitsConversionFactory.Conv().PointMoment();
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model",
        "Model",
        "Model with calculated displacements");
      pManager.Register_DoubleParam($"Normal Force {convF.unitB}", "N",
        $"Largest axial forces N {convF.unitB} of all elements of all load-cases. " +
        "\nN: Compressive forces < 0; tensile forces > 0. " +
        "\nN is calculated at NPoi points along the element. For N the one which is the larger by absolute value is returned." +
        "\nPath structure: Load-case/Beam.");
      pManager.Register_DoubleParam($"Resultant bending moment {convM.unitB}", "M",
        $"Largest resultant moment M {convM.unitB} of all elements of all load-cases. " +
        $"\nM: the largest resultant value of the in-cross-section moments My and Mz " +
        "\nM is calculated at NPoi points along the element." +
        "\nPath structure: Load-case/Beam.");
      pManager.Register_DoubleParam($"Resultant shear force {convF.unitB}", "V",
        $"Largest resultant shear force V {convF.unitB} of all elements of all load-cases. " +
        "\nV: the resultant value of the in-cross-section shear forces Vy and Vz " +
        "\nV is calculated at NPoi points along the element." +
        "\nPath structure: Load-case/Beam.");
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

    protected override void SolveInstance(IGH_DataAccess da)
    {
      // Unlike the other obsolete components, the message names BeamForces as the replacement.
      AddRuntimeMessage(
        GH_RuntimeMessageLevel.Error,
        "Please use the BeamForces-component instead. Outdated Quadaria-components may show strange behavior.");
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown, _loadCaseOptions);
      // Re-solves so the component picks up the expanded list on the load-case input.
      ExpireSolution(true);
    }
  }
}
