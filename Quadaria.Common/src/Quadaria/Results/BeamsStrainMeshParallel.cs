/*
 * Builds a colored strain mesh for each visible, active beam and truss. The cross-section shape is
 * extruded along the element by ElementMesher. Vertex values come from a strain writer built from
 * the state selector and the cross-section. The mesh and its values are stored in res_items_ per
 * element.
 */
using System.Collections.Generic;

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
  public class BeamsStrainMeshParallel: ColoredMeshResultsVisitorParallel
  {
    protected IStateElement1DSelector _stateElement1DSelector;
    protected _CrossSections_.CrossSectionShapeBuilder _sectionShapeBuilder =
      new _CrossSections_.CrossSectionShapeBuilder(_CrossSections_.CrossSectionShapeBuilder.Resolution.Medium);
    
    /// <summary>
    /// The base gets the strain unit factor, a legend label made of "strain" and the unit name, and
    /// the number format from the configuration, which falls back to "{0,9:0.00e+00}".
    /// </summary>
    public BeamsStrainMeshParallel(Model model, IStateElement1DSelector stateElement1DSelector, int layer_ind, ResultsRenderLimits render_lims):base(model,layer_ind,UnitsConversionFactory.Conv().mystrain().toUnit(1),"strain"+UnitsConversionFactory.Conv().mystrain().unitB, IniConfigData.IniConfig["legend_strain_number_fmt"].AsFormat("{0,9:0.00e+00}"), render_lims)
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

      // The last argument tells the writer whether the element is a beam rather than a truss.
      var resultWriter = StrainResultWriter.ForStrain(_stateElement1DSelector, croSecBeam, element1D is ModelBeam);
      var elementMesh = 
        ElementMesher.BuildMesh(model, element1D, sectionShape, resultWriter, WithCaps);

      // The values are copied from the mesh vertices so the legend and limits can work on them per
      // element.
      res_items_[element1D] = new ColoredMeshResultsParallel_Item
      {
        meshes = new List<IMesh>() {elementMesh},
        values = new List<double>(elementMesh.VertexValues)
      };
    }    
  }
}
