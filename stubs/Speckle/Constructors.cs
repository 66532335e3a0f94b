// Replacement of the Speckle Objects kit (Objects.*): the constructors the connector builds its objects with.
using System;
using System.Collections.Generic;
using Objects.Primitive;
using Speckle.Core.Models;
using Objects.Geometry;
using Objects.Structural;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Analysis;
using Objects.Structural.Materials;
using Objects.Structural.Properties;
using Objects.Structural.Properties.Profiles;
using Objects.Structural.Results;

namespace Objects.Primitive
{
    public partial class Interval
    {
        public Interval() { }
        public Interval(double start, double end) { this.start = start; this.end = end; }
        public double start { get; set; }
        public double end { get; set; }
    }
}

namespace Objects.Geometry
{
    public partial class Point
    {
        public Point() { }
        /// <summary>
        /// Units default to null in this stub, unlike the Speckle Objects kit, whose Point
        /// constructor defaults them to meters; a point built without units here carries none.
        /// </summary>
        public Point(double x, double y, double z, string units = null, string applicationId = null)
        {
            this.x = x; this.y = y; this.z = z; this.units = units; this.applicationId = applicationId;
        }
        public string units { get; set; }
    }

    public partial class Vector
    {
        public Vector() { }
        /// <summary>
        /// As with Point, units default to null here, whereas the Speckle Objects kit's Vector
        /// constructor defaults them to meters.
        /// </summary>
        public Vector(double x, double y, double z, string units = null, string applicationId = null)
        {
            this.x = x; this.y = y; this.z = z; this.units = units; this.applicationId = applicationId;
        }
        public string units { get; set; }
        // Scaling, as the connector scales forces to kN (LoadExport, Export).
        public static Vector operator *(Vector v, double s) => new Vector(v.x * s, v.y * s, v.z * s, v.units, v.applicationId);
    }

    public partial class Line
    {
        public Line() { }
        public Line(Point start, Point end, string units = null, string applicationId = null)
        {
            this.start = start; this.end = end; this.units = units; this.applicationId = applicationId;
        }
        public Point start { get; set; }
        public Point end { get; set; }
        public string units { get; set; }
    }

    public partial class Plane
    {
        public Plane() { }
        public Plane(Point origin, Vector normal, Vector xdir, Vector ydir, string units = null, string applicationId = null)
        {
            this.origin = origin; this.normal = normal; this.xdir = xdir; this.ydir = ydir; this.units = units; this.applicationId = applicationId;
        }
        public string units { get; set; }
    }
}

namespace Objects.Geometry
{
    public partial class Polyline
    {
        public Polyline() { }
        public Polyline(List<double> coordinates, string units = null, string applicationId = null)
        {
            value = coordinates; this.units = units; this.applicationId = applicationId;
        }
        public List<double> value { get; set; } = new List<double>();
        public string units { get; set; }

        /// <summary>The vertices, read from the flat coordinate list (x, y, z per point).</summary>
        public List<Point> GetPoints() => Points(value, units);

        internal static List<Point> Points(List<double> coordinates, string units)
        {
            var points = new List<Point>();
            // The loop only reads whole x, y, z triples, so a list whose length is not a multiple
            // of three loses its last one or two values without notice (seven values give two
            // points). This differs from the Speckle Objects kit, whose Polyline.GetPoints throws
            // an exception on such a malformed list.
            for (int i = 0; i + 2 < coordinates.Count; i += 3)
                points.Add(new Point(coordinates[i], coordinates[i + 1], coordinates[i + 2], units));
            return points;
        }
    }

    public partial class Mesh
    {
        public Mesh() { }
        public Mesh(List<double> vertices, List<int> faces, List<int> colors = null, List<double> textureCoordinates = null, string units = null, string applicationId = null)
        {
            this.vertices = vertices; this.faces = faces; this.colors = colors ?? new List<int>();
            this.textureCoordinates = textureCoordinates ?? new List<double>(); this.units = units; this.applicationId = applicationId;
        }
        public List<double> vertices { get; set; }
        public List<int> colors { get; set; }
        public List<double> textureCoordinates { get; set; }
        public string units { get; set; }

