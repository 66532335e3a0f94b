/*
 * Keeps private copies of Rhino curves and, for each curve, pulls input points onto it. Points
 * whose closest curve point lies within the distance limit are projected, ordered along the curve
 * parameter and thinned so that kept points are farther apart than the limit. The curves are
 * serialized through ISerializable under the key "Curves", and Curves exposes them as RhinoCurve
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Rhino.Geometry;

namespace Quadaria.GHopper.Geometry
{
    [Serializable]
    [DataContract]
    public class VicinityPullPointsToCurve : IVicinityPointsToCurve, ISerializable
    {
        [DataMember]
        private readonly List<Curve> _curves;

        public VicinityPullPointsToCurve(IEnumerable<Curve> curves)
        {
            // Each curve is duplicated, so later edits to the caller's curves do not change the
            // stored ones.
            this._curves = curves.Select(i => i.DuplicateCurve()).ToList();
        }

        protected VicinityPullPointsToCurve(SerializationInfo info, StreamingContext context)
        {
            // Deserialization constructor; it reads the "Curves" entry written by GetObjectData.
            this._curves = (List<Curve>)info.GetValue("Curves", typeof(List<Curve>));
        }

        public IEnumerable<IEnumerable<Quadaria.Geometry.Point3>> Pull(IEnumerable<Quadaria.Geometry.Point3> points, double limit_dist)
        {
            var retval = new List<IEnumerable<Quadaria.Geometry.Point3>>(this._curves.Count);
            foreach (Curve _curve in this._curves)
            {
                double param;
                List<double> closest_params = new List<double>();

                foreach (Quadaria.Geometry.Point3 point in points)
                {
                    // The maximum-distance overload reports no match for points farther than
                    // limit_dist, and those points are skipped.
                    if (_curve.ClosestPoint(point.Convert(), out param, limit_dist))
                    {
                        closest_params.Add(param);
                    }
                }
                // Sorting by parameter puts the projected points in order along the curve before
                // thinning.
                List<Quadaria.Geometry.Point3> convert_curve_params = closest_params.OrderBy(v => v).Select(w => _curve.PointAt(w).Convert()).ToList();

                var filtered = new List<Quadaria.Geometry.Point3>(convert_curve_params.Count);
                // Curves with no point in range add no entry, so the result can be shorter than
                // the curve list and its positions need not match curve indices.
                if (0 == convert_curve_params.Count)
                    continue;
                Quadaria.Geometry.Point3 next_candidate = convert_curve_params[0];
                filtered.Add(next_candidate);
                double sqrDistance = limit_dist * limit_dist;
                for (int i = 1; i < convert_curve_params.Count; ++i)
                {
                    // Compares against the last kept point. Example: limit 1 and points at 0, 0.6,
                    // 1.2, 2.5 on a straight line keep 0, drop 0.6 (0.36 ≤ 1), then keep 1.2 (1.44
                    // > 1) and 2.5 (1.69 > 1).
                    if (next_candidate.DistanceToSquared(convert_curve_params[i]) > sqrDistance)
                    {
                        next_candidate = convert_curve_params[i];
                        filtered.Add(next_candidate);
                    }
                }
                retval.Add(filtered);
            }
            return retval;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("Curves", this._curves);
        }

        public IEnumerable<Quadaria.Geometry.ICurve> Curves
        {
            // Each enumeration creates new wrappers around the stored curves.
            get { return this._curves.Select(i => new RhinoCurve(i)); }
        }
    }
}
