/*
 * Assembles a finite-element Model from loose inputs: points, materials, cross sections, elements,
 * element sets, joints, supports and loads. build runs a fixed sequence of ID registration, node
 * creation from a shared k-d point tree, cross sections, element preparation and construction,
 * composite cross-section resolution, joints, supports and finally loads and load-case
 * combinations. Later steps read state filled by earlier ones, such as the node list, the element
 * index maps, the point tree and the supported degrees of freedom per node, so the order in build
 * must be kept. Problems are gathered in a MessageLogger, while conditions such as unconnected
 * nodes or unattached point loads abort the build with an exception.
 */
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Joints;
using Joint = Quadaria.Joints.Joint;
using Load = Quadaria.Loads.Load;
using Node = Quadaria.Nodes.Node;
using LoadCase = Quadaria.Loads.Combination.LoadCase;

using Quadaria.Utilities;
using System.Collections.Concurrent;
using System.Threading.Tasks;


namespace Quadaria.Models {
    /// <summary>
    /// All lists and maps are filled by the Add overloads and never cleared, so a second build call
    /// on the same instance appends to the data of the first.
    /// </summary>
    public class ModelBuilder {

        /// <summary>
        /// Distance tolerance passed to node creation and to every later snap of supports, point
        /// loads, point masses and joint lines onto nodes.
        /// </summary>
        protected double limit_dist_;

        /// <summary>
        /// Created in Add(points, elems); every later snapping step queries it, so it must exist
        /// before elements, joints, supports or loads are added, and it is also handed to the
        /// Model.
        /// </summary>
        protected NKDTreeDupli _pointTree;

        /// <summary>
        /// Receives the index of each element load that could not be attached to any element.
        /// </summary>
        public List<int> unused_loads_inds_ = new List<int>();

        /// <summary>
        /// In case there are supports in the same direction in the same node of two supports defined for a 
        /// single load case, this list receives the index of each second support of the pair 
        /// </summary>
        public List<int> duplicate_supports_inds_ = new List<int>();
        /// <summary>
        /// Collects messages from every step; build returns it through outLogger and info renders
        /// its text.
        /// </summary>
        protected MessageLogger Logger = new MessageLogger();
        public string info { get { return Logger.message(); } }

        private readonly List<Node> _nodes = new List<Node>();

        /// <summary>
        /// Holds the two default cross sections first, then every non-null input cross section that
        /// is not a beam modifier.
        /// </summary>
        private readonly List<CroSec> _crosecs = new List<CroSec>();
        private readonly List<Joint> _joints = new List<Joint>();
        private readonly List<JointAgent> _jointAgents = new List<JointAgent>();
        private readonly List<JointLine> _jointLines = new List<JointLine>();
        /// <summary>
        /// Beam cross-section modifiers kept out of _crosecs and applied later to beam elements
        /// whose cross-section name matches.
        /// </summary>
        private readonly List<CroSec_BeamModifier> _crosecBeamAgents = new List<CroSec_BeamModifier>();

        /// <summary>
        /// Maps each non-null input material to its position in _materials; a material instance
        /// given twice keeps the later position.
        /// </summary>
        private readonly Dictionary<FemMaterial, int> _material2Ind = new Dictionary<FemMaterial, int>();
        private readonly List<FemMaterial> _materials = new List<FemMaterial>();

        /// <summary>
        /// Receives IDs from materials, cross sections, elements, element sets and element loads;
        /// UpdateIdIndexer fills it once in build with the raw elements and again after snapping.
        /// </summary>
        private readonly IdIndexer _idMap = new IdIndexer();

        private readonly List<PointLoad> _ploads = new List<PointLoad>();
        private readonly List<PointDisplacement> _pdisps = new List<PointDisplacement>();
        private readonly List<PointMass> _pmass = new List<PointMass>();
        private readonly List<MeshLoad> _mloads = new List<MeshLoad>();
        private readonly List<ElementLoad> _eloads = new List<ElementLoad>();
        private readonly List<DummyLoad> _dummyLoads = new List<DummyLoad>();
        private readonly List<BuilderLoadCaseCombination> _lcCombis = new List<BuilderLoadCaseCombination>();
        private readonly List<BuilderLoadCaseOptions> _lcOptions = new List<BuilderLoadCaseOptions>();
        private readonly List<BuilderLoadCaseProperties> _lcProperties = new List<BuilderLoadCaseProperties>();

        /// <summary>
        /// Assigned at the end of the load step; build passes it to the Model and reads its ordered
        /// combinations.
        /// </summary>
        private LoadCaseCombinationCollection _lcCombinationCollection;

        /// <summary>
        /// One gravity load per load-case name, the sum of all gravity inputs of that case.
        /// </summary>
        private readonly Dictionary<string, GravityLoad> _gravities = new Dictionary<string, GravityLoad>();

        private readonly List<Support> _supports = new List<Support>();
        private readonly List<Support> _supportAgents = new List<Support>();
        /// <summary>
        /// Node index to the degree-of-freedom indexes already fixed there by a support; AddSupport
        /// fills it and point displacements are checked against it, so supports must be added
        /// before loads.
        /// </summary>
        private readonly Dictionary<int, HashSet<int>> _supportedDofs = new Dictionary<int, HashSet<int>>();

        private readonly List<ElemSet> _elemSets = new List<ElemSet>();
        private readonly List<ModelElement> _elems = new List<ModelElement>();
        /// <summary>
        /// Maps element IDs, secondary IDs, index strings, parent indexes, set IDs and the empty
        /// string to positions in the prepared element list; these positions also index _elems
        /// because elements are built in the same order.
        /// </summary>
        private readonly IdMapper _elemId2Ind = new IdMapper();
        /// <summary>
        /// GUID to every element position sharing that GUID.
        /// </summary>
        private readonly Dictionary<Guid, List<int>> _elemGuid2Ind = new Dictionary<Guid, List<int>>();
        /// <summary>
        /// Replaced from _elems at the end of the element step; a node that no element uses has no
        /// key.
        /// </summary>
        private Dictionary<int, List<int>> _nodeInd2ElemInd = new Dictionary<int, List<int>>();

        /// <summary>
        /// The tolerance is stored once and used by every snapping step of the build.
        /// </summary>
        public ModelBuilder(double limit_dist) {
            this.limit_dist_ = limit_dist;
        }

