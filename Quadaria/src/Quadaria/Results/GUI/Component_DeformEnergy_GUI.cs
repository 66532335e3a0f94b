/*
 * Grasshopper component that takes an analyzed model and asks Component_DeformEnergy.solve for
 * axial and bending deformation energies per load case and element. It converts each value with
 * the conversion from kNm() and outputs the two sets as data trees beside the unchanged model.
 * RegisterOutputParams fixes the output order (model, axial, bending), and SolveInstance relies on
 * that order when it calls SetData and SetDataTree with indices 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino.Geometry;
using Grasshopper.Kernel;

namespace Quadaria.Results.GUI
{
  public class Component_DeformEnergy_GUI : GH_Component
  {
    public Component_DeformEnergy_GUI()
      : base("Deformation-Energy (quadaria)", "D-Energy",
          "Retrieves deformation energies of the elements of the model.",
          "Quadaria", "Results")
    {
      // Hidden turns the component's preview off by default.
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      // Grasshopper identifies the component by this GUID in saved definitions, so changing it
      // breaks files that already use the component.
      get { return new Guid("{70094173-C429-4872-8FBA-4D0F556077A5}"); }
    }
    public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.bendingEnergy;
      }
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Quadaria.Models.Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements",
        GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // The conversion is fetched here only for its unitB label, so the output names show the same
      // unit that SolveInstance converts to.
      Utilities.UnitsConversionFactory units = 
        Utilities.UnitsConversionFactories.Conv();
      Utilities.UnitConversion energyToKNm = units.kNm();
      pManager.RegisterParam(
        new Quadaria.Models.Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements");
      pManager.Register_DoubleParam(
        "Axial deformation Energies " + energyToKNm.unitB, 
        "Ax-Energy",
        "Internal axial deformation energy (ADE) " +
        energyToKNm.unitB + 
        " of all elements of all load-cases. Path-structure: " + 
        "Load-case/Element/{ADE}.");
      pManager.Register_DoubleParam(
        "Bending Energies " + energyToKNm.unitB, 
        "Be-Energy",
        "Internal bending energy (BE) " + 
        energyToKNm.unitB + 
        " of all elements of all load-cases. Path-structure: " + 
        "Load-case/Element/{BE}.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      Utilities.UnitsConversionFactory conv = 
        Utilities.UnitsConversionFactories.Conv();
      Utilities.UnitConversion energyToKNm = conv.kNm();
      Quadaria.Models.GH_Model gh_model = null;
      // If the input is empty or cannot be read, gh_model stays null and the method returns with
      // no output and no message.
      DA.GetData(0, ref gh_model);
      if (gh_model == null) { return; }

      List<List<List<double>>> axResults;
      List<List<List<double>>> beResults;
      // Both results are nested lists indexed as [load case][element][value]. An element's inner
      // list may hold several values, and each one goes into that element's branch.
      Component_DeformEnergy.solve(gh_model.Value, 
        out axResults, out beResults);

      // An empty outer list means no load case has results, so the model is treated as
      // uncalculated and an error is raised. DA.Iteration counts solve iterations, so when a list
      // of models flows in, the message tells which one failed.
      if (axResults.Count==0)
      {
        this.AddRuntimeMessage( 
          GH_RuntimeMessageLevel.Error,
          "There are no calculated results available for model " 
          + DA.Iteration + ". Did you forget to calculate the model?");
        return;
      }
 
      Grasshopper.DataTree<double> axResultsTree =
        new Grasshopper.DataTree<double>();
      Grasshopper.DataTree<double> beResultsTree =
        new Grasshopper.DataTree<double>();

      // Branches extend the input's target path so results stay matched to their model when
      // several models flow in. For target path {0}, load case 1 and element 3, the branch is
      // {0;1;3}.
      Grasshopper.Kernel.Data.GH_Path gPath = DA.ParameterTargetPath(0);

      for (int lcInd = 0; lcInd < axResults.Count; ++lcInd)
      {
        Grasshopper.Kernel.Data.GH_Path lcPath = gPath.AppendElement(lcInd);
        for (int eleInd = 0; eleInd < axResults[lcInd].Count; ++eleInd)
        {
          Grasshopper.Kernel.Data.GH_Path elePath = lcPath.AppendElement(eleInd);
          // beResults is read with the index ranges of axResults, so solve must return both with
          // the same shape.
          for (int nodInd = 0; nodInd < axResults[lcInd][eleInd].Count; ++nodInd)
          {
            axResultsTree.Add(energyToKNm.toUnit(axResults[lcInd][eleInd][nodInd]),
              elePath);
            beResultsTree.Add(energyToKNm.toUnit(beResults[lcInd][eleInd][nodInd]),
              elePath);
          }
        }
      }

      // Outputs are set by index in registration order: model, axial, bending.
      DA.SetData(0, gh_model);
      DA.SetDataTree(1, axResultsTree);
      DA.SetDataTree(2, beResultsTree);
    }

  }
}
