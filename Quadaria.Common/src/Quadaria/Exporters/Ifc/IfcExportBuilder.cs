/*
 * Builds the IFC entity graph for a structural export inside an IfcStore, for either the IFC4 or
 * the IFC2x3 schema. BuildScaffolding must run first. It creates the world placement, the
 * representation contexts, and the project, site and building chain, plus an optional storey and
 * the structural analysis model. It keeps these in fields that later helpers read, such as
 * BodyRepresentation reading _bodyContext. The remaining helpers each create one small group of
 * entities: placements, relationships, closed polylines, extrusions, faceted breps and boundary
 * node conditions. ConfigureHeader copies the export settings into the STEP file header.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.StructuralAnalysisDomain;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Exporters.Ifc {
    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>,
        IModelLoadVisitor<ModelElement> {
        /// <summary>
        /// Root 3D context, set by BuildScaffolding and registered on the project; the body and
        /// reference sub-contexts both point to it as their parent.
        /// </summary>
        IIfcGeometricRepresentationContext _modelContext;
        /// <summary>
        /// Read by BodyRepresentation, so it stays null until BuildScaffolding has run.
        /// </summary>
        IIfcGeometricRepresentationSubContext _bodyContext;
        IIfcGeometricRepresentationSubContext _referenceContext;
        /// <summary>
        /// Origin with Z axis and X reference direction; shared by the model context and by the
        /// analysis model's OrientationOf2DPlane.
        /// </summary>
        IIfcAxis2Placement3D _worldPlacement;
        /// <summary>
        /// Assigned only when Settings.PhysicalRepresentation is true; otherwise it remains null.
        /// </summary>
        IIfcBuildingStorey _storey;
        IIfcLocalPlacement _storeyPlacement;
        IIfcStructuralAnalysisModel _analysisModel;
        IfcStore _store;
        ITransaction _transaction;

        // Geometry tolerance (3D position)
        const double PositionTolerance = 1e-6;

        const double VerticalAngleDeg = 15;
        const string LogPrefix = "IFC export:";

        Model _model;
        int _memberNameCounter;
        internal const string JointLinePsetName = "Quadaria_JointLine";
        const double LoadPositionTolerance = 1e-9;
        IIfcMaterial _defaultMaterial;
        CroSecAliasNameTable _croSecNameAliases;
        readonly bool _imperialUnits;
        /// <summary>
        /// Readonly, so these conversion factors can only be assigned at declaration or in a
        /// constructor.
        /// </summary>
        readonly double _toLen;
        readonly double _toForce;
        readonly double _toMoment;
        readonly double _toForceLen;
        readonly double _toMomentLen;
        readonly double _toMomentRad;
        readonly double _toForceLenLen;
        readonly double _toMomentRadLen;
        readonly double _toStress;
        readonly double _to1C;
        readonly double _forceToMass;
        readonly double _toDensity;

        static IfcInteger Integer(int value) => new IfcInteger(value);
        static IfcLabel Label(string text) => new IfcLabel(text);
        static IfcText Text(string text) => new IfcText(text);

        /// <summary>
        /// Each call creates a separate IfcRelAggregates holding exactly one child, so giving one
        /// parent two children yields two relationship entities.
        /// </summary>
        void Aggregate(IIfcObjectDefinition parent, IIfcObjectDefinition child)
            => New<IIfcRelAggregates>(r => {
                r.RelatingObject = parent;
                r.RelatedObjects.Add(child);
            });

        /// <summary>
        /// Creates one relationship covering every member in the list; an empty list still creates
        /// a relationship with no related objects.
        /// </summary>
        void AssociateMaterial(List<IIfcObjectDefinition> members,
            IIfcMaterialSelect material)
            => New<IIfcRelAssociatesMaterial>(r => {
                foreach (IIfcObjectDefinition m in members) {
                    r.RelatedObjects.Add(m);
                }
                r.RelatingMaterial = material;
            });

        /// <summary>
        /// Location is always set; a null axis or reference direction leaves that attribute unset,
        /// so the IFC defaults of Z axis and X reference direction apply.
        /// </summary>
        IIfcAxis2Placement3D AxisPlacement(Point3 location, Vector3? axis = null,
            Vector3? refDirection = null)
            => New<IIfcAxis2Placement3D>(a => {
                a.Location = Point(location);
                if (axis != null) {
                    a.Axis = GetOrAddDirection(axis.Value);
                }
                if (refDirection != null) {
                    a.RefDirection = GetOrAddDirection(refDirection.Value);
                }
            });



        #region methods
        /// <summary>
        /// Order matters: the world placement must exist before the model context, and the contexts
        /// and units must exist before the project that references them. The spatial chain is
        /// project, then site, then building, then the optional storey.
        /// </summary>
        void BuildScaffolding() {
            _worldPlacement = New<IIfcAxis2Placement3D>(p => {
                p.Location = Point(0, 0, 0);
                p.Axis = GetOrAddDirection(new Vector3(0, 0, 1));
                p.RefDirection = GetOrAddDirection(new Vector3(1, 0, 0));
            });

            _modelContext = New<IIfcGeometricRepresentationContext>(c => {
                c.ContextType = "Model";
                c.CoordinateSpaceDimension = 3;
                c.WorldCoordinateSystem = _worldPlacement;
            });

            _bodyContext = New<IIfcGeometricRepresentationSubContext>(c => {
                c.ContextIdentifier = "Body";
                c.ContextType = "Model";
                c.ParentContext = _modelContext;
                c.TargetView = IfcGeometricProjectionEnum.MODEL_VIEW;
            });

            // A second sub-context under the same parent, differing from the body context only in
            // its identifier and its GRAPH_VIEW target view.
            _referenceContext = New<IIfcGeometricRepresentationSubContext>(c => {
                c.ContextIdentifier = "Reference";
                c.ContextType = "Model";
                c.ParentContext = _modelContext;
                c.TargetView = IfcGeometricProjectionEnum.GRAPH_VIEW;
            });

            IIfcUnitAssignment units = BuildUnits();

            IIfcProject project = New<IIfcProject>(p => {
                p.Name = Settings.ProjectName;
                p.RepresentationContexts.Add(_modelContext);
                p.UnitsInContext = units;
            });

            IIfcSite site = New<IIfcSite>(s => {
                s.Name = Settings.SiteName;
                s.CompositionType = IfcElementCompositionEnum.ELEMENT;
            });

            IIfcBuilding building = New<IIfcBuilding>(b => {
                b.Name = Settings.BuildingName;
                b.CompositionType = IfcElementCompositionEnum.ELEMENT;
            });

            Aggregate(project, site);
            Aggregate(site, building);

            if (Settings.PhysicalRepresentation) {
                _storey = New<IIfcBuildingStorey>(s => {
                    s.Name = Settings.StoreyName;
                    s.CompositionType = IfcElementCompositionEnum.ELEMENT;
                });
                Aggregate(building, _storey);
            }

            // The analysis model reuses the project name, and it is tied to the building through
            // IfcRelServicesBuildings rather than through the aggregation chain.
            _analysisModel = New<IIfcStructuralAnalysisModel>(m => {
                m.Name = Settings.ProjectName;
                m.PredefinedType = IfcAnalysisModelTypeEnum.LOADING_3D;
                m.OrientationOf2DPlane = _worldPlacement;
            });

            New<IIfcRelServicesBuildings>(r => {
                r.RelatingSystem = _analysisModel;
                r.RelatedBuildings.Add(building);
            });
        }

        /// <summary>
        /// Every body representation shares _bodyContext, so calling this before BuildScaffolding
        /// leaves ContextOfItems null.
        /// </summary>
        IIfcShapeRepresentation BodyRepresentation(
            string representationType, IIfcRepresentationItem item)
            => New<IIfcShapeRepresentation>(r => {
                r.ContextOfItems = _bodyContext;
                r.RepresentationIdentifier = "Body";
                r.RepresentationType = representationType;
                r.Items.Add(item);
            });

        /// Add the first point twice.
        IIfcPolyline ClosedPolyline(List<Point2> polygon)
            => New<IIfcPolyline>(p => {
                foreach (Point2 point in polygon) {
                    p.Points.Add(Point(point.X, point.Y));
                }
                // Re-adds the same IfcCartesianPoint instance rather than a copy, so a triangle of
                // 3 points produces 4 entries. The polygon must be non-empty for the index to
                // succeed.
                p.Points.Add(p.Points[0]);
            });

        /// <summary>
        /// Each list is cleared before adding, so the header ends up with exactly one description,
        /// author and organization entry.
        /// </summary>
        void ConfigureHeader() {
            Xbim.Common.Step21.IStepFileHeader h = _store.Model.Header;
            h.FileDescription.Description.Clear();
            h.FileDescription.Description.Add("ViewDefinition [StructuralAnalysisView]");
            h.FileName.Name = Settings.FileName;
            h.FileName.AuthorName.Clear();
            h.FileName.AuthorName.Add(Settings.Author);
            h.FileName.Organization.Clear();
            h.FileName.Organization.Add(Settings.Organization);
            h.FileName.PreprocessorVersion = Settings.ApplicationName + " " + Settings.Version;
            h.FileName.OriginatingSystem = Settings.ApplicationName;
        }

        void ConnectActivity(IIfcStructuralActivityAssignmentSelect item,
            IIfcStructuralActivity activity)
            => New<IIfcRelConnectsStructuralActivity>(r => {
                r.RelatingElement = item;
                r.RelatedStructuralActivity = activity;
            });

        /// <summary>
        /// Chooses the concrete IfcStructuralLinearAction type for the active schema from IsIfc4,
        /// then runs init on it before returning it.
        /// </summary>
        IIfcStructuralCurveAction CurveAction(Action<IIfcStructuralCurveAction> init) {
            var action = IsIfc4
                ? (IIfcStructuralCurveAction)_store.Instances.New<IfcStructuralLinearAction>()
                : _store.Instances.New<Xbim.Ifc2x3.StructuralAnalysisDomain.IfcStructuralLinearAction>();
            init(action);
            return action;
        }

        /// <summary>
        /// Creates a fresh direction entity on every call, choosing the schema's concrete type from
        /// Settings.Schema; any other schema value throws ArgumentOutOfRangeException.
        /// </summary>
        IIfcDirection Direction(double x, double y) {
            switch (Settings.Schema) {
                case IfcSchemaVersion.Ifc4:
                    return _store.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>(d => d.SetXY(x, y));
                case IfcSchemaVersion.Ifc2x3:
                    return _store.Instances.New<Xbim.Ifc2x3.GeometryResource.IfcDirection>(d => d.SetXY(x, y));
                default:
                    throw new ArgumentOutOfRangeException(nameof(IfcSchemaVersion));
            }
        }

        /// <summary>
        /// Three-component counterpart of the overload above, with the same per-schema switch and
        /// the same exception for other schema values.
        /// </summary>
        IIfcDirection Direction(double x, double y, double z) {
            switch (Settings.Schema) {
                case IfcSchemaVersion.Ifc4:
                    return _store.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>(d => d.SetXYZ(x, y, z));
                case IfcSchemaVersion.Ifc2x3:
                    return _store.Instances.New<Xbim.Ifc2x3.GeometryResource.IfcDirection>(d => d.SetXYZ(x, y, z));
                default:
                    throw new ArgumentOutOfRangeException(nameof(IfcSchemaVersion));
            }
        }

        /// <summary>
        /// The profile is placed at the local origin and swept along local +Z by depth; the depth
        /// is written unchanged, with no unit conversion here.
        /// </summary>
        IIfcExtrudedAreaSolid Extrusion(IIfcProfileDef profile, double depth)
            => New<IIfcExtrudedAreaSolid>(s => {
                s.SweptArea = profile;
                s.Position = AxisPlacement(new Point3(0, 0, 0));
                s.ExtrudedDirection = GetOrAddDirection(new Vector3(0, 0, 1));
                s.Depth = depth;
            });

        /// <summary>
        /// Builds a face with a single outer bound whose Orientation is true, so the loop order of
        /// the corners defines the face normal.
        /// </summary>
        IIfcFace Face(IEnumerable<IIfcCartesianPoint> corners) {
            IIfcPolyLoop loop = New<IIfcPolyLoop>(l => {
                foreach (IIfcCartesianPoint corner in corners) {
                    l.Polygon.Add(corner);
                }
            });

            IIfcFaceOuterBound bound = New<IIfcFaceOuterBound>(b => {
                b.Bound = loop;
                b.Orientation = true;
            });

            return New<IIfcFace>(f => f.Bounds.Add(bound));
        }

        /// <summary>
        /// The corners are indices into points, kept in their given order; an index outside points
        /// throws.
        /// </summary>
        IIfcFace Face(int[] corners, IReadOnlyList<IIfcCartesianPoint> points) {
            var polygon = new List<IIfcCartesianPoint>(corners.Length);
            foreach (int i in corners) {
                polygon.Add(points[i]);
            }
            return Face(polygon);
        }

        /// <summary>
        /// Creates one cartesian point per position, and all faces reference them by index, so
        /// neighbouring triangles share vertex entities instead of duplicating them. For example, 4
        /// positions and 4 triangles give 4 points and 4 faces.
        /// </summary>
        IIfcFacetedBrep FacetedBrep(IReadOnlyList<Point3> positions, IReadOnlyList<int[]> triangles) {
            var points = new List<IIfcCartesianPoint>(positions.Count);
            foreach (Point3 p in positions) {
                points.Add(Point(p));
            }

            IIfcClosedShell shell = New<IIfcClosedShell>(s => {
                foreach (int[] tri in triangles) {
                    s.CfsFaces.Add(Face(tri, points));
                }
            });

            return New<IIfcFacetedBrep>(b => b.Outer = shell);
        }

        /// <summary>
        /// Uses round-trip "R" formatting with the invariant culture, separated by spaces, so (1,
        /// 0.5, -2) becomes "1 0.5 -2" regardless of locale.
        /// </summary>
        private static string FormatVector(Vector3 v) =>
            v.X.ToString("R", CultureInfo.InvariantCulture) + " " +
            v.Y.ToString("R", CultureInfo.InvariantCulture) + " " +
            v.Z.ToString("R", CultureInfo.InvariantCulture);

        /// <summary>
        /// Create an IfcBoundaryNodeCondition from six nullable values.
        /// Return null if all values are null (node is rigidly connected to rest of structure).
        /// </summary>
        /// <param name="jointStiffness">Stiffness for three translations and three rotations (Rad).
        /// If a value is greater than zero, the corresponding DOF acts as an elastic support.
        /// If a value is null, the corresponding DOF acts as a rigid support.
        /// </param>
        IIfcBoundaryNodeCondition JointCondition(double?[] jointStiffness, int offset,
            string name) {
            // A null array is handled the same way as all-null values: no condition at all.
            if (jointStiffness == null) {
                return null;
            }
            var hasValue = false;
            var state = new DofState[6];
            var stiffness = new double[6];

            // Reads six consecutive entries starting at offset, three translations then three
            // rotations. For example, offset 6 on a 9-element array reads entries 6 to 8, and the
            // last three DOFs fall past the end.
            for (int i = 0; i < 6; i++) {
                int j = offset + i;

                // Entries past the end of the array count as null, so they become Rigid.
                double? s = j < jointStiffness.Length ? jointStiffness[j] : null;

                if (s == null) {
                    state[i] = DofState.Rigid;
                } else {
                    hasValue = true;
                    // Only a positive value becomes a spring. Zero or a negative value marks the
                    // DOF Free, leaving its stiffness at 0.
                    if (s > 0) {
                        state[i] = DofState.Spring;
                        stiffness[i] = s.Value;
                    } else {
                        state[i] = DofState.Free;
                    }
                }
            }
            // A condition is emitted only if at least one DOF was given explicitly. For example,
            // {null, null, 0, null, null, null} yields Free for the third DOF and Rigid for the
            // rest.
            if (!hasValue) {
                return null;
            }
            return NewBoundaryNodeCondition(
                string.IsNullOrEmpty(name) ? null : name,
                state, stiffness);
        }

        void LinkPhysicalTwin(IIfcProduct product,
            IEnumerable<IIfcObjectDefinition> analyticalMembers) {
            // The product is recorded in _physicalItems as well as linked, so every physical twin
            // passes through this method.
            _physicalItems.Add(product);
            // A single IfcRelAssignsToProduct links all the analytical members to the product.
            New<IIfcRelAssignsToProduct>(r => {
                foreach (IIfcObjectDefinition m in analyticalMembers) {
                    r.RelatedObjects.Add(m);
                }
                r.RelatingProduct = product;
            });
        }

        // Sets the position of containing entity
        IIfcLocalPlacement LocalPlacement(
                IIfcObjectPlacement relativeTo,
                IIfcAxis2Placement3D relativePlacement
        )
            => New<IIfcLocalPlacement>(p => {
                // When relativeTo is null, PlacementRelTo stays unset, and IFC then treats the
                // placement as relative to the world coordinate system.
                if (relativeTo != null) {
                    p.PlacementRelTo = relativeTo;
                }
                p.RelativePlacement = relativePlacement;
            });
        #endregion
    }
}
