/*
 * Models an imposed rotational gap inside beam elements, a rotation jump at a relative position
 * along each element. ConcentratedLoad stores the gap vector, position and orientation and adds
 * the native object built here to each element for a load case. Unlike the force and moment loads,
 * it marks a gap discontinuity at its position for every result type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;

using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Loads.Beam
{
  [DataContract, Serializable]
  public class RotationalGap : ConcentratedLoad, IDiscontinuityCapableLoad
  {
    public RotationalGap(List<string>beamIds, List<Guid> beamGuids, string lcName, double position, Vector3 gaps, LoadOrientation loadOrientation) 
      : base(beamIds, beamGuids, lcName, position, gaps, loadOrientation)
    {
    }

    protected RotationalGap(SerializationInfo info, StreamingContext context) 
      : base(info, context)
    {
    }

    public override Color CharColor
      => IniConfigData.IniConfig.LoadRotationalGap;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitRotationalGap(this, factor, arg);

    public override string ToString()
    {
      // Gap components are shown in the angle unit from rad(), with unitB naming it; the base text
      // appears once, at the start.
      var gap=UnitsConversionFactory.Conv().rad();
      var s = new StringBuilder();
      s.Append(base.ToString());
      s.Append(GetType().Name+":");
      s.Append("BeamId=("+string.Join(",",ElementIds)+");");
      s.Append(string.Format("Gaps=({0}) {1};", gap.toUnit(Values), gap.unitB));
      s.Append(string.Format("LoadOrientation={0}",LoadOrientation));
      return s.ToString();
    }

    protected override feb.Load CreateFebLoad(double elemLength)
    {
      var gap = ToFeb.ConvertToFebVec3d(Values, true);
      var converted_load_orientation = ToFeb.ToFebLoadOrientation(LoadOrientation);
      // The gap becomes a native DispRotationalPoint at Position times the element length, so 0.4
      // on an element 5.0 long gives 2.0; clearing swigCMemOwn stops the wrapper from deleting it.
      return new feb.DispRotationalPoint(gap, converted_load_orientation, Position * elemLength) { swigCMemOwn = false };
    }

    public IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type)
    {
      // The result type is ignored: every diagram gets a gap at Position.
      return new DiscontinuityEnhancedPoint1D[]{new DiscontinuityEnhancedPoint1D(Position, DiscontinuityTypes.Gap)};
    }
  }
}
