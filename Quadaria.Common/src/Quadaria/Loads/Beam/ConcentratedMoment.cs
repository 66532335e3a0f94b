/*
 * Models a concentrated moment applied to one or more beam elements at a relative position along
 * each element. ConcentratedLoad stores the moment vector, position and orientation and adds the
 * native rotational point load built here to each element for a load case. This class supplies the
 * color, the visitor dispatch and the text form. It also tells result plotting where moment,
 * torsion, stress and utilization diagrams jump.
 */
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;

namespace Quadaria.Loads.Beam
{
  [DataContract, Serializable]
  public class ConcentratedMoment : ConcentratedLoad, IDiscontinuityCapableLoad
  {
    /// <summary>
    /// The moment vector is stored as Values in ConcentratedLoad, which also checks that position
    /// lies between 0 and 1.
    /// </summary>
    public ConcentratedMoment(List<string> beamIds, List<Guid> beamGuids, string lcName, double position, Vector3 moment, LoadOrientation loadOrientation)
      : base(beamIds, beamGuids, lcName, position, moment, loadOrientation)
    {
    }

    protected ConcentratedMoment(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public override Color CharColor
      => IniConfigData.IniConfig.LoadConcentratedMoment;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitConcentratedMoment(this, factor, arg);

    public override string ToString()
    {
      // Moment components are shown in the unit obtained from kNm_m, whose name unitB supplies.
      var conv=UnitsConversionFactory.Conv().kNm_m();
      var s = new StringBuilder();
      s.Append(base.ToString());
      s.Append(GetType().Name + ":");
      s.Append("BeamId=(" + string.Join(",",ElementIds) + ");");
      s.Append(string.Format("Moment=({0}) {1};", conv.toUnit(Values), conv.unitB));
      s.Append(string.Format("LoadOrientation={0}",LoadOrientation));
      s.Append(";"+base.ToString());
      return s.ToString();
    }

    protected override feb.Load CreateFebLoad(double elemLength)
    {
      var moment = ToFeb.ConvertToFebVec3d(Values, true);
      var converted_load_orientation = ToFeb.ToFebLoadOrientation(LoadOrientation);
      // A position of 0.5 on an element 6.0 long places the moment at 3.0; clearing swigCMemOwn
      // keeps the C# wrapper from deleting the native load it hands over.
      return new feb.LoadRotationalPoint(moment, converted_load_orientation, Position * elemLength) { swigCMemOwn = false };
    }

    public IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type)
    {
      // RM, torsion, bending, stress and utilization results get a gap at Position; every other
      // result type returns an empty array, so its diagram stays unbroken.
      if (type == Element1DOption.RM ||
        type == Element1DOption.Mt ||
        type == Element1DOption.My ||
        type == Element1DOption.Mz ||
        type == Element1DOption.SigXX ||
        type == Element1DOption.Util)
      {
        return new DiscontinuityEnhancedPoint1D[] { new DiscontinuityEnhancedPoint1D(Position, DiscontinuityTypes.Gap)};
      }
      return new DiscontinuityEnhancedPoint1D[0];
    }
  }
}
