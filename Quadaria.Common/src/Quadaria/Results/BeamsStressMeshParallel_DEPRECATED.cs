/*
 * Builds stress-colored meshes for beams and trusses by calling the strain visitor's AddStrainMesh
 * with both moduli set to 1.0. With those moduli, the section terms passed to the strain
 * evaluation are the bare area and second moments rather than modulus-weighted ones. The legend
 * scale, unit label and number format come from the stress unit conversion and configuration, and
 * the color scheme is the beam stress one. Only visible, active elements get an item, stored per
 * element in res_items_.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;


using Quadaria.Elements.States.Selectors;

using feb;

namespace Quadaria.Results
{
  public class BeamsStressMeshParallel_DEPRECATED : ColoredMeshResultsVisitorParallel
  {
    protected IStateElement1DSelector _stateElement1DSelector;
    public BeamsStressMeshParallel_DEPRECATED
    (
      Models.Model model,
      IStateElement1DSelector stateElement1DSelector,
      int layer_ind,
      ResultsRenderLimits render_lims
    )
      : base(
          model
        , layer_ind
        , UnitsConversionFactory.Conv().kN_cm2().toUnit(1.0)
        , "stress" + UnitsConversionFactory.Conv().kN_cm2().unitB
        , IniConfigData.IniConfig["legend_stress_number_fmt"].AsFormat("{0,9:0.00e+00}")
        , render_lims
      )
    {
      // Use the Legend color scheme that was appropriate for beam stress results.
      Legend.ColorSchemeName = "beam_stress_legend_colors";

      // Just generate the lateral meshes if WithCaps is false.
      base.WithCaps = IniConfigData.IniConfig.WithCaps;

      _stateElement1DSelector = stateElement1DSelector;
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

    private void VisitElementStraightLine(ModelElementStraightLine element)
    {
      if (!(element.is_visible && element.IsActive))
      {
        return;
      }

      var item = new ColoredMeshResultsParallel_Item();
      // Both moduli of 1.0 are above the 1e-10 floor, so neither is clamped and both validity
      // flags stay true.
      BeamsStrainMeshParallel_DEPRECATED.AddStrainMesh
      (
        1.0,
        1.0,
        _stateElement1DSelector,
        WithCaps,
        element,
        model,
        item.meshes,
        item.values
      );
      res_items_[element] = item;
    }
    #endregion
  }
}
