// Replacement of the Speckle Objects kit (Objects.*): the geometry and structural object classes the connector builds and reads.
using System;
using System.Collections.Generic;
using Objects;
using Speckle.Core.Models;
using Objects.Geometry;
using Objects.Primitive;
using Objects.Structural;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Analysis;
using Objects.Structural.Materials;
using Objects.Structural.Properties;
using Objects.Structural.Properties.Profiles;
using Objects.Structural.Results;

namespace Objects.Structural
{
    /// <summary>
    /// MaterialType has only these six members here, whereas the Objects kit's enum has more, such
    /// as Masonry, Glass and Tendon; a material kind named otherwise cannot be set here.
    /// </summary>
    public enum MaterialType { Aluminium, Concrete, Other, Rebar, Steel, Timber }
    /// <summary>
    /// ShapeType lacks the kit's other shapes, such as Angle, Channel and Box.
    /// </summary>
    public enum ShapeType { Circular, I, Rectangular, Tee }
    public enum PropertyType2D { Composite, Fabric, Shell }
    public enum LoadAxisType { Global, Local }
    /// <summary>
    /// AxisType has only Cartesian here; the kit's enum also has Cylindrical and Spherical.
    /// </summary>
    public enum AxisType { Cartesian }
}

namespace Objects.Structural.Geometry
{
    /// <summary>
    /// ElementType1D lacks members the kit's enum has, such as Column and Other.
    /// </summary>
    public enum ElementType1D { Bar, Beam, Brace, Cable, Damper, Link, Null, Rod, Spacer, Spring, Strut, Tie }
    public enum ElementType2D { Shell }
}

namespace Objects.Structural.Loading
{
    public enum LoadDirection { X, Y, Z, XX, YY, ZZ }
    /// <summary>
    /// LoadType keeps only Dead and Live here; the kit's enum also has kinds such as Wind, Snow and
    /// Thermal.
    /// </summary>
    public enum LoadType { Dead, Live }
    /// <summary>
    /// ActionType keeps only Permanent here; the kit's enum also has Variable and Accidental.
    /// </summary>
    public enum ActionType { Permanent }
    public enum BeamLoadType { Linear, Patch, Point, TriLinear, Uniform }
    /// <summary>
    /// CombinationType keeps only LinearAdd here; the kit's enum also has Envelope and other
    /// combination rules.
    /// </summary>
    public enum CombinationType { LinearAdd }
}

namespace Objects.Geometry
{
    public partial class Vector : Base
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class Point : Base
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class Plane : Base
    {
        public Vector normal { get; set; }
        public Point origin { get; set; }
        public Vector xdir { get; set; }
        public Vector ydir { get; set; }
    }
    public partial class Mesh : Base
    {
        public List<int> faces { get; set; }
        public double volume { get; set; }
    }
    public partial class Box : Base
    {
    }
    public partial class Line : Base, ICurve
    {
        public Box bbox { get; set; }
        public Interval domain { get; set; }
    }
    public partial class Polyline : Base, ICurve
    {
        public bool closed { get; set; }
    }
    public partial class Polycurve : Base, ICurve
    {
        public bool closed { get; set; }
        public List<ICurve> segments { get; set; }
    }
    public partial class Circle : Base, ICurve
    {
    }
    public partial class Arc : Base, ICurve
    {
        public double angleRadians { get; set; }
        public Interval domain { get; set; }
        public double endAngle { get; set; }
        public Point endPoint { get; set; }
        public Point midPoint { get; set; }
        public Plane plane { get; set; }
        public double radius { get; set; }
        public double startAngle { get; set; }
        public Point startPoint { get; set; }
        public string units { get; set; }
    }
    public partial class Surface : Base
    {
        public bool closedU { get; set; }
        public bool closedV { get; set; }
        public int degreeU { get; set; }
        public int degreeV { get; set; }
        public Interval domainU { get; set; }
        public Interval domainV { get; set; }
        public List<double> knotsU { get; set; }
        public List<double> knotsV { get; set; }
        public bool rational { get; set; }
    }
    public partial class ControlPoint : Point
    {
    }
}

namespace Objects.Primitive
{
    public partial class Interval : Base
    {
    }
}

namespace Objects.Structural.Geometry
{
    public partial class Node : Base
    {
        public Point basePoint { get; set; }
        public Axis constraintAxis { get; set; }
        public Restraint restraint { get; set; }
        public string units { get; set; }
    }
    public partial class Element1D : Base
    {
        public Line baseLine { get; set; }
        public List<Mesh> displayValue { get; set; }
        public Vector end1Offset { get; set; }
        public Restraint end1Releases { get; set; }
        public Restraint end2Releases { get; set; }
        public Plane localAxis { get; set; }
        public string name { get; set; }
        public double orientationAngle { get; set; }
        public Node orientationNode { get; set; }
        public Property1D property { get; set; }
        public ElementType1D type { get; set; }
        public string units { get; set; }
    }
    public partial class Element2D : Base
    {
        public List<Mesh> displayValue { get; set; }
        public string name { get; set; }
        public List<Polycurve> openings { get; set; }
        public Property2D property { get; set; }
        public List<Node> topology { get; set; }
        public ElementType2D type { get; set; }
        public string units { get; set; }
    }
    public partial class Element3D : Base
    {
    }
    public partial class Restraint : Base
    {
        public string code { get; set; }
        public double stiffnessX { get; set; }
        public double stiffnessXX { get; set; }
        public double stiffnessY { get; set; }
        public double stiffnessYY { get; set; }
        public double stiffnessZ { get; set; }
        public double stiffnessZZ { get; set; }
        public string units { get; set; }
    }
    public partial class Axis : Base
    {
    }
}

