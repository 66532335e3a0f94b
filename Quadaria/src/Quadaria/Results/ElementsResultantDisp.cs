/*
 * Configures a colored-mesh visitor for resultant displacements, with the length unit factor, an
 * INI-configurable legend format (with a default) and the resultant-displacement color scheme.
 */
namespace Quadaria.Results
{
  public class ElementsResultantDisp
  : ColoredMeshResultsVisitor
  {
    public ElementsResultantDisp
    (Models.Model model, ResultsRenderLimits render_lims)
    : base
    (model
    , /*fac:*/ Utilities.UnitsConversionFactories.Conv().cm().toUnit(1.0)
    , /*unitB:*/ "res.disp." + Utilities.UnitsConversionFactories.Conv().cm().unitB
    , Utilities.INIReader.Instance().asString
      ("legend_resdisp_number_fmt", "{0,9:0.00e+00}")
    , render_lims
    )
    { _color_scheme = "resultant_disp_legend_colors"; }
  }
}
