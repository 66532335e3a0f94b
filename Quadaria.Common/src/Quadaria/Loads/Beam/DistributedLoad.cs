using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Nodes;


namespace Quadaria.Loads.Beam
{
  /// <summary>
  /// An abstract class of a distributed load. 
  /// </summary>
  [Serializable]
  [DataContract]
  public abstract class DistributedLoad : ElementLoad, ISerializable
  {

    /// <summary>
    /// Describes a value/position pair that is used to specify a distributed load.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct LoadPositionValue: IComparable<LoadPositionValue>, ISerializable
    {
      /// <summary>
      /// The position from 0 (beginning) to 1 (end)
      /// </summary>
      [DataMember] public double Pos;
      /// <summary>
      /// The value specified at said end
      /// </summary>
      [DataMember] public double Val;

      /// <summary>
      /// Val defaults to zero so a bare position can serve as a BinarySearch key in TryGetValue.
      /// </summary>
      public LoadPositionValue(double pos, double val=0) { Pos = pos; Val = val; }

      public LoadPositionValue(SerializationInfo info, StreamingContext context)
      {
        Pos = (double)(info.GetValue("Pos", typeof(double)));
        Val = (double)(info.GetValue("Val", typeof(double)));
      }

      /// <summary>
      /// Ordering uses Pos only, so two pairs at the same position compare equal whatever their
      /// values.
      /// </summary>
      public int CompareTo(LoadPositionValue other)
      {
        return Pos.CompareTo(other.Pos);
      }

      public override string ToString()
      {

        return "(" + Pos.ToString() + "/" + Val.ToString() + ")";
      }

      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
        info.AddValue("Pos", Pos);
        info.AddValue("Val", Val);
      }
    }

    [DataMember] private readonly Vector3 _direction;

    [DataMember] protected List<LoadPositionValue> PosValues;

    private readonly double _maxAbsValue;

    private readonly double TOLERANCE = 1E-10;

    public DistributedLoad(List<string> beamIds, List<Guid> beamGuids, string lcName, LoadOrientation loadOrientation, 
      Vector3 direction, List<double> loadPositions, List<double> loadValues): 
      this(beamIds, beamGuids, lcName, loadOrientation, direction, loadPositions.Zip(loadValues, 
        (pos, val) => new LoadPositionValue(pos, val)).ToList()) {}

    protected DistributedLoad(List<string> beamIds, List<Guid> beamGuids, string lcName, 
      LoadOrientation loadOrientation, Vector3 direction, List<LoadPositionValue> loadPositions): 
      base(beamIds, beamGuids, lcName)
    {

      // normalize direction
      this.LoadOrientation = loadOrientation;
      // Only the unit direction is kept; load magnitudes come from the Val entries alone.
      _direction = direction.Unitized;

      // sort the positions
      if(loadPositions.Count < 2)
      {
        throw new ArgumentException(
            "There need to be at least two value/position pairs for specifying a distributed load.");
      }
      int i = 0;
      foreach(LoadPositionValue pv in loadPositions)
      {
        // Position is a fraction of the element length, so anything outside [0, 1] is rejected
        // before sorting.
        if(pv.Pos < 0  || pv.Pos > 1)
        {
          throw new ArgumentOutOfRangeException("Pos", "Position #" + i + " should be between 0 and 1.");
        }

        ++i;
      }

      // Sorting keeps input order for equal positions, so two pairs at one Pos stay as a jump in
      // the given order.
      PosValues = loadPositions.OrderBy(x => x.Pos).ToList();

      // confirm that the distributed load spans none zero length...
      double lenU = PosValues[PosValues.Count - 1].Pos;
      // Measured between first and last sorted positions: (0.3, 0.3) fails, (0.3, 0.7) passes.
      if (lenU - PosValues[0].Pos < TOLERANCE)
        throw new ArgumentException("The distributed load needs to have non-zero length.");

      // find the maximum absolute load
      foreach (LoadPositionValue pos in PosValues)
      {
        // The max is taken before the trailing zero pair is added, so that pair never affects
        // MaxAbsLoad.
        _maxAbsValue = _maxAbsValue > Math.Abs(pos.Val) ? _maxAbsValue : Math.Abs(pos.Val);
      }

      // Add a last zero, is needed for FE-Core!
      PosValues.Add(new LoadPositionValue(lenU));
    }

