using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
  /// <summary>
  /// Hidden component that keeps older definitions loading; its Guid must not change.
  /// </summary>
  public class Component_DeformEnergy_GUI_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// An empty string is the default element id; see the handling in SolveInstance.
    /// </summary>
    private static readonly string default_elemId = string.Empty;
    public
    Component_DeformEnergy_GUI_1_OBSOLETE() :
      base("Deformation-Energy (Quadaria3D)",
           "D-Energy",
           "Retrieves deformation energies of the elements of the model.",
           CategoryName.name(),
           SubCategoryName.results()) { Hidden = true; }
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{71BD2702-0C09-49CA-9DD0-F142D33F411E}"); } }
    public override GH_Exposure Exposure
    { get { return GH_Exposure.hidden; } }
    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    { get { return Resources.BendingEnergy; } }
    protected override void
    RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
                            "Analyzed model", "Model",
                            "Model with calculated displacements",
                            GH_ParamAccess.item);
      pManager.AddTextParameter("Element identifiers",
                                "ElemIds",
                                "Identifiers of elements for which to retrieve " +
                                "results. By default all elements are included.",
      GH_ParamAccess.list, default_elemId);
      Params.Input[1].Optional = true;
    }
    protected override void
    RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      UnitConversion kn_m = UnitsConversionFactory.Conv().kNm();
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements");
      pManager.Register_DoubleParam("Axial deformation Energies " + kn_m.unitB,
        "Ax-Energy",
        "Internal axial deformation energy (ADE) " +
        kn_m.unitB +
        " of the selected elements of all load-cases. " +
        "Path-structure: Load-case/Element/{ADE}.");
      pManager.Register_DoubleParam("Bending Energies " + kn_m.unitB,
        "Be-Energy",
        "Internal bending energy (BE) " + kn_m.unitB +
        " of the selected elements of all load-cases. " +
        "Path-structure: Load-case/Element/{BE}.");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.
    /// </param>
    protected override void
    SolveInstance(IGH_DataAccess DA)
    {
      // Converts raw energies to kNm for output; the same unit label is used in the output names
      // set in RegisterOutputParams.
      UnitConversion kn_m = UnitsConversionFactory.Conv().kNm();

      GH_Model ghmodel = null;
      DA.GetData<GH_Model>(0, ref ghmodel);
      if (ghmodel == null) return;

      List<GH_String> ana_cases_str = new List<GH_String>();
      DA.GetDataList(1, ana_cases_str);
      List<String> base_ana_cases = FromGH.Values(ana_cases_str);
      // An empty id list is replaced by a single empty string, which the solver is given in place
      // of explicit ids; the input description says this selects all elements.
      if (base_ana_cases.Count == 0) base_ana_cases.Add(string.Empty);

      List<List<List<double>>> weS;
      List<List<List<double>>> weN;
      // Both result lists are nested as load case, element, layer. weS feeds the axial output and
      // weN the bending output, so the loops below assume weN has the same shape as weS.
      Quadaria.Results.DeformEnergy_1_OBSOLETE.solve(ghmodel.Value, base_ana_cases,
        out weS, out weN);

      // Only weS is checked. An empty outer list is taken to mean the model has no results yet,
      // and the message reports the Grasshopper iteration index as the model number.
      if (weS.Count == 0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
          String.Format("There are no calculated results " +
          "available for model {0}. " +
          "Did you forget to calculate the model?", DA.Iteration));
        return;
      }

      // output data
      var axialDeformationEnergies = new DataTree<double>();
      var bendingEnergies = new DataTree<double>();

      // path for data layers
      GH_Path _p0 = DA.ParameterTargetPath(0);

      // for all load cases
      for (int i = 0; i < weS.Count; i++)
      {
        // path for load cases
        GH_Path _pi = _p0.AppendElement(i);

        // for all elements
        for (int j = 0; j < weS[i].Count; j++)
        {
          // path for elements
          GH_Path _pj = _pi.AppendElement(j);

          // for all layers
          for (int k = 0; k < weS[i][j].Count; k++)
          {
            // Every layer value of an element goes onto the same branch, so each element branch
            // holds one entry per layer.
            axialDeformationEnergies.Add(kn_m.toUnit(weS[i][j][k]), _pj);
            bendingEnergies.Add(kn_m.toUnit(weN[i][j][k]), _pj);
          }
        }
      }

      // output data
      DA.SetData(0, ghmodel);
      DA.SetDataTree(1, axialDeformationEnergies);
      DA.SetDataTree(2, bendingEnergies);
    }
  }
}
