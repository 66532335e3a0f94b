/*
 * Models a point force applied to one or more beam elements at a relative position along each
 * element. ConcentratedLoad stores the force vector, position and orientation and adds the native
 * feb point load built here to each element for a load case. This class supplies the display
 * color, the visitor dispatch and the text form. It also reports where force, shear, axial, stress
 * and utilization diagrams jump, so plotting can break the curve at the load point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;

using feb;

namespace Quadaria.Loads.Beam
{
  [DataContract, Serializable]
  public class ConcentratedForce : ConcentratedLoad, IDiscontinuityCapableLoad
  {
    /// <summary>
    /// Arguments go unchanged to ConcentratedLoad, which rejects a position outside 0 to 1 before
    /// storing anything.
    /// </summary>
    public ConcentratedForce(List<string>beamIds, List<Guid> beamGuids, string lcName, double position, Vector3 force, LoadOrientation loadOrientation) 
      : base(beamIds, beamGuids, lcName, position, force, loadOrientation)
    {
    }

    protected ConcentratedForce(SerializationInfo info, StreamingContext context) 
      : base(info, context)
    {
    }

    public override Color CharColor
      => IniConfigData.IniConfig.LoadConcentratedForce;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitConcentratedForce(this, factor, arg);

    public override string ToString()
    {
      // Values are converted from internal units to the display unit for point loads, and unitB
      // names that unit in the text.
      var forceconv=UnitsConversionFactory.Conv().PointLoad();
      var s = new StringBuilder();
      s.Append(base.ToString());
      s.Append(GetType().Name+":");
      s.Append("BeamId=("+string.Join(",",ElementIds)+");");
      s.Append(string.Format("Force=({0}) {1};", forceconv.toUnit(Values), forceconv.unitB));
      s.Append(string.Format("LoadOrientation={0}",LoadOrientation));
      s.Append(";"+base.ToString());
      return s.ToString();
    }

    protected override feb.Load CreateFebLoad(double elemLength)
    {
      Vec3d force = ToFeb.ConvertToFebVec3d(Values, true);
      var converted_load_orientation = ToFeb.ToFebLoadOrientation(LoadOrientation);
      // Position is relative, so it is scaled to the element length here: 0.25 on an element 8.0
      // long puts the force at 2.0. Clearing swigCMemOwn stops the C# wrapper from deleting the
      // native load when it is collected, since the load is handed to the native element.
      return new LoadTranslationalPoint(force, converted_load_orientation, Position * elemLength) { swigCMemOwn = false };
    }

    public IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type)
    {
      // Only these result types get a gap at Position; any other result type gets an empty array,
      // so its diagram is not broken here.
      if (type == Element1DOption.RF ||
        type == Element1DOption.Nx ||
        type == Element1DOption.Vy ||
        type == Element1DOption.Vz ||
        type == Element1DOption.SigXX ||
        type == Element1DOption.Util)
      {
        return new DiscontinuityEnhancedPoint1D[] { new DiscontinuityEnhancedPoint1D(Position, DiscontinuityTypes.Gap)};
      }
      return new DiscontinuityEnhancedPoint1D[0];
    }
  }
}
