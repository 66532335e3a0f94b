// Replacement of the IFC2x3 schema classes of Xbim (Xbim.Ifc2x3.*) that the IFC exporter and importer name.
using System;
using System.Globalization;
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.StructuralLoadResource;

namespace Xbim.Ifc2x3.Kernel
{
    /// <summary>Base of every rooted entity of both schemas.</summary>
    public abstract class IfcRoot : PersistEntity { }
}

namespace Xbim.Ifc2x3.ProfileResource
{
    /// <summary>Base of every profile of both schemas; it holds the attributes the two share.</summary>
    public abstract class IfcProfileDef : PersistEntity, IIfcProfileDef
    {
        public IfcProfileTypeEnum ProfileType { get => Get<IfcProfileTypeEnum>(0); set => Set(0, value); }
        public Xbim.Ifc4.MeasureResource.IfcLabel? ProfileName { get => Get<Xbim.Ifc4.MeasureResource.IfcLabel?>(1); set => Set(1, value); }
    }
}

namespace Xbim.Ifc2x3.PropertyResource
{
    /// <summary>Base of every property of both schemas.</summary>
    public abstract class IfcProperty : PersistEntity { }
}

namespace Xbim.Ifc2x3.GeometryResource
{
    /// <summary>
    /// The IFC2x3 point and direction here derive from the IFC4 classes and take their attributes
    /// and behaviour from them; in Xbim the IFC2x3 and IFC4 classes are separate types, and the
    /// IFC2x3 ones only implement the IFC4 interfaces.
    /// </summary>
    public class IfcCartesianPoint : Xbim.Ifc4.GeometryResource.IfcCartesianPoint { }
    public class IfcDirection : Xbim.Ifc4.GeometryResource.IfcDirection { }
}

namespace Xbim.Ifc2x3.MaterialResource
{
    /// <summary>
    /// This class also inherits from its IFC4 class here, whereas in Xbim it is a separate IFC2x3
    /// entity whose only attribute is Name.
    /// </summary>
    public class IfcMaterial : Xbim.Ifc4.MaterialResource.IfcMaterial { }
}

namespace Xbim.Ifc2x3.StructuralAnalysisDomain
{
    /// <summary>
    /// This class is also derived from the IFC4 class here, whereas in Xbim the IFC2x3 structural
    /// linear action is a type of its own.
    /// </summary>
    public class IfcStructuralLinearAction : Xbim.Ifc4.StructuralAnalysisDomain.IfcStructuralLinearAction { }
}

namespace Xbim.Ifc2x3.StructuralLoadResource
{
    using Xbim.Ifc2x3.MeasureResource;

    /// <summary>
    /// IFC2x3 keeps the stiffnesses as plain measures (-1 rigid, 0 free) in the places of the IFC4
    /// selects; read through the IFC4 interface they are those measures.
    /// </summary>
    public class IfcBoundaryNodeCondition : Xbim.Ifc4.StructuralLoadResource.IfcBoundaryNodeCondition, IIfcBoundaryNodeCondition
    {
        static double? Stiffness(IExpressValueType value)
            => value == null ? (double?)null : value.Value is bool rigid ? (rigid ? -1 : 0) : Convert.ToDouble(value.Value, CultureInfo.InvariantCulture);

        IfcTranslationalStiffnessSelect IIfcBoundaryNodeCondition.TranslationalStiffnessX { get => LinearStiffnessX; set => LinearStiffnessX = Stiffness(value); }
        IfcTranslationalStiffnessSelect IIfcBoundaryNodeCondition.TranslationalStiffnessY { get => LinearStiffnessY; set => LinearStiffnessY = Stiffness(value); }
        IfcTranslationalStiffnessSelect IIfcBoundaryNodeCondition.TranslationalStiffnessZ { get => LinearStiffnessZ; set => LinearStiffnessZ = Stiffness(value); }
        IfcRotationalStiffnessSelect IIfcBoundaryNodeCondition.RotationalStiffnessX { get => RotationalStiffnessX; set => RotationalStiffnessX = Stiffness(value); }
        IfcRotationalStiffnessSelect IIfcBoundaryNodeCondition.RotationalStiffnessY { get => RotationalStiffnessY; set => RotationalStiffnessY = Stiffness(value); }
        IfcRotationalStiffnessSelect IIfcBoundaryNodeCondition.RotationalStiffnessZ { get => RotationalStiffnessZ; set => RotationalStiffnessZ = Stiffness(value); }

