/*
 * Colors the bottom and top faces of one shell layer by signed utilization, drawn on the deformed
 * shape. Each visit first averages, per vertex, half the layer height and the layer eccentricity
 * over adjacent faces. Then, for each min/max selector, it builds two displaced meshes, one for
 * each side of the layer. It appends one utilization value per vertex to ResValues, in the same
 * order the meshes are added. Beams and trusses contribute nothing.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using String = System.String;
using Quadaria.Elements.States.Selectors;

namespace Quadaria.Results
{
  public class ShellsUtilisationTopAndBottomLayer :
    ColoredMeshResultsVisitor
  {
    protected List<IStateElement2DSelector> _stateElementSelectors;

    public ShellsUtilisationTopAndBottomLayer(Model model, Elements.States.Selectors.StateSelectorSet stateSelectorSet, int layer_ind, ResultsRenderLimits render_lims) :
        base(model, // model
             layer_ind, // int layer_ind
             100.0, // double l_factor
             "stress/strength", // String l_header
             IniConfigData.IniConfig["legend_stress_strength_ratio_number_fmt"].AsFormat("{0,9:0.0}%"), // string legend_number_fmt
             render_lims) // ResultsRenderLimits renderLims
    {
      Legend.ColorSchemeName = "shell_stress_strength_ratio_legend_colors";
      // Cap generation follows the configuration flag; the base result method calls AddCaps on the
      // collected meshes.
      WithCaps = IniConfigData.IniConfig.WithCaps;
      // The distribution type comes from configuration, with "average" as the default.
      this.ValueDistributionType = Utils.valueDistributionType(IniConfigData.IniConfig["nodal_mesh_results_from_elements"].Like<String>("average"));
      _stateElementSelectors = stateSelectorSet.StateElement2DSelector.splitToMinMaxSelector();
    }


    // ModelElementVisitor abstract members

    public override void VisitBeam(ModelBeam beam)
    { }

    public override void VisitMembrane(ModelMembrane membrane)
    {
      VisitSurface(membrane);
    } // VisitMembrane

    public override void VisitShell(ModelShell shell)
    {
      VisitSurface(shell);
    } // VisitShell

    /// <summary>
    /// Trusses, like beams, add no mesh and no values.
    /// </summary>
    public override void VisitTruss(ModelTruss truss)
    { }


    // VisitSurface

    protected void VisitSurface(ModelMembrane shell)
    {
      if (!shell.is_visible || !shell.IsActive)
        return;

      // Skips surfaces whose first element cross-section has no layer at LayerInd.
      if (LayerInd < 0 || LayerInd >= ((CroSec_Shell)shell.crosec).elem_crosecs[0].Layers.Count)
        return;

      //  calculating nodal layer heights and eccentricities
      List<double> crs_nodal_heights = new List<double>(shell.mesh.Vertices.Count);
      // Per-vertex eccentricity, averaged like the heights but without halving.
      List<double> crs_nodal_eccs    = new List<double>(shell.mesh.Vertices.Count);

      List<int> crs_num_elems = new List<int>(shell.mesh.Vertices.Count);

      for (int i = 0; i < shell.mesh.Vertices.Count; ++i)
      {
        crs_nodal_heights.Add(0.0);
        crs_nodal_eccs.Add(0.0);
        crs_num_elems.Add(0);
      }
      for (int i = 0; i < shell.mesh.Faces.Count; ++i)
      {
        double height = ((CroSec_Shell)shell.crosec).elem_crosecs[i].Layers[LayerInd].height;
        double ecc = ((CroSec_Shell)shell.crosec).elem_crosecs[i].Layers[LayerInd].eccent;
        crs_nodal_heights[shell.mesh.Faces[i].A] += height;
        crs_nodal_heights[shell.mesh.Faces[i].B] += height;
        crs_nodal_heights[shell.mesh.Faces[i].C] += height;

        crs_nodal_eccs[shell.mesh.Faces[i].A] += ecc;
        crs_nodal_eccs[shell.mesh.Faces[i].B] += ecc;
        crs_nodal_eccs[shell.mesh.Faces[i].C] += ecc;

        crs_num_elems[shell.mesh.Faces[i].A] += 1;
        crs_num_elems[shell.mesh.Faces[i].B] += 1;
        crs_num_elems[shell.mesh.Faces[i].C] += 1;
      }
      for (int i = 0; i < shell.mesh.Vertices.Count; ++i)
      {
        if (crs_num_elems[i] != 0)
        {
          // Dividing the height sum by twice the face count gives half the mean layer height. A
          // vertex in two faces of height 0.2 sums to 0.4 and gets 0.4 / 4 = 0.1. Vertices used by
          // no face stay at 0.0.
          crs_nodal_heights[i] /= 2 * crs_num_elems[i];
          crs_nodal_eccs[i] /= crs_num_elems[i];
        }
      }

      shell.feMesh(model);
      IReadOnlyList<Vector3> nodeVecs = shell.normalVectors();
      foreach (var stateSelector in _stateElementSelectors)
      {
        // The nodal state is fetched once per selector and reused for both sides of the layer.
        IStateElement2D stateElement = stateSelector.GetStateNodal(shell, model, out _, this.ValueDistributionType);

        // Calculate mesh deformation and utilization for current 2DElement and stateSelector
        for (int sgn = -1; sgn < 2; sgn += 2)
        {
          // The enclosing loop runs sgn = -1, then +1. sgn is passed into the results position for
          // UtilSigned and also decides on which side of the eccentricity the vertices are placed.
          StateElement2DResultsPosition resultsPosition = new StateElement2DResultsPosition(
            Element2DResultOption.UtilSigned, LayerInd, sgn);
          IEnumerator<double> minMaxResEnumerator = stateElement.GetResultsMinMax(resultsPosition).GetEnumerator();
          // Fresh enumerators per side, since each side walks all nodes again from the start.
          IEnumerator<IStateNode> nodalStatesEnumerator = stateElement.nodeStates().GetEnumerator();

          IMesh newResMesh = shell.mesh.DuplicateMesh();
          for (int i = 0; i < shell.node_inds.Count; ++i)
          {
            nodalStatesEnumerator.MoveNext(); // Move enumerator to current result element
            Vector3 rotatedNodeVec = nodalStatesEnumerator.Current.RotatedVector(nodeVecs[i], out _, model.dp.basic.DisplacementScale);

            minMaxResEnumerator.MoveNext(); // Move enumerator to current result element
            ResValues.Add(minMaxResEnumerator.Current);

            // Each vertex sits at the displaced node plus (sgn * halfHeight + ecc) along the
            // rotated normal. With half height 0.1 and eccentricity 0.05 that is -0.05 for sgn -1
            // and 0.15 for sgn +1.
            Point3 pos = nodalStatesEnumerator.Current.DisplacedPosition(out _,
              out Vector3 _, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector) +
              (sgn * crs_nodal_heights[i] + crs_nodal_eccs[i]) * rotatedNodeVec;
            newResMesh.SetVertex(i, pos);
          }

          // Fix the mesh 
          if (sgn == -1)
            newResMesh.Flip(true, true, true);

          // Add current mesh to the collection
          if (shell.partialVisibility)
            newResMesh = newResMesh.Partial(shell.visibleSubelementIds);
          // Per selector, the -1 mesh is added before the +1 mesh, matching the order of their
          // values in ResValues.
          Meshes.Add(newResMesh);
        }
      }
    }
  } // class ShellsUtilisationTopAndBottomLayer

} // namespace Quadaria.Results