        public List<Point> GetPoints() => Polyline.Points(vertices, units);
    }

    public partial class Circle
    {
        public Circle() { }
        public Circle(Plane plane, double radius, string units = null, string applicationId = null)
        {
            this.plane = plane; this.radius = radius; this.units = units; this.applicationId = applicationId;
        }
        public Plane plane { get; set; }
        public double radius { get; set; }
        public string units { get; set; }
    }

    public partial class Box
    {
        public Box() { }
        public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize, string units = null)
        {
            this.basePlane = basePlane; this.xSize = xSize; this.ySize = ySize; this.zSize = zSize; this.units = units;
        }
        public Plane basePlane { get; set; }
        public Interval xSize { get; set; }
        public Interval ySize { get; set; }
        public Interval zSize { get; set; }
        public string units { get; set; }
    }

    public partial class ControlPoint
    {
        public ControlPoint() { }
        public ControlPoint(double x, double y, double z, double weight, string units = null) : base(x, y, z, units) { this.weight = weight; }
        public double weight { get; set; }
    }

    public partial class Polycurve
    {
        public Polycurve() { }
        public Polycurve(string units, string applicationId = null) { this.units = units; this.applicationId = applicationId; }
        public string units { get; set; }
    }

    /// <summary>A NURBS curve: control point coordinates (x, y, z per point), knots and weights.</summary>
    public class Curve : Base, ICurve
    {
        public int degree { get; set; }
        public bool periodic { get; set; }
        public List<double> points { get; set; } = new List<double>();
        public List<double> knots { get; set; } = new List<double>();
        public List<double> weights { get; set; } = new List<double>();
        public Polyline displayValue { get; set; }
        public string units { get; set; }
    }

    public partial class Surface
    {
        public Surface() { }
        public Surface(string units, string applicationId = null) { this.units = units; this.applicationId = applicationId; }
        public string units { get; set; }
        public List<List<ControlPoint>> controlPoints { get; private set; }
        public void SetControlPoints(List<List<ControlPoint>> points) { controlPoints = points; }
    }
}

namespace Objects.Structural.Geometry
{
    public partial class Element1D
    {
        public Element1D() { }
        public Element1D(Line baseLine, Property1D property, ElementType1D type, string name, Restraint end1Releases, Restraint end2Releases, Vector end1Offset, Vector end2Offset, Plane localAxis)
        {
            this.baseLine = baseLine; this.property = property; this.type = type; this.name = name;
            this.end1Releases = end1Releases; this.end2Releases = end2Releases;
            this.end1Offset = end1Offset; this.end2Offset = end2Offset; this.localAxis = localAxis;
        }
        public Vector end2Offset { get; set; }
    }

    public partial class Element2D
    {
        public Element2D() { }
        public Element2D(List<Node> nodes, Property2D property) { topology = nodes; this.property = property; }
    }

    public partial class Axis
    {
        public Axis() { }
        public Axis(string name, AxisType axisType, Plane definition)
        {
            this.name = name; this.axisType = axisType; this.definition = definition;
        }
        public string name { get; set; }
        public AxisType axisType { get; set; }
        public Plane definition { get; set; }
    }

    public partial class Restraint
    {
        public Restraint() { }
        public Restraint(string code) { this.code = code; }
        public Restraint(string code, double stiffnessX, double stiffnessY, double stiffnessZ, double stiffnessXX, double stiffnessYY, double stiffnessZZ)
        {
            this.code = code;
            this.stiffnessX = stiffnessX; this.stiffnessY = stiffnessY; this.stiffnessZ = stiffnessZ;
            this.stiffnessXX = stiffnessXX; this.stiffnessYY = stiffnessYY; this.stiffnessZZ = stiffnessZZ;
        }
    }

