/*
 * Builds an ETABS text model from a Quadaria model, acting both as an export builder and as a load
 * visitor. NewProduct resets all per-export state and adds the fixed tables. The Build methods
 * then take vertices, materials, cross sections, elements, supports, loads and load cases,
 * register ids, points and stories with the mapper, and add rows to the tables. Element loads come
 * back through the Visit methods together with their element, so that element must already be
 * built for its id and story to be found. FinishProduct creates the tables and GetProduct
 * serializes them to text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Nodes;
using Quadaria.Materials;
using static Quadaria.Utilities.UnitsConversionFactory;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Loads;
using Quadaria.Loads.ModalLoads;

namespace Quadaria.Exporters.ETABS
{
    internal sealed partial class EtabsBuilder : ExportBuilder<string>,
        IModelLoadVisitor<ModelElement>
    {
        /// <summary>
        /// Each factor is the result of converting a value of 1 with the named unit's entry, so
        /// multiplying a model value by it applies that conversion. All five are read once in the
        /// constructor.
        /// </summary>
        private readonly double to_m;
        private readonly double to_kN;
        private readonly double to_kNm;
        private readonly double to_kN_m;
        private readonly double to_kNm_m;
        /// <summary>
        /// Holds nodes in the order BuildVertex received them. Supports and point masses with
        /// indexSet look up their position here by node_ind, so vertices must be built before them.
        /// </summary>
        private List<Node> nodeStorage;
        private EtabsMapper Mapper { get; set; }
        private EtabsTables Tables { get; set; }
        private Dictionary<string, Story> elementStoryMap = new Dictionary<string, Story>();
        /// <summary>
        /// Names of the load patterns and combinations already written. NewProduct renews both
        /// sets.
        /// </summary>
        private HashSet<string> loadPatternDefinitions = new HashSet<string>();
        private HashSet<string> loadCaseCombinations = new HashSet<string>();
        /// <summary>
        /// Load types already warned about. NewProduct does not clear this set, so a type warned
        /// about once stays silent for every later product of the same builder.
        /// </summary>
        private HashSet<Type> deduplicateNotSupportedTypesWarnings = new HashSet<Type>();

        /// <summary>
        /// Settings used for the exporter.
        /// </summary>
        public EtabsSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new <see cref="EtabsBuilder"/>.
        /// </summary>
        /// <param name="logger">The message log for recording issues.</param>
        public EtabsBuilder(MessageLogger logger = null) : base(logger)
        {
            // The factors are readonly, so the values read here hold for the builder's whole
            // lifetime.
            var conv = UnitsConversionFactory.Conv();
            var inOutConversion = conv.InOutConversion;

            to_m = (inOutConversion["m"]).toUnit(1);
            to_kN = (inOutConversion["kN"]).toUnit(1);
            to_kNm = (inOutConversion["kNm"]).toUnit(1);
            to_kN_m = (inOutConversion["kN/m"]).toUnit(1);
            to_kNm_m = (inOutConversion["kNm/m"]).toUnit(1);
        }

        /// <inheritdoc/>
        public override void BuildCroSec(CroSec croSec)
        {
            // A spring section writes nothing here; its line spring property is written by
            // BuildCroSecSpring when a line element using it is built. Any other section type is
            // ignored without a message.
            switch (croSec)
            {
                case CroSec_Spring spring:
                    return;
                case CroSec_Beam beam:
                    BuildCroSecBeam(beam);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void BuildElement(ModelElement element, Model model)
        {
            // Inactive elements get no id or story. BuildElementLoad skips their loads by the same
            // check, so no visitor looks up an element that was never stored.
            if (!element.IsActive) return;

            switch (element)
            {
                case ModelElementStraightLine straightLine:
                    BuildElementStraightLine(model, straightLine);
                    break;
                case ModelMembrane membrane:
                    BuildElementMembrane(model, membrane);
                    break;
                default:
                    // An element of any other type gets no id or story, so loads on it cannot be
                    // resolved either.
                    AddError($"Failed to export model element of type \"{element.GetType().Name}\"");
                    break;
            }
        }

        /// <inheritdoc/>
        public override void BuildElementLoad(ModelElement element, Model model)
        {
            if (!element.IsActive || element.Elem_loads.Count == 0) return;

            foreach (var elementLoad in element.Elem_loads)
            {
                // Each load calls back its matching Visit method with a factor of 1.0 and this
                // element. Most Visit methods do not use that factor.
                elementLoad.Accept(this, 1.0, element);
            }
        }

        /// <inheritdoc/>
        public override void BuildLoadCase(int lcIndex, Model model)
        {
            LoadCaseCombination lcc = model.lcActivation.LoadCaseCombinations[lcIndex];

            // export load pattern and case
            if (lcc.isLoadComponent())
            {
                string name = lcc.Name;
                // export load pattern only once
                if (!loadPatternDefinitions.Add(name)) return;

                // The pattern type is "Dead" when the model has a gravity entry under the case
                // name and "Other" otherwise. The same flag is passed to AddLoadPattern.
                bool isGravityLoad = model.gravities.ContainsKey(lcc.Name);
                string patternType = isGravityLoad ? "Dead" : "Other";

                Tables.AddLoadPattern(name, patternType, isGravityLoad);
                // The load case takes the same name as its pattern.
                Tables.AddLoadCase(lcc.Name, name);
                return;
            }

            // export load combination
            if (!loadCaseCombinations.Add(lcc.Name)) return;
            // Combinations are deduplicated by name in their own set, which is separate from the
            // load pattern names.
            Tables.AddLoadCombination(lcc);
        }

        /// <inheritdoc/>
        public override void BuildMaterial(FemMaterial material, int ind)
        {
            Tables.AddMaterialProperties(material);
        }

        /// <inheritdoc/>
        public override void BuildMeshLoad(MeshLoad load)
        {}

        /// <inheritdoc/>
        public override void BuildPointDisplacement(PointDisplacement displacement)
            => VisitPointDisplacement(displacement, to_m);

        /// <inheritdoc/>
        public override void BuildPointLoad(PointLoad load)
            => VisitPointLoad(load, to_kN);

        /// <inheritdoc/>
        public override void BuildSupport(Support support)
        {
            // setup elevation reference
            Point3 position = support.indexSet
                ? this.nodeStorage[support.node_ind].pos
                : support.position;
            // Equal positions share one PointRef, so a support at a node already used by an
            // element adds its assign to that same point.
            PointRef point = Mapper.GetOrAddPoint(position);
            Story story = Mapper.GetOrAddStory(position.Z);

            // store point constraint
            var fixedKeys = new List<string>();
            // Zip pairs UX to RZ with the condition flags and stops at the shorter list. With
            // flags true, true, true, false, false, false, only UX, UY and UZ are fixed.
            foreach ((string key, bool condition) in EtabsBuilder.Serializer.SupportKeys.Zip(support.Condition, (key, value) => (key, value)))
            {
                if (condition)
                {
                    fixedKeys.Add(key);
                }
            }

            Tables.AddPointAssign(point, story, fixedKeys);
        }

        /// <inheritdoc/>
        public override void BuildVertex(Node node)
        {
            nodeStorage.Add(node); //nodes are indexed consecutively and stored ordered
        }

        /// <inheritdoc/>
        public override void FinishProduct()
        {
            Tables.CreateTables();
        }

        /// <inheritdoc/>
        public override void NewProduct()
        {
            // Tables and mapper are recreated for each product, so ids, counters, points and
            // stories start fresh. The mapper must exist before ApplySettings adds predefined
            // stories to it.
            Tables = new EtabsTables(this);
            Mapper = new EtabsMapper(this);
            elementStoryMap = new Dictionary<string, Story>();

            loadPatternDefinitions = new HashSet<string>();
            loadCaseCombinations = new HashSet<string>();

            nodeStorage = new List<Node>(); 

            // Without Settings no predefined stories are added. Story lookups and straight-line
            // elements still read Settings.DecimalPlaces later, so Settings must be set before any
            // geometry is built.
            if (Settings != null)
            {
                ApplySettings();
            }

            // These tables are added for every product, before any model data.
            Tables.AddAnalysisOptions();
            Tables.AddProjectInfo();
            Tables.AddProgramInfo();
            Tables.AddControls();
            Tables.AddMassSource();
        }

        /// <inheritdoc/>
        public override string GetProduct()
        {
            return EtabsBuilder.Serializer.Serialize(Tables.Content);
        }

        private void ApplySettings()
        {
            // A null or empty list leaves the stories to be created from the geometry alone.
            if (Settings.PredefinedStories is null || Settings.PredefinedStories.Count == 0)
            {
                return;
            }

            foreach (var story in Settings.PredefinedStories)
            {
                // Predefined stories are keyed by their Elevation, so two with the same Elevation
                // make SortedDictionary.Add throw.
                Mapper.AddPredefinedStory(story);
            }
        }

        private void BuildCroSecBeam(CroSec_Beam croSec)
        {
            // Registers ids for the section and its material now, so an unnamed one gets its
            // generated CS or MAT id at this point.
            Mapper.GetElementId(croSec);
            Mapper.GetElementId(croSec.material);

            //typing
            Mapper.MapFrameSectionShape(croSec);

            // Each supported shape goes to its own AddFrameSection overload. Any other beam
            // section logs a warning and gets no frame section row.
            switch (croSec)
            {
                case CroSec_Trapezoid crosec:
                    Tables.AddFrameSection(crosec);
                    break;
                case CroSec_Box crosec:
                    Tables.AddFrameSection(crosec);
                    break;
                case CroSec_T crosec:
                    Tables.AddFrameSection(crosec);
                    break;
                case CroSec_I crosec:
                    Tables.AddFrameSection(crosec);
                    break;
                case CroSec_Circle crosec:
                    Tables.AddFrameSection(crosec);
                    break;
                default:
                    AddWarning($"Failed to export cross section of type {croSec.GetType().Name}.");
                    break;
            }
        }

        private string BuildCroSecSpring(CroSec_Spring croSec)
        {
            // The id comes from the mapper's cache, so every element using the same spring section
            // receives the same id.
            string lineSpringId = Mapper.GetElementId(croSec);
            // The nullable stiffness values are passed on here without unit conversion.
            Double?[] stiffnessValues = croSec.props;
            Tables.AddLineSpringProperty(lineSpringId, stiffnessValues);

            return lineSpringId;
        }

        private string BuildCroSecMembrane(ModelMembrane membrane, AreaType areaType)
        {
            // add section
            string croSecName = Mapper.GetElementId(membrane.crosec);

            //mapping
            AreaSectionType sectionType = Mapper.MapAreaSectionType(areaType);
            // Only a ModelShell is modelled as a thin shell; every other membrane is modelled as a
            // membrane.
            AreaModellingType areaModellingType = membrane is ModelShell ? AreaModellingType.ShellThin : AreaModellingType.Membrane;

            string materialId = Mapper.GetElementId(membrane.crosec.material);
            // The thickness is the section height at parameter 0, in metres. A section whose
            // height varies is still exported with this single value, along with the warning
            // below.
            double thickness = membrane.crosec.getHeight(0) * to_m;

            // The suffix keeps slab and wall uses of one cross section apart: section "C30" gives
            // "C30_Slab" for a floor and "C30_Wall" for a wall.
            croSecName += $"_{sectionType}";

            Tables.AddShellProperty(croSecName, materialId, thickness, sectionType, areaModellingType);

            if (!membrane.crosec.uniformHeight())
            {
                AddWarning($"Export of variable cross section heights" +
                    $" for membranes not supported. {membrane.crosec}");
            }

            return croSecName;
        }

        /// <summary>
        /// Assemble joint data.
        /// </summary>
        /// <param name="joint">The joint whose release values are converted.</param>
        /// <returns>Converted values at start and end, or null where there are none.</returns>
        private (IReadOnlyList<Double?>, IReadOnlyList<Double?>) BuildJoint(Quadaria.Joints.Joint joint)
        {
            // The first six props form the start release and the rest form the end release. Within
            // each end the first three values are scaled by to_kN and the rest by to_kNm. For
            // example, props[4] is scaled by to_kNm, while props[7], the second end value, is
            // scaled by to_kN.
            var start = new List<Double?>();
            var end = new List<Double?>();

            var valuesPart = joint.props.Take(6);
            // IterateValues reads valuesPart through the closure at the moment it is called, so
            // reassigning valuesPart before the second call makes it walk the end values. Index
            // and unitFactor restart on each call.
            void IterateValues(List<Double?> result)
            {
                int index = 0;
                double unitFactor = to_kN;

                foreach (double? item in valuesPart)
                {
                    if (index >= 3)
                    {
                        unitFactor = to_kNm;
                    }

                    // A null value stays null, so every value keeps its position within its end.
                    if (!item.HasValue)
                    {
                        result.Add(default);
                    }
                    else
                    {
                        result.Add(item * unitFactor);
                    }
                    index++;
                }
            }

            IterateValues(start);

            valuesPart = joint.props.Skip(6);
            IterateValues(end);

            // An end with no props becomes null. With six or fewer props the end release is null,
            // and with no props both are.
            var isNotEmptyStart = start.Count == 0 ? null : start;
            start = isNotEmptyStart;
            var isNotEmptyEnd = end.Count == 0 ? null : end;
            end = isNotEmptyEnd;

            return (isNotEmptyStart, isNotEmptyEnd);
        }

        private void BuildJointLines(Model model)
        {
            foreach (var jointLine in model.jointLines)
            {
                
            }
        }

        /// <summary>
        /// Returns, in degrees, the angle between local axis index 2 and global Z for beams and
        /// braces, or global X for columns.
        /// </summary>
        private double GetLocalAxis2Angle(Vector3[] localCooSys, FrameType frameType)
        {
            double angle = 0.0;
            var localAxis2 = localCooSys[2];
            switch (frameType)
            {
                case FrameType.BEAM:
                case FrameType.BRACE:
                    var xAxis = Vector3.UnitZ;
                    angle = Vector3.VectorAngle(localAxis2, xAxis);
                    break;
                case FrameType.COLUMN:
                    var yAxis = Vector3.UnitX;
                    angle = Vector3.VectorAngle(localAxis2, yAxis);
                    break;
                default:
                    AddError("Failed to calculate elements coordinate" +
                        $" systems rotation for type frameType.");
                    break;
            }

            return Utils.ToDeg(angle);
        }

        /// <summary>
        /// Each runtime type is warned about only once; later loads of the same type add nothing.
        /// Additional info is appended after a space, and a null object is ignored.
        /// </summary>
        private void WarnTypeNotSupported(CommonObject commonObject, string additionalInfo = null)
        {
            if (commonObject == null) return;

            Type typeLoad = commonObject.GetType();
            if (this.deduplicateNotSupportedTypesWarnings.Add(typeLoad))
            {
                string message = $"Type '{typeLoad.FullName}' is not supported.";
                if (!string.IsNullOrWhiteSpace(additionalInfo))
                {
                    message += " " + additionalInfo;
                }
                AddWarning(message);
            }
        }

        private void BuildElementStraightLine(Model model, ModelElementStraightLine element)
        {
            var nodeInds = element.node_inds;
            // The two end nodes are taken from model.nodes by node_inds[0] and node_inds[1], not
            // from nodeStorage.
            var startNode = model.nodes[nodeInds[0]];
            var endNode = model.nodes[nodeInds[1]];

            // flip is true when the member points downward. The nodes are swapped below so that
            // the start becomes the lower end.
            var frameType = Mapper.ClassifyElement(startNode, endNode, out var flip);
            // Each element uses up one number of its frame type's counter; the third beam, for
            // example, gets "B3".
            var elementId = Mapper.NewElementId(frameType);

            Mapper.StoreElementId(element, elementId);
            var croSecName = Mapper.GetElementId(element.crosec);

            //mapping
            var angleBetaDegree = Math.Round(Utils.ToDeg(element.res_alpha), Settings.DecimalPlaces);

            // handle stiffness props
            string lineSpringId = null;
            // A spring section also writes its line spring property, which the line assign links
            // through lineSpringId.
            if (element.crosec is CroSec_Spring lineSpring)
                lineSpringId = this.BuildCroSecSpring(lineSpring);

            IReadOnlyList<Double?> moduleX_start, moduleX_end;
            // Only a ModelBeam with a joint has releases; every other element passes null for both
            // ends.
            if (element is ModelBeam beam && beam.joint is not null)
            {
                (moduleX_start, moduleX_end) = this.BuildJoint(beam.joint);
            }
            else
            {
                moduleX_start = null;
                moduleX_end = null;
            }

            // The swap comes after BuildJoint, so joint values are swapped together with the
            // nodes when they are reversed.
            if (flip)
            {
                startNode = model.nodes[nodeInds[1]];
                endNode = model.nodes[nodeInds[0]];
                (moduleX_start, moduleX_end) = (moduleX_end, moduleX_start);
            }

            // Trace for a column from z = 3 to z = 0. The direction is (0, 0, -1), so the member
            // is a column and is flipped. Afterwards pointI is at z = 0 and pointJ at z = 3, the
            // span runs from the story at 0 to the story at 3, and the element is stored at the
            // story at 3.
            var pointI = Mapper.GetOrAddPoint(startNode.pos);
            var pointJ = Mapper.GetOrAddPoint(endNode.pos);
            var storyJ = Mapper.GetOrAddStory(startNode.pos.Z);
            var storyI = Mapper.GetOrAddStory(endNode.pos.Z);
            var span = new StorySpan() { From = storyJ, To = storyI };
            // The Visit methods file every later load on this element under this upper story.
            Mapper.StoreElementStory(element, storyI);

            Tables.AddLineConnectivities(elementId, frameType, pointI, pointJ, span);
            Tables.AddLineAssigns(elementId, storyI, croSecName, angleBetaDegree,  moduleX_start, moduleX_end, lineSpringId);

            // The element's own id, when set, serves as group name, so all elements that share an
            // id are added under that one group name.
            var groupName = element.id;
            if (!string.IsNullOrEmpty(groupName))
            {
                Tables.AddGroup(new Group()
                {
                    Id = groupName,
                    Type = ElementType.LINE,
                    ElementId = elementId,
                    Story = storyI
                });
            }
        }
       
        private void BuildElementMembrane(Model model, ModelMembrane membrane)
        {
            // The membrane ClassifyElement returns only FLOOR or PANEL here.
            AreaType areaType = Mapper.ClassifyElement(model, membrane);
            var croSecName = this.BuildCroSecMembrane(membrane, areaType);

            // A planar surface is exported with its true boundary curves and openings. Otherwise
            // each mesh face becomes its own area, and a warning names the element.
            if (ExportUtilities.IsPlanarSurface(membrane, IniConfigData.IniConfig.LimitDist, out IBrep brep, out ICurve outerBoundary, base.Log))
            {
                BuildElementMembraneAsSurface(membrane, brep, outerBoundary, areaType, croSecName);
                return;
            }

            BuildElementMembraneAsMesh(model, membrane, areaType, croSecName);
            AddWarning($"Export for element {membrane.ind} defaulted to mesh export");
        }

        private void BuildElementMembraneAsSurface
            (ModelMembrane element, IBrep brep, ICurve outerBoundary, AreaType areaType, string sectionId)
        {
            // The outer boundary gets an F or W id, depending on areaType, and this is the id that
            // element loads will find.
            var elementId = Mapper.NewElementId(areaType);
            Mapper.StoreElementId(element, elementId);

            // Registers the material, so it has an id even if no section lookup registered it
            // before.
            Mapper.GetElementId(element.crosec.material);
            double height = element.crosec.getHeight(0);

            // There is one EdgeData per boundary span, and its first control point is the span's
            // start, so the starts, in order, are the area's corners.
            var edges = this.CreateEdgeData(outerBoundary);

            var pointReferences = new List<PointRef>();
            var storySpans = new List<StorySpan>();
            // Min and max begin at the opposite extremes, so the first corner sets both.
            double storyHeightMin = Double.MaxValue;
            double storyHeightMax = Double.MinValue;
            foreach (var data in edges)
            {
                var controlPoint = data.ControlPoints[0];
                var point = Mapper.GetOrAddPoint(controlPoint);
                pointReferences.Add(point);

                storyHeightMin = Math.Min(storyHeightMin, controlPoint.Z);
                storyHeightMax = Math.Max(storyHeightMax, controlPoint.Z);

                var story = Mapper.GetOrAddStory(controlPoint.Z);
                storySpans.Add(new StorySpan() { To = story });
            }

            var storyI = Mapper.GetOrAddStory(storyHeightMin);
            var storyJ = Mapper.GetOrAddStory(storyHeightMax);
            var span = new StorySpan() { From = storyI, To = storyJ };
            Mapper.StoreElementStory(element, storyJ);

            // Each corner's span ends at that corner's own story and, after this loop, starts at
            // the area's lowest story. For corners at z = 0 and z = 3 with stories at both, the
            // area spans 0 to 3, and its connectivity, assign and curve data are all filed under
            // the story at 3.
            foreach (StorySpan storySpan in storySpans)
            {
                storySpan.From = storyI;
            }

            Tables.AddAreaConnectivity(elementId, areaType, pointReferences, storySpans);
            Tables.AddAreaAssign(elementId, span.To, sectionId);
            Tables.AddAreaCurveData(elementId, span.To, edges);

            var groupName = element.id;
            var hasName = !String.IsNullOrEmpty(groupName);
            if (hasName)
            {
                Tables.AddGroup(new Group()
                {
                    Id = groupName,
                    Type = ElementType.AREA,
                    ElementId = elementId,
                    Story = span.To
                });
            }
 
            // handle wall opening loop

            if (!ExportUtilities.GetInnerOpenings(brep, IniConfigData.IniConfig.LimitDist, out IList<ICurve> openings))
                return;
            // Each opening becomes a separate area of type AREA with its own A id. That id is not
            // stored for the element, so loads stay on the outer area.
            areaType = AreaType.AREA;

            foreach (ICurve innerBoundary in openings)
            {
                elementId = Mapper.NewElementId(areaType);

                edges = this.CreateEdgeData(innerBoundary);

                pointReferences = new List<PointRef>();
                storySpans = new List<StorySpan>();
                storyHeightMin = Double.MaxValue;
                storyHeightMax = Double.MinValue;
                foreach (var data in edges)
                {
                    var controlPoint = data.ControlPoints[0];
                    var point = Mapper.GetOrAddPoint(controlPoint);
                    pointReferences.Add(point);

                    storyHeightMin = Math.Min(storyHeightMin, controlPoint.Z);
                    storyHeightMax = Math.Max(storyHeightMax, controlPoint.Z);

                    var story = Mapper.GetOrAddStory(controlPoint.Z);
                    storySpans.Add(new StorySpan() { To = story });
                }

                storyI = Mapper.GetOrAddStory(storyHeightMin);
                storyJ = Mapper.GetOrAddStory(storyHeightMax);
                span = new StorySpan() { From = storyI, To = storyJ };

                foreach (StorySpan storySpan in storySpans)
                {
                    storySpan.From = storyI;
                }

                Tables.AddAreaConnectivity(elementId, areaType, pointReferences, storySpans);
                Tables.AddAreaCurveData(elementId, span.To, edges);
                Tables.AddAreaAssign(elementId, span.To, true);

                // Openings join the same group as the outer area.
                if (hasName)
                {
                    Tables.AddGroup(new Group()
                    {
                        Id = groupName,
                        Type = ElementType.AREA,
                        ElementId = elementId,
                        Story = span.To
                    });
                }
            }
        }

        private void BuildElementMembraneAsMesh(Model model, ModelMembrane membrane, AreaType areaType, string sectionId)
        {
            // One area per mesh face, its corners at the element's nodes. Its edges are straight,
            // so no curve data is written. The element keeps the id and story of its last face.
            foreach (Face3 face in membrane.mesh.Faces)
            {
                var elementId = Mapper.NewElementId(areaType);
                Mapper.StoreElementId(membrane, elementId);

                var pointReferences = new List<PointRef>();
                var storySpans = new List<StorySpan>();
                double storyHeightMin = Double.MaxValue;
                double storyHeightMax = Double.MinValue;
                for (int k = 0; k < face.nVertices; k++)
                {
                    // face[k] indexes membrane.node_inds, which in turn indexes model.nodes. A
                    // triangle face has three corners and a quad face four.
                    var corner = model.nodes[membrane.node_inds[face[k]]].pos;
                    pointReferences.Add(Mapper.GetOrAddPoint(corner));

                    storyHeightMin = Math.Min(storyHeightMin, corner.Z);
                    storyHeightMax = Math.Max(storyHeightMax, corner.Z);
                    storySpans.Add(new StorySpan() { To = Mapper.GetOrAddStory(corner.Z) });
                }

                var storyI = Mapper.GetOrAddStory(storyHeightMin);
                var storyJ = Mapper.GetOrAddStory(storyHeightMax);
                Mapper.StoreElementStory(membrane, storyJ);
                // As for surfaces, each corner's span runs from the face's lowest story to the
                // corner's own story.
                foreach (StorySpan storySpan in storySpans)
                {
                    storySpan.From = storyI;
                }

                Tables.AddAreaConnectivity(elementId, areaType, pointReferences, storySpans);
                Tables.AddAreaAssign(elementId, storyJ, sectionId);

                if (!String.IsNullOrEmpty(membrane.id))
                {
                    Tables.AddGroup(new Group()
                    {
                        Id = membrane.id,
                        Type = ElementType.AREA,
                        ElementId = elementId,
                        Story = storyJ
                    });
                }
            }
        }

        /// <summary>
        /// The points are stored as start, end, mid, with the end before the mid point.
        /// </summary>
        private EdgeData CreateArcData(Point3 start, Point3 mid, Point3 end, CurveSpanType curveSpanType, Int32 edgeIndex)
            => new EdgeData(new Point3[] { start, end, mid }, curveSpanType, edgeIndex);
        private EdgeData CreateArcData(ICurve curve, CurveSpanType curveSpanType, Int32 edgeIndex)
        {
            // After the domain is set to [0, 1], PointAt(0.5) samples the middle of the parameter
            // range.
            curve.Domain = new Interval3(0.0, 1.0);
            return CreateArcData(curve.PointAtStart, curve.PointAt(0.5), curve.PointAtEnd, curveSpanType, edgeIndex);
        }

        private EdgeData CreateBezierData(ICurve curve, CurveSpanType curveSpanType, Int32 edgeIndex)
        {
            // Only the first four control points are kept.
            var points = curve.GetControlPoints();
            return new EdgeData(new Point3[] { points[0], points[1], points[2], points[3] }, curveSpanType, edgeIndex);
        }

        private EdgeData CreateLineData(ICurve curve, CurveSpanType curveSpanType, Int32 edgeIndex)
            => new EdgeData(new Point3[] { curve.PointAtStart, curve.PointAtEnd }, curveSpanType, edgeIndex);

        /// <summary>
        /// Splits a curve into edge data, one entry per span.
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private IEnumerable<EdgeData> CreateEdgeData(ICurve curve)
        {
            // DeconstructCurve splits the curve into parts with one span type each. Zip pairs them
            // and stops at the shorter list.
            ExportUtilities.DeconstructCurve(curve, out IList<ICurve> parts, out IList<CurveSpanType> curveSpanTypes);

            var controlPointData = new List<EdgeData>();
            // Edge indices start at 1. For parts Line, Circle, Arc, the line gets 1, the four
            // quarter arcs get 2 to 5 and the arc gets 6.
            var edgeIndex = 1;
            foreach ((ICurve c, CurveSpanType t) in parts.Zip(curveSpanTypes, (c, t) => (c, t)))
            {
                switch (t)
                {
                    case CurveSpanType.Line:
                        controlPointData.Add(CreateLineData(c, t, edgeIndex));
                        break;
                    case CurveSpanType.Arc:
                        controlPointData.Add(CreateArcData(c, t, edgeIndex));
                        break;
                    case CurveSpanType.Bezier:
                        controlPointData.Add(CreateBezierData(c, t, edgeIndex));
                        break;
                    case CurveSpanType.Circle:
                        // A full circle becomes four quarter arcs. Each one gets its own edge
                        // index.
                        var divided = DeconstructCircle(c);

                        foreach ((Point3 start, Point3 mid, Point3 end) in divided)
                        {
                            controlPointData.Add(CreateArcData(start, mid, end, CurveSpanType.Arc, edgeIndex++));
                        }
                        // continue skips the shared increment below, because the quarter arcs have
                        // already advanced edgeIndex.
                        continue;
                    // A part of any other span type writes no edge but still uses up an index.
                    default:
                        break;
                }
                edgeIndex++;
            }

            return controlPointData;
        }

        private IList<(Point3, Point3, Point3)> DeconstructCircle(ICurve circle)
        {
            // Samples at eighths of the normalized domain. The quarters meet at 0, 0.25, 0.5, 0.75
            // and 1, and the arcs' middles lie at 0.125, 0.375, 0.625 and 0.875.
            circle.Domain = new Interval3(0.0, 1.0);
            var divided = new List<(Point3, Point3, Point3)>
            {
                (circle.PointAtStart, circle.PointAt(0.125), circle.PointAt(0.25)),
                (circle.PointAt(0.25), circle.PointAt(0.375), circle.PointAt(0.5)),
                (circle.PointAt(0.5), circle.PointAt(0.625), circle.PointAt(0.75)),
                (circle.PointAt(0.75), circle.PointAt(0.875), circle.PointAtEnd),
            };

            return divided;
        }

        public void VisitConcentratedForce(ConcentratedForce load, double f, ModelElement element)
        {
            // The element must already be built. GetElementId logs an error and returns null for
            // an unknown element, and GetElementStory throws for an element without a stored
            // story.
            var elementId = Mapper.GetElementId(element);
            var story = Mapper.GetElementStory(element);
            Tables.AddFrameObjectLoad(elementId, story, load);
        }

        public void VisitConcentratedMoment(ConcentratedMoment load, double f, ModelElement element)
        {
            var elementId = Mapper.GetElementId(element);
            var story = Mapper.GetElementStory(element);
            Tables.AddFrameObjectLoad(elementId, story, load);
        }

        public void VisitGravityLoad(GravityLoad l, double f, ModelElement e)
        {
            // Gravity only decides the pattern type chosen in BuildLoadCase; as an element load it
            // is reported once as unsupported.
            WarnTypeNotSupported(l);
        }

        public void VisitImperfectionLoad(Imperfection l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitLoadCaseCombination(BuilderLoadCaseCombination l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitLoadCaseCombinationOptions(BuilderLoadCaseOptions l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitLoadCaseCombinationProperties(BuilderLoadCaseProperties l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitMeshLoad(MeshLoad l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitMeshPointLoad(Mesh_PointLoad l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        /// <summary>
        /// Mesh uniform loads are written as distributed forces on the element.
        /// </summary>
        public void VisitMeshUniformDistLoad(Mesh_DistributedForce load, double unitFactor, ModelElement element)
            => VisitPolylinearForce(load, unitFactor, element);

        public void VisitPointLoad(PointLoad load, double unitFactor, ModelElement e = null)
        {
            if (load.generated()) return;

            var pointRef = Mapper.GetOrAddPoint(load.position);
            var story = Mapper.GetOrAddStory(load.position.Z);
            var type = PointObjectLoadType.FORCE;
            var lcName = load.LcName;

            // Force components are listed first, scaled by unitFactor, which is to_kN when the
            // call comes from BuildPointLoad. Moment components follow, scaled by to_kNm whatever
            // factor was passed.
            var components = new List<Double>();
            foreach ((LoadDirection _, Double value) in ExportUtilities.DeconstructVector(load.force, true, 1e-08))
            {
                components.Add(value * unitFactor);
            }
            unitFactor = to_kNm;
            foreach ((LoadDirection _, Double value) in ExportUtilities.DeconstructVector(load.moment, true, 1e-08))
            {
                components.Add(value * unitFactor);
            }
            Tables.AddPointObjectLoad(pointRef, story, type, lcName, components);
        }

        public void VisitPointDisplacement(PointDisplacement displacement, double unitFactor, ModelElement e = null)
        {
            var pointRef = Mapper.GetOrAddPoint(displacement.position);
            var story = Mapper.GetOrAddStory(displacement.position.Z);
            var type = PointObjectLoadType.GROUNDDISP;
            var lcName = displacement.LcName;

            // Translations are scaled by the passed factor, which is to_m from
            // BuildPointDisplacement. Rotations are written unscaled.
            var components = new List<Double>();
            foreach ((LoadDirection _, Double value) in ExportUtilities.DeconstructVector(displacement.translation, false, 1e-08))
            {
                components.Add(value * unitFactor);
            }
            unitFactor = 1.0;
            foreach ((LoadDirection _, Double value) in ExportUtilities.DeconstructVector(displacement.rotation, false, 1e-08))
            {
                components.Add(value * unitFactor);
            }
            Tables.AddPointObjectLoad(pointRef, story, type, lcName, components);
        }

        public void VisitPointMassLoad(PointMass pointMass, double f, ModelElement e)
        {
            // As in BuildSupport, the position comes from nodeStorage when the mass is tied to a
            // node index.
            Point3 position = pointMass.indexSet
                ? this.nodeStorage[pointMass.node_ind].pos
                : pointMass.position;
            PointRef point = Mapper.GetOrAddPoint(position);
            Story story = Mapper.GetOrAddStory(position.Z);

            // store point masses
            var masses = new List<Double>();
            // Mass values are not unit-converted. The Y component is dropped with a remark,
            // because X and Y share one ETABS entry.
            foreach ((LoadDirection direction, Double value) in ExportUtilities.DeconstructVector(pointMass.MassDirection, true, 1e-08))
            {
                if (direction == LoadDirection.Y)
                {
                    AddRemark($"{pointMass.GetType().Name}: Etabs treats X,Y directions as a single value. Y value was skipped during export, instead value of X was used for XY.");
                    continue;
                }
                masses.Add(value);
            }

            Tables.AddPointAssign(point, story, masses);
        }

        public void VisitEigenModeLoad(EigenModeLoad l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        /// <summary>
        /// Whatever factor was passed, distributed forces are handed on with to_kN_m and moments
        /// with to_kNm_m.
        /// </summary>
        public void VisitPolylinearForce(DistributedForce load, double f, ModelElement element)
        {
            this.VisitPolylinearLoad(load, this.to_kN_m, element, true);
        }

        public void VisitPolylinearMoment(DistributedMoment load, double f, ModelElement element)
        {
            this.VisitPolylinearLoad(load, this.to_kNm_m, element, false);
        }

        private void VisitPolylinearLoad(DistributedLoad load, double unitfactor, ModelElement element, bool isForce)
        {
            var elementId = Mapper.GetElementId(element);
            var story = Mapper.GetElementStory(element);
            Tables.AddFrameObjectLoad(elementId, story, load);
        }

        public void VisitRotationalGap(RotationalGap l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitStrainLoad(StrainLoad l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }

        public void VisitTemperatureLoad(TemperatureLoad load, double f, ModelElement element)
        {
            var elementId = Mapper.GetElementId(element);
            var story = Mapper.GetElementStory(element);
            // Line elements get a frame temperature load. Membrane temperature loads are reported
            // as unsupported, and any other element type logs an error.
            switch (element)
            {
                case ModelElementStraightLine one:
                    VisitTemperatureLoadElement1D(load, elementId, story);
                    break;
                case ModelMembrane two:
                    VisitTemperatureLoadElement2D(load, elementId);
                    break;
                default:
                    AddError($"Failed to resolve {load.GetType().Name} for {element.GetType().Name}.");
                    break;
            }
        }

        private void VisitTemperatureLoadElement1D(TemperatureLoad load, String elementId, Story story)
        {
            Tables.AddFrameObjectLoad(elementId, story, load);
        }

        private void VisitTemperatureLoadElement2D(TemperatureLoad load, String elementId)
        {
            WarnTypeNotSupported(load);
        }

        public void VisitTranslationalGap(TranslationalGap l, double f, ModelElement e)
        {
            WarnTypeNotSupported(l);
        }
    }
}