    protected DistributedLoad(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The stored list already holds the trailing zero pair, so it must not be appended again
      // here.
      PosValues = (List<LoadPositionValue>)info.GetValue("PosValues", typeof(List<LoadPositionValue>));
      _direction = (Vector3)info.GetValue("Direction", typeof(Vector3));

      foreach (LoadPositionValue pos in PosValues)
      {
        _maxAbsValue = _maxAbsValue > Math.Abs(pos.Val) ? _maxAbsValue : Math.Abs(pos.Val);
      }
    }

    /// <summary>
    /// The u coordinates of the load. These are the positions that correspond to the values in Values. 
    /// In total  number of Positions is one element less than the number of Values.
    /// </summary>
    public IReadOnlyList<double> Positions => PosValues.Select(x => x.Pos).ToList();

    /// <summary>
    /// The values of the load. These are the values that correspond to the positions in Positions. 
    /// In total the number of Values is one element more than the number of Positions.
    /// </summary>
    public IReadOnlyList<double> Values => PosValues.Select(x => x.Val).ToList();

    /// <summary>
    /// The direction of the distributed load.
    /// </summary>
    [DataMember]
    public Vector3 Direction => _direction;

    public override double MaxAbsLoad()
    {
      return _maxAbsValue;
    }

    /// <summary>
    /// Checks whether a load with a specific value exists
    /// </summary>
    /// <param name="loadValue"></param>
    /// <returns>true if contained, else false</returns>
    public bool Contains(double loadValue)
    {
      return PosValues.Select(x => x.Val).Contains(loadValue);
    }

    /// <summary>
    /// Adds a load to a list of elements.  If the element list is shorter than the maximum index of the load target element then nothing is added.
    /// </summary>
    /// <param name="elems"></param>
    /// <param name="elem_id2ind"></param>
    /// <param name="logger"></param>
    /// <returns>Number of elements to which the has been succesfully applied.</returns>
    public override int AddToElement(List<ModelElement> elems, List<Node> nodes, IdMapper elem_id2ind, Dictionary<Guid, List<int>> elem_guid2ind, MessageLogger logger)
    {
      HashSet<int> element_indexes = new HashSet<int>();
      try
      {
        // An unknown GUID makes the dictionary indexer throw; the catch then logs it and nothing
        // is attached.
        element_indexes = elem_id2ind.Select(ElementIds, out string errMsg)
          .Concat(ElementGuids.SelectMany(guid => elem_guid2ind[guid])).ToHashset();

        if (!String.IsNullOrEmpty(errMsg))
          logger.Add("Distributed Load: " + errMsg, ErrorLevel.Warning);
      }
      catch (Exception e)
      {
        logger.Add("Error: " + e.Message);
        return 0;
      }

      var nAdded = 0;
      foreach (int ind in element_indexes)
      {
        // Other element types are only logged, but they still raise the count returned below.
        if (elems[ind] is ModelBeam || elems[ind] is ModelTruss)
        {
          elems[ind].add(this);
        }
        else
        {
          logger.Add("Element #" + ind + ": " + this.GetType().Name +
                     " can only be applied to beams and trusses.");
        }
        nAdded += 1;
      }

      return nAdded;
    }

