/*
 * Builds colored section meshes for beam and truss elements, colored by strain, stress or
 * stress-to-strength ratio. One of three static factories picks the legend factor, header, number
 * format, color scheme and writer mode, and stores the 1D state selector that the writers read.
 * VisitBeam and VisitTruss both go to VisitElementStraightLine, which derives a section shape from
 * the cross section, asks CreateResultWriter for a writer per cross section, and has ElementMesher
 * build the mesh. The finished mesh and its vertex values are stored per element in res_items_ for
 * display.
 */
namespace Quadaria.Results;

using System.Collections.Generic;
using System.Linq;
using CrossSections;
using CrossSections.Geometry;
using Elements;
using Elements.Geometry;
using Elements.States.Selectors;
using Geometry;
using Loads.Combination;
using Models;
using Utilities;
using static Utilities.IniConfigData;
using static Utilities.EnumerableExtensions;
using static Utilities.UnitsConversionFactory;
using Writer;

public class Element1DColoredMeshResults : ColoredMeshResultsVisitorParallel
{
    /// <summary>
    /// Assigned only in the factories' object initializers, which run after the constructor, and
    /// handed to every result writer that CreateResultWriter makes.
    /// </summary>
    protected IStateElement1DSelector _stateElement1DSelector;
    protected CrossSectionShapeBuilder _sectionShapeBuilder = new(2);

    /// <summary>
    /// Fixed at construction; CreateResultWriter reads it to pick the StrainResultWriter factory.
    /// </summary>
    private enum ResultWriterSelection
    {
        Strain,
        Utilization,
        Stress
    }

    private readonly ResultWriterSelection _resultSelection;

    private Element1DColoredMeshResults(Model model, int layerIndex, double legendFactor, string legendHeader, string legendNumberFormat, ResultsRenderLimits renderLimits, ResultWriterSelection writerMode)
        : base(model, layerIndex, legendFactor, legendHeader, legendNumberFormat, renderLimits) => _resultSelection = writerMode;

    public static Element1DColoredMeshResults ForStrain(Model model, int layerIndex, IStateElement1DSelector stateElement1DSelector, ResultsRenderLimits renderLimits )
    {
        // The legend factor is what one internal strain unit becomes in the display unit, and the
        // header takes that unit's label.
        double factor = Conv().mystrain().toUnit(1);
        string header = "strain" + Conv().mystrain().unitB;
        // The value under the ini key sets the number format, with the scientific format given
        // here as the default.
        string numberFormat = IniConfig["legend_strain_number_fmt"].AsFormat("{0,9:0.00e+00}");
        const ResultWriterSelection selectedWriterMode = ResultWriterSelection.Strain;

        var result = new Element1DColoredMeshResults(model, layerIndex, factor, header, numberFormat, renderLimits, selectedWriterMode)
        {
            WithCaps = IniConfig.WithCaps,
            _stateElement1DSelector = stateElement1DSelector,
            Legend = { ColorSchemeName = "beam_stress_legend_colors" }
        };
        return result;
    }
    public static Element1DColoredMeshResults ForUtilization(Model model, int layerIndex, IStateElement1DSelector stateElement1DSelector, ResultsRenderLimits renderLimits)
    {
        // The ratio has no unit, so nothing is converted; the factor 100 goes with the '%' in the
        // default format, so a ratio of 0.85 is meant to read as 85.0%.
        const int factor = 100;
        const string header = "stress/strength";
        string numberFormat = IniConfig["legend_stress_strength_ratio_number_fmt"].AsFormat("{0,9:0.0}%");
        const ResultWriterSelection selectedWriterMode = ResultWriterSelection.Utilization;

        var result = new Element1DColoredMeshResults(model, layerIndex, factor, header, numberFormat, renderLimits, selectedWriterMode)
        {
            WithCaps = IniConfig.WithCaps,
            _stateElement1DSelector = stateElement1DSelector,
            Legend = { ColorSchemeName = "beam_stress_strength_ratio_legend_colors" }
        };
        return result;
    }

