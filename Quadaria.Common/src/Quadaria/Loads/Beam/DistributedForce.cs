/*
 * Models a line force along beam elements whose intensity is given by position-value pairs, with
 * Direction fixing the force vector. DistributedLoad stores the pairs and drives creation of
 * native loads, calling CreateFebLoad with a vector of values and a position. This class turns
 * Direction into the native line load. Visitors see it through VisitPolylinearForce. For force,
 * shear, axial and utilization results it marks each load position as a cusp, so plotted diagrams
 * may bend there.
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
using Quadaria.Utilities;

using feb;

namespace Quadaria.Loads.Beam
{
  [DataContract, Serializable]
  public class DistributedForce : DistributedLoad, IDiscontinuityCapableLoad
  {
    /// <summary>
    /// Positions and values are paired by index with Zip, which stops at the shorter list:
    /// positions [0, 0.5, 1] with values [2, 3] give (0, 2) and (0.5, 3), and the third position is
    /// dropped.
    /// </summary>
    public DistributedForce(List<string>beamIds, List<Guid> beamGuids, string lcName, LoadOrientation loadOrientation, Vector3 direction, List<double> loadPositions, List<double> loadValues) 
      : base(beamIds, beamGuids, lcName, loadOrientation, direction, Enumerable.Zip(loadPositions, loadValues, (pos,val) => new DistributedLoad.LoadPositionValue(pos,val)).ToList())
    {
    }

    /// <summary>
    /// Takes ready-made position-value pairs and passes them on unchanged.
    /// </summary>
    public DistributedForce(List<string>beamIds, List<Guid> beamGuids, string lcName, LoadOrientation loadOrientation, Vector3 direction, List<LoadPositionValue> loadPositions) :
         base(beamIds, beamGuids, lcName, loadOrientation, direction, loadPositions)
    {
    }

    protected DistributedForce(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
    public override Color CharColor
      => IniConfigData.IniConfig.LoadDistributedForce;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitPolylinearForce(this, factor, arg);

    public override string ToString()
    {
      // Values are converted with the line-load unit, while positions are printed as stored,
      // without conversion.
      var conv=UnitsConversionFactory.Conv();
      var forceconv=conv.LineLoad();
      var s = new StringBuilder();
      s.Append(base.ToString());
      s.Append(GetType().Name+";");
      s.Append("BeamId=("+string.Join(",",ElementIds)+");");
      s.Append(string.Format("Direction={0};", Direction));
      // Each pair prints as (position,converted value), and the pairs are joined by commas inside
      // one outer pair of parentheses.
      s.Append("Positions[]/ForceValues"+forceconv.unitB+"=(" 
               + string.Join(",",PosValues.Select(
                                     pv => "("+pv.Pos.ToString()+","+forceconv.toUnit(pv.Val).ToString()+")"))
               + ");");
      s.Append(string.Format("LoadOrientation={0}",LoadOrientation));
      return s.ToString();
    }

    protected override feb.Load CreateFebLoad(feb.VectReal values, double position)
    {
      // Direction, not the pair values, becomes the vector q; the values and position given by
      // DistributedLoad are passed to the native load unchanged, and clearing swigCMemOwn stops
      // the wrapper from deleting the native object.
      var force = ToFeb.ConvertToFebVec3d(this.Direction, true);
      var converted_load_orientation = ToFeb.ToFebLoadOrientation(LoadOrientation);
      return
        new LoadTranslationalLine(
          q: force,
          vals: values,
          q_orient: converted_load_orientation,
          pos: position) { swigCMemOwn = false };
    }

    public IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type)
    {
      // Unlike the concentrated force, normal stress (SigXX) is not in this list, and the points
      // are cusps rather than gaps.
      if (type == Element1DOption.RF ||
        type == Element1DOption.Nx ||
        type == Element1DOption.Vy ||
        type == Element1DOption.Vz ||
        type == Element1DOption.Util)
      {
        // Select runs lazily, so Positions is read each time the returned sequence is enumerated.
        return Positions.Select(i => new DiscontinuityEnhancedPoint1D(i, DiscontinuityTypes.Cusp));
      }
      return new DiscontinuityEnhancedPoint1D[0];
    }
  }
}
