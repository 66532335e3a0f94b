using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Models;

namespace Quadaria.Results
{
  /// <summary>
  /// This class is used by method ResultFaceVColor.visit_colored_meshes for coloring beams 
  /// according to their strain.
  /// "number_fmt" is used to configure the number format of the floating point numbers.
  /// </summary>
  public class BeamsStrainMesh : ColoredMeshResultsVisitor
  {
    /// <summary>
    /// The factor passed to the base is one base strain unit expressed in the display unit, so
    /// legend values show in that unit; the number format can be overridden through the ini key.
    /// </summary>
    public BeamsStrainMesh(Model model, ResultsRenderLimits render_lims)
    : base(model,
         UnitsConversionFactories.Conv().mystrain().toUnit(1d),
         "strain" + UnitsConversionFactories.Conv().mystrain().unitB,
         INIReader.Instance().asString("legend_strain_number_fmt", "{0,9:0.00e+00}"),
         render_lims)
    {
      // Strain shares its colour scheme with stress.
      _color_scheme = "beam_stress_legend_colors";
    }


    public override void VisitBeam(ModelBeam beam)
    {
      beam.addStrainMesh(_meshes, _model, _res_values);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      truss.addStrainMesh(_meshes, _model, _res_values);
    }
  }

  /// <summary>
  /// This class is used by method ResultFaceVColor.visit_colored_meshes for coloring beams 
  /// according to their stress.
  /// "number_fmt" is used to configure the number format of the floating point numbers.
  /// </summary>
  public class BeamsStressMesh : ColoredMeshResultsVisitor
  {
    /// <summary>
    /// Same layout as the strain visitor, scaled from base units to kN/cm2 for the legend.
    /// </summary>
    public BeamsStressMesh(Model model, ResultsRenderLimits render_lims)
    : base(model,
         UnitsConversionFactories.Conv().kN_cm2().toUnit(1d),
         "stress" + UnitsConversionFactories.Conv().kN_cm2().unitB,
         INIReader.Instance().asString("legend_stress_number_fmt","{0,9:0.00e+00}"),
         render_lims)
    {
      _color_scheme = "beam_stress_legend_colors";
    }


    public override void VisitBeam(ModelBeam beam)
    {
      beam.addStressMesh(_meshes, _model, _res_values);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      truss.addStressMesh(_meshes, _model, _res_values);
    }
  }


  /// <summary>
  /// This class is used by method ResultFaceVColor.visit_colored_meshes for coloring beams 
  /// according to their utilization.
  /// "number_fmt" is used to configure the number format of the floating point numbers.
  /// </summary>
  public class BeamsUtilization : ColoredMeshResultsVisitor
  {
    /// <summary>
    /// The factor 100 turns a utilization ratio into percent, matching the "%" in the default
    /// format; for example 0.85 is shown as 85.0%.
    /// </summary>
    public BeamsUtilization(Model model,ResultsRenderLimits render_lims)
    : base(model,
         100,
         "utilization",
         INIReader.Instance().asString("legend_utilization_number_fmt", "{0,9:0.0}%"),
         render_lims)
    {
      _color_scheme = "beam_utilization_legend_colors";
    }

    public override void VisitBeam(ModelBeam beam)
    {
      beam.addUtilizationMesh(_meshes, _model, _res_values);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      truss.addUtilizationMesh(_meshes, _model, _res_values);
    }
  }
}
