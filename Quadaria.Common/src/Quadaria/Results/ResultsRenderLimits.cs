using System;
using System.Runtime.Serialization;

namespace Quadaria.Results
{
  /// <summary>
  /// determines how the minRes/maxRes of values are determined,
  /// i.e. if the max/min of the values are limitted to predefined
  /// percentage of shell thickness or absolute values
  /// </summary>
  [Serializable]
  [DataContract]
  public class ResultsRenderLimits : ICloneable, ISerializable
  {
    /// <summary>
    /// Each limit array holds two slots: index 0 for absolute limits and index 1 for percentage
    /// limits, so switching mode keeps both sets.
    /// </summary>
    [DataMember] private bool _asPercentage;

    [DataMember] private double[] _upperLimit = new double[] { 100.0, 100.0 };

    [DataMember] private double[] _lowerLimit = new double[2];

    public
    ResultsRenderLimits()
    {
      _lowerLimit = new double[] { 0.0, 0.0 };
      _upperLimit = new double[] { 100.0, 100.0 };
      _asPercentage = true;
    }

    public
    ResultsRenderLimits(ResultsRenderLimits other)
    {
      // The arrays are copied from the source, so later setter calls change this object only.
      _lowerLimit = (double[])other._lowerLimit.Clone();
      _upperLimit = (double[])other._upperLimit.Clone();
      _asPercentage = other._asPercentage;
    }

    protected
    ResultsRenderLimits(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      _upperLimit = (double[])info.GetValue("_upperLimit", typeof(double[]));
      _lowerLimit = (double[])info.GetValue("_lowerLimit", typeof(double[]));
      // The key is "asPercentage" without an underscore, matching GetObjectData.
      _asPercentage = info.GetBoolean("asPercentage");
    }

    public double
    LowerLimit
    {
      get
      {
        // The getters return the smaller value as lower and the larger as upper, even if they were
        // set the other way round.
        if (_lowerLimit[asPercentageAsInt] < _upperLimit[asPercentageAsInt])
        {
          return _lowerLimit[asPercentageAsInt];
        }
        else
        {
          return _upperLimit[asPercentageAsInt];
        }
      }

      set
      {
        // The setter writes to the slot of the current mode only.
        _lowerLimit[asPercentageAsInt] = value;
      }
    }

    public double
    UpperLimit
    {
      get
      {
        if (_lowerLimit[asPercentageAsInt] < _upperLimit[asPercentageAsInt])
        {
          return _upperLimit[asPercentageAsInt];
        }
        else
        {
          return _lowerLimit[asPercentageAsInt];
        }
      }

      set
      {
        _upperLimit[asPercentageAsInt] = value;
      }
    }

    public bool
    AsPercentage
    {
      get { return _asPercentage; }
      set { _asPercentage = value; }
    }

    protected int asPercentageAsInt => _asPercentage ? 1 : 0;

    public object
    Clone()
    {
      // The limit arrays are copied so the clone does not share them.
      var copy = (ResultsRenderLimits)MemberwiseClone();
      copy._lowerLimit = (double[])_lowerLimit.Clone();
      copy._upperLimit = (double[])_upperLimit.Clone();
      return copy;
    }

    public virtual void
    GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("_upperLimit", _upperLimit);
      info.AddValue("_lowerLimit", _lowerLimit);
      info.AddValue("asPercentage", _asPercentage);
    }
  }
}
