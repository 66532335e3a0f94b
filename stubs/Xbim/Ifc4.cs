// Replacement of the IFC4 schema classes and interfaces of Xbim (Xbim.Ifc4.*): the entities the IFC exporter and importer use.
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.StructuralLoadResource;
using Xbim.Ifc4.UtilityResource;

namespace Xbim.Ifc4.Interfaces
{
    public partial interface IIfcRoot : IPersistEntity
    {
        IfcGloballyUniqueId GlobalId { get; set; }
        /// <summary>
        /// OwnerHistory is typed IPersistEntity in this stub, so any entity can be assigned to it;
        /// in Xbim the IFC4 interface types it as IIfcOwnerHistory.
        /// </summary>
        IPersistEntity OwnerHistory { get; set; }
        IfcLabel? Name { get; set; }
        IfcText? Description { get; set; }
    }
    public partial interface IIfcObjectDefinition : IIfcRoot, IIfcDefinitionSelect
    {
        IEnumerable<IIfcRelAggregates> IsDecomposedBy { get; }
        IEnumerable<IIfcRelAggregates> Decomposes { get; }
        IEnumerable<IIfcRelAssociates> HasAssociations { get; }
        IEnumerable<IIfcRelAssigns> HasAssignments { get; }
    }
    public partial interface IIfcObject : IIfcObjectDefinition
    {
        IfcLabel? ObjectType { get; set; }
        IEnumerable<IIfcRelDefinesByProperties> IsDefinedBy { get; }
    }
    public partial interface IIfcContext : IIfcObjectDefinition
    {
        IfcLabel? ObjectType { get; set; }
        IfcLabel? LongName { get; set; }
        IfcLabel? Phase { get; set; }
        IItemSet<IIfcRepresentationContext> RepresentationContexts { get; }
        IIfcUnitAssignment UnitsInContext { get; set; }
    }
    public partial interface IIfcProject : IIfcContext
    {
    }
    public partial interface IIfcProduct : IIfcObject, IIfcProductSelect
    {
        IIfcObjectPlacement ObjectPlacement { get; set; }
        IIfcProductRepresentation Representation { get; set; }
        IEnumerable<IIfcRelAssignsToProduct> ReferencedBy { get; }
    }
    public partial interface IIfcGroup : IIfcObject
    {
        IEnumerable<IIfcRelAssignsToGroup> IsGroupedBy { get; }
    }
    public partial interface IIfcSystem : IIfcGroup
    {
        IEnumerable<IIfcRelServicesBuildings> ServicesBuildings { get; }
    }
    public partial interface IIfcElement : IIfcProduct
    {
        IfcIdentifier? Tag { get; set; }
        IEnumerable<IIfcRelContainedInSpatialStructure> ContainedInStructure { get; }
    }
    public partial interface IIfcBuildingElement : IIfcElement
    {
    }
    public partial interface IIfcBeam : IIfcBuildingElement
    {
        IfcBeamTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcColumn : IIfcBuildingElement
    {
        IfcColumnTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcMember : IIfcBuildingElement
    {
        IfcMemberTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcSlab : IIfcBuildingElement
    {
        IfcSlabTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcWall : IIfcBuildingElement
    {
        IfcWallTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcPlate : IIfcBuildingElement
    {
        IfcPlateTypeEnum? PredefinedType { get; set; }
    }
    public partial interface IIfcSpatialElement : IIfcProduct
    {
        IfcLabel? LongName { get; set; }
        IEnumerable<IIfcRelContainedInSpatialStructure> ContainsElements { get; }
    }
    public partial interface IIfcSpatialStructureElement : IIfcSpatialElement
    {
        IfcElementCompositionEnum? CompositionType { get; set; }
    }
    public partial interface IIfcSite : IIfcSpatialStructureElement
    {
        /// <summary>
        /// RefLatitude, RefLongitude and SiteAddress are plain entity references in this stub; in
        /// Xbim, RefLatitude and RefLongitude are nullable IfcCompoundPlaneAngleMeasure values, not
        /// entities, and SiteAddress is typed IIfcPostalAddress.
        /// </summary>
        IPersistEntity RefLatitude { get; set; }
        IPersistEntity RefLongitude { get; set; }
        IfcLengthMeasure? RefElevation { get; set; }
        IfcLabel? LandTitleNumber { get; set; }
        IPersistEntity SiteAddress { get; set; }
    }
    public partial interface IIfcBuilding : IIfcSpatialStructureElement
    {
        IfcLengthMeasure? ElevationOfRefHeight { get; set; }
        IfcLengthMeasure? ElevationOfTerrain { get; set; }
        /// <summary>
        /// BuildingAddress is typed IPersistEntity in this stub, so it takes any entity; in Xbim it
        /// is typed IIfcPostalAddress.
        /// </summary>
        IPersistEntity BuildingAddress { get; set; }
    }
    public partial interface IIfcBuildingStorey : IIfcSpatialStructureElement
    {
        IfcLengthMeasure? Elevation { get; set; }
    }
    public partial interface IIfcStructuralItem : IIfcProduct, IIfcStructuralActivityAssignmentSelect
    {
        IEnumerable<IIfcRelConnectsStructuralActivity> AssignedStructuralActivity { get; }
    }
    public partial interface IIfcStructuralMember : IIfcStructuralItem
    {
        IEnumerable<IIfcRelConnectsStructuralMember> ConnectedBy { get; }
    }
    public partial interface IIfcStructuralCurveMember : IIfcStructuralMember
    {
        IfcStructuralCurveMemberTypeEnum PredefinedType { get; set; }
        IIfcDirection Axis { get; set; }
    }
    public partial interface IIfcStructuralSurfaceMember : IIfcStructuralMember
    {
        IfcStructuralSurfaceMemberTypeEnum PredefinedType { get; set; }
        IfcPositiveLengthMeasure? Thickness { get; set; }
    }
    public partial interface IIfcStructuralConnection : IIfcStructuralItem
    {
        IIfcBoundaryCondition AppliedCondition { get; set; }
        IEnumerable<IIfcRelConnectsStructuralMember> ConnectsStructuralMembers { get; }
    }
    public partial interface IIfcStructuralPointConnection : IIfcStructuralConnection
    {
        IIfcAxis2Placement3D ConditionCoordinateSystem { get; set; }
    }
    public partial interface IIfcStructuralCurveConnection : IIfcStructuralConnection
    {
        IIfcDirection Axis { get; set; }
    }
    public partial interface IIfcStructuralActivity : IIfcProduct
    {
        IIfcStructuralLoad AppliedLoad { get; set; }
        IfcGlobalOrLocalEnum GlobalOrLocal { get; set; }
        IEnumerable<IIfcRelConnectsStructuralActivity> AssignedToStructuralItem { get; }
    }
    public partial interface IIfcStructuralAction : IIfcStructuralActivity
    {
        IfcBoolean? DestabilizingLoad { get; set; }
    }
    public partial interface IIfcStructuralPointAction : IIfcStructuralAction
    {
    }
    public partial interface IIfcStructuralCurveAction : IIfcStructuralAction
    {
        IfcProjectedOrTrueLengthEnum? ProjectedOrTrue { get; set; }
        IfcStructuralCurveActivityTypeEnum PredefinedType { get; set; }
    }
    public partial interface IIfcStructuralLinearAction : IIfcStructuralCurveAction
    {
    }
    public partial interface IIfcStructuralReaction : IIfcStructuralActivity
    {
    }
    public partial interface IIfcStructuralPointReaction : IIfcStructuralReaction
    {
    }
    public partial interface IIfcStructuralAnalysisModel : IIfcSystem
    {
        IfcAnalysisModelTypeEnum PredefinedType { get; set; }
        IIfcAxis2Placement3D OrientationOf2DPlane { get; set; }
        IItemSet<IIfcStructuralLoadGroup> LoadedBy { get; }
        IItemSet<IIfcStructuralResultGroup> HasResults { get; }
        IIfcObjectPlacement SharedPlacement { get; set; }
    }
    public partial interface IIfcStructuralLoadGroup : IIfcGroup
    {
        IfcLoadGroupTypeEnum PredefinedType { get; set; }
        IfcActionTypeEnum ActionType { get; set; }
        IfcActionSourceTypeEnum ActionSource { get; set; }
        IfcRatioMeasure? Coefficient { get; set; }
        IfcLabel? Purpose { get; set; }
        IEnumerable<IIfcStructuralResultGroup> SourceOfResultGroup { get; }
        IEnumerable<IIfcStructuralAnalysisModel> LoadGroupFor { get; }
    }
    public partial interface IIfcStructuralLoadCase : IIfcStructuralLoadGroup
    {
        IItemSet<IfcRatioMeasure> SelfWeightCoefficients { get; }
    }
    public partial interface IIfcStructuralResultGroup : IIfcGroup
    {
        IfcAnalysisTheoryTypeEnum TheoryType { get; set; }
        IIfcStructuralLoadGroup ResultForLoadGroup { get; set; }
        bool IsLinear { get; set; }
        IEnumerable<IIfcStructuralAnalysisModel> ResultGroupFor { get; }
    }
    public partial interface IIfcRelationship : IIfcRoot
    {
    }
    public partial interface IIfcRelAggregates : IIfcRelationship
    {
        IIfcObjectDefinition RelatingObject { get; set; }
        IItemSet<IIfcObjectDefinition> RelatedObjects { get; }
    }
    public partial interface IIfcRelAssociates : IIfcRelationship
    {
        IItemSet<IIfcDefinitionSelect> RelatedObjects { get; }
    }
    public partial interface IIfcRelAssociatesMaterial : IIfcRelAssociates
    {
        IIfcMaterialSelect RelatingMaterial { get; set; }
    }
    public partial interface IIfcRelAssigns : IIfcRelationship
    {
        IItemSet<IIfcObjectDefinition> RelatedObjects { get; }
        IfcObjectTypeEnum? RelatedObjectsType { get; set; }
    }
    public partial interface IIfcRelAssignsToGroup : IIfcRelAssigns
    {
        IIfcGroup RelatingGroup { get; set; }
    }
    public partial interface IIfcRelAssignsToGroupByFactor : IIfcRelAssignsToGroup
    {
        IfcRatioMeasure Factor { get; set; }
    }
    public partial interface IIfcRelAssignsToProduct : IIfcRelAssigns
    {
        IIfcProductSelect RelatingProduct { get; set; }
    }
    public partial interface IIfcRelServicesBuildings : IIfcRelationship
    {
        IIfcSystem RelatingSystem { get; set; }
        IItemSet<IIfcSpatialElement> RelatedBuildings { get; }
    }
    public partial interface IIfcRelContainedInSpatialStructure : IIfcRelationship
    {
        IItemSet<IIfcProduct> RelatedElements { get; }
        IIfcSpatialElement RelatingStructure { get; set; }
    }
    public partial interface IIfcRelConnectsStructuralActivity : IIfcRelationship
    {
        IIfcStructuralActivityAssignmentSelect RelatingElement { get; set; }
        IIfcStructuralActivity RelatedStructuralActivity { get; set; }
    }
    public partial interface IIfcRelConnectsStructuralMember : IIfcRelationship
    {
        IIfcStructuralMember RelatingStructuralMember { get; set; }
        IIfcStructuralConnection RelatedStructuralConnection { get; set; }
        IIfcBoundaryCondition AppliedCondition { get; set; }
        /// <summary>
        /// AdditionalConditions is typed IPersistEntity in this stub; in Xbim it is typed
        /// IIfcStructuralConnectionCondition.
        /// </summary>
        IPersistEntity AdditionalConditions { get; set; }
        IfcLengthMeasure? SupportedLength { get; set; }
        IIfcAxis2Placement3D ConditionCoordinateSystem { get; set; }
    }
    public partial interface IIfcRelConnectsWithEccentricity : IIfcRelConnectsStructuralMember
    {
        IIfcConnectionGeometry ConnectionConstraint { get; set; }
    }
    public partial interface IIfcRelDefinesByProperties : IIfcRelationship
    {
        IItemSet<IIfcObjectDefinition> RelatedObjects { get; }
        IIfcPropertySetDefinitionSelect RelatingPropertyDefinition { get; set; }
    }
    public partial interface IIfcPropertyDefinition : IIfcRoot
    {
    }
    public partial interface IIfcPropertySetDefinition : IIfcPropertyDefinition, IIfcPropertySetDefinitionSelect
    {
    }
    public partial interface IIfcPropertySet : IIfcPropertySetDefinition
    {
        IItemSet<IIfcProperty> HasProperties { get; }
    }
    public partial interface IIfcPropertyAbstraction : IPersistEntity
    {
    }
    public partial interface IIfcProperty : IIfcPropertyAbstraction
    {
        IfcIdentifier Name { get; set; }
        IfcText? Description { get; set; }
    }
    public partial interface IIfcSimpleProperty : IIfcProperty
    {
    }
    public partial interface IIfcPropertySingleValue : IIfcSimpleProperty
    {
        IIfcValue NominalValue { get; set; }
        IIfcUnit Unit { get; set; }
    }
    public partial interface IIfcExtendedProperties : IIfcPropertyAbstraction
    {
        IfcIdentifier? Name { get; set; }
        IfcText? Description { get; set; }
        IItemSet<IIfcProperty> Properties { get; }
    }
    public partial interface IIfcMaterialProperties : IIfcExtendedProperties
    {
        IIfcMaterialDefinition Material { get; set; }
    }
    public partial interface IIfcProfileProperties : IIfcExtendedProperties
    {
        IIfcProfileDef ProfileDefinition { get; set; }
    }
    public partial interface IIfcConnectionGeometry : IPersistEntity
    {
    }
    public partial interface IIfcConnectionPointGeometry : IIfcConnectionGeometry
    {
        IIfcPointOrVertexPoint PointOnRelatingElement { get; set; }
        IIfcPointOrVertexPoint PointOnRelatedElement { get; set; }
    }
    public partial interface IIfcConnectionPointEccentricity : IIfcConnectionPointGeometry
    {
        IfcLengthMeasure? EccentricityInX { get; set; }
        IfcLengthMeasure? EccentricityInY { get; set; }
        IfcLengthMeasure? EccentricityInZ { get; set; }
    }
    public partial interface IIfcObjectPlacement : IPersistEntity
    {
    }
    public partial interface IIfcLocalPlacement : IIfcObjectPlacement
    {
        IIfcObjectPlacement PlacementRelTo { get; set; }
        IIfcAxis2Placement RelativePlacement { get; set; }
    }
    public partial interface IIfcRepresentationItem : IPersistEntity
    {
    }
    public partial interface IIfcGeometricRepresentationItem : IIfcRepresentationItem
    {
    }
    public partial interface IIfcPoint : IIfcGeometricRepresentationItem, IIfcPointOrVertexPoint
    {
    }
    public partial interface IIfcCartesianPoint : IIfcPoint, IIfcTrimmingSelect
    {
        IItemSet<IfcLengthMeasure> Coordinates { get; }
        double X { get; }
        double Y { get; }
        double Z { get; }
    }
    public partial interface IIfcDirection : IIfcGeometricRepresentationItem
    {
        IItemSet<IfcReal> DirectionRatios { get; }
        double X { get; }
        double Y { get; }
        double Z { get; }
    }
    public partial interface IIfcVector : IIfcGeometricRepresentationItem
    {
        IIfcDirection Orientation { get; set; }
        IfcLengthMeasure Magnitude { get; set; }
    }
    public partial interface IIfcPlacement : IIfcGeometricRepresentationItem
    {
        IIfcCartesianPoint Location { get; set; }
    }
    public partial interface IIfcAxis2Placement3D : IIfcPlacement, IIfcAxis2Placement
    {
        IIfcDirection Axis { get; set; }
        IIfcDirection RefDirection { get; set; }
    }
    public partial interface IIfcAxis2Placement2D : IIfcPlacement, IIfcAxis2Placement
    {
        IIfcDirection RefDirection { get; set; }
    }
    public partial interface IIfcCurve : IIfcGeometricRepresentationItem
    {
    }
    public partial interface IIfcLine : IIfcCurve
    {
        IIfcCartesianPoint Pnt { get; set; }
        IIfcVector Dir { get; set; }
    }
    public partial interface IIfcPolyline : IIfcCurve
    {
        IItemSet<IIfcCartesianPoint> Points { get; }
    }
    public partial interface IIfcTrimmedCurve : IIfcCurve
    {
        IIfcCurve BasisCurve { get; set; }
        IItemSet<IIfcTrimmingSelect> Trim1 { get; }
        IItemSet<IIfcTrimmingSelect> Trim2 { get; }
        bool SenseAgreement { get; set; }
        IfcTrimmingPreference MasterRepresentation { get; set; }
    }
    public partial interface IIfcIndexedPolyCurve : IIfcCurve
    {
        IIfcCartesianPointList Points { get; set; }
        IItemSet<IIfcSegmentIndexSelect> Segments { get; }
        bool? SelfIntersect { get; set; }
    }
    public partial interface IIfcCartesianPointList : IIfcGeometricRepresentationItem
    {
    }
    public partial interface IIfcCartesianPointList2D : IIfcCartesianPointList
    {
        IItemSet<IItemSet<IfcLengthMeasure>> CoordList { get; }
    }
    public partial interface IIfcCartesianPointList3D : IIfcCartesianPointList
    {
        IItemSet<IItemSet<IfcLengthMeasure>> CoordList { get; }
    }
    public partial interface IIfcSurface : IIfcGeometricRepresentationItem
    {
    }
    public partial interface IIfcElementarySurface : IIfcSurface
    {
        IIfcAxis2Placement3D Position { get; set; }
    }
    public partial interface IIfcPlane : IIfcElementarySurface
    {
    }
    public partial interface IIfcCartesianTransformationOperator : IIfcGeometricRepresentationItem
    {
        IIfcDirection Axis1 { get; set; }
        IIfcDirection Axis2 { get; set; }
        IIfcCartesianPoint LocalOrigin { get; set; }
        IfcReal? Scale { get; set; }
        IfcReal Scl { get; }
    }
    public partial interface IIfcCartesianTransformationOperator3D : IIfcCartesianTransformationOperator
    {
        IIfcDirection Axis3 { get; set; }
    }
    public partial interface IIfcCartesianTransformationOperator3DnonUniform : IIfcCartesianTransformationOperator3D
    {
        IfcReal? Scale2 { get; set; }
        IfcReal? Scale3 { get; set; }
    }
    public partial interface IIfcSolidModel : IIfcGeometricRepresentationItem, IIfcBooleanOperand
    {
    }
    public partial interface IIfcSweptAreaSolid : IIfcSolidModel
    {
        IIfcProfileDef SweptArea { get; set; }
        IIfcAxis2Placement3D Position { get; set; }
    }
    public partial interface IIfcExtrudedAreaSolid : IIfcSweptAreaSolid
    {
        IIfcDirection ExtrudedDirection { get; set; }
        IfcPositiveLengthMeasure Depth { get; set; }
    }
    public partial interface IIfcManifoldSolidBrep : IIfcSolidModel
    {
        IIfcClosedShell Outer { get; set; }
    }
    public partial interface IIfcFacetedBrep : IIfcManifoldSolidBrep
    {
    }
    public partial interface IIfcBooleanResult : IIfcGeometricRepresentationItem, IIfcBooleanOperand
    {
        IfcBooleanOperator Operator { get; set; }
        IIfcBooleanOperand FirstOperand { get; set; }
        IIfcBooleanOperand SecondOperand { get; set; }
    }
    public partial interface IIfcTessellatedItem : IIfcGeometricRepresentationItem
    {
    }
    public partial interface IIfcTessellatedFaceSet : IIfcTessellatedItem
    {
        IIfcCartesianPointList3D Coordinates { get; set; }
    }
    public partial interface IIfcTriangulatedFaceSet : IIfcTessellatedFaceSet
    {
        IItemSet<IItemSet<IfcParameterValue>> Normals { get; }
        bool? Closed { get; set; }
        IItemSet<IItemSet<IfcPositiveInteger>> CoordIndex { get; }
        IItemSet<IfcPositiveInteger> PnIndex { get; }
    }
    public partial interface IIfcTopologicalRepresentationItem : IIfcRepresentationItem
    {
    }
    public partial interface IIfcConnectedFaceSet : IIfcTopologicalRepresentationItem
    {
        IItemSet<IIfcFace> CfsFaces { get; }
    }
    public partial interface IIfcClosedShell : IIfcConnectedFaceSet
    {
    }
    public partial interface IIfcFace : IIfcTopologicalRepresentationItem
    {
        IItemSet<IIfcFaceBound> Bounds { get; }
    }
    public partial interface IIfcFaceSurface : IIfcFace
    {
        IIfcSurface FaceSurface { get; set; }
        bool SameSense { get; set; }
    }
    public partial interface IIfcFaceBound : IIfcTopologicalRepresentationItem
    {
        IIfcLoop Bound { get; set; }
        bool Orientation { get; set; }
    }
    public partial interface IIfcFaceOuterBound : IIfcFaceBound
    {
    }
    public partial interface IIfcLoop : IIfcTopologicalRepresentationItem
    {
    }
    public partial interface IIfcPolyLoop : IIfcLoop
    {
        IItemSet<IIfcCartesianPoint> Polygon { get; }
    }
    public partial interface IIfcEdgeLoop : IIfcLoop
    {
        IItemSet<IIfcOrientedEdge> EdgeList { get; }
    }
    public partial interface IIfcEdge : IIfcTopologicalRepresentationItem
    {
        IIfcVertex EdgeStart { get; set; }
        IIfcVertex EdgeEnd { get; set; }
    }
    public partial interface IIfcOrientedEdge : IIfcEdge
    {
        IIfcEdge EdgeElement { get; set; }
        bool Orientation { get; set; }
    }
    public partial interface IIfcPath : IIfcTopologicalRepresentationItem
    {
        IItemSet<IIfcOrientedEdge> EdgeList { get; }
    }
    public partial interface IIfcVertex : IIfcTopologicalRepresentationItem
    {
    }
    public partial interface IIfcVertexPoint : IIfcVertex, IIfcPointOrVertexPoint
    {
        IIfcPoint VertexGeometry { get; set; }
    }
    public partial interface IIfcMappedItem : IIfcRepresentationItem
    {
        IIfcRepresentationMap MappingSource { get; set; }
        IIfcCartesianTransformationOperator MappingTarget { get; set; }
    }
    public partial interface IIfcRepresentationMap : IPersistEntity
    {
        IIfcAxis2Placement MappingOrigin { get; set; }
        IIfcRepresentation MappedRepresentation { get; set; }
    }
    public partial interface IIfcRepresentationContext : IPersistEntity
    {
        IfcLabel? ContextIdentifier { get; set; }
        IfcLabel? ContextType { get; set; }
    }
    public partial interface IIfcGeometricRepresentationContext : IIfcRepresentationContext
    {
        IfcDimensionCount CoordinateSpaceDimension { get; set; }
        IfcReal? Precision { get; set; }
        IIfcAxis2Placement WorldCoordinateSystem { get; set; }
        IIfcDirection TrueNorth { get; set; }
    }
    public partial interface IIfcGeometricRepresentationSubContext : IIfcGeometricRepresentationContext
    {
        IIfcGeometricRepresentationContext ParentContext { get; set; }
        IfcPositiveRatioMeasure? TargetScale { get; set; }
        IfcGeometricProjectionEnum TargetView { get; set; }
        IfcLabel? UserDefinedTargetView { get; set; }
    }
    public partial interface IIfcRepresentation : IPersistEntity
    {
        IIfcRepresentationContext ContextOfItems { get; set; }
        IfcLabel? RepresentationIdentifier { get; set; }
        IfcLabel? RepresentationType { get; set; }
        IItemSet<IIfcRepresentationItem> Items { get; }
    }
    public partial interface IIfcShapeModel : IIfcRepresentation
    {
    }
    public partial interface IIfcShapeRepresentation : IIfcShapeModel
    {
    }
    public partial interface IIfcTopologyRepresentation : IIfcShapeModel
    {
    }
    public partial interface IIfcProductRepresentation : IPersistEntity
    {
        IfcLabel? Name { get; set; }
        IfcText? Description { get; set; }
        IItemSet<IIfcRepresentation> Representations { get; }
    }
    public partial interface IIfcProductDefinitionShape : IIfcProductRepresentation
    {
    }
    public partial interface IIfcProfileDef : IPersistEntity
    {
        IfcProfileTypeEnum ProfileType { get; set; }
        IfcLabel? ProfileName { get; set; }
    }
    public partial interface IIfcParameterizedProfileDef : IIfcProfileDef
    {
        IIfcAxis2Placement2D Position { get; set; }
    }
    public partial interface IIfcRectangleProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure XDim { get; set; }
        IfcPositiveLengthMeasure YDim { get; set; }
    }
    public partial interface IIfcRectangleHollowProfileDef : IIfcRectangleProfileDef
    {
        IfcPositiveLengthMeasure WallThickness { get; set; }
        IfcNonNegativeLengthMeasure? InnerFilletRadius { get; set; }
        IfcNonNegativeLengthMeasure? OuterFilletRadius { get; set; }
    }
    public partial interface IIfcCircleProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure Radius { get; set; }
    }
    public partial interface IIfcCircleHollowProfileDef : IIfcCircleProfileDef
    {
        IfcPositiveLengthMeasure WallThickness { get; set; }
    }
    public partial interface IIfcIShapeProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure OverallWidth { get; set; }
        IfcPositiveLengthMeasure OverallDepth { get; set; }
        IfcPositiveLengthMeasure WebThickness { get; set; }
        IfcPositiveLengthMeasure FlangeThickness { get; set; }
        IfcNonNegativeLengthMeasure? FilletRadius { get; set; }
        IfcNonNegativeLengthMeasure? FlangeEdgeRadius { get; set; }
        IfcPlaneAngleMeasure? FlangeSlope { get; set; }
    }
    public partial interface IIfcAsymmetricIShapeProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure BottomFlangeWidth { get; set; }
        IfcPositiveLengthMeasure OverallDepth { get; set; }
        IfcPositiveLengthMeasure WebThickness { get; set; }
        IfcPositiveLengthMeasure BottomFlangeThickness { get; set; }
        IfcNonNegativeLengthMeasure? BottomFlangeFilletRadius { get; set; }
        IfcPositiveLengthMeasure TopFlangeWidth { get; set; }
        IfcPositiveLengthMeasure? TopFlangeThickness { get; set; }
        IfcNonNegativeLengthMeasure? TopFlangeFilletRadius { get; set; }
        IfcNonNegativeLengthMeasure? BottomFlangeEdgeRadius { get; set; }
        IfcPlaneAngleMeasure? BottomFlangeSlope { get; set; }
        IfcNonNegativeLengthMeasure? TopFlangeEdgeRadius { get; set; }
        IfcPlaneAngleMeasure? TopFlangeSlope { get; set; }
    }
    public partial interface IIfcTShapeProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure Depth { get; set; }
        IfcPositiveLengthMeasure FlangeWidth { get; set; }
        IfcPositiveLengthMeasure WebThickness { get; set; }
        IfcPositiveLengthMeasure FlangeThickness { get; set; }
        IfcNonNegativeLengthMeasure? FilletRadius { get; set; }
        IfcNonNegativeLengthMeasure? FlangeEdgeRadius { get; set; }
        IfcNonNegativeLengthMeasure? WebEdgeRadius { get; set; }
        IfcPlaneAngleMeasure? WebSlope { get; set; }
        IfcPlaneAngleMeasure? FlangeSlope { get; set; }
    }
    public partial interface IIfcTrapeziumProfileDef : IIfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure BottomXDim { get; set; }
        IfcPositiveLengthMeasure TopXDim { get; set; }
        IfcPositiveLengthMeasure YDim { get; set; }
        IfcLengthMeasure TopXOffset { get; set; }
    }
    public partial interface IIfcArbitraryClosedProfileDef : IIfcProfileDef
    {
        IIfcCurve OuterCurve { get; set; }
    }
    public partial interface IIfcMaterialDefinition : IPersistEntity, IIfcMaterialSelect
    {
        IEnumerable<IIfcMaterialProperties> HasProperties { get; }
    }
    public partial interface IIfcMaterial : IIfcMaterialDefinition
    {
        IfcLabel Name { get; set; }
        IfcText? Description { get; set; }
        IfcLabel? Category { get; set; }
    }
    public partial interface IIfcMaterialLayer : IIfcMaterialDefinition
    {
        IIfcMaterial Material { get; set; }
        IfcNonNegativeLengthMeasure LayerThickness { get; set; }
        bool? IsVentilated { get; set; }
        IfcLabel? Name { get; set; }
        IfcText? Description { get; set; }
        IfcLabel? Category { get; set; }
        IfcInteger? Priority { get; set; }
    }
    public partial interface IIfcMaterialLayerSet : IIfcMaterialDefinition
    {
        IItemSet<IIfcMaterialLayer> MaterialLayers { get; }
        IfcLabel? LayerSetName { get; set; }
        IfcText? Description { get; set; }
    }
    public partial interface IIfcMaterialLayerSetUsage : IPersistEntity, IIfcMaterialSelect
    {
        IIfcMaterialLayerSet ForLayerSet { get; set; }
        IfcLayerSetDirectionEnum LayerSetDirection { get; set; }
        IfcDirectionSenseEnum DirectionSense { get; set; }
        IfcLengthMeasure OffsetFromReferenceLine { get; set; }
        IfcPositiveLengthMeasure? ReferenceExtent { get; set; }
    }
    public partial interface IIfcMaterialProfile : IIfcMaterialDefinition
    {
        IfcLabel? Name { get; set; }
        IfcText? Description { get; set; }
        IIfcMaterial Material { get; set; }
        IIfcProfileDef Profile { get; set; }
        IfcInteger? Priority { get; set; }
        IfcLabel? Category { get; set; }
    }
    public partial interface IIfcMaterialProfileSet : IIfcMaterialDefinition
    {
        IfcLabel? Name { get; set; }
        IfcText? Description { get; set; }
        IItemSet<IIfcMaterialProfile> MaterialProfiles { get; }
        /// <summary>
        /// CompositeProfile is typed IPersistEntity in this stub; in Xbim it is typed
        /// IIfcCompositeProfileDef.
        /// </summary>
        IPersistEntity CompositeProfile { get; set; }
    }
    public partial interface IIfcMaterialProfileSetUsage : IPersistEntity, IIfcMaterialSelect
    {
        IIfcMaterialProfileSet ForProfileSet { get; set; }
        IfcCardinalPointReference? CardinalPoint { get; set; }
        IfcPositiveLengthMeasure? ReferenceExtent { get; set; }
    }
    public partial interface IIfcStructuralLoadOrResult : IPersistEntity
    {
    }
    public partial interface IIfcStructuralLoad : IIfcStructuralLoadOrResult
    {
        IfcLabel? Name { get; set; }
    }
    public partial interface IIfcStructuralLoadStatic : IIfcStructuralLoad
    {
    }
    public partial interface IIfcStructuralLoadSingleForce : IIfcStructuralLoadStatic
    {
        IfcForceMeasure? ForceX { get; set; }
        IfcForceMeasure? ForceY { get; set; }
        IfcForceMeasure? ForceZ { get; set; }
        IfcTorqueMeasure? MomentX { get; set; }
        IfcTorqueMeasure? MomentY { get; set; }
        IfcTorqueMeasure? MomentZ { get; set; }
    }
    public partial interface IIfcStructuralLoadSingleDisplacement : IIfcStructuralLoadStatic
    {
        IfcLengthMeasure? DisplacementX { get; set; }
        IfcLengthMeasure? DisplacementY { get; set; }
        IfcLengthMeasure? DisplacementZ { get; set; }
        IfcPlaneAngleMeasure? RotationalDisplacementRX { get; set; }
        IfcPlaneAngleMeasure? RotationalDisplacementRY { get; set; }
        IfcPlaneAngleMeasure? RotationalDisplacementRZ { get; set; }
    }
    public partial interface IIfcStructuralLoadLinearForce : IIfcStructuralLoadStatic
    {
        IfcLinearForceMeasure? LinearForceX { get; set; }
        IfcLinearForceMeasure? LinearForceY { get; set; }
        IfcLinearForceMeasure? LinearForceZ { get; set; }
        IfcLinearMomentMeasure? LinearMomentX { get; set; }
        IfcLinearMomentMeasure? LinearMomentY { get; set; }
        IfcLinearMomentMeasure? LinearMomentZ { get; set; }
    }
    public partial interface IIfcStructuralLoadTemperature : IIfcStructuralLoadStatic
    {
        IfcThermodynamicTemperatureMeasure? DeltaTConstant { get; set; }
        IfcThermodynamicTemperatureMeasure? DeltaTY { get; set; }
        IfcThermodynamicTemperatureMeasure? DeltaTZ { get; set; }
    }
    public partial interface IIfcStructuralLoadConfiguration : IIfcStructuralLoad
    {
        IItemSet<IIfcStructuralLoadOrResult> Values { get; }
        IItemSet<IItemSet<IfcLengthMeasure>> Locations { get; }
    }
    public partial interface IIfcBoundaryCondition : IPersistEntity
    {
        IfcLabel? Name { get; set; }
    }
    public partial interface IIfcBoundaryNodeCondition : IIfcBoundaryCondition
    {
        IfcTranslationalStiffnessSelect TranslationalStiffnessX { get; set; }
        IfcTranslationalStiffnessSelect TranslationalStiffnessY { get; set; }
        IfcTranslationalStiffnessSelect TranslationalStiffnessZ { get; set; }
        IfcRotationalStiffnessSelect RotationalStiffnessX { get; set; }
        IfcRotationalStiffnessSelect RotationalStiffnessY { get; set; }
        IfcRotationalStiffnessSelect RotationalStiffnessZ { get; set; }
    }
    public partial interface IIfcBoundaryEdgeCondition : IIfcBoundaryCondition
    {
        IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthX { get; set; }
        IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthY { get; set; }
        IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthZ { get; set; }
        IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthX { get; set; }
        IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthY { get; set; }
        IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthZ { get; set; }
    }
    public partial interface IIfcNamedUnit : IPersistEntity, IIfcUnit
    {
        IIfcDimensionalExponents Dimensions { get; set; }
        IfcUnitEnum UnitType { get; set; }
    }
    public partial interface IIfcSIUnit : IIfcNamedUnit
    {
        IfcSIPrefix? Prefix { get; set; }
        IfcSIUnitName Name { get; set; }
    }
    public partial interface IIfcConversionBasedUnit : IIfcNamedUnit
    {
        IfcLabel Name { get; set; }
        IIfcMeasureWithUnit ConversionFactor { get; set; }
    }
    public partial interface IIfcDerivedUnit : IPersistEntity, IIfcUnit
    {
        IItemSet<IIfcDerivedUnitElement> Elements { get; }
        IfcDerivedUnitEnum UnitType { get; set; }
        IfcLabel? UserDefinedType { get; set; }
    }
    public partial interface IIfcDerivedUnitElement : IPersistEntity
    {
        IIfcNamedUnit Unit { get; set; }
        long Exponent { get; set; }
    }
    public partial interface IIfcDimensionalExponents : IPersistEntity
    {
        long LengthExponent { get; set; }
        long MassExponent { get; set; }
        long TimeExponent { get; set; }
        long ElectricCurrentExponent { get; set; }
        long ThermodynamicTemperatureExponent { get; set; }
        long AmountOfSubstanceExponent { get; set; }
        long LuminousIntensityExponent { get; set; }
    }
    public partial interface IIfcMeasureWithUnit : IPersistEntity
    {
        IIfcValue ValueComponent { get; set; }
        IIfcUnit UnitComponent { get; set; }
    }
    public partial interface IIfcUnitAssignment : IPersistEntity
    {
        IItemSet<IIfcUnit> Units { get; }
    }
}

