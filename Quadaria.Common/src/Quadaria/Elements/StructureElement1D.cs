using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Models;


namespace Quadaria.Elements
{
  /// Base class for a 1-dimensional structural element.
  public class StructureElement1D : StructureElement
  {
    /// <summary>
    /// Buckling lengths about local y, local z and for lateral-torsional buckling; each is exposed
    /// under two property names.
    /// </summary>
    protected double lkY_, lkZ_, lkLT_;
    private List<ModelElementStraightLine> _subElems1D;
    private readonly double _totalLength;
    /// <summary>
    /// Share of the total length taken by each sub-element, so the entries sum to 1 when the total
    /// length is non-zero.
    /// </summary>
    private readonly double[] _tDelta;
    /// <summary>
    /// Global t at which each sub-element starts, ascending from 0; GetLocalT and GetLocalTs
    /// binary-search this array.
    /// </summary>
    private readonly double[] _tAtStart;

    public override IEnumerable<ModelElement> SubElems => SubElems1D;

    public double LkY => lkY_;
    public double BucklingLength_y => lkY_;

    public double LkZ => lkZ_;
    public double BucklingLength_z => lkZ_;

    public double LkLT => lkLT_;
    public double BucklingLength_LT => lkLT_;

    public double TotalLength => _totalLength;

    public IEnumerable<ModelElementStraightLine> SubElems1D
    {
      get => _subElems1D;
    }

    #region operators

    /// Equality operator
    public static bool operator == (StructureElement1D left, StructureElement1D right)
    {
      if (ReferenceEquals(left, right))
        return true;

      // Two distinct instances compare equal when their idx_ matches, even if their sub-elements
      // differ.
      return !(left is null) && !(right is null) && left.idx_ == right.idx_;
    }

    /// Inequality operator
    public static bool operator != (StructureElement1D left, StructureElement1D right)
    {
      return !(left == right);
    }

    #endregion

    #region constructors

    /// Constructor using model and one straight line inside the model; buckling lengths are taken from the element.
    /// <param name="elem">A straight line element inside the model.</param>
    public StructureElement1D(Models.Model model, ModelElementStraightLine elem)
    {
      // A single line spans the whole element, so it starts at t = 0 and covers a share of 1.
      _totalLength = elem.elementLength(model);

      _tAtStart = new double[] { 0d };
      _tDelta = new double[] { 1d };

      idx_ = elem.ind;
      _subElems1D = new List<ModelElementStraightLine>() { elem };
      lkY_ = elem.buckling_length(BuilderElementStraightLine.BucklingDir.bklY);
      lkZ_ = elem.buckling_length(BuilderElementStraightLine.BucklingDir.bklZ);
      lkLT_ = elem.buckling_length(BuilderElementStraightLine.BucklingDir.bklLT);
    }

    /// Constructor using model and one straight line inside the model.
    /// <param name="elem">A straight line element inside the model.</param>
    public StructureElement1D(Models.Model model, ModelElementStraightLine elem, double lky, double lkz, double lklt)
    {
      _totalLength = elem.elementLength(model);

      _tAtStart = new double[] { 0d };
      _tDelta = new double[] { 1d };

      idx_ = elem.ind;
      _subElems1D = new List<ModelElementStraightLine>() { elem };
      lkY_ = lky;
      lkZ_ = lkz;
      lkLT_ = lklt;
    }

