/*
 * Turns a model into SAP2000 table text by passing each part (nodes, supports, materials,
 * sections, elements, loads, load cases) to one Sap2000TableCollection, which builds the tables
 * and reports errors. The ExportBuilder<string> base calls the overridden Build methods.
 * NewProduct starts a fresh formatter, clears the name sets and writes the basic info tables.
 * FinishProduct copies the formatter's errors into the log, and GetProduct returns the text. Three
 * hash sets make sure each load pattern, combination and generated shell section is written only
 * once per product. A membrane is written as one planar polygon when possible; otherwise each mesh
 * face becomes its own area.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Nodes;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Exporters.SAP2000
{
    public sealed class Sap2000Builder : ExportBuilder<string>
    {
        /// <summary>
        /// Result of converting 1 into the "cm" unit; used only to scale shell heights into the
        /// generated section names.
        /// </summary>
        private readonly double to_cm;
        /// <summary>
        /// Distance tolerance passed to model.NodeInd when matching area vertices to existing
        /// nodes.
        /// </summary>
        private double limitDist = 1e-6;
        /// <summary>
        /// Tolerance for both the planarity check and the inner-opening detection of membrane
        /// breps.
        /// </summary>
        private double tolerancePlanar = 1e-3;

        private Sap2000TableCollection formatter = new Sap2000TableCollection();

        /// <summary>
        /// Pattern names already written; HashSet.Add returning false stops a second call with the
        /// same name from writing duplicate rows.
        /// </summary>
        private HashSet<string> patternDefinitions = new HashSet<string>();
        private HashSet<string> loadcaseCombinations = new HashSet<string>();

        /// <summary>
        /// Names of per-face sections already generated for variable-height shells, so faces with
        /// equal rounded heights share one section row.
        /// </summary>
        private HashSet<string> optimizedCrossSectionNames = new HashSet<string>();

        public Sap2000Builder(MessageLogger logger = null) : base(logger)
        {
            UnitConversionCollection conv_coll_basic = UnitsConversionFactory.Conv().InOutConversion;
            to_cm = conv_coll_basic["cm"].toUnit(1);
        }

        public override void BuildCroSec(CroSec croSec)
        {
            switch (croSec)
            {
                case CroSec_Beam crosecBeam:
                    formatter.AddFrameSectionProperties(crosecBeam);
                    break;
                case CroSec_Shell crosecShell:
                    // Add shell cross-section
                    if (!crosecShell.uniformHeight())
                        AddWarning("Variable heights detected in shell cross section: \"" + crosecShell.name + 
                            "\"." + "If export does not default to mesh-export, \"Default_Shell\" cross-section will be applied.");
                    // No area section row is written here for a shell section named "optimized".
                    if (crosecShell.name != "optimized")
                        formatter.AddAreaSectionProperties(crosecShell);
                    break;
            }
        }
        public override void BuildElement(ModelElement element, Model model)
        {
            switch (element)
            {
                case ModelElementStraightLine lineElement:
                    // Add frame connectivity
                    formatter.AddFrameConnectivity(lineElement, model);

                    // Add frame design procedures
                    formatter.AddFrameDesignProcedures(lineElement);

                    // Add frame cross-section assignments
                    formatter.AddFrameSectionAssignments(lineElement);

                    // Add frame load transfer options
                    formatter.AddFrameLoadTransferOptions(lineElement);

                    // Only beams with a joint get release rows, keyed by the beam's index.
                    if (lineElement is ModelBeam beam && beam.joint != null)
                        // Add frame releases and partial fixities
                        formatter.AddFrameReleaseAssignments(beam.ind, beam.joint);
                    break;
                case ModelMembrane membrane:
                    // Mesh export
                    if (membrane.mesh.UnderlyingBrep is null || !BuildModelMembraneAsPlanarPolygon(membrane, model))
                        BuildModelMembraneAsMeshFaces(membrane, model);
                    break;
            }
        }
        public override void BuildElementLoad(ModelElement element, Model model)
        {
            foreach (ElementLoad load in element.Elem_loads)
            {
                switch (load)
                {
                    case StrainLoad strainLoad:
                        BuildStrainLoad(strainLoad, element);
                        break;
                    case ConcentratedLoad concentratedLoad:
                        BuildConcentratedLoad(concentratedLoad, element, model);
                        break;
                    case DistributedLoad distributedLoad:
                        formatter.AddFrameLoadDistributed(distributedLoad, element, model);
                        break;
                    default:
                        // Unrecognised load types add a warning rather than an error, so the
                        // export still completes.
                        AddWarning(string.Format("Failed to export load of type {0}.", load.GetType()));
                        break;
                }
            }
        }
        public override void BuildLoadCase(int loadcaseIndex, Model model)
        {
            LoadCaseCombination loadcase = model.lcActivation.LoadCaseCombinations[loadcaseIndex];
            // A load component becomes its own pattern, load case and assignment. Any other entry
            // is written as a combination definition.
            if (loadcase.isLoadComponent())
            {
                string pattern_name = loadcase.Name;
                if (!patternDefinitions.Add(pattern_name)) return;
                // Patterns whose name is a key in model.gravities are typed "Dead"; all others are
                // "Other".
                string pattern_type = model.gravities.ContainsKey(loadcase.Name) ? "Dead" : "Other";
                // A self-weight multiplier of 1.0 is written for dead patterns only; others get 0.
                double pattern_self_weight = pattern_type == "Dead" ? 1.0 : 0.0;

                // Pattern definition
                formatter.AddLoadPatternDefinitions(pattern_name, pattern_type, pattern_self_weight);

                // Loadcase definition
                formatter.AddLoadCaseDefinitions(pattern_name, pattern_type);

                // Pattern assignment 
                formatter.AddLoadCaseLoadAssignments(pattern_name, pattern_name);
            }
            else
            {
                if (!loadcaseCombinations.Add(loadcase.Name)) return;
                formatter.AddLoadCaseCombinationDefinitions(loadcase);
            }
        }
        public override void BuildMaterial(FemMaterial material, int ind)
        {
            formatter.AddMaterialPropertiesGeneral(material);

            formatter.AddMaterialPropertiesBasicMechanical(material);

            // Every material gets the general and mechanical rows. Timber families, and any family
            // not listed, get no design-specific table.
            switch (material.family)
            {
                case "Steel":
                case "Aluminium":
                case "ReinfSteel":
                    formatter.AddMaterialPropertiesSteel(material);
                    break;
                case "Concrete":
                case "LightweightConcrete":
                    formatter.AddMaterialPropertiesConcrete(material);
                    break;
                case "Wood":
                case "Hardwood":
                case "ConiferousTimber":
                case "GlulamTimber":
                    break;
            }
        }
        /// <summary>
        /// Mesh loads add no rows to the output.
        /// </summary>
        public override void BuildMeshLoad(MeshLoad meshLoad)
        {
        }
        public override void BuildPointDisplacement(PointDisplacement pointdisplacement)
        {
            formatter.AddJointLoadsGroundDisplacement(pointdisplacement);
        }
        public override void BuildPointLoad(PointLoad pointload)
        {
            formatter.AddJointLoadsForce(pointload);
        }
        public override void BuildSupport(Support support)
        {
            // Joint restraints
            formatter.AddJointRestraintAssignment(support);

            // Joint local axes
            // do not export if cosys is standard
            if (support.hasLocalCoosys)
            {
                formatter.AddJointLocalAxesAssignmentsTypical(support);
                formatter.AddJointLocalAxesAssignmentsAdvanced(support);
            }
        }
        public override void BuildVertex(Node node)
        {
            // Add joint coordinates
            formatter.AddJointCoordinates(node);
        }
        public override void FinishProduct()
        {
            // Must run after all Build calls so every error the formatter collected reaches this
            // builder's log.
            foreach (string error in formatter.Errors)
                AddError(error);
        }
        public override string GetProduct()
        {
            return formatter.GetContent();
        }
        public override void NewProduct()
        {
            ClearLog();
            // Reset SapFormater
            formatter = new Sap2000TableCollection();
            patternDefinitions.Clear();
            loadcaseCombinations.Clear();
            optimizedCrossSectionNames.Clear();

            // _Basic_ info
            formatter.AddInfoProgramControl();
            formatter.AddInfoCoordinateSystem();
            formatter.AddInfoMassSource();

            // Basic properties
            formatter.AddJointPatternDefinitions();
        }
        /// <summary>
        /// Returns true only when the membrane was written as one area. It succeeds only if the
        /// surface is planar within tolerancePlanar, has no inner openings and its outer boundary
        /// consists only of straight spans.
        /// </summary>
        private bool BuildModelMembraneAsPlanarPolygon(ModelMembrane membrane, Model model)
        {
            // Check that shell surface is on a plane, and if brep contains inner openings, create a mesh
            if (!ExportUtilities.IsPlanarSurface(membrane, tolerancePlanar, out IBrep outerBrep, out ICurve outerCurve))
                return false;

            if (ExportUtilities.GetInnerOpenings(outerBrep, tolerancePlanar, out IList<ICurve> innerOpenings))
            {
                AddWarning($"Inner openings detected in shell: \"{membrane.ind}\". " +
                    $"Defaulting to mesh export.");
                return false;
            }

            // Check if shell corners are connected by line segments
            ExportUtilities.DeconstructCurve(outerCurve, out innerOpenings, out IList<CurveSpanType> types);

            if (!types.All(t => t == CurveSpanType.Line))
                return false;

            // Destruct outer curve
            List<Point3> pts = new List<Point3>();
            // The start point of each exploded segment gives one corner, so the closing edge back
            // to the first corner is implied, not repeated.
            foreach (ICurve line in outerCurve.Explode())
                pts.Add(line.PointAtStart);

            // Write shell connectivity and instances
            MembraneProperties properties = membrane.crosec.uniformHeight() ? 
                CalculateMembraneProperties(model, membrane.crosec.name, pts) : 
                CalculateMembraneProperties(model, "Default_Shell", pts);
            formatter.AddAreaConnectivity(properties, pts.Count);
            return true;
        }
        private void BuildModelMembraneAsMeshFaces(ModelMembrane membrane, Model model)
        {
            // Destruct mesh into vertices and triangles
            IMesh mesh = membrane.mesh;

            // Each face is written as its own area, and for variable-height sections face i takes
            // heights()[i].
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
                    double height = membrane.crosec.heights()[i];
                    // For example, with to_cm of 100, a height of 0.2 on section "S" gives
                    // "S_20.00".
                    string name = membrane.crosec.name + "_" + (height * to_cm).ToString("F2");
                    if (optimizedCrossSectionNames.Add(name))
                        formatter.AddAreaSectionProperties(name, membrane.crosec.name, height);
                    properties = CalculateMembraneProperties(model, name, vertices);
                }

                // Write shell connectivity data and instances
                double area = mesh.faceArea(face, out Vector3 _);
                formatter.AddAreaConnectivity(properties, vertices.Count, area);
            }
        }
        /// <summary>
        /// Splits the vertices into joint groups of at most four, numbered from 1, with keys
        /// Joint1..Joint4 restarting in each group. For example, six vertices give group 1 with
        /// v0..v3 and group 2 with Joint1=v4 and Joint2=v5. It also sums the perimeter and averages
        /// the vertices into a centroid.
        /// </summary>
        private MembraneProperties CalculateMembraneProperties(Model model, string croSecName, List<Point3> vertices)
        {
            Dictionary<int, List<(string, object)>> joints = new Dictionary<int, List<(string, object)>>();
            double perimeter = 0;
            Point3 centroid = Point3.Zero;

            int k = 1;
            int j = 1;
            joints[j] = new List<(string, object)>();
            for (int i = 0; i < vertices.Count; i++)
            {
                // Starts a new group every fourth vertex after the first, resetting the joint
                // counter k.
                if (i != 0 && i % 4 == 0)
                {
                    j++;
                    joints[j] = new List<(string, object)>();
                    k = 1;
                }
                // Each vertex is stored as the index of the model node found within limitDist, not
                // as coordinates.
                joints[j].Add(($"Joint{k}", model.NodeInd(vertices[i], limitDist)));
                k++;

                // The last vertex is skipped here because the closing edge is added after the
                // loop.
                if (i < vertices.Count - 1) perimeter += vertices[i].DistanceTo(vertices[i + 1]);
                centroid += vertices[i];
            }
            // The closing edge is added only for three or more vertices, so two vertices count
            // their single segment once.
            if (vertices.Count > 2) perimeter += vertices[vertices.Count - 1].DistanceTo(vertices[0]);

            centroid /= vertices.Count;

            MembraneProperties properties = new MembraneProperties()
            {
                Centroid = centroid,
                CroSecName = croSecName,
                Joints = joints,
                Perimeter = perimeter
            };

            return properties;
        }
        private void BuildConcentratedLoad(ConcentratedLoad load, ModelElement element, Model model)
        {
            // Gap loads produce a warning and are skipped; all other concentrated loads are
            // written as frame point loads.
            if (load is TranslationalGap || load is RotationalGap)
            {
                AddWarning($"Load of type \"{load.GetType()}\" can not be exported.");
                return;
            }
            // Point load
            formatter.AddFrameLoadPoint(load, element, model);
        }
        private void BuildStrainLoad(StrainLoad load, ModelElement element)
        {
            switch (load)
            {
                // Temperature loads are matched first and handled separately. Other strain loads
                // are routed by element type, and unmatched element types write nothing.
                case TemperatureLoad temperatureLoad:
                    BuildTemperatureLoad(temperatureLoad, element);
                    break;
                case var _ when element is ModelElementStraightLine lineElement:
                    formatter.AddFrameLoadStrain(load, lineElement);
                    break;
                case var _ when element is ModelMembrane membraneLoad:
                    formatter.AddAreaLoadStrain(load, membraneLoad);
                    break;
                default:
                    break;
            }
        }
        private void BuildTemperatureLoad(TemperatureLoad load, ModelElement element)
        {
            // A temperature load on any other element type writes no row.
            switch (element)
            {
                case ModelElementStraightLine lineElement:
                    formatter.AddFrameLoadTemperature(load, lineElement);
                    break;
                case ModelMembrane membrane:
                    formatter.AddAreaLoadTemperature(load, membrane);
                    break;
            }
        }
    }
}