        /// <summary>
        /// Registers several lookup keys per element so selecting by any of them returns the
        /// element's position. Because the empty string is enlisted for every element, selecting ""
        /// returns all positions, e.g. three elements give [0, 1, 2].
        /// </summary>
        public static void ElementsEnlistIds(IdMapper elem_id2ind, List<BuilderElement> in_elems, IEnumerable<ElemSet> in_elemSets) {
            int _ind = 0;
            foreach (BuilderElement _el in in_elems) {
                elem_id2ind.Enlist(BuilderElement.DecomposeElemId(_el.id), _ind);

                elem_id2ind.Enlist(_el.ids_secondary, _ind);
                // The position as text lets input refer to an element by index, e.g. "4" selects
                // the fifth element.
                elem_id2ind.Enlist(_ind.ToString(), _ind);
                elem_id2ind.Enlist(_el.parent_inds(in_elems), _ind);
                elem_id2ind.Enlist(String.Empty, _ind);
                _ind++;
            }
            // Set members are resolved through the keys enlisted above, so a set may name members
            // by any of them. Each member is replaced in the list by a clone whose secondary-ID
            // collection is cloned before the set ID is appended, so the change lands on the
            // list's own entry.
            foreach (ElemSet _el_set in in_elemSets) {
                foreach (string _id in _el_set.elem_ids) {
                    List<int> inds = elem_id2ind.Select(_id);
                    elem_id2ind.Enlist(_el_set.id, inds);
                    foreach (int i in inds) {
                        in_elems[i] = in_elems[i].Clone();
                        in_elems[i].CloneSecondaryIDs();
                        in_elems[i].addSecondaryID(_el_set.id);
                    }

                }
            }
        }

        /// <summary>
        /// Groups element positions by GUID; elements sharing a GUID, e.g. at positions 0 and 3,
        /// yield the single entry [0, 3].
        /// </summary>
        public static void ElementsEnlistGuids(Dictionary<Guid, List<int>> elem_guid2ind,
            List<BuilderElement> in_elems) {

            int _ind = 0;
            foreach (BuilderElement _el in in_elems) {
                if (elem_guid2ind.TryGetValue(_el.guid, out List<int> value))
                    value.Add(_ind);
                else
                    elem_guid2ind[_el.guid] = new List<int> { _ind };
                _ind++;
            }
        }

        /// <summary>
        /// Adds every ID string in the inputs to idMap, starting with the empty string. Null
        /// collections and null materials, cross sections and elements are skipped; element sets
        /// add each member ID paired with the set's own ID, and only ElementLoad entries among the
        /// loads contribute IDs.
        /// </summary>
        public static void UpdateIdIndexer(IdIndexer idMap,
            IEnumerable<FemMaterial> inMaterials,
            IEnumerable<CroSec> inCroSecs,
            IEnumerable<BuilderElement> inElems,
            IEnumerable<ElemSet> inElemSets,
            IEnumerable<Load> inLoads = null) 
        {
            // enlist empty string.
            idMap.Add(String.Empty);

            // enlist id's of materials.
            if (inMaterials != null)
                foreach (FemMaterial _mat in inMaterials)
                    if (_mat != null)
                        foreach (string _id in _mat.elemIds)
                            idMap.Add(_id);

            // enlist id's of cross sections.
            if (inCroSecs != null)
                foreach (CroSec _cs in inCroSecs)
                    if (_cs != null)
                        foreach (string _id in _cs.elemIds)
                            idMap.Add(_id);

            // enlist id's of elements.
            if (inElems != null) {

                foreach (string _id in inElems?.Where(e => e != null).Select(e => e.id))
                {
                    idMap.Add(_id);
                }
            }

            // enlist id's of element sets.
            if (inElemSets != null)
                foreach (ElemSet _es in inElemSets)
                    foreach (string _id in _es.elem_ids)
                        idMap.Add(_id, _es.id);

            // enlist id's of loads.
            if (inLoads != null)
                foreach (Load _load in inLoads)
                    if (_load is ElementLoad _eload)
                        foreach (string _id in _eload.ElementIds)
                            idMap.Add(_id);
        }

        /// <returns>Dictionary mapping from node index to containing element index </returns>
        public static Dictionary<int, List<int>> NodeIndToElemInds(List<ModelElement> elems) {
            // Example: element 0 on nodes [0, 1] and element 1 on nodes [1, 2] give {0: [0], 1:
            // [0, 1], 2: [1]}.
            Dictionary<int, List<int>> map = new Dictionary<int, List<int>>();
            for (int elemInd = 0; elemInd < elems.Count; elemInd++)
                foreach (int nodeInd in elems[elemInd].node_inds) {
                    if (!map.TryGetValue(nodeInd, out List<int> inds)) {
                        inds = new List<int>();
                        map[nodeInd] = inds;
                    }
                    inds.Add(elemInd);
                }
            return map;
        }

        /// <summary>
        /// Input enumerables are read more than once (counted, iterated, passed on), so each must
        /// yield the same items on every enumeration; inLoads must be non-null because the List
        /// constructor rejects null.
        /// </summary>
        public Model build(IEnumerable<Point3> inPoints,
            IEnumerable<FemMaterial> inMaterials, IEnumerable<CroSec> inCroSecs,
            IEnumerable<Support> inSupports, IEnumerable<Load> inLoads,
            IEnumerable<BuilderElement> inElems, IEnumerable<ElemSet> inElemSets,
            IEnumerable<Joint> inJoints, IEnumerable<CheckerBuilder> inCheckerBuilders,
            out MessageLogger outLogger) {

            // The copy is what the load step edits, replacing combination entries with clones, and
            // what the Model receives instead of the caller's collection.
            List<Load> _loads = new List<Load>(inLoads);

            // Registers IDs before nodes exist; the element step registers the snapped elements a
            // second time.
            UpdateIdIndexer(_idMap, inMaterials, inCroSecs, inElems, inElemSets, inLoads);

            // Nodes come first because element snapping, supports, joints and loads all look up
            // _nodes and _pointTree.
            Add(inPoints, inElems);
            Add(inMaterials);

            Add(inCroSecs);

            Add(inElems, inElemSets, inPoints, inMaterials);

            // Runs after elements are built because a composite may be referenced only through an
            // element's own cross section.
            ResolveCrosecComposites(Logger);

            Add(inJoints);

            // Supports precede loads so point displacements can be checked against the degrees of
            // freedom AddSupport records.
            Add(inSupports, Logger);
            Add(_loads, inSupports, Logger);

            // The Model receives the builder's own lists; _lcCombinationCollection is set by the
            // load step, so this must follow it.
            var _model = new Model(_nodes, _materials, _crosecs, _elems,
                _lcCombinationCollection, _loads, _lcCombis, _lcOptions,
                _lcProperties, _ploads, _pdisps, _pmass, _mloads, _eloads,
                _supports, _elemSets, inCheckerBuilders, _gravities,
                 _elemId2Ind, _elemGuid2Ind, _nodeInd2ElemInd, _pointTree, _idMap) {
                joints = _joints,
                jointLines = _jointLines,
            };

            /* Model needs to have a LoadCaseActivation object.
             * It can be empty. */
            _model.lcActivation = new LoadCaseActivation(
                _model.lcCombinationCollection.OrderedLoadCaseCombinations.ToList()
            );
            
            // The first ordered combination becomes the initially selected result state; with no
            // combinations the selection is left as it was.
            if (_model.lcActivation.LoadCaseCombinationNames.Any())
                _model.dp.StateSelection = _model.lcActivation.LoadCaseCombinationNames.First();

            _model.buildFEModel(true);

            outLogger = Logger;
            return _model;
        }
    

