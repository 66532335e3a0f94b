/*
 * Abstract base for builders of 1D element checkers that keeps two sampling settings, a sample
 * count and a maximum distance, on top of what the base builder stores. The settings come from
 * plugin parameters (defaults 3 and 1), from direct arguments, or from serialization info.
 * GetObjectData writes the keys that the serialization constructor reads back, so the two must
 * change together. Subclasses supply Build, which turns a cross section into a 1D element checker.
 */
namespace Quadaria.CroSecChecker {
  using System;
  using System.Runtime.Serialization;

  [Serializable()]
  [DataContract]
  public abstract class CheckerBuilderElement1D : CheckerBuilder {

    [DataMember]
    private int _nSamples;
    [DataMember]
    private double _maxDistance;

    // <summary>
    // Builds an actual checker corresponding to a specified cross section
    // </summary>
    public abstract CheckElement1D Build(CrossSections.CroSec crosec);

    public int NSamples => _nSamples;
    public double MaxDistance => _maxDistance;

    protected CheckerBuilderElement1D(CheckerBuilder_Params parameters,
        Utilities.PluginParameters pluginParameters) : base(parameters.LoadCaseCombinationName,
        parameters.ElemIds, parameters.ElemGuids, parameters.Color) {
      Quadaria.Utilities.UnitConversion conv = Utilities.UnitsConversionFactory.Conv().m();

      _nSamples = pluginParameters.Get<int>("NSamples", 3);
      // Only this constructor converts the distance: the plugin value goes through toBase, while
      // the constructor below stores maxDistance unchanged, so its callers must already pass a
      // converted value.
      _maxDistance = conv.toBase(pluginParameters.Get<double>("MaxDistance", 1));
    }

    protected CheckerBuilderElement1D(CheckerBuilder_Params parameters, int nSamples, double maxDistance) :
          base(parameters.LoadCaseCombinationName, parameters.ElemIds, parameters.ElemGuids, parameters.Color) {
      _nSamples = nSamples;
      _maxDistance = maxDistance;
    }


    protected CheckerBuilderElement1D(SerializationInfo info, StreamingContext context) : base(info, context) {
      _nSamples = info.GetInt32("nSamples");
      _maxDistance = info.GetDouble("maxDistance");
    }

    /// <summary>
    /// Adds the sampling settings to the base's data.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("nSamples", NSamples);
      info.AddValue("maxDistance", MaxDistance);
    }

    public override string ToString() => base.ToString() + "Elem1D ";

  }
}
