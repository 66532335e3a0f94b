/*
 * Holds an upper and a lower set of load cases, built from scaled lists, single cases or copies,
 * and merged set by set with Or. RulesExpansion returns one per sub-expression and flattens it
 * with ToList when storing a rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Loads.Combination
{
    public class CombinationLoadCases
    {
        #region Fields

        private const double Tolerance = 1e-10;
        private readonly HashSet<LoadCase> _lower;
        private readonly HashSet<LoadCase> _upper;

        #endregion

        #region Constructors

        public CombinationLoadCases()
        {
            _upper = new HashSet<LoadCase>();
            _lower = new HashSet<LoadCase>();
        }

        public CombinationLoadCases(CombinationLoadCases other)
        {
            // New sets are built, so a later Or on either object leaves the other unchanged,
            // though the LoadCase elements are shared.
            _upper = new HashSet<LoadCase>(other._upper);
            _lower = new HashSet<LoadCase>(other._lower);
        }

        /// <summary>
        /// Facs.Item1 scales each case into Upper and Facs.Item2 into Lower. A factor within
        /// Tolerance of zero gives a set holding only one default LoadCase; for example, factors
        /// (1.35, 0) give Upper with each case scaled by 1.35 and Lower with just new LoadCase().
        /// </summary>
        public CombinationLoadCases(List<LoadCase> loadCases, CombinationFactor factors)
        {
            var facUpper = factors.Facs.Item1;
            if (Math.Abs(facUpper) < Tolerance)
                _upper = new HashSet<LoadCase> {new LoadCase()};
            else
            {
                _upper = new HashSet<LoadCase>();
                foreach (var loadCase in loadCases) _upper.Add(loadCase.Scale(facUpper));
            }

            _lower = new HashSet<LoadCase>();
            var lowerUpper = factors.Facs.Item2;
            if (Math.Abs(lowerUpper) < Tolerance)
                _lower = new HashSet<LoadCase> {new LoadCase()};
            else
            {
                _lower = new HashSet<LoadCase>();
                foreach (var loadCase in loadCases) _lower.Add(loadCase.Scale(lowerUpper));
            }
        }

        /// <summary>
        /// All cases go into Upper and Lower starts empty.
        /// </summary>
        public CombinationLoadCases(List<LoadCase> loadCases)
        {
            _upper = new HashSet<LoadCase>(loadCases);
            _lower = new HashSet<LoadCase>();
        }

        public CombinationLoadCases(LoadCase upper, LoadCase lower)
        {
            // A null argument leaves its set empty rather than holding null.
            _upper = upper != null ? new HashSet<LoadCase> {upper} : new HashSet<LoadCase>();
            _lower = lower != null ? new HashSet<LoadCase> {lower} : new HashSet<LoadCase>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Other's Upper is merged into this Upper and other's Lower into this Lower.
        /// </summary>
        public void Or(CombinationLoadCases other)
        {
            _upper.UnionWith(other._upper);
            _lower.UnionWith(other._lower);
        }

        public List<LoadCase> ToList()
        {
            // A case in both sets appears once, and the order follows the hash set.
            var hs = new HashSet<LoadCase>(_upper);
            hs.UnionWith(_lower);
            return hs.ToList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// These are the live sets, so callers that add to them change this object.
        /// </summary>
        public HashSet<LoadCase> Upper => _upper;
        public HashSet<LoadCase> Lower => _lower;

        #endregion
    }
}