        /// <summary>
        /// Creates one Node per index returned by the tree, numbered from 0 in that order. The tree
        /// capacity passed is the point count plus three per element.
        /// </summary>
        protected void Add(IEnumerable<Point3> points, IEnumerable<BuilderElement> elems) {
            int nPts = points.Count();
            CreateNodeKdTree(nPts + elems.Count() * 3, limit_dist_, nPts, points, elems, out VectIndexes nodeInds, out _pointTree);
            int iNode = 0;
            foreach (int pt_ind in nodeInds) {
                Vec3d vec = _pointTree.point(pt_ind);
                Point3 pt = new Point3(vec.x(), vec.y(), vec.z());
                // A node's index equals its position in _nodes, which every later lookup of _nodes
                // by node_ind depends on.
                this._nodes.Add(new Node(iNode++, pt));
            }
        }

        /// <summary>
        /// Appends a node for a position no existing node matched; its index is the previous count,
        /// e.g. 120 nodes give index 120.
        /// </summary>
        protected int Add(Point3 point) {
            int index = this._nodes.Count;
            this._nodes.Add(new Node(index, point));
            return index;
        }
        
        protected void Add(IEnumerable<FemMaterial> in_materials) {
            foreach (FemMaterial _mat in in_materials)
                if (_mat != null) {
                    _material2Ind[_mat] = _materials.Count;
                    _materials.Add(_mat);
                }
        }

        /// <summary>
        /// The two defaults are always added first, so input cross sections start at index 2.
        /// CroSec_BeamModifier inputs are set aside for elementsApplyModifiers instead of being
        /// stored as cross sections.
        /// </summary>
        protected void Add(IEnumerable<CroSec> in_crosecs) {
            // push default cross sections for beams and shells.
            _crosecs.Add(CroSec_Default.Instance().beam);
            _crosecs.Add(CroSec_Default.Instance().shell);

            foreach (CroSec _cs in in_crosecs) {
                if (_cs == null) continue;

                if (_cs is CroSec_BeamModifier _cs_bM)
                    _crosecBeamAgents.Add(_cs_bM);
                else
                    _crosecs.Add(_cs);
            }
        }

        /// <summary>
        /// Collects unresolved composites from both stored cross sections and those attached to
        /// elements, returning at once when there are none. Components are then resolved by name:
        /// materials with later entries overwriting earlier ones, cross sections keeping the first
        /// one found, stored cross sections before element ones.
        /// </summary>
        protected void ResolveCrosecComposites(MessageLogger logger) {

            // test if composites exist.
            List<CroSec_Composite> _cs_composites = new List<CroSec_Composite>();
            foreach (var _cs_or_el in _crosecs.Concat(_elems.Select(i => i.crosec))) // I.e. both cross sections and elements have a reference to cross sections... 
            {
                if (_cs_or_el is CroSec_Composite csc 
                    && !csc.isResolved)
                    _cs_composites.Add(csc);
            }

            if (_cs_composites.Count == 0)
                return;

            // Organize cross-sections and materials in dictionaries by their name.
            var _name2material = new Dictionary<string, FemMaterial>();
            var _name2crosec = new Dictionary<string, CroSec>();
            foreach (FemMaterial _mat in _materials)
                _name2material[_mat.name] = _mat;

            // Add cross sections to the dictionaries
            foreach (CroSec _cs in _crosecs) {
                if (!_name2crosec.ContainsKey(_cs.name)) {
                    _name2crosec[_cs.name] = _cs;
                    // A cross section's material is registered only when the cross-section name is
                    // new, and it can replace a same-named material taken from _materials.
                    _name2material[_cs.material.name] = _cs.material;
                }
            }

            // Add cross-sections made directly for the elements to the dictionaries.
            foreach (ModelElement _el in _elems) {
                CroSec _cs = _el.crosec;
                if (!_name2crosec.ContainsKey(_cs.name)) {
                    _name2crosec[_cs.name] = _cs;
                    _name2material[_cs.material.name] = _cs.material;
                }
            }

            // resolve the composites.
            foreach (CroSec_Composite _cs in _cs_composites)
                _cs.Resolve(_name2crosec, _name2material, logger);
        }

        /// <summary>
        /// Marks invalid elements inactive in place and logs each by its position in the list,
        /// counted from 0.
        /// </summary>
        protected void elementsSetInvalidsInactive(List<BuilderElement> in_elems, MessageLogger logger) {
            int el_i = -1;
            foreach (BuilderElement _el in in_elems) {
                el_i++;
                if (!_el.is_valid) {
                    _el.is_active = false;
                    logger.Add("element #" + el_i.ToString() + " is invalid");
                }
            }
        }

        /// <summary>
        /// Splits input into ordinary elements and beam or shell modifiers; null entries are
        /// dropped, so positions afterwards can differ from input positions.
        /// </summary>
        protected void elementsCategorize(IEnumerable<BuilderElement> in_elems,
                out List<BuilderElement> elems,
                out List<ModifierBeam> beam_agents,
                out List<ModifierShell> shell_agents,
                MessageLogger logger) {

            elems = new List<BuilderElement>(in_elems.Count());
            beam_agents = new List<ModifierBeam>();
            shell_agents = new List<ModifierShell>();

            foreach (BuilderElement _el in in_elems) {
                if (_el == null) continue;

                if (_el is ModifierBeam _agb) {
                    beam_agents.Add(_agb);
                } else if (_el is ModifierShell _ags) {
                    shell_agents.Add(_ags);
                } else {
                    elems.Add(_el);
                }
            }
        }

        /// <summary>
        /// Snaps a clone of each element onto node positions through the point tree. The out list
        /// keeps the clones for which snapElement returns false; the rest are counted as removed in
        /// the log, and the return value is true when that count is non-zero. An exception is
        /// rethrown with the element's position prepended, keeping only its message.
        /// </summary>
        protected bool elementsSnapIndex(List<BuilderElement> in_elems,
                out List<BuilderElement> unsnapped_elems) {
            unsnapped_elems = new List<BuilderElement>(in_elems.Count);

            // generate a list of element's positions.
            List<Point3> pts_of_elems = new List<Point3>(this._nodes.Count);

            // The position list follows _nodes order, so an index into it is a node index.
            foreach (Node _n in this._nodes)
                pts_of_elems.Add(_n.pos);

            int el_i = 0;
            foreach (BuilderElement _el_in in in_elems) {
                BuilderElement _el = _el_in.Clone();

                // Each element logs into its own logger, merged into the builder's logger after
                // the snap.
                var logger = new MessageLogger();

                try {
                    if (!_el.snapElement(pts_of_elems, _pointTree, logger))
                        unsnapped_elems.Add(_el);
                } catch (Exception e) {
                    throw new Exception("Element " + el_i + ": " + e.Message);
                }
                Logger.Add(logger);
                ++el_i;
            }

            // Example: ten inputs with eight kept produce a message about two elements.
            int n_unsnapped = in_elems.Count - unsnapped_elems.Count;

            if (n_unsnapped != 0) {
                string are_were = n_unsnapped > 1 ? " elements were" : " element was";
                Logger.Add(String.Empty +
                    n_unsnapped +
                    are_were +
                    " removed/deactivated due to zero length or area" +
                    " based on their indexes.");
            }
            return n_unsnapped != 0;
        }

