/*
 * Holds what the point-type beam loads share: a relative position along the element, a
 * three-component value vector and an orientation. AddToElement resolves the load's element IDs
 * and Guids to indices and attaches the load to each beam or truss among them. Later,
 * AddToFebElementInLC asks the concrete subclass for a native feb load sized to that element's
 * length and adds it with the load-case indices and factors. Position and Values are saved as
 * named entries by GetObjectData and read back by the serialization constructor.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.Loads.Beam
{
  [DataContract, Serializable]
  public abstract class ConcentratedLoad : ElementLoad
  {
    /// <summary>
    /// Subclasses build the native load for one element; elemLength lets them turn the relative
    /// Position into a distance along that element.
    /// </summary>
    protected abstract feb.Load CreateFebLoad(double elemLength);

    protected ConcentratedLoad(List<string> beamIds, List<Guid> beamGuids, string lcName, double position, Vector3 values, LoadOrientation loadOrientation)
      : base(beamIds, beamGuids, lcName)
    {
      // Validation runs before any field is set, so an out-of-range position leaves no object;
      // both ends are allowed, so 0.0 and 1.0 pass while 1.2 throws.
      ThrowIfNotValid(position);
      Position=position;
      Values=values;
      LoadOrientation=loadOrientation;
    }

    /// <summary>
    /// Entries are read under the same names that GetObjectData writes, so renaming one side breaks
    /// data already saved.
    /// </summary>
    protected ConcentratedLoad(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      Position=(double) info.GetValue("Position", typeof(double));
      Values=(Vector3) info.GetValue("Values", typeof(Vector3));
    }

    [DataMember]
    public double Position { get; }

    [DataMember]
    public Vector3 Values { get; }

    /// <summary>
    /// Elements picked by ID and by Guid go into one set, so an element named both ways is loaded
    /// only once. A Guid missing from elem_guid2ind adds no element; unknown IDs are logged as a
    /// warning.
    /// </summary>
    public override int AddToElement(List<ModelElement> elems, List<Nodes.Node> nodes, IdMapper elem_id2ind, Dictionary<Guid, List<int>> elem_guid2ind, MessageLogger logger)
    {
      // invalids collects the IDs that could not be mapped, as one string for the warning below.
      var conversion_results = elem_id2ind.Select(ElementIds, out string invalids);
      // A Guid with no entry contributes an empty list instead of throwing. Example: IDs mapping
      // to {3,5} and a Guid mapping to {5,7} give the indices {3,5,7}.
      var indices_of_elements_to_load = conversion_results.Concat(ElementGuids.SelectMany(guid => elem_guid2ind.ContainsKey(guid) ? elem_guid2ind[guid] : new List<int>())).ToHashset();
      if (!string.IsNullOrEmpty(invalids))
      {
        logger.Add($"Concentrated Load: {invalids}", ErrorLevel.Warning);
      }
      int cnt = 0;
      foreach (var index in indices_of_elements_to_load)
      {
        // Only beams and trusses receive the load; any other element is reported through the
        // logger without an explicit level.
        if (elems[index] is ModelBeam || elems[index] is ModelTruss)
        {
          elems[index].add(this);
        }
        else
        {
          logger.Add($"Element #{index}: uniformly distributed loads can only be applied to beams and trusses.");
        }
      // The counter advances for every distinct index, including elements rejected above, so the
      // result is the number of indices visited.
      ++cnt;
      }
      return cnt;
    }

    public override double MaxAbsLoad()
    {
      // Reduces the value vector to the single scalar Values.Length.
      return Values.Length;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Position", Position);
      info.AddValue("Values", Values);
    }

    protected override void AddToFebElementInLC(feb.Element fe_elem, double elementLength, VectIndexes lcInds, VectReal lcFactors)
    {
      // A new native load is built for each element, so the same relative position lands at a
      // different distance on elements of different length.
      feb.Load newLoad = CreateFebLoad(elementLength);
      fe_elem.add(newLoad, lcInds, lcFactors);
    }

    private static void ThrowIfNotValid(double position)
    {
      if (position < 0.0 || position > 1.0)
      {
        throw new ArgumentOutOfRangeException(nameof(position), "Position should be between 0 and 1");
      }
    }
  }
}
