/*
 * Grasshopper component that runs a first-order (ThI) deflection analysis on a model with no
 * further settings. It checks the licence and the model's fitness, calls AnalyzeThI.solve, and
 * returns the solved model with per-load-case maximum displacement, gravity resultant and
 * elastic-energy change. A failed licence check, an unfit model or a solver exception each add an
 * Error and return before any output is set. Solver warnings are added as Remarks only after a
 * successful solve. Output labels and value conversion use the same cm, kN and kNm unit objects.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Algorithms;
using Quadaria.Licenses;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  public class Component_AnalyzeThI_1_OBSOLETE : GH_Component
  {

    public Component_AnalyzeThI_1_OBSOLETE() :
      base(" Analyze (Quadaria3D)", "Analyze",
        "Calculates the deflections of a given model using first order theory " +
        "for small deflections.",
        CategoryName.name(),
        SubCategoryName.algorithms())
    {
      // Turns off the viewport preview for this component.
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      // Grasshopper matches saved definitions to this class by this GUID, so changing it would
      // stop existing files from finding the component.
      get { return new Guid("{2CE79995-EF14-4BAF-AE62-BFDC86BD223B}"); }
    }


    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar while still letting it load from
      // existing definitions.
      get { return GH_Exposure.hidden; }
    }


    /// <summary>
    /// Provides an Icon for this component.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.AnalyseThI; }
    }


    /// <summary>
    /// registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams
      (GH_Component.GH_InputParamManager pManager)
    {

      // Fill key-value pairs for input variables
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to calculate deflections",
        GH_ParamAccess.item);

    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams
      (GH_Component.GH_OutputParamManager pManager)
    {
      // Labels are taken from the same unit objects that SolveInstance later uses to convert the
      // values.
      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      pManager.RegisterParam(new Param_Model(),
        "Calculated model", "Model", "Model with displacements calculated");

      pManager.Register_DoubleParam("Maximum displacement "
        + unitsCF.cm().unitB, "Disp",
        "Maximum displacement " + unitsCF.cm().unitB
        + " of each load-case of the model at end-points and mid-points " +
         "of elements");

      pManager.Register_DoubleParam("Resulting force of gravity "
        + unitsCF.kN().unitB, "G", "Resulting force of gravity "
        + unitsCF.kN().unitB + " of each load-case of the model");

      pManager.Register_DoubleParam("Elastic Energy Change "
        + unitsCF.kNm().unitB, "DEnergy", "Change of the internal elastic energy "
        + unitsCF.kNm().unitB + " of each load-cases of the model computed as the "
        + "scalar product of external nodal loads and nodal displacements.");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Model gh_model = null;
      // Without a model nothing is computed and no message is added.
      if (!DA.GetData(0, ref gh_model))
        return;

      Model model = gh_model.Value;

      string licenseMsg;
      // The licence is checked before model fitness, so an invalid licence is reported even for an
      // unfit model.
      if (!License.license_is_valid(model, out licenseMsg))
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, licenseMsg);
        return;
      }

      // check fit of model
      if (!model.fitForDisplacementCalculation())
      {
        // Here an unfit model is an Error, so the component shows an error state instead of a
        // note.
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          model.fitForDisplacementsCalculationMsg()
          );
        return;
      }

      IReadOnlyList<double> maxDispPerLoadCase;
      IReadOnlyList<double> GPerLoadCase;
      IReadOnlyList<double> spercLCase;
      string warningMsg;

      // solve fills the three per-load-case lists and the warning, and replaces model through its
      // last out parameter. The returned model is what goes to output 0.
      try
      {
        // calculate deflections
        AnalyzeThI.solve(model,
          out maxDispPerLoadCase,
          out GPerLoadCase,
          out spercLCase,
          out warningMsg,
          out model);
      }
      catch (Exception ex)
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          ex.Message);
        return;
      }

      // This check sits outside the try and runs only when solve returned normally, which
      // guarantees warningMsg was assigned.
      if (warningMsg != string.Empty)
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Remark,
          warningMsg);
      }

      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      DA.SetData(0, new GH_Model(model));
      // Each list holds one value per load case and is converted with the unit object whose label
      // was registered for that output.
      DA.SetDataList(1, unitsCF.cm().toUnit(maxDispPerLoadCase));
      DA.SetDataList(2, unitsCF.kN().toUnit(GPerLoadCase));
      DA.SetDataList(3, unitsCF.kNm().toUnit(spercLCase));
    }
  }
}