namespace Xbim.Ifc4.Kernel
{
    /// <summary>
    /// In this stub the IFC4 IfcRoot derives from the IFC2x3 IfcRoot class, so every IFC4 root
    /// entity here is also an IFC2x3 root and passes type tests for that class. In Xbim the two
    /// schema classes are separate hierarchies, each deriving from PersistEntity.
    /// </summary>
    public abstract class IfcRoot : Xbim.Ifc2x3.Kernel.IfcRoot, IIfcRoot
    {
        public IfcGloballyUniqueId GlobalId { get => Get<IfcGloballyUniqueId>(0); set => Set(0, value); }
        public IPersistEntity OwnerHistory { get => Get<IPersistEntity>(1); set => Set(1, value); }
        public IfcLabel? Name { get => Get<IfcLabel?>(2); set => Set(2, value); }
        public IfcText? Description { get => Get<IfcText?>(3); set => Set(3, value); }
        protected IfcRoot() { GlobalId = IfcGloballyUniqueId.NewId(); }
    }
    public abstract class IfcObjectDefinition : Xbim.Ifc4.Kernel.IfcRoot, IIfcObjectDefinition
    {
        public IEnumerable<IIfcRelAggregates> IsDecomposedBy => Inverse<IIfcRelAggregates>(r => r.RelatingObject);
        public IEnumerable<IIfcRelAggregates> Decomposes => Inverse<IIfcRelAggregates>(r => r.RelatedObjects);
        public IEnumerable<IIfcRelAssociates> HasAssociations => Inverse<IIfcRelAssociates>(r => r.RelatedObjects);
        public IEnumerable<IIfcRelAssigns> HasAssignments => Inverse<IIfcRelAssigns>(r => r.RelatedObjects);
    }
    public abstract class IfcObject : Xbim.Ifc4.Kernel.IfcObjectDefinition, IIfcObject
    {
        public IfcLabel? ObjectType { get => Get<IfcLabel?>(4); set => Set(4, value); }
        public IEnumerable<IIfcRelDefinesByProperties> IsDefinedBy => Inverse<IIfcRelDefinesByProperties>(r => r.RelatedObjects);
    }
    public abstract class IfcContext : Xbim.Ifc4.Kernel.IfcObjectDefinition, IIfcContext
    {
        public IfcLabel? ObjectType { get => Get<IfcLabel?>(4); set => Set(4, value); }
        public IfcLabel? LongName { get => Get<IfcLabel?>(5); set => Set(5, value); }
        public IfcLabel? Phase { get => Get<IfcLabel?>(6); set => Set(6, value); }
        public IItemSet<IIfcRepresentationContext> RepresentationContexts => Items<IIfcRepresentationContext>(7);
        public IIfcUnitAssignment UnitsInContext { get => Get<IIfcUnitAssignment>(8); set => Set(8, value); }
    }
    public class IfcProject : Xbim.Ifc4.Kernel.IfcContext, IIfcProject
    {
        protected override int AttributeCount => 9;
    }
    public abstract class IfcProduct : Xbim.Ifc4.Kernel.IfcObject, IIfcProduct
    {
        public IIfcObjectPlacement ObjectPlacement { get => Get<IIfcObjectPlacement>(5); set => Set(5, value); }
        public IIfcProductRepresentation Representation { get => Get<IIfcProductRepresentation>(6); set => Set(6, value); }
        public IEnumerable<IIfcRelAssignsToProduct> ReferencedBy => Inverse<IIfcRelAssignsToProduct>(r => r.RelatingProduct);
    }
    public abstract class IfcGroup : Xbim.Ifc4.Kernel.IfcObject, IIfcGroup
    {
        public IEnumerable<IIfcRelAssignsToGroup> IsGroupedBy => Inverse<IIfcRelAssignsToGroup>(r => r.RelatingGroup);
    }
    public abstract class IfcRelationship : Xbim.Ifc4.Kernel.IfcRoot, IIfcRelationship
    {
    }
    public class IfcRelAggregates : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelAggregates
    {
        public IIfcObjectDefinition RelatingObject { get => Get<IIfcObjectDefinition>(4); set => Set(4, value); }
        public IItemSet<IIfcObjectDefinition> RelatedObjects => Items<IIfcObjectDefinition>(5);
        protected override int AttributeCount => 6;
    }
    public abstract class IfcRelAssociates : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelAssociates
    {
        public IItemSet<IIfcDefinitionSelect> RelatedObjects => Items<IIfcDefinitionSelect>(4);
    }
    public abstract class IfcRelAssigns : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelAssigns
    {
        public IItemSet<IIfcObjectDefinition> RelatedObjects => Items<IIfcObjectDefinition>(4);
        public IfcObjectTypeEnum? RelatedObjectsType { get => Get<IfcObjectTypeEnum?>(5); set => Set(5, value); }
    }
    public class IfcRelAssignsToGroup : Xbim.Ifc4.Kernel.IfcRelAssigns, IIfcRelAssignsToGroup
    {
        public IIfcGroup RelatingGroup { get => Get<IIfcGroup>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcRelAssignsToGroupByFactor : Xbim.Ifc4.Kernel.IfcRelAssignsToGroup, IIfcRelAssignsToGroupByFactor
    {
        public IfcRatioMeasure Factor { get => Get<IfcRatioMeasure>(7); set => Set(7, value); }
        protected override int AttributeCount => 8;
    }
    public class IfcRelAssignsToProduct : Xbim.Ifc4.Kernel.IfcRelAssigns, IIfcRelAssignsToProduct
    {
        public IIfcProductSelect RelatingProduct { get => Get<IIfcProductSelect>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcRelDefinesByProperties : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelDefinesByProperties
    {
        public IItemSet<IIfcObjectDefinition> RelatedObjects => Items<IIfcObjectDefinition>(4);
        public IIfcPropertySetDefinitionSelect RelatingPropertyDefinition { get => Get<IIfcPropertySetDefinitionSelect>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
    public abstract class IfcPropertyDefinition : Xbim.Ifc4.Kernel.IfcRoot, IIfcPropertyDefinition
    {
    }
    public abstract class IfcPropertySetDefinition : Xbim.Ifc4.Kernel.IfcPropertyDefinition, IIfcPropertySetDefinition
    {
    }
    public class IfcPropertySet : Xbim.Ifc4.Kernel.IfcPropertySetDefinition, IIfcPropertySet
    {
        public IItemSet<IIfcProperty> HasProperties => Items<IIfcProperty>(4);
        protected override int AttributeCount => 5;
    }
}

namespace Xbim.Ifc4.ProductExtension
{
    public abstract class IfcSystem : Xbim.Ifc4.Kernel.IfcGroup, IIfcSystem
    {
        public IEnumerable<IIfcRelServicesBuildings> ServicesBuildings => Inverse<IIfcRelServicesBuildings>(r => r.RelatingSystem);
    }
    public abstract class IfcElement : Xbim.Ifc4.Kernel.IfcProduct, IIfcElement
    {
        public IfcIdentifier? Tag { get => Get<IfcIdentifier?>(7); set => Set(7, value); }
        public IEnumerable<IIfcRelContainedInSpatialStructure> ContainedInStructure => Inverse<IIfcRelContainedInSpatialStructure>(r => r.RelatedElements);
    }
    public abstract class IfcBuildingElement : Xbim.Ifc4.ProductExtension.IfcElement, IIfcBuildingElement
    {
    }
    public abstract class IfcSpatialElement : Xbim.Ifc4.Kernel.IfcProduct, IIfcSpatialElement
    {
        public IfcLabel? LongName { get => Get<IfcLabel?>(7); set => Set(7, value); }
        public IEnumerable<IIfcRelContainedInSpatialStructure> ContainsElements => Inverse<IIfcRelContainedInSpatialStructure>(r => r.RelatingStructure);
    }
    public abstract class IfcSpatialStructureElement : Xbim.Ifc4.ProductExtension.IfcSpatialElement, IIfcSpatialStructureElement
    {
        public IfcElementCompositionEnum? CompositionType { get => Get<IfcElementCompositionEnum?>(8); set => Set(8, value); }
    }
    public class IfcSite : Xbim.Ifc4.ProductExtension.IfcSpatialStructureElement, IIfcSite
    {
        public IPersistEntity RefLatitude { get => Get<IPersistEntity>(9); set => Set(9, value); }
        public IPersistEntity RefLongitude { get => Get<IPersistEntity>(10); set => Set(10, value); }
        public IfcLengthMeasure? RefElevation { get => Get<IfcLengthMeasure?>(11); set => Set(11, value); }
        public IfcLabel? LandTitleNumber { get => Get<IfcLabel?>(12); set => Set(12, value); }
        public IPersistEntity SiteAddress { get => Get<IPersistEntity>(13); set => Set(13, value); }
        protected override int AttributeCount => 14;
    }
    public class IfcBuilding : Xbim.Ifc4.ProductExtension.IfcSpatialStructureElement, IIfcBuilding
    {
        public IfcLengthMeasure? ElevationOfRefHeight { get => Get<IfcLengthMeasure?>(9); set => Set(9, value); }
        public IfcLengthMeasure? ElevationOfTerrain { get => Get<IfcLengthMeasure?>(10); set => Set(10, value); }
        public IPersistEntity BuildingAddress { get => Get<IPersistEntity>(11); set => Set(11, value); }
        protected override int AttributeCount => 12;
    }
    public class IfcBuildingStorey : Xbim.Ifc4.ProductExtension.IfcSpatialStructureElement, IIfcBuildingStorey
    {
        public IfcLengthMeasure? Elevation { get => Get<IfcLengthMeasure?>(9); set => Set(9, value); }
        protected override int AttributeCount => 10;
    }
    public class IfcRelAssociatesMaterial : Xbim.Ifc4.Kernel.IfcRelAssociates, IIfcRelAssociatesMaterial
    {
        public IIfcMaterialSelect RelatingMaterial { get => Get<IIfcMaterialSelect>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
    public class IfcRelServicesBuildings : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelServicesBuildings
    {
        public IIfcSystem RelatingSystem { get => Get<IIfcSystem>(4); set => Set(4, value); }
        public IItemSet<IIfcSpatialElement> RelatedBuildings => Items<IIfcSpatialElement>(5);
        protected override int AttributeCount => 6;
    }
    public class IfcRelContainedInSpatialStructure : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelContainedInSpatialStructure
    {
        public IItemSet<IIfcProduct> RelatedElements => Items<IIfcProduct>(4);
        public IIfcSpatialElement RelatingStructure { get => Get<IIfcSpatialElement>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
}

namespace Xbim.Ifc4.SharedBldgElements
{
    public class IfcBeam : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcBeam
    {
        public IfcBeamTypeEnum? PredefinedType { get => Get<IfcBeamTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcColumn : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcColumn
    {
        public IfcColumnTypeEnum? PredefinedType { get => Get<IfcColumnTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcMember : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcMember
    {
        public IfcMemberTypeEnum? PredefinedType { get => Get<IfcMemberTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcSlab : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcSlab
    {
        public IfcSlabTypeEnum? PredefinedType { get => Get<IfcSlabTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcWall : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcWall
    {
        public IfcWallTypeEnum? PredefinedType { get => Get<IfcWallTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcPlate : Xbim.Ifc4.ProductExtension.IfcBuildingElement, IIfcPlate
    {
        public IfcPlateTypeEnum? PredefinedType { get => Get<IfcPlateTypeEnum?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
}

namespace Xbim.Ifc4.StructuralAnalysisDomain
{
    public abstract class IfcStructuralItem : Xbim.Ifc4.Kernel.IfcProduct, IIfcStructuralItem
    {
        public IEnumerable<IIfcRelConnectsStructuralActivity> AssignedStructuralActivity => Inverse<IIfcRelConnectsStructuralActivity>(r => r.RelatingElement);
    }
    public abstract class IfcStructuralMember : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralItem, IIfcStructuralMember
    {
        public IEnumerable<IIfcRelConnectsStructuralMember> ConnectedBy => Inverse<IIfcRelConnectsStructuralMember>(r => r.RelatingStructuralMember);
    }
    public class IfcStructuralCurveMember : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralMember, IIfcStructuralCurveMember
    {
        public IfcStructuralCurveMemberTypeEnum PredefinedType { get => Get<IfcStructuralCurveMemberTypeEnum>(7); set => Set(7, value); }
        public IIfcDirection Axis { get => Get<IIfcDirection>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcStructuralSurfaceMember : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralMember, IIfcStructuralSurfaceMember
    {
        public IfcStructuralSurfaceMemberTypeEnum PredefinedType { get => Get<IfcStructuralSurfaceMemberTypeEnum>(7); set => Set(7, value); }
        public IfcPositiveLengthMeasure? Thickness { get => Get<IfcPositiveLengthMeasure?>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public abstract class IfcStructuralConnection : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralItem, IIfcStructuralConnection
    {
        public IIfcBoundaryCondition AppliedCondition { get => Get<IIfcBoundaryCondition>(7); set => Set(7, value); }
        public IEnumerable<IIfcRelConnectsStructuralMember> ConnectsStructuralMembers => Inverse<IIfcRelConnectsStructuralMember>(r => r.RelatedStructuralConnection);
    }
    public class IfcStructuralPointConnection : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralConnection, IIfcStructuralPointConnection
    {
        public IIfcAxis2Placement3D ConditionCoordinateSystem { get => Get<IIfcAxis2Placement3D>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public class IfcStructuralCurveConnection : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralConnection, IIfcStructuralCurveConnection
    {
        public IIfcDirection Axis { get => Get<IIfcDirection>(8); set => Set(8, value); }
        protected override int AttributeCount => 9;
    }
    public abstract class IfcStructuralActivity : Xbim.Ifc4.Kernel.IfcProduct, IIfcStructuralActivity
    {
        public IIfcStructuralLoad AppliedLoad { get => Get<IIfcStructuralLoad>(7); set => Set(7, value); }
        public IfcGlobalOrLocalEnum GlobalOrLocal { get => Get<IfcGlobalOrLocalEnum>(8); set => Set(8, value); }
        public IEnumerable<IIfcRelConnectsStructuralActivity> AssignedToStructuralItem => Inverse<IIfcRelConnectsStructuralActivity>(r => r.RelatedStructuralActivity);
    }
    public abstract class IfcStructuralAction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralActivity, IIfcStructuralAction
    {
        public IfcBoolean? DestabilizingLoad { get => Get<IfcBoolean?>(9); set => Set(9, value); }
    }
    public class IfcStructuralPointAction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralAction, IIfcStructuralPointAction
    {
        protected override int AttributeCount => 10;
    }
    public class IfcStructuralCurveAction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralAction, IIfcStructuralCurveAction
    {
        public IfcProjectedOrTrueLengthEnum? ProjectedOrTrue { get => Get<IfcProjectedOrTrueLengthEnum?>(10); set => Set(10, value); }
        public IfcStructuralCurveActivityTypeEnum PredefinedType { get => Get<IfcStructuralCurveActivityTypeEnum>(11); set => Set(11, value); }
        protected override int AttributeCount => 12;
    }
    public class IfcStructuralLinearAction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralCurveAction, IIfcStructuralLinearAction
    {
        protected override int AttributeCount => 12;
    }
    public abstract class IfcStructuralReaction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralActivity, IIfcStructuralReaction
    {
    }
    public class IfcStructuralPointReaction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralReaction, IIfcStructuralPointReaction
    {
        protected override int AttributeCount => 9;
    }
    public class IfcStructuralAnalysisModel : Xbim.Ifc4.ProductExtension.IfcSystem, IIfcStructuralAnalysisModel
    {
        public IfcAnalysisModelTypeEnum PredefinedType { get => Get<IfcAnalysisModelTypeEnum>(5); set => Set(5, value); }
        public IIfcAxis2Placement3D OrientationOf2DPlane { get => Get<IIfcAxis2Placement3D>(6); set => Set(6, value); }
        public IItemSet<IIfcStructuralLoadGroup> LoadedBy => Items<IIfcStructuralLoadGroup>(7);
        public IItemSet<IIfcStructuralResultGroup> HasResults => Items<IIfcStructuralResultGroup>(8);
        public IIfcObjectPlacement SharedPlacement { get => Get<IIfcObjectPlacement>(9); set => Set(9, value); }
        protected override int AttributeCount => 10;
    }
    public class IfcStructuralLoadGroup : Xbim.Ifc4.Kernel.IfcGroup, IIfcStructuralLoadGroup
    {
        public IfcLoadGroupTypeEnum PredefinedType { get => Get<IfcLoadGroupTypeEnum>(5); set => Set(5, value); }
        public IfcActionTypeEnum ActionType { get => Get<IfcActionTypeEnum>(6); set => Set(6, value); }
        public IfcActionSourceTypeEnum ActionSource { get => Get<IfcActionSourceTypeEnum>(7); set => Set(7, value); }
        public IfcRatioMeasure? Coefficient { get => Get<IfcRatioMeasure?>(8); set => Set(8, value); }
        public IfcLabel? Purpose { get => Get<IfcLabel?>(9); set => Set(9, value); }
        public IEnumerable<IIfcStructuralResultGroup> SourceOfResultGroup => Inverse<IIfcStructuralResultGroup>(r => r.ResultForLoadGroup);
        public IEnumerable<IIfcStructuralAnalysisModel> LoadGroupFor => Inverse<IIfcStructuralAnalysisModel>(r => r.LoadedBy);
        protected override int AttributeCount => 10;
    }
    public class IfcStructuralLoadCase : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralLoadGroup, IIfcStructuralLoadCase
    {
        public IItemSet<IfcRatioMeasure> SelfWeightCoefficients => Items<IfcRatioMeasure>(10);
        protected override int AttributeCount => 11;
    }
    public class IfcStructuralResultGroup : Xbim.Ifc4.Kernel.IfcGroup, IIfcStructuralResultGroup
    {
        public IfcAnalysisTheoryTypeEnum TheoryType { get => Get<IfcAnalysisTheoryTypeEnum>(5); set => Set(5, value); }
        public IIfcStructuralLoadGroup ResultForLoadGroup { get => Get<IIfcStructuralLoadGroup>(6); set => Set(6, value); }
        public bool IsLinear { get => Get<bool>(7); set => Set(7, value); }
        public IEnumerable<IIfcStructuralAnalysisModel> ResultGroupFor => Inverse<IIfcStructuralAnalysisModel>(r => r.HasResults);
        protected override int AttributeCount => 8;
    }
    public class IfcRelConnectsStructuralActivity : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelConnectsStructuralActivity
    {
        public IIfcStructuralActivityAssignmentSelect RelatingElement { get => Get<IIfcStructuralActivityAssignmentSelect>(4); set => Set(4, value); }
        public IIfcStructuralActivity RelatedStructuralActivity { get => Get<IIfcStructuralActivity>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
    public class IfcRelConnectsStructuralMember : Xbim.Ifc4.Kernel.IfcRelationship, IIfcRelConnectsStructuralMember
    {
        public IIfcStructuralMember RelatingStructuralMember { get => Get<IIfcStructuralMember>(4); set => Set(4, value); }
        public IIfcStructuralConnection RelatedStructuralConnection { get => Get<IIfcStructuralConnection>(5); set => Set(5, value); }
        public IIfcBoundaryCondition AppliedCondition { get => Get<IIfcBoundaryCondition>(6); set => Set(6, value); }
        public IPersistEntity AdditionalConditions { get => Get<IPersistEntity>(7); set => Set(7, value); }
        public IfcLengthMeasure? SupportedLength { get => Get<IfcLengthMeasure?>(8); set => Set(8, value); }
        public IIfcAxis2Placement3D ConditionCoordinateSystem { get => Get<IIfcAxis2Placement3D>(9); set => Set(9, value); }
        protected override int AttributeCount => 10;
    }
    public class IfcRelConnectsWithEccentricity : Xbim.Ifc4.StructuralAnalysisDomain.IfcRelConnectsStructuralMember, IIfcRelConnectsWithEccentricity
    {
        public IIfcConnectionGeometry ConnectionConstraint { get => Get<IIfcConnectionGeometry>(10); set => Set(10, value); }
        protected override int AttributeCount => 11;
    }
}

namespace Xbim.Ifc4.PropertyResource
{
    /// <summary>
    /// In this stub IfcPropertyAbstraction derives from the IFC2x3 IfcProperty class, so IFC4
    /// properties, material properties and profile properties here are also IFC2x3 IfcProperty
    /// instances. In Xbim the IFC4 IfcPropertyAbstraction derives from PersistEntity.
    /// </summary>
    public abstract class IfcPropertyAbstraction : Xbim.Ifc2x3.PropertyResource.IfcProperty, IIfcPropertyAbstraction
    {
    }
    public abstract class IfcProperty : Xbim.Ifc4.PropertyResource.IfcPropertyAbstraction, IIfcProperty
    {
        public IfcIdentifier Name { get => Get<IfcIdentifier>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
    }
    public abstract class IfcSimpleProperty : Xbim.Ifc4.PropertyResource.IfcProperty, IIfcSimpleProperty
    {
    }
    public class IfcPropertySingleValue : Xbim.Ifc4.PropertyResource.IfcSimpleProperty, IIfcPropertySingleValue
    {
        public IIfcValue NominalValue { get => Get<IIfcValue>(2); set => Set(2, value); }
        public IIfcUnit Unit { get => Get<IIfcUnit>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public abstract class IfcExtendedProperties : Xbim.Ifc4.PropertyResource.IfcPropertyAbstraction, IIfcExtendedProperties
    {
        public IfcIdentifier? Name { get => Get<IfcIdentifier?>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
        public IItemSet<IIfcProperty> Properties => Items<IIfcProperty>(2);
    }
}

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialProperties : Xbim.Ifc4.PropertyResource.IfcExtendedProperties, IIfcMaterialProperties
    {
        public IIfcMaterialDefinition Material { get => Get<IIfcMaterialDefinition>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public abstract class IfcMaterialDefinition : PersistEntity, IIfcMaterialDefinition
    {
        public IEnumerable<IIfcMaterialProperties> HasProperties => Inverse<IIfcMaterialProperties>(r => r.Material);
    }
    public class IfcMaterial : Xbim.Ifc4.MaterialResource.IfcMaterialDefinition, IIfcMaterial
    {
        public IfcLabel Name { get => Get<IfcLabel>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
        public IfcLabel? Category { get => Get<IfcLabel?>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public class IfcMaterialLayer : Xbim.Ifc4.MaterialResource.IfcMaterialDefinition, IIfcMaterialLayer
    {
        public IIfcMaterial Material { get => Get<IIfcMaterial>(0); set => Set(0, value); }
        public IfcNonNegativeLengthMeasure LayerThickness { get => Get<IfcNonNegativeLengthMeasure>(1); set => Set(1, value); }
        public bool? IsVentilated { get => Get<bool?>(2); set => Set(2, value); }
        public IfcLabel? Name { get => Get<IfcLabel?>(3); set => Set(3, value); }
        public IfcText? Description { get => Get<IfcText?>(4); set => Set(4, value); }
        public IfcLabel? Category { get => Get<IfcLabel?>(5); set => Set(5, value); }
        public IfcInteger? Priority { get => Get<IfcInteger?>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcMaterialLayerSet : Xbim.Ifc4.MaterialResource.IfcMaterialDefinition, IIfcMaterialLayerSet
    {
        public IItemSet<IIfcMaterialLayer> MaterialLayers => Items<IIfcMaterialLayer>(0);
        public IfcLabel? LayerSetName { get => Get<IfcLabel?>(1); set => Set(1, value); }
        public IfcText? Description { get => Get<IfcText?>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public class IfcMaterialLayerSetUsage : PersistEntity, IIfcMaterialLayerSetUsage
    {
        public IIfcMaterialLayerSet ForLayerSet { get => Get<IIfcMaterialLayerSet>(0); set => Set(0, value); }
        public IfcLayerSetDirectionEnum LayerSetDirection { get => Get<IfcLayerSetDirectionEnum>(1); set => Set(1, value); }
        public IfcDirectionSenseEnum DirectionSense { get => Get<IfcDirectionSenseEnum>(2); set => Set(2, value); }
        public IfcLengthMeasure OffsetFromReferenceLine { get => Get<IfcLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure? ReferenceExtent { get => Get<IfcPositiveLengthMeasure?>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public class IfcMaterialProfile : Xbim.Ifc4.MaterialResource.IfcMaterialDefinition, IIfcMaterialProfile
    {
        public IfcLabel? Name { get => Get<IfcLabel?>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
        public IIfcMaterial Material { get => Get<IIfcMaterial>(2); set => Set(2, value); }
        public IIfcProfileDef Profile { get => Get<IIfcProfileDef>(3); set => Set(3, value); }
        public IfcInteger? Priority { get => Get<IfcInteger?>(4); set => Set(4, value); }
        public IfcLabel? Category { get => Get<IfcLabel?>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
    public class IfcMaterialProfileSet : Xbim.Ifc4.MaterialResource.IfcMaterialDefinition, IIfcMaterialProfileSet
    {
        public IfcLabel? Name { get => Get<IfcLabel?>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
        public IItemSet<IIfcMaterialProfile> MaterialProfiles => Items<IIfcMaterialProfile>(2);
        public IPersistEntity CompositeProfile { get => Get<IPersistEntity>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcMaterialProfileSetUsage : PersistEntity, IIfcMaterialProfileSetUsage
    {
        public IIfcMaterialProfileSet ForProfileSet { get => Get<IIfcMaterialProfileSet>(0); set => Set(0, value); }
        public IfcCardinalPointReference? CardinalPoint { get => Get<IfcCardinalPointReference?>(1); set => Set(1, value); }
        public IfcPositiveLengthMeasure? ReferenceExtent { get => Get<IfcPositiveLengthMeasure?>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
}

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcProfileProperties : Xbim.Ifc4.PropertyResource.IfcExtendedProperties, IIfcProfileProperties
    {
        public IIfcProfileDef ProfileDefinition { get => Get<IIfcProfileDef>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    /// <summary>
    /// In this stub the IFC4 IfcProfileDef derives from the IFC2x3 IfcProfileDef class, so every
    /// IFC4 profile here also passes type tests for the IFC2x3 one. In Xbim the IFC4 IfcProfileDef
    /// derives from PersistEntity.
    /// </summary>
    public abstract class IfcProfileDef : Xbim.Ifc2x3.ProfileResource.IfcProfileDef, IIfcProfileDef
    {
    }
    public abstract class IfcParameterizedProfileDef : Xbim.Ifc4.ProfileResource.IfcProfileDef, IIfcParameterizedProfileDef
    {
        public IIfcAxis2Placement2D Position { get => Get<IIfcAxis2Placement2D>(2); set => Set(2, value); }
    }
    public class IfcRectangleProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcRectangleProfileDef
    {
        public IfcPositiveLengthMeasure XDim { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure YDim { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public class IfcRectangleHollowProfileDef : Xbim.Ifc4.ProfileResource.IfcRectangleProfileDef, IIfcRectangleHollowProfileDef
    {
        public IfcPositiveLengthMeasure WallThickness { get => Get<IfcPositiveLengthMeasure>(5); set => Set(5, value); }
        public IfcNonNegativeLengthMeasure? InnerFilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(6); set => Set(6, value); }
        public IfcNonNegativeLengthMeasure? OuterFilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(7); set => Set(7, value); }
        protected override int AttributeCount => 8;
    }
    public class IfcCircleProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcCircleProfileDef
    {
        public IfcPositiveLengthMeasure Radius { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcCircleHollowProfileDef : Xbim.Ifc4.ProfileResource.IfcCircleProfileDef, IIfcCircleHollowProfileDef
    {
        public IfcPositiveLengthMeasure WallThickness { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public class IfcIShapeProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcIShapeProfileDef
    {
        public IfcPositiveLengthMeasure OverallWidth { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure OverallDepth { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        public IfcPositiveLengthMeasure WebThickness { get => Get<IfcPositiveLengthMeasure>(5); set => Set(5, value); }
        public IfcPositiveLengthMeasure FlangeThickness { get => Get<IfcPositiveLengthMeasure>(6); set => Set(6, value); }
        public IfcNonNegativeLengthMeasure? FilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(7); set => Set(7, value); }
        public IfcNonNegativeLengthMeasure? FlangeEdgeRadius { get => Get<IfcNonNegativeLengthMeasure?>(8); set => Set(8, value); }
        public IfcPlaneAngleMeasure? FlangeSlope { get => Get<IfcPlaneAngleMeasure?>(9); set => Set(9, value); }
        protected override int AttributeCount => 10;
    }
    public class IfcAsymmetricIShapeProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcAsymmetricIShapeProfileDef
    {
        public IfcPositiveLengthMeasure BottomFlangeWidth { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure OverallDepth { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        public IfcPositiveLengthMeasure WebThickness { get => Get<IfcPositiveLengthMeasure>(5); set => Set(5, value); }
        public IfcPositiveLengthMeasure BottomFlangeThickness { get => Get<IfcPositiveLengthMeasure>(6); set => Set(6, value); }
        public IfcNonNegativeLengthMeasure? BottomFlangeFilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(7); set => Set(7, value); }
        public IfcPositiveLengthMeasure TopFlangeWidth { get => Get<IfcPositiveLengthMeasure>(8); set => Set(8, value); }
        public IfcPositiveLengthMeasure? TopFlangeThickness { get => Get<IfcPositiveLengthMeasure?>(9); set => Set(9, value); }
        public IfcNonNegativeLengthMeasure? TopFlangeFilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(10); set => Set(10, value); }
        public IfcNonNegativeLengthMeasure? BottomFlangeEdgeRadius { get => Get<IfcNonNegativeLengthMeasure?>(11); set => Set(11, value); }
        public IfcPlaneAngleMeasure? BottomFlangeSlope { get => Get<IfcPlaneAngleMeasure?>(12); set => Set(12, value); }
        public IfcNonNegativeLengthMeasure? TopFlangeEdgeRadius { get => Get<IfcNonNegativeLengthMeasure?>(13); set => Set(13, value); }
        public IfcPlaneAngleMeasure? TopFlangeSlope { get => Get<IfcPlaneAngleMeasure?>(14); set => Set(14, value); }
        protected override int AttributeCount => 15;
    }
    public class IfcTShapeProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcTShapeProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure FlangeWidth { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        public IfcPositiveLengthMeasure WebThickness { get => Get<IfcPositiveLengthMeasure>(5); set => Set(5, value); }
        public IfcPositiveLengthMeasure FlangeThickness { get => Get<IfcPositiveLengthMeasure>(6); set => Set(6, value); }
        public IfcNonNegativeLengthMeasure? FilletRadius { get => Get<IfcNonNegativeLengthMeasure?>(7); set => Set(7, value); }
        public IfcNonNegativeLengthMeasure? FlangeEdgeRadius { get => Get<IfcNonNegativeLengthMeasure?>(8); set => Set(8, value); }
        public IfcNonNegativeLengthMeasure? WebEdgeRadius { get => Get<IfcNonNegativeLengthMeasure?>(9); set => Set(9, value); }
        public IfcPlaneAngleMeasure? WebSlope { get => Get<IfcPlaneAngleMeasure?>(10); set => Set(10, value); }
        public IfcPlaneAngleMeasure? FlangeSlope { get => Get<IfcPlaneAngleMeasure?>(11); set => Set(11, value); }
        protected override int AttributeCount => 12;
    }
    public class IfcTrapeziumProfileDef : Xbim.Ifc4.ProfileResource.IfcParameterizedProfileDef, IIfcTrapeziumProfileDef
    {
        public IfcPositiveLengthMeasure BottomXDim { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        public IfcPositiveLengthMeasure TopXDim { get => Get<IfcPositiveLengthMeasure>(4); set => Set(4, value); }
        public IfcPositiveLengthMeasure YDim { get => Get<IfcPositiveLengthMeasure>(5); set => Set(5, value); }
        public IfcLengthMeasure TopXOffset { get => Get<IfcLengthMeasure>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcArbitraryClosedProfileDef : Xbim.Ifc4.ProfileResource.IfcProfileDef, IIfcArbitraryClosedProfileDef
    {
        public IIfcCurve OuterCurve { get => Get<IIfcCurve>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
}

namespace Xbim.Ifc4.GeometricConstraintResource
{
    public abstract class IfcConnectionGeometry : PersistEntity, IIfcConnectionGeometry
    {
    }
    public class IfcConnectionPointGeometry : Xbim.Ifc4.GeometricConstraintResource.IfcConnectionGeometry, IIfcConnectionPointGeometry
    {
        public IIfcPointOrVertexPoint PointOnRelatingElement { get => Get<IIfcPointOrVertexPoint>(0); set => Set(0, value); }
        public IIfcPointOrVertexPoint PointOnRelatedElement { get => Get<IIfcPointOrVertexPoint>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcConnectionPointEccentricity : Xbim.Ifc4.GeometricConstraintResource.IfcConnectionPointGeometry, IIfcConnectionPointEccentricity
    {
        public IfcLengthMeasure? EccentricityInX { get => Get<IfcLengthMeasure?>(2); set => Set(2, value); }
        public IfcLengthMeasure? EccentricityInY { get => Get<IfcLengthMeasure?>(3); set => Set(3, value); }
        public IfcLengthMeasure? EccentricityInZ { get => Get<IfcLengthMeasure?>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public abstract class IfcObjectPlacement : PersistEntity, IIfcObjectPlacement
    {
    }
    public class IfcLocalPlacement : Xbim.Ifc4.GeometricConstraintResource.IfcObjectPlacement, IIfcLocalPlacement
    {
        public IIfcObjectPlacement PlacementRelTo { get => Get<IIfcObjectPlacement>(0); set => Set(0, value); }
        public IIfcAxis2Placement RelativePlacement { get => Get<IIfcAxis2Placement>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
}

namespace Xbim.Ifc4.GeometryResource
{
    public abstract class IfcRepresentationItem : PersistEntity, IIfcRepresentationItem
    {
    }
    public abstract class IfcGeometricRepresentationItem : Xbim.Ifc4.GeometryResource.IfcRepresentationItem, IIfcGeometricRepresentationItem
    {
    }
    public abstract class IfcPoint : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcPoint
    {
    }
    public class IfcCartesianPoint : Xbim.Ifc4.GeometryResource.IfcPoint, IIfcCartesianPoint
    {
        public IItemSet<IfcLengthMeasure> Coordinates => Items<IfcLengthMeasure>(0);
        public double X => Coordinates.Count > 0 ? (double)Coordinates[0] : double.NaN;
        public double Y => Coordinates.Count > 1 ? (double)Coordinates[1] : double.NaN;
        public double Z => Coordinates.Count > 2 ? (double)Coordinates[2] : double.NaN;
        public void SetXY(double x, double y) { Coordinates.Clear(); Coordinates.Add(x); Coordinates.Add(y); }
        public void SetXYZ(double x, double y, double z) { SetXY(x, y); Coordinates.Add(z); }
        protected override int AttributeCount => 1;
    }
    public class IfcDirection : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcDirection
    {
        public IItemSet<IfcReal> DirectionRatios => Items<IfcReal>(0);
        public double X => DirectionRatios.Count > 0 ? (double)DirectionRatios[0] : double.NaN;
        public double Y => DirectionRatios.Count > 1 ? (double)DirectionRatios[1] : double.NaN;
        public double Z => DirectionRatios.Count > 2 ? (double)DirectionRatios[2] : double.NaN;
        public void SetXY(double x, double y) { DirectionRatios.Clear(); DirectionRatios.Add(x); DirectionRatios.Add(y); }
        public void SetXYZ(double x, double y, double z) { SetXY(x, y); DirectionRatios.Add(z); }
        protected override int AttributeCount => 1;
    }
    public class IfcVector : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcVector
    {
        public IIfcDirection Orientation { get => Get<IIfcDirection>(0); set => Set(0, value); }
        public IfcLengthMeasure Magnitude { get => Get<IfcLengthMeasure>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public abstract class IfcPlacement : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcPlacement
    {
        public IIfcCartesianPoint Location { get => Get<IIfcCartesianPoint>(0); set => Set(0, value); }
    }
    public class IfcAxis2Placement3D : Xbim.Ifc4.GeometryResource.IfcPlacement, IIfcAxis2Placement3D
    {
        public IIfcDirection Axis { get => Get<IIfcDirection>(1); set => Set(1, value); }
        public IIfcDirection RefDirection { get => Get<IIfcDirection>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public class IfcAxis2Placement2D : Xbim.Ifc4.GeometryResource.IfcPlacement, IIfcAxis2Placement2D
    {
        public IIfcDirection RefDirection { get => Get<IIfcDirection>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public abstract class IfcCurve : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcCurve
    {
    }
    public class IfcLine : Xbim.Ifc4.GeometryResource.IfcCurve, IIfcLine
    {
        public IIfcCartesianPoint Pnt { get => Get<IIfcCartesianPoint>(0); set => Set(0, value); }
        public IIfcVector Dir { get => Get<IIfcVector>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcPolyline : Xbim.Ifc4.GeometryResource.IfcCurve, IIfcPolyline
    {
        public IItemSet<IIfcCartesianPoint> Points => Items<IIfcCartesianPoint>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcTrimmedCurve : Xbim.Ifc4.GeometryResource.IfcCurve, IIfcTrimmedCurve
    {
        public IIfcCurve BasisCurve { get => Get<IIfcCurve>(0); set => Set(0, value); }
        public IItemSet<IIfcTrimmingSelect> Trim1 => Items<IIfcTrimmingSelect>(1);
        public IItemSet<IIfcTrimmingSelect> Trim2 => Items<IIfcTrimmingSelect>(2);
        public bool SenseAgreement { get => Get<bool>(3); set => Set(3, value); }
        public IfcTrimmingPreference MasterRepresentation { get => Get<IfcTrimmingPreference>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public class IfcIndexedPolyCurve : Xbim.Ifc4.GeometryResource.IfcCurve, IIfcIndexedPolyCurve
    {
        public IIfcCartesianPointList Points { get => Get<IIfcCartesianPointList>(0); set => Set(0, value); }
        public IItemSet<IIfcSegmentIndexSelect> Segments => Items<IIfcSegmentIndexSelect>(1);
        public bool? SelfIntersect { get => Get<bool?>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public abstract class IfcSurface : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcSurface
    {
    }
    public abstract class IfcElementarySurface : Xbim.Ifc4.GeometryResource.IfcSurface, IIfcElementarySurface
    {
        public IIfcAxis2Placement3D Position { get => Get<IIfcAxis2Placement3D>(0); set => Set(0, value); }
    }
    public class IfcPlane : Xbim.Ifc4.GeometryResource.IfcElementarySurface, IIfcPlane
    {
        protected override int AttributeCount => 1;
    }
    public abstract class IfcCartesianTransformationOperator : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcCartesianTransformationOperator
    {
        public IIfcDirection Axis1 { get => Get<IIfcDirection>(0); set => Set(0, value); }
        public IIfcDirection Axis2 { get => Get<IIfcDirection>(1); set => Set(1, value); }
        public IIfcCartesianPoint LocalOrigin { get => Get<IIfcCartesianPoint>(2); set => Set(2, value); }
        public IfcReal? Scale { get => Get<IfcReal?>(3); set => Set(3, value); }
        public IfcReal Scl => Scale ?? 1.0;
    }
    public class IfcCartesianTransformationOperator3D : Xbim.Ifc4.GeometryResource.IfcCartesianTransformationOperator, IIfcCartesianTransformationOperator3D
    {
        public IIfcDirection Axis3 { get => Get<IIfcDirection>(4); set => Set(4, value); }
        protected override int AttributeCount => 5;
    }
    public class IfcCartesianTransformationOperator3DnonUniform : Xbim.Ifc4.GeometryResource.IfcCartesianTransformationOperator3D, IIfcCartesianTransformationOperator3DnonUniform
    {
        public IfcReal? Scale2 { get => Get<IfcReal?>(5); set => Set(5, value); }
        public IfcReal? Scale3 { get => Get<IfcReal?>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcMappedItem : Xbim.Ifc4.GeometryResource.IfcRepresentationItem, IIfcMappedItem
    {
        public IIfcRepresentationMap MappingSource { get => Get<IIfcRepresentationMap>(0); set => Set(0, value); }
        public IIfcCartesianTransformationOperator MappingTarget { get => Get<IIfcCartesianTransformationOperator>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcRepresentationMap : PersistEntity, IIfcRepresentationMap
    {
        public IIfcAxis2Placement MappingOrigin { get => Get<IIfcAxis2Placement>(0); set => Set(0, value); }
        public IIfcRepresentation MappedRepresentation { get => Get<IIfcRepresentation>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
}

namespace Xbim.Ifc4.GeometricModelResource
{
    public abstract class IfcCartesianPointList : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcCartesianPointList
    {
    }
    public class IfcCartesianPointList2D : Xbim.Ifc4.GeometricModelResource.IfcCartesianPointList, IIfcCartesianPointList2D
    {
        public IItemSet<IItemSet<IfcLengthMeasure>> CoordList => Items<IItemSet<IfcLengthMeasure>>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcCartesianPointList3D : Xbim.Ifc4.GeometricModelResource.IfcCartesianPointList, IIfcCartesianPointList3D
    {
        public IItemSet<IItemSet<IfcLengthMeasure>> CoordList => Items<IItemSet<IfcLengthMeasure>>(0);
        protected override int AttributeCount => 1;
    }
    public abstract class IfcSolidModel : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcSolidModel
    {
    }
    public abstract class IfcSweptAreaSolid : Xbim.Ifc4.GeometricModelResource.IfcSolidModel, IIfcSweptAreaSolid
    {
        public IIfcProfileDef SweptArea { get => Get<IIfcProfileDef>(0); set => Set(0, value); }
        public IIfcAxis2Placement3D Position { get => Get<IIfcAxis2Placement3D>(1); set => Set(1, value); }
    }
    public class IfcExtrudedAreaSolid : Xbim.Ifc4.GeometricModelResource.IfcSweptAreaSolid, IIfcExtrudedAreaSolid
    {
        public IIfcDirection ExtrudedDirection { get => Get<IIfcDirection>(2); set => Set(2, value); }
        public IfcPositiveLengthMeasure Depth { get => Get<IfcPositiveLengthMeasure>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public abstract class IfcManifoldSolidBrep : Xbim.Ifc4.GeometricModelResource.IfcSolidModel, IIfcManifoldSolidBrep
    {
        public IIfcClosedShell Outer { get => Get<IIfcClosedShell>(0); set => Set(0, value); }
    }
    public class IfcFacetedBrep : Xbim.Ifc4.GeometricModelResource.IfcManifoldSolidBrep, IIfcFacetedBrep
    {
        protected override int AttributeCount => 1;
    }
    public class IfcBooleanResult : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcBooleanResult
    {
        public IfcBooleanOperator Operator { get => Get<IfcBooleanOperator>(0); set => Set(0, value); }
        public IIfcBooleanOperand FirstOperand { get => Get<IIfcBooleanOperand>(1); set => Set(1, value); }
        public IIfcBooleanOperand SecondOperand { get => Get<IIfcBooleanOperand>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public abstract class IfcTessellatedItem : Xbim.Ifc4.GeometryResource.IfcGeometricRepresentationItem, IIfcTessellatedItem
    {
    }
    public abstract class IfcTessellatedFaceSet : Xbim.Ifc4.GeometricModelResource.IfcTessellatedItem, IIfcTessellatedFaceSet
    {
        public IIfcCartesianPointList3D Coordinates { get => Get<IIfcCartesianPointList3D>(0); set => Set(0, value); }
    }
    public class IfcTriangulatedFaceSet : Xbim.Ifc4.GeometricModelResource.IfcTessellatedFaceSet, IIfcTriangulatedFaceSet
    {
        public IItemSet<IItemSet<IfcParameterValue>> Normals => Items<IItemSet<IfcParameterValue>>(1);
        public bool? Closed { get => Get<bool?>(2); set => Set(2, value); }
        public IItemSet<IItemSet<IfcPositiveInteger>> CoordIndex => Items<IItemSet<IfcPositiveInteger>>(3);
        public IItemSet<IfcPositiveInteger> PnIndex => Items<IfcPositiveInteger>(4);
        protected override int AttributeCount => 5;
    }
}

namespace Xbim.Ifc4.TopologyResource
{
    public abstract class IfcTopologicalRepresentationItem : Xbim.Ifc4.GeometryResource.IfcRepresentationItem, IIfcTopologicalRepresentationItem
    {
    }
    public class IfcConnectedFaceSet : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcConnectedFaceSet
    {
        public IItemSet<IIfcFace> CfsFaces => Items<IIfcFace>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcClosedShell : Xbim.Ifc4.TopologyResource.IfcConnectedFaceSet, IIfcClosedShell
    {
        protected override int AttributeCount => 1;
    }
    public class IfcFace : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcFace
    {
        public IItemSet<IIfcFaceBound> Bounds => Items<IIfcFaceBound>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcFaceSurface : Xbim.Ifc4.TopologyResource.IfcFace, IIfcFaceSurface
    {
        public IIfcSurface FaceSurface { get => Get<IIfcSurface>(1); set => Set(1, value); }
        public bool SameSense { get => Get<bool>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public class IfcFaceBound : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcFaceBound
    {
        public IIfcLoop Bound { get => Get<IIfcLoop>(0); set => Set(0, value); }
        public bool Orientation { get => Get<bool>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcFaceOuterBound : Xbim.Ifc4.TopologyResource.IfcFaceBound, IIfcFaceOuterBound
    {
        protected override int AttributeCount => 2;
    }
    public abstract class IfcLoop : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcLoop
    {
    }
    public class IfcPolyLoop : Xbim.Ifc4.TopologyResource.IfcLoop, IIfcPolyLoop
    {
        public IItemSet<IIfcCartesianPoint> Polygon => Items<IIfcCartesianPoint>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcEdgeLoop : Xbim.Ifc4.TopologyResource.IfcLoop, IIfcEdgeLoop
    {
        public IItemSet<IIfcOrientedEdge> EdgeList => Items<IIfcOrientedEdge>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcEdge : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcEdge
    {
        public IIfcVertex EdgeStart { get => Get<IIfcVertex>(0); set => Set(0, value); }
        public IIfcVertex EdgeEnd { get => Get<IIfcVertex>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcOrientedEdge : Xbim.Ifc4.TopologyResource.IfcEdge, IIfcOrientedEdge
    {
        public IIfcEdge EdgeElement { get => Get<IIfcEdge>(2); set => Set(2, value); }
        public bool Orientation { get => Get<bool>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcPath : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcPath
    {
        public IItemSet<IIfcOrientedEdge> EdgeList => Items<IIfcOrientedEdge>(0);
        protected override int AttributeCount => 1;
    }
    public class IfcVertex : Xbim.Ifc4.TopologyResource.IfcTopologicalRepresentationItem, IIfcVertex
    {
        protected override int AttributeCount => 0;
    }
    public class IfcVertexPoint : Xbim.Ifc4.TopologyResource.IfcVertex, IIfcVertexPoint
    {
        public IIfcPoint VertexGeometry { get => Get<IIfcPoint>(0); set => Set(0, value); }
        protected override int AttributeCount => 1;
    }
}

namespace Xbim.Ifc4.RepresentationResource
{
    public abstract class IfcRepresentationContext : PersistEntity, IIfcRepresentationContext
    {
        public IfcLabel? ContextIdentifier { get => Get<IfcLabel?>(0); set => Set(0, value); }
        public IfcLabel? ContextType { get => Get<IfcLabel?>(1); set => Set(1, value); }
    }
    public class IfcGeometricRepresentationContext : Xbim.Ifc4.RepresentationResource.IfcRepresentationContext, IIfcGeometricRepresentationContext
    {
        public IfcDimensionCount CoordinateSpaceDimension { get => Get<IfcDimensionCount>(2); set => Set(2, value); }
        public IfcReal? Precision { get => Get<IfcReal?>(3); set => Set(3, value); }
        public IIfcAxis2Placement WorldCoordinateSystem { get => Get<IIfcAxis2Placement>(4); set => Set(4, value); }
        public IIfcDirection TrueNorth { get => Get<IIfcDirection>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }
    public class IfcGeometricRepresentationSubContext : Xbim.Ifc4.RepresentationResource.IfcGeometricRepresentationContext, IIfcGeometricRepresentationSubContext
    {
        public IIfcGeometricRepresentationContext ParentContext { get => Get<IIfcGeometricRepresentationContext>(6); set => Set(6, value); }
        public IfcPositiveRatioMeasure? TargetScale { get => Get<IfcPositiveRatioMeasure?>(7); set => Set(7, value); }
        public IfcGeometricProjectionEnum TargetView { get => Get<IfcGeometricProjectionEnum>(8); set => Set(8, value); }
        public IfcLabel? UserDefinedTargetView { get => Get<IfcLabel?>(9); set => Set(9, value); }
        protected override int AttributeCount => 10;
    }
    public abstract class IfcRepresentation : PersistEntity, IIfcRepresentation
    {
        public IIfcRepresentationContext ContextOfItems { get => Get<IIfcRepresentationContext>(0); set => Set(0, value); }
        public IfcLabel? RepresentationIdentifier { get => Get<IfcLabel?>(1); set => Set(1, value); }
        public IfcLabel? RepresentationType { get => Get<IfcLabel?>(2); set => Set(2, value); }
        public IItemSet<IIfcRepresentationItem> Items => Items<IIfcRepresentationItem>(3);
    }
    public abstract class IfcShapeModel : Xbim.Ifc4.RepresentationResource.IfcRepresentation, IIfcShapeModel
    {
    }
    public class IfcShapeRepresentation : Xbim.Ifc4.RepresentationResource.IfcShapeModel, IIfcShapeRepresentation
    {
        protected override int AttributeCount => 4;
    }
    public class IfcTopologyRepresentation : Xbim.Ifc4.RepresentationResource.IfcShapeModel, IIfcTopologyRepresentation
    {
        protected override int AttributeCount => 4;
    }
    public abstract class IfcProductRepresentation : PersistEntity, IIfcProductRepresentation
    {
        public IfcLabel? Name { get => Get<IfcLabel?>(0); set => Set(0, value); }
        public IfcText? Description { get => Get<IfcText?>(1); set => Set(1, value); }
        public IItemSet<IIfcRepresentation> Representations => Items<IIfcRepresentation>(2);
    }
    public class IfcProductDefinitionShape : Xbim.Ifc4.RepresentationResource.IfcProductRepresentation, IIfcProductDefinitionShape
    {
        protected override int AttributeCount => 3;
    }
}

namespace Xbim.Ifc4.StructuralLoadResource
{
    public abstract class IfcStructuralLoadOrResult : PersistEntity, IIfcStructuralLoadOrResult
    {
    }
    public abstract class IfcStructuralLoad : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoadOrResult, IIfcStructuralLoad
    {
        public IfcLabel? Name { get => Get<IfcLabel?>(0); set => Set(0, value); }
    }
    public abstract class IfcStructuralLoadStatic : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoad, IIfcStructuralLoadStatic
    {
    }
    public class IfcStructuralLoadSingleForce : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoadStatic, IIfcStructuralLoadSingleForce
    {
        public IfcForceMeasure? ForceX { get => Get<IfcForceMeasure?>(1); set => Set(1, value); }
        public IfcForceMeasure? ForceY { get => Get<IfcForceMeasure?>(2); set => Set(2, value); }
        public IfcForceMeasure? ForceZ { get => Get<IfcForceMeasure?>(3); set => Set(3, value); }
        public IfcTorqueMeasure? MomentX { get => Get<IfcTorqueMeasure?>(4); set => Set(4, value); }
        public IfcTorqueMeasure? MomentY { get => Get<IfcTorqueMeasure?>(5); set => Set(5, value); }
        public IfcTorqueMeasure? MomentZ { get => Get<IfcTorqueMeasure?>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcStructuralLoadSingleDisplacement : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoadStatic, IIfcStructuralLoadSingleDisplacement
    {
        public IfcLengthMeasure? DisplacementX { get => Get<IfcLengthMeasure?>(1); set => Set(1, value); }
        public IfcLengthMeasure? DisplacementY { get => Get<IfcLengthMeasure?>(2); set => Set(2, value); }
        public IfcLengthMeasure? DisplacementZ { get => Get<IfcLengthMeasure?>(3); set => Set(3, value); }
        public IfcPlaneAngleMeasure? RotationalDisplacementRX { get => Get<IfcPlaneAngleMeasure?>(4); set => Set(4, value); }
        public IfcPlaneAngleMeasure? RotationalDisplacementRY { get => Get<IfcPlaneAngleMeasure?>(5); set => Set(5, value); }
        public IfcPlaneAngleMeasure? RotationalDisplacementRZ { get => Get<IfcPlaneAngleMeasure?>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcStructuralLoadLinearForce : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoadStatic, IIfcStructuralLoadLinearForce
    {
        public IfcLinearForceMeasure? LinearForceX { get => Get<IfcLinearForceMeasure?>(1); set => Set(1, value); }
        public IfcLinearForceMeasure? LinearForceY { get => Get<IfcLinearForceMeasure?>(2); set => Set(2, value); }
        public IfcLinearForceMeasure? LinearForceZ { get => Get<IfcLinearForceMeasure?>(3); set => Set(3, value); }
        public IfcLinearMomentMeasure? LinearMomentX { get => Get<IfcLinearMomentMeasure?>(4); set => Set(4, value); }
        public IfcLinearMomentMeasure? LinearMomentY { get => Get<IfcLinearMomentMeasure?>(5); set => Set(5, value); }
        public IfcLinearMomentMeasure? LinearMomentZ { get => Get<IfcLinearMomentMeasure?>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcStructuralLoadTemperature : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoadStatic, IIfcStructuralLoadTemperature
    {
        public IfcThermodynamicTemperatureMeasure? DeltaTConstant { get => Get<IfcThermodynamicTemperatureMeasure?>(1); set => Set(1, value); }
        public IfcThermodynamicTemperatureMeasure? DeltaTY { get => Get<IfcThermodynamicTemperatureMeasure?>(2); set => Set(2, value); }
        public IfcThermodynamicTemperatureMeasure? DeltaTZ { get => Get<IfcThermodynamicTemperatureMeasure?>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcStructuralLoadConfiguration : Xbim.Ifc4.StructuralLoadResource.IfcStructuralLoad, IIfcStructuralLoadConfiguration
    {
        public IItemSet<IIfcStructuralLoadOrResult> Values => Items<IIfcStructuralLoadOrResult>(1);
        public IItemSet<IItemSet<IfcLengthMeasure>> Locations => Items<IItemSet<IfcLengthMeasure>>(2);
        protected override int AttributeCount => 3;
    }
    public abstract class IfcBoundaryCondition : PersistEntity, IIfcBoundaryCondition
    {
        public IfcLabel? Name { get => Get<IfcLabel?>(0); set => Set(0, value); }
    }
    public class IfcBoundaryNodeCondition : Xbim.Ifc4.StructuralLoadResource.IfcBoundaryCondition, IIfcBoundaryNodeCondition
    {
        public IfcTranslationalStiffnessSelect TranslationalStiffnessX { get => Get<IfcTranslationalStiffnessSelect>(1); set => Set(1, value); }
        public IfcTranslationalStiffnessSelect TranslationalStiffnessY { get => Get<IfcTranslationalStiffnessSelect>(2); set => Set(2, value); }
        public IfcTranslationalStiffnessSelect TranslationalStiffnessZ { get => Get<IfcTranslationalStiffnessSelect>(3); set => Set(3, value); }
        public IfcRotationalStiffnessSelect RotationalStiffnessX { get => Get<IfcRotationalStiffnessSelect>(4); set => Set(4, value); }
        public IfcRotationalStiffnessSelect RotationalStiffnessY { get => Get<IfcRotationalStiffnessSelect>(5); set => Set(5, value); }
        public IfcRotationalStiffnessSelect RotationalStiffnessZ { get => Get<IfcRotationalStiffnessSelect>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcBoundaryEdgeCondition : Xbim.Ifc4.StructuralLoadResource.IfcBoundaryCondition, IIfcBoundaryEdgeCondition
    {
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthX { get => Get<IfcModulusOfTranslationalSubgradeReactionSelect>(1); set => Set(1, value); }
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthY { get => Get<IfcModulusOfTranslationalSubgradeReactionSelect>(2); set => Set(2, value); }
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthZ { get => Get<IfcModulusOfTranslationalSubgradeReactionSelect>(3); set => Set(3, value); }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthX { get => Get<IfcModulusOfRotationalSubgradeReactionSelect>(4); set => Set(4, value); }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthY { get => Get<IfcModulusOfRotationalSubgradeReactionSelect>(5); set => Set(5, value); }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthZ { get => Get<IfcModulusOfRotationalSubgradeReactionSelect>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
}

namespace Xbim.Ifc4.MeasureResource
{
    public abstract class IfcNamedUnit : PersistEntity, IIfcNamedUnit
    {
        public IIfcDimensionalExponents Dimensions { get => Get<IIfcDimensionalExponents>(0); set => Set(0, value); }
        public IfcUnitEnum UnitType { get => Get<IfcUnitEnum>(1); set => Set(1, value); }
    }
    public class IfcSIUnit : Xbim.Ifc4.MeasureResource.IfcNamedUnit, IIfcSIUnit
    {
        public IfcSIPrefix? Prefix { get => Get<IfcSIPrefix?>(2); set => Set(2, value); }
        public IfcSIUnitName Name { get => Get<IfcSIUnitName>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcConversionBasedUnit : Xbim.Ifc4.MeasureResource.IfcNamedUnit, IIfcConversionBasedUnit
    {
        public IfcLabel Name { get => Get<IfcLabel>(2); set => Set(2, value); }
        public IIfcMeasureWithUnit ConversionFactor { get => Get<IIfcMeasureWithUnit>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
    public class IfcDerivedUnit : PersistEntity, IIfcDerivedUnit
    {
        public IItemSet<IIfcDerivedUnitElement> Elements => Items<IIfcDerivedUnitElement>(0);
        public IfcDerivedUnitEnum UnitType { get => Get<IfcDerivedUnitEnum>(1); set => Set(1, value); }
        public IfcLabel? UserDefinedType { get => Get<IfcLabel?>(2); set => Set(2, value); }
        protected override int AttributeCount => 3;
    }
    public class IfcDerivedUnitElement : PersistEntity, IIfcDerivedUnitElement
    {
        public IIfcNamedUnit Unit { get => Get<IIfcNamedUnit>(0); set => Set(0, value); }
        public long Exponent { get => Get<long>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcDimensionalExponents : PersistEntity, IIfcDimensionalExponents
    {
        public long LengthExponent { get => Get<long>(0); set => Set(0, value); }
        public long MassExponent { get => Get<long>(1); set => Set(1, value); }
        public long TimeExponent { get => Get<long>(2); set => Set(2, value); }
        public long ElectricCurrentExponent { get => Get<long>(3); set => Set(3, value); }
        public long ThermodynamicTemperatureExponent { get => Get<long>(4); set => Set(4, value); }
        public long AmountOfSubstanceExponent { get => Get<long>(5); set => Set(5, value); }
        public long LuminousIntensityExponent { get => Get<long>(6); set => Set(6, value); }
        protected override int AttributeCount => 7;
    }
    public class IfcMeasureWithUnit : PersistEntity, IIfcMeasureWithUnit
    {
        public IIfcValue ValueComponent { get => Get<IIfcValue>(0); set => Set(0, value); }
        public IIfcUnit UnitComponent { get => Get<IIfcUnit>(1); set => Set(1, value); }
        protected override int AttributeCount => 2;
    }
    public class IfcUnitAssignment : PersistEntity, IIfcUnitAssignment
    {
        public IItemSet<IIfcUnit> Units => Items<IIfcUnit>(0);
        protected override int AttributeCount => 1;
    }
}
