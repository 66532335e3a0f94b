using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;

namespace Quadaria.Loads.Beam
{
  /// <summary>
  /// A continuous, distributed moment (loceted on an element). The moment is orientated with the element's local x-axis. 
  /// So as the z- and y-components of the supplied direction vector and the corresponding values for those axes have to be zero!
  /// </summary>
  [Serializable]
  [DataContract]
  public class DistributedMoment : DistributedLoad, ISerializable,
    IDiscontinuityCapableLoad
  {
    const double TOLERANCE = 1E-10;

    public DistributedMoment(List<string> beamIds, List<Guid> beamGuids, string lcName, 
      LoadOrientation loadOrientation, Vector3 direction, List<double> loadPositions, List<double> loadValues) : 
      base(beamIds, beamGuids, lcName, loadOrientation, direction, loadPositions.Zip(loadValues, 
        (pos, val) => new LoadPositionValue(pos, val)).ToList()) 
    {
      // Only constand ones and when the resolution in element local coordinates are possible, they'll be allowed.
      if (Math.Abs(direction.Y) < TOLERANCE && Math.Abs(direction.Z) < TOLERANCE && 
          loadOrientation == LoadOrientation.local) return;

      // If the above condition isn't met, but the distributed moment is constant, 
      // the resulting moment will also be constant. So we are allowing that case as well  
      if (loadPositions.Count > 2 || Math.Abs(PosValues[0].Val - PosValues[1].Val) > TOLERANCE || 
          Math.Abs(PosValues[0].Pos) > TOLERANCE || Math.Abs(PosValues[1].Pos - 1.0) > TOLERANCE )
      {
        throw new ArgumentException(" Non-constant, distributed moment load with Y- and Z-components encountered. " +
          "Only non-constant torsional distributed moments defined via the local element coordinate system are " +
          "possible.");
      }
    }

    public DistributedMoment(List<string> beamIds, List<Guid> beamGuids, string lcName, 
      LoadOrientation loadOrientation, Vector3 direction, List<LoadPositionValue> loadPositions) : 
      base(beamIds, beamGuids, lcName, loadOrientation, direction, loadPositions)
    {
      // Only constand ones and when the resolution in element local coordinates are possible, they'll be allowed.
      if (Math.Abs(direction.Y) < TOLERANCE && Math.Abs(direction.Z) < TOLERANCE && 
          loadOrientation == LoadOrientation.local) return;

      // If the above condition isn't met, but the distributed moment is constant, 
      // the resulting moment will also be constant. So we are allowing that case as well  
      if (loadPositions.Count > 2 || Math.Abs(PosValues[0].Val - PosValues[1].Val) > TOLERANCE || 
          Math.Abs(PosValues[0].Pos) > TOLERANCE || Math.Abs(PosValues[1].Pos - 1.0) > TOLERANCE )
      {
        throw new ArgumentException(" Non-constant, distributed moment load with Y- and Z-components encountered. " +
          "Only non-constant torsional distributed moments defined via the local element coordinate system are " +
          "possible.");
      }
    }

    protected DistributedMoment(SerializationInfo info, StreamingContext context) : base(info, context)
    {}

    public override Color CharColor => IniConfigData.IniConfig.LoadDistributedMoment;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
    {
      v.VisitPolylinearMoment(this, factor, arg);
    }

    public override string ToString()
    {
      var unitsConversionFactory = UnitsConversionFactory.Conv();
      var momentLoadUnitConv = unitsConversionFactory.kNm_m();

      var s = new System.Text.StringBuilder();
      s.Append(base.ToString());
      s.Append((GetType().Name + ";"));

      s.Append("BeamId=(" + string.Join(",", ElementIds) + ");");
      s.Append(string.Format("Direction={0};", Direction));
      s.Append("Positions[]/ForceValues" + momentLoadUnitConv.unitB + "=(" +
               string.Join(",", PosValues.Select(pv => "(" + pv.Pos.ToString() + "," +
                                                         momentLoadUnitConv.toUnit(pv.Val).ToString() + ")")) +
               ");");
      s.Append(string.Format("LoadOrientation={0}", LoadOrientation));
      return s.ToString();
    }

    protected override feb.Load CreateFebLoad(feb.VectReal values, double position)
    {
      var ret = new feb.LoadRotationalLine(
        ToFeb.ConvertToFebVec3d(Direction), values, ToFeb.ToFebLoadOrientation(LoadOrientation), position);
      // Ownership moves to the element it is added to, so the managed wrapper must not free the
      // native object.
      ret.swigCMemOwn = false;
      return ret;
    }

    /// <summary>
    /// For x-difference load values
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type)
    {
      // Only moment-type results and utilisation get a cusp at each load position.
      switch (type)
      {
        case Element1DOption.RM:
        case Element1DOption.Mt:
        case Element1DOption.My:
        case Element1DOption.Mz:
        case Element1DOption.Util:
          // Includes the appended end point, which may repeat the last position.
          return Positions.Select(i => new DiscontinuityEnhancedPoint1D(i, DiscontinuityTypes.Cusp));
        default:
          return new DiscontinuityEnhancedPoint1D[0];
      }
    }
  }
}