        public IfcLinearStiffnessMeasure? LinearStiffnessX { get => Get<IfcLinearStiffnessMeasure?>(1); set => Set(1, value); }
        public IfcLinearStiffnessMeasure? LinearStiffnessY { get => Get<IfcLinearStiffnessMeasure?>(2); set => Set(2, value); }
        public IfcLinearStiffnessMeasure? LinearStiffnessZ { get => Get<IfcLinearStiffnessMeasure?>(3); set => Set(3, value); }
        public new IfcRotationalStiffnessMeasure? RotationalStiffnessX { get => Get<IfcRotationalStiffnessMeasure?>(4); set => Set(4, value); }
        public new IfcRotationalStiffnessMeasure? RotationalStiffnessY { get => Get<IfcRotationalStiffnessMeasure?>(5); set => Set(5, value); }
        public new IfcRotationalStiffnessMeasure? RotationalStiffnessZ { get => Get<IfcRotationalStiffnessMeasure?>(6); set => Set(6, value); }
    }
}

namespace Xbim.Ifc2x3.MaterialPropertyResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public abstract class IfcMaterialProperties : PersistEntity
    {
        public Xbim.Ifc2x3.MaterialResource.IfcMaterial Material { get => Get<Xbim.Ifc2x3.MaterialResource.IfcMaterial>(0); set => Set(0, value); }
    }

    public class IfcGeneralMaterialProperties : IfcMaterialProperties
    {
        public IfcMassDensityMeasure? MassDensity { get => Get<IfcMassDensityMeasure?>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }

    public class IfcMechanicalMaterialProperties : IfcMaterialProperties
    {
        public IfcModulusOfElasticityMeasure? YoungModulus { get => Get<IfcModulusOfElasticityMeasure?>(2); set => Set(2, value); }
        public IfcModulusOfElasticityMeasure? ShearModulus { get => Get<IfcModulusOfElasticityMeasure?>(3); set => Set(3, value); }
        public IfcPositiveRatioMeasure? PoissonRatio { get => Get<IfcPositiveRatioMeasure?>(4); set => Set(4, value); }
        public IfcThermalExpansionCoefficientMeasure? ThermalExpansionCoefficient { get => Get<IfcThermalExpansionCoefficientMeasure?>(5); set => Set(5, value); }
        protected override int AttributeCount => 6;
    }

    public class IfcExtendedMaterialProperties : IfcMaterialProperties
    {
        public ItemSet<Xbim.Ifc2x3.PropertyResource.IfcProperty> ExtendedProperties => Items<Xbim.Ifc2x3.PropertyResource.IfcProperty>(1);
        public Xbim.Ifc4.MeasureResource.IfcText? Description { get => Get<Xbim.Ifc4.MeasureResource.IfcText?>(2); set => Set(2, value); }
        public Xbim.Ifc4.MeasureResource.IfcLabel Name { get => Get<Xbim.Ifc4.MeasureResource.IfcLabel>(3); set => Set(3, value); }
        protected override int AttributeCount => 4;
    }
}

namespace Xbim.Ifc2x3.ProfilePropertyResource
{
    using Xbim.Ifc4.MeasureResource;