        /// <summary>
        /// Applies beam, shell and cross-section modifiers by replacing list entries, never
        /// changing the list length. Beam modifiers that contain modifications run in parallel over
        /// the positions selected by the modifier's ID; each task writes only the slot at its own
        /// position, and only BuilderBeam entries are replaced.
        /// </summary>
        protected void elementsApplyModifiers(List<BuilderElement> in_elems,
                List<ModifierBeam> beam_agents,
                List<ModifierShell> shell_agents) {

            // beam modifiers.
            foreach (ModifierBeam beamAgent in beam_agents)
                // run only if there exists cross section modfiers.
                if (beamAgent.ContainsModifications())
                    Parallel.ForEach(
                        // find all beam element indexes associated with the modifier's id.
                        _elemId2Ind.Select(beamAgent.id),
                        elemInd => {
                            if (in_elems[elemInd] is BuilderBeam _el)
                                in_elems[elemInd] = beamAgent.Modify(_el);
                        }
                    );
            // shell modifiers.
            foreach (ModifierShell _agshl in shell_agents)
                foreach (int el_i in this._elemId2Ind.Select(_agshl.id))
                    if (in_elems[el_i] is BuilderShell _bshl)
                        in_elems[el_i] = _agshl.modify(_bshl);

            // cross section modifiers.
            if (this._crosecBeamAgents.Count > 0) {
                // organize beam elements in a dictionary 
                // mapping cross section names to element positions.
                IdMapper crosec_name2elem_ind = new IdMapper();
                // Only elements whose cross section is a CroSec_Beam are enlisted, under their
                // cross-section name and under the empty string, so a modifier with an empty name
                // reaches every beam element.
                for (int iel = 0; iel < in_elems.Count; ++iel)
                    if (in_elems[iel].crosec is CroSec_Beam) {
                        crosec_name2elem_ind.Enlist(String.Empty, iel);
                        crosec_name2elem_ind.Enlist(in_elems[iel].crosec.name, iel);
                    }

                // for each agent 
                // find all those beam elements whose cross sections match the name of the agent.
                // setup a dictionary linking old to new cross secions.
                foreach (CroSec_BeamModifier _agbcrs in this._crosecBeamAgents) {
                    Dictionary<CroSec, CroSec_Beam> cs_dict = new Dictionary<CroSec, CroSec_Beam>();
                    foreach (int _el_ind in crosec_name2elem_ind.Select(_agbcrs.name)) {
                        if (!cs_dict.TryGetValue(in_elems[_el_ind].crosec, out CroSec_Beam _new_cs)) {
                            _new_cs = _agbcrs.modify(in_elems[_el_ind].crosec as CroSec_Beam);
                            cs_dict[in_elems[_el_ind].crosec] = _new_cs;
                        }
                        in_elems[_el_ind] = in_elems[_el_ind].Clone();
                        in_elems[_el_ind].crosec = _new_cs;
                    }
                }
            }
        }
        /// <summary>
        /// Assigns cross sections through their element IDs wherever the element accepts that cross
        /// section. When several select the same element, the last in _crosecs order stays because
        /// later entries overwrite the dictionary value; each affected element is replaced by a
        /// clone.
        /// </summary>
        protected void elementsAttachCroSecs(List<BuilderElement> inElems) {
            Dictionary<int, CroSec> elInd2crosec = new Dictionary<int, CroSec>();

            // loop over cross sections.
            foreach (CroSec _cs in _crosecs)
                // loop over ids of cross sections.
                foreach (String _cs_id in _cs.elemIds)
                    // loop over corresponding elements' indexes.
                    foreach (int _el_ind in _elemId2Ind.Select(_cs_id))
                        if (inElems[_el_ind].accepts(_cs))
                            elInd2crosec[_el_ind] = _cs;

            // attach cross sections to elements.
            foreach (int _el_ind in elInd2crosec.Keys) {
                inElems[_el_ind] = inElems[_el_ind].Clone(); ;
                inElems[_el_ind].crosec = elInd2crosec[_el_ind];
            }
        }

        /// <summary>
        /// This method creates new cross section for the element with new material. 
        /// The new cross sections references the same element ID as the old cross section.
        /// </summary>
        /// <param name="in_elems">list of all elements, indexed by their IDs.</param>
        protected void elementsAttachMaterial(
                List<BuilderElement> in_elems,
                IEnumerable<FemMaterial> in_materials) {

            // collects materials respective elements indexes.
            Dictionary<int, FemMaterial> elInd2material = new Dictionary<int, FemMaterial>();

            // loop over materials.
            foreach (FemMaterial _mat in in_materials)
                // loop over element IDs associated with the material.
                foreach (string _el_id in _mat.elemIds)
                    // loop over element indices associated to the ID.
                    foreach (int _el_ind in this._elemId2Ind.Select(_el_id))
                        if (in_elems[_el_ind].crosec.material != null)
                            elInd2material[_el_ind] = _mat;
            
            // merged the collected material with the elements' cross sections.
            Dictionary<Tuple<FemMaterial, CroSec>, CroSec> mat_cs_dict 
                = new Dictionary<Tuple<FemMaterial, CroSec>, CroSec>();

            // Elements whose cross section has a non-null material get the material selected
            // through their IDs, the last matching material winning, so cross sections must
            // already be attached. Elements sharing both material and cross section share one new
            // cross section, cloned, given the material and with its element IDs cloned and
            // cleared so the copy holds no ID assignment.
            foreach (int _el_ind in elInd2material.Keys) {
                FemMaterial _mat = elInd2material[_el_ind];
                CroSec _cs = in_elems[_el_ind].crosec;
                var _mat_cs_tuple = new Tuple<FemMaterial, CroSec>(_mat, _cs);

                // Tuple keys compare their components with Equals, so a pair seen before reuses
                // the clone made for it.
                if (!mat_cs_dict.TryGetValue(_mat_cs_tuple, out CroSec _cs_mod)) {
                    _cs_mod = in_elems[_el_ind].crosec.Clone();
                    _cs_mod.setMaterial(_mat);
                    _cs_mod.cloneElemIds();
                    _cs_mod.elemIds.Clear();
                    mat_cs_dict[_mat_cs_tuple] = _cs_mod;
                }
                in_elems[_el_ind] = in_elems[_el_ind].Clone();
                in_elems[_el_ind].crosec = _cs_mod;
            }
        }

