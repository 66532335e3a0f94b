/*
 * Shows resultant displacement magnitudes of shell and membrane surfaces. For each visible, active
 * surface and each selector from the min/max split, it duplicates the surface mesh and moves its
 * vertices by the scaled nodal translations. It appends one magnitude per node to the inherited
 * ResValues list and the mesh to Meshes.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Elements.States;
using System;
using System.Collections.Generic;
using String=System.String;
using Quadaria.Utilities;
using Quadaria.Elements.States.Selectors;

namespace Quadaria.Results
{
  public class ShellsResultantDisp :
    ElementsResultantDisp
  {
    protected List<IStateElement2DSelector> _stateElementSelectors;

    public ShellsResultantDisp(Model model, StateSelectorSet stateSelectorSet, int layer_ind, ResultsRenderLimits renderLims) :
      base(model, layer_ind, renderLims)
    {
      _stateElementSelectors = stateSelectorSet.StateElement2DSelector.splitToMinMaxSelector();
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
      if (!surf.is_visible || !surf.IsActive)
        return;

      foreach (var minMaxSelector in _stateElementSelectors)
      {
        // Create complement ResultsMesh
        IMesh compResMesh = surf.mesh.DuplicateMesh();
        compResMesh.ClearVertexColors();

        // Nodal states here are always averaged from elements, whatever the configuration says.
        IEnumerable<IStateNode> nodalStates = minMaxSelector.GetStateNodal(
          surf, model, out _ , feb.ValueDistributionType.average).nodeStates();
        int count = 0;

        // With a non-zero scale the translation comes back scaled, so its length divided by the
        // scale is the true magnitude: length 5 at scale 50 gives 0.1. The vertex itself still
        // moves by the full scaled amount.
        if (model.dp.basic.DisplacementScale != 0)
          foreach (IStateNode nState in nodalStates)
          {
            _ = surf.node_inds[count];
            Vector3 delta = nState.GetTranslation(out _, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector);
            ResValues.Add(delta.Length / model.dp.basic.DisplacementScale);
            compResMesh.SetVertex(count, compResMesh.Vertices[count] + delta);
            count++;
          }
        else
        {
          // With scale zero the mesh stays undeformed and magnitudes are taken at scale 1.0, so no
          // division by zero occurs.
          foreach (IStateNode nState in nodalStates)
          {
            Vector3 delta = nState.GetTranslation(out _, 1.0, model.dp.basic.dispProjector.febProjector);
            ResValues.Add(delta.Length);
            count++;
          }
        }
        // Partial keeps only the visible sub-elements; values were already added for every node.
        if (surf.partialVisibility)
          compResMesh = compResMesh.Partial(surf.visibleSubelementIds);
        Meshes.Add(compResMesh);
      } // foreach (var minMaxSelector in _stateElementSelectors)
    }


  } // class ShellsResultantDisp

} // namespace Quadaria.Results
