/*
 * Holds a geometric imperfection for beam and truss elements, given as the two vectors psi0 and
 * kappa0. AddToElement resolves element ids and GUIDs to indexes, attaches the load to the beams
 * and trusses among them, and records the largest characteristic length it meets. MaxAbsLoad
 * builds its magnitude from that length, so it returns zero until AddToElement has run or a
 * serialized length has been read back. AddToFebElementInLC passes both vectors unchanged to a
 * solver imperfection object.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Nodes;

namespace Quadaria.Loads.Beam
{
  /// <summary>
  /// A geometric imperfection located on an element.
  /// </summary>
  [Serializable]
  [DataContract]
  public class Imperfection : ElementLoad, ISerializable
  {
    /// <summary>
    /// Starts at zero and only grows, in AddToElement; it is serialized so MaxAbsLoad gives the
    /// same result after a round trip.
    /// </summary>
    [DataMember]
    private double elem_max_length_ = 0;

    [DataMember] private readonly Vector3 kappa0_;
    [DataMember] private readonly Vector3 psi0_;

    public Imperfection(string beamId, Vector3 psi0, Vector3 kappa0, string LcName) : base(beamId, LcName)
    {
      psi0_ = psi0;
      kappa0_ = kappa0;
    }

    public Imperfection(List<string> beamIds, Vector3 psi0, Vector3 kappa0, string LcName) : base(beamIds, LcName)
    {
      psi0_ = psi0;
      kappa0_ = kappa0;
    }

    public Imperfection(List<string> beamIds, List<Guid> beamGuids, Vector3 psi0, Vector3 kappa0, string LcName) :
      base(beamIds, beamGuids, LcName)
    {
      psi0_ = psi0;
      kappa0_ = kappa0;
    }

    /// <summary>
    /// Only psi0 and kappa0 are taken from the source, so the copy's recorded length starts at zero
    /// until AddToElement runs on it.
    /// </summary>
    public Imperfection(Imperfection other) : base(other)
    {
      psi0_ = other.psi0_;
      kappa0_ = other.kappa0_;
    }

    protected Imperfection(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      psi0_ = (Vector3)info.GetValue("Psi0", typeof(Vector3));
      kappa0_ = (Vector3)info.GetValue("Kappa0", typeof(Vector3));
      // These keys must match the names written in GetObjectData, or deserialization throws.
      elem_max_length_ = (double)info.GetValue("ElemMaxLength", typeof(double));
    }

    public Vector3 psi0 => psi0_;

    public Vector3 kappa0 => kappa0_;

    public override Color CharColor => IniConfigData.IniConfig.LoadImperfection;

    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
    {
      v.VisitImperfectionLoad(this, factor, arg);
    }

    public override int AddToElement(List<ModelElement> elems, List<Node> nodes, IdMapper elem_id2ind,
      Dictionary<Guid, List<int>> elem_guid2ind, MessageLogger logger)
    {
      // An unknown GUID yields no indexes here instead of throwing; indexes from ids and GUIDs are
      // concatenated without removing repeats, so an element named twice receives the load twice.
      var ind = elem_id2ind.Select(ElementIds, out string errMsg)
        .Concat(ElementGuids.SelectMany(guid => elem_guid2ind.ContainsKey(guid) ? elem_guid2ind[guid] : new List<int>()));

      if(! String.IsNullOrEmpty(errMsg))
        logger.Add("Imperfection Load: " + errMsg, ErrorLevel.Warning);

      int nAdded = 0;
      foreach (int i in ind)
      {
        ModelElement e = elems[i];
        if (e is ModelBeam || e is ModelTruss)
        {
          e.add(this);
          // The length is only recorded for beams and trusses, the element types that accept the
          // load.
          elem_max_length_ = Math.Max(elem_max_length_, e.characteristic_length(nodes));
        }
        else
        {
          logger.Add("Element #" + i + ": imperfection loads can only be applied to beams and trusses.");
        }

        // Rejected element types are logged but still counted in the returned total.
        nAdded += 1;
      }

      return nAdded;
    }

    public override double MaxAbsLoad()
    {
      // Sway term plus bow term: psi 0.005, kappa 0.01, L 4 give 0.02 + 0.01/8*16 = 0.04.
      return psi0.Length * elem_max_length_ + kappa0_.Length / 8 * (elem_max_length_ * elem_max_length_);
    }

    public override string ToString()
    {
      var unitsConversionFactory = UnitsConversionFactory.Conv();
      var lengthLengthUnitConv = unitsConversionFactory._m();
      var angleUnitConv = unitsConversionFactory.rad();

      var s = new System.Text.StringBuilder();
      s.Append(base.ToString());
      s.Append((GetType().Name + ";"));

      s.Append("BeamId=(" + string.Join(",", ElementIds) + ");");
      s.Append(string.Format("psi0=({0}){1};", psi0, angleUnitConv.unitB));
      // kappa0 goes through length conversion, psi0 is printed unconverted with its angle unit.
      s.Append(string.Format("kappa0=({0}){1}", lengthLengthUnitConv.toUnit(kappa0),
        lengthLengthUnitConv.unitB));

      return s.ToString();
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Psi0", psi0_);
      info.AddValue("Kappa0", kappa0_);
      info.AddValue("ElemMaxLength", elem_max_length_);
    }

    protected override void AddToFebElementInLC(feb.Element fe_elem, double elementLength, feb.VectIndexes lcInds, feb.VectReal lcFactors)
    {
      // The vectors are copied component by component into the solver's vector type.
      var vPsi0 = new feb.Vec3d(psi0_.X, psi0_.Y, psi0_.Z);
      var vKappa0 = new feb.Vec3d(kappa0_.X, kappa0_.Y, kappa0_.Z);
      var febLoad = new feb.GeometricImperfection(vPsi0, vKappa0);
      // The element takes over the native object, so the wrapper must not delete it.
      febLoad.swigCMemOwn = false;
      fe_elem.add(febLoad, lcInds, lcFactors);
    }
  }
}
