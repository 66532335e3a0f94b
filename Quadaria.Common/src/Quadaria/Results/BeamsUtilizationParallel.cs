/*
 * Builds a colored utilization mesh (stress over strength) for each visible, active beam and
 * truss. The cross-section shape is extruded along the element with vertex values from a
 * utilization writer. The mesh and its values are stored in res_items_ under the element,
 * replacing any earlier entry for it.
 */
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using _CrossSections_ = Quadaria.CrossSections.Geometry;

namespace Quadaria.Results
{
  using Quadaria.CrossSections;
  using Quadaria.Elements.Geometry;
  using Quadaria.Elements.States.Selectors;
  using Quadaria.Geometry;
  using Quadaria.Results.Writer;

  public class BeamsUtilizationParallel : ColoredMeshResultsVisitorParallel
  {
    protected IStateElement1DSelector _stateElement1DSelector;
    protected _CrossSections_.CrossSectionShapeBuilder _sectionShapeBuilder = 
      new _CrossSections_.CrossSectionShapeBuilder(_CrossSections_.CrossSectionShapeBuilder.Resolution.Medium);

    /// <summary>
    /// The base gets 100 as its factor, together with a default format "{0,9:0.0}%" that appends a
    /// percent sign, so the legend is set up for percentages. The label is "stress/strength".
    /// </summary>
    public BeamsUtilizationParallel
      (Model model, IStateElement1DSelector stateElement1DSelector, int layerInd, ResultsRenderLimits renderLims) : 
      base
      (
        model,
        layerInd,
        100,
        "stress/strength",
        IniConfigData.IniConfig["legend_stress_strength_ratio_number_fmt"].AsFormat("{0,9:0.0}%"),
        renderLims
      )
    {
      Legend.ColorSchemeName = "beam_stress_strength_ratio_legend_colors";
      WithCaps = IniConfigData.IniConfig.WithCaps;
      _stateElement1DSelector = stateElement1DSelector;
    }

    public override void VisitBeam(ModelBeam beam)
    {
      VisitElementStraightLine(beam);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      VisitElementStraightLine(truss);
    }

    private void VisitElementStraightLine(ModelElementStraightLine element1D)
    {
      if (!element1D.is_visible)
      {
        return;
      }

      if (!element1D.IsActive)
      {
        return;
      }

      // The cast requires a CroSec_Beam and throws InvalidCastException for any other
      // cross-section type.
      var cs = (CroSec_Beam)element1D.crosec;
      var sectionShape = cs.Accept(_sectionShapeBuilder);

      // The writer is told whether the element is a beam rather than a truss.
      var resultWriter = StrainResultWriter.ForUtilization(_stateElement1DSelector, cs, element1D is ModelBeam);
      var elementMesh = ElementMesher.BuildMesh(model, element1D, sectionShape, resultWriter, WithCaps);

      res_items_[element1D] = new ColoredMeshResultsParallel_Item
      {
        meshes = new List<IMesh> { elementMesh },
        values = new List<double>(elementMesh.VertexValues)
      };
    }
  }
}
