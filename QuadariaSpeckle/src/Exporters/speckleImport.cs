/*
 * Turns a Speckle structural Model into a Quadaria model. The constructor only stores the source
 * model, so Clear must run first to create the working collections. BuildModel then works in a
 * fixed order: nodes become points or supports, elements become beams or shell panels keyed by
 * Speckle applicationId, and loads are converted last, because beam loads look up the already
 * built elements by that key. Cross sections and materials are cached per Speckle property and
 * material, so shared definitions convert once. Finish hands everything to AssembleModel.solve and
 * keeps the resulting model, mass, centre of gravity and warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Exporters.Speckle;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Objects.Structural.Analysis;
using System.Drawing;
using Objects.Structural.Properties;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Materials;
using Speckle.Core.Models;
using Point = Objects.Geometry.Point;
using Model = Objects.Structural.Analysis.Model;
using Load = Quadaria.Loads.Load;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Speckle import.
    /// </summary>
    public class SpeckleImport : ImportExport<Models.Model>
    {
        #region Fields

        /// <summary>
        /// Stays null until Finish assigns the assembled model.
        /// </summary>
        private Models.Model model;
        private Model importModel;
        /// <summary>
        /// A dictionary with cache in terms of the crosecs that have been imported.
        /// </summary>
        private Dictionary<Property, CroSec> crosecConversion;

        /// <summary>
        /// A dictionary with cache in terms of the materials that have been imported.
        /// </summary>
        private Dictionary<StructuralMaterial, FemMaterial> materialConversion;
        
        private readonly object croSecLock = new object();
        private readonly object materialLock = new object();

        #endregion Fields

        #region Properties
        /// <summary>
        /// Null until Clear, filled by BuildModel, and read by Finish. Each entry of elements holds
        /// one beam for a 1D element or all panels made from a 2D element.
        /// </summary>
        public List<Point3> points;
        public Dictionary<string, List<BuilderElement>> elements;
        public List<Support> supports;
        public List<Load> loads;
        public List<Joint> joints;

        /// <summary>
        /// The model result.
        /// </summary>
        public override Models.Model Model => model;

        /// <summary>
        /// The mass result.
        /// </summary>
        public double Mass { get; private set; }

        /// <summary>
        /// The center of gravity result.
        /// </summary>
        public Point3 COG { get; private set; }

        /// <summary>
        /// Whether the import generated any warnings.
        /// </summary>
        public bool HasWarning { get; set; } = false;

        /// <summary>
        /// Warning message.
        /// </summary>
        public string Warning { get; set; } = string.Empty;

        #endregion Properties

        /// <summary>
        /// Only stores the source; none of the collections exist until Clear is called.
        /// </summary>
        public SpeckleImport(Model speckleModel)
        {
            this.importModel = speckleModel;
        }

        /// <summary>
        /// Model builder.
        /// </summary>
        protected override void BuildModel()
        {
            // Loads must come after elements, since CombineElementLoads finds target elements
            // through the elements dictionary.
            BuildNodes();

            foreach (Base element in importModel.elements)
                BuildElement(element);

            BuildLoads();
        }

        /// <summary>
        /// Clear variables.
        /// </summary>
        public override void Clear()
        {
            model = null;
            logger_ = new MessageLogger();
            
            // new up lists
            points = new List<Point3>();
            elements = new Dictionary<string, List<BuilderElement>>();
            supports = new List<Support>();
            loads = new List<Load>();
            materialConversion = new Dictionary<StructuralMaterial, FemMaterial>();
            joints = new List<Joint>();
            crosecConversion = new Dictionary<Property, CroSec>();
        }
        public override void Finish()
        {
            Models.Model newModel = null;
            string msg;
            double mass;
            Point3 cog;
            string warning;
            bool has_warning;
            // The flattened element list holds every beam and panel. Empty cross-section, material
            // and element-set lists are passed, so the cached sections and materials are not
            // handed over separately.
            AssembleModel.solve(
                this.points, this.elements.Values.SelectMany(e => e).ToList(), 
                this.supports, this.loads, new List<CroSec>(), new List<FemMaterial>(), 
                new List<ElemSet>(), this.joints, IniConfigData.IniConfig.LimitDist, 
                out newModel, out msg, out mass, out cog, out warning, out has_warning);
            this.model = newModel;
            this.Mass = mass;
            this.COG = cog;
            this.HasWarning = has_warning;
            this.Warning = warning;

            // The solver message is always logged, and the warning text is added at warning level
            // only when has_warning is set.
            logger.Add(msg);
            if (has_warning)
            {
                logger.Add(warning, ErrorLevel.Warning);
            }
        }

        #region Private methods

        /// <summary>
        /// Fills points and supports from Speckle nodes.
        /// </summary>
        private void BuildNodes()
        {
            var nodesToBuild = new List<Base>();
            // Node objects from both the nodes and the restraints lists are gathered, and OfType
            // drops entries of other types. A null or empty list contributes nothing.
            if (importModel.nodes != null && importModel.nodes.Count != 0)
                nodesToBuild.AddRange(importModel.nodes.OfType<Node>());
            if (importModel.restraints != null && importModel.restraints.Count != 0)
                nodesToBuild.AddRange(importModel.restraints.OfType<Node>());

            foreach (Node speckleNode in nodesToBuild)
            {
                // A node whose restraint passes IsSupport becomes a Support. Any other node,
                // including one with no restraint, becomes a plain Point3.
                if (speckleNode.restraint != null && Import.IsSupport(speckleNode.restraint))
                {
                    var support = Import.ToQuadaria3D(speckleNode, speckleNode.restraint);

                    supports.Add(support);
                }
                else
                {
                    Point3 point = Import.ToQuadaria3D(speckleNode);
                    points.Add(point);
                }
            }
        }

        /// <summary>
        /// Converts one Speckle element and stores it under its applicationId.
        /// </summary>
        private void BuildElement(Base element)
        {
            switch (element)
            {
                case Element1D speckleElement:
                    // An id that is already stored makes the method return early, so the first
                    // element with a given id wins. A null id would make the dictionary lookup
                    // throw.
                    if (elements.ContainsKey((speckleElement).applicationId)) return;

                    var beam = Import.ToQuadaria3D(speckleElement);
                    // The section is replaced only when the property yields one; otherwise the
                    // beam keeps what the conversion gave it.
                    if (speckleElement.property != null)
                    {
                        CroSec crosec = GetOrAddCroSec(speckleElement.property);
                        if (crosec != null) beam.crosec = crosec;
                    }

                    elements[(speckleElement.applicationId)] = new List<BuilderElement>() { beam };
                    break;
                case Element2D shell:
                    if (elements.ContainsKey((shell).applicationId)) return;

                    // A shell without a property keeps the default cross section. A property type
                    // that yields no cross section passes a null entry in the cross-section list.
                    var crosecs_ = shell.property != null ? new List<CroSec>() { GetOrAddCroSec(shell.property) } : new List<CroSec>();

                    List<Point3> outline;
                    MessageLogger logger;
                    // The outline output is not used here, and the conversion's own logger is
                    // merged into this importer's logger.
                    var panels = Import
                        .ToQuadaria3D(shell, crosecs_, out outline, out logger)
                        .ToList();
                    // Shells are keyed by applicationId like the 1D branch above, and a repeated
                    // id is skipped so that the first occurrence wins.
                    elements.Add((shell.applicationId), new List<BuilderElement>(panels));
                    this.logger.Add(logger);
                    break;
                default:
                    // Any other type is logged as an error and skipped, and the loop in BuildModel
                    // goes on.
                    this.logger.Add("Given Object was not of type Element.", ErrorLevel.Error);
                    break;
            }
        }

        /// <summary>
        /// Adds gravity loads, then merged node loads, then combined beam loads to the loads list.
        /// </summary>
        private void BuildLoads()
        {
            // With no loads given, nothing is added.
            if (importModel.loads == null || importModel.loads.Count == 0) return;

            UnitsConversionFactory conv = UnitsConversionFactory.Conv();

            //Gravity loads can always be added
            if (importModel.loads.OfType<LoadGravity>().Any())
            {
                // A converted gravity load that the list already contains, by the type's own
                // equality, is not added a second time.
                foreach (LoadGravity speckleGravityLoad in importModel.loads.OfType<LoadGravity>())
                {
                    GravityLoad gravityLoad = Import.ToQuadaria3D(speckleGravityLoad);
                    if (!loads.Contains(gravityLoad))
                        loads.Add(gravityLoad);
                }
            }

            //Node loads
            if (importModel.loads.OfType<LoadNode>().Any())
            {
                foreach (var speckleNodeLoad in importModel.loads.OfType<LoadNode>())
                {
                    // One Speckle node load can produce several Quadaria point loads.
                    var quadariaPointLoads = Import.ToQuadaria3D(speckleNodeLoad);
                    foreach (var pointload in quadariaPointLoads)
                    {
                        // Stored point loads match when they share the position, the load case
                        // name and the local flag.
                        var matching_loads = loads.OfType<PointLoad>().Where(p =>
                            p.position == pointload.position && p.LcName == pointload.LcName && p.local == pointload.local);

                        if (matching_loads.Any())
                        {
                            // When several stored loads match, each one receives the increment.
                            // Example: a stored force (0,0,-5) and an incoming (0,0,-3) at the
                            // same position and load case give (0,0,-8).
                            foreach (var ld in matching_loads)
                            {
                                // The incoming values are added to the matching load in the same
                                // units as a stored load. The whole point load is appended only
                                // when nothing matches.
                                ld.force += pointload.force;
                                ld.moment += pointload.moment;
                            }
                        }
                        else
                        {
                            loads.Add(pointload);
                        }
                    }
                }
            }

            //Element loads
            var elementLoads = new List<Load>();
            // Combined element loads are appended as they are, without merging them with loads
            // already in the list.
            if (importModel.loads.OfType<LoadBeam>().Any())
                elementLoads.AddRange(CombineElementLoads(importModel.loads.OfType<LoadBeam>()));

            loads.AddRange(elementLoads);
        }

        /// <summary>
        /// Builds Quadaria element loads from Speckle beam loads.
        /// </summary>
        private List<Load> CombineElementLoads(IEnumerable<LoadBeam> loads)
        {
            var quadariaLoads = new List<Load>();

            // Beam loads are grouped by load type, then by load case name, then by target element.
            // Each resulting group becomes at most one Quadaria load.
            var beamLoadCategories = loads.GroupBy(load => load.loadType).Select(g => g.ToList()).ToList();
            foreach (var beamLoadCategory in beamLoadCategories)
            {
                // Inside one load type, loads are split by the name of their load case.
                var beamLoadCategoriesPerLoadCase = beamLoadCategory.GroupBy(l => l.loadCase.name).Select(g => g.ToList()).ToList();
                foreach (var loadsPerLc in beamLoadCategoriesPerLoadCase)
                {
                    // Each load is paired with every element it targets, then grouped by element
                    // id, keeping distinct loads. Example: L1 on A and B, and L2 on B, give group
                    // A with [L1] and group B with [L1, L2].
                    var loadsByElements = loadsPerLc
                        .SelectMany(load => load.elements.Select(element => new { element.applicationId, load }))
                        .GroupBy(elem => elem.applicationId)
                        .Select(g => g.Select(item => item.load).Distinct().ToList())
                        .ToList();
                    foreach (var loadsByElement in loadsByElements)
                    {
                        // The ids come from all elements of all loads in the group, not only the
                        // grouping id; in the example, group A yields ids A and B.
                        List<string> elementIds = loadsByElement.SelectMany(l => l.elements.Select(e => e.applicationId)).Distinct().ToList();
                        var elems = new List<Guid>();
                        foreach (string id in elementIds)
                        {
                            List<BuilderElement> elementsFound;
                            // Ids that were never imported add nothing, and a 2D element adds the
                            // guid of each of its panels.
                            if (this.elements.TryGetValue(id, out elementsFound) && elementsFound != null)
                                elems.AddRange(elementsFound.Select(e => e.guid));
                        }

                        // A null conversion result is dropped.
                        Load load = Import.ToQuadaria3D(loadsByElement, elems);
                        if (load != null) quadariaLoads.Add(load);
                    }
                }
            }

            return quadariaLoads;
        }

        /// <summary>
        /// Returns the cached section for a property or converts and caches it.
        /// </summary>
        private CroSec GetOrAddCroSec(Property property)
        {
            CroSec crosec;
            if (crosecConversion.TryGetValue(property, out crosec))
            {
                return crosec;
            }
            else
            {
                switch (property)
                {
                    case Property1D property1D:
                        // A material is attached only when its conversion yields one.
                        crosec = Import.ToQuadaria3D(property1D.profile);
                        FemMaterial material = GetOrAddMaterial(property1D.material);
                        if (material != null) crosec.setMaterial(material);
                        break;
                    case Property2D property2D:
                        // A shell section is made from one material, which can be null, a single 0
                        // and the property thickness.
                        crosec = new CroSec_Shell(
                            null, property.name, null, null,
                            new List<FemMaterial>() { GetOrAddMaterial(property2D.material) },
                            new List<double>(){ 0 },
                            new List<double>() { property2D.thickness });
                        break;
                    // Damper, mass, spring and 3D properties return null without being cached, so
                    // each call checks them again, and the Element2D branch puts this null into
                    // its list.
                    case PropertyDamper propertyDamper:
                        return null;
                    case PropertyMass propertyMass:
                        return null;
                    case PropertySpring propertySpring:
                        return null;
                    case Property3D property3D:
                        return null;
                    // Other property types leave crosec at the null left by the failed lookup, and
                    // that null is cached.
                    default:
                        break;
                }

                crosecConversion[property] = crosec;
            }

            return crosec;
        }

        

        /// <summary>
        /// Returns the cached Quadaria material or converts the Speckle one.
        /// </summary>
        private FemMaterial GetOrAddMaterial(Objects.Structural.Materials.StructuralMaterial material)
        {
            FemMaterial quadariaMaterial;
            // A null material gives null and is never used as a cache key.
            if (material == null) return null;
            if (materialConversion.TryGetValue(material, out quadariaMaterial))
            {
                return quadariaMaterial;
            }
            else
            {
                quadariaMaterial = Import.ToQuadaria3D(material);
                // Only successful conversions are cached, so a material that converts to null is
                // tried again on each request.
                if ((quadariaMaterial) != null) materialConversion[material] = quadariaMaterial;
            }

            return quadariaMaterial;
        }

        #endregion Private methods

    }
}
