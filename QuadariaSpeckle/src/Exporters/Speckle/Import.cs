/*
 * Converts Speckle structural objects (section profiles, 1D and 2D elements, meshes, planes,
 * loads, materials and nodes with restraints) into Quadaria model objects through overloads of
 * ToQuadaria3D. The point, vector and plane converters at the bottom are the building blocks that
 * every geometry-bearing converter calls. Beam loads take two paths: a single LoadBeam is
 * converted directly, while a list of LoadBeam objects is checked for a common load type, load
 * case, position and force-or-moment kind and then merged into one Quadaria load. The class holds
 * no state, so calls can come in any order. Unsupported profile types, face sizes and load types
 * raise exceptions rather than being skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Utilities;
using Speckle.Core.Models.Extensions;

namespace Quadaria.Exporters.Speckle
{
    /// <summary>
    /// Static extension class with no fields; each method builds a new Quadaria object from its
    /// Speckle input.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// Returns the tuple in the order (family, name, country). The family and country come from
        /// the detached props "Family" and "Country", and the profile name stands in for either one
        /// when that prop is missing or is not a string.
        /// </summary>
        private static (string, string, string) getFamilNameCountry(Objects.Structural.Properties.Profiles.SectionProfile section)
        {
            string name = section.name;
            string family = section.GetDetachedProp("Family") as string ?? name;
            string country = section.GetDetachedProp("Country") as string ?? name;
            return (family, name, country);
        }

        /// <summary>
        /// Looks up the default cross-section table by matching country, family and name, and
        /// returns the first match cast to CroSec_Beam. Only when nothing matches is a section
        /// built from the profile's own dimensions. A profile with no detached props matches only a
        /// table entry whose family and country both equal its name.
        /// </summary>
        public static CroSec_Beam ToQuadaria3D(this Objects.Structural.Properties.Profiles.SectionProfile sectionProfile)
        {
            var (family, name, country) = getFamilNameCountry(sectionProfile);
            CroSec_Beam croSec = null;
            var matches = Quadaria.GHopper.Utilities.GHUtils.readDefaultCrosecTable()
                .Where(c => c.Value.country_ == country && c.Value.family == family && c.Value.name == name);

            // A table match is returned as stored, so calculateProperties is not called on it
            // here; only freshly built sections reach that call.
            if (matches.Any())
            {
                croSec = (CroSec_Beam)matches.First().Value;
            }
            else
            {
                // Pattern order matters only for types related by inheritance; the first matching
                // case wins.
                switch (sectionProfile)
                {
                    case Objects.Structural.Properties.Profiles.ISection iSection:
                        croSec = ToQuadaria3D(iSection);
                        break;
                    case Objects.Structural.Properties.Profiles.Tee tee:
                        croSec = ToQuadaria3D(tee);
                        break;
                    case Objects.Structural.Properties.Profiles.Rectangular rectangular:
                        croSec = ToQuadaria3D(rectangular);
                        break;
                    case Objects.Structural.Properties.Profiles.Circular circular:
                        croSec = ToQuadaria3D(circular);
                        break;
                    case Objects.Structural.Properties.Profiles.Perimeter perimeter:
                        croSec = ToQuadaria3D(perimeter);
                        break;
                    // These four Speckle profile kinds are recognised but have no converter, so
                    // they throw NotImplementedException. Any other unknown type falls to the
                    // default case and throws a plain Exception.
                    case Objects.Structural.Properties.Profiles.Angle _:
                    case Objects.Structural.Properties.Profiles.Channel _:
                    case Objects.Structural.Properties.Profiles.Catalogue _:
                    case Objects.Structural.Properties.Profiles.Explicit _:
                        throw new NotImplementedException("Profile: " + sectionProfile.GetType().ToString() + " is not supported.");
                    default:
                        throw new Exception("Can't define cross section type.");
                }
                // Runs after the switch so that every section built from dimensions has its
                // derived properties computed before it is returned.
                croSec.calculateProperties();
            }
            return croSec;
        }

        /// <summary>
        /// Slot 0 takes the radius and slot 1 takes the wall thickness. The dims array is read from
        /// the section, filled in, then assigned back through the property.
        /// </summary>
        private static CroSec_Circle ToQuadaria3D(Objects.Structural.Properties.Profiles.Circular section)
        {
            var (family, name, country) = getFamilNameCountry(section);
            CroSec_Circle croSec = new CroSec_Circle(family, section.name, country, null, null);
            double?[] dims = croSec.dims;
            dims[0] = section.radius;
            dims[1] = section.wallThickness;
            croSec.dims = dims;
            return croSec;
        }

        /// <summary>
        /// Both flange slot pairs, 2/3 and 4/5, receive the same width and flange thickness, so the
        /// top and bottom flanges come out identical, for example width 200 and thickness 15 in
        /// both pairs.
        /// </summary>
        private static CroSec_I ToQuadaria3D(Objects.Structural.Properties.Profiles.ISection section)
        {
            var (family, name, country) = getFamilNameCountry(section);
            CroSec_I croSec = new CroSec_I(family, name, country, null, null);
            double?[] dims = croSec.dims;
            dims[0] = section.depth;
            dims[1] = section.webThickness;
            dims[2] = section.width;
            dims[3] = section.flangeThickness;
            dims[4] = section.width;
            dims[5] = section.flangeThickness;
            croSec.dims = dims;
            return croSec;
        }

        /// <summary>
        /// Uses the same six-slot layout as the I-section: depth, web thickness, then width and
        /// flange thickness written into both flange pairs.
        /// </summary>
        private static CroSec_Box ToQuadaria3D(Objects.Structural.Properties.Profiles.Rectangular section)
        {
            var (family, name, country) = getFamilNameCountry(section);
            CroSec_Box croSec = new CroSec_Box(family, name, country, null, null);
            double?[] dims = croSec.dims;
            dims[0] = section.depth;
            dims[1] = section.webThickness;
            dims[2] = section.width;
            dims[3] = section.flangeThickness;
            dims[4] = section.width;
            dims[5] = section.flangeThickness;
            croSec.dims = dims;
            return croSec;
        }

        /// <summary>
        /// Same slot layout as the I- and box sections, with width and flange thickness duplicated
        /// into slots 4 and 5.
        /// </summary>
        private static CroSec_T ToQuadaria3D(Objects.Structural.Properties.Profiles.Tee section)
        {
            var (family, name, country) = getFamilNameCountry(section);
            CroSec_T croSec = new CroSec_T(family, name, country, null, null);
            double?[] dims = croSec.dims;
            dims[0] = section.depth;
            dims[1] = section.webThickness;
            dims[2] = section.width;
            dims[3] = section.flangeThickness;
            dims[4] = section.width;
            dims[5] = section.flangeThickness;
            croSec.dims = dims;
            return croSec;
        }

        /// <summary>
        /// Accepts only outlines tagged with a true "IsTrapezoid" detached prop and a Rectangular
        /// shape type. A missing or non-bool prop counts as false and throws.
        /// </summary>
        private static CroSec_Trapezoid ToQuadaria3D(Objects.Structural.Properties.Profiles.Perimeter section)
        {
            bool isTrapezoid = (section.GetDetachedProp("IsTrapezoid") as bool?).GetValueOrDefault();
            if (!isTrapezoid || section.shapeType != Objects.Structural.ShapeType.Rectangular)
            {
                throw new NotImplementedException("Profile: " + section.name + " is not supported.");
            }

            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            UnitConversion cm = ucf.cm();
            // Casts the outline straight to a Polyline, so any other curve type throws
            // InvalidCastException. At least four points are read below.
            List<Point3> points = ((Objects.Geometry.Polyline)section.outline).GetPoints()
                .Select(point => ToQuadaria3D(point)).ToList();
            // Reads a fixed corner order: point 0 top right, 1 top left, 2 bottom left, 3 bottom
            // right. For example (10,5), (-10,5), (-15,-5), (15,-5) gives height 10, top width 20
            // and bottom width 30, each then passed through the cm conversion's toUnit.
            double height = cm.toUnit(points[1].Y - points[2].Y);
            double topWidth = cm.toUnit(points[0].X - points[1].X);
            double bottomWidth = cm.toUnit(points[3].X - points[2].X);

            var (family, name, country) = getFamilNameCountry(section);
            return new CroSec_Trapezoid(family, name, country, null, null, height, bottomWidth, topWidth);
        }

        /// <summary>
        /// Builds the beam from the baseline's start and end points, then sets the id, the
        /// eccentricity from end1Offset, the orientation and bending stiffness.
        /// </summary>
        public static BuilderBeam ToQuadaria3D(this Objects.Structural.Geometry.Element1D element)
        {
            BuilderBeam beam = new BuilderBeam(ToQuadaria3D(element.baseLine.start), ToQuadaria3D(element.baseLine.end));
            string id = element.name;
            // A purely numeric name is prefixed, so "42" becomes "elem1D_42"; names with any
            // non-digit, such as "B42", are kept unchanged.
            if (id != null && Regex.IsMatch(id, "^\\d+$"))
                id = "elem1D_" + id;
            // A null name ends up as an empty id.
            beam.id = id ?? string.Empty;
            beam.ecce_glo = ToQuadaria3D(element.end1Offset);

            // A local axis, when present, supplies the x, y and normal directions with an empty
            // angle list. Otherwise the orientation carries only the element's orientation angle
            // and null direction lists.
            if (element.localAxis != null)
            {
                Objects.Geometry.Plane localAxis = element.localAxis;
                beam.Ori = new BuilderElementStraightLineOrientation(new List<Vector3>() { ToQuadaria3D(localAxis.xdir) }, new List<Vector3>() { ToQuadaria3D(localAxis.ydir) }, new List<Vector3>() { ToQuadaria3D(localAxis.normal) }, new List<double>());
            }
            else
            {
                beam.Ori = new BuilderElementStraightLineOrientation(null, null, null, new List<double>() { element.orientationAngle });
            }

            //convert by beam type
            switch (element.type)
            {
                // Every listed axial or link-like type gets bending_stiff false; every other type,
                // including unlisted ones, is made bending-stiff.
                case Objects.Structural.Geometry.ElementType1D.Brace:
                case Objects.Structural.Geometry.ElementType1D.Bar:
                case Objects.Structural.Geometry.ElementType1D.Spring:
                case Objects.Structural.Geometry.ElementType1D.Tie:
                case Objects.Structural.Geometry.ElementType1D.Strut:
                case Objects.Structural.Geometry.ElementType1D.Link:
                case Objects.Structural.Geometry.ElementType1D.Damper:
                case Objects.Structural.Geometry.ElementType1D.Cable:
                case Objects.Structural.Geometry.ElementType1D.Spacer:
                    beam.bending_stiff = false;
                    break;
                default:
                    beam.bending_stiff = true;
                    break;
            }
            return beam;
        }

        /// <summary>
        /// Feeds the element to MeshToShell.solve as a one-face mesh, and passes the converted
        /// points and the solver's logger back through the out parameters.
        /// </summary>
        public static IEnumerable<BuilderShell> ToQuadaria3D(this Objects.Structural.Geometry.Element2D element, List<CroSec> croSecs, out List<Point3> points, out MessageLogger logger)
        {
            // All topology nodes become vertices, but the single face uses only indices 0, 1 and
            // 2, so a four-node element contributes just its first three nodes to the face.
            List<Point3> vertices = element.topology.ConvertAll(node => ToQuadaria3D(node));
            List<Mesh3> meshes = new List<Mesh3>() { new Mesh3(vertices, new List<Face3>() { new Face3(0, 1, 2) }) };
            bool isShell = false;
            // Only Shell property types produce shells. Fabric, every other type and a missing
            // property leave isShell false.
            switch (element.property?.type)
            {
                case Objects.Structural.PropertyType2D.Fabric:
                    isShell = false;
                    break;
                case Objects.Structural.PropertyType2D.Shell:
                    isShell = true;
                    break;
            }
            // The element name is the only id in the list, and the color and input point lists are
            // empty. The limit distance comes from the ini configuration.
            MeshToShell.solve(new List<Point3>(), meshes, IniConfigData.IniConfig.LimitDist, new List<string>() { element.name }, new List<Color>(), croSecs, isShell, new GuidGenerator(), out points, out List<BuilderShell> shells, out logger);
            return shells;
        }

        /// <summary>
        /// Reads Speckle's flat face list, where each face is a vertex count followed by that many
        /// vertex indices.
        /// </summary>
        public static Mesh3 ToQuadaria3D(this Objects.Geometry.Mesh mesh)
        {
            List<Point3> vertices = mesh.GetPoints().ConvertAll(p => ToQuadaria3D(p));
            List<Face3> faces = new List<Face3>();
            int faceSize = 3;
            // The step uses faceSize as set by the face just read. For [3,0,1,2, 4,2,3,4,5], i
            // goes 0 to 4 (triangle), then 4 to 9 (quad), ending the loop.
            for (int i = 0; i < mesh.faces.Count; i += faceSize + 1)
            {
                if (mesh.faces[i] == 3)
                {
                    faces.Add(new Face3(mesh.faces[i + 1], mesh.faces[i + 2], mesh.faces[i + 3]));
                    faceSize = 3;
                }
                else if (mesh.faces[i] == 4)
                {
                    faces.Add(new Face3(mesh.faces[i + 1], mesh.faces[i + 2], mesh.faces[i + 3], mesh.faces[i + 4]));
                    faceSize = 4;
                }
                else
                {
                    // Any count other than 3 or 4, for example an n-gon written with count 5,
                    // stops the whole conversion.
                    throw new Exception("Only triangular or quad faces are supported.");
                }
            }
            return new Mesh3(vertices, faces);
        }

        public static Plane3 ToQuadaria3D(this Objects.Geometry.Plane plane)
        {
            // Built from origin, x and y directions; the Speckle plane's normal is not passed.
            return new Plane3(ToQuadaria3D(plane.origin), ToQuadaria3D(plane.xdir), ToQuadaria3D(plane.ydir));
        }

        public static Point3 ToQuadaria3D(this Objects.Geometry.Point point) => new Point3(point.x, point.y, point.z);

        public static Vector3 ToQuadaria3D(this Objects.Geometry.Vector vector) => new Vector3(vector.x, vector.y, vector.z);

        /// <summary>
        /// Maps a force direction and its moment counterpart to the same axis, so X and XX both
        /// give (val,0,0). Directions outside the six listed return Vector3.Unset.
        /// </summary>
        public static Vector3 GetDirectionVector(Objects.Structural.Loading.LoadDirection direction, double val)
        {
            switch (direction)
            {
                case Objects.Structural.Loading.LoadDirection.X:
                case Objects.Structural.Loading.LoadDirection.XX:
                    return new Vector3(val, 0, 0);
                case Objects.Structural.Loading.LoadDirection.Y:
                case Objects.Structural.Loading.LoadDirection.YY:
                    return new Vector3(0, val, 0);
                case Objects.Structural.Loading.LoadDirection.Z:
                case Objects.Structural.Loading.LoadDirection.ZZ:
                    return new Vector3(0, 0, val);
                default:
                    return Vector3.Unset;
            }
        }

        /// <summary>
        /// Takes the gravity factors as a vector and keeps only the load case name.
        /// </summary>
        public static GravityLoad ToQuadaria3D(this Objects.Structural.Loading.LoadGravity gravity)
        {
            return new GravityLoad(ToQuadaria3D(gravity.gravityFactors), gravity.loadCase.name);
        }

        /// <summary>
        /// Combines several node loads into one force and one moment that are shared by every
        /// loaded node. All loads must belong to the same load case as the first one, otherwise an
        /// exception is thrown.
        /// </summary>
        public static IEnumerable<PointLoad> ToQuadaria3D(this IEnumerable<Objects.Structural.Loading.LoadNode> nodeLoad)
        {
            List<PointLoad> pointLoads = new List<PointLoad>();
            Vector3 force = Vector3.Zero;
            Vector3 moment = Vector3.Zero;
            string loadCaseName = string.Empty;
            bool local = false;
            bool first = true;
            foreach (var load in nodeLoad)
            {
                Vector3 vector = GetDirectionVector(load.direction, load.value);
                // The first load fixes the load case name that all later loads are compared with.
                if (first)
                {
                    loadCaseName = load.loadCase.name;
                    local = false;
                    first = false;
                }
                if (loadCaseName != load.loadCase.name)
                    throw new Exception("LoadCase did not match during conversion of pointloads.");
                // Relies on enum order: directions before XX are forces, and XX, YY and ZZ are
                // moments.
                if (load.direction < Objects.Structural.Loading.LoadDirection.XX)
                    force.Add(vector);
                else
                    moment.Add(vector);
            }
            // Collects the nodes of every load and removes exact coordinate duplicates, keeping
            // the first. Two loads on node (0,0,0) therefore produce one PointLoad there. Each
            // point gets the same force, moment and load case.
            foreach (var point in nodeLoad.SelectMany(l => l.nodes).Select(n => ToQuadaria3D(n)).GroupBy(p => (p.X, p.Y, p.Z)).Select(g => g.First()))
            {
                // Every point load here is created with local set to false.
                pointLoads.Add(new PointLoad(point, force, moment, loadCaseName, local));
            }
            return pointLoads;
        }

        /// <summary>
        /// Converts one node load into one PointLoad per node, each with the same vector. Unlike
        /// the list version, this one converts units.
        /// </summary>
        public static IEnumerable<PointLoad> ToQuadaria3D(this Objects.Structural.Loading.LoadNode nodeload)
        {
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            List<PointLoad> pointLoads = new List<PointLoad>();
            Vector3 force = Vector3.Zero;
            Vector3 moment = Vector3.Zero;
            // The force is converted with the kN factor and the moment with the kNm factor.
            Vector3 vector = GetDirectionVector(nodeload.direction, nodeload.value);
            // Only one of force or moment is set; the other stays Vector3.Zero.
            if (nodeload.direction < Objects.Structural.Loading.LoadDirection.XX)
                force.Add(ucf.kN().toBase(vector));
            else
                moment.Add(ucf.kNm().toBase(vector));
            foreach (var node in nodeload.nodes)
            {
                pointLoads.Add(new PointLoad(ToQuadaria3D(node), force, moment, nodeload.loadCase.name, false));
            }
            return pointLoads;
        }

        /// <summary>
        /// Converts one beam load. Load types other than Uniform, Linear and Point, as well as an
        /// all-zero distributed load, return null, so callers have to handle a null result.
        /// </summary>
        public static Load ToQuadaria3D(this Objects.Structural.Loading.LoadBeam load, List<Guid> beamGuids)
        {
            // Casts every referenced element to Element1D, which throws for other element types.
            // Names are deduplicated, so two references to beam "B1" give one id.
            List<string> elementIds = load.elements.Select(e => ((Objects.Structural.Geometry.Element1D)e).name).Distinct().ToList();
            // The global or local choice from the axis type is overridden by projected orientation
            // whenever isProjected is set.
            LoadOrientation orientation = load.loadAxisType == Objects.Structural.LoadAxisType.Global ? LoadOrientation.global : LoadOrientation.local;
            if (load.isProjected)
                orientation = LoadOrientation.proj;

            Vector3 loadNormal;
            // A load axis supplies the normal. Otherwise the direction picks a unit axis, and
            // every direction that is not X, XX, Y or YY, Z included, falls back to UnitZ.
            if (load.loadAxis != null)
            {
                loadNormal = ToQuadaria3D(load.loadAxis.definition.normal);
            }
            else
            {
                if (load.direction == Objects.Structural.Loading.LoadDirection.X || load.direction == Objects.Structural.Loading.LoadDirection.XX)
                {
                    loadNormal = Vector3.UnitX;
                }
                else if (load.direction == Objects.Structural.Loading.LoadDirection.Y || load.direction == Objects.Structural.Loading.LoadDirection.YY)
                {
                    loadNormal = Vector3.UnitY;
                }
                else
                {
                    loadNormal = Vector3.UnitZ;
                }
            }

            Vector3.Normalize(loadNormal);

            // Uniform and Linear both become distributed loads that use the positions and values
            // as given.
            if (load.loadType == Objects.Structural.Loading.BeamLoadType.Uniform || load.loadType == Objects.Structural.Loading.BeamLoadType.Linear)
            {
                List<double> positions = load.positions;
                List<double> loadvalues = load.values;
                // A single value without positions is expanded into a constant load over the full
                // length: values [-5] become positions [0, 1] with values [-5, -5].
                if (load.values.Count == 1 && load.positions == null)
                {
                    positions = new List<double>() { 0, 1 };
                    loadvalues = new List<double>() { load.values[0], load.values[0] };
                }

                // A load whose values are all zero is dropped by returning null instead of
                // creating an empty load.
                if (loadvalues.All(v => v == 0))
                    return null;
                else if (load.direction < Objects.Structural.Loading.LoadDirection.XX)
                    return new Quadaria.Loads.Beam.DistributedForce(elementIds, beamGuids, load.loadCase.name, orientation, loadNormal, positions, loadvalues);
                else
                    return new Quadaria.Loads.Beam.DistributedMoment(elementIds, beamGuids, load.loadCase.name, orientation, loadNormal, positions, loadvalues);
            }
            else if (load.loadType == Objects.Structural.Loading.BeamLoadType.Point)
            {
                // Puts the first value into the component of the load's axis, for example Y with
                // value 7 gives (0,7,0). Only the first position and value are used.
                Vector3 vector = Vector3.Zero;
                switch (load.direction)
                {
                    case Objects.Structural.Loading.LoadDirection.X:
                    case Objects.Structural.Loading.LoadDirection.XX:
                        vector.X += load.values[0];
                        break;
                    case Objects.Structural.Loading.LoadDirection.Y:
                    case Objects.Structural.Loading.LoadDirection.YY:
                        vector.Y += load.values[0];
                        break;
                    case Objects.Structural.Loading.LoadDirection.Z:
                    case Objects.Structural.Loading.LoadDirection.ZZ:
                        vector.Z += load.values[0];
                        break;
                }

                // Forces and moments are told apart by enum order, the same way as in the node
                // load converters.
                if (load.direction < Objects.Structural.Loading.LoadDirection.XX)
                    return new Quadaria.Loads.Beam.ConcentratedForce(elementIds, beamGuids, load.loadCase.name, load.positions[0], vector, orientation);
                else
                    return new Quadaria.Loads.Beam.ConcentratedMoment(elementIds, beamGuids, load.loadCase.name, load.positions[0], vector, orientation);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Merges several beam loads into one load. They must all share one load type; the first
        /// type then selects the builder. An empty list throws ArgumentOutOfRangeException when
        /// loadTypes[0] is read.
        /// </summary>
        public static Load ToQuadaria3D(this List<Objects.Structural.Loading.LoadBeam> loads, List<Guid> beamGuids)
        {
            List<Objects.Structural.Loading.BeamLoadType> loadTypes = loads.Select(l => l.loadType).Distinct().ToList();
            if (loadTypes.Count > 1)
                throw new Exception("Failed to import different loadtypes as single load.");

            switch (loadTypes[0])
            {
                case Objects.Structural.Loading.BeamLoadType.Point:
                    return BuildConcentratedLoad(loads, beamGuids);
                case Objects.Structural.Loading.BeamLoadType.Uniform:
                case Objects.Structural.Loading.BeamLoadType.Linear:
                // TriLinear is sent to the distributed builder along with Uniform and Linear;
                // Patch and any other type throw.
                case Objects.Structural.Loading.BeamLoadType.TriLinear:
                    return BuildDistributedLoad(loads, beamGuids);
                case Objects.Structural.Loading.BeamLoadType.Patch:
                    throw new Exception("Conversion of Speckle LoadBeam type 'Patch' not supported.");
                default:
                    throw new Exception("Failed to convert provided element loads");
            }
        }

        /// <summary>
        /// Sums several point loads on a beam into a single concentrated load. The first load fixes
        /// the load case, position, orientation and whether the result is a force or a moment, and
        /// every load must match these.
        /// </summary>
        private static Load BuildConcentratedLoad(List<Objects.Structural.Loading.LoadBeam> loads, List<Guid> beamGuids)
        {
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            List<string> elementIds = new List<string>();
            LoadOrientation orientation = loads[0].loadAxisType == Objects.Structural.LoadAxisType.Global ? LoadOrientation.global : LoadOrientation.local;
            if (loads[0].isProjected)
                orientation = LoadOrientation.proj;
            string loadCaseName = loads[0].loadCase.name;
            Vector3 vector = Vector3.Zero;
            double position = loads[0].positions[0];
            // Uses "> Z" for the moment test, which matches the "< XX" test used elsewhere given
            // the enum order X, Y, Z, XX, YY, ZZ.
            bool isMoment = loads[0].direction > Objects.Structural.Loading.LoadDirection.Z;

            foreach (var load in loads)
            {
                if (loadCaseName != load.loadCase.name)
                    throw new Exception("Failed to combine Concentrated Loads with different LC Names.");
                // Positions must be exactly equal; values that differ only by rounding also throw.
                if (position != load.positions[0])
                    throw new Exception("Failed to combine Concentrated Loads with different positions.");
                if (isMoment != (load.direction > Objects.Structural.Loading.LoadDirection.Z))
                    throw new Exception("Failed to combine Concentrated Loads: force switched to moment or vice versa");

                // Each load adds its first value to its axis component. Loads X=3 and Y=4 at
                // position 0.5 sum to (3,4,0) before unit conversion.
                switch (load.direction)
                {
                    case Objects.Structural.Loading.LoadDirection.X:
                    case Objects.Structural.Loading.LoadDirection.XX:
                        vector.X += load.values[0];
                        break;
                    case Objects.Structural.Loading.LoadDirection.Y:
                    case Objects.Structural.Loading.LoadDirection.YY:
                        vector.Y += load.values[0];
                        break;
                    case Objects.Structural.Loading.LoadDirection.Z:
                    case Objects.Structural.Loading.LoadDirection.ZZ:
                        vector.Z += load.values[0];
                        break;
                }
            }

            // The summed vector is converted to base units with the kN factor for forces or the
            // kNm factor for moments.
            if (!isMoment)
                return new Quadaria.Loads.Beam.ConcentratedForce(elementIds, beamGuids, loadCaseName, position, ucf.kN().toBase(vector), orientation);
            else
                return new Quadaria.Loads.Beam.ConcentratedMoment(elementIds, beamGuids, loadCaseName, position, ucf.kNm().toBase(vector), orientation);
        }

        /// <summary>
        /// Merges several distributed loads that share positions into one load. Each value index
        /// gets its own vector summed over all loads, its length becomes the magnitude, and the
        /// load direction is carried by a single normal.
        /// </summary>
        private static Load BuildDistributedLoad(List<Objects.Structural.Loading.LoadBeam> loads, List<Guid> beamGuids)
        {
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            UnitConversion kN = ucf.kN();
            UnitConversion kNm = ucf.kNm();
            List<string> elementIds = new List<string>();
            LoadOrientation orientation = loads[0].loadAxisType == Objects.Structural.LoadAxisType.Global ? LoadOrientation.global : LoadOrientation.local;
            if (loads[0].isProjected)
                orientation = LoadOrientation.proj;
            string loadCaseName = loads[0].loadCase.name;
            Vector3 loadNormal = Vector3.Zero;
            // One vector slot per value of the first load; every later load is indexed against
            // these slots and the first load's positions.
            List<Vector3> vectors = Enumerable.Repeat(Vector3.Zero, loads[0].values.Count).ToList();
            List<double> positions = loads[0].positions;
            bool isMoment = loads[0].direction > Objects.Structural.Loading.LoadDirection.Z;
            // When the first load has a load axis, its normal is used as it stands. Otherwise the
            // normal is built below from the summed values.
            bool hasLoadAxis = loads[0].loadAxis != null;
            if (hasLoadAxis)
                loadNormal = ToQuadaria3D(loads[0].loadAxis.definition.normal);

            foreach (var load in loads)
            {
                if (loadCaseName != load.loadCase.name)
                    throw new Exception("Failed to combine Distributed Loads with different LC Names.");
                // Compares the positions of each load with the first load's positions index by
                // index, so positions must be listed in the same order.
                for (int i = 0; i < positions.Count; i++)
                {
                    if (positions[i] != load.positions[i])
                        throw new Exception("Failed to combine Distributed Loads with different positions.");
                }
                if (isMoment != (load.direction > Objects.Structural.Loading.LoadDirection.Z))
                    throw new Exception("Failed to combine Distributed Loads: force switched to moment or vice versa");

                for (int i = 0; i < load.values.Count; i++)
                {
                    Vector3 vector = vectors[i];
                    switch (load.direction)
                    {
                        case Objects.Structural.Loading.LoadDirection.X:
                        case Objects.Structural.Loading.LoadDirection.XX:
                            // Without a load axis, each value is also added into the normal's
                            // matching component, so the normal points along the summed load.
                            if (!hasLoadAxis) loadNormal[0] += load.values[i];
                            vector[0] += load.values[i];
                            break;
                        case Objects.Structural.Loading.LoadDirection.Y:
                        case Objects.Structural.Loading.LoadDirection.YY:
                            if (!hasLoadAxis) loadNormal[1] += load.values[i];
                            vector[1] += load.values[i];
                            break;
                        case Objects.Structural.Loading.LoadDirection.Z:
                        case Objects.Structural.Loading.LoadDirection.ZZ:
                            if (!hasLoadAxis) loadNormal[2] += load.values[i];
                            vector[2] += load.values[i];
                            break;
                    }
                    // Writes the updated vector back into the list slot after it has been changed.
                    vectors[i] = vector;
                }
            }

            // Magnitudes are vector lengths and so never negative. Two Z loads with values -5 and
            // -5 give vectors (0,0,-5) and lengths of 5 after conversion, while the normal sums to
            // (0,0,-10) and normalises to (0,0,-1), so the sign is carried by the normal. X=3 and
            // Z=4 at one index give length 5 before conversion.
            List<double> loadvalues = new List<double>();
            foreach (Vector3 vector in vectors)
            {
                Vector3 converted = isMoment ? kNm.toBase(vector) : kN.toBase(vector);
                loadvalues.Add(converted.Length);
            }

            // All magnitudes zero means nothing to apply, and null is returned as in the
            // single-load converter.
            if (loadvalues.All(v => v == 0))
                return null;

            // Normalises the normal, so (0,0,-10) becomes (0,0,-1).
            loadNormal = Vector3.Normalize(loadNormal);
            if (!isMoment)
                return new Quadaria.Loads.Beam.DistributedForce(elementIds, beamGuids, loadCaseName, orientation, loadNormal, positions, loadvalues);
            else
                return new Quadaria.Loads.Beam.DistributedMoment(elementIds, beamGuids, loadCaseName, orientation, loadNormal, positions, loadvalues);
        }

        /// <summary>
        /// Tensile strength is positive and compressive strength negative. Concrete and steel
        /// override the generic strength; any other material uses plus and minus the absolute value
        /// of strength, so strength -30 gives 30 and -30.
        /// </summary>
        public static FemMaterial ToQuadaria3D(this Objects.Structural.Materials.StructuralMaterial material)
        {
            double tensileStrength = Math.Abs(material.strength);
            double compressiveStrength = -Math.Abs(material.strength);
            switch (material)
            {
                case Objects.Structural.Materials.Concrete concrete:
                    tensileStrength = concrete.tensileStrength;
                    compressiveStrength = -Math.Abs(concrete.compressiveStrength);
                    break;
                // Steel uses its yield strength for both limits, with the compressive one made
                // negative.
                case Objects.Structural.Materials.Steel steel:
                    tensileStrength = steel.yieldStrength;
                    compressiveStrength = -Math.Abs(steel.yieldStrength);
                    break;
            }
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            // Density goes through the "ForceToMass" conversion's toBase before it is stored.
            UnitConversion forceToMass = ucf["ForceToMass"];
            // The design code is passed in both the first and third argument slots, and the shear
            // modulus is passed twice. The flow hypothesis is left at its default value.
            return new FemMaterial_Isotrop(material.designCode, material.name, material.designCode, material.elasticModulus, material.shearModulus, material.shearModulus, forceToMass.toBase(material.density), tensileStrength, compressiveStrength, default(FemMaterial.FlowHypothesis), material.thermalExpansivity, null);
        }

        /// <summary>
        /// A restraint counts as a support when at least one code character is 'F' and none of its
        /// six spring stiffnesses is set.
        /// </summary>
        public static bool IsSupport(this Objects.Structural.Geometry.Restraint restraint)
        {
            return restraint.code.Contains("F") && !IsJoint(restraint);
        }

        /// <summary>
        /// Any non-zero stiffness among the three translational and three rotational ones makes the
        /// restraint a joint, which also keeps IsSupport false.
        /// </summary>
        public static bool IsJoint(this Objects.Structural.Geometry.Restraint restraint)
        {
            return restraint.stiffnessX != 0 || restraint.stiffnessY != 0 || restraint.stiffnessZ != 0 || restraint.stiffnessXX != 0 || restraint.stiffnessYY != 0 || restraint.stiffnessZZ != 0;
        }

        /// <summary>
        /// A node converts to its base point only; restraint and axis are ignored here.
        /// </summary>
        public static Point3 ToQuadaria3D(this Objects.Structural.Geometry.Node node)
        {
            return ToQuadaria3D(node.basePoint);
        }

        /// <summary>
        /// Each code character gives one degree-of-freedom flag, true only for 'F': "FFFRRR"
        /// becomes [true, true, true, false, false, false]. The list is as long as the code string.
        /// </summary>
        public static Support ToQuadaria3D(this Objects.Structural.Geometry.Node node, Objects.Structural.Geometry.Restraint restraint)
        {
            List<bool> _dofs_k = new List<bool>();
            foreach (var item in restraint.code)
            {
                if (item == 'F') _dofs_k.Add(true);
                else _dofs_k.Add(false);
            }
            // Nodes without a constraint axis get their support plane from world XY.
            Plane3 plane = node.constraintAxis == null ? Plane3.WorldXY : ToQuadaria3D(node.constraintAxis.definition);
            return new Support(ToQuadaria3D(node.basePoint), _dofs_k, plane);
        }
    }
}