        /// <summary>
        /// Elements with a positive modified height or thickness get a derived cross section. Each
        /// distinct (cross section, height, thickness) triple yields one clone with "/modified"
        /// appended to its name and its element IDs cleared; both modify calls receive the
        /// element's values, one of which may be zero. Example: two elements on "R" with height 0.3
        /// and thickness 0 share one "R/modified".
        /// </summary>
        protected void elementModifyCroSec(List<BuilderElement> in_elems) {
            // collect cross-sections which heights or thicknesses shall be modified
            // adjust cross-sections of respective elements.
            Dictionary<Tuple<CroSec, double, double>, CroSec> hdict
                = new Dictionary<Tuple<CroSec, double, double>, CroSec>();

            for (int i = 0; i < in_elems.Count; ++i) {
                BuilderElement _el = in_elems[i];
                // this entry also includes shells modified with the additional thickness optimization parameters. 
                if (_el.modified_height > 0.0 || _el.modified_thick > 0.0) {

                    var cs_tuple = new Tuple<CroSec, double, double>(
                          _el.crosec, _el.modified_height, _el.modified_thick);
                    if (!hdict.TryGetValue(cs_tuple, out CroSec cs)) {
                        cs = _el.crosec.Clone();
                        cs.name += "/modified";
                        cs.cloneElemIds();
                        cs.elemIds.Clear();

                        cs.modifyHeight(_el.modified_height);
                        cs.modifyThickness(_el.modified_thick);
                        hdict[cs_tuple] = cs;
                    }
                    in_elems[i] = in_elems[i].Clone();
                    in_elems[i].crosec = cs;
                }
            }
        }

        /// <summary>
        /// Order matters: snapping can drop elements and so must precede ID and GUID registration;
        /// materials need cross sections already attached; modifiers act on the assigned cross
        /// sections and materials; height and thickness changes come last so they derive from the
        /// final cross sections.
        /// </summary>
        protected void Add(
                IEnumerable<BuilderElement> inElems,
                IEnumerable<ElemSet> inElemSets,
                IEnumerable<Point3> points,
                IEnumerable<FemMaterial> inMaterials) {
            // categorize ids of elements and their sets.
            elementsCategorize(inElems, out List<BuilderElement> elems,
                out List<ModifierBeam> beam_agents,
                out List<ModifierShell> shell_agents,
                Logger);

            // snap indexes.
            elementsSnapIndex(elems, out elems);

            // Connection counts in the tree are initialised after element snapping and before
            // later snapIndex_minConnect lookups.
            this._pointTree.initConnectionCount();

            // Registers the snapped elements and materials again; cross sections and loads were
            // registered in build.
            UpdateIdIndexer(_idMap, inMaterials, null, elems, inElemSets, null);

            // Stored for the coloring pass below and for the Model.
            this._elemSets.AddRange(inElemSets);

            // find all unique IDs in input elements.
            // assign each element one ID which is unique.
            ElementsEnlistIds(this._elemId2Ind, elems, inElemSets);
            // GUIDs are mapped from the snapped list so their positions match _elemId2Ind and
            // _elems.
            ElementsEnlistGuids(this._elemGuid2Ind, elems);

            // assign a cross section to each element.
            // in case a element is assigned more than one cross section, then only one of them is active.
            elementsAttachCroSecs(elems);

            // in case an element is invalid (i.e. non-manifold, unplanar, non planar)
            // then de-activate it anyway.
            elementsSetInvalidsInactive(elems, Logger);

            // assign a material to each element.
            // this action shall be performed after the cross sections were attached.
            elementsAttachMaterial(elems, inMaterials);

            // modify both cross sections and elements.
            elementsApplyModifiers(elems, beam_agents, shell_agents);

            // apply 'opt_h' and 'opt_t' modifiers.
            elementModifyCroSec(elems);

            // create all model's elements.
            for (int _el_i = 0; _el_i < elems.Count; ++_el_i) {
                // Each model element takes its builder element's position; a failure is rethrown
                // with that position and only the inner message.
                try {
                    BuilderElement _el = elems[_el_i];
                    ModelElement _eval_el = ModelElement.build(_el_i, _el, this._nodes);
                    this._elems.Add(_eval_el);
                } catch (Exception me)
                { throw new Exception(" Element " + _el_i + ": " + me.Message); }
            }

            // coloring elements.
            foreach (ElemSet _el_set in _elemSets) {
                if (_el_set.colorIsSet) {
                    var inds = this._elemId2Ind.Select(_el_set.id);
                    foreach (int _el_ind in inds)
                        this._elems[_el_ind].color = _el_set.color;
                }
            }
            // The map must exist before DetectUnconnectedNodes, which throws when any node,
            // including an input point that no element uses, has no entry.
            this._nodeInd2ElemInd = NodeIndToElemInds(_elems);
            DetectUnconnectedNodes(elems, _nodes);
        }

        /// <summary>
        /// With a position set, the node is searched within limitDist by snapIndex_minConnect; when
        /// none is found (-1) a message is logged and a node is appended at that position. The
        /// action is cloned before its node index is set, so the returned object can differ from
        /// the argument. It then throws if no index is set or the index lies outside 0 to
        /// vertices.Count - 1.
        /// </summary>
        public PointAction SetNodeInd(PointAction action, int loadIndex,
                NKDTreeDupli nodesTree, List<Node> vertices, double limitDist) {
            // if position is set then search for the suitable vertex.
            if (action.positionSet) {
                int ind = nodesTree.snapIndex_minConnect(
                    action.position.X, action.position.Y, action.position.Z,
                    limitDist);
                if (ind == -1) {
                    string mesg = "Could not find node at (" +
                        action.position.X + "/" + action.position.Y + "/" + action.position.Z +
                        ") where point-load number " + loadIndex + " is attached.";
                    Logger.Add(mesg);
                    ind = Add(action.position);
                }
                action = action.Clone() as PointAction;
                action.node_ind = ind;
            }

            // test out if the load could be attached to a valid node index.
            if (!action.indexSet)
                throw new Exception(
                    "Load number " + loadIndex + " is not attached to any node.");
            // A node appended through Add sits at vertices.Count - 1 when vertices is _nodes, so
            // it passes this check.
            if (action.node_ind >= vertices.Count || action.node_ind < 0)
                throw new Exception(
                    "Load number " + loadIndex + ": node-index " +
                            action.node_ind + " is out of permissible range.");

            return action;
        }
    
