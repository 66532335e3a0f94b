using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.CrossSections.Geometry
{
    /// <summary>
    /// Aggregates multiple <see cref="SectionShape"/> instances into a single composite profile.  
    /// This class extends <see cref="SectionShape"/> by exposing an enumerable container of shapes,
    /// enabling compound cross-sections that can be emitted as a single mesh or geometric outline.
    /// It inherits the boundary computation logic and adds iteration support for heterogeneous shapes,
    /// facilitating assembly of complex sections like: I-beam webs plus flanges or RHS with pockets.
    /// </summary>
    public sealed class SectionComposite : SectionShape, IEnumerable<SectionShape>
    {
        /// <summary>
        /// List of all component <see cref="SectionShape"/> instances that form this composite profile.  
        /// Each shape is independently useful for both vertex emission and boundary representation,
        /// enabling modular construction of complex cross-sections while maintaining consistent mesh output.
        /// </summary>
        public readonly SectionShape[] SectionShapes;

        /// <summary>
        /// Initializes a composite from heterogeneous shapes, computing cached size metrics.
        /// The maximum section length is the largest among the components; the minimum edge length is that
        /// value divided by <paramref name="maxEdgeCount"/>.
        /// </summary>
        /// <param name="maxEdgeCount">Maximum segment count, i.e MaximumPolygonEdgeCount.</param>
        /// <param name="shapes">SectionShape instances contributing to the aggregated geometry.</param>
        internal SectionComposite(int maxEdgeCount, SectionShape[] shapes)
        {
            SectionShapes = shapes;
            // Max throws on an empty array, and a null entry here throws even though GetOutlines
            // and Transform skip nulls.
            _maxSectionLengthLocal = SectionShapes.Max(s => s.MaxSectionLengthLocal);
            // Example: parts with lengths 2 and 6 and maxEdgeCount 12 give 6 / 12 = 0.5 for every
            // part.
            _minEdgeLengthLocal = _maxSectionLengthLocal / maxEdgeCount;
        }

        /// <summary>
        /// Provides an enumerator over the underlying collection of <see cref="SectionShape"/> instances.
        /// This enables iteration across each component shape without requiring direct knowledge of how shapes are stored internally.
        /// The returned enumerator follows the same ordering as the underlying array and does not filter null entries.
        /// </summary>
        /// <returns>Enumerator over the component shapes in the order they appear in meber field <see cref="SectionShapes"/>. </returns>
        public IEnumerator<SectionShape> GetEnumerator() => ((IEnumerable<SectionShape>)SectionShapes).GetEnumerator();
        /// <summary>
        /// The non-generic enumerator forwards to the generic one so both follow the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Combines the geometric outlines of all contained sections by delegating to each component's own
        /// <see cref="GetOutlines(Point3, Vector3, Vector3)"/> implementation. This produces a flattened collection
        /// of <see cref="ICurveGeometry"/> representing the full profile in world space. Null entries are skipped.
        /// </summary>
        /// <param name="origin">3D origin of the cross-section in world space. Defines where its local U,V plane attaches along the element.</param>
        /// <param name="uDir">Local horizontal axis (U) of the cross-section, expressed in world coordinates.</param>
        /// <param name="vDir">Local vertical axis (V) of the cross-section, expressed in world coordinates.</param>
        /// <returns>Combined outline geometry from all component shapes in this composite, preserving their order. Elements are <see cref="ICurveGeometry"/> instances.  </returns>
        public override IEnumerable<ICurveGeometry> GetOutlines(Point3 origin, Vector3 uDir, Vector3 vDir)
        {
            foreach (var shape in SectionShapes)
            {
                if (shape == null) continue;
                foreach (var outline in shape.GetOutlines(origin, uDir, vDir))
                    yield return outline;
            }
        }

        public override void Transform(Vector2 translation, double rotation)
        {
            foreach(var sectionShape in SectionShapes)
            {
                // Every part is moved with the same translation and rotation, so the composite
                // turns as one rigid body about the local origin.
                if(sectionShape is not null)
                {
                    sectionShape.Transform(translation, rotation);
                }
            }
        }
    }
}
