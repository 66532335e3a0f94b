/*
 * For each model in the input list, this code clones the model, prepares the clone with fe2model,
 * and requires its finite-element displacements to be ready. It then writes six doubles per node
 * (three translations, then three rotations) into one tree. The branch path is the input's target
 * path plus the model index and the load-case index. The processed clones are output as a list
 * alongside the tree. A warning about a newer version is posted on every run. If any model lacks
 * results, an error is posted and nothing is output, including models already processed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;

using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Utilities;

using Rhino.Geometry;


namespace Quadaria.GHopper.Results.Deprecated
{
  public class NodalDisp_0_OBSOLETE : Grasshopper.Kernel.GH_Component
  {
    public NodalDisp_0_OBSOLETE()
      : base("Nodal Displacements Deprecated!", "Disp Depr!",
        "Output nodal displacements: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
        CategoryName.name(),
        "ZZZ-Deprecated")
    {
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{2BE5D359-3295-43A6-A42C-AB998F99A673}"); }
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// Supplies the icon through the 24x24 icon override instead of the Icon property that the
    /// other components use.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Properties.Resources.Displacement;
      }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // List access hands all models to one SolveInstance call, which is why the model index
      // becomes part of each output path.
      pManager.AddParameter(new Param_Model(), "Model", "Model", "input model for which to determine section forces.",
        GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "model with displacements", "Model", "Model with displacements calculated");
      pManager.Register_DoubleParam("Nodal displacements", "Disp",
        "Nodal displacements: translations (t) and rotations (r) in global x-, y-, and z-direction. For all load-cases and elements. Path-structure: Model/Loadcase/Node/{tx, ty, tz, rx, ry, rz}.");
    }
    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>  

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");

      List<GH_Model> ghmodelList = new List<GH_Model>();
      // GetDataList returns false when no model arrives, and the method then exits with only the
      // warning posted.
      if(!DA.GetDataList(0, ghmodelList))
        return;

      DataTree<double> ghTree = new DataTree<double>();
      List<GH_Model> modelList = new List<GH_Model>();
      GH_Path parentPath = DA.ParameterTargetPath(0);
      // ================================================================
      for (int mi = 0; mi < ghmodelList.Count; mi++)
      {
        Quadaria.Models.Model ghmodel = ghmodelList[mi].Value.Clone();
        ghmodel.fe2model();

        // Returning here skips both SetData calls, so results gathered for earlier models in the
        // list are dropped as well.
        if(ghmodel.febmodel == null || !ghmodel.febmodel.displacementsReady())
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no calculated results available. Did you forget to calculate the model?" );
          return;
        }

        var model_path = parentPath.AppendElement(mi);
        // The load-case count comes from the combination collection, while states are read from
        // febmodel with the same index li, so febmodel must hold a state for each of those load
        // cases.
        for (int li = 0; li < ghmodel.lcCombinationCollection.NumberOfLoadCases; li++)
        {
          var lc_path = model_path.AppendElement(li);
          for (int ni = 0; ni < ghmodel.febmodel.numberOfNodes(); ni++)
          {
            var nstate = ghmodel.febmodel.state(li).nodeState(ni);

            //translations:
            var transl = nstate.disp_trans_global();
            // Values go in as tx, ty, tz, rx, ry, rz, so node ni occupies positions 6*ni to 6*ni+5
            // of its branch; e.g. model 0, load case 1, node 3 fills entries 18 to 23 of branch
            // {p;0;1}.
            ghTree.Add(transl.x(), lc_path);
            ghTree.Add(transl.y(), lc_path);
            ghTree.Add(transl.z(), lc_path);

            //rotations:
            var rotl = nstate.disp_rotat_global();
            // Unlike the translations, rotations are added without any unit conversion.
            ghTree.Add(rotl.x(), lc_path);
            ghTree.Add(rotl.y(), lc_path);
            ghTree.Add(rotl.z(), lc_path);
          }
        }

        // The output carries the processed clone, including what fe2model set up, in the same
        // order as the input list.
        GH_Model outModel = new GH_Model(ghmodel);
        modelList.Add(outModel);
      }

      DA.SetDataList(0, modelList);
      DA.SetDataTree(1, ghTree);
    }
  }
}
