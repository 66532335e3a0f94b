// Replacement of the IFC4 defined types, enumerations and selects of Xbim (Xbim.Ifc4.MeasureResource, Xbim.Ifc4.Interfaces).
using System;
using System.Globalization;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.StructuralLoadResource;

namespace Xbim.Ifc4.Interfaces
{
    public enum IfcActionSourceTypeEnum { DEAD_LOAD_G, COMPLETION_G1, LIVE_LOAD_Q, SNOW_S, WIND_W, PRESTRESSING_P, SETTLEMENT_U, TEMPERATURE_T, EARTHQUAKE_E, FIRE, IMPULSE, IMPACT, TRANSPORT, ERECTION, PROPPING, SYSTEM_IMPERFECTION, SHRINKAGE, CREEP, LACK_OF_FIT, BUOYANCY, ICE, CURRENT, WAVE, RAIN, BRAKES, USERDEFINED, NOTDEFINED }
    public enum IfcActionTypeEnum { PERMANENT_G, VARIABLE_Q, EXTRAORDINARY_A, USERDEFINED, NOTDEFINED }
    public enum IfcAnalysisModelTypeEnum { IN_PLANE_LOADING_2D, OUT_PLANE_LOADING_2D, LOADING_3D, USERDEFINED, NOTDEFINED }
    public enum IfcAnalysisTheoryTypeEnum { FIRST_ORDER_THEORY, SECOND_ORDER_THEORY, THIRD_ORDER_THEORY, FULL_NONLINEAR_THEORY, USERDEFINED, NOTDEFINED }
    public enum IfcBeamTypeEnum { BEAM, JOIST, HOLLOWCORE, LINTEL, SPANDREL, T_BEAM, USERDEFINED, NOTDEFINED }
    public enum IfcColumnTypeEnum { COLUMN, PILASTER, USERDEFINED, NOTDEFINED }
    public enum IfcMemberTypeEnum { BRACE, CHORD, COLLAR, MEMBER, MULLION, PLATE, POST, PURLIN, RAFTER, STRINGER, STRUT, STUD, USERDEFINED, NOTDEFINED }
    public enum IfcSlabTypeEnum { FLOOR, ROOF, LANDING, BASESLAB, USERDEFINED, NOTDEFINED }
    public enum IfcWallTypeEnum { MOVABLE, PARAPET, PARTITIONING, PLUMBINGWALL, SHEAR, SOLIDWALL, STANDARD, POLYGONAL, ELEMENTEDWALL, USERDEFINED, NOTDEFINED }
    public enum IfcPlateTypeEnum { CURTAIN_PANEL, SHEET, USERDEFINED, NOTDEFINED }
    public enum IfcDerivedUnitEnum { ANGULARVELOCITYUNIT, AREADENSITYUNIT, COMPOUNDPLANEANGLEUNIT, DYNAMICVISCOSITYUNIT, HEATFLUXDENSITYUNIT, INTEGERCOUNTRATEUNIT, ISOTHERMALMOISTURECAPACITYUNIT, KINEMATICVISCOSITYUNIT, LINEARVELOCITYUNIT, MASSDENSITYUNIT, MASSFLOWRATEUNIT, MOISTUREDIFFUSIVITYUNIT, MOLECULARWEIGHTUNIT, SPECIFICHEATCAPACITYUNIT, THERMALADMITTANCEUNIT, THERMALCONDUCTANCEUNIT, THERMALRESISTANCEUNIT, THERMALTRANSMITTANCEUNIT, VAPORPERMEABILITYUNIT, VOLUMETRICFLOWRATEUNIT, ROTATIONALFREQUENCYUNIT, TORQUEUNIT, MOMENTOFINERTIAUNIT, LINEARMOMENTUNIT, LINEARFORCEUNIT, PLANARFORCEUNIT, MODULUSOFELASTICITYUNIT, SHEARMODULUSUNIT, LINEARSTIFFNESSUNIT, ROTATIONALSTIFFNESSUNIT, MODULUSOFSUBGRADEREACTIONUNIT, ACCELERATIONUNIT, CURVATUREUNIT, HEATINGVALUEUNIT, IONCONCENTRATIONUNIT, LUMINOUSINTENSITYDISTRIBUTIONUNIT, MASSPERLENGTHUNIT, MODULUSOFLINEARSUBGRADEREACTIONUNIT, MODULUSOFROTATIONALSUBGRADEREACTIONUNIT, PHUNIT, ROTATIONALMASSUNIT, SECTIONAREAINTEGRALUNIT, SECTIONMODULUSUNIT, SOUNDPOWERLEVELUNIT, SOUNDPOWERUNIT, SOUNDPRESSURELEVELUNIT, SOUNDPRESSUREUNIT, TEMPERATUREGRADIENTUNIT, TEMPERATURERATEOFCHANGEUNIT, THERMALEXPANSIONCOEFFICIENTUNIT, WARPINGCONSTANTUNIT, WARPINGMOMENTUNIT, USERDEFINED }
    public enum IfcUnitEnum { ABSORBEDDOSEUNIT, AMOUNTOFSUBSTANCEUNIT, AREAUNIT, DOSEEQUIVALENTUNIT, ELECTRICCAPACITANCEUNIT, ELECTRICCHARGEUNIT, ELECTRICCONDUCTANCEUNIT, ELECTRICCURRENTUNIT, ELECTRICRESISTANCEUNIT, ELECTRICVOLTAGEUNIT, ENERGYUNIT, FORCEUNIT, FREQUENCYUNIT, ILLUMINANCEUNIT, INDUCTANCEUNIT, LENGTHUNIT, LUMINOUSFLUXUNIT, LUMINOUSINTENSITYUNIT, MAGNETICFLUXDENSITYUNIT, MAGNETICFLUXUNIT, MASSUNIT, PLANEANGLEUNIT, POWERUNIT, PRESSUREUNIT, RADIOACTIVITYUNIT, SOLIDANGLEUNIT, THERMODYNAMICTEMPERATUREUNIT, TIMEUNIT, VOLUMEUNIT, USERDEFINED }
    public enum IfcSIPrefix { EXA, PETA, TERA, GIGA, MEGA, KILO, HECTO, DECA, DECI, CENTI, MILLI, MICRO, NANO, PICO, FEMTO, ATTO }
    public enum IfcSIUnitName { AMPERE, BECQUEREL, CANDELA, COULOMB, CUBIC_METRE, DEGREE_CELSIUS, FARAD, GRAM, GRAY, HENRY, HERTZ, JOULE, KELVIN, LUMEN, LUX, METRE, MOLE, NEWTON, OHM, PASCAL, RADIAN, SECOND, SIEMENS, SIEVERT, SQUARE_METRE, STERADIAN, TESLA, VOLT, WATT, WEBER }
    public enum IfcGlobalOrLocalEnum { GLOBAL_COORDS, LOCAL_COORDS }
    public enum IfcProfileTypeEnum { CURVE, AREA }
    public enum IfcLoadGroupTypeEnum { LOAD_GROUP, LOAD_CASE, LOAD_COMBINATION, USERDEFINED, NOTDEFINED }
    public enum IfcStructuralSurfaceMemberTypeEnum { BENDING_ELEMENT, MEMBRANE_ELEMENT, SHELL, USERDEFINED, NOTDEFINED }
    public enum IfcStructuralCurveMemberTypeEnum { RIGID_JOINED_MEMBER, PIN_JOINED_MEMBER, CABLE, TENSION_MEMBER, COMPRESSION_MEMBER, USERDEFINED, NOTDEFINED }
    public enum IfcProjectedOrTrueLengthEnum { PROJECTED_LENGTH, TRUE_LENGTH }
    public enum IfcStructuralCurveActivityTypeEnum { CONST, LINEAR, POLYGONAL, EQUIDISTANT, SINUS, PARABOLA, DISCRETE, USERDEFINED, NOTDEFINED }
    public enum IfcElementCompositionEnum { COMPLEX, ELEMENT, PARTIAL }
    public enum IfcGeometricProjectionEnum { GRAPH_VIEW, SKETCH_VIEW, MODEL_VIEW, PLAN_VIEW, REFLECTED_PLAN_VIEW, SECTION_VIEW, ELEVATION_VIEW, USERDEFINED, NOTDEFINED }
    public enum IfcLayerSetDirectionEnum { AXIS1, AXIS2, AXIS3 }
    public enum IfcDirectionSenseEnum { POSITIVE, NEGATIVE }
    public enum IfcObjectTypeEnum { PRODUCT, PROCESS, CONTROL, RESOURCE, ACTOR, GROUP, PROJECT, NOTDEFINED }
    public enum IfcTrimmingPreference { CARTESIAN, PARAMETER, UNSPECIFIED }
    public enum IfcBooleanOperator { UNION, INTERSECTION, DIFFERENCE }
    public interface IIfcDefinitionSelect : IPersistEntity { }
    public interface IIfcProductSelect : IPersistEntity { }
    public interface IIfcStructuralActivityAssignmentSelect : IPersistEntity { }
    public interface IIfcMaterialSelect : IPersistEntity { }
    public interface IIfcAxis2Placement : IPersistEntity { }
    public interface IIfcPointOrVertexPoint : IPersistEntity { }
    public interface IIfcBooleanOperand : IPersistEntity { }
    public interface IIfcPropertySetDefinitionSelect : IPersistEntity { }
    public interface IIfcUnit : IPersistEntity { }
    public interface IIfcTrimmingSelect { }
    public interface IIfcSegmentIndexSelect { }
    public interface IIfcValue : IExpressValueType { }
    public interface IIfcMeasureValue : IIfcValue { }
    public interface IIfcSimpleValue : IIfcValue { }
    public interface IIfcDerivedMeasureValue : IIfcValue { }
}