    public static Element1DColoredMeshResults ForStress(Model model, int layerIndex, IStateElement1DSelector stateElement1DSelector, ResultsRenderLimits renderLimits)
    {
        // Same pattern as ForStrain but with the material stress unit; stress uses the same color
        // scheme as strain.
        double factor = Conv().MaterialStress().toUnit(1);
        string header = "stress" + Conv().MaterialStress().unitB;
        string numberFormat = IniConfig["legend_stress_number_fmt"].AsFormat("{0,9:0.00e+00}");
        const ResultWriterSelection selectedWriterMode = ResultWriterSelection.Stress;

        var result = new Element1DColoredMeshResults(model, layerIndex, factor, header, numberFormat, renderLimits, selectedWriterMode)
        {
            WithCaps = IniConfig.WithCaps,
            _stateElement1DSelector = stateElement1DSelector,
            Legend = { ColorSchemeName = "beam_stress_legend_colors" }
        };

        return result;
    }

    public override void VisitBeam(ModelBeam beam) => VisitElementStraightLine(beam);
    public override void VisitTruss(ModelTruss truss) => VisitElementStraightLine(truss);

    /// <summary>
    /// The discard arm serves Utilization, so any mode other than Strain or Stress gets a
    /// utilization writer; isModelBeam is true for a ModelBeam and false for a truss.
    /// </summary>
    private StrainResultWriter CreateResultWriter(
        CroSec_Beam croSec,
        bool isModelBeam) =>
        _resultSelection switch
        {
            ResultWriterSelection.Strain => StrainResultWriter.ForStrain(_stateElement1DSelector, croSec, isModelBeam),
            ResultWriterSelection.Stress => StrainResultWriter.ForStress(_stateElement1DSelector, croSec, isModelBeam),
            _ => StrainResultWriter.ForUtilization(_stateElement1DSelector, croSec, isModelBeam),
        };

    private void VisitElementStraightLine(ModelElementStraightLine element1D)
    {
        // Hidden or inactive elements get no entry in res_items_.
        if (!element1D.is_visible || !element1D.IsActive)
            return;

        // The cast requires every beam and truss to carry a CroSec_Beam section; any other section
        // type throws InvalidCastException here.
        var croSec = (CroSec_Beam)element1D.crosec;
        SectionShape sectionShape = croSec.Accept(_sectionShapeBuilder);

        ElementMesh mesh;

        if (croSec is CroSec_Composite compositeSection)
        {
            // A composite section is comprised of CroSec_Element instances, each of which wraps a single CroSec_Beam instance.
            // Thus, we get the underlying CroSec_Beam instances and associate each one with the corresponding SectionShape
            // instance to construct the ElementMesh instance.
            var sectionShapePairs = compositeSection.GetCroSecElements()
                .Select(e => e.UnderlyingCroSec)
                .Zip(
                    // The sectionShape instance is a composite in the sense the build pattern creates a SectionShape per section element.
                    sectionShape as IEnumerable<SectionShape>,
                    (componentCroSec, shape) => (componentCroSec, shape));
            // Component meshes are appended into one ElementMesh, so the element still ends up
            // with a single mesh entry; Zip stops at the shorter sequence, so a component with no
            // matching shape is left out.
            mesh = new ElementMesh();
            foreach (var (componentCroSec, shape) in sectionShapePairs)
            {
                // Associate each section element with the corresponding shape instance to build the mesh.
                StrainResultWriter resultWriter = CreateResultWriter(
                    componentCroSec,
                    element1D is ModelBeam);
                mesh.Append(
                    ElementMesher.BuildMesh<StrainResultWriter>
                    (model,
                        element1D,
                        shape,
                        in resultWriter,
                        WithCaps));
            }
        }
        else
        {
            // We need both the underlying beam (of type CroSec_Beam) and according section shape (of type ShapeSection) to produce the mesh, and get that from the section and shape instances we have in hand.
            StrainResultWriter resultWriter =
                CreateResultWriter(
                    croSec,
                    element1D is ModelBeam);
            // A plain section needs only one writer and one mesh build.
            mesh = ElementMesher.BuildMesh<StrainResultWriter>(
                model,
                element1D,
                sectionShape,
                in resultWriter,
                WithCaps);
        }

        // Store meshes and values in data structures, so they can be displayed by the visualization skin.
        res_items_[element1D] = new()
        {
            meshes = new List<IMesh> { mesh },
            values = mesh.VertexValues == null ? new() : new(mesh.VertexValues)
        };
    }
}
