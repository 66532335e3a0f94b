/*
 * Section-force component that writes an axial force and a resultant bending moment for every
 * element, load case and input model into one tree. Each model is cloned and converted with
 * fe2model, and the whole run stops with an error if any model lacks computed member forces.
 * Values are stored under root/model/load case/element paths, and the converted models are passed
 * on to output 0. A warning is added on every run, before any input is read.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;


namespace Quadaria.GHopper.Results.Deprecated
{
  public class SectionForce_0_OBSOLETE : GH_Component
  {

    public SectionForce_0_OBSOLETE()
        : base("Section Forces Deprecated!",
        "S-Force Depr!",
        "Calculate section forces for all elements of the model",
        CategoryName.name(),
        "ZZZ-Deprecated")
    {
    }

    /// <summary>
    /// Saved documents refer to this GUID, so it must stay constant for them to load.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{6B5E480B-A09A-447F-9216-8CD9D4580BA0}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;
  
  protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.SectionForces;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // List access lets one call process several models, each getting its own branch index.
      pManager.AddParameter(new Param_Model(), "Model", "Model", "input model for which to determine section forces.",
          GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
          "model with displacements",
          "Model",
          "Model with displacements calculated");
      pManager.Register_DoubleParam("Section-forces",
      "S-Force",
          "Axial forces N [kN] and resultant Moment M [kNm] of all elements of all load-cases. \n" +
          "N: Compressive forces < 0; tensile forces > 0. \n" +
          "M: the resultant value of the in-cross-section moments My and Mz \n" +
          "M and N are calculated at element end-points. " +
          "For N the one which is the larger by absolute value is returned.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. " +
          "Please use that. Outdated Quadaria-components may show strange behavior.");
      List<GH_Model> gh_models = new List<GH_Model>();
      if (!DA.GetDataList(0, gh_models))
      {
        return;
      }

      DataTree<double> N_axial = new DataTree<double>();
      List<GH_Model> modelPath_out = new List<GH_Model>();
      GH_Path root_path = DA.ParameterTargetPath(0);
      for (int mI = 0; mI < gh_models.Count; ++mI)
      {
        Model model = gh_models[mI].Value.Clone();
        model.fe2model();
        // Returning here ends the whole run, so no outputs are set, even for models processed
        // earlier in the loop.
        if (model.febmodel is null || !model.febmodel.memberForcesReady())
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no calculated results available. Did you forget to calculate the model?");
          return;
        }

        // For example, the second model, third load case and fifth element under input path {0}
        // end up at path {0;1;2;4}.
        GH_Path model_path = root_path.AppendElement(mI);
        for (int lcI = 0; lcI < model.lcCombinationCollection.NumberOfLoadCases; ++lcI)
        {
          GH_Path lc_path = model_path.AppendElement(lcI);
          for (int eI = 0; eI < model.elems.Count; ++eI)
          {
            GH_Path elem_path = lc_path.AppendElement(eI);
            // The branch is created even when no value follows, so every element owns exactly one
            // branch.
            N_axial.EnsurePath(elem_path);
            ModelElement elem = model.elems[eI];
            // Active elements with a finite-element id get two values, N then M; all other
            // elements get a single 0, so branch lengths differ between the two cases.
            if (elem.IsActive && elem.fe_id >= 0)
            {
              double N = elem.elementState(model, lcI).force_axial();
              N_axial.Add(N, elem_path);
              feb.VectReal forceStateEnd1 = model.febmodel.element(elem.fe_id).SWIG_localForceState(model.febmodel, lcI, 0);
              // Components 4 and 5 of the local force state at end 0 are combined as a vector
              // magnitude; for example, 3 and 4 give 5. End 1 is handled the same way below.
              double M_abs1 = Math.Sqrt(forceStateEnd1[4] * forceStateEnd1[4] + forceStateEnd1[5] * forceStateEnd1[5]);
              feb.VectReal forceStateEnd2 = model.febmodel.element(elem.fe_id).SWIG_localForceState(model.febmodel, lcI, 1);
              double M_abs2 = Math.Sqrt(forceStateEnd2[4] * forceStateEnd2[4] + forceStateEnd2[5] * forceStateEnd2[5]);
              // The larger end magnitude is kept; for example, 5 at end 0 and 7 at end 1 give 7.
              // On a tie M_abs2 is taken, which holds the same value.
              double M_combi = (Math.Abs(M_abs1) > Math.Abs(M_abs2)) ? M_abs1 : M_abs2;
              N_axial.Add(M_combi, elem_path);
            }
            else
            {
              N_axial.Add(0, elem_path);
            }
          }
        }
        GH_Model gh_model_out = new GH_Model(model);
        modelPath_out.Add(gh_model_out);
      }
      // Output 0 receives the converted clones in input order, not the original input models.
      DA.SetDataList(0, modelPath_out);
      DA.SetDataTree(1, N_axial);
    }
  }
}