namespace Xbim.Ifc4.StructuralLoadResource
{
    public interface IfcTranslationalStiffnessSelect : IExpressValueType { }
    public interface IfcRotationalStiffnessSelect : IExpressValueType { }
    public interface IfcModulusOfTranslationalSubgradeReactionSelect : IExpressValueType { }
    public interface IfcModulusOfRotationalSubgradeReactionSelect : IExpressValueType { }
}

namespace Xbim.Ifc4.MeasureResource
{
    public readonly struct IfcLengthMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcLengthMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcLengthMeasure(double value) => new IfcLengthMeasure(value);
        public static implicit operator double(IfcLengthMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPositiveLengthMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcPositiveLengthMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcPositiveLengthMeasure(double value) => new IfcPositiveLengthMeasure(value);
        public static implicit operator double(IfcPositiveLengthMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcNonNegativeLengthMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcNonNegativeLengthMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcNonNegativeLengthMeasure(double value) => new IfcNonNegativeLengthMeasure(value);
        public static implicit operator double(IfcNonNegativeLengthMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcRatioMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcRatioMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcRatioMeasure(double value) => new IfcRatioMeasure(value);
        public static implicit operator double(IfcRatioMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPositiveRatioMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcPositiveRatioMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcPositiveRatioMeasure(double value) => new IfcPositiveRatioMeasure(value);
        public static implicit operator double(IfcPositiveRatioMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPlaneAngleMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcPlaneAngleMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcPlaneAngleMeasure(double value) => new IfcPlaneAngleMeasure(value);
        public static implicit operator double(IfcPlaneAngleMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcModulusOfElasticityMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcModulusOfElasticityMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcModulusOfElasticityMeasure(double value) => new IfcModulusOfElasticityMeasure(value);
        public static implicit operator double(IfcModulusOfElasticityMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcRotationalStiffnessMeasure : IExpressValueType, IIfcDerivedMeasureValue, IfcRotationalStiffnessSelect
    {
        readonly double _value;
        public IfcRotationalStiffnessMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcRotationalStiffnessMeasure(double value) => new IfcRotationalStiffnessMeasure(value);
        public static implicit operator double(IfcRotationalStiffnessMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcLinearStiffnessMeasure : IExpressValueType, IIfcDerivedMeasureValue, IfcTranslationalStiffnessSelect
    {
        readonly double _value;
        public IfcLinearStiffnessMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcLinearStiffnessMeasure(double value) => new IfcLinearStiffnessMeasure(value);
        public static implicit operator double(IfcLinearStiffnessMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcModulusOfLinearSubgradeReactionMeasure : IExpressValueType, IIfcDerivedMeasureValue, IfcModulusOfTranslationalSubgradeReactionSelect
    {
        readonly double _value;
        public IfcModulusOfLinearSubgradeReactionMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcModulusOfLinearSubgradeReactionMeasure(double value) => new IfcModulusOfLinearSubgradeReactionMeasure(value);
        public static implicit operator double(IfcModulusOfLinearSubgradeReactionMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcModulusOfRotationalSubgradeReactionMeasure : IExpressValueType, IIfcDerivedMeasureValue, IfcModulusOfRotationalSubgradeReactionSelect
    {
        readonly double _value;
        public IfcModulusOfRotationalSubgradeReactionMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcModulusOfRotationalSubgradeReactionMeasure(double value) => new IfcModulusOfRotationalSubgradeReactionMeasure(value);
        public static implicit operator double(IfcModulusOfRotationalSubgradeReactionMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPressureMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcPressureMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcPressureMeasure(double value) => new IfcPressureMeasure(value);
        public static implicit operator double(IfcPressureMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcLinearMomentMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcLinearMomentMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcLinearMomentMeasure(double value) => new IfcLinearMomentMeasure(value);
        public static implicit operator double(IfcLinearMomentMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcLinearForceMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcLinearForceMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcLinearForceMeasure(double value) => new IfcLinearForceMeasure(value);
        public static implicit operator double(IfcLinearForceMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcForceMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcForceMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcForceMeasure(double value) => new IfcForceMeasure(value);
        public static implicit operator double(IfcForceMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcTorqueMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcTorqueMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcTorqueMeasure(double value) => new IfcTorqueMeasure(value);
        public static implicit operator double(IfcTorqueMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcThermalExpansionCoefficientMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcThermalExpansionCoefficientMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcThermalExpansionCoefficientMeasure(double value) => new IfcThermalExpansionCoefficientMeasure(value);
        public static implicit operator double(IfcThermalExpansionCoefficientMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcMassDensityMeasure : IExpressValueType, IIfcDerivedMeasureValue
    {
        readonly double _value;
        public IfcMassDensityMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcMassDensityMeasure(double value) => new IfcMassDensityMeasure(value);
        public static implicit operator double(IfcMassDensityMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcThermodynamicTemperatureMeasure : IExpressValueType, IIfcMeasureValue
    {
        readonly double _value;
        public IfcThermodynamicTemperatureMeasure(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcThermodynamicTemperatureMeasure(double value) => new IfcThermodynamicTemperatureMeasure(value);
        public static implicit operator double(IfcThermodynamicTemperatureMeasure value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcReal : IExpressValueType, IIfcSimpleValue
    {
        readonly double _value;
        public IfcReal(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcReal(double value) => new IfcReal(value);
        public static implicit operator double(IfcReal value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcParameterValue : IExpressValueType, IIfcMeasureValue, IIfcTrimmingSelect
    {
        readonly double _value;
        public IfcParameterValue(double value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(double);
        public static implicit operator IfcParameterValue(double value) => new IfcParameterValue(value);
        public static implicit operator double(IfcParameterValue value) => value._value;
        public override string ToString() => _value.ToString("R", CultureInfo.InvariantCulture);
    }
    public readonly struct IfcLabel : IExpressValueType, IIfcSimpleValue
    {
        readonly string _value;
        public IfcLabel(string value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(string);
        public static implicit operator IfcLabel(string value) => new IfcLabel(value);
        public static implicit operator string(IfcLabel value) => value._value;
        public override string ToString() => _value ?? "";
    }
    public readonly struct IfcText : IExpressValueType, IIfcSimpleValue
    {
        readonly string _value;
        public IfcText(string value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(string);
        public static implicit operator IfcText(string value) => new IfcText(value);
        public static implicit operator string(IfcText value) => value._value;
        public override string ToString() => _value ?? "";
    }
    public readonly struct IfcIdentifier : IExpressValueType, IIfcSimpleValue
    {
        readonly string _value;
        public IfcIdentifier(string value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(string);
        public static implicit operator IfcIdentifier(string value) => new IfcIdentifier(value);
        public static implicit operator string(IfcIdentifier value) => value._value;
        public override string ToString() => _value ?? "";
    }
    public readonly struct IfcInteger : IExpressValueType, IIfcSimpleValue
    {
        readonly long _value;
        public IfcInteger(long value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(long);
        public static implicit operator IfcInteger(long value) => new IfcInteger(value);
        public static implicit operator long(IfcInteger value) => value._value;
        public override string ToString() => _value.ToString(CultureInfo.InvariantCulture);
    }
    public readonly struct IfcPositiveInteger : IExpressValueType, IIfcMeasureValue
    {
        readonly long _value;
        public IfcPositiveInteger(long value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(long);
        public static implicit operator IfcPositiveInteger(long value) => new IfcPositiveInteger(value);
        public static implicit operator long(IfcPositiveInteger value) => value._value;
        public override string ToString() => _value.ToString(CultureInfo.InvariantCulture);
    }
    public readonly struct IfcDimensionCount : IExpressValueType
    {
        readonly long _value;
        public IfcDimensionCount(long value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(long);
        public static implicit operator IfcDimensionCount(long value) => new IfcDimensionCount(value);
        public static implicit operator long(IfcDimensionCount value) => value._value;
        public override string ToString() => _value.ToString(CultureInfo.InvariantCulture);
    }
    public readonly struct IfcCardinalPointReference : IExpressValueType
    {
        readonly long _value;
        public IfcCardinalPointReference(long value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(long);
        public static implicit operator IfcCardinalPointReference(long value) => new IfcCardinalPointReference(value);
        public static implicit operator long(IfcCardinalPointReference value) => value._value;
        public override string ToString() => _value.ToString(CultureInfo.InvariantCulture);
    }
    public readonly struct IfcBoolean : IExpressValueType, IIfcSimpleValue, IfcTranslationalStiffnessSelect, IfcRotationalStiffnessSelect, IfcModulusOfTranslationalSubgradeReactionSelect, IfcModulusOfRotationalSubgradeReactionSelect
    {
        readonly bool _value;
        public IfcBoolean(bool value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(bool);
        public static implicit operator IfcBoolean(bool value) => new IfcBoolean(value);
        public static implicit operator bool(IfcBoolean value) => value._value;
        public override string ToString() => _value ? "true" : "false";
    }
}

namespace Xbim.Ifc4.UtilityResource
{
    /// <summary>The 22-character form of a GUID used by IFC (base 64 over the alphabet below).</summary>
    public readonly struct IfcGloballyUniqueId : IExpressValueType
    {
        const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";
        readonly string _value;
        public IfcGloballyUniqueId(string value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(string);
        public static implicit operator IfcGloballyUniqueId(string value) => new IfcGloballyUniqueId(value);
        public static implicit operator string(IfcGloballyUniqueId value) => value._value;
        public override string ToString() => _value ?? "";

        public static IfcGloballyUniqueId NewId()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            var number = new System.Numerics.BigInteger(bytes.Concat(new byte[] { 0 }).ToArray());
            var chars = new char[22];
            for (int i = 21; i >= 0; i--)
            {
                chars[i] = Digits[(int)(number % 64)];
                number /= 64;
            }
            return new IfcGloballyUniqueId(new string(chars));
        }
    }
}

namespace Xbim.Ifc4.GeometryResource
{
    /// <summary>A straight segment of an indexed poly curve: the indices of its points.</summary>
    public readonly struct IfcLineIndex : IExpressValueType, IIfcSegmentIndexSelect
    {
        readonly IItemSet<IfcPositiveInteger> _value;
        public IfcLineIndex(ItemSet<IfcPositiveInteger> value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(ItemSet<IfcPositiveInteger>);
    }

    /// <summary>An arc segment of an indexed poly curve: the indices of its three points.</summary>
    public readonly struct IfcArcIndex : IExpressValueType, IIfcSegmentIndexSelect
    {
        readonly IItemSet<IfcPositiveInteger> _value;
        public IfcArcIndex(ItemSet<IfcPositiveInteger> value) { _value = value; }
        public object Value => _value;
        public Type UnderlyingSystemType => typeof(ItemSet<IfcPositiveInteger>);
    }
}
