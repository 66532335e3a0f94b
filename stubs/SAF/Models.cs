// Replacement of the SAF data-access model (SAF.DataAccess.Models.*): the objects an SAF workbook is written from.
using System;
using System.Collections.Generic;
using System.Linq;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Subtypes;
using UnitsNet;

namespace SAF.DataAccess.Models.Enums
{
    public enum ExcelNationalCode { }
    public enum ExcelLocalCoordinateSystem { }
    public enum ExcelGlobalCoordinateSystem { }
    public enum ExcelActionDirection { X, Y, Z }
    public enum ExcelActionType { Accidental, Permanent, Variable }
    public enum ExcelBoundaryNodeCondition { NodalSupports }
    public enum ExcelConstraintType { Constants, Elastic, Fixed, Free, Springs }
    public enum ExcelCoordinateDefinition { Absolute, Local, Relative }
    public enum ExcelCoordinateSystem { Global, Local }
    public enum ExcelCrossSectionType { General, Manufactured, Parametric }
    public enum ExcelCurveAlignment { Centroid }
    public enum ExcelCurveBehaviour { AxialForceOnly, Standard }
    public enum ExcelCurveDistribution { Linear, Rectangular }
    public enum ExcelCurveForceAction { Direct, Force }
    public enum ExcelCurveGeometricalShape { ARC, BEZIER_SPLINE, DEFINED, LINE, Line, StartLine }
    public enum ExcelCurveLCSType { PrincipalAxes }
    public enum ExcelDeformationDirection { X, Y, Z, RX, RY, RZ }
    public enum ExcelDuration { Instantaneous, Long, Medium, Short }
    public enum ExcelExtentOfForceOnBeam { Full, Partial }
    public enum ExcelFreeLoadCoordinateSystem { Global, Local }
    public enum ExcelLoad { Congregation, Construction, Domestic, NotNormalized, Offices, RoofsAccessible, Shopping, SnowTotal, Storage, Temperature, VehicleLargerThan30kN, VehicleSmallerThan30kN, Wind }
    public enum ExcelLoadCaseCombinationCategory { DesignCombination0 }
    public enum ExcelLoadCaseCombinationStandard { BS }
    public enum ExcelLoadCaseCombinationType { ULS_UPL }
    public enum ExcelLoadCaseType { DynamicVariable, Fire, Imposed, Maintenance, Moving, Permanent, Prestress, Seismic, Snow, Temperature, Wind }
    public enum ExcelLoadGroupType { Accidental, Fire, Moving, Permanent, Seismic, Tensioning, Variable }
    public enum ExcelLocalZDirection { Z }
    public enum ExcelLocation { Length, OnMember, Projected, Projection }
    public enum ExcelMaterialType { Aluminium, Concrete, Other, Steel, Timber }
    public enum ExcelMember2DAlignment { Direct }
    public enum ExcelMember2DBehaviour { Membrane, Mixed, Plate }
    public enum ExcelMember2DLCSType { AdjustByShift }
    public enum ExcelMember2DShape { FullCircumference }
    public enum ExcelMomentDirection { X, Y, Z }
    public enum ExcelOrigin { Default, FromStart, Global, Start }
    public enum ExcelPointForceAction { Direct, Force }
    public enum ExcelProfileLibraryId { BoxOrot, BoxSymetric, I, IOrot, ISymmetric, Rectangular, Ring, Round, T, TrapezoidalOrot }
    public enum ExcelRelation { Simple }
    public enum ExcelResultFor { LoadCase, LoadCaseCombination, LoadCombination }
    public enum ExcelResultOn { Member }
    public enum ExcelStructuralPointSupportType { AllPossibilitiesCanBeDefined }
    public enum ExcelSurfaceDistribution { Uniform }
    public enum ExcelSurfaceDistributionVarying { Uniform }
    public enum ExcelSurfaceForceAction { Continuous }
    public enum ExcelTemperatureVariation { Uniform }
    public enum ExcelValidity { All }
    public enum ExcelPosition { Begin, End }
    public enum ExcelLogSeverity { Info, Warning, Error }
}

