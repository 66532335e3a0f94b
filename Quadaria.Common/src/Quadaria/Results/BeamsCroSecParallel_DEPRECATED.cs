/*
 * Builds a swept cross-section mesh for each visible, active beam or truss and stores it in
 * res_meshes_ under that element. Each visit may run on its own thread. Along the element's length
 * the cross-section outline is sketched at a series of stations, and the sketches are joined into
 * one mesh. A station uses the displaced coordinate system once displacements exist, or the
 * undeformed axis otherwise. Vertex colours come from the element, its cross-section or its
 * material, depending on the display setting. Result then runs the inherited result, which
 * computes normals and collects the meshes in visit order.
 */
using System.Collections.Generic;
using System.Drawing;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Results
{
  /// <summary>
  /// Visitor class for computing cross-sections of beam elements.
  /// </summary>
  public class BeamsCroSecParallel_DEPRECATED : MeshResultsVisitorParallel
  {
    protected IStateElement1DSelector _stateSelector;

    /// <summary>
    /// WithCaps comes from the global configuration and is later handed to generateBeamMesh rather
    /// than used for pairwise capping.
    /// </summary>
    public
    BeamsCroSecParallel_DEPRECATED(Model model, IStateElement1DSelector stateSelector,
        int layer_ind = 0, bool includeInvisibleElements = false) : base(model, layer_ind, includeInvisibleElements)
    {
      WithCaps = IniConfig.WithCaps;
      this._stateSelector = stateSelector;
    }

    public override void
    VisitBeam(ModelBeam beam)
    {
      VisitElementStraightLine(beam);
    }

    public override void
    VisitTruss(ModelTruss truss)
    {
      VisitElementStraightLine(truss);
    }

    /// <summary>
    /// Finalize the result after calling the visitor.
    /// </summary>
    public void
    Result(List<IMesh> meshes)
    {
      result(meshes, out _, out _);
    }

    private void
    VisitElementStraightLine(ModelElementStraightLine element)
    {
      var meshes = new List<IMesh>();

      // A hidden element is still meshed when includeInvisibleElements_ is set, but an inactive
      // one never is.
      if (element.is_visible || this.includeInvisibleElements_)
      {
        if (element.IsActive)
        {
          AddCrossSectionMesh(element, meshes, model);
        }
      }

      // Every visited element gets a key, possibly with an empty list. Each call builds its own
      // list and writes only its own key into the concurrent dictionary, so parallel visits share
      // no mutable list.
      res_meshes_[element] = meshes;
    }

    private void
    AddCrossSectionMesh(ModelElementStraightLine element, List<IMesh> meshes,
        Model model)
    {
      feb.Element fe_elem = model.febmodel.element(element.fe_id);

      // At least one face per outline, so a setting of 0 or less becomes 1.
      int nCroSecFaces = System.Math.Max(model.dp.beam.nCroSecFaces, 1);
      double maxSectLength = model.dp.basic.maxSectLength;
      int elementSectNum = model.dp.beam.elementSectNumber;
      bool withEccentricities = model.dp.basic.DisplayEccentricities;

      double length = element.elementLength(fe_elem);
      Interval3 dom = Interval3.Create(0, length);
      // Station positions cover [0, length]. Their spacing is decided by Split from the maximum
      // section length and the section count.
      IEnumerable<double> local_us = dom.Split(maxSectLength, elementSectNum);

      var mesh = new Mesh3();
      meshes.Add(mesh);

      int nsecs = 0;
      foreach (double local_u in local_us)
      {
        Point3 ptU;
        Vector3[] orts;
        // With displacements, the station point and axes come from the selected 1D state,
        // displaced by DisplacementScale through the display projector. Without them, the
        // undeformed axis point is used, shifted by eccentricities when these are displayed, along
        // with the element's local axes.
        if (model.displacementsReady())
        {
          var cs = element.GetState1D(
                  local_u, model, _stateSelector, false, out _, out _
              ).DisplacedCoordinateSystem(false,
                  model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector);
          ptU = cs.Origin;
          orts = cs.ToVector3Array();
        }
        else
        {
          ptU = Utilities.ToSynoRo.Convert(fe_elem.pointOnAxis(local_u, withEccentricities)).ToPoint3();
          orts = element.localCoSys(fe_elem);
        }
        // No values list is passed, so no per-vertex result values are produced; the generator
        // below therefore receives an empty list.
        element.crosec.sketch(mesh, null, ptU, orts, null, null, nCroSecFaces, true, true);

        nsecs++;
      }

      // nsecs tells the generator how many outline rings were sketched into the mesh.
      Utils.generateBeamMesh(mesh, new List<double>(),
          element.crosec.sketchGroupSizes(nCroSecFaces), 0, nsecs, element.crosec.sketchFlipFaceNormals(),
          WithCaps);

      // Add color
      Color? elemCol;
      switch (model.dp.basic.structureColor)
      {
        case StructureColorType.ColorElements:
          elemCol = element.color;
          break;
        case StructureColorType.ColorCrossSection:
          elemCol = element.crosec.color;
          break;
        case StructureColorType.ColorMaterials:
          elemCol = element.crosec.material.color;
          break;
        default:
          elemCol = null;
          break;
      }
      // Colouring is skipped when no scheme applies; otherwise one colour is added per vertex
      // present after generateBeamMesh.
      if (elemCol != null)
      {
        for (int i = 0; i < mesh.Vertices.Count; i++)
        {
          mesh.AddVertexColor((Color)elemCol);
        }
      }
    }
  }
}
