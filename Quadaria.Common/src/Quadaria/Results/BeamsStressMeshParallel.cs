/*
 * Builds a colored stress mesh for each visible, active beam and truss and stores it in res_items_
 * per element. A plain cross-section is meshed in one pass with a stress writer. A composite
 * cross-section is meshed component by component: each component's underlying cross-section gets
 * its own stress writer, and the partial meshes are appended into one ElementMesh. This lets each
 * component report its own stress.
 */
using System.Collections.Generic;
using System.Linq;
using _CrossSections_ = Quadaria.CrossSections.Geometry;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Elements.Geometry;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Results.Writer;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  public class BeamsStressMeshParallel: ColoredMeshResultsVisitorParallel
  {
    protected IStateElement1DSelector _stateElement1DSelector;
    protected _CrossSections_.CrossSectionShapeBuilder _sectionShapeBuilder =
      new _CrossSections_.CrossSectionShapeBuilder(_CrossSections_.CrossSectionShapeBuilder.Resolution.Medium);
    
    /// <summary>
    /// The base gets the material stress unit factor, the label "stress" followed by the unit name,
    /// and a number format that falls back to "{0,9:0.00e+00}".
    /// </summary>
    public BeamsStressMeshParallel(Model model, IStateElement1DSelector stateElement1DSelector, int layer_ind, ResultsRenderLimits render_lims):base(model,layer_ind,UnitsConversionFactory.Conv().MaterialStress().toUnit(1d),"stress"+UnitsConversionFactory.Conv().MaterialStress().unitB, IniConfigData.IniConfig["legend_stress_number_fmt"].AsFormat("{0,9:0.00e+00}"), render_lims)
    {      
      Legend.ColorSchemeName = "beam_stress_legend_colors";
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
        return;
      if (!element1D.IsActive)
        return;
      
      var croSecBeam = (CroSec_Beam) element1D.crosec;
      var sectionShape = croSecBeam.Accept(_sectionShapeBuilder);

      ElementMesh elementMesh;
      if (croSecBeam is CroSec_Composite composite)
      {
        // The composite's shape has to be enumerable, with one shape per component in component
        // order. Zip pairs the two by position and stops at the shorter sequence.
        var componentShapePairs 
          = composite.GetCroSecElements() .Select(e => e.UnderlyingCroSec)
            .Zip(sectionShape as IEnumerable<_CrossSections_.SectionShape>,
                  (componentCroSec, shape) => (componentCroSec, shape));
        elementMesh = new ElementMesh();
        foreach (var (componentCroSec, componentShape) in componentShapePairs)
        {
          var resultWriter = StrainResultWriter.ForStress(_stateElement1DSelector, componentCroSec, element1D is ModelBeam);
          elementMesh.Append
            (ElementMesher.BuildMesh(model, element1D, componentShape, resultWriter, WithCaps));
        }
      }
      else
      {
        var resultWriter = StrainResultWriter.ForStress(_stateElement1DSelector, croSecBeam, element1D is ModelBeam);
        elementMesh = ElementMesher.BuildMesh(model, element1D, sectionShape, resultWriter, WithCaps);
      }      

      // A null VertexValues becomes an empty list instead of being copied.
      res_items_[element1D] = new ColoredMeshResultsParallel_Item
      {
        meshes = new List<IMesh>() { elementMesh },
        values = elementMesh.VertexValues == null
          ? new List<double>()
          : new List<double>(elementMesh.VertexValues)
      };
    }
  }
}
