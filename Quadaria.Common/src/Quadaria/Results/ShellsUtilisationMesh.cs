/*
 * Colors shells and membranes by utilization (stress over strength) for a single state selector.
 * Each visit reads two nodal scalar results for the layer and keeps the one with the larger
 * magnitude at every node. It appends that value to ResValues in node order and adds a copy of the
 * surface mesh moved to the displaced node positions.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using String = System.String;

namespace Quadaria.Results
{
  public class ShellsUtilisationMesh :
    ColoredMeshResultsVisitor
  {
    protected IStateElement2DSelector _stateElementSelector;
    protected feb.SurfaceResultTag _res_tag;
    protected double _z_rel;


    public ShellsUtilisationMesh(Model model, Elements.States.Selectors.StateSelectorSet stateSelectorSet, int layer_ind, ResultsRenderLimits render_lims, feb.SurfaceResultTag tag, double z) :
        base(model, // model
             layer_ind, // int layer_ind
             100.0, // double l_factor
             "stress/strength", // String l_header
             IniConfigData.IniConfig["legend_stress_strength_ratio_number_fmt"].AsFormat("{0,9:0.0}%"), // string legend_number_fmt
             render_lims) // ResultsRenderLimits renderLims
    {
      Legend.ColorSchemeName = "shell_stress_strength_ratio_legend_colors";
      _res_tag = tag;
      _z_rel = z;
      _stateElementSelector = stateSelectorSet.StateElement2DSelector;
    }

    // ModelElementVisitor abstract members

    public override void VisitMembrane(ModelMembrane membrane)
    {
      VisitSurface(membrane);
    }

    public override void VisitShell(ModelShell shell)
    {
      VisitSurface(shell);
    }

    // VisitSurface

    protected void VisitSurface(ModelMembrane surf)
    {
      // Without a finite-element load case index on the selector there are no results to read, so
      // the surface is skipped.
      if (!surf.is_visible || !surf.IsActive || !_stateElementSelector.febLoadCaseIndex.HasValue)
        return;

      if (LayerInd < 0 || LayerInd >= ((CroSec_Shell)surf.crosec).elem_crosecs[0].Layers.Count)
        return;
      
      IMesh cur_mesh  = surf.mesh.DuplicateMesh();
      cur_mesh.ClearVertexColors();

      feb.ShellMesh shmesh  = surf.feMesh(model);

      // Header and factor are reset on every visit; the factor matches the 100 given to the base
      // constructor.
      Legend.Header = "utilization";
      Legend.Factor = 100.0;


      feb.ValueDistributionType vtype =
         Utils.valueDistributionType(IniConfigData.IniConfig.NodalMeshResultsFromElements);
      // The two evaluations differ only in the sign argument, 1.0 versus -1.0. Both use the
      // selector's load case, factor 1.0, the current layer and the configured distribution type.
      feb.VectReal negVals = shmesh.nodalScalarResult(model.febmodel, _res_tag, 1.0, (int)_stateElementSelector.febLoadCaseIndex, 1.0, LayerInd, vtype);
      feb.VectReal posVals = shmesh.nodalScalarResult(model.febmodel, _res_tag, -1.0, (int)_stateElementSelector.febLoadCaseIndex, 1.0, LayerInd, vtype);

      foreach (int i in surf.node_inds)
      {
        var meshInd = shmesh.meshInd(i);
        // meshInd maps the model node index into the finite-element mesh. The larger absolute
        // value wins with its sign kept: -0.8 against 0.5 gives -0.8, and on a tie posVals is
        // used.
        double v = (System.Math.Abs(negVals[meshInd]) > System.Math.Abs(posVals[meshInd])) ? negVals[meshInd] : posVals[meshInd];
        ResValues.Add(v);
      }


      // Vertex k takes the displaced position of the k-th node in node_inds, the same order in
      // which the values were appended above.
      int count = 0;
      foreach(int i in surf.node_inds)
        cur_mesh.SetVertex(count++, model.nodes[i].pos_disp);

      if (surf.partialVisibility)
        cur_mesh = cur_mesh.Partial(surf.visibleSubelementIds);

      Meshes.Add(cur_mesh);
    }
  } // class ShellsUtilisationMesh

} // namespace Quadaria.Results