    public partial class Node
    {
        public Node() { }
        public Node(Point basePoint, string name = null, Restraint restraint = null, Axis constraintAxis = null)
        {
            this.basePoint = basePoint; this.name = name; this.restraint = restraint; this.constraintAxis = constraintAxis;
        }
        public string name { get; set; }
        // The form the connector calls with the node's spring, mass and damper (ElementExport).
        public Node(Point basePoint, string name, Restraint restraint, Axis constraintAxis, Objects.Structural.Properties.PropertySpring springProperty, Objects.Structural.Properties.PropertyMass massProperty, Objects.Structural.Properties.PropertyDamper damperProperty)
            : this(basePoint, name, restraint, constraintAxis)
        {
            this.springProperty = springProperty; this.massProperty = massProperty; this.damperProperty = damperProperty;
        }
        public Objects.Structural.Properties.PropertySpring springProperty { get; set; }
        public Objects.Structural.Properties.PropertyMass massProperty { get; set; }
        public Objects.Structural.Properties.PropertyDamper damperProperty { get; set; }
    }
}

namespace Objects.Structural.Loading
{
    public partial class LoadCase
    {
        public LoadCase() { }
        public LoadCase(string name, LoadType loadType, string group = null, ActionType actionType = default, string description = null)
        {
            this.name = name; this.loadType = loadType; this.group = group; this.actionType = actionType; this.description = description;
        }
        public LoadType loadType { get; set; }
        public string group { get; set; }
        public ActionType actionType { get; set; }
        public string description { get; set; }
    }

    public partial class LoadCombination
    {
        public LoadCombination() { }
        public LoadCombination(string name, List<Base> loadCases, List<double> loadFactors, CombinationType combinationType)
        {
            this.name = name; this.loadCases = loadCases; this.loadFactors = loadFactors; this.combinationType = combinationType;
        }
        public string name { get; set; }
        public CombinationType combinationType { get; set; }
    }
}

namespace Objects.Structural.Loading
{
    public partial class Load
    {
        public string name { get; set; }
    }

    public partial class LoadGravity
    {
        public LoadGravity() { }
        public LoadGravity(LoadCase loadCase, Vector gravityFactors, string name = null)
        {
            this.loadCase = loadCase; this.gravityFactors = gravityFactors; this.name = name;
        }
    }

    public partial class LoadNode
    {
        public LoadNode() { }
        public LoadNode(LoadCase loadCase, List<Node> nodes, Axis loadAxis, LoadDirection direction, double value, string name = null)
        {
            this.loadCase = loadCase; this.nodes = nodes; this.loadAxis = loadAxis; this.direction = direction; this.value = value; this.name = name;
        }
        public Axis loadAxis { get; set; }
    }

    public partial class LoadBeam
    {
        public LoadBeam() { }
        public LoadBeam(LoadCase loadCase, List<Base> elements, BeamLoadType loadType, LoadDirection direction, LoadAxisType loadAxisType, List<double> values, List<double> positions, bool isProjected, string name = null)
        {
            this.loadCase = loadCase; this.elements = elements; this.loadType = loadType; this.direction = direction;
            this.loadAxisType = loadAxisType; this.values = values; this.positions = positions; this.isProjected = isProjected; this.name = name;
        }
    }
}

namespace Objects.Structural.Materials
{
    public partial class StructuralMaterial
    {
        public StructuralMaterial() { }
        protected StructuralMaterial(MaterialType materialType, string name, string grade, string family, string designCode, double elasticModulus, double strength,
            double poissonsRatio, double shearModulus, double density, double thermalExpansivity, double dampingRatio)
        {
            this.materialType = materialType; this.name = name; this.grade = grade; this.family = family; this.designCode = designCode;
            this.elasticModulus = elasticModulus; this.strength = strength; this.poissonsRatio = poissonsRatio; this.shearModulus = shearModulus;
            this.density = density; this.thermalExpansivity = thermalExpansivity; this.dampingRatio = dampingRatio;
        }
        public MaterialType materialType { get; set; }
        public string grade { get; set; }
        public string family { get; set; }
        public double poissonsRatio { get; set; }
    }

