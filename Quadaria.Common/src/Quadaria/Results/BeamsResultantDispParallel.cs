/*
 * Builds a colored 3D mesh of displacement results for each visible, active beam and truss. The
 * element's cross-section is turned into a medium-resolution shape. ElementMesher extrudes that
 * shape along the element, with vertex values from a displacement writer tied to the state
 * selector. The mesh and its vertex values are stored in res_items_ under the element, and caps
 * are added when the configuration asks for them.
 */
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Results.Writer;
using _CrossSections_ = Quadaria.CrossSections.Geometry;
using Quadaria.CrossSections;
using Quadaria.Elements.Geometry;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  public class BeamsResultantDispParallel: ElementsResultantDispParallel
  {
    protected IStateElement1DSelector _stateElementSelector;
    protected _CrossSections_.CrossSectionShapeBuilder _sectionShapeBuilder = 
      new _CrossSections_.CrossSectionShapeBuilder(_CrossSections_.CrossSectionShapeBuilder.Resolution.Medium);
    
    public BeamsResultantDispParallel(Model model, IStateElement1DSelector stateElementSelector, int layer_ind, ResultsRenderLimits render_lims):base(model,layer_ind,render_lims)
    {
      WithCaps = IniConfigData.IniConfig.WithCaps;
      _stateElementSelector = stateElementSelector;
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
        return;
      if (!element1D.IsActive)
        return;
      // The cast requires the cross-section to be a CroSec_Beam. Any other type throws
      // InvalidCastException.
      var sectionShape = ((CroSec_Beam) element1D.crosec).Accept(_sectionShapeBuilder);
      var resultWriter = DisplacementResultWriter.From(_stateElementSelector);
      var elementMesh = ElementMesher.BuildMesh(model, element1D, sectionShape, resultWriter,WithCaps);
      
      // Keyed by element, so visiting the same element again replaces its earlier entry.
      res_items_[element1D] = new ColoredMeshResultsParallel_Item
      {
        meshes = new List<IMesh>() { elementMesh }
       ,values = new List<double>(elementMesh.VertexValues)       
      };
      
    }
  }
}