    /// <summary>
    /// Tries to get the value of the load at the particular component. If the position is out of range false 
    /// is returned.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="value"></param>
    /// <param name="isOnLoadPosition"></param>
    /// <returns></returns>
    public bool TryGetValue(double position, out double value, out bool isOnLoadPosition)
    {
      isOnLoadPosition = false;
      // The trailing zero pair sits at the last position, so the upper bound is the load's own
      // end.
      if (position < PosValues[0].Pos || position > PosValues[PosValues.Count - 1].Pos)
      {
        value = double.NaN;
        return false;
      }

      // Sorted PosValues are required; with duplicate positions it may return any one of the equal
      // entries.
      var pos = PosValues.BinarySearch(new LoadPositionValue(position));

      if (pos < 0)
      {
        // not found a pos exactly -> interpolate between the two adjacent values
        int j = ~pos;
        double pos1 = PosValues[j].Pos;
        double pos2 = PosValues[j - 1].Pos;
        // calculate the relative position
        double relPos = (position - pos1) / (pos2 - pos1);
        // interpolate
        value = PosValues[j].Val * (1 - relPos) + PosValues[j - 1].Val * relPos;
      }
      else
      {
        // found it just return the value at that position
        value = PosValues[pos].Val;
        isOnLoadPosition = true;
      }
      return true;
    }

    /// <summary>
    /// Tries to get the value of the load at the particular component. If the position is out of range 
    /// double.NaN is returned.
    /// </summary>
    /// <param name="position"></param>
    /// <returns>the value or double.NaN</returns>
    public double TryGetValue(double position)
    {
      // Hides the on-position flag and turns an out-of-range position into NaN.
      if (!TryGetValue(position, out double value, out bool _))
      {
        return double.NaN;
      }

      return value;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("PosValues", PosValues);
      info.AddValue("Direction", this.Direction);
    }

    /// <summary>
    /// Each piece is a change relative to the load so far: a step in value or a step in slope,
    /// starting at endU.
    /// </summary>
    protected override void AddToFebElementInLC(feb.Element fe_elem, double elementLength, feb.VectIndexes lcInds, feb.VectReal lcFactors)
    {
      double prevValue = 0;

      double prevSegmentU = 0;

      // Starts at the first load point, so the first pair gives a zero-length segment and only a
      // value jump from zero.
      double endU = PosValues[0].Pos * elementLength;
      
      foreach (LoadPositionValue posVal in PosValues)
      {
        double endSegmentU = posVal.Pos * elementLength;

        double dU = endSegmentU - endU;
        // A zero-length segment comes from the first pair, from repeated positions, or from the
        // appended zero; it gives a step.
        if (dU < TOLERANCE)
        {
          // no segment length: add a jump in the load value if there is one
          if (Math.Abs(posVal.Val-prevValue)>TOLERANCE)
          {
            var febLine = CreateFebLoad(new feb.VectReal(new List<double>() { posVal.Val - prevValue }), endU);
            fe_elem.add(febLine, lcInds, lcFactors);
          }
        }
        else
        {
          // Example: values 2 then 6 over a segment of length 4 give a slope of 1.
          double segmentSlope = (posVal.Val - prevValue) / dU;


          // feved segment slope is rise over full length...
          var febSgmSlope = segmentSlope - prevSegmentU;

          // load to add
          if (Math.Abs(febSgmSlope) > TOLERANCE)
          {
            var febLine = CreateFebLoad(new feb.VectReal(new List<double>() { 0, febSgmSlope }), endU);
            fe_elem.add(febLine, lcInds, lcFactors);
          }
          // iterate
          prevSegmentU = segmentSlope;
        }

        // we're done if the load reaches past the end of the element
        if (Math.Abs(endSegmentU - elementLength)<TOLERANCE)
          return;

        // The next segment starts where this one ended and at this value.
        endU = endSegmentU;
        prevValue = posVal.Val;
      }

      // load needed to get the last segment slope to zero.
      if (Math.Abs(prevSegmentU) > TOLERANCE)
      {
        var febLine = CreateFebLoad(new feb.VectReal(new List<double>() { 0, -prevSegmentU }), endU);
        fe_elem.add(febLine, lcInds, lcFactors);
      }
    }

    /// <summary>
    /// Subclasses choose the solver load type; position is in length units along the element.
    /// </summary>
    protected abstract feb.Load CreateFebLoad(feb.VectReal values, double position);
  }
}
