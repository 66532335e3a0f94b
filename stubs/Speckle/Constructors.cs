// Replacement of the Speckle Objects kit (Objects.*): the constructors the connector builds its objects with.
using System.Collections.Generic;
using Speckle.Core.Models;
using Objects.Geometry;
using Objects.Structural;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Analysis;
using Objects.Structural.Materials;
using Objects.Structural.Properties;
using Objects.Structural.Properties.Profiles;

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
        public Point(double x, double y, double z, string units = null, string applicationId = null)
        {
            this.x = x; this.y = y; this.z = z; this.units = units; this.applicationId = applicationId;
        }
        public string units { get; set; }
    }

    public partial class Vector
    {
        public Vector() { }
        public Vector(double x, double y, double z, string units = null, string applicationId = null)
        {
            this.x = x; this.y = y; this.z = z; this.units = units; this.applicationId = applicationId;
        }
        public string units { get; set; }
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

namespace Objects.Structural.Geometry
{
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

namespace Objects.Structural.Properties
{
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
