/*
 * Builds a SAP2000 .s2k text export. Each ExportBuilder step (cross sections, materials, nodes,
 * supports, elements, loads, load cases) is forwarded to an s2kFormatter, which accumulates the
 * table content. newProduct clears the name sets used to suppress duplicates and replaces the
 * formatter with one seeded with header tables. finishProduct copies the formatter's errors into
 * the error log, and GetProduct returns the accumulated text. A membrane is written as one polygon
 * area when its brep boundary is planar, made only of lines and free of inner openings; otherwise
 * it is written as one area per mesh face. CalculateMembraneProperties turns a vertex list into
 * joint references, a perimeter and a centroid for either path.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria
{
    namespace Exporters
    {
        /// <summary>
        /// Per-area data handed to formatter.AddAreaConnectivity. Joints maps an order number (1,
        /// 2, ...) to at most four named node references, so IsMutliOrder becomes true once an area
        /// has more than four vertices.
        /// </summary>
        struct MembraneProperties
        {
            public Point3 Centroid { get; set; }
            public string CroSecName { get; set; }
            public Dictionary<int, List<(string, object)>> Joints { get; set; }
            public bool IsMutliOrder => Joints.Keys.Count > 1;
            public double Perimeter { get; set; }
        }

        /// Builder class for Export to SAP 2000.
        public class BuilderS2K : ExportBuilder
        {
            #region Private Fields

            /// <summary>
            /// Names of load-case combinations already written; buildLoadCase returns early when
            /// HashSet.Add reports a repeat.
            /// </summary>
            private HashSet<string> loadcaseCombinations = new HashSet<string>();
            private MessageLogger logger = new MessageLogger();
            /// <summary>
            /// Names of the per-face height sections created during mesh export, so each distinct
            /// rounded height gets only one section-properties entry per product.
            /// </summary>
            private HashSet<string> optimizedCrossSectionNames = new HashSet<string>();
            /// <summary>
            /// Names of single load cases already written as pattern, case and assignment entries.
            /// </summary>
            private HashSet<string> patternDefinitions = new HashSet<string>();
            /// <summary>
            /// Factor from the internal length unit to centimetres, fixed at construction; it is
            /// used only to format heights into generated section names.
            /// </summary>
            private readonly double to_cm;
            /// <summary>
            /// Distance tolerance used by model.NodeInd to match a membrane vertex to an existing
            /// node.
            /// </summary>
            private double limitDist = 1e-6;
            private s2kFormatter formatter = new s2kFormatter();
            /// <summary>
            /// Tolerance passed to the planarity and inner-opening checks that decide between
            /// polygon and mesh export.
            /// </summary>
            private double tolerancePlanar = 1e-3;

            #endregion Private Fields

            #region Public Constructors

            public BuilderS2K()
            {
                UnitConversionCollection uconv = UnitsConversionFactory.Conv().InOutConversion;
                // toUnit(1.0) converts one internal length unit, so the result is a multiplier;
                // e.g. if lengths are in metres it would be 100.
                to_cm = uconv["cm"].toUnit(1.0);
            }

            #endregion Public Constructors

            #region Public Properties

            /// <summary>
            /// Exposes the warnings this class adds directly, such as variable shell heights and
            /// inner openings that force mesh export.
            /// </summary>
            public MessageLogger Log => logger;

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Beam sections become frame section properties, and shells become area section
            /// properties. Any other cross-section type produces nothing here.
            /// </summary>
            public override void buildCroSec(CrossSections.CroSec cs)
            {
                switch (cs)
                {
                    case CrossSections.CroSec_Beam cs_Beam:
                        formatter.AddFrameSectionProperties(cs_Beam);
                        break;

                    case CrossSections.CroSec_Shell cs_Shell:
                        // Variable height only triggers a warning here; per-face height sections
                        // are created later in BuildModelMembraneAsMeshFaces, and the polygon path
                        // substitutes "Default_Shell".
                        if (!cs_Shell.uniformHeight())
                        {
                            logger.Add("Variable heights detected in shell cross section: \"" + cs_Shell.name + "\"." +
                                "If export does not default to mesh-export, \"Default_Shell\" cross-section will be applied.",
                                ErrorLevel.Warning);
                        }

                        // A shell section named "optimized" gets no section-properties entry at
                        // this point.
                        if (cs_Shell.name != "optimized")
                        {
                            formatter.AddAreaSectionProperties(cs_Shell);
                        }
                        break;
                }
            }

            /// <summary>
            /// For frames, the order of the formatter calls is connectivity, design procedure,
            /// section assignment and load transfer, plus a release assignment for beams that carry
            /// a joint. For a membrane, the || short-circuits: with no underlying brep, the polygon
            /// attempt is never made and mesh export runs directly. Mesh export also runs when the
            /// polygon attempt returns false.
            /// </summary>
            public override void buildElement(ModelElement element, Model model)
            {
                switch (element)
                {
                    case ModelElementStraightLine line:
                        formatter.AddFrameConnectivity(line, model);
                        formatter.AddFrameDesignProcedures(line);
                        formatter.AddFrameSectionAssignments(line);
                        formatter.AddFrameLoadTransferOptions(line);

                        if (line is ModelBeam beamElement && beamElement.joint != null)
                        {
                            formatter.AddFrameReleaseAssignments(beamElement.ind, beamElement.joint);
                        }
                        break;

                    case ModelMembrane membrane:
                        if (membrane.mesh.UnderlyingBrep is null || !BuildModelMembraneAsPlanarPolygon(membrane, model))
                        {
                            BuildModelMembraneAsMeshFaces(membrane, model);
                        }
                        break;
                }
            }

            /// <summary>
            /// Each element load is dispatched by its runtime type; a load matching none of the
            /// cases is reported through logErrorMsg and skipped, while the remaining loads are
            /// still exported.
            /// </summary>
            public override void buildElementLoad(ModelElement element, Model model)
            {
                foreach (ElementLoad load in element.Elem_loads)
                {
                    switch (load)
                    {
                        case StrainLoad straindLoad:
                            BuildStrainLoad(straindLoad, element);
                            break;

                        case ConcentratedLoad concentratedLoad:
                            BuildConcentratedLoad(concentratedLoad, element, model);
                            break;

                        case DistributedLoad distributedLoad:
                            formatter.AddFrameLoadDistributed(distributedLoad, element, model);
                            break;

                        default:
                            logErrorMsg(string.Format("Could not export load of type {0}.", load.GetType()));
                            break;
                    }
                }
            }

            /// <summary>
            /// A load component is written as a load pattern, a load case and an assignment, all
            /// under the same name. A combination is written as a combination definition. Both
            /// kinds are deduplicated by name, so repeated calls for the same index add nothing.
            /// </summary>
            public override void buildLoadCase(int loadcaseIndex, Model model)
            {
                LoadCaseCombination loadCase = model.lcActivation.LoadCaseCombinations[loadcaseIndex];

                if (loadCase.isLoadComponent())
                {
                    string name = loadCase.Name;

                    // Has load-case already been exported
                    if (!patternDefinitions.Add(name))
                        return;

                    // The pattern type is "Dead" only when the model's gravities contain an entry
                    // under the load case's name; e.g. a gravity registered for "LC1" makes LC1 a
                    // Dead pattern, and every other name is "Other".
                    string loadPatternType = (model.gravities.ContainsKey(loadCase.Name)) ? "Dead" : "Other";
                    formatter.AddLoadPatternDefinitions(name, loadPatternType);
                    formatter.AddLoadCaseDefinitions(name, loadPatternType);
                    formatter.AddLoadCaseLoadAssignments(name, name);
                }
                else
                {
                    // Has combination already been exported
                    if (!loadcaseCombinations.Add(loadCase.Name))
                        return;

                    formatter.AddLoadCaseCombinationDefinitions(loadCase);
                }
            }

            /// <summary>
            /// The general and basic mechanical tables are written for every material. Steel-like
            /// families also get the steel table and concrete families the concrete table; timber
            /// families and unknown families get only the two general tables.
            /// </summary>
            public override void buildMaterial(FemMaterial material, int ind)
            {
                formatter.AddMaterialPropertiesGeneral(material);
                formatter.AddMaterialPropertiesBasicMechanical(material);
                switch (material.family)
                {
                    case "Aluminium":
                    case "ReinfSteel":
                    case "Steel":
                        formatter.AddMaterialPropertiesSteel(material);
                        break;

                    case "Concrete":
                    case "LightweightConcrete":
                        formatter.AddMaterialPropertiesConcrete(material);
                        break;

                    case "ConiferousTimber":
                    case "GlulamTimber":
                    case "Hardwood":
                    case "Wood":
                    default:
                        break;
                }
            }

            public override void buildMeshLoad(MeshLoad m)
            {
            }

            public override void buildPointDisplacement(PointDisplacement pointdisplacement)
            {
                formatter.AddJointLoadsGroundDisplacement(pointdisplacement);
            }

            public override void buildPointLoad(PointLoad pointload)
            {
                formatter.AddJointLoadsForce(pointload);
            }

            /// <summary>
            /// The two local-axes tables are written only when the support has its own local
            /// coordinate system; otherwise only the restraint assignment appears.
            /// </summary>
            public override void buildSupport(Support s)
            {
                formatter.AddJointRestraintAssignment(s);

                if (s.hasLocalCoosys)
                {
                    formatter.AddJointLocalAxesAssignmentsTypical(s);
                    formatter.AddJointLocalAxesAssignmentsAdvanced(s);
                }
            }

            public override void buildVertex(Node node)
            {
                formatter.AddJointCoordinates(node);
            }

            /// <summary>
            /// Formatter errors are moved into the error log only here, so errors raised while
            /// building stay unreported until this call.
            /// </summary>
            public override void finishProduct()
            {
                foreach (var error in formatter.Errors)
                {
                    logErrorMsg(error);
                }
            }

            /// <summary>
            /// Because newProduct replaces the formatter, the text returned covers only what was
            /// built since the last newProduct.
            /// </summary>
            public string GetProduct() => formatter.GetContent();

            public override void newProduct()
            {
                // Sets used to avoid duplicates are reset so each product starts empty.
                loadcaseCombinations.Clear();
                optimizedCrossSectionNames.Clear();
                patternDefinitions.Clear();
                // A fresh formatter discards all tables of the previous product, and the four
                // header tables are then added before any model data.
                formatter = new s2kFormatter();
                formatter.AddInfoProgramControl();
                formatter.AddInfoCoordinateSystem();
                formatter.AddInfoMassSource();
                formatter.AddJointPatternDefinitions();
            }

            #endregion Public Methods

            #region Private Methods

            /// <summary>
            /// Returns false to request mesh export when the surface is not planar within
            /// tolerancePlanar, when it has inner openings (a warning is logged for this case), or
            /// when any boundary segment is not a line. When none of these applies, it writes a
            /// single area whose joints are the start points of the exploded boundary segments, and
            /// returns true.
            /// </summary>
            private bool BuildModelMembraneAsPlanarPolygon(ModelMembrane membrane, Model model)
            {
                if (!ExportUtilities.IsPlanarSurface(membrane, tolerancePlanar, out IBrep brep, out ICurve edge))
                {
                    return false;
                }

                if (ExportUtilities.GetInnerOpenings(brep, tolerancePlanar, out ICurve[] openings))
                {
                    logger.Add($"Inner openings detected in shell: \"{membrane.ind}\". " +
                        $"Defaulting to mesh export.",
                        ErrorLevel.Warning);
                    return false;
                }

                ExportUtilities.DeconstructEdgeCurve(edge, out List<Point3> vertices, out List<CurveSegementType> segmentTypes, out List<ICurve> curves);
                if (!segmentTypes.All(t => t == CurveSegementType.Line))
                {
                    return false;
                }

                List<Point3> segmentStarts = new List<Point3>();
                // Taking only the start of each segment avoids repeating shared corners, since one
                // segment's end is the next one's start; for a rectangle made of four line
                // segments this gives its four corners.
                foreach (var segment in edge.Explode())
                {
                    segmentStarts.Add(segment.PointAtStart);
                }

                MembraneProperties properties = new MembraneProperties();
                // A variable-height section cannot be represented by one polygon, so the area
                // falls back to the "Default_Shell" section named in the buildCroSec warning.
                if (membrane.crosec.uniformHeight())
                {
                    properties = CalculateMembraneProperties(model, membrane.crosec.name, segmentStarts);
                }
                else
                {
                    properties = CalculateMembraneProperties(model, "Default_Shell", segmentStarts);
                }

                formatter.AddAreaConnectivity(properties, segmentStarts.Count);
                return true;
            }

            /// <summary>
            /// Writes one area per mesh face. Face vertex indices are resolved to positions in
            /// mesh.Vertices in face order, and the face area computed by the mesh is passed on,
            /// which the polygon path does not do.
            /// </summary>
            private void BuildModelMembraneAsMeshFaces(ModelMembrane membrane, Model model)
            {
                IMesh mesh = membrane.mesh;
                for (int i = 0; i < mesh.Faces.Count; i++)
                {
                    Face3 face = mesh.Faces[i];
                    List<Point3> vertices = Enumerable.Range(0, face.nVertices).Select(index => mesh.Vertices[face[index]]).ToList();
                        
                    MembraneProperties properties;
                    if (membrane.crosec.uniformHeight())
                    {
                        properties = CalculateMembraneProperties(model, membrane.crosec.name, vertices);
                    }
                    else
                    {
                        // heights() is indexed by face index, so it is expected to hold one height
                        // per face in face order. Example: section "Slab" with height 0.25 and
                        // to_cm 100 gives the name "Slab_25.00".
                        double height = membrane.crosec.heights()[i];
                        string name = membrane.crosec.name + "_" + (height * to_cm).ToString("F2");
                        // HashSet.Add is true only for a new name, so faces whose heights round to
                        // the same two decimals in cm share a single section, which is defined
                        // from the first such face's height.
                        if (optimizedCrossSectionNames.Add(name))
                        {
                            formatter.AddAreaSectionProperties(name, membrane.crosec.name, height);
                        }
                        properties = CalculateMembraneProperties(model, name, vertices);
                    }

                    double area = mesh.faceArea(face, out Vector3 normal);
                    formatter.AddAreaConnectivity(properties, vertices.Count, area);
                }
            }

            /// <summary>
            /// Joint references are grouped four per order. Vertices 0–3 become Joint1–Joint4 of
            /// order 1, and vertices 4–7 restart at Joint1 in order 2. With six vertices, order 1
            /// holds Joint1–Joint4 and order 2 holds Joint1–Joint2. The perimeter sums consecutive
            /// distances, and the centroid is the plain average of the vertices.
            /// </summary>
            private MembraneProperties CalculateMembraneProperties(Model model, string croSecName, List<Point3> vertices)
            {
                Dictionary<int, List<(string, object)>> joints = new Dictionary<int, List<(string, object)>>();
                double perimeter = 0.0;
                Point3 centroid = Point3.Zero;
                int jointNumber = 1, order = 1;

                joints[order] = new List<(string, object)>();
                for (int i = 0; i < vertices.Count; ++i)
                {
                    if (i != 0 && i % 4 == 0)
                    {
                        order += 1;
                        joints[order] = new List<(string, object)>();
                        jointNumber = 1;
                    }
                    // Each joint stores the index of the model node found within limitDist of the
                    // vertex, boxed as object for the formatter.
                    joints[order].Add(($"Joint{jointNumber}", model.NodeInd(vertices[i], limitDist)));
                    jointNumber += 1;

                    if (i < vertices.Count - 1)
                    {
                        perimeter += vertices[i].DistanceTo(vertices[i + 1]);
                    }
                    centroid += vertices[i];
                }

                // The closing edge from the last vertex back to the first is added only for three
                // or more vertices; with two vertices the single distance is already the whole
                // perimeter.
                if (vertices.Count > 2)
                {
                    perimeter += vertices[vertices.Count - 1].DistanceTo(vertices[0]);
                }

                centroid /= vertices.Count;

                return new MembraneProperties()
                {
                    Centroid = centroid,
                    CroSecName = croSecName,
                    Joints = joints,
                    Perimeter = perimeter,
                };
            }

            /// <summary>
            /// Translational and rotational gap loads are reported as not exportable and skipped;
            /// every other concentrated load becomes a frame point load.
            /// </summary>
            private void BuildConcentratedLoad(ConcentratedLoad load, ModelElement element, Model model)
            {
                if (load is TranslationalGap || load is RotationalGap)
                {
                    logErrorMsg($"Load of type \"{load.GetType()}\" can not be exported.");
                    return;
                }

                formatter.AddFrameLoadPoint(load, element, model);
            }

            /// <summary>
            /// Temperature loads are routed to BuildTemperatureLoad. Other strain loads become
            /// frame or area strain entries depending on the element type, and any other element
            /// type produces no output.
            /// </summary>
            private void BuildStrainLoad(StrainLoad load, ModelElement element)
            {
                switch (load)
                {
                    case TemperatureLoad temperatureLoad:
                        BuildTemperatureLoad(temperatureLoad, element);
                        break;

                    default:
                        switch (element)
                        {
                            case ModelElementStraightLine straightLine:
                                formatter.AddFrameLoadStrain(load, straightLine);
                                break;

                            case ModelMembrane membrane:
                                formatter.AddAreaLoadStrain(load, membrane);
                                break;
                        }
                        break;
                }
            }

            /// <summary>
            /// Only straight-line elements and membranes produce temperature entries; for any other
            /// element type the load is silently dropped.
            /// </summary>
            private void BuildTemperatureLoad(TemperatureLoad load, ModelElement element)
            {
                switch (element)
                {
                    case ModelElementStraightLine straightLine:
                        formatter.AddFrameLoadTemperature(load, straightLine);
                        break;

                    case ModelMembrane membrane:
                        formatter.AddAreaLoadTemperature(load, membrane);
                        break;
                }
            }

            #endregion Private Methods
        }
    }
}
