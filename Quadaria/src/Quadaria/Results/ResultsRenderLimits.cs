using System;
using System.Runtime.Serialization;
namespace Quadaria.Results
{
	/// <summary>
	/// Container for upper and lower limits of result values.
	/// An instance of this class is fed into
	/// visualization pipelines that represent
	/// limit values in graphic appearances.
	/// </summary>
  [Serializable]
  [DataContract]
	public class ResultsRenderLimits:ICloneable
	{
	  /// <summary>
	  /// The lower limit of the values to be represented.
	  /// </summary>
	  [DataMember] protected double _lowerLimit;
	  /// <summary>
	  /// The upper limit of the values to be represented.
	  /// </summary>
	  [DataMember] public double upperLimit;
	  /// <summary>
	  /// Are the values to be represented percentages?
	  /// </summary>
	  [DataMember] public bool asPercentage;

	  /// <summary>
	  /// The lower limit of the value range to be represented.
	  /// In case we're being asked for a value
	  /// that is greater or equal to upperLimit 
	  /// we answer with upperLimit.
	  /// </summary>
	  public double lowerLimit{
	    // Clamps on read only. With a stored lower of 150 and an upper of 100, the getter returns
	    // 100. Raising upperLimit to 200 later returns 150 again.
	    get{
	      if (_lowerLimit < upperLimit) {
	        return _lowerLimit;
	      }
	      return upperLimit;
	    }
	    set{
	      // Stored unchecked. Any ordering against upperLimit is resolved only by the getter.
	      _lowerLimit = value;
	    }
	  }

	  /// <summary>
	  /// Construct a range from zero to 100 percent.
	  /// </summary>
	  public ResultsRenderLimits()
	  {
	    lowerLimit=0;
	    upperLimit=100;
	    asPercentage = true;
	  }

	  /// <summary>
	  /// Create a clone of this instance.
	  /// </summary>
	  /// <returns>A copy of this instance.</returns>
    public object Clone(){
      // A memberwise copy is enough because all fields are value types.
      ResultsRenderLimits clone = (ResultsRenderLimits)MemberwiseClone();
      return clone;
    }

	}
}
