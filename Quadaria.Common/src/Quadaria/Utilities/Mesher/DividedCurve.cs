/*
 * Picks parameter values along a curve for meshing and stores them sorted, each paired with a
 * random integer tag. It either spaces them evenly, or places them at smooth-continuity breaks, at
 * the domain start, at the end for open curves, and where the accumulated curvature reaches equal
 * shares of its total, so bends get denser points. An optional hmax adds points by arc length, and
 * optional centers with radii drop every point outside all the balls. After construction,
 * InsertSubdivisionAt and Merge add parameters and re-sort, and points maps the list to positions.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;

#endregion

namespace Quadaria.Utilities.Mesher;

//I assume the curve is regular or let it crash
public class DividedCurve
{
    /// <summary>
    /// Each entry is a curve parameter paired with a random tag. Tuples compare item by item, so
    /// sorting orders by parameter and the tag breaks ties. The list is null when the constructor
    /// gets a count of zero or less.
    /// </summary>
    public List<Tuple<double, int>> _subdivisions { get; }
    private readonly ICurve _f;
    private readonly IInterval _domain;
    private readonly int _nrsubdivisions;
    private readonly double[] _curvatures;
    private readonly double curvTol;
    /// <summary>
    /// Fixed seed shared by all instances, so the tags repeat from run to run when curves are built
    /// in the same order.
    /// </summary>
    private static readonly Random _random = new(42);
    /// <summary>
    /// Number of curvature samples, spaced from domain start to domain end inclusive.
    /// </summary>
    private readonly int nrProbes = 1000;

    public DividedCurve(ICurve f, int nrsubdivs, bool evenly = false, double hmax = -1,
        List<Tuple<Point3, double>> densradi = null)
    {
        // Leaves every field unset; points still copes, returning an empty sequence.
        if (nrsubdivs <= 0)
        {
            return;
        }

        if (nrsubdivs == 1)
        {
            nrsubdivs = 2;
        }

        if (evenly)
        {
            _f = f;
            _domain = f.Domain;
            _nrsubdivisions = nrsubdivs;
            // Both ends are included: five subdivisions on [0, 1] give 0, 0.25, 0.5, 0.75 and 1.
            // hmax is not used on this path.
            _subdivisions = Enumerable
                .Range(0, nrsubdivs)
                .Select(i => new Tuple<double, int>(_domain.Min + (double)i / (nrsubdivs - 1) * _domain.Length,
                    _random.Next())).ToList();
            if (densradi != null)
            {
                // Keeps a parameter only if its point lies strictly inside at least one ball given
                // by a center and radius; comparing squared values avoids a square root.
                _subdivisions = _subdivisions.Where(tt => densradi.Any(dp =>
                        _f.PointAt(tt.Item1).DistanceToSquared(dp.Item1) < dp.Item2 * dp.Item2))
                    .ToList();
            }

            return;
        }

        _f = f;
        _domain = f.Domain;

        // Mean tangent length over 100 samples, taken from the domain start to 99% of it; it only
        // scales the flatness tolerance.
        var length = Enumerable.Range(0, 100)
            .Sum(i => f.TangentAt((1 - i / 100.0) * f.Domain[0] + i / 100.0 * f.Domain[1]).Length / 100);

        curvTol = 10e-6 * length;

        _nrsubdivisions = nrsubdivs;
        _curvatures = new double[nrProbes];
        _subdivisions = new List<Tuple<double, int>>(_nrsubdivisions + 20);
        var paramsDiscont = _f.Domain.Min;
        var searchStart = _f.Domain.Min;
        var max = _f.Domain.Max;
        // Each break after the previous one becomes a subdivision, so corners are kept as mesh
        // points.
        while (_f.GetNextDiscontinuity(Continuity3.Gsmooth_continuous, searchStart, max, out paramsDiscont))
        {
            searchStart = paramsDiscont;
            _subdivisions.Add(new Tuple<double, int>(paramsDiscont, _random.Next()));
        }

        var accumulatedCurv = new double[nrProbes];
        accumulatedCurv[0] = 0;
        for (var i = 0; i < nrProbes; i++)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            _curvatures[i] = f.CurvatureAt(_domain.Min + _domain.Length * i / (nrProbes - 1))
                .Length;
#pragma warning restore CS0618 // Type or member is obsolete
            // Running sum of the sampled curvatures, used below to find where equal shares of the
            // total are reached.
            accumulatedCurv[i] = i == 0 ? _curvatures[0] : accumulatedCurv[i - 1] + _curvatures[i];
        }

        // For a nearly straight curve, n points are spaced by parameter from Min + L/n up to Max;
        // Min itself is added afterwards.
        if (_curvatures.Max() < curvTol)
        {
            var outregional = Enumerable
                .Range(1, _nrsubdivisions)
                .Select(i => new Tuple<double, int>(_domain.Min + _domain.Length * i / _nrsubdivisions,
                    _random.Next()));
            _subdivisions.AddRange(outregional.ToList());
        }
        else
        {
            var totalCurv = accumulatedCurv[nrProbes - 1];
            for (var i = 0; i < _nrsubdivisions - 1; i++)
            {
                // With n = 4 the levels are 25%, 50% and 75% of the total, giving n − 1 interior
                // points.
                var curvLevel = totalCurv * (i + 1) / _nrsubdivisions;
                if (accumulatedCurv[0] > curvLevel)
                {
                    continue;
                }

                var j = nrProbes - 1;
                // Scans down from the last probe until a probe's sum is at or below the level; the
                // post-decrement leaves j one below that probe.
                while (accumulatedCurv[j--] > curvLevel)
                {
                    if (j == 0)
                    {
                        break;
                    }
                }

                // Maps j back to a parameter using nrProbes − 2 as the divisor.
                _subdivisions.Add(new Tuple<double, int>(_domain.Min + _domain.Length * j / (nrProbes - 2),
                    _random.Next()));
            }

            // A closed curve's end coincides with its start, which is added next for every curve.
            if (!f.IsClosed)
            {
                _subdivisions.Add(new Tuple<double, int>(_domain.Max, _random.Next()));
            }
        }

        _subdivisions.Add(new Tuple<double, int>(_domain.Min, _random.Next()));

        // Sorting makes neighbours consecutive for the spacing check below and for callers.
        _subdivisions.Sort();

        if (hmax > 0)
        {
            double maxsep = 0;

            for (var i = 1; i < _subdivisions.Count; i++)
            {
                var u = _subdivisions[i - 1].Item1;
                var v = _subdivisions[i].Item1;
                // Spacing is the straight chord between neighbouring points, not the arc length.
                var sep = _f.PointAt(u).DistanceTo(_f.PointAt(v));
                if (sep > maxsep)
                {
                    maxsep = sep;
                }
            }

            if (maxsep < hmax)
            {
                // A closed curve with fewer than three points gets them replaced by points at 0,
                // 1/3 and 2/3 of the domain.
                if (f.IsClosed && _subdivisions.Count < 3)
                {
                    _subdivisions = new List<Tuple<double, int>>()
                    {
                        new(_f.Domain.Min, _random.Next()),
                        new(_f.Domain.Min + _f.Domain.Length / 3, _random.Next()),
                        new(_f.Domain.Min + 2 * _f.Domain.Length / 3, _random.Next())
                    };
                }

                if (densradi != null)
                {
                    _subdivisions = _subdivisions.Where(tt => densradi.Any(dp =>
                            _f.PointAt(tt.Item1).DistanceToSquared(dp.Item1) < dp.Item2 * dp.Item2))
                        .ToList();
                }

                return;
            }

            // Divides by slightly less than hmax so the arc pieces stay under it; the new
            // parameters join the existing ones, and values may repeat.
            var moreSubDivs = _f.DivideByLength(hmax / 1.01, false)
                .Select(tss => new Tuple<double, int>(tss, _random.Next())).ToArray();

            if (moreSubDivs != null)
            {
                _subdivisions.AddRange(moreSubDivs);
                _subdivisions.Sort();
            }
        }

        if (densradi != null)
        {
            _subdivisions = _subdivisions.Where(tt => densradi.Any(dp =>
                    _f.PointAt(tt.Item1).DistanceToSquared(dp.Item1) < dp.Item2 * dp.Item2))
                .ToList();
        }
    }

    /// <summary>
    /// Returns 0 when t is outside the domain, 2 when an existing point lies within tolerance of
    /// t's point in space, and 1 after adding t and re-sorting.
    /// </summary>
    public int InsertSubdivisionAt(double t, double tolerance)
    {
        if (!_domain.IncludesParameter(t))
        {
            return 0;
        }

        foreach (var subdivision in _subdivisions)
        {
            if (_f.PointAt(subdivision.Item1)
                    .DistanceToSquared(_f.PointAt(t)) <
                tolerance * tolerance)
            {
                return 2;
            }
        }

        _subdivisions.Add(new Tuple<double, int>(t, _random.Next()));
        _subdivisions.Sort();
        return 1;
    }

    /// <summary>
    /// Appends the other list's entries as they are, keeping duplicates, then re-sorts; the
    /// parameters are later evaluated on this curve.
    /// </summary>
    public void Merge(DividedCurve other)
    {
        this._subdivisions.AddRange(other._subdivisions);
        this._subdivisions.Sort();
    }
    public IEnumerable<Point3> points()
    {
        // Gives an empty sequence when the constructor returned early.
        return _subdivisions?.Select(sd => _f.PointAt(sd.Item1)) ?? new List<Point3>();
    }
}
