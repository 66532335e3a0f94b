/*
 * Grasshopper component that gathers beam resultant forces from an analyzed model. SolveInstance
 * reads the model, beam ids, load case, maximum probing distance and number of probing points, and
 * converts the distance from the user's length unit to base units. It calls fe2model on a clone of
 * the model and passes everything to Component_BeamResultantForces.solve, which returns nested
 * lists for N, V and M. Each outer list entry becomes one branch under the input's target path,
 * with values converted from base units to the kN and kNm units. The unit factory supplies unit
 * labels when the parameters are registered and conversion factors at solve time.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.CrossSection;

/// This component calculates beam resultant section forces.
/// \ingroup Results
namespace Quadaria.Results.GUI
{
  public class Component_BeamResultantForce_GUI : GH_Component
  {
    /// <summary>
    /// Default load case; the input description calls this default "all load cases", and the value
    /// is passed to solve unchanged.
    /// </summary>
    const int default_loadcase = -1;
    /// <summary>
    /// Empty identifier used as the default beam id; the description calls this default "all
    /// beams".
    /// </summary>
    const string default_beamId = "";
    /// <summary>
    /// Default maximum probing distance; like any user value, it goes through m.toBase before solve
    /// receives it.
    /// </summary>
    const double default_results_dist = -1;
    /// <summary>
    /// Three probing points per beam element unless the user gives another count or maxL overrules
    /// it.
    /// </summary>
    const int default_results_n = 3;

    public Component_BeamResultantForce_GUI()
      : base("Beam Resultant Forces (quadaria)", "B-Res-Force",
             "Retrieves maximum resultant section forces for all beam elements of the model.",
             "Quadaria", "Results")
    {
      Hidden = true;
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Only the unit label of the length conversion is used here, to name the maxL input.
      UnitsConversionFactory cF = UnitsConversionFactories.Conv();
      UnitConversion m = cF.m();

      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
      pManager.AddTextParameter("Beam identifiers", "BeamIds",
          "Identifiers of beams for which to retrieve results. By default all beams are included.",
          GH_ParamAccess.list, default_beamId);
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter("Load case", "LCase", 
          "Number of loadcase for which to retrieve results. By default results for all load cases are retrieved.",
          GH_ParamAccess.item, default_loadcase);
      Params.Input[2].Optional = true;
      pManager.AddNumberParameter("Maximum probing distance " + m.unitB, "maxL", 
          "Maximum distance " + m.unitB + " between probing points for calculating the maximum resultants.", 
          GH_ParamAccess.item, default_results_dist);
      Params.Input[3].Optional = true;
      pManager.AddIntegerParameter("Number of probing points per element", "NRes",
          "Number of probing points per beam element for calculating the maximum resultants. Can be overruled when" +
          " providing a value for maxL.", GH_ParamAccess.item, default_results_n);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory cF = UnitsConversionFactories.Conv();
      UnitConversion kN = cF.kN();
      UnitConversion kNm = cF.kNm();

      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
      pManager.Register_DoubleParam("Normal Force " + kN.unitB, "N",
        "Largest axial forces N " + kN.unitB + " of all elements of all load-cases. \n" +
        "N: Compressive forces < 0; tensile forces > 0. \nN is calculated at NPoi points along the element. " +
        "For N the one which is the larger by absolute value is returned." +
        "\nPath structure: Load-case/Beam.");
      pManager.Register_DoubleParam("Resultant bending moment " + kNm.unitB, "M",
        "Largest resultant moment M " + kNm.unitB + " of all elements of all load-cases. " +
        "\nM: the largest resultant value of the in-cross-section moments My and Mz \n" +
        "M is calculated at NPoi points along the element." +
        "\nPath structure: Load-case/Beam.");
      pManager.Register_DoubleParam("Resultant shear force " + kN.unitB, "V",
        "Largest resultant shear force V " + kN.unitB + " of all elements of all load-cases. " +
        "\nV: the resultant value of the in-cross-section shear forces Vy and Vz \n" +
        "V is calculated at NPoi points along the element." +
        "\nPath structure: Load-case/Beam.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory cF = UnitsConversionFactories.Conv();
      var m = cF.m();
      var kN = cF.kN();
      var kNm = cF.kNm();

      GH_Model gh_model = null;
      DA.GetData(0, ref gh_model);
      // Without a model, nothing is computed and no output is set.
      if (gh_model == null) return;
      // model: use a copy
      Model m_ = (Model)gh_model.Value.Clone();
      // fe2model is called on the clone before solve reads it.
      m_.fe2model();

      // get ids
      List<GH_String> l = new List<GH_String>();
      DA.GetDataList(1, l);
      List<string> beams = FromGH.Values(l);
      // An empty id list is replaced by a single empty id, the same as the registered default, so
      // solve always gets at least one entry.
      if (beams.Count == 0)
        beams.Add("");

      // Load cases
      GH_Integer load_case = new GH_Integer(default_loadcase);
      DA.GetData(2, ref load_case);
      int LC = load_case.Value;

      // maxl
      double max_dist = default_results_dist;
      DA.GetData(3, ref max_dist);
      // solve works in base length units, so the user value is converted first.
      max_dist = m.toBase(max_dist);

      // n poi
      int nPoi = default_results_n;
      DA.GetData(4, ref nPoi);

      List<List<double>> NLam, VLam, MLam;
      string errMsg;
      try
      {
        // solve fills the three lists for axial force, shear and moment; any exception from it is
        // caught below.
        Component_BeamResultantForces.solve(
          m_, beams, LC, max_dist, nPoi, out NLam, out VLam, out MLam);
      }
      catch (Exception e)
      {
        // DA.Iteration tells the user which model failed when the component runs several times
        // over list or tree input.
        errMsg = "Model of iteration #" + DA.Iteration + ": " + e.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errMsg);
        return;
      }

      // for N-Output
      var tmpSForces_res = new DataTree<double>();
      var tmpSForcesShear_res = new DataTree<double>();
      var tmpSForcesMoment_res = new DataTree<double>();

      var p = DA.ParameterTargetPath(0);

      // NLam.Count sets the number of branches; VLam and MLam are read with the same index, so
      // they must have at least as many entries.
      for (int i = 0; i < NLam.Count; i++)
      {
        // Branch i of all three trees corresponds to entry i of the lists returned by solve.
        GH_Path p0 = p.AppendElement(i);

        foreach (double n in NLam[i])
          tmpSForces_res.Add(kN.toUnit(n), p0);
        foreach (double v in VLam[i])
          tmpSForcesShear_res.Add(kN.toUnit(v), p0);
        foreach (double v in MLam[i])
          tmpSForcesMoment_res.Add(kNm.toUnit(v), p0);
      }

      // finally set data lists
      DA.SetData(0, new GH_Model(m_));
      DA.SetDataTree(1, tmpSForces_res);
      // Moments go to output 2 and shear to output 3, matching the registration order N, M, V
      // rather than the order N, V, M used by solve.
      DA.SetDataTree(2, tmpSForcesMoment_res);
      DA.SetDataTree(3, tmpSForcesShear_res);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{375431C1-5442-4931-ABC9-B7D778646862}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.secondary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.ResultantSectionForces; }
    }
  }
}
