/*
 * Builds sorted lists of normalized positions from 0 to 1 along beam elements. A regular grid is
 * merged with the discontinuity points that the element's loads report, sorted, and reduced to one
 * entry per position. GetPositions then drops plain points that lie within delta of a neighbour
 * and splits each gap into a point just before and a point just after it. The structure-element
 * overload repeats this for each sub-element and maps each list through GetGlobalT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Beam;
using Quadaria.Models;
using UnitsNet;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     <para>
    ///         Represents any scalar position on a 1-dimensional reference system (e.g. beam axis).
    ///         However, this position is enhanced with additional information on any discontinuities
    ///         along the axis it is defined on.
    ///         Discontinuities could for instance be markers for line-loads that abruptly changes at
    ///         this position, such that using interpolating evaluation strategies, now only the
    ///         edges on each side of theses markers are considered for interpolating. Thereby,
    ///         the interpolation error at discontinuities can be reduced significantly.
    ///     </para>
    /// </summary>
    public struct DiscontinuityEnhancedPoint1D : IEquatable<DiscontinuityEnhancedPoint1D>,
        IComparable<DiscontinuityEnhancedPoint1D>
    {
        /// <summary>
        ///     Simple constructor for an enhanced 1d point, initialized with a discontinuity type
        /// </summary>
        public DiscontinuityEnhancedPoint1D(double x, DiscontinuityTypes discontinuityType = DiscontinuityTypes.None)

        {
            X = x;
            DiscontinuityType = discontinuityType;
        }

        /// <summary>
        ///     Copy-constructor
        /// </summary>
        public DiscontinuityEnhancedPoint1D(DiscontinuityEnhancedPoint1D other)
        {
            X = other.X;
            DiscontinuityType = other.DiscontinuityType;
        }

        public double X { get; set; }

        public DiscontinuityTypes DiscontinuityType { get; set; }

        public bool Equals(DiscontinuityEnhancedPoint1D other)
        {
            return X.Equals(other.X) && DiscontinuityType == other.DiscontinuityType;
        }

        public override bool Equals(object obj)
        {
            if (obj is DiscontinuityEnhancedPoint1D other) return Equals(other);
            return false;
        }

        public override int GetHashCode()
        {
            return (X.GetHashCode() * 397) ^ (int)DiscontinuityType;
        }

        public override string ToString()
        {
            return $"Position: {X}, Discontinuity Type: {DiscontinuityType}";
        }

        private static IEnumerable<double> GetPositions(List<DiscontinuityEnhancedPoint1D> points1D,
            double delta = 1e-6)
        {
            // The first and last input entries are never emitted themselves; the output always
            // starts with 0 and ends with 1, and an input of fewer than three entries yields just
            // these two.
            var outValues = new List<double> { 0 };
            for (var j = 1; j < points1D.Count - 1; ++j)
                switch (points1D[j].DiscontinuityType)
                {
                    case DiscontinuityTypes.None:
                        // A plain point is kept only when it lies more than delta from both
                        // neighbours, so a grid point that nearly coincides with a load marker is
                        // dropped.
                        if (points1D[j].X - points1D[j - 1].X > delta && points1D[j + 1].X - points1D[j].X > delta)
                            outValues.Add(points1D[j].X);
                        break;
                    case DiscontinuityTypes.Gap:
                        // A gap becomes two points, at X - delta and X + delta, each added only
                        // when the neighbour on that side is farther than delta. For a gap at 0.5
                        // with delta 1e-6 between 0 and 1, this gives 0.499999 and 0.500001.
                        if (points1D[j].X - points1D[j - 1].X > delta)
                            outValues.Add(points1D[j].X - delta);
                        if (points1D[j + 1].X - points1D[j].X > delta)

                            outValues.Add(points1D[j].X + delta);
                        break;
                    // Any other discontinuity type is kept at its exact position without a
                    // distance check.
                    default:
                        outValues.Add(points1D[j].X);
                        break;
                }


            outValues.Add(1);

            return outValues;
        }

        public static IEnumerable<double> GetParametrizedPositions(Model model, StructureElement1D element,
            List<Element1DOption> resultOptions,
            double maxDistance,
            int minIntervals,
            double discontinuityDelta = 1e-6)
        {
            return element
                .SubElems1D
                .Select((elem, elemIdx) =>
                    (
                        elemIdx: elemIdx,
                        points: GetParametrizedPositions(model, elem, resultOptions, maxDistance, minIntervals,
                            discontinuityDelta)
                    )
                )
                .SelectMany(tuple => element.GetGlobalT(tuple.elemIdx, tuple.points));
        }

        public static IEnumerable<double> GetParametrizedPositions(
            Model model,
            ModelElementStraightLine element,
            List<Element1DOption> resultOptions,
            double maxDistance,
            int minIntervals,
            double discontinuityDelta = 1e-6)
        {
            // prepare initial positions to optimize
            int count = (int)(element.elementLength(model) / maxDistance);
            count = count > minIntervals ? count : minIntervals;

            var initialPoints = new List<DiscontinuityEnhancedPoint1D>
            {
                new DiscontinuityEnhancedPoint1D(0, DiscontinuityTypes.None)
            };

            var xOffset = 1.0 / count;

            for (var i = 1; i < count; i++)
                initialPoints.Add(new DiscontinuityEnhancedPoint1D(i * xOffset, DiscontinuityTypes.None));

            initialPoints.Add(new DiscontinuityEnhancedPoint1D(1, DiscontinuityTypes.None));

            foreach (var resultType in resultOptions)
            {
                var positions = element.Elem_loads
                    .OfType<IDiscontinuityCapableLoad>()
                    .SelectMany(l => l.GetDiscontinuityPoints(resultType));

                initialPoints.AddRange(positions);
            }

            initialPoints.Sort();

            // An entry is kept only when the next one has a different X, so among entries at the
            // same position the last in sort order survives, and the final entry is always dropped
            // here.
            initialPoints = initialPoints
                .Take(initialPoints.Count - 1)
                .Where((item, index) => !(initialPoints[index + 1].X == item.X))
                .ToList();

            // The end point is restored with type None when the last kept entry is not at 1.
            if (initialPoints.Last().X != 1)
            {
                initialPoints.Add(new DiscontinuityEnhancedPoint1D(1, DiscontinuityTypes.None));
            }


            // filter out ones less than 1.0e-6 difference
            return (GetPositions(initialPoints, discontinuityDelta)).ToList();
        }

        public int CompareTo(DiscontinuityEnhancedPoint1D other)
        {
            // Ties at equal X are ordered by the numeric value of the type, which decides which
            // duplicate the de-duplication keeps.
            return X != other.X ? X.CompareTo(other.X) : DiscontinuityType.CompareTo(other.DiscontinuityType);
        }
    }
}
