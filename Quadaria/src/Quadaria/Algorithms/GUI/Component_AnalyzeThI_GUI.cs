/*
 * Exposes a Grasshopper component that runs first-order analysis on one model and publishes the
 * calculated model plus three per-load-case result lists. SolveInstance reads the model, checks
 * the license and then the model's fitness for calculation, calls Component_ThIAnalyze.solve, and
 * writes the results. The same unit conversion factory names the output parameters in
 * RegisterOutputParams and converts the values in SolveInstance, so the labels match the numbers.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Algorithms.GUI
{
  /// <summary>
  /// This class represents this component's GUI within grasshopper.
  /// </summary>
  public class Component_AnalyzeThI_GUI : GH_Component
  {
    public Component_AnalyzeThI_GUI()
      : base("AnalyzeThI (quadaria)", "AnalyzeThI",
             "Calculates the deflections of a given model" +
             " using first order theory for small deflections.",
             "Quadaria", "Algorithms")
    { Hidden = true; }

    protected override void RegisterInputParams
    (GH_Component.GH_InputParamManager pManager)
    {
      // model input
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to calculate deflections",GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams
      (GH_Component.GH_OutputParamManager pManager)
    {
        UnitsConversionFactory conv =
            UnitsConversionFactories.Conv();

        pManager.RegisterParam(new Param_Model(), "Calculated model", "Model",
            "Model with displacements calculated");
        // The unit label from the conversion factory goes into both the parameter name and its
        // description, so the shown unit follows the active unit setting.
        pManager.Register_DoubleParam("Maximum displacement " +
            conv.m().unitB, "Disp",
            "Maximum displacement " + conv.m().unitB +
            " of each load-case of the model at end-points and mid-points" +
            " of elements");
        pManager.Register_DoubleParam("Resulting force of gravity " +
            conv.kN().unitB, "G",
            "Resulting force of gravity " + conv.kN().unitB +
            " of each load-case of the model");
        pManager.Register_DoubleParam("Elastic energy " + conv.kNm().unitB,
            "Energy", "Internal elastic energy " + conv.kNm().unitB +
            " of each load-cases of the model");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
        GH_Model ghmodel = null;
        // With no model connected the component stops here and sets no outputs.
        if (!DA.GetData(0, ref ghmodel))
        {
            return;
        }
        Model m = ghmodel.Value;

        // A failed license check returns with no message from this component.
        if (!Licenses.Component_License.license_is_valid(this, m)) return;

        // The fitness check runs before the solver, so an unfit model reports the model's own
        // explanation rather than a solver exception.
        if (!m.fitForCalculation())
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                m.fitForCalculationMsg());
            return;
        }

        List<double> maxDisplacements, resultingGValues;
        List<double> modelEnergies;
        try
        {
            // The final out argument overwrites m, so from here on m is the calculated model
            // returned by the solver, not the input model.
            Component_ThIAnalyze.solve(m, out maxDisplacements,
                out resultingGValues, out modelEnergies, out m);
        }
        catch (Exception e)
        {
            // Any solver exception becomes an error message on the component, and all four outputs
            // stay unset.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
            return;
        }
        UnitsConversionFactory conv =
            UnitsConversionFactories.Conv();
        // Output indexes 0 to 3 follow the order of registration in RegisterOutputParams; the
        // three lists are converted from internal values into the same units named there.
        DA.SetData(0, new GH_Model(m));
        DA.SetDataList(1, conv.m().toUnit(maxDisplacements));
        DA.SetDataList(2, conv.kN().toUnit(resultingGValues));
        DA.SetDataList(3, conv.kNm().toUnit(modelEnergies));
    }

    public override Guid ComponentGuid
    { get { return new Guid("{FDD3C0AC-28A6-4F8E-A9A6-700A44F98F9C}"); } }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
        get { return Properties.Resources.AnalyseThI; }
    }
  }
}