        /// <summary>
        /// Same procedure for point masses, but through snapIndex_isNear on an NKDTree; the load
        /// step passes _pointTree here.
        /// </summary>
        public PointMass setNodeInd(PointMass mass, int i, 
            NKDTree nodes_tree, List<Node> vertices, double limit_dist) {
            // if position is set then search for the suitable vertex.
            if (mass.positionSet) {
                int ind = nodes_tree.snapIndex_isNear(
                    mass.position.X, mass.position.Y, mass.position.Z,
                    limit_dist);
                if (ind == -1) {
                    string mesg = "Point-mass: Could not find node at (" +
                        mass.position.X + "/" + mass.position.Y + "/" + mass.position.Z +
                        ") where point-mass number " + i + " is attached.";
                    Logger.Add(mesg);
                    ind = Add(mass.position);
                }
                mass = mass.Clone() as PointMass;
                mass.node_ind = ind;
            }

            // test out if the load could be attached to a valid node index.
            if (!mass.indexSet)
                throw new Exception(
                    "Point-mass number " + i + " is not attached to any node.");
            if (mass.node_ind >= vertices.Count || mass.node_ind < 0)
                throw new Exception(
                    "Point-mass number " + i + ": node-index " + mass.node_ind +
                            " is out of permissible range.");

            return mass;
        }

        /// <summary>
        /// Sorts loads by type into the builder's lists, attaching point actions to nodes and
        /// element loads to elements, then derives load cases from load and support LcNames and
        /// builds the combination collection. The mesh-load builder is initialised with all loads
        /// before the loop because MeshLoad entries read its model_unit_mesh_loads.
        /// </summary>
        protected void Add(List<Load> _loads, IEnumerable<Support> _supports, MessageLogger logger) {

            var mloadBuilder = new Loads.MeshLoadBuilder(
                this._pointTree, _nodes, this._elems, this._elemId2Ind,
                this._elemGuid2Ind, limit_dist_);
            mloadBuilder.InitMeshUnitLoads(_loads, logger);

            // loop over loads and fill lists of specific loads.
            var allLcNames = new List<string>();
            // load case names - contains duplicates and empty strings.
            // loads may be duplicated by different load cases.

            for (int i = 0; i < _loads.Count; ++i) {
                Load _lo = _loads[i];
                if (_lo == null) continue;

                switch (_lo) {
                // an entry for point-loads. Add it to point-load list.
                case PointLoad _pl:
                    _pl = SetNodeInd(_pl, i, this._pointTree, this._nodes, limit_dist_)
                        as PointLoad;
                    // A null result leaves the whole method, not only this iteration, so the
                    // load-case steps after the loop do not run.
                    if (_pl == null) return;
                    this._ploads.Add(_pl);
                    break;

                // an entry for point-displacements. Add it to point-displacement list.
                case PointDisplacement _pd:
                    _pd = SetNodeInd(_pd, i, this._pointTree, this._nodes, limit_dist_)
                        as PointDisplacement;
                    if (_pd == null) return;

                    // Compares the displacement with the degrees of freedom supports already fix,
                    // which is why supports are added first.
                    _pd.CheckSupportedDofs(_supportedDofs, logger);
                    this._pdisps.Add(_pd);
                    break;

                case PointMass _ptmass:
                    _ptmass = setNodeInd(_ptmass, i, this._pointTree, this._nodes, limit_dist_);
                    if (_ptmass == null) return;
                    this._pmass.Add(_ptmass);
                    break;

                    // an entry for mesh-loads. Add it to mesh-load list.
                    // In addition add its point- and element-loads to respective lists.
                
                case MeshLoad _ml: {
                    // The unit loads are looked up by the mesh load's model_unit_loads key, filled
                    // by InitMeshUnitLoads.
                    ModelUnitLoads mul = 
                        mloadBuilder.model_unit_mesh_loads[_ml.model_unit_loads];
                        _ml.SetModelUnitLoads(mul);
                        _ploads.AddRange(_ml.pointLoads());

                        // An element load that attaches to no element (AddToElement returns 0) is
                        // recorded in unused_loads_inds_ with the current _eloads count and is
                        // still added to _eloads.
                        foreach (ElementLoad _eload in _ml.elementLoads())
                            if (0 == _eload.AddToElement(_elems, _nodes,
                                            this._elemId2Ind, this._elemGuid2Ind,
                                            logger))
                                unused_loads_inds_.Add(_eloads.Count);

                        this._eloads.AddRange(_ml.elementLoads());
                        this._mloads.Add(_ml);
                    }
                    break;
                
                // an entry for gravity loads. Add it to gravity dictionary.
                case GravityLoad _gl:
                    // Gravity loads of one load case are summed, e.g. two gravity loads in "LC1"
                    // become one GravityLoad entry.
                    if (this._gravities.TryGetValue(_gl.LcName, out GravityLoad glAdd))
                        this._gravities[_gl.LcName] = glAdd + _gl;
                    else
                        this._gravities[_gl.LcName] = _gl;
                
                    break;

                // an entry for element loads. Add it to element-load list.
                case ElementLoad _el:
                    // The recorded value equals the position this load takes in _eloads on the
                    // next line.
                    if (0 == _el.AddToElement(_elems, _nodes,
                                    this._elemId2Ind, this._elemGuid2Ind,
                                    logger))
                        unused_loads_inds_.Add(_eloads.Count);
                    this._eloads.Add(_el);

                    break;

                // an entry for element dummy loads. Add it to the dummy-load list.
                case DummyLoad _el:
                    this._dummyLoads.Add(_el);
                    break;

                // an entry for load case options.
                case BuilderLoadCaseOptions _lco:
                    this._lcOptions.Add(_lco);
                    break;

                // an entry for load case properties.
                case BuilderLoadCaseProperties _lcp:
                    this._lcProperties.Add(_lcp);
                    break;

                // an entry for load case combinations. Add it to _lccombis.
                case BuilderLoadCaseCombination _lccombi:
                    // The clone is put back into _loads, so the Model's load list and _lcCombis
                    // hold the same object; its rules are collected as the names the combinations
                    // reference.
                    BuilderLoadCaseCombination _lccombi_clone 
                        = _lccombi.Clone() as BuilderLoadCaseCombination;
                    _loads[i] = _lccombi_clone; // reinsert clone in case of subsequent use
                    this._lcCombis.Add(_lccombi_clone);
                    allLcNames.AddRange(_lccombi_clone.rules);
                    break;

                // Any other Load subtype aborts the build with its type name.
                default:
                    throw new Exception(
                        String.Empty + _lo.GetType()?.ToString() + 
                        ": Unknown load encountered in list of loads.");
                }
            }

            // enlist load case names in loads.

            var lcNamesFromLoads = new HashSet<string>();
            // Names come from every non-null load that carries one, except combination, option and
            // property entries, and from every support; the set drops duplicates.
            foreach (Load _load in _loads.Where(
                    (load => load != null && !(load is BuilderLoadCaseCombination ||
                        load is BuilderLoadCaseOptions ||
                        load is BuilderLoadCaseProperties) &&
                        load.LcName != null))) {

                lcNamesFromLoads.Add(_load.LcName);
            }

            //  enlist load case names in support.
            foreach (Support _sup in _supports) {
                if (_sup != null && _sup.LcName != null)
                    lcNamesFromLoads.Add(_sup.LcName);
            }

            // Each distinct name gets a consecutive index and a LoadCase, so lcs at that index is
            // the case of that name.
            var lcNameToIndMap = new IdMapper();
            var lcs = new List<LoadCase>();
            int lc_ind = 0;
            foreach (string _lc_name in lcNamesFromLoads) {
                lcNameToIndMap.Enlist(_lc_name, lc_ind++);
                lcs.Add(new LoadCase(_lc_name));
            }

            // add properties to loadcases
            foreach (BuilderLoadCaseProperties builderLcProp in _lcProperties) {
                // A property naming an unknown load case only logs a warning; when several
                // properties name one case, the last assignment stays.
                List<int> lcPropSelectedLc = lcNameToIndMap.Select(builderLcProp.LcName);
                if (lcPropSelectedLc.Count == 0) {
                    logger.Add("A load case property references load case '" + builderLcProp.LcName +
                               "' which does not exist.", ErrorLevel.Warning);
                } else {
                    foreach (int ind in lcPropSelectedLc) {
                        lcs[ind].Properties = builderLcProp.Properties;
                    }
                }
            }

            // Every combination receives the full set of load cases before the collection is built
            // from them and from the referenced names.
            var lcsSet = lcs.ToHashSet();

            // Set the allowed load cases for all load combinations
            foreach (BuilderLoadCaseCombination builderLccombi in _lcCombis) {
                builderLccombi.Add(lcsSet);
            }

            // Pass all our information to the combination collection to be processed
            _lcCombinationCollection = new LoadCaseCombinationCollection(lcsSet, allLcNames);

            // Load cases the collection reports as empty are only logged, with singular or plural
            // wording.
            if (_lcCombinationCollection.EmptyLoadCases.Any()) {
                var joined = string.Join(",", _lcCombinationCollection.EmptyLoadCases);
                if (_lcCombinationCollection.EmptyLoadCases.Count == 1) {
                    logger.Add("The following load case is empty and will be ignored: " + joined);
                }
                else {
                    logger.Add("The following load cases are empty and will be ignored: " + joined);
                }
            }

            // Add all options to the combination collection
            _lcCombinationCollection.AddOptions(_lcOptions);

            // Move log messages about combinations to the Model's logger
            Logger.Add(_lcCombinationCollection.Logger);
            
            // Connection counts are initialised again once all point actions have been snapped.
            this._pointTree.initConnectionCount();
        }