    public partial class Steel
    {
        public Steel() { }
        public Steel(string name, string grade, string family, string designCode, double elasticModulus, double yieldStrength, double ultimateStrength,
            double maxStrain, double poissonsRatio, double shearModulus, double density, double thermalExpansivity, double dampingRatio)
            : base(MaterialType.Steel, name, grade, family, designCode, elasticModulus, yieldStrength, poissonsRatio, shearModulus, density, thermalExpansivity, dampingRatio)
        {
            this.yieldStrength = yieldStrength; this.ultimateStrength = ultimateStrength; this.maxStrain = maxStrain;
        }
        public double ultimateStrength { get; set; }
        public double maxStrain { get; set; }
    }

    public partial class Concrete
    {
        public Concrete() { }
        public Concrete(string name, string grade, string family, string designCode, double elasticModulus, double compressiveStrength, double tensileStrength,
            double flexuralStrength, double maxCompressiveStrain, double maxTensileStrain, double maxAggregateSize, bool lightweight,
            double poissonsRatio, double shearModulus, double density, double thermalExpansivity, double dampingRatio)
            : base(MaterialType.Concrete, name, grade, family, designCode, elasticModulus, compressiveStrength, poissonsRatio, shearModulus, density, thermalExpansivity, dampingRatio)
        {
            this.compressiveStrength = compressiveStrength; this.tensileStrength = tensileStrength; this.flexuralStrength = flexuralStrength;
            this.maxCompressiveStrain = maxCompressiveStrain; this.maxTensileStrain = maxTensileStrain; this.maxAggregateSize = maxAggregateSize; this.lightweight = lightweight;
        }
        public double flexuralStrength { get; set; }
        public double maxCompressiveStrain { get; set; }
        public double maxTensileStrain { get; set; }
        public double maxAggregateSize { get; set; }
        public bool lightweight { get; set; }
    }

    public partial class Timber
    {
        public Timber() { }
        public Timber(string name, string grade, string species, string family, string designCode, double strength, double elasticModulus,
            double poissonsRatio, double shearModulus, double density, double thermalExpansivity, double dampingRatio)
            : base(MaterialType.Timber, name, grade, family, designCode, elasticModulus, strength, poissonsRatio, shearModulus, density, thermalExpansivity, dampingRatio)
        {
            this.species = species;
        }
        public string species { get; set; }
    }
}

namespace Objects.Structural.Properties
{
    public partial class Property2D
    {
        public Property2D() { }
        public Property2D(string name, StructuralMaterial material, PropertyType2D propertyType, double thickness)
        {
            this.name = name; this.material = material; type = propertyType; this.thickness = thickness;
        }
    }

    public partial class Property1D
    {
        public Property1D() { }
        public Property1D(string name, StructuralMaterial material, SectionProfile shapeDefinition)
        {
            this.name = name; this.material = material; profile = shapeDefinition;
        }
    }
}

namespace Objects.Structural.Analysis
{
    public partial class ModelInfo
    {
        public ModelInfo() { }
        public ModelInfo(string name, string description, string projectNumber, string projectName, ModelSettings settings, string initials, string application)
        {
            this.name = name; this.description = description; this.projectNumber = projectNumber; this.projectName = projectName;
            this.settings = settings; this.initials = initials; this.application = application;
        }
        public string name { get; set; }
        public string description { get; set; }
        public string projectNumber { get; set; }
        public string projectName { get; set; }
        public string initials { get; set; }
        public string application { get; set; }
    }

    public partial class ModelSettings
    {
        public ModelSettings() { }
        public ModelSettings(ModelUnits modelUnits, string designCode, string coordinateSystem, double tolerance)
        {
            this.modelUnits = modelUnits; this.designCode = designCode; this.coordinateSystem = coordinateSystem; this.tolerance = tolerance;
        }
        public string designCode { get; set; }
        public string coordinateSystem { get; set; }
        public double tolerance { get; set; }
    }