namespace SAF.DataAccess.Models.Interfaces
{
    /// <summary>One row of an SAF workbook; the sheet is named after the class.</summary>
    public interface IExcelModuleObject
    {
        string ObjectName { get; }
    }
}

namespace SAF.DataAccess.Models
{
    /// <summary>The objects of one workbook and the unit system their values are given in.</summary>
    public class ExcelModel
    {
        public ExcelModel(List<IExcelModuleObject> objects, List<ExcelValidationResult> validationResults, Enum unitSystem)
        {
            Objects = objects;
            ValidationResults = validationResults;
            UnitSystem = unitSystem;
        }

        public List<IExcelModuleObject> Objects { get; }
        public List<ExcelValidationResult> ValidationResults { get; }
        public Enum UnitSystem { get; }
    }

    /// <summary>A problem found in the model, written to the workbook's validation sheet.</summary>
    public class ExcelValidationResult
    {
        public string ObjectName { get; set; }
        public string Message { get; set; }
    }
    public class ExcelModelInformation : IExcelModuleObject
    {
        public DateTime Created { get; set; }
        public string Description { get; set; }
        public string Discipline { get; set; }
        public ExcelGlobalCoordinateSystem GlobalCoordinateSystem { get; set; }
        public Guid Id { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LevelOfDetail { get; set; }
        public ExcelLocalCoordinateSystem LocalCoordinateSystem { get; set; }
        public string Name { get; set; }
        public ExcelNationalCode NationalCode { get; set; }
        public string Owner { get; set; }
        public string RevisionNumber { get; set; }
        public string SourceApplication { get; set; }
        public string SourceCompany { get; set; }
        public string SourceType { get; set; }
        public string Status { get; set; }
        public Enum SystemOfUnits { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelProjectInformation : IExcelModuleObject
    {
        public string BuildingType { get; set; }
        public DateTime Created { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public DateTime LastUpdate { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
        public string ProjectKind { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectType { get; set; }
        public string Status { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
}

namespace SAF.DataAccess.Models.Subtypes
{
    /// <summary>The geometrical shape of one segment of a curve or edge.</summary>
    public class ExcelCurveShape
    {
        public ExcelCurveShape(ExcelCurveGeometricalShape shape) { Shape = shape; }
        public ExcelCurveGeometricalShape Shape { get; }
        public override string ToString() => Shape.ToString();
    }
    public class ExcelMemberThickness
    {
        public ExcelSurfaceDistributionVarying Distribution { get; set; }
        public Length ThicknessFirst { get; set; }
        public override string ToString() => ThicknessFirst.ToString();
    }
}

namespace SAF.DataAccess.Models.Libraries
{
    public class ExcelStructuralCrossSection : IExcelModuleObject
    {
        public Area CrossSectionalPropertiesA { get; set; }
        public AreaMomentOfInertia CrossSectionalPropertiesIt { get; set; }
        public WarpingMomentOfInertia CrossSectionalPropertiesIw { get; set; }
        public AreaMomentOfInertia CrossSectionalPropertiesIy { get; set; }
        public AreaMomentOfInertia CrossSectionalPropertiesIz { get; set; }
        public Volume CrossSectionalPropertiesWply { get; set; }
        public Volume CrossSectionalPropertiesWplz { get; set; }
        public ExcelCrossSectionType CrossSectionType { get; set; }
        public string Definition { get; set; }
        public int? DescriptionId { get; set; }
        public int FormCode { get; set; }
        public Guid Id { get; set; }
        public string Material { get; set; }
        public string Name { get; set; }
        public Length[] Parameters { get; set; }
        public string Profile { get; set; }
        public ExcelProfileLibraryId? Shape { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralMaterial : IExcelModuleObject
    {
        public string DesignProperties { get; set; }
        public Pressure EModulus { get; set; }
        public Pressure GModulus { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public double PoissonCoefficient { get; set; }
        public string Quality { get; set; }
        public string Subtype { get; set; }
        public CoefficientOfThermalExpansion ThermalExpansion { get; set; }
        public ExcelMaterialType Type { get; set; }
        public Density UnitMass { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
}

namespace SAF.DataAccess.Models.StructuralElements
{
    public class ExcelRelConnectsStructuralMember : IExcelModuleObject
    {
        public string Member { get; set; }
        public string Name { get; set; }
        public Guid ParentId { get; set; }
        public ExcelPosition Position { get; set; }
        public RotationalStiffness? RotationXStiffness { get; set; }
        public ExcelConstraintType RotationXType { get; set; }
        public RotationalStiffness? RotationYStiffness { get; set; }
        public ExcelConstraintType RotationYType { get; set; }
        public RotationalStiffness? RotationZStiffness { get; set; }
        public ExcelConstraintType RotationZType { get; set; }
        public ForcePerLength? TranslationXStiffness { get; set; }
        public ExcelConstraintType TranslationXType { get; set; }
        public ForcePerLength? TranslationYStiffness { get; set; }
        public ExcelConstraintType TranslationYType { get; set; }
        public ForcePerLength? TranslationZStiffness { get; set; }
        public ExcelConstraintType TranslationZType { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelRelConnectsSurfaceEdge : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public int Edge { get; set; }
        public double EndPoint { get; set; }
        public string Member2D { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public Guid ParentId { get; set; }
        public RotationalStiffnessPerLength? RotationXStiffness { get; set; }
        public ExcelConstraintType RotationXType { get; set; }
        public RotationalStiffnessPerLength? RotationYStiffness { get; set; }
        public ExcelConstraintType RotationYType { get; set; }
        public RotationalStiffnessPerLength? RotationZStiffness { get; set; }
        public ExcelConstraintType RotationZType { get; set; }
        public double StartPoint { get; set; }
        public Pressure? TranslationXStiffness { get; set; }
        public ExcelConstraintType TranslationXType { get; set; }
        public Pressure? TranslationYStiffness { get; set; }
        public ExcelConstraintType TranslationYType { get; set; }
        public Pressure? TranslationZStiffness { get; set; }
        public ExcelConstraintType TranslationZType { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralCurveMember : IExcelModuleObject
    {
        public Length AnalysisEccentricityYBegin { get; set; }
        public Length AnalysisEccentricityYEnd { get; set; }
        public Length AnalysisEccentricityZBegin { get; set; }
        public Length AnalysisEccentricityZEnd { get; set; }
        public ExcelCurveBehaviour Behaviour { get; set; }
        public string Color { get; set; }
        public string CrossSection { get; set; }
        public Guid Id { get; set; }
        public string Layer { get; set; }
        public ExcelCurveLCSType LCSAdjustmentLCS { get; set; }
        public Angle LCSAdjustmentRotation { get; set; }
        public Length LCSAdjustmentX { get; set; }
        public Length LCSAdjustmentY { get; set; }
        public Length LCSAdjustmentZ { get; set; }
        public Length Length { get; set; }
        public string Name { get; set; }
        public string[] Nodes { get; set; }
        public Guid? ParentId { get; set; }
        public ExcelCurveShape[] Segments { get; set; }
        public Length StructuralEccentricityYBegin { get; set; }
        public Length StructuralEccentricityYEnd { get; set; }
        public Length StructuralEccentricityZBegin { get; set; }
        public Length StructuralEccentricityZEnd { get; set; }
        public ExcelCurveAlignment SystemLine { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralPointConnection : IExcelModuleObject
    {
        public string Name { get; set; }
        public Length X { get; set; }
        public Length Y { get; set; }
        public Length Z { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralPointSupport : IExcelModuleObject
    {
        public ExcelStructuralPointSupportType BoundaryCondition { get; set; }
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Node { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double PositionX { get; set; }
        public RotationalStiffness? RotationXStiffness { get; set; }
        public ExcelConstraintType RotationXType { get; set; }
        public RotationalStiffness? RotationYStiffness { get; set; }
        public ExcelConstraintType RotationYType { get; set; }
        public RotationalStiffness? RotationZStiffness { get; set; }
        public ExcelConstraintType RotationZType { get; set; }
        public ForcePerLength? TranslationXStiffness { get; set; }
        public ExcelConstraintType TranslationXType { get; set; }
        public ForcePerLength? TranslationYStiffness { get; set; }
        public ExcelConstraintType TranslationYType { get; set; }
        public ForcePerLength? TranslationZStiffness { get; set; }
        public ExcelConstraintType TranslationZType { get; set; }
        public ExcelBoundaryNodeCondition Type { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceMember : IExcelModuleObject
    {
        public ExcelMember2DAlignment Alignment { get; set; }
        public Length AnalysisEccentricityZ { get; set; }
        public Area Area { get; set; }
        public ExcelMember2DBehaviour Behaviour { get; set; }
        public string Color { get; set; }
        public ExcelCurveShape[] EdgeShapes { get; set; }
        public string[] InternalNodes { get; set; }
        public string Layer { get; set; }
        public ExcelMember2DLCSType LCSAdjustmentLCS { get; set; }
        public Angle LCSAdjustmentRotation { get; set; }
        public Length LCSAdjustmentX { get; set; }
        public Length LCSAdjustmentY { get; set; }
        public Length LCSAdjustmentZ { get; set; }
        public string Material { get; set; }
        public string Name { get; set; }
        public string[] Nodes { get; set; }
        public Guid? ParentId { get; set; }
        public ExcelMember2DShape Shape { get; set; }
        public Length StructuralEccentricityZ { get; set; }
        public ExcelMemberThickness Thickness { get; set; }
        public ExcelSurfaceDistributionVarying ThicknessType { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceMemberOpening : IExcelModuleObject
    {
        public ExcelCurveShape[] EdgeShapes { get; set; }
        public string Member2D { get; set; }
        public string Name { get; set; }
        public string[] Nodes { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceMemberRegion : IExcelModuleObject
    {
        public ExcelMember2DAlignment Alignment { get; set; }
        public Length EccentricityEz { get; set; }
        public ExcelCurveShape[] EdgeShapes { get; set; }
        public string Material { get; set; }
        public string Member2D { get; set; }
        public string Name { get; set; }
        public string[] Nodes { get; set; }
        public Length Thickness { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
}

namespace SAF.DataAccess.Models.Loads
{
    public class ExcelStructuralCurveAction : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public ExcelActionDirection Direction { get; set; }
        public ExcelCurveDistribution Distribution { get; set; }
        public double EndPoint { get; set; }
        public ExcelExtentOfForceOnBeam Extent { get; set; }
        public ExcelCurveForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public ExcelLocation Location { get; set; }
        public string Member { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double StartPoint { get; set; }
        public ForcePerLength Value { get; set; }
        public ForcePerLength Value2 { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralCurveActionThermal : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public Temperature DeltaT { get; set; }
        public double EndPoint { get; set; }
        public ExcelCurveForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public string Member { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double StartPoint { get; set; }
        public ExcelTemperatureVariation Variation { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralCurveMoment : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public ExcelMomentDirection Direction { get; set; }
        public ExcelCurveDistribution Distribution { get; set; }
        public double EndPoint { get; set; }
        public ExcelExtentOfForceOnBeam Extent { get; set; }
        public ExcelCurveForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public ExcelLocation Location { get; set; }
        public string Member { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double StartPoint { get; set; }
        public TorquePerLength Value1 { get; set; }
        public TorquePerLength Value2 { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralLoadCase : IExcelModuleObject
    {
        public ExcelActionType ActionType { get; set; }
        public string Description { get; set; }
        public ExcelDuration Duration { get; set; }
        public string LoadGroup { get; set; }
        public ExcelLoadCaseType LoadType { get; set; }
        public string Name { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralLoadCombination : IExcelModuleObject
    {
        public ExcelLoadCaseCombinationCategory Category { get; set; }
        public string Description { get; set; }
        public string[] LoadCases { get; set; }
        public double?[] LoadFactors { get; set; }
        public double?[] LoadMultipliers { get; set; }
        public string Name { get; set; }
        public ExcelLoadCaseCombinationStandard NationalStandard { get; set; }
        public ExcelLoadCaseCombinationType Type { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralLoadGroup : IExcelModuleObject
    {
        public ExcelLoad Load { get; set; }
        public ExcelLoadGroupType LoadGroupType { get; set; }
        public string Name { get; set; }
        public ExcelRelation Relation { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralPointAction : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public ExcelActionDirection Direction { get; set; }
        public ExcelPointForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double PositionX { get; set; }
        public string ReferenceMember { get; set; }
        public string ReferenceNode { get; set; }
        public Force Value { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralPointMoment : IExcelModuleObject
    {
        public ExcelCoordinateDefinition CoordinateDefinition { get; set; }
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public ExcelMomentDirection Direction { get; set; }
        public ExcelPointForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public string Name { get; set; }
        public ExcelOrigin Origin { get; set; }
        public double PositionX { get; set; }
        public string ReferenceMember { get; set; }
        public string ReferenceNode { get; set; }
        public Torque Value { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralPointSupportDeformation : IExcelModuleObject
    {
        public ExcelDeformationDirection Direction { get; set; }
        public string LoadCase { get; set; }
        public string Name { get; set; }
        public string PointSupport { get; set; }
        public Angle Rotation { get; set; }
        public Length Translation { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceAction : IExcelModuleObject
    {
        public ExcelCoordinateSystem CoordinateSystem { get; set; }
        public ExcelActionDirection Direction { get; set; }
        public ExcelSurfaceForceAction ForceAction { get; set; }
        public string LoadCase { get; set; }
        public ExcelLocation Location { get; set; }
        public string Member2DReference { get; set; }
        public string Name { get; set; }
        public Pressure Value { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceActionFree : IExcelModuleObject
    {
        public Length?[] CoordinatesX { get; set; }
        public Length?[] CoordinatesY { get; set; }
        public ExcelFreeLoadCoordinateSystem CoordinateSystem { get; set; }
        public Length?[] CoordinatesZ { get; set; }
        public ExcelActionDirection Direction { get; set; }
        public ExcelSurfaceDistribution Distribution { get; set; }
        public ExcelCurveShape[] EdgeShapes { get; set; }
        public string LoadCase { get; set; }
        public ExcelLocalZDirection LocalZDirection { get; set; }
        public ExcelLocation Location { get; set; }
        public string Name { get; set; }
        public ExcelStructuralSurfaceActionFreeLoadDefinition Q { get; set; }
        public ExcelValidity Validity { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
    public class ExcelStructuralSurfaceActionFreeLoadDefinition
    {
        public Pressure ValueFirst { get; set; }
        public override string ToString() => ValueFirst.ToString();
    }
    public class ExcelStructuralSurfaceActionThermal : IExcelModuleObject
    {
        public string LoadCase { get; set; }
        public string Member2D { get; set; }
        public string Name { get; set; }
        public Temperature Value1 { get; set; }
        public ExcelTemperatureVariation Variation { get; set; }
        string IExcelModuleObject.ObjectName => Name;
    }
}

namespace SAF.DataAccess.Models.Results
{
    public class ExcelResultInternalForce1D : IExcelModuleObject
    {
        public string CombinationKey { get; set; }
        public int Index { get; set; }
        public string LoadCase { get; set; }
        public string LoadCombination { get; set; }
        public string Member { get; set; }
        public Torque Mx { get; set; }
        public Torque My { get; set; }
        public Torque Mz { get; set; }
        public Force N { get; set; }
        public ExcelResultFor ResultFor { get; set; }
        public ExcelResultOn ResultOn { get; set; }
        public Length Section { get; set; }
        public Force Vy { get; set; }
        public Force Vz { get; set; }
        string IExcelModuleObject.ObjectName => Member;
    }
}