    /// <summary>
    /// This class derives straight from PersistEntity here, while Xbim's class descends from
    /// IfcGeneralProfileProperties and IfcProfileProperties. The section values below are all typed
    /// IfcReal here, whereas Xbim gives them measure types such as IfcAreaMeasure,
    /// IfcMomentOfInertiaMeasure and IfcSectionModulusMeasure.
    /// </summary>
    public class IfcStructuralProfileProperties : PersistEntity
    {
        public IfcLabel? ProfileName { get => Get<IfcLabel?>(0); set => Set(0, value); }
        public Xbim.Ifc2x3.ProfileResource.IfcProfileDef ProfileDefinition { get => Get<Xbim.Ifc2x3.ProfileResource.IfcProfileDef>(1); set => Set(1, value); }
        public IfcReal? CrossSectionArea { get => Get<IfcReal?>(6); set => Set(6, value); }
        public IfcReal? TorsionalConstantX { get => Get<IfcReal?>(7); set => Set(7, value); }
        public IfcReal? MomentOfInertiaY { get => Get<IfcReal?>(9); set => Set(9, value); }
        public IfcReal? MomentOfInertiaZ { get => Get<IfcReal?>(10); set => Set(10, value); }
        public IfcReal? ShearDeformationAreaZ { get => Get<IfcReal?>(14); set => Set(14, value); }
        public IfcReal? ShearDeformationAreaY { get => Get<IfcReal?>(15); set => Set(15, value); }
        public IfcReal? MaximumSectionModulusY { get => Get<IfcReal?>(16); set => Set(16, value); }
        public IfcReal? MinimumSectionModulusY { get => Get<IfcReal?>(17); set => Set(17, value); }
        public IfcReal? MaximumSectionModulusZ { get => Get<IfcReal?>(18); set => Set(18, value); }
        public IfcReal? MinimumSectionModulusZ { get => Get<IfcReal?>(19); set => Set(19, value); }
        protected override int AttributeCount => 22;
    }

    /// <summary>
    /// The IfcRoot of this stub has no attributes, so positions 0 to 3 (GlobalId, OwnerHistory,
    /// Name and Description) have no properties here and stay empty. Xbim's class descends through
    /// IfcRelAssociates and exposes them.
    /// </summary>
    public class IfcRelAssociatesProfileProperties : Xbim.Ifc2x3.Kernel.IfcRoot
    {
        public ItemSet<Xbim.Ifc2x3.Kernel.IfcRoot> RelatedObjects => Items<Xbim.Ifc2x3.Kernel.IfcRoot>(4);
        public IfcStructuralProfileProperties RelatingProfileProperties { get => Get<IfcStructuralProfileProperties>(5); set => Set(5, value); }
        protected override int AttributeCount => 8;
    }
}

namespace Xbim.Ifc2x3.MeasureResource
{
    public readonly struct IfcLinearStiffnessMeasure : IIfcValue, IfcTranslationalStiffnessSelect
    {
        readonly double _value;
        public IfcLinearStiffnessMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcLinearStiffnessMeasure(double value) => new IfcLinearStiffnessMeasure(value);
        public static implicit operator double(IfcLinearStiffnessMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcRotationalStiffnessMeasure : IIfcValue, IfcRotationalStiffnessSelect
    {
        readonly double _value;
        public IfcRotationalStiffnessMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcRotationalStiffnessMeasure(double value) => new IfcRotationalStiffnessMeasure(value);
        public static implicit operator double(IfcRotationalStiffnessMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcMassDensityMeasure : IIfcValue
    {
        readonly double _value;
        public IfcMassDensityMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcMassDensityMeasure(double value) => new IfcMassDensityMeasure(value);
        public static implicit operator double(IfcMassDensityMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcModulusOfElasticityMeasure : IIfcValue
    {
        readonly double _value;
        public IfcModulusOfElasticityMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcModulusOfElasticityMeasure(double value) => new IfcModulusOfElasticityMeasure(value);
        public static implicit operator double(IfcModulusOfElasticityMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPositiveRatioMeasure : IIfcValue
    {
        readonly double _value;
        public IfcPositiveRatioMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcPositiveRatioMeasure(double value) => new IfcPositiveRatioMeasure(value);
        public static implicit operator double(IfcPositiveRatioMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcThermalExpansionCoefficientMeasure : IIfcValue
    {
        readonly double _value;
        public IfcThermalExpansionCoefficientMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcThermalExpansionCoefficientMeasure(double value) => new IfcThermalExpansionCoefficientMeasure(value);
        public static implicit operator double(IfcThermalExpansionCoefficientMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
}

namespace Xbim.Ifc2x3.UtilityResource
{
    // The namespace of the IFC2x3 utility resources, which the exporter imports without using a type of it.
    internal static class NamespaceDoc { }
}

namespace Xbim.Ifc2x3.GeometricModelResource
{
    // The namespace of the IFC2x3 geometric model resources, which the importer imports without using a type of it.
    internal static class NamespaceDoc { }
}

namespace Xbim.Common.Geometry
{
    // The namespace of Xbim's geometry types, which the exporter imports without using a type of it.
    internal static class NamespaceDoc { }
}