    /// <summary>The unit names of a model; a unit system named "imperial" gives feet and kips, any other SI units.</summary>
    public partial class ModelUnits
    {
        public ModelUnits() { }
        public ModelUnits(Enum unitSystem)
        {
            bool imperial = string.Equals(unitSystem?.ToString(), "imperial", StringComparison.OrdinalIgnoreCase);
            length = sections = displacements = imperial ? "ft" : "m";
            force = imperial ? "kip" : "kN";
            mass = imperial ? "lb" : "kg";
            temperature = imperial ? "F" : "C";
            angle = "rad";
        }
        public string length { get; set; }
        public string sections { get; set; }
        public string displacements { get; set; }
        public string force { get; set; }
        public string mass { get; set; }
        public string temperature { get; set; }
        public string angle { get; set; }
    }

    public partial class Model
    {
        public Model() { }
        public Model(ModelInfo specs, List<Base> nodes, List<Base> elements, List<Base> loads, List<Base> restraints, List<Base> properties, List<Base> materials)
        {
            this.specs = specs; this.nodes = nodes; this.elements = elements; this.loads = loads;
            this.restraints = restraints; this.properties = properties; this.materials = materials;
        }
        public ModelInfo specs { get; set; }
        public List<Base> properties { get; set; }
        public List<Base> materials { get; set; }
    }
}

namespace Objects.Structural.Results
{
    /// <summary>The results at one position of a 1D element for one load case or combination.</summary>
    public partial class Result1D
    {
        public Result1D() { }
        public Result1D(Element1D element, Base resultCase, float position,
            float dispX, float dispY, float dispZ, float rotXX, float rotYY, float rotZZ,
            float forceX, float forceY, float forceZ, float momentXX, float momentYY, float momentZZ,
            float axialStress, float shearStressY, float shearStressZ, float bendingStressYPos, float bendingStressYNeg,
            float bendingStressZPos, float bendingStressZNeg, float combinedStressMax, float combinedStressMin)
        {
            this.element = element; this.resultCase = resultCase; this.position = position;
            this.dispX = dispX; this.dispY = dispY; this.dispZ = dispZ; this.rotXX = rotXX; this.rotYY = rotYY; this.rotZZ = rotZZ;
            this.forceX = forceX; this.forceY = forceY; this.forceZ = forceZ; this.momentXX = momentXX; this.momentYY = momentYY; this.momentZZ = momentZZ;
            this.axialStress = axialStress; this.shearStressY = shearStressY; this.shearStressZ = shearStressZ;
            this.bendingStressYPos = bendingStressYPos; this.bendingStressYNeg = bendingStressYNeg;
            this.bendingStressZPos = bendingStressZPos; this.bendingStressZNeg = bendingStressZNeg;
            this.combinedStressMax = combinedStressMax; this.combinedStressMin = combinedStressMin;
        }
        public Element1D element { get; set; }
        public Base resultCase { get; set; }
        public float position { get; set; }
        public float dispX { get; set; }
        public float dispY { get; set; }
        public float dispZ { get; set; }
        public float rotXX { get; set; }
        public float rotYY { get; set; }
        public float rotZZ { get; set; }
        public float forceX { get; set; }
        public float forceY { get; set; }
        public float forceZ { get; set; }
        public float momentXX { get; set; }
        public float momentYY { get; set; }
        public float momentZZ { get; set; }
        public float axialStress { get; set; }
        public float shearStressY { get; set; }
        public float shearStressZ { get; set; }
        public float bendingStressYPos { get; set; }
        public float bendingStressYNeg { get; set; }
        public float bendingStressZPos { get; set; }
        public float bendingStressZNeg { get; set; }
        public float combinedStressMax { get; set; }
        public float combinedStressMin { get; set; }
    }
}
