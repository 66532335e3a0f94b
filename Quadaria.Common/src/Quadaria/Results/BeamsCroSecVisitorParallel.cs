/*
 * Builds display meshes for beam and truss elements. Both visit methods route to one straight-line
 * handler. For each visible or included element that is active and has a CroSec_Beam section, it
 * turns the section into a shape with a shared builder. It passes that shape, the model and a
 * deformation writer for the chosen state to the element mesher. It may then give every vertex one
 * structure color. The handler stores each element's mesh list in the base per-element map, which
 * Result later passes to the base result routine.
 */
using System.Collections.Generic;
using System.Drawing;
using feb;
using Quadaria.Utilities;

namespace Quadaria.Results
{
    /// <summary>
    /// The BeamsCroSecVisitorParallel class builds meshes of the cross sections of beam and truss elements
    /// and colors them according to the model's display settings.
    /// It extends the MeshResultsVisitorParallel class.
    /// </summary>
    public class BeamsCroSecVisitorParallel : MeshResultsVisitorParallel
    {
        /* Konstruktor */
        public
        BeamsCroSecVisitorParallel(Quadaria.Models.Model model, Elements.States.Selectors.IStateElement1DSelector stateSelector, int layer_ind = 0, bool includeInvisibleElements = false)
          : base(model, layer_ind, includeInvisibleElements)
        {
            // Read once from the global ini config, so later config changes do not affect this
            // visitor.
            WithCaps = Quadaria.Utilities.IniConfigData.IniConfig.WithCaps;
            _stateSelector = stateSelector;
            _sectionShapeBuilder = new Quadaria.CrossSections.Geometry.CrossSectionShapeBuilder(model.dp.beam.nCroSecFaces);
        }

        protected readonly Quadaria.Elements.States.Selectors.IStateElement1DSelector _stateSelector;
        protected readonly Quadaria.CrossSections.Geometry.CrossSectionShapeBuilder _sectionShapeBuilder;

        /// overrides
        public override void VisitBeam(Quadaria.Elements.ModelBeam beam) { VisitElementStraightLine(beam); }

        /// overrides
        public override void VisitTruss(Quadaria.Elements.ModelTruss truss) { VisitElementStraightLine(truss); }

        /// Resulting meshes
        public void
        Result(System.Collections.Generic.List<Quadaria.Geometry.IMesh> meshes)
        {
            IEnumerable<string> resultDesignations;
            IEnumerable<System.Drawing.Color> resultColors;
            // The designations and colors are local and dropped; only the caller's meshes list is
            // filled.
            result(meshes, out resultDesignations, out resultColors);
        }

        void
        VisitElementStraightLine(Quadaria.Elements.ModelElementStraightLine element1D)
        {
            System.Collections.Generic.List<Quadaria.Geometry.IMesh> meshes = new System.Collections.Generic.List<Quadaria.Geometry.IMesh>();
            // Hidden elements are meshed only when the visitor was built with
            // includeInvisibleElements set to true.
            if (element1D.is_visible || includeInvisibleElements_)
            {
                if (element1D.IsActive)
                {
                    // Elements whose section is not a CroSec_Beam get no mesh, but they still
                    // receive an empty list at the end of this method.
                    Quadaria.CrossSections.CroSec_Beam crosec = element1D.crosec as Quadaria.CrossSections.CroSec_Beam;
                    if (crosec != null)
                    {
                        Quadaria.CrossSections.Geometry.SectionShape sectionShape = crosec.Accept<Quadaria.CrossSections.Geometry.SectionShape>(_sectionShapeBuilder);
                        /** dispatcher **/
                        Quadaria.Elements.Geometry.ElementMesh mesh = Elements.Geometry.ElementMesher.BuildMesh(
                          model,
                          element1D,
                          sectionShape,
                          Results.Writer.DeformationResultWriter.From(model, element1D, _stateSelector),
                          WithCaps);
                        meshes.Add(mesh);

                        /** add colors **/
                        System.Drawing.Color? structureElementColor;
                        // The model's color mode chooses the color source: the element, its cross
                        // section, or that section's material. ColorNone and any unlisted value
                        // leave the vertices uncolored.
                        switch (model.dp.basic.structureColor)
                        {
                            case Quadaria.Models.StructureColorType.ColorElements:
                                structureElementColor = element1D.color;
                                break;
                            case Quadaria.Models.StructureColorType.ColorCrossSection:
                                structureElementColor = element1D.crosec.color;
                                break;
                            case Quadaria.Models.StructureColorType.ColorMaterials:
                                structureElementColor = element1D.crosec.material.color;
                                break;
                            case Quadaria.Models.StructureColorType.ColorNone:
                            default:
                                structureElementColor = null;
                                break;
                        }
                        if (structureElementColor != null)
                        {
                            // One color entry per vertex keeps the colors in step with Vertices;
                            // for example, a 40-vertex mesh gets the same color added 40 times.
                            for (int i = 0; i < mesh.Vertices.Count; i++)
                            {
                                mesh.AddVertexColor((System.Drawing.Color)structureElementColor);
                            }
                        }
                    }
                }
            }
            // Assignment replaces any earlier entry for this element. Inactive, hidden or
            // non-beam-section elements map to an empty list.
            res_meshes_[element1D] = meshes;
        }
    }
}
