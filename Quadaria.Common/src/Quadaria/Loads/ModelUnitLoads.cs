/*
 * Turns a set of mesh unit loads into concrete loads on a structural model. calculateModelLoads
 * collects receiver points (snapped model nodes and sample points along straight-line element
 * axes) into a kd-tree. It then spreads each mesh load item over its nearest receivers by
 * inverse-distance weights and emits point loads and piecewise-linear distributed element loads.
 * ModelUnitLoadsItem and its two subclasses accumulate those shares: the node variant has one
 * slot, the element variant one slot per axis sample. Ploads, Eloads and MaxVertexLoad are filled
 * only by calculateModelLoads (the two lists also by deserialization), so their accessors are
 * meaningful only after that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using feb;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Loads
{
  /// <summary>
  /// This class represents a set of load patterns on a model. The loads are interpolated 
  /// from a unit loads in an unit load area. The load-pattern is calculated 
  /// when the model is assembled.
  /// </summary>
  [Serializable]
  [DataContract]
  public class ModelUnitLoads : ICloneable, ISerializable, IEquatable<ModelUnitLoads>
  {

    /// <summary>
    /// Element ids after each given id was split with BuilderElement.DecomposeElemId; they are
    /// resolved to element indices through an IdMapper during load calculation.
    /// </summary>
    [DataMember]
    private readonly IReadOnlyList<string> _elemIds;
    /// <summary>
    /// Resolved to element indices through the dictionary passed to calculateModelLoads; a guid
    /// missing from it selects nothing.
    /// </summary>
    [DataMember]
    private readonly IReadOnlyList<Guid> _elemGuids;
    [DataMember]
    private readonly MeshUnitLoad _meshUnitLoads;
    /// <summary>
    /// Each position must coincide, within the snapping distance, with a model node, which then
    /// becomes a point-load receiver.
    /// </summary>
    [DataMember]
    private readonly IReadOnlyList<Point3> _nodePos;
    /// <summary>
    /// Upper bound on the number of linear sections a straight-line element load is split into.
    /// </summary>
    [DataMember]
    private int _lineLoadsPerElement1D = 1;
    /// <summary>
    /// Target section length; the section count is also capped at the element length divided by
    /// this value, rounded.
    /// </summary>
    [DataMember]
    private double _minLineLoadLength = 1.0;

    /// <summary>
    /// Null on a freshly constructed instance until calculateModelLoads runs.
    /// </summary>
    protected List<Mesh_DistributedForce> Eloads;
    /// <summary>
    /// Largest point-load magnitude or distributed-load value from the last calculation, 0 when no
    /// load was produced.
    /// </summary>
    protected double MaxVertexLoad;
    protected List<Mesh_PointLoad> Ploads;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="nodePos"></param>
    /// <param name="elemIds"></param>
    /// <param name="elemGuids"></param>
    /// <param name="meshUnitLoads"></param>
    /// <param name="lineLoadsPerElement1D"></param>
    /// <param name="minLineLoadlength"></param>
    public ModelUnitLoads(IReadOnlyList<Point3> nodePos, IReadOnlyList<string> elemIds,
      IReadOnlyList<Guid> elemGuids, MeshUnitLoad meshUnitLoads, int lineLoadsPerElement1D, double minLineLoadlength)
    {
      _nodePos = nodePos;
      _elemIds = elemIds.SelectMany(BuilderElement.DecomposeElemId).ToList();
      // A null guid list becomes empty, so the later SelectMany over it needs no null check.
      _elemGuids = elemGuids ?? new List<Guid>();
      _meshUnitLoads = meshUnitLoads;
      // A non-positive count falls back to a single section per element.
      _lineLoadsPerElement1D = lineLoadsPerElement1D > 0 ? lineLoadsPerElement1D : 1;
      _minLineLoadLength = minLineLoadlength;
    }

    /// <summary>
    /// Serialization constructor.
    /// </summary>
    protected ModelUnitLoads(SerializationInfo info, StreamingContext context)
    {
      // Keys must match those written in GetObjectData, and each stored list is cast back to
      // List<T>.
      _elemIds = (List<string>)info.GetValue("ElemIds", typeof(List<String>));
      _elemGuids = (List<Guid>)info.GetValue("ElemGuids", typeof(List<Guid>));
      _meshUnitLoads = (MeshUnitLoad)info.GetValue("MeshUnitLoad", typeof(MeshUnitLoad));
      _nodePos = (List<Point3>)info.GetValue("NodePos", typeof(List<Point3>));
      // MaxVertexLoad is not stored, so it stays 0 after deserialization until calculateModelLoads
      // runs again.
      Ploads = (List<Mesh_PointLoad>)info.GetValue("PLoads", typeof(List<Mesh_PointLoad>));
      Eloads = (List<Mesh_DistributedForce>)info.GetValue("ELoads", typeof(List<Mesh_DistributedForce>));
      _lineLoadsPerElement1D = info.GetInt32("LineLoadsPerElement1D");
      _minLineLoadLength = info.GetDouble("MinLineLoadLength");
    }

    // field access
    public List<Mesh_PointLoad> ploads => Ploads;
    /// <summary>
    /// Both result lists are replaced by new lists on every calculateModelLoads call, so references
    /// taken earlier keep the old loads.
    /// </summary>
    public List<Mesh_DistributedForce> eloads => Eloads;
    public MeshUnitLoad mesh_unit_loads => _meshUnitLoads;
    public double area => _meshUnitLoads.area;
    public LoadOrientation ld_type => _meshUnitLoads.ld_type;
    public Vector3 res_unit_load => _meshUnitLoads.res_unit_load;
    public double max_vertex_load => MaxVertexLoad;

    public IReadOnlyList<Point3> NodePos => _nodePos;

    public IReadOnlyList<string> ElemIds => _elemIds;

    public IReadOnlyList<Guid> ElemGuids => _elemGuids;

    /// <summary>
    /// Shallow clone of this object.
    /// </summary>
    public virtual Object Clone()
    {
      // The copy shares the lists and the mesh unit load with this instance; calculateModelLoads
      // assigns fresh Ploads and Eloads lists, so recalculating on the copy leaves the original's
      // results as they were.
      return MemberwiseClone();
    }

    /// <summary>
    /// Assembles model loads from unit loads.
    /// nodes and elements must not be changed after this operation!
    /// </summary>
    /// <param name="nodes_tree"> kd-tree with node positions </param>
    /// <param name="limitDist"> meshload nodes within this limit-sphere are assembled </param>
    /// <param name="nodes"></param>
    /// <param name="elems"></param>
    /// <param name="elementSelector"></param>
    /// <param name="elemGuid2Ind"></param>
    /// <param name="logger"></param>
    public void calculateModelLoads(NKDTreeDupli nodes_tree, double limitDist,
      List<Node> nodes, List<ModelElement> elems, IdMapper elementSelector, 
      IReadOnlyDictionary<Guid, List<int>> elemGuid2Ind, MessageLogger logger)
    {
      // A negative snapping distance is used as its magnitude.
      limitDist = Math.Abs(limitDist);
      // Capacities are estimates: one entry per node plus about five axis points per element.
      var gridPts = new List<Point3>(nodes.Count + elems.Count * 5);
      var gridTree = new NKDTree(NodePos.Count);
      // Parallel to the insertion order into gridTree: entry i names the receiver item and its
      // load slot for the i-th inserted point, which is how indices returned by nearest are mapped
      // back.
      var unitLoadsItem2ItemInd = new List<(ModelUnitLoadsItem item, int idx)>(nodes.Count + elems.Count * 5);

      var elementInds = elementSelector.Select(ElemIds, out var issue);
      // A selection issue is only logged as a warning; processing continues with whatever was
      // selected.
      if (!string.IsNullOrEmpty(issue)) logger.Add($"MeshLoad: {issue}", ErrorLevel.Warning);
      elementInds.AddRange(ElemGuids.SelectMany(guid => elemGuid2Ind.TryGetValue(guid, out var ids) ? ids : new List<int>()));
      if (!elementInds.Any()) // add all elements if no elements were selected
      {
        elementInds = elementSelector.Select(new List<string>{""});
      }

      var nodesLoadItems = new List<NodeUnitsLoadsItem>(NodePos.Count);
      var elemLoadItems = new List<ElementUnitsLoadsItem>(elementInds.Count);

      var affectedNodeInds = new HashSet<int>();

      if (mesh_unit_loads.gen_type[(int)LoadGeneration.pointLoad]) // node loads
      {
        foreach (var nodePos in NodePos)
        {
          // Every listed position must snap to an existing node within limitDist; otherwise the
          // whole calculation aborts with a PositionException.
          var ind = nodes_tree.snapIndex_isNear(nodePos.X, nodePos.Y, nodePos.Z, limitDist);
          if (ind == -1) throw new PositionException($"Could not find node at ({nodePos.X}/{nodePos.Y}/{nodePos.Z}) where point-load is to be attached.", nodePos);
          affectedNodeInds.Add(ind);
        }
        // When line loads are also generated, only membrane nodes are added here, because
        // straight-line elements receive their share through axis points.
        if (mesh_unit_loads.gen_type[(int)LoadGeneration.lineLoad]) // element loads? 
        {
          affectedNodeInds.UnionWith(elementInds.Select(elemInd => elems[elemInd]).OfType<ModelMembrane>().SelectMany(elem => elem.node_inds));
        }
        else // or just the nodes of the elements
        {
          affectedNodeInds.UnionWith(elementInds.SelectMany(elemInd => elems[elemInd].node_inds));
        }
        // The HashSet removes duplicate node indices, so each node gets exactly one item and one
        // grid point; its slot is 0 because a node holds a single load.
        foreach (var node in new List<Node>(affectedNodeInds.Select(ind => nodes[ind])))
        {
          gridTree.insert(node.pos.X, node.pos.Y, node.pos.Z);
          gridPts.Add(node.pos);
          var item = new NodeUnitsLoadsItem(node);
          unitLoadsItem2ItemInd.Add((item, 0));
          nodesLoadItems.Add(item);
        }
      }

      if (mesh_unit_loads.gen_type[(int)LoadGeneration.lineLoad]) // line loads
      {
        // Axis samples are spaced about a third of the mean mesh edge length apart.
        var interPointDist = mesh_unit_loads.mean_edge_length * 0.33;
        var limitPointDist = interPointDist * 1e-8;
        foreach (var elemInd in elementInds)
        {
          // Only straight-line elements get axis receivers; every other element type is skipped
          // here.
          if (!(elems[elemInd] is ModelElementStraightLine elem)) continue;
          var points = elem.pointsOnAxis(nodes, interPointDist, limitPointDist, limitDist, out var _).ToArray();
          var item = new ElementUnitsLoadsItem(elem, points);
          var i = 0;
          foreach (var point in points)
          {
            gridTree.insert(point.X, point.Y, point.Z);
            gridPts.Add(point);
            // Slot i is the i-th axis point, matching the array index used by
            // ElementUnitsLoadsItem.
            unitLoadsItem2ItemInd.Add((item, i++));
          }
          elemLoadItems.Add(item);
        }
      }
      // Ordered once, after all insertions and before any nearest query.
      gridTree.order();

      foreach (var meshLoadItem in mesh_unit_loads.loads_items) // transfer unit load implementations (MeshUnitLiadItem to ModelUnitLoadItem)
      {
        var indices = new List<int>(gridTree.nearest(meshLoadItem.position.X, meshLoadItem.position.Y, meshLoadItem.position.Z, limitDist));
        // Inverse-distance weights for the grid points nearest to the mesh load point (those within
        // limitDist of the nearest distance count as ties);
        // distances are clamped to 1e-10 so a coincident point does not divide by zero.
        var distances = indices.Select(i => unitLoadsItem2ItemInd[i].Item1.position(unitLoadsItem2ItemInd[i].Item2).DistanceTo(meshLoadItem.position))
          .Select(dist => dist > 1e-10 ? dist : 1e-10).Select(dist => 1 / dist).ToArray();
        // Reciprocal of the weight sum, so the shares of one mesh load add up to its full load. If
        // the grid has no point, the loop below adds nothing.
        var distSum = 1 / distances.Sum();
        // Example: two receivers at distances 1 and 3 give weights 1 and 1/3 and distSum 0.75, so
        // they take 0.75 and 0.25 of the load.
        var distIdx = 0;
        foreach (var index in indices)
        {
          var (item, idx) = unitLoadsItem2ItemInd[index];
          item.AddLoad(meshLoadItem.load * distances[distIdx++] * distSum, idx);
        }
      }

      // create final loads
      var localLoadOrientation = (mesh_unit_loads.ld_type == LoadOrientation.local);
      // Double.MaxValue marks "no maximum yet"; the checks below compare against it with a
      // tolerance of 1.
      MaxVertexLoad = Double.MaxValue;
      Ploads = new List<Mesh_PointLoad>();
      if (mesh_unit_loads.gen_type[(int)LoadGeneration.pointLoad])
      {
        // Nodes that received no load produce no point load.
        Ploads = nodesLoadItems.Where(item => !item.IsZero).Select(item => item.CreateNodeLoad(localLoadOrientation)).ToList();
        if (Ploads.Any())
        {
          MaxVertexLoad = Math.Sqrt(Ploads.Max(p => p.force.SquaredLength));
        }
      }

      // assemble line loads
      Eloads = new List<Mesh_DistributedForce>();
      if (mesh_unit_loads.gen_type[(int)LoadGeneration.lineLoad])
      {
        Eloads = elemLoadItems.SelectMany(loadItem => loadItem.CreateElement1DLoads(nodes, _lineLoadsPerElement1D, _minLineLoadLength, localLoadOrientation)).ToList();
        if (Eloads.Any())
        {
          var maxElementLoad = Eloads.Max(p => p.Values.Max());
          // If point loads set no maximum, the element maximum is taken as is; otherwise the
          // larger of the two is kept.
          MaxVertexLoad = Math.Abs(MaxVertexLoad - Double.MaxValue) < 1.0 ? maxElementLoad : Math.Max(MaxVertexLoad, maxElementLoad);
        }
      }

      // With no loads at all, 0 is reported instead of the marker.
      if (Math.Abs(MaxVertexLoad - Double.MaxValue) < 1.0)
      {
        MaxVertexLoad = 0.0;
      }
    }


    public override bool Equals(object other)
    {
      return other is ModelUnitLoads oul &&
        ((ReferenceEquals(this, other)) || (Equals(oul)));
    }

    /// <summary>
    /// Compares the mesh unit load, node coordinates in order and decomposed element ids in order;
    /// element guids, section settings and computed loads take no part.
    /// </summary>
    public bool Equals(ModelUnitLoads item)
    {
      if (item == null) return false;

      if (!item._meshUnitLoads.Equals(_meshUnitLoads)) return false;

      if (item._nodePos.Count != _nodePos.Count) return false;
      if (item._elemIds.Count != _elemIds.Count) return false;

      for (var i = 0; i < _nodePos.Count; i++)
      {
        if (item._nodePos[i].X != _nodePos[i].X) return false;
        if (item._nodePos[i].Y != _nodePos[i].Y) return false;
        if (item._nodePos[i].Z != _nodePos[i].Z) return false;
      }

      for (var i = 0; i < _elemIds.Count; i++)
      {
        if (item._elemIds[i] != _elemIds[i]) return false;
      }

      return true;
    }

    public override int GetHashCode()
    {
      // Uses only the counts and the mesh unit load hash, which Equals requires to match, so equal
      // instances hash alike.
      var nodeCount = _nodePos.Count;
      var elemCount = _elemIds.Count;
      var hash = this._meshUnitLoads.GetHashCode();
      const int prime = 47;
      unchecked
      {
        return ((269 * prime + nodeCount) * prime + elemCount) * prime + hash;
      }
    }

    /// <summary>
    /// Writes the keys the serialization constructor reads; Ploads and Eloads are written even
    /// while still null.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
        throw new ArgumentNullException("info");

      info.AddValue("ElemIds", this._elemIds);
      info.AddValue("ElemGuids", this._elemGuids);
      info.AddValue("MeshUnitLoad", this._meshUnitLoads);
      info.AddValue("NodePos", this._nodePos);
      info.AddValue("PLoads", this.Ploads);
      info.AddValue("ELoads", this.Eloads);
      info.AddValue("LineLoadsPerElement1D", _lineLoadsPerElement1D);
      info.AddValue("MinLineLoadLength", _minLineLoadLength);
    }
  }

  /// <summary>
  /// Receiver of interpolated loads; idx selects which load slot of the receiver a grid point
  /// belongs to.
  /// </summary>
  abstract class ModelUnitLoadsItem
  {
    public abstract Point3 position(int idx = 0);
    public abstract void AddLoad(Vector3 load, int ldIdx = 0);
  }

  /// <summary>
  /// One receiver per model node; the slot index is ignored.
  /// </summary>
  class NodeUnitsLoadsItem : ModelUnitLoadsItem
  {
    private Vector3 _load;
    private readonly Node _node;

    public override Point3 position(int idx = 0)
    {
      return _node.pos;
    }

    public NodeUnitsLoadsItem(Node node)
    {
      _node = node;
    }

    public bool IsZero => _load.IsZero;

    public override void AddLoad(Vector3 load, int ldIdx = 0)
    {
      _load += load;
    }

    public Mesh_PointLoad CreateNodeLoad(bool localLoadOrientation)
    {
      // Uses the node's index and position as they were when the item was created.
      return new Mesh_PointLoad(_node.ind, _node.pos, _load, localLoadOrientation);
    }
  }

  /// <summary>
  /// One slot per sample point on the element axis, in the order given to the constructor.
  /// </summary>
  class ElementUnitsLoadsItem : ModelUnitLoadsItem
  {
    private readonly Vector3[] _load;
    private readonly ModelElementStraightLine _element;
    private readonly Point3[] _positions;

    public override Point3 position(int idx = 0)
    {
      return _positions[idx];
    }

    public ElementUnitsLoadsItem(ModelElementStraightLine element, Point3[] points)
    {
      // Every slot starts at zero so that AddLoad can accumulate into it.
      _load = Enumerable.Repeat(Vector3.Zero, points.Length).ToArray();
      _element = element;
      _positions = points;
    }

    public override void AddLoad(Vector3 load, int ldIdx = 0)
    {
      _load[ldIdx] += load;
    }

    public IEnumerable<Mesh_DistributedForce> CreateElement1DLoads(List<Node> nodes, int nSections, double minLineLoadLength, bool localLoadOrientation)
    {
      var l = _element.characteristic_length(nodes);
      if (l == 0.0 || !nodes.Any()) return new List<Mesh_DistributedForce>();
      var nInds = _load.Length;
      // Samples are treated as evenly spaced over the normalized axis from 0 to 1, the first at 0
      // and the last at 1.
      var subStep = 1.0 / (nInds - 1);

      // Example: nSections 4, 5 samples, length 3 and minimum length 1 give min(4, 4, round(3) =
      // 3) = 3 sections.
      nSections = Math.Max(1, Math.Min(Math.Min(nSections, _load.Length - 1), (int)(l / minLineLoadLength + 0.5)));
      var sectionStep = 1.0 / nSections;
      // Reciprocal of the section length, which turns a force lumped at a boundary into a load
      // intensity.
      var factor = nSections / l;
      double lastX = 0.0;
      double nextX = sectionStep;

      // Values at section boundaries; it starts with the two boundaries of the first section and
      // gains one each time the next section is entered.
      var newLoad = new List<Vector3>(nSections + 1) {Vector3.Zero, Vector3.Zero};

      var netX = 0.0;
      int nI = 0;
      foreach (var ld in _load)
      {
        // Moves to the next section once the sample passes the current end; the last section is
        // never left.
        if (netX > nextX && nextX != 1.0)
        {
          nI++;
          lastX = nextX;
          nextX = nextX + sectionStep;
          nextX = nextX > (1 - 1e-10) ? 1.0 : nextX;
          newLoad.Add(Vector3.Zero);
        }
        // Splits the sample force linearly between the current section's two boundaries by its
        // position inside the section. Example: 5 unit samples at 0, 0.25, 0.5, 0.75 and 1 over 2
        // sections sum to boundary values 1.5, 2 and 1.5.
        var distW = (1.0 - ((netX - lastX) / sectionStep));
        newLoad[nI] += ld * distW;
        newLoad[nI + 1] += ld * (1.0 - distW);
        netX += subStep;
        // Snaps to 1 so that rounding does not leave the last sample just short of the end.
        netX = Math.Abs(netX - 1.0) < 1e-5 ? 1.0 : netX;
      }

      for (var i = 1; i < newLoad.Count - 1; i++)
      {
        newLoad[i] *= factor;
      }
      // Ends are doubled because a linear load with value q at an interior boundary integrates to
      // q times the section length, but at an end only to half of that, so the total equals the
      // summed sample forces. Continuing the example with length 2 (factor 1): 3, 2 and 3
      // integrate to 2.5 + 2.5 = 5.
      newLoad[0] *= factor * 2;
      newLoad[newLoad.Count - 1] *= factor * 2;

      if (localLoadOrientation)
      {
        // Each boundary value is re-expressed by multiplying it with the three entries returned by
        // localCoSys.
        var orientation = _element.localCoSys(nodes);
        newLoad = newLoad.Select(i => new Vector3(orientation[0] * i, orientation[1] * i, orientation[2] * i)).ToList();
      }

      var ldOr = (localLoadOrientation ? LoadOrientation.local : LoadOrientation.global);

      var outputItems = new List<Mesh_DistributedForce>();
      var guid = _element.BuilderElement().guid;
      // Section ends are fractions of the element length, from 0 to 1.
      double lastSn = 0, nextSn = sectionStep;
      for (var n = 0; n < (newLoad.Count - 1); n++)
      {
        // Sections whose two end values both have squared length of at most 1e-6 are omitted.
        if (newLoad[n].SquaredLength > 1e-6 || newLoad[n + 1].SquaredLength > 1e-6)
        {
          outputItems.Add(new Mesh_DistributedForce(guid, lastSn, nextSn, newLoad[n], newLoad[n + 1], ldOr));
        }
        lastSn = nextSn;
        nextSn += sectionStep;
        // Clamped so that rounding cannot push the last section end past 1.
        nextSn = nextSn > 1.0 ? 1.0 : nextSn;
      }
      return outputItems;
    }
  }
}
