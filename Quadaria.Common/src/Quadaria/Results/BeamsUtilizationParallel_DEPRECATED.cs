/*
 * Builds stress-to-strength ratio meshes for beams and trusses, scaled by 100 so the legend reads
 * in percent. It reuses AddStrainMesh from the strain visitor, passing the tensile strength ft and
 * the negated compressive strength fc where the tension and compression moduli would go. This
 * makes the section terms strength-weighted instead of stiffness-weighted. Invisible or inactive
 * elements are skipped, and every other element gets one item in res_items_.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  public class BeamsUtilizationParallel_DEPRECATED : ColoredMeshResultsVisitorParallel
  {
    protected Elements.States.Selectors.IStateElement1DSelector _stateElement1DSelector;

    public BeamsUtilizationParallel_DEPRECATED
    (
      Models.Model model,
      Elements.States.Selectors.IStateElement1DSelector stateElement1DSelector,
      int layerInd,
      ResultsRenderLimits renderLims
    )
      : base(
          model
        , layerInd
        , 100.0 // the stress/strength results in [%]
        , "stress/strength"
        , IniConfigData.IniConfig["legend_stress_strength_ratio_number_fmt"].AsFormat("{0,9:0.0}%")
        , renderLims
      )
    {
      // Use the Legend color scheme that is appropriate for stress/strength ration results.
      Legend.ColorSchemeName = "beam_stress_strength_ratio_legend_colors";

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
      // Strengths are read at index 0, as the strain visitor reads E(0); any value below 1e-10
      // after the negation of fc is raised to 1e-10 inside AddStrainMesh and clears the matching
      // validity flag.
      BeamsStrainMeshParallel_DEPRECATED.AddStrainMesh
      (
        element.crosec.material.ft(0),
        -element.crosec.material.fc(0),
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