namespace Objects.Structural.Loading
{
    public partial class Load : Base
    {
        // Every load of the connector (its own gap, strain and temperature loads too) belongs to a load case.
        public LoadCase loadCase { get; set; }
        public string units { get; set; }
    }
    public partial class LoadBeam : Load
    {
        public LoadDirection direction { get; set; }
        public List<Base> elements { get; set; }
        public bool isProjected { get; set; }
        public Axis loadAxis { get; set; }
        public LoadAxisType loadAxisType { get; set; }
        public BeamLoadType loadType { get; set; }
        public List<double> positions { get; set; }
        public List<double> values { get; set; }
    }
    public partial class LoadNode : Load
    {
        public LoadDirection direction { get; set; }
        public List<Node> nodes { get; set; }
        public double value { get; set; }
    }
    public partial class LoadCase : Base
    {
        public string name { get; set; }
    }
    public partial class LoadCombination : Base
    {
        public List<Base> loadCases { get; set; }
        public List<double> loadFactors { get; set; }
    }
    public partial class LoadGravity : Load
    {
        public Vector gravityFactors { get; set; }
    }
}

namespace Objects.Structural.Analysis
{
    public partial class Model : Base
    {
        public List<Base> elements { get; set; }
        public List<Base> loads { get; set; }
        public List<Base> nodes { get; set; }
        public List<Base> restraints { get; set; }
    }
    public partial class ModelInfo : Base
    {
        public ModelSettings settings { get; set; }
    }
    public partial class ModelSettings : Base
    {
        public ModelUnits modelUnits { get; set; }
    }
    public partial class ModelUnits : Base
    {
    }
}

namespace Objects.Structural.Materials
{
    public partial class StructuralMaterial : Base
    {
        public double cost { get; set; }
        public double dampingRatio { get; set; }
        public double density { get; set; }
        public string designCode { get; set; }
        public double elasticModulus { get; set; }
        public double materialSafetyFactor { get; set; }
        public string name { get; set; }
        public double shearModulus { get; set; }
        public double strength { get; set; }
        public double thermalExpansivity { get; set; }
    }
    public partial class Steel : StructuralMaterial
    {
        public double yieldStrength { get; set; }
    }
    public partial class Concrete : StructuralMaterial
    {
        public double compressiveStrength { get; set; }
        public double tensileStrength { get; set; }
    }
    public partial class Timber : StructuralMaterial
    {
    }
}

namespace Objects.Structural.Properties
{
    public partial class Property : Base
    {
        public string name { get; set; }
    }
    public partial class Property1D : Property
    {
        public StructuralMaterial material { get; set; }
        public SectionProfile profile { get; set; }
    }
    public partial class Property2D : Property
    {
        public StructuralMaterial material { get; set; }
        public double thickness { get; set; }
        public PropertyType2D type { get; set; }
    }
    public partial class Property3D : Property
    {
    }
    public partial class PropertySpring : Property
    {
    }
    public partial class PropertyMass : Property
    {
    }
    public partial class PropertyDamper : Property
    {
    }
}

namespace Objects.Structural.Properties.Profiles
{
    public partial class SectionProfile : Base
    {
        public double area { get; set; }
        public double Iyy { get; set; }
        public double Izz { get; set; }
        public double J { get; set; }
        public double Ky { get; set; }
        public double Kz { get; set; }
        public string name { get; set; }
        public string units { get; set; }
        public double weight { get; set; }
    }
    public partial class Rectangular : SectionProfile
    {
        public double depth { get; set; }
        public double flangeThickness { get; set; }
        public ShapeType shapeType { get; set; }
        public double webThickness { get; set; }
        public double width { get; set; }
    }
    public partial class Circular : SectionProfile
    {
        public double radius { get; set; }
        public ShapeType shapeType { get; set; }
        public double wallThickness { get; set; }
    }
    public partial class Tee : SectionProfile
    {
        public double depth { get; set; }
        public double flangeThickness { get; set; }
        public ShapeType shapeType { get; set; }
        public double webThickness { get; set; }
        public double width { get; set; }
    }
    public partial class ISection : SectionProfile
    {
        public double depth { get; set; }
        public double flangeThickness { get; set; }
        public ShapeType shapeType { get; set; }
        public double webThickness { get; set; }
        public double width { get; set; }
    }
    public partial class Perimeter : SectionProfile
    {
        public ICurve outline { get; set; }
        public ShapeType shapeType { get; set; }
    }
    public partial class Channel : SectionProfile
    {
    }
    public partial class Angle : SectionProfile
    {
    }
    public partial class Catalogue : SectionProfile
    {
    }
    public partial class Explicit : SectionProfile
    {
    }
}

namespace Objects.Structural.Results
{
    public partial class Result1D : Base
    {
    }
}

namespace Objects
{
    /// <summary>A curve of the Objects kit (line, polyline, polycurve, arc, circle).</summary>
    public interface ICurve { }
}
