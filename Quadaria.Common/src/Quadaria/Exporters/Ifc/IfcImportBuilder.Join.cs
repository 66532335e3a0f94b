/*
 * Expands a representation into (item, transform) pairs, following mapped items into their source
 * representations. Callers such as axis and body extraction thus see plain geometry items together
 * with the transform that places them. The method is a lazy iterator, so its warnings are raised
 * only while a caller enumerates it, and a caller that stops at the first match never visits the
 * rest.
 */
using System.Collections.Generic;
using Quadaria.Geometry;
using Xbim.Ifc4.Interfaces;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        #region helper-methods

        /// <summary>
        /// Flattens a representation into its geometry items, recursively resolving mapped items and
        /// accumulating the transform of the mapping source.
        /// </summary>
        /// <param name="representation"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        private IEnumerable<(IIfcRepresentationItem, Transform3)> FlattenRepresentation(IIfcRepresentation representation, Transform3 transform)
        {
            if (representation == null)
                yield break;

            foreach (IIfcRepresentationItem item in representation.Items)
            {
                if (item is IIfcMappedItem mappedItem)
                {
                    if (mappedItem.MappingTarget is IIfcCartesianTransformationOperator3DnonUniform)
                        WarnOnce("transform:nonuniform", $"{LogPrefix}: non-uniform scaling of mapped geometry is approximated by its principal scale.");

                    var mapping = Conversions.ToTransform3(mappedItem.MappingTarget);
                    Transform3 origin = mappedItem.MappingSource?.MappingOrigin is IIfcAxis2Placement3D placement
                        ? Conversions.ToTransform3(placement) : Transform3.Identity;

                    // The nested transform is outer × mapping target × mapping origin. Items of
                    // the source are placed by its origin first, then by the target operator, then
                    // by the enclosing transform.
                    var nested = Transform3.Multiply(Transform3.Multiply(transform, mapping), origin);
                    foreach (var pair in FlattenRepresentation(mappedItem.MappingSource?.MappedRepresentation, nested))
                        yield return pair;
                }
                else
                {
                    yield return (item, transform);
                }
            }
        }
        #endregion
    }
}