    /// Constructor using model and several straight lines inside the model.
    /// <param name="subElems">A list of straight line elements inside the model.</param>
    public StructureElement1D(Models.Model model, int idx, List<ModelElementStraightLine> subElems, double lky, double lkz, double lklt)
    {
      idx_ = idx;
      _subElems1D = subElems;
      lkY_ = lky;
      lkZ_ = lkz;
      lkLT_ = lklt;

      // An empty list gives one zero entry in each array, so lookups find index 0 but have no
      // sub-element to return.
      if (!subElems.Any())
      {
        _tAtStart = new double[1];
        _tDelta = new double[1];
        _totalLength = 0;
        return;
      }

      double[] subElemsLength = subElems.Select(i => i.elementLength(model)).ToArray();
      _tAtStart = new double[subElemsLength.Length];
      _tDelta = new double[subElemsLength.Length];
      _totalLength = subElemsLength.Sum();

      double tAtStart = 0d;
      // A zero total length makes this infinite and every share NaN.
      double totalLengthInverse = 1 / _totalLength;

      // Example: lengths 2 and 3 give shares 0.4 and 0.6, with starts 0 and 0.4.
      for (int i = 0; i < subElemsLength.Length; i++)
      {
        _tAtStart[i] = tAtStart;
        double tDelta = subElemsLength[i] * totalLengthInverse;
        _tDelta[i] = tDelta;
        tAtStart += tDelta;
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Compute the global (curve-parametrized) t based on the local/sub-element-wise t.
    /// <param name="elemIdx">Index of the sub-element.</param>
    /// <param name="localT">Local t in that sub-element (curve-parametrized).</param>
    /// </summary>
    public double GetGlobalT(int elemIdx, double localT) =>
      _tAtStart[elemIdx] + localT * _tDelta[elemIdx];


    /// <summary>
    /// Compute the global (curve-parametrized) ts based on the local/sub-element-wise ts.
    /// <param name="elemIdx">Index of the sub-element.</param>
    /// <param name="localTs">Local ts in that sub-element (curve-parametrized).</param>
    /// </summary>
    public IEnumerable<double> GetGlobalT(int elemIdx, IEnumerable<double> localTs)
    {
      double tStart = _tAtStart[elemIdx];
      double tDelta = _tDelta[elemIdx];
      return localTs.Select(t => tStart + t * tDelta);
    }

    /// <summary>
    /// Gets the sub-element where the given point lies and the local t within it.
    /// </summary>
    /// <param name="t">A position on the 1D element.</param>
    /// <returns>Sub-element and the local t in this sub-element.</returns>
    public (ModelElementStraightLine, double) GetLocalT(double t, bool isCurveParametrized = true)
    {
      // A plain position is divided by the total length, e.g. 2.5 on a length of 5 gives t = 0.5.
      t = isCurveParametrized ? t : t / _totalLength;
      int idx = Array.BinarySearch(_tAtStart, t);
      if (idx < 0)
      {
        // A missed search returns the complement of the next larger start; stepping back one gives
        // the sub-element containing t. An exact hit on a start maps to local t = 0 of that
        // sub-element.
        idx = ~idx - 1;
      }
      // Example: t = 0.7 with start 0.4 and share 0.6 gives a local t of 0.5. A t below 0 gives
      // index -1 and throws.
      double localT = (t - _tAtStart[idx]) / _tDelta[idx];
      return (_subElems1D[idx], localT);
    }

    /// <summary>
    /// Gets the sub-elements where the given points lie and the local ts within them.
    /// </summary>
    /// <param name="positions">Positions on the 1D element.</param>
    /// <returns>Sub-elements associated with an iterator of t's which lie on these sub-elements.</returns>
      public IEnumerable<(ModelElementStraightLine, IEnumerable<double>)> GetLocalTs(IEnumerable<double> positions, 
      bool isCurveParametrized = true)
    {
      IEnumerable<double> nPositions = positions;
      if (!isCurveParametrized)
      {
        nPositions = positions.Select(pos => pos / _totalLength);
      }
      var result = new List<(ModelElementStraightLine, IEnumerable<double>)>();
      // Positions are grouped into runs of consecutive values on the same sub-element. Ascending
      // input yields one group per sub-element; unsorted input can yield several groups for the
      // same one.
      int currentStructElementId = 0; // Start with first element
      var currentStructElementParams = new List<double>();
      foreach (double nPos in nPositions)
      {
        int idx = Array.BinarySearch(_tAtStart, nPos);
        if (idx < 0)
        {
          idx = ~idx - 1;
        }
        double localT = (nPos - _tAtStart[idx]) / _tDelta[idx];
        if (idx != currentStructElementId)
        {
          // When the first position already lies beyond sub-element 0, an empty group for
          // sub-element 0 is emitted here.
          result.Add((_subElems1D[currentStructElementId], currentStructElementParams));
          currentStructElementParams = new List<double>() { localT };
          currentStructElementId = idx;
        }
        else
        {
          currentStructElementParams.Add(localT);
        }
      }
      // The last open group is always added, so empty input still returns one entry, for
      // sub-element 0, with no t values.
      result.Add((_subElems1D[currentStructElementId], currentStructElementParams));
      return result;
    }

    #endregion
  }
}