        /// <summary>
        /// Plain supports are added first and agent-generated ones afterwards, using the built
        /// elements and nodes. Indexes count non-null inputs including agents, and generated
        /// supports continue the count: for [S0, null, agent, S1], S0 gets 0, S1 gets 2 and
        /// generated ones start at 3.
        /// </summary>
        protected void Add(IEnumerable<Support> supports, MessageLogger logger) {
            var _agents = new List<SupportAgent>();

            int _i = 0;
            // Null entries are skipped without advancing the index.
            foreach (Support _su in supports) {
                if (_su == null) continue;

                if (_su is SupportAgent _ag)
                    _agents.Add(_ag);
                else
                    AddSupport(_su, _i, logger);
                ++_i;
            }
            foreach (Support _su in
                    _agents.Select(agent => agent.GenerateSupport(_elems, _nodes, _elemId2Ind, _elemGuid2Ind))
                    .SelectMany(supportsGen => supportsGen)) {
                AddSupport(_su, _i, logger);
                ++_i;
            }
        }

        /// <summary>
        /// Only intended as a helper method for the <see cref="Add(System.Collections.Generic.IEnumerable{Quadaria.Supports.Support},Quadaria.Utilities.MessageLogger)"/> method.
        /// </summary>
        private void AddSupport(Support support, int index, MessageLogger logger) {
            // Labels by degree-of-freedom index, e.g. index 2 is "Tz".
            string[] dofNames = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            // The support is snapped to a node, possibly appending one, before its degrees of
            // freedom are recorded under that node index.
            Support _su = create_support(index, support, this._pointTree, this._nodes,
                limit_dist_);

            if (!this._supportedDofs.TryGetValue(_su.node_ind, out HashSet<int> dofs)) {
                dofs = new HashSet<int>();
                this._supportedDofs[_su.node_ind] = dofs;
            }
            // A degree of freedom already fixed at this node logs a warning and records this
            // support's index, once per repeated degree of freedom; otherwise it is registered for
            // later supports and for point displacements.
            foreach (int di in _su.DofIndexes) {
                if (dofs.Contains(di)) {
                    logger.Add($"Support with index {index}: Dof {dofNames[di]} is fixed by more than one support. " +
                               "In case you sum up the reactions of all supports this will lead to a wrong resultant reaction force.");
                    duplicate_supports_inds_.Add(index);
                } else {
                    dofs.Add(di);
                }
            }

            // These summary messages are written on every call once any duplicate has been
            // recorded.
            if (duplicate_supports_inds_.Count > 0) {
                logger.Add(duplicate_supports_inds_, "Support with index ", "Supports with the following indexes: ");
                if (duplicate_supports_inds_.Count == 1) {
                    logger.Add("There is already a support defined with overlapping degrees of freedom at the same position in the same load case. " +
                               "In case you sum up the reactions of all supports this will lead to a wrong resultant reaction force.");
                }
                else {
                    logger.Add("There are already supports defined with overlapping degrees of freedom at the same position in the same load case. " +
                               "In case you sum up the reactions of all supports this will lead to a wrong resultant reaction force.");
                }
            }

            var nodeLocalMap = new Dictionary<int, bool>();
            var nodeToPlane = new Dictionary<int, Plane3>();

            if (nodeLocalMap.TryGetValue(_su.node_ind, out bool maybeLocalSet)) {
                if (maybeLocalSet != _su.hasLocalCoosys) {
                    logger.Add($"Support with and without local orientation at node with index {_su.node_ind}. " +
                               "The last support encountered with a local orientation encountered during model assembly defines the orientation.");
                }

                nodeLocalMap[_su.node_ind] = _su.hasLocalCoosys;
                if (_su.hasLocalCoosys) {
                    if (nodeToPlane.TryGetValue(_su.node_ind, out Plane3 prev)) {
                        // Test if local coosys matches between elements.
                        if (!prev.IsParallelTo(_su.local_coosys, 1e-10)) {
                            logger.Add($"Support with different local orientations at node with index {_su.node_ind}. " +
                                       "The last support encountered with a local orientation encountered during model assembly defines the orientation.");
                        }
                    } else {
                        nodeToPlane[_su.node_ind] = _su.local_coosys;
                    }

                    nodeToPlane[_su.node_ind] = _su.local_coosys;
                }
            } else {
                nodeLocalMap[_su.node_ind] = _su.hasLocalCoosys;
                if (_su.hasLocalCoosys) {
                    nodeToPlane[_su.node_ind] = _su.local_coosys;
                }
            }

            // The stored support is the snapped one, which may be a clone of the input.
            this._supports.Add(_su);
        }

