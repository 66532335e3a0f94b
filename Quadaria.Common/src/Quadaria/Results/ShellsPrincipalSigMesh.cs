/*
 * Shows principal stresses on shells and membranes as colored meshes drawn at a chosen layer in
 * the deformed shape. The constructor sets up the legend and splits the state selector into a list
 * of selectors. Each visit averages the layer eccentricity at every vertex, then works through
 * each selector in turn. Per selector it duplicates the surface mesh and moves its vertices to
 * displaced, offset positions. It also appends one value per vertex to ResValues, which the base
 * result method turns into vertex colors.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using String = System.String;

namespace Quadaria.Results
{
  public class ShellsPrincipalSigMesh :
    DeformedColoredMeshResultsVisitor
  {
    private StateElement2DResultsPosition _resultsPosition;
    private List<IStateElement2DSelector> _stateElementSelectors;


    public ShellsPrincipalSigMesh(Model model, StateSelectorSet stateSelectorSet, StateElement2DResultsPosition resultsPosition, ResultsRenderLimits renderLims) :
      base(model, // model
           resultsPosition.LayerInd, // int layer_ind
           UnitsConversionFactory.Conv().MaterialStress().toUnit(1.0), // double l_factor
           "stress" + UnitsConversionFactory.Conv().MaterialStress().unitB, // String l_header
           IniConfigData.IniConfig["legend_strain_number_fmt"].AsFormat("{0,9:0.00e+00}"), // string legend_number_fmt
           renderLims) // ResultsRenderLimits renderLims
    {
      _resultsPosition = resultsPosition;
      // Only Sig1, Sig2 and SigVSigned get their own color scheme and a reset header and factor;
      // other options keep what the base constructor set.
      switch (_resultsPosition.ResultOption)
        {
        case Element2DResultOption.Sig1: Legend.ColorSchemeName = "shell_sig1_legend_colors"; break;
        case Element2DResultOption.Sig2: Legend.ColorSchemeName = "shell_sig2_legend_colors"; break;
        case Element2DResultOption.SigVSigned: Legend.ColorSchemeName = "shell_sigV_legend_colors"; break;
        }
      if (_resultsPosition.ResultOption == Element2DResultOption.Sig1 ||
        _resultsPosition.ResultOption == Element2DResultOption.Sig2 ||
        _resultsPosition.ResultOption == Element2DResultOption.SigVSigned)
        {
        Legend.Header = "stress" + UnitsConversionFactory.Conv().MaterialStress().unitB;
        Legend.Factor = UnitsConversionFactory.Conv().MaterialStress().toUnit(1.0);
        }
      // Each selector in this list yields its own mesh and its own run of values for every visited
      // surface.
      _stateElementSelectors = stateSelectorSet.StateElement2DSelector.splitToMinMaxSelector();
    }
    
    // ModelElementVisitor abstract members

    public override void VisitMembrane(ModelMembrane shell)
    {
      VisitSurface(shell);
    }

    public override void VisitShell(ModelShell shell)
    {
      VisitSurface(shell);
    }

    // VisitSurface

    protected void VisitSurface(ModelMembrane shell)
    {
      if (!shell.is_visible || !shell.IsActive)
        return;

      // Skips surfaces whose first element cross-section has no layer at LayerInd.
      if (LayerInd < 0 || LayerInd >= ((CroSec_Shell)shell.crosec).elem_crosecs[0].Layers.Count)
        return;

      feb.ValueDistributionType vtype =
        Utils.valueDistributionType(IniConfigData.IniConfig.NodalMeshResultsFromElements);

      // Averages each vertex's layer eccentricity over the faces that use it. A vertex in three
      // faces with eccentricities 0.1, 0.1 and 0.4 gets 0.2. A vertex used by no face keeps 0.0
      // because the division is skipped.
      List<double> crs_nodal_heights = new List<double>(shell.mesh.Vertices.Count);
      List<int> crs_num_elems = new List<int>(shell.mesh.Vertices.Count);
      int i;
      for (i = 0; i < shell.mesh.Vertices.Count; ++i)
      {
        crs_nodal_heights.Add(0.0);
        crs_num_elems.Add(0);
      }
      for (i = 0; i < shell.mesh.Faces.Count; ++i)
        {
        double ecc = ((CroSec_Shell)shell.crosec).elem_crosecs[i].Layers[LayerInd].eccent;
        crs_nodal_heights[shell.mesh.Faces[i].A] += ecc;
        crs_nodal_heights[shell.mesh.Faces[i].B] += ecc;
        crs_nodal_heights[shell.mesh.Faces[i].C] += ecc;
        crs_num_elems[shell.mesh.Faces[i].A] += 1;
        crs_num_elems[shell.mesh.Faces[i].B] += 1;
        crs_num_elems[shell.mesh.Faces[i].C] += 1;
      }
      for (i = 0; i < shell.mesh.Vertices.Count; ++i)
      {
        if (crs_num_elems[i] != 0)
          crs_nodal_heights[i] /= crs_num_elems[i];
      }
      feb.ShellMesh shmesh = shell.feMesh(model);

      // Normals are indexed by the same position as node_inds and the mesh vertices.
      IReadOnlyList<Vector3> nodeVecs = shell.normalVectors();
      foreach (var stateSelector in _stateElementSelectors)
      {
        IEnumerator<double> minMaxResEnumerator;
        IEnumerator<IStateNode> nodalStatesEnumerator;

        List<List<int>> groupedInds;
        // vtype, read from configuration, decides how element results are combined into nodal
        // states.
        IStateElement2D stateElement = stateSelector.GetStateNodal(shell, model, out groupedInds, vtype);
        minMaxResEnumerator = stateElement.GetResultsMinMax(_resultsPosition).GetEnumerator();
        nodalStatesEnumerator = stateElement.nodeStates().GetEnumerator();


        // A fresh copy per selector leaves the shell's own mesh unchanged.
        IMesh newResMesh = shell.mesh.DuplicateMesh();

        int vertIndOffset;
        // Assumes node_inds, mesh vertices, nodal states and min/max results all line up by index
        // i, so both enumerators advance once per node.
        for (i = 0; i < shell.node_inds.Count; ++i)
        {
          nodalStatesEnumerator.MoveNext(); // Move enumerator to current result element
          Vector3 rotatedNodeVec = nodalStatesEnumerator.Current.RotatedVector(nodeVecs[i], out vertIndOffset, model.dp.basic.DisplacementScale);

          minMaxResEnumerator.MoveNext(); // Move enumerator to current result element
          // Values are appended in vertex order, which is the order the base result method
          // consumes them.
          ResValues.Add(minMaxResEnumerator.Current);

          // The displaced node is pushed along its normal, rotated with the node's deformation, by
          // the averaged eccentricity, so the mesh is drawn at the layer's eccentric position.
          Point3 pos = nodalStatesEnumerator.Current.DisplacedPosition(out vertIndOffset,
            out Vector3 _, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector) + crs_nodal_heights[i] * rotatedNodeVec;
          newResMesh.SetVertex(i, pos);
        }
        // Cutting down to the visible sub-elements happens after the values for all nodes were
        // added.
        if (shell.partialVisibility)
          newResMesh = newResMesh.Partial(shell.visibleSubelementIds);
        Meshes.Add(newResMesh);
      }


    }

  }; // class ShellsPrincipalSigMesh

} // namespace Quadaria.Results
