/*
 * Builds strain-colored 3D meshes for beams and trusses, one result item per visible, active
 * element, stored in res_items_ keyed by element. Both visitor methods send their element to one
 * private handler, which calls the static AddStrainMesh with the material's modulus E(0) for both
 * tension and compression. AddStrainMesh samples the element at stations along its length and
 * sketches one cross-section ring per displaced station from that station's tension and
 * compression strains. It then joins the rings into a single mesh and writes the values into the
 * caller's list. The stress and utilization visitors below reuse AddStrainMesh with other moduli.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;

using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Elements.States.Selectors;

using feb;

namespace Quadaria.Results
{
  public class BeamsStrainMeshParallel_DEPRECATED : ColoredMeshResultsVisitorParallel
  {
    /// <summary>
    /// Chooses which load combination each station's state is read from; it is set once in the
    /// constructor and passed to every AddStrainMesh call.
    /// </summary>
    protected IStateElement1DSelector _stateElement1DSelector;
    public BeamsStrainMeshParallel_DEPRECATED
    (
      Models.Model model,
      IStateElement1DSelector stateElement1DSelector,
      int layer_ind,
      ResultsRenderLimits render_lims
    )
      : base(
          model
        , layer_ind
        , UnitsConversionFactory.Conv().mystrain().toUnit(1.0)
        , "strain" + UnitsConversionFactory.Conv().mystrain().unitB
        , IniConfigData.IniConfig["legend_strain_number_fmt"].AsFormat("{0,9:0.00e+00}")
        , render_lims
      )
    {
      // Use the Legend color scheme that was appropriate for beam stress results.
      Legend.ColorSchemeName = "beam_stress_legend_colors";

      // Just generate the lateral meshes if WithCaps is false.
      base.WithCaps = IniConfigData.IniConfig.WithCaps;

      _stateElement1DSelector = stateElement1DSelector;
    }


    /// <summary>
    /// Add the strain colored mesh.
    /// </summary>
    /// <param name="ETen">E modulus for tension</param>
    /// <param name="ECom">E modulus for compression</param>
    /// <param name="stateSelector">Class to determine which load combination will be used.</param>
    /// <param name="WithCaps">Are the caps rendered?</param>
    public static void AddStrainMesh(
        double ETen
      , double ECom
      , IStateElement1DSelector stateSelector
      , bool WithCaps
      , ModelElementStraightLine element
      , Models.Model model
      , ICollection<IMesh> meshes
      , List<double> resultantValues
    )
    {
      // A modulus below 1e-10, including zero or a negative value, is raised to 1e-10 and its flag
      // is cleared; for example ETen = 0 becomes 1e-10 with minValid false, and both flags reach
      // sketch unchanged.
      bool minValid = true;
      if (ETen < 1e-10)
      {
        minValid = false;
        ETen = 1e-10;
      }

      bool maxValid = true;
      if (ECom < 1e-10)
      {
        maxValid = false;
        ECom = 1e-10;
      }

      var fe_elem = model.febmodel.element(element.fe_id);

      // At least one face per section perimeter, so a configured face count of zero or less
      // becomes 1.
      int perimeter_divs = Math.Max(model.dp.beam.nCroSecFaces, 1);
      double max_sec_len = model.dp.basic.maxSectLength;
      int full_sec_divs = model.dp.beam.elementSectNumber;
      double dispScale = model.dp.basic.DisplacementScale;
      Vec3dProjector projector = model.dp.basic.dispProjector.febProjector;

      // evaluate the stresses in regular intervals along the beam
      IEnumerable<double> xs =
        Interval3.Create(0, element.elementLength(fe_elem)).Split(max_sec_len, full_sec_divs);

      // The mesh is added to the caller's collection before it is filled; sketch and
      // generateBeamMesh then fill this same object in place.
      var m = new Mesh3(); // the returned mesh
      meshes.Add(m);

      // The axial term uses the area for every element, but the bending terms stay zero unless the
      // element is a ModelBeam, so a truss contributes only its area times the modulus.
      double iyyT = ETen * ((CroSec_Beam)element.crosec).A;
      double iyT = 0.0;
      double izT = 0.0;
      double iyzT = 0.0;
      double iyyC = ECom * ((CroSec_Beam)element.crosec).A;
      double iyC = 0.0;
      double izC = 0.0;
      double iyzC = 0.0;
      if (element is ModelBeam beam)
      {
        iyT = ETen * ((CroSec_Beam)beam.crosec).Iyy;
        izT = ETen * ((CroSec_Beam)beam.crosec).Izz;
        iyzT = ETen * ((CroSec_Beam)beam.crosec).Iyz;
        iyC = ECom * ((CroSec_Beam)beam.crosec).Iyy;
        izC = ECom * ((CroSec_Beam)beam.crosec).Izz;
        iyzC = ECom * ((CroSec_Beam)beam.crosec).Iyz;
      }

      int col = 0;
      foreach (double x in xs)
      {
        var state = element.GetState1D(x, model, stateSelector, false, out Loads.Combination.LoadCase _, out int _);
        var csys = state.DisplacedCoordinateSystem(false, dispScale, projector);
        var sectVs = csys.ToVector3Array();
        var cen = csys.Origin;
        List<int> dbg;
        // Two strain sets come from the same state, one with the tension-weighted section terms
        // and one with the compression-weighted ones; only the first entry of each is sketched,
        // and a station where either set is empty is skipped.
        var strainsT = state.Strain(iyyT, iyT, izT, iyzT, out dbg);
        var strainsC = state.Strain(iyyC, iyC, izC, iyzC, out dbg);
        if (strainsT.Any() && strainsC.Any())
        {
          CroSecStrain strainT = strainsT.First();
          CroSecStrain strainC = strainsC.First();
          element.crosec.sketch(m, resultantValues, cen, sectVs, strainT, strainC, perimeter_divs, minValid, maxValid);
          // Col counts the sketched stations only and is the column count handed to the mesh
          // generator.
          col += 1;
        }
      }

      // Joins the col sketched stations into one mesh starting at column 0, using the section's
      // sketch group sizes and face orientation; end caps follow the WithCaps flag.
      Utils.generateBeamMesh(
          m
        , resultantValues
        , element.crosec.sketchGroupSizes(perimeter_divs)
        , 0
        , col
        , element.crosec.sketchFlipFaceNormals()
        , WithCaps
      );
    }
    #region ICrosecVisitor Members

    public override void VisitBeam(ModelBeam beam)
    {
      VisitElementStraightLine(beam);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      VisitElementStraightLine(truss);
    }
    #endregion

    #region private functions

    /// <summary>
    /// Invisible or inactive elements produce no item, so res_items_ gets no entry for them.
    /// </summary>
    private void VisitElementStraightLine(ModelElementStraightLine element)
    {
      if (!(element.is_visible && element.IsActive))
      {
        return;
      }

      var item = new ColoredMeshResultsParallel_Item();
      AddStrainMesh
      (
        element.crosec.material.E(0),
        element.crosec.material.E(0),
        _stateElement1DSelector,
        WithCaps,
        element,
        model,
        item.meshes,
        item.values
      );
      // Because items are indexed by element, a second visit of the same element replaces its
      // earlier item.
      res_items_[element] = item;
    }
    #endregion
  }
}