        /// <param name="pointTree">returned position search tree with positions of auxiliary elements.</param>
        /// <param name="nodeInds">returned indeces of elements.</param>
        public static void CreateNodeKdTree(int maxNTreeItems, double limit_dist, int nNonSnappedPoints, 
                IEnumerable<Point3> points, IEnumerable<BuilderElement> elems,
                out VectIndexes nodeInds, out NKDTreeDupli pointTree) {

            // Free points are inserted first, so they occupy the first nNonSnappedPoints tree
            // entries, followed by the position points of each non-null element. order receives
            // the tolerance and that count and returns the tree indexes from which Add creates
            // nodes, in node order.
            pointTree = new NKDTreeDupli(maxNTreeItems);
            
            foreach (Point3 pt in points)
                pointTree.insert(pt.X, pt.Y, pt.Z);
            foreach (BuilderElement _el in elems) {
                if (_el == null) continue;

                foreach (Point3 pt in _el.Pos.Points())
                    pointTree.insert(pt.X, pt.Y, pt.Z);
            }
            nodeInds = pointTree.order(limit_dist, nNonSnappedPoints);
        }

        /// <summary>
        /// Detects indexes of nodes that are not connected to any element.
        /// </summary>
        private void DetectUnconnectedNodes(
                List<BuilderElement> in_elems, List<Node> nodes) {
            // Every node index without an entry in _nodeInd2ElemInd is collected, and the build is
            // aborted with one message listing all of them.
            List<int> unconnected = new List<int>();
            for (int i = 0; i < nodes.Count; i++)
                if (!this._nodeInd2ElemInd.ContainsKey(i))
                    unconnected.Add(i);

            int nu = unconnected.Count;
            // Returns quietly when every node is used by at least one element.
            if (nu == 0) return;

            (string are, string nodes_node) = nu == 1 ? ("is", "node") : ("are", "nodes");
            string mesg = $"There {are} {nu} unconnected {nodes_node} in the model: ";
            foreach (int i in unconnected)
                mesg += "\n" + nodes[i].ToString();

            throw new Exception(mesg);
        }

        /// <summary>
        /// Plain joints are stored and applied at once to the elements they select. Joint-line
        /// agents are processed in parallel: each clone selects elements by IDs and GUIDs, gathers
        /// their node positions, and each line from pullPoints becomes a clone positioned by node
        /// indexes from the point tree. JointAgents then generate joints using the element and node
        /// maps.
        /// </summary>
        private void Add(IEnumerable<Joint> in_joints) {
            List<JointLine> jointLineAgents = new List<JointLine>();
            foreach (Joint _jt in in_joints) {
                if (_jt == null) continue;

                switch (_jt) {
                // Add JointAgent to list of agents
                case JointAgent _ag:
                    this._jointAgents.Add(_ag);
                    break;
                
                // record joint agents in a list of joint-line agents.
                case JointLine _agline:
                    jointLineAgents.Add(_agline);
                    break;
                
                // Add each Joint to every Element it applies to.
                default:
                    _joints.Add(_jt);
                    _jt.addTo(_elems, _elemId2Ind, _elemGuid2Ind);
                    break;
                }
            }

            // Generate Joints for each ElementLine, edit lines to attach to nodes, and add to Elements
            var elemIDs2points = new ConcurrentDictionary<List<int>, List<Point3>>();
            // Parallel tasks add to a ConcurrentBag, so the order of _jointLines does not follow
            // agent order.
            var allJointLines = new ConcurrentBag<JointLine>();

            Parallel.For(0, jointLineAgents.Count, ind => {
                JointLine agJnt = jointLineAgents[ind].Clone();
                // Indexes from IDs and from GUIDs are concatenated, so an element selected both
                // ways appears twice.
                List<int> elemInds = _elemId2Ind.Select(agJnt.ElementIds)
                    .Concat(agJnt.ElementGuids.SelectMany(guid => _elemGuid2Ind.TryGetValue(guid, out var guidInds) ? guidInds : new List<int>())).ToList();
                
                if (!elemIDs2points.TryGetValue(elemInds, out List<Point3> pts)) {
                    pts = elemInds.SelectMany(i => _elems[i].node_inds).Select(k => this._nodes[k].pos).ToList();
                    elemIDs2points[elemInds] = pts;
                }

                foreach (var jntLine in agJnt.pullPoints(pts, limit_dist_)) {
                    var newJntLine = agJnt.Clone();
                    newJntLine.Pos = new BuilderElementPositionByIndexes(
                        jntLine.Pos.Indexes(this._pointTree, Logger));
                    allJointLines.Add(newJntLine);
                }
            });
            _jointLines.AddRange(allJointLines);

            // Generate joints to agent's elements.
            if (this._jointAgents.Count != 0) {
                foreach (JointAgent _ag in this._jointAgents)
                    _ag.generateJoints(_elems, _nodes, _elemId2Ind, _elemGuid2Ind, _nodeInd2ElemInd, limit_dist_, Logger);
            }
            // The agents themselves are appended to _joints after the plain joints.
            _joints.AddRange(_jointAgents.Cast<Joint>());
            _joints.AddRange(jointLineAgents.Cast<Joint>());
        }

        /// <summary>
        /// Create support with attached position (in case the support has non-zero position value).
        /// </summary>
        private Support create_support(int supportIdx, Support sup, 
                NKDTreeDupli nodes_tree, List<Node> vertices,
                double limit_dist) {

            // if position is set then search for a suitable vertex.
            if (sup.positionSet) {
                // Mirrors SetNodeInd for supports: snap with snapIndex_minConnect, log and append
                // a node when none lies within limit_dist, clone before setting node_ind, then
                // reject unset or out-of-range indexes.
                int ind = nodes_tree.snapIndex_minConnect(
                    sup.position.X, sup.position.Y, sup.position.Z,
                    limit_dist);
                if (ind == -1) {
                    string mesg = "Could not find node at (" +
                        sup.position.X + "/" + sup.position.Y + "/" + sup.position.Z +
                        ") where support index " + supportIdx + " is attached.";

                    Logger.Add(mesg);

                    ind = Add(sup.position);
                }
                sup = sup.Clone();
                sup.node_ind = ind;
            }

            // test out if the load could be attached to a valid node index.
            if (!sup.indexSet)
                throw new Exception(
                    string.Format("Support with index " + supportIdx + " is not attached to any node."));
            if (sup.node_ind >= vertices.Count || sup.node_ind < 0)
                throw new Exception(
                    "Support with index " + supportIdx + ": node-index " + sup.node_ind +
                            " is out of permissible range.");

            return sup;
        }
    }
}
