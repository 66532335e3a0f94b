/*
 * Converts a Speckle structural analysis model into a Quadaria model. Each Add step reads one part
 * of the Speckle model and adds its converted points, builder elements, supports or loads to
 * private collections. Convert then passes all of them to AssembleModel.solve and records the
 * mass, centre of gravity and warnings it returns. Cross sections and materials are created on
 * demand through two caches, so a repeated Speckle property or material yields the same Quadaria
 * object. Beam and gap loads look up element guids in the element dictionary, so AddElements must
 * run before AddLoads or those loads get no target elements.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Objects.Structural.Analysis;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Materials;
using Objects.Structural.Properties;
using Speckle.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using Quadaria.CrossSections;
using Quadaria.Joints;
using Load = Quadaria.Loads.Load;
using Model = Objects.Structural.Analysis.Model;

namespace Quadaria.Exporters.Speckle
{
    /// <summary>
    /// Convert Speckle Structural Model
    /// </summary>
    public class ImportSpeckle : ModelConverter<Model, Quadaria.Models.Model>
    {
        #region Properties
        /// <summary>
        /// Node positions filled by AddNodes; supports are collected separately from the same
        /// nodes.
        /// </summary>
        private List<Point3> points;
        /// <summary>
        /// Keyed by Speckle applicationId: a beam maps to a one-item list, a 2D element to all
        /// shells it was split into. Load conversion reads it to turn Speckle element ids into
        /// Quadaria guids.
        /// </summary>
        private Dictionary<string, List<BuilderElement>> elements;
        private List<Support> supports;
        private List<Load> loads;
        private List<Joint> joints;
        /// <summary>
        /// Cache of converted properties; a null result for an unhandled Property subtype is stored
        /// too, while damper, mass, spring and 3D properties return before storing.
        /// </summary>
        private Dictionary<Property, CrossSections.CroSec> crosecConversion;
        /// <summary>
        /// Only non-null conversions are cached, so a material that fails to convert is retried on
        /// each lookup.
        /// </summary>
        private Dictionary<StructuralMaterial, Materials.FemMaterial> materialConversion;

        /// <summary>
        /// Has Warning?
        /// </summary>
        public bool HasWarning { get; set; } = false;

        /// <summary>
        /// Warning Text
        /// </summary>
        public string Warning { get; set; } = String.Empty;
        #endregion

        #region Lifecycle
        /// <summary>
        /// Initialize
        /// </summary>
        public ImportSpeckle()
        {
            // New allocates every collection and the logger; the Add methods would otherwise
            // dereference null fields.
            New();
        }
        #endregion
        #region overrides
        /// <summary>
        /// Get COG Point
        /// </summary>
        public Point3 COG { get; private set; }

        /// <summary>
        /// Get Logger.
        /// </summary>
        public Quadaria.Utilities.MessageLogger Logger { get; private set; }

        /// <summary>
        /// Get model mass
        /// </summary>
        public Double Mass { get; private set; }

        /// <summary>
        /// Add CrossSections to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddCrossSections(Model speckleModel)
        {
            return this;
        }

        /// <summary>
        /// Add elements to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddElements(Model speckleModel)
        {
            foreach (var speckleElement in speckleModel.elements)
            {
                switch (speckleElement)
                {
                    case Element1D element1D:
                        // The first beam with a given applicationId wins and later ones are
                        // skipped. A null applicationId makes the Dictionary lookup throw
                        // ArgumentNullException.
                        if (elements.ContainsKey(speckleElement.applicationId))
                        {
                            // already contains beam
                            continue;
                        }
                        var beam = ElementImport.Convert(element1D) as BuilderBeam;
                        // The cross section is replaced only when the property converts to a
                        // non-null section, so damper, mass, spring or 3D properties leave the
                        // beam's default.
                        if (element1D.property != null)
                        {
                            var croSec = GetOrAddCroSec(element1D.property);
                            if (croSec != null)
                            {
                                beam.crosec = croSec;
                            }
                        }
                        // The key is known to be absent here, so the indexer simply inserts.
                        elements[speckleElement.applicationId] = new List<BuilderElement>() { beam };
                        break;
                    case Element2D element2D:
                        // A missing property keeps the default cross section, as in the beam
                        // branch; a null result is passed on inside the list. Add throws on a
                        // duplicate applicationId, whereas the beam branch skips it.
                        var crosecs = element2D.property != null ? new List<CrossSections.CroSec>() { GetOrAddCroSec(element2D.property) } : new List<CrossSections.CroSec>();
                        var shells = ElementImport.Convert(element2D, crosecs, out var vertices, out var logger);
                        elements.Add(speckleElement.applicationId, new List<BuilderElement>(shells));
                        // Messages from the shell conversion are merged into this converter's
                        // logger.
                        Logger.Add(logger);
                        break;
                    // 3D elements are ignored without any log entry, unlike unknown types below.
                    case Element3D element3D:
                        break;
                    default:
                        // Anything not a 1D, 2D or 3D element is logged as an error and skipped;
                        // conversion continues.
                        Logger.Add("Given Object was not of type Element.", Quadaria.Utilities.ErrorLevel.Error);
                        break;
                }
            }
            return this;
        }

        /// <summary>
        /// Add Load data to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddLoads(Model speckleModel)
        {
            // A missing or empty load list leaves the load collection unchanged.
            if (speckleModel.loads == null || speckleModel.loads.Count == 0)
            {
                return this;
            }

            var loadGravities = speckleModel.loads.OfType<LoadGravity>();
            if (loadGravities.Any())
            {
                foreach (var loadGravity in loadGravities)
                {
                    var load = LoadsImport.Convert(loadGravity);
                    // Contains relies on Load equality, so an equal gravity load already present
                    // is not added twice.
                    if (!loads.Contains(load))
                    {
                        loads.Add(load);
                    }
                }
            }
            var loadNodes = speckleModel.loads.OfType<LoadNode>();
            if (loadNodes.Any())
            {
                foreach (var loadNode in loadNodes)
                {
                    var convertedPointLoads = LoadsImport.Convert(loadNode);

                    // Each Speckle node load may expand into several point loads, each merged or
                    // added separately.
                    foreach (var pointload in convertedPointLoads)
                    {
                        // Multiple load for the same position and the same load case
                        // can be added.
                        var samePositionLoads = loads.OfType<PointLoad>()
                            .Where(p =>
                                p.position == pointload.position &&
                                p.LcName == pointload.LcName &&
                                p.local == pointload.local);
                        // A match on position, load case name and local flag sums force and moment
                        // into the existing load instead of adding one. Example: 10 kN and then 5
                        // kN in Z at one node in case G become a single 15 kN load.
                        if (samePositionLoads.Any())
                        {
                            foreach (var b in samePositionLoads)
                            {
                                // LoadsImport has already converted the values to base units.
                                b.force += pointload.force;
                                b.moment += pointload.moment;
                            }
                        }
                        else loads.Add(pointload);
                    }
                }
            }

            var loadBeams = speckleModel.loads.OfType<LoadBeam>();
            if (loadBeams.Any())
            {
                // Beam loads are appended as converted, with no merging against existing loads.
                loads.AddRange(CombineElementLoads(loadBeams));
            }

            var loadGaps = speckleModel.loads.OfType<LoadTranslationalGap>();
            if (loadGaps.Any())
            {
                foreach (var loadGap in loadGaps)
                {
                    // Duplicate element references are removed before lookup; ids not present in
                    // the element dictionary contribute no guids.
                    var applicationIds = loadGap.Elements
                        .Select(speckleElement => speckleElement.applicationId)
                        .Distinct();
                    var elementIds = CollectQuadariaElementGuids(applicationIds).ToList();
                    loads.Add(LoadsImport.Convert(loadGap, elementIds));
                }
            }

            // Each strain load converts to exactly one Quadaria load.
            if (speckleModel.loads.OfType<LoadStrain>().Any()) loads.AddRange(speckleModel.loads.OfType<LoadStrain>().Select(loadStrain => LoadsImport.Convert(loadStrain)));

            var loadCombinations = speckleModel.loads.OfType<LoadCombination>();
            if (loadCombinations.Any())
            {
                var loadCases = new List<string>();
                foreach (var lc in loadCombinations)
                {
                    // Example: combination ULS with cases G and Q and factors 1.35 and 1.5 gives
                    // "ULS = 1.35*G+1.5*Q"; two nested combinations give "ULS = 1.35*G+1.5*Q ||
                    // 1*G+1.5*W". Factors are formatted with the current culture.
                    var loadString = new StringBuilder($"{lc.name} = ");
                    int factorCount = 0;
                    // Nested LoadCombination entries each form one alternative; when there are
                    // none, the combination's own cases and factors form the only alternative.
                    var subCombinations = lc.loadCases.OfType<LoadCombination>().ToList();
                    // When nested combinations exist, plain load cases listed directly in the
                    // outer combination are not written.
                    if (subCombinations.Count == 0) subCombinations.Add(lc);
                    foreach (LoadCombination subCombination in subCombinations)
                    {
                        // factorCount counts alternatives, so the separator goes before every
                        // alternative except the first.
                        if (factorCount > 0) loadString.Append(" || ");
                        // Zip stops at the shorter list, so surplus cases or factors are dropped.
                        var loadCasesFactors = subCombination.loadCases.Zip(subCombination.loadFactors,
                             (loadCase, f) => (loadCase as LoadCase, f));
                        int loadCaseFactorCount = 0;
                        foreach (var loadCaseFactor in loadCasesFactors)
                        {
                            if (loadCaseFactorCount > 0) loadString.Append("+");
                            loadString.Append($"{loadCaseFactor.Item2}*{loadCaseFactor.Item1.name}");
                            loadCaseFactorCount++;
                        }
                        factorCount++;
                    }
                    loadCases.Add(loadString.ToString());
                }
                // All combination strings go into one BuilderLoadCaseCombination, added only when
                // at least one combination exists.
                loads.Add(new BuilderLoadCaseCombination(loadCases));
            }

            return this;
        }

        /// <summary>
        /// Add Structural Material data to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddMaterials(Model speckleModel)
        {
            return this;
        }

        /// <summary>
        /// Add node structural data to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddNodes(Model speckleModel)
        {
            // Only Node instances are taken; other entries in the node list are ignored.
            var nodes = new List<Base>();
            if (speckleModel.nodes != null && speckleModel.nodes.Count != 0)
                nodes.AddRange(speckleModel.nodes.OfType<Node>());

            foreach (var node in nodes)
            {
                // Points keep the order of the Speckle node list.
                var converted = NodesImport.Convert(node as Node);
                points.Add(converted);
            }

            return this;
        }

        /// <summary>
        /// Add Load Case results to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddResults(Model speckleModel)
        {
            return this;
        }

        /// <summary>
        /// Add support data to model
        /// </summary>
        /// <param name="speckleModel">Speckle Model</param>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> AddSupports(Model speckleModel)
        {
            // Both the node list and the restraint list are scanned, so a node present in both is
            // converted into two supports.
            var nodes = new List<Base>();
            if (speckleModel.nodes != null && speckleModel.nodes.Count != 0)
                nodes.AddRange(speckleModel.nodes.OfType<Node>());
            if (speckleModel.restraints != null && speckleModel.restraints.Count != 0)
                nodes.AddRange(speckleModel.restraints.OfType<Node>());

            foreach (var node in nodes)
            {
                if (!(node is Node speckleNode)) continue;
                // Nodes with no restraint, or a restraint that IsSupport rejects, produce no
                // support.
                if (speckleNode.restraint == null) continue;
                if (! NodesImport.IsSupport(speckleNode.restraint)) continue;
                var supp = NodesImport.Convert(speckleNode, speckleNode.restraint);
                supports.Add(supp);
            }

            return this;
        }

        /// <summary>
        /// Convert Speckle Structural Model to Quadaria model
        /// </summary>
        /// <returns>Quadaria Model</returns>
        public override Quadaria.Models.Model Convert()
        {
            Quadaria.Models.Model model = null;
            // Empty cross-section, material and element-set lists are passed; cross sections reach
            // the model attached to the beams and shells. LimitDist comes from the ini
            // configuration.
            Quadaria.Models.AssembleModel.solve(points, elements.Values.SelectMany(e => e).ToList(), supports, loads, new List<CroSec>(), new List<FemMaterial>(), new List<ElemSet>(), joints, IniConfigData.IniConfig.LimitDist, out model, out string message, out double mass, out Point3 cog, out string warningMessage, out bool beamsSplit);

            Mass = mass;
            COG = cog;
            // HasWarning reflects only whether beams were split, while Warning always takes the
            // returned text.
            HasWarning = beamsSplit;
            Warning = warningMessage;

            Logger.Add(message);

            // The warning is logged only when beams were split; the general message is always
            // logged.
            if (beamsSplit) Logger.Add(warningMessage, Quadaria.Utilities.ErrorLevel.Warning);

            return model;
        }

        /// <summary>
        /// Initialize Structural Conversion
        /// </summary>
        /// <returns>this</returns>
        public override ModelConverter<Model, Quadaria.Models.Model> New()
        {
            // Calling New again discards everything collected, but Mass, COG, HasWarning and
            // Warning keep their last values until Convert runs.
            Logger = new Quadaria.Utilities.MessageLogger();
            crosecConversion = new Dictionary<Property, CrossSections.CroSec>();
            elements = new Dictionary<string, List<BuilderElement>>();
            joints = new List<Joint>();
            loads = new List<Load>();
            materialConversion = new Dictionary<StructuralMaterial, Materials.FemMaterial>();
            points = new List<Point3>();
            supports = new List<Support>();

            return this;
        }
        #endregion
        #region privates
        /// <summary>
        /// Returns the guid of every builder element stored under each id. Example: an id whose 2D
        /// element became three shells yields three guids; an unknown id yields none.
        /// </summary>
        private IEnumerable<Guid> CollectQuadariaElementGuids(IEnumerable<string> speckleElementGuids)
            => speckleElementGuids
            .SelectMany(id => elements.TryGetValue(id, out var list)
                ? list.Select(e => e.guid)
                : Enumerable.Empty<Guid>()).ToList();

        /// <summary>
        /// Grouping by load type and then load case name only fixes the output order; each beam
        /// load is still converted on its own, and loads that convert to null are dropped.
        /// </summary>
        private List<Load> CombineElementLoads(IEnumerable<LoadBeam> loads)
        {
            var combinedLoads = new List<Load>();

            // group loads by their load type
            var beamLoads = loads
                .GroupBy(load => load.loadType)
                .Select(g => g.ToList())
                .ToList();

            // convert loads grouped by load case
            foreach (var loadGroup in beamLoads)
            {
                var samePositionLoadGroups = loadGroup
                    .GroupBy(l => l.loadCase.name)
                    .Select(g => g.ToList())
                    .ToList();
                foreach (var samePositionLoads in samePositionLoadGroups)
                {
                    foreach (var load in samePositionLoads)
                    {
                        // Each load's element ids are deduplicated before being mapped to guids.
                        var elementIds = load.elements.Select(e => e.applicationId).Distinct();
                        var elementQuadariaGuids = CollectQuadariaElementGuids(elementIds).ToList();
                        var quadariaLoad = LoadsImport.Convert(load, elementQuadariaGuids);
                        if (quadariaLoad != null) combinedLoads.Add(quadariaLoad);
                    }

                }
            }

            return combinedLoads;
        }

        private CrossSections.CroSec GetOrAddCroSec(Property property)
        {
            // A cache hit returns the stored section, which may be null.
            if (crosecConversion.TryGetValue(property, out var croSec)) return croSec;

            switch (property)
            {
                case Property1D property1D:
                    // The profile sets the section shape; a material is applied only when one
                    // converts successfully.
                    croSec = CroSecImport.Convert(property1D.profile);
                    var material = GetOrAddMaterial(property1D.material);
                    if (material != null)
                    {
                        croSec.setMaterial(material);
                    }
                    break;
                case Property2D property2D:
                    // Builds a single-layer shell section at offset 0.0 with the property's
                    // thickness; the material entry may be null if the Speckle material is
                    // missing.
                    croSec = new CrossSections.CroSec_Shell(null, property.name, null, null,
                        new List<FemMaterial>() { GetOrAddMaterial(property2D.material) },
                        new List<double>() { 0.0 }, new List<double>() { property2D.thickness });
                    break;
                case PropertyDamper propertyDamper:
                    // These property kinds have no Quadaria cross section and are not cached.
                    return null;
                case PropertyMass propertyMass:
                    return null;
                case PropertySpring propertySpring:
                    return null;
                case Property3D property3D:
                    return null;
            }
            // For a Property subtype not matched above, croSec is still the null set by
            // TryGetValue, and that null is cached.
            crosecConversion[property] = croSec;
            return croSec;
        }

        private FemMaterial GetOrAddMaterial(StructuralMaterial material)
        {
            // A missing material gives null, and callers keep their default material.
            if (material == null) return null;
            if (materialConversion.TryGetValue(material, out var mat)) return mat;

            mat = MaterialImport.Convert(material);
            // A failed conversion is returned as null without being cached.
            if (mat != null) materialConversion[material] = mat;
            return mat;
        }
        #endregion
    }
}
