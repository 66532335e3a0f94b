/*
 * Builds an IFC structural model in an xbim store from a finite-element model. The constructor
 * fixes the unit conversion factors once, chosen by the configured unit system. The fields hold
 * lookup maps and lists that fill up as the Build* overrides are called. The overrides hand
 * elements, loads, load cases, supports and nodes to helpers, and those helpers create entities
 * through the generic New factory, which picks an entity type from the store's schema metadata.
 * BuildElement and BuildLoadCase store the model in _model before doing anything else.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;

namespace Quadaria.Exporters.Ifc
{
  internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, Quadaria.Loads.IModelLoadVisitor<ModelElement>
  {
    public IfcExportSettings Settings { get; set; } = new IfcExportSettings();

    public IfcExportBuilder(MessageLogger logger = null)
      : base(logger)
    {
      // Each factor is the value that 1.0 of the named unit converts to, so it acts as a
      // multiplier for that quantity; the unit set comes from the configured unit system.
      var convCollection = UnitsConversionFactory.Conv().InOutConversion;
      this._imperialUnits = IniConfigData.IniConfig.UnitSystem == UnitSystem.imperial;
      if (this._imperialUnits)
      {
        this._toLen = convCollection["ft"].toUnit(1.0);
        this._toForce = convCollection["kipf"].toUnit(1.0);
        this._toMoment = convCollection["kip.ft"].toUnit(1.0);
        this._toForceLen = convCollection["kipf/ft"].toUnit(1.0);
        this._toMomentLen = convCollection["kip.ft/ft"].toUnit(1.0);
        this._toMomentRad = convCollection["kip.ft/rad"].toUnit(1.0);
        this._toForceLenLen = convCollection["kipf/ft/ft"].toUnit(1.0);
        this._toMomentRadLen = convCollection["kip.ft/ft/rad"].toUnit(1.0);
        this._toStress = convCollection["kipf/ft2"].toUnit(1.0);
        this._toDensity = convCollection["lbm/ft3"].toUnit(1.0);
      }
      else
      {
        this._toLen = convCollection["m"].toUnit(1.0);
        this._toForce = convCollection["kN"].toUnit(1.0);
        this._toMoment = convCollection["kNm"].toUnit(1.0);
        this._toForceLen = convCollection["kN/m"].toUnit(1.0);
        this._toMomentLen = convCollection["kNm/m"].toUnit(1.0);
        this._toMomentRad = convCollection["kNm/rad"].toUnit(1.0);
        this._toForceLenLen = convCollection["kN/m/m"].toUnit(1.0);
        this._toMomentRadLen = convCollection["kNm/m/rad"].toUnit(1.0);
        this._toStress = convCollection["kN/m2"].toUnit(1.0);
        // Only the metric density factor is scaled by 0.001; the imperial lbm/ft3 factor is used
        // unscaled.
        this._toDensity = convCollection["kg/m3"].toUnit(1.0) * 0.001;
      }
      // These two factors do not depend on the unit system, and _forceToMass uses toBase where
      // every other factor uses toUnit.
      this._to1C = convCollection["1/C°"].toUnit(1.0);
      this._forceToMass = convCollection["ForceToMass"].toBase(1.0);
    }

    /// <summary>
    /// Any schema other than Ifc4 takes the non-IFC4 paths, including the fallback lookup in New
    /// and the skipped PredefinedType assignments.
    /// </summary>
    private bool IsIfc4 => Settings.Schema == IfcSchemaVersion.Ifc4;

    private readonly Dictionary<Vector3, IIfcDirection> _directionCache = new Dictionary<Vector3, IIfcDirection>();
    private readonly List<IIfcProduct> _analyticalItems = new List<IIfcProduct>();
    private readonly List<IIfcProduct> _physicalItems = new List<IIfcProduct>();
    /// <summary>
    /// As a set, it keeps each distinct warning text once, so a repeated text collapses into one
    /// entry.
    /// </summary>
    private readonly HashSet<string> _unsupportedLoadWarnings = new HashSet<string>();
    private readonly Dictionary<int, IIfcStructuralCurveMember> _elementMemberMap = new Dictionary<int, IIfcStructuralCurveMember>();
    private readonly Dictionary<(int, int), (int NodeIndex, string NodeType)> _memberNodePairs = new Dictionary<(int, int), (int, string)>();
    private readonly Dictionary<int, List<(IIfcStructuralSurfaceMember member, int[] nodeIndices)>> _shellFaceMembers = new Dictionary<int, List<(IIfcStructuralSurfaceMember, int[])>>();
    private readonly Dictionary<string, IIfcStructuralLoadGroup> _loadCases = new Dictionary<string, IIfcStructuralLoadGroup>();
    private readonly Dictionary<string, IIfcStructuralLoadGroup> _loadCombinations = new Dictionary<string, IIfcStructuralLoadGroup>();
    private readonly Dictionary<string, List<IIfcStructuralActivity>> _actionsPerCase = new Dictionary<string, List<IIfcStructuralActivity>>();
    /// <summary>
    /// Filled only by BuildVertex; if two nodes share a position, the later node's index overwrites
    /// the earlier one in _positionToNode.
    /// </summary>
    private readonly List<Node> _nodes = new List<Node>();
    private readonly Dictionary<int, NodeRef> _nodeMap = new Dictionary<int, NodeRef>();
    /// <summary>
    /// One support state per node index, created lazily in BuildSupport, so several supports on the
    /// same node merge into a single state.
    /// </summary>
    private readonly Dictionary<int, NodeSupportState> _nodeCondition = new Dictionary<int, NodeSupportState>();
    private readonly Dictionary<Point3, int> _positionToNode = new Dictionary<Point3, int>();
    private readonly Dictionary<FemMaterial, IIfcMaterial> _materialMap = new Dictionary<FemMaterial, IIfcMaterial>();
    private readonly Dictionary<CroSec, IIfcMaterialSelect> _croSecUsage = new Dictionary<CroSec, IIfcMaterialSelect>();
    private readonly Dictionary<CroSec, IIfcProfileDef> _croSecProfile = new Dictionary<CroSec, IIfcProfileDef>();
    /// <summary>
    /// Holds an IFC2x3-specific profile properties type rather than a schema-neutral interface.
    /// </summary>
    private readonly Dictionary<CroSec, Xbim.Ifc2x3.ProfilePropertyResource.IfcStructuralProfileProperties> _croSecProfileProps2x3 = new Dictionary<CroSec, Xbim.Ifc2x3.ProfilePropertyResource.IfcStructuralProfileProperties>();
    private readonly Dictionary<CroSec, List<IIfcObjectDefinition>> _croSecMembers = new Dictionary<CroSec, List<IIfcObjectDefinition>>();

    /// <summary>
    /// Under IFC4 this creates a load case entity that always carries three self-weight
    /// coefficients, zeros when selfWeight is null; for example (0,0,-1) yields the coefficients 0,
    /// 0, -1. Other schemas get a plain load group, and the vector is kept only as Description
    /// text, written only when one is given.
    /// </summary>
    private IIfcStructuralLoadGroup LoadGroup(string name, Vector3? selfWeight)
    {
      if (Settings.Schema == IfcSchemaVersion.Ifc4)
      {
        return New<IIfcStructuralLoadCase>(lc =>
        {
          lc.Name = (IfcLabel)name;
          lc.PredefinedType = IfcLoadGroupTypeEnum.LOAD_CASE;
          lc.ActionType = IfcActionTypeEnum.NOTDEFINED;
          lc.ActionSource = IfcActionSourceTypeEnum.NOTDEFINED;
          var sw = selfWeight ?? new Vector3(0, 0, 0);
          lc.SelfWeightCoefficients.Add(new IfcRatioMeasure(sw.X));
          lc.SelfWeightCoefficients.Add(new IfcRatioMeasure(sw.Y));
          lc.SelfWeightCoefficients.Add(new IfcRatioMeasure(sw.Z));
        });
      }

      return New<IIfcStructuralLoadGroup>(g =>
      {
        g.Name = (IfcLabel)name;
        g.PredefinedType = IfcLoadGroupTypeEnum.LOAD_CASE;
        g.ActionType = IfcActionTypeEnum.NOTDEFINED;
        g.ActionSource = IfcActionSourceTypeEnum.NOTDEFINED;
        if (selfWeight != null)
        {
          g.Description = "SelfWeightCoefficients=" + FormatVector(selfWeight.Value);
        }
      });
    }

    /// <summary>
    /// Derives the EXPRESS entity name from the interface name by dropping the first letter and
    /// upper-casing the rest, so IIfcBeam becomes "IFCBEAM". If the store's schema lacks that name,
    /// only non-IFC4 schemas try the name in Ifc2x3EntityFallbacks; when that also fails, it throws
    /// NotSupportedException. The new instance is cast to TIfc and passed to init, if one is given.
    /// </summary>
    private TIfc New<TIfc>(Action<TIfc> init = null)
      where TIfc : class, IPersistEntity
    {
      var typeName = typeof(TIfc).Name.Substring(1).ToUpperInvariant();
      if (!_store.Metadata.TryGetExpressType(typeName, out var type))
      {
        if (IsIfc4 || !Ifc2x3EntityFallbacks.TryGetValue(typeName, out var fallbackName) ||
            !_store.Metadata.TryGetExpressType(fallbackName, out type))
        {
          throw new NotSupportedException(
            $"IFC entity \"{typeName}\" is not available in schema {(IsIfc4 ? "IFC4" : "IFC2x3")}.");
        }
      }

      var value = (TIfc)_store.Instances.New(type.Type);
      init?.Invoke(value);
      return value;
    }

    /// <summary>
    /// Elements that are ModelTruss but not ModelBeam become members even when vertical, because
    /// that check runs first. Otherwise IsColumn tests the axis against VerticalAngleDeg, converted
    /// to radians, to choose column or beam. PredefinedType is set only for IFC4.
    /// </summary>
    private IIfcElement Physical1DProduct(ModelElementStraightLine element, Vector3 unitAxis, string name, IIfcLocalPlacement placement, IIfcProductDefinitionShape shape)
    {
      if (element is ModelTruss && !(element is ModelBeam))
      {
        return Product<IIfcMember>(name, placement, shape, m =>
        {
          if (IsIfc4)
          {
            m.PredefinedType = IfcMemberTypeEnum.MEMBER;
          }
        });
      }

      if (ExportUtilities.IsColumn(unitAxis, Utils.ToRad(VerticalAngleDeg)))
      {
        return Product<IIfcColumn>(name, placement, shape, c =>
        {
          if (IsIfc4)
          {
            c.PredefinedType = IfcColumnTypeEnum.COLUMN;
          }
        });
      }

      return Product<IIfcBeam>(name, placement, shape, b =>
      {
        if (IsIfc4)
        {
          b.PredefinedType = IfcBeamTypeEnum.BEAM;
        }
      });
    }

    /// <summary>
    /// Creates the concrete point class for the active schema directly instead of going through
    /// New; any other schema value throws ArgumentOutOfRangeException.
    /// </summary>
    private IIfcCartesianPoint Point(double x, double y)
    {
      switch (Settings.Schema)
      {
        case IfcSchemaVersion.Ifc4:
          return _store.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>(p => p.SetXY(x, y));
        case IfcSchemaVersion.Ifc2x3:
          return _store.Instances.New<Xbim.Ifc2x3.GeometryResource.IfcCartesianPoint>(p => p.SetXY(x, y));
        default:
          throw new ArgumentOutOfRangeException(nameof(IfcSchemaVersion));
      }
    }

    private IIfcCartesianPoint Point(double x, double y, double z)
    {
      switch (Settings.Schema)
      {
        case IfcSchemaVersion.Ifc4:
          return _store.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>(p => p.SetXYZ(x, y, z));
        case IfcSchemaVersion.Ifc2x3:
          return _store.Instances.New<Xbim.Ifc2x3.GeometryResource.IfcCartesianPoint>(p => p.SetXYZ(x, y, z));
        default:
          throw new ArgumentOutOfRangeException(nameof(IfcSchemaVersion));
      }
    }

    /// <summary>
    /// Always produces a 3D point, even when Z is zero.
    /// </summary>
    private IIfcCartesianPoint Point(Point3 pt) => Point(pt.X, pt.Y, pt.Z);

    /// <summary>
    /// The reaction is in global coordinates and is attached to the node's connection through
    /// ConnectActivity, so the node must already have a Connection.
    /// </summary>
    private IIfcStructuralPointReaction PointReaction(NodeRef node, IIfcStructuralLoad loadValue)
    {
      IIfcStructuralPointReaction reaction = New<IIfcStructuralPointReaction>(r =>
      {
        r.AppliedLoad = loadValue;
        r.GlobalOrLocal = IfcGlobalOrLocalEnum.GLOBAL_COORDS;
      });
      ConnectActivity(node.Connection, reaction);
      return reaction;
    }

    /// <summary>
    /// init runs after name, placement and representation are assigned, so it can override any of
    /// them or add type-specific attributes.
    /// </summary>
    private TProduct Product<TProduct>(string name, IIfcLocalPlacement placement, IIfcProductDefinitionShape shape, Action<TProduct> init = null)
      where TProduct : class, IIfcProduct
    {
      return New<TProduct>(p =>
      {
        p.Name = name;
        p.ObjectPlacement = placement;
        p.Representation = shape;
        init?.Invoke(p);
      });
    }

    /// <summary>
    /// The placement is relative to _storeyPlacement, so that field must be set before any product
    /// is placed.
    /// </summary>
    private IIfcLocalPlacement ProductPlacement(Point3 location, Vector3? axis, Vector3? refDirection)
    {
      return LocalPlacement(_storeyPlacement, AxisPlacement(location, axis, refDirection));
    }

    private IIfcProductDefinitionShape ProductShape(params IIfcRepresentation[] representations)
    {
      return New<IIfcProductDefinitionShape>(s =>
      {
        foreach (IIfcRepresentation representation in representations)
        {
          s.Representations.Add(representation);
        }
      });
    }

    /// <summary>
    /// Fills only the force components or only the moment components, depending on isForce; the
    /// other three stay unset on the new entity.
    /// </summary>
    private IIfcStructuralLoadSingleForce SingleForce(Vector3 v, bool isForce)
    {
      return New<IIfcStructuralLoadSingleForce>(f =>
      {
        if (isForce)
        {
          f.ForceX = v.X;
          f.ForceY = v.Y;
          f.ForceZ = v.Z;
        }
        else
        {
          f.MomentX = v.X;
          f.MomentY = v.Y;
          f.MomentZ = v.Z;
        }
      });
    }

    private IIfcStructuralLoadSingleForce SingleForce(Vector3 force, Vector3 moment)
    {
      return New<IIfcStructuralLoadSingleForce>(f =>
      {
        f.ForceX = force.X;
        f.ForceY = force.Y;
        f.ForceZ = force.Z;
        f.MomentX = moment.X;
        f.MomentY = moment.Y;
        f.MomentZ = moment.Z;
      });
    }

    /// <summary>
    /// The property has only a name and a nominal value; no description or unit is set here.
    /// </summary>
    private IIfcPropertySingleValue SingleValue(string name, IIfcValue value)
    {
      return New<IIfcPropertySingleValue>(p =>
      {
        p.Name = name;
        p.NominalValue = value;
      });
    }

    /// <summary>
    /// Every topology representation created here uses _referenceContext as its context and holds
    /// exactly one item.
    /// </summary>
    private IIfcTopologyRepresentation TopologyRepresentation(string type, IIfcRepresentationItem item)
    {
      return New<IIfcTopologyRepresentation>(t =>
      {
        t.ContextOfItems = _referenceContext;
        t.RepresentationType = type;
        t.Items.Add(item);
      });
    }

    /// <summary>
    /// Point i of positions becomes row i of the coordinate list. The face set is always marked
    /// closed, whatever the input describes.
    /// </summary>
    private IIfcTriangulatedFaceSet TriangulatedFaceSet(IReadOnlyList<Point3> positions, IReadOnlyList<int[]> triangles)
    {
      IIfcCartesianPointList3D pointList = New<IIfcCartesianPointList3D>(l =>
      {
        for (int i = 0; i < positions.Count; i++)
        {
          ICollection<IfcLengthMeasure> coords = l.CoordList.GetAt(i);
          coords.Add(positions[i].X);
          coords.Add(positions[i].Y);
          coords.Add(positions[i].Z);
        }
      });
      return New<IIfcTriangulatedFaceSet>(f =>
      {
        f.Coordinates = pointList;
        f.Closed = true;
        for (int i = 0; i < triangles.Count; i++)
        {
          IItemSet<IfcPositiveInteger> face = f.CoordIndex.GetAt(i);
          foreach (int index in triangles[i])
          {
            // IFC coordinate indices count from 1 while triangles count from 0, so a triangle
            // {0,1,2} is written as (1,2,3).
            face.Add(index + 1);
          }
        }
      });
    }

    public override void BuildCroSec(CroSec croSec)
    {
    }

    /// <summary>
    /// _model is assigned before the IsActive check, so it is set even when the element is skipped.
    /// Straight-line elements go to the 1D builder, membranes to the 2D builder, and any other type
    /// only adds a warning.
    /// </summary>
    public override void BuildElement(ModelElement element, Model model)
    {
      _model = model;
      if (!element.IsActive)
      {
        return;
      }

      if (element is ModelElementStraightLine element1d)
      {
        BuildElement1D(element1d);
      }
      else if (element is ModelMembrane membrane)
      {
        BuildElement2D(membrane, model);
      }
      else
      {
        AddWarning($"IFC export: element type \"{element.GetType().Name}\" is not supported and was skipped.");
      }
    }

    public override void BuildElementLoad(ModelElement element, Model model)
    {
      // Inactive elements are skipped along with their loads.
      if (!element.IsActive || element.Elem_loads.Count == 0)
      {
        return;
      }

      foreach (ElementLoad load in element.Elem_loads)
      {
        // Each load is visited with factor 1.0 and its owning element as context; this builder is
        // the visitor.
        load.Accept(this, 1.0, element);
      }
    }

    public override void BuildLoadCase(int loadCaseIndex, Model model)
    {
      _model = model;
      // The index refers to the ordered combination list, so callers must use that ordering.
      LoadCaseCombination lc = model.lcCombinationCollection.OrderedLoadCaseCombinations[loadCaseIndex];
      // Load components become load cases; everything else becomes a combination.
      if (lc.isLoadComponent())
      {
        Vector3? selfWeight = null;
        // Self-weight is taken only when a gravity entry exists under the case's name and is
        // non-null; otherwise the case gets no self-weight vector.
        if (model.gravities != null && model.gravities.TryGetValue(lc.Name, out GravityLoad gravity) && gravity != null)
        {
          selfWeight = gravity.force;
        }

        GetOrAddLoadCase(lc.Name, selfWeight);
      }
      else
      {
        BuildLoadCombination(lc);
      }
    }

    public override void BuildMaterial(FemMaterial material, int index)
    {
    }

    public override void BuildMeshLoad(MeshLoad load)
    {
    }

    public override void BuildPointLoad(PointLoad load)
    {
      // Point loads have no owning element, so the context is null.
      load.Accept<ModelElement>(this, 1.0, null);
    }

    public override void BuildPointDisplacement(PointDisplacement displacement)
    {
      displacement.Accept<ModelElement>(this, 1.0, null);
    }

    public override void BuildSupport(Support support)
    {
      int nodeIndex = support.node_ind;
      // The node is resolved from the position only when the index is negative and a position was
      // set.
      if (nodeIndex < 0 && support.positionSet)
      {
        nodeIndex = GetNode(support.position);
      }

      if (!_nodeCondition.TryGetValue(nodeIndex, out NodeSupportState state))
      {
        _nodeCondition[nodeIndex] = state = new NodeSupportState();
      }

      MergeSupportCondition(state, support);
    }

    /// <summary>
    /// Registers the node, maps its position to its index for later position lookups, and then
    /// calls EnsureNode.
    /// </summary>
    public override void BuildVertex(Node node)
    {
      _nodes.Add(node);
      _positionToNode[node.pos] = node.ind;
      EnsureNode(node);
    }
  }
}
