/*
 * Parameter interval stored as a start T0 and an end T1, which may run in either direction. It has
 * helpers for sampling, containment and mapping between the interval and [0,1]. A slack of 1e-13
 * times the length is fixed whenever a constructor runs and widens IncludesParameter. The T0 and
 * T1 setters do not recompute that slack, and default(Interval3) has none. Serialization stores
 * only T0 and T1 and recomputes the slack on load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Quadaria.Geometry
{
    [Serializable]
    [JsonObject]
    public struct Interval3 : IInterval, IEnumerable<double>, ISerializable
    {
        /// <summary>
        /// Containment slack. An interval from 0 to 10 gets 1e-12.
        /// </summary>
        private double _delta;

        [DataMember]
        private double _t0;

        [DataMember]
        private double _t1;

        public Interval3(double t0, double t1)
        {
            _t0 = t0;
            _t1 = t1;
            _delta = System.Math.Abs(_t1 - _t0) * 1e-13;
        }

        public Interval3(SerializationInfo info, StreamingContext context)
        {
            _t0 = info.GetDouble("T0");
            _t1 = info.GetDouble("T1");
            _delta = System.Math.Abs(_t1 - _t0) * 1e-13;
        }

        /// <summary>
        /// Returns false for a singleton as well as for a decreasing interval.
        /// </summary>
        public bool IsIncreasing => T0 < T1;

        public double Min => T0 > T1 ? T1 : T0;

        public double Max => T0 > T1 ? T0 : T1;

        /// <summary>
        /// Signed length: negative when T1 is below T0.
        /// </summary>
        public double Length => T1 - T0;

        public double Mid => 0.5 * (T0 + T1);

        #region IInterval Members

        [DataMember]
        public double T0
        {
            get => _t0;
            set => _t0 = value;
        }

        [DataMember]
        public double T1
        {
            get => _t1;
            set => _t1 = value;
        }
        #endregion

        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return T0;

                    case 1:
                        return T1;

                    default:
                        throw new System.IndexOutOfRangeException();
                }
            }

            set
            {
                switch (index)
                {
                    case 0:
                        T0 = value;
                        break;

                    case 1:
                        T1 = value;
                        break;

                    default:
                        throw new System.IndexOutOfRangeException();
                }
            }
        }

        public static Interval3 Create(double t0, double t1) { return new Interval3(t0, t1); }

        /// <summary>
        /// A null tolerance means exact equality of the two ends.
        /// </summary>
        public bool IsSingleton(double? tolerance) { return tolerance != null ? System.Math.Abs(T1 - T0) <= (double)tolerance : T0 == T1; }

        /// <summary>
        /// A count of 1 or less returns two values, Min and Max. Otherwise the samples are evenly
        /// spaced from Min to Max, then reversed to follow the T0-to-T1 direction. For example, {4;
        /// 0} with count 3 gives 0, 2, 4, reversed to 4, 2, 0.
        /// </summary>
        public IList<double> Range(int count)
        {
            if (count <= 1) return new List<double>() { Min, Max };
            double d = (Max - Min) / (count - 1);
            var a = new List<double>();
            for (int i = 0; i < count; i++)
            {
                a.Add(Min + d * i);
            }
            if (!IsIncreasing) a.Reverse();
            return a;
        }

        /// <summary>
        /// Uses the same spacing but puts 0 into the list. For {2; 6} with count 3, the first
        /// sample becomes 0, giving 0, 4, 6. For {-6; -2}, the last sample becomes 0, giving -6,
        /// -4, 0.
        /// </summary>
        public IList<double> RangeIncludingZero(int count)
        {
            var min = Min;
            var max = Max;

            if (count <= 1) return new List<double>() { min, max };

            var range = new List<double>();
            var delta = (max - min) / (count - 1);
            if (min >= 0)
            {
                range.Add(0.0);
                for (int i = 1; i < count; ++i) range.Add(min + delta * i);
            }
            else if (max <= 0)
            {
                for (int i = 0; i < count - 1; i++) range.Add(min + delta * i);
                range.Add(0);
            }
            else
            {
                // When the interval spans zero, index (count-1)/2 becomes 0, earlier samples step
                // up from min and later ones step back from max. For {-4; 6} with count 4, the
                // delta is 10/3 and the list is -4, 0, 2.667, 6.
                var med = (count - 1) / 2;
                for (int i = 0; i < count; ++i)
                {
                    if (i == med) range.Add(0.0);
                    else if (min < 0.0 && max > 0.0)
                    {
                        if (i < med) range.Add(min + delta * i);
                        else range.Add(max - delta * (count - 1 - i));
                    }
                    else if (min >= 0.0) range.Add(min + delta * i);
                    else range.Add(max - delta * (count - 1 - i));
                }
            }

            if (!IsIncreasing) range.Reverse();
            return range;
        }

        /// <summary>
        /// Enumerates exactly two values, T0 then T1.
        /// </summary>
        public IEnumerator<double> GetEnumerator()
        {
            yield return T0;
            yield return T1;
        }

        /// <summary>
        /// Tests against Min and Max, so direction does not matter, and allows the _delta slack on
        /// both ends.
        /// </summary>
        public bool IncludesParameter(double t) { return t >= Min - _delta && t <= Max + _delta; }

        /// <summary>
        /// Returns NaN outside the interval. A singleton returns T0 itself rather than a fraction,
        /// and t equal to T1 returns exactly 1. For {2; 6}, t=3 gives 0.25. For {6; 2}, t=3 gives
        /// 0.75.
        /// </summary>
        public double NormalizedParameterAt(double t)
        {
            if (!IncludesParameter(t)) return double.NaN;
            if (T0 == T1) return T0;
            return t != T1 ? (t - T0) / (T1 - T0) : 1;
        }

        /// <summary>
        /// Inverse of NormalizedParameterAt, with no slack. For {2; 6}, 0.25 gives 3, and any value
        /// outside [0,1] gives NaN.
        /// </summary>
        public double ParameterAt(double t)
        {
            if (t < 0 || t > 1) return double.NaN;
            return (1.0 - t) * T0 + t * T1;
        }

        /// <summary>
        /// Uses the invariant culture so the decimal separator is always a point. The doubled
        /// braces print literally, as in {2; 6}.
        /// </summary>
        public override string ToString() { return string.Format("{{{0}; {1}}}", T0.ToString(CultureInfo.InvariantCulture), T1.ToString(CultureInfo.InvariantCulture)); }

        #region Implementation of IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        #endregion

        #region Implementation of ISerializable

        /// <summary>
        /// These keys must match the ones read by the constructor that takes SerializationInfo.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("T0", T0);
            info.AddValue("T1", T1);
        }

        #endregion ISerializable
    }
}
