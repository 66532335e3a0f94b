namespace Quadaria.Results;

using Utilities;
using Models;
using Elements;
using Geometry;
using static Utilities.UnitsConversionFactory;
using static Utilities.IniConfigData;

/// <summary>
/// Visits a model, extracts the resultant displacement of the nodes and generates mesh outputs 
/// and color legend.
/// </summary>
public class ElementsResultantDisp : ColoredMeshResultsVisitor
{
    /// <summary>
    /// The legend shows resultant displacement in centimeters: the factor maps one internal unit to
    /// cm.
    /// </summary>
    public ElementsResultantDisp(
        Model model,
        int layer_ind,
        ResultsRenderLimits renderLims) : base(
            model,
            layer_ind,
            Conv().cm().toUnit(1),
            "|Disp|" + Conv().cm().unitB,
            IniConfig["legend_resdisp_number_fmt"].AsFormat("{0,9:0.00e+00}"),
            renderLims)
    {
        Legend.ColorSchemeName = "resultant_disp_legend_colors";
    }
}

/// <summary>
/// Visits a model, extracts the resultant node displacement of the nodes to generate colored mesh results.
/// </summary>
public class ElementsResultantDispParallel : ColoredMeshResultsVisitorParallel
{
    /// <summary>
    /// Same legend setup as ElementsResultantDisp, but for the parallel visitor and with a
    /// different header.
    /// </summary>
    public ElementsResultantDispParallel(
        Model model,
        int layer_ind,
        ResultsRenderLimits render_lims)
       : base(
            model,
            layer_ind,
            Conv().cm().toUnit(1),
            "res.disp." + Conv().cm().unitB,
            IniConfig["legend_resdisp_number_fmt"].AsFormat("{0,9:0.00e+00}"),
            render_lims)
    {
        Legend.ColorSchemeName = "resultant_disp_legend_colors";
    }
}
