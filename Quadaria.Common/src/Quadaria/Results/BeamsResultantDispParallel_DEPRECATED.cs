/*
 * Builds a swept cross-section mesh for each visible and active beam or truss, placed on the
 * displaced coordinate system and paired with values from the resultant translational
 * displacement. Both are stored in one item under the element in res_items_. Stations along the
 * element come from splitting its length, and at each one the selected 1D state supplies both the
 * displacement and the displaced axes.
 */
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Results
{
  public class BeamsResultantDispParallel_DEPRECATED : ElementsResultantDispParallel
  {
    /// <summary>
    /// Selector handed to GetState1D for every station.
    /// </summary>
    protected IStateElement1DSelector _stateElementSelector;

    public
    BeamsResultantDispParallel_DEPRECATED(Model model, IStateElement1DSelector stateElementSelector,
        int layer_ind, ResultsRenderLimits render_lims) : base(model, layer_ind, render_lims)
    {
      WithCaps = IniConfig.WithCaps;
      _stateElementSelector = stateElementSelector;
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

    private void
    VisitElementStraightLine(ModelElementStraightLine element)
    {
      // There is no option to include hidden elements here, and a skipped element gets no entry in
      // res_items_ at all.
      if (!(element.is_visible && element.IsActive))
      {
        return;
      }

      // Meshes and values are filled into the same item so the values stay tied to that element's
      // mesh.
      var item = new ColoredMeshResultsParallel_Item();

      AddDisplacementMesh(element, model, item.meshes, item.values);

      res_items_[element] = item;
    }

    private void
    AddDisplacementMesh(ModelElementStraightLine element, Model model,
        ICollection<IMesh> meshes, List<double> resultantValues)
    {
      feb.Element fe_elem = model.febmodel.element(element.fe_id);

      var projector = model.dp.basic.dispProjector.febProjector;
      var displacementScale = model.dp.basic.DisplacementScale;

      double maxSectLength = model.dp.basic.maxSectLength;
      int elementSectNum = model.dp.beam.elementSectNumber;

      int nCroSecFaces = System.Math.Max(model.dp.beam.nCroSecFaces, 1);

      double length = element.elementLength(fe_elem);
      Interval3 dom = Interval3.Create(0, length);
      IEnumerable<double> local_us = dom.Split(maxSectLength, elementSectNum);

      var mesh = new Mesh3();
      meshes.Add(mesh);

      int nsecs = 0;
      foreach (var local_u in local_us)
      {
        IStateElement1D state = element.GetState1D(local_u, model, _stateElementSelector,
            false, out _, out _);

        // The resultant displacement goes in as the third argument with the first two zero. The
        // same object is given as both strain arguments of sketch, so each station's outline is
        // sketched from that single displacement result.
        feb.CroSecStrain area_axis_strain = new feb.CroSecStrain(0, 0,
            state.GetResultantTranslationalDisplacements(out _, projector));

        CoordinateSystem3 cs = state.DisplacedCoordinateSystem(false, displacementScale, projector);

        Vector3[] ort = cs.ToVector3Array();
        Point3 ptU = cs.Origin;

        element.crosec.sketch(mesh, resultantValues, ptU, ort, area_axis_strain,
            area_axis_strain, nCroSecFaces, true, true);

        nsecs++;
      }

      // The same values list that sketch received is handed to the generator together with the
      // number of sketched sections.
      Utils.generateBeamMesh(mesh, resultantValues,
          element.crosec.sketchGroupSizes(nCroSecFaces), 0, nsecs, element.crosec.sketchFlipFaceNormals(),
          WithCaps);
    }
  }
}
