/*
 * Turns user input (points, materials, cross sections, elements, element sets, loads and supports)
 * into a Model and its FE model. The build method runs a fixed sequence: unique nodes come from a
 * kd-tree, and default materials and cross sections are placed ahead of user ones. Elements are
 * then snapped to nodes and matched to materials and cross sections through id strings, and after
 * that joints, loads and supports are attached. The node list, kd-tree, element lists, id selector
 * and highest loadcase index are instance state that each step reads from the steps before it.
 */
using System;
using System.Collections.Generic;
using Quadaria.Utilities;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Elements;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Loads;
using System.Threading.Tasks;
using feb;

namespace Quadaria.Models
{
    class ModelBuilder
    {
        /// <summary>
        /// Scale applied to the smallest user Young's and shear moduli to get the stiffness of the
        /// material at index 0.
        /// </summary>
        private const double INACTIVE_MATERIAL_FACTOR = 1e-5;

        /// <summary>
        /// Indices 0 and 1 match the literal default cross-section ids given to straight-line
        /// elements and shells when elements are added.
        /// </summary>
        public enum default_crosec_ind { beam = 0, shell }
        /// <summary>
        /// Index 1 is the second default material, the unscaled copy that every element gets unless
        /// a user material selects it.
        /// </summary>
        public static int default_material_ind = 1;

        /// <summary>
        /// Snapping tolerance used for node merging, element snapping, point loads, mesh loads,
        /// joint agents and supports.
        /// </summary>
        protected double _limit_dist;
        /// <summary>
        /// Holds the input points plus the points of every element; the same tree is later used to
        /// snap loads and supports.
        /// </summary>
        protected NKDTree _nodes_tree;
        protected int _max_lc_ind;         // maximal loadcase index encountered in model

        /// <summary>
        /// Both counts are 2 after their Add methods run; user entries start at these indices.
        /// </summary>
        protected int n_default_materials;
        protected int n_default_crosecs;

        public string info 
        {
            get {return _info;}
        }
        protected string _info = "";

        List<Node> nodes = new List<Node>();
        List<FemMaterial> materials = new List<FemMaterial>();
        List<CroSec> crosecs = new List<CroSec>();
        List<CroSec_Joint> joints = new List<CroSec_Joint>();
        List<CroSec_JointAgent> joint_agents = new List<CroSec_JointAgent>();
        List<ModelElement> elems = new List<ModelElement>();
        /// <summary>
        /// Maps id strings (element id, index as text, parent indices, set ids and the empty
        /// string) to lists of element indices.
        /// </summary>
        ItemSelector elem_id2ind = new ItemSelector();
        IdManager id_map = new IdManager();

        List<PointLoad> ploads = new List<PointLoad>();
        List<PointMass> pmass = new List<PointMass>();
        List<MeshLoad> mloads = new List<MeshLoad>();
        List<ElementLoad> eloads = new List<ElementLoad>();
        Dictionary<int, GravityLoad> gravities = new Dictionary<int, GravityLoad>();

        List<Support> supports = new List<Support>();
        List<ElemSet> elemsets = new List<ElemSet>();

        public ModelBuilder(double limit_dist)
        {
            _limit_dist = limit_dist;
        }

        public Model build (List<Point3d> _points,
                            List<FemMaterial> _materials,
                            List<CroSec> _crosecs,
                            List<Support> _supports,
                            List<Load> _loads, 
                            List<GrassElement> _elems,
                            List<ElemSet> _elemset) {

            // Nodes must exist before elements are snapped. Materials and cross sections must
            // exist before elements read them. Joints, loads and supports attach to the finished
            // elements, so this order is required.
            Add (_points, _elems);
            Add (_materials);
            Add (_crosecs);
            Add (_elems, _elemset, _points);
            AddJoints ();
            Add (_loads);
            Add (_supports);
            // The loadcase count is the highest index seen plus one; for example, loads in cases 0
            // and 2 with a support in case 1 give 3.
            Model m = new Model (nodes, materials, crosecs, elems, ploads, pmass, mloads, eloads, supports,
                                 elemsets, gravities, elem_id2ind, id_map, _max_lc_ind + 1);
            m.joints = joints;
            m.buildFEModel ();
            return m;
        }

        /// <summary>Create nodes.</summary>
        protected void Add(List<Point3d> points, List<GrassElement> elems)
        {
            // Capacity is the number of free points plus three per element.
            _nodes_tree = new NKDTree((uint)points.Count + (uint)elems.Count*3);
            foreach (Point3d p in points)
                _nodes_tree.insert(p.X, p.Y, p.Z);
            foreach (GrassElement elem in elems)
                if (elem.points != null)
                {
                    foreach (Point3d P in elem.points)
                        _nodes_tree.insert(P.X, P.Y, P.Z);
                }

            int i = 0;
            // iterate over all unique nodes - kd-tree might contain more nodes that are not unique
            VectInt ns = _nodes_tree.order(_limit_dist, (uint)points.Count);
            foreach (int index in ns)
            {
                feb.Vec3d p = _nodes_tree.point(index);
                Point3d p_ = new Point3d(p.x(), p.y(), p.z());
                nodes.Add(new Node(i++, p_));
            }
        }

        /// <summary>Create materials. The first default material serves for inactive elements:
        /// both, its Young- as well as its shear modulus are set to a value 1e+5 
        /// times smaller than the minimal one present in the list of user-defined materials.
        /// Its density gets replaced by 0.</summary>
        protected void Add(List<FemMaterial> user_materials)
        {
            // The list is recreated, so the two defaults always occupy indices 0 and 1.
            materials = new List<FemMaterial>();

            FemMaterial copyE = new FemMaterial();
            copyE.addTo(materials);
            FemMaterial copyG = new FemMaterial();
            copyG.addTo(materials);
            n_default_materials = materials.Count;

            foreach (FemMaterial material in user_materials)
            {
                FemMaterial m = (FemMaterial)material.Clone();
                m.addTo(materials);

                // Only copyE follows the minima; copyG keeps its default moduli and is the one
                // assigned to elements by default.
                copyE.E = Math.Min(copyE.E, m.E);
                copyE.G = Math.Min(copyE.G, m.G);

                // An empty id list is replaced by the empty string, which every element is
                // enlisted under, so such a material applies to all elements.
                if (m.elemIds.Count == 0)
                    m.elemIds.Add("");

                foreach (String elem_id in m.elemIds)
                {
                    id_map.add(elem_id);
                }
            }

            // Scaling after the loop makes the factor act on the minimum over all user materials.
            // For example, E values 210000 and 30000, with a default no lower, give 0.3.
            copyE.E *= INACTIVE_MATERIAL_FACTOR;
            copyE.G *= INACTIVE_MATERIAL_FACTOR;
            copyE.gamma = 0.0;
        }

        protected void Add(List<CroSec> _user_crosecs)
        {
            List<CroSec> user_crosecs = new List<CroSec>();
     
            // The default circle and shell are inserted first, so they land at crosecs indices 0
            // and 1.
            CroSec_Circle baseBeam = new CroSec_Circle();
            baseBeam.addTo(user_crosecs);
            CroSec_Shell baseShell = new CroSec_Shell();

            baseShell.addTo(user_crosecs);
            n_default_crosecs = user_crosecs.Count;

            user_crosecs.AddRange(_user_crosecs);

            crosecs = new List<CroSec>(user_crosecs.Count);

            ItemSelector crosecs_name2ind = new ItemSelector();
            List<CroSec_BeamModifier> pendingModifiers = new List<CroSec_BeamModifier>();
            foreach (CroSec crosec in user_crosecs)
            {
                // joints do not need to be computed, since no elements can be attached
                CroSec_Joint as_joint;
                // Joints, joint agents and beam modifiers are set aside instead of being copied
                // into crosecs, so they take no index there.
                if (null != (as_joint = crosec as CroSec_Joint))
                {
                    joints.Add(as_joint);
                    continue;
                }
                CroSec_JointAgent as_joint_agent;
                if (null != (as_joint_agent = crosec as CroSec_JointAgent))
                {
                    joint_agents.Add(as_joint_agent);
                    continue;
                }
                CroSec_BeamModifier as_backingbeam;
                if (null != (as_backingbeam = crosec as CroSec_BeamModifier))
                {
                    pendingModifiers.Add(as_backingbeam);
                    continue;
                }

                // Every copied cross section is also enlisted under the empty string, so a
                // modifier with an empty name selects all of them.
                crosecs_name2ind.enlist(crosec.name, crosecs.Count);
                crosecs_name2ind.enlist("", crosecs.Count);
                CroSec crosecCopy = (CroSec)crosec.Clone();
                crosecCopy.addTo(crosecs);
            }

            // Modifiers run only after all cross sections are listed, so a modifier may come
            // before its target in the input; targets that are not beams are left as they are.
            foreach (CroSec_BeamModifier mod in pendingModifiers)
            {
                List<int> modified_crosecId = crosecs_name2ind.select(mod.name);
                foreach (int croSecIndex in modified_crosecId)
                {
                    CroSec_Beam modifyableBeam = crosecs[croSecIndex] as CroSec_Beam;
                    if (null != modifyableBeam)
                    {
                        crosecs[croSecIndex] = (CroSec)mod.modify(modifyableBeam);
                    }
                }
            }

            foreach (CroSec c in crosecs)
            {
                // A cross section without ids gets the empty string and so selects every element
                // that accepts it.
                if (c.elemIds.Count == 0)
                {
                    c.cloneElemIds();
                    c.elemIds.Add("");
                }
                foreach (string element_id in c.elemIds)
                {
                    id_map.add(element_id);
                }
            }
        }

        /// <summary>
        /// Builds the ModelElements: filters and snaps elements, enlists ids and set memberships,
        /// applies element modifiers, then picks a material and a cross section for each element
        /// before construction.
        /// </summary>
        protected void Add(List<GrassElement> _elems, List<ElemSet> _elemsets, List<Point3d> points)
        {

            // create arrays to store information on materials and cross-sections
            List<int> materialId = new List<int>(_elems.Count);
            List<int> crosecId = new List<int>(_elems.Count);
            // make copy of element list
            List<GrassElement> elems_ = new List<GrassElement>(_elems.Count);

            // create lists that allow to remember order of process modifiers
            List<GrassBeamModifier> beamModifiers = new List<GrassBeamModifier>();
            List<GrassShellModifier> shellModifiers = new List<GrassShellModifier>();

            for (int i=0; i < _elems.Count; i++)
            {
                GrassElement _ge = _elems[i];

                GrassBeamModifier isBeam;
                GrassShellModifier isShell;
                // Element modifiers are held back until all ids and sets are enlisted, so they can
                // target elements or sets by id.
                if( null != (isBeam = _ge as GrassBeamModifier))
                {
                    beamModifiers.Add(isBeam);
                    continue;
                }
                if (null != (isShell = _ge as GrassShellModifier))
                {
                    shellModifiers.Add(isShell);
                    continue;
                }

                // deepcopy elements to avoid problems with elements
                // sharing positions of nodes
                GrassElement _ge_ = (GrassElement)_elems[i].Clone();

                string info_;
                try
                {
                    // An element is kept only when snapElement returns false; any info text it
                    // reports is collected into info.
                    if (!_ge_.snapElement(nodes, _nodes_tree, out info_))
                    {
                        elems_.Add(_ge_);
                    }                   
                }
                catch (Exception ex)
                {
                    // The index in the message counts positions in the input list, modifiers
                    // included.
                    string ex_msg = "Element " + i + ": " + ex.Message;
                    throw new Exception(ex_msg); 
                }

                _info += info_;
            }

            int del = _elems.Count - elems_.Count;
            if (del != 0)
            {
                string toBe; if ( del > 1) {toBe = " elements were";} else { toBe =  " element was";}
                _info = _info + del + toBe + " removed/deactivated due to zero length or area.\n"; 
            }
            _elems = elems_;

            // default materials
            foreach (GrassElement ge in _elems)
            {
                // Every kept element starts with material 1. Straight lines start with cross
                // section 0 and shells with 1, and any other element type stops the build.
                materialId.Add(default_material_ind);

                if (ge is GrassElementStraightLine)
                    crosecId.Add(0);
                else if (ge is GrassShell)
                    crosecId.Add(1);
                else throw new Exception(ge.GetType() + ": Unknown class detected in list of elements.");
            }
            id_map.add("");

            // create ItemSelector linking element-Ids to element-indexes
            for (int i = 0; i < _elems.Count; ++i)
            {
                // Each element is reachable by its id, its index as text, its parent indices and
                // the empty string; the empty string is what makes default-id materials and cross
                // sections match all elements.
                elem_id2ind.enlist(_elems[i].id, i);
                elem_id2ind.enlist(i.ToString(), i);
                elem_id2ind.enlist(_elems[i].parent_inds(_elems), i);
                elem_id2ind.enlist("", i);
                id_map.add(_elems[i].id);
            }

            // add elements to element set
            foreach (ElemSet elemset in _elemsets)
            {
                this.elemsets.Add(elemset);
                foreach (string elem_id in elemset.elem_ids)
                {
                    // A set id is mapped to every index its member ids select. Because this runs
                    // before modifiers, materials and cross sections are resolved, those can refer
                    // to set ids.
                    elem_id2ind.enlist(elemset.id, elem_id2ind.select(elem_id));
                    id_map.add(elem_id, elemset.id);
                }
            }


            // Check if beamModifiers represent GrassBeam-objects
            foreach (GrassBeamModifier modifier in beamModifiers)
            {
                List<int> modInds = elem_id2ind.select(modifier.id);
                foreach (int modInd in modInds)
                {
                    GrassBeam modifyableBeam = _elems[modInd] as GrassBeam;
                    if (null != modifyableBeam)
                    {
                        _elems[modInd] = (GrassElement)modifier.modify(modifyableBeam);
                    }
                }
            }

            // Check if _shellModifiers represent GrassShells
            foreach (GrassShellModifier modifier in shellModifiers)
            {
                List<int> modInds = elem_id2ind.select(modifier.id);
                foreach (int modInd in modInds)
                {
                    GrassShell modifyableShell = _elems[modInd] as GrassShell;
                    if (null != modifyableShell)
                    {
                        _elems[modInd] = (GrassElement)modifier.modify(modifyableShell);
                    }
                }
            }

            // user defined materials
            for (int i = n_default_materials; i < materials.Count; ++i)
            {
                foreach (string elem_id in materials[i].elemIds)
                {
                    List<int> inds = elem_id2ind.select(elem_id);
                    foreach (int ind in inds)
                    {
                        materialId[ind] = i;
                    }
                }
            }

            // user defined crosecs
            for (int i = n_default_crosecs; i < crosecs.Count; ++i)
            {
                foreach (string elem_id in crosecs[i].elemIds)
                {
                    List<int> inds = elem_id2ind.select(elem_id);
                    foreach (int ind in inds)
                    {
                        GrassElement ge = _elems[ind];
                        // Only cross sections the element accepts are assigned; otherwise the
                        // previous choice stays.
                        if (ge.accepts(crosecs[i]))
                        {
                            crosecId[ind] = i;
                        }
                    }
                }
            }

            // modifiable crosecs
            Dictionary<Quadaria.Utilities.Tuple<int, double, double>, int> created_crosecs = new Dictionary<Quadaria.Utilities.Tuple<int, double, double>, int>();
            for (int ind = 0; ind < _elems.Count; ++ind)
            {
                GrassElement ge = _elems[ind];

                // Values of zero or below mean no change, and the element keeps its cross section.
                if (0 < ge.modified_height || 0 < ge.modified_thick)
                {
                    Quadaria.Utilities.Tuple<int, double, double> attributes = new Quadaria.Utilities.Tuple<int, double, double>(crosecId[ind],
                                                                    ge.modified_height, ge.modified_thick);

                    int modCroSecInd;
                    if (created_crosecs.ContainsKey(attributes))
                    {
                        modCroSecInd = created_crosecs[attributes];
                    }
                    else
                    {
                        CroSec modCroSec = (CroSec)crosecs[crosecId[ind]].Clone();
                        modCroSec.name += "/modified";
                        // The copy's ids are cleared, and only the index strings of the elements
                        // that use it are added below.
                        modCroSec.elemIds.Clear();

                        if (0 < ge.modified_height)
                            modCroSec.modifyHeight(ge.modified_height);
                        if (0 < ge.modified_thick)
                            modCroSec.modifyThickness(ge.modified_thick);
                        // Properties are recalculated after height or thickness change so derived
                        // values match the new dimensions.
                        modCroSec.calculateProperties();

                        modCroSecInd = modCroSec.addTo(crosecs);
                        created_crosecs[attributes] = modCroSecInd;
                    }

                    crosecId[ind] = modCroSecInd;
                    crosecs[modCroSecInd].elemIds.Add(ind + "");
                }
            }

            // create Elements
            for (int i = 0; i < _elems.Count; i++)
            {
                GrassElement ge = _elems[i];
                // Element i is built from the i-th grass element, so indices from elem_id2ind also
                // index elems.
                ModelElement fe = ModelElement.build(i, ge, materials[materialId[i]], crosecs[crosecId[i]], nodes);
                elems.Add(fe);
            }

            // Colors are applied after construction, to every element selected by a set that has a
            // color.
            foreach(ElemSet elemset in elemsets)
            {
                if (elemset.colorIsSet)
                {
                    List<int> inds = elem_id2ind.select(elemset.id);
                    foreach (int ind in inds)
                    {
                        elems[ind].color = elemset.color;
                    }
                }
            }
        }

        private void AddJoints()
        {
            // Joints from the cross-section list are attached to elements first.
            foreach (CroSec_Joint joint in joints)
                joint.addTo(elems, elem_id2ind);

            if (0 < joint_agents.Count)
            {
                // Maps each node index to the indices of elements that use it, built only when
                // some joint agent needs it.
                var elementsAttachedToNode = new Dictionary<int, List<int>>();
                for (int elemId = 0; elemId < elems.Count; ++elemId)
                {
                    List<int> nodes = elems[elemId]._node_inds;
                    foreach (int nodeId in nodes)
                    {
                        List<int> attachedElements = null;
                        if (!elementsAttachedToNode.TryGetValue(nodeId, out attachedElements))
                        {
                            attachedElements = new List<int>();
                            elementsAttachedToNode[nodeId] = attachedElements;
                        }
                        attachedElements.Add(elemId);
                    }
                }

                foreach (CroSec_JointAgent jointAgent in joint_agents)
                {
                    // Here nodes is the builder's node list, not the per-element list from the
                    // loop above. Generated joints are appended to joints, which the Model
                    // receives.
                    joints.AddRange(jointAgent.generateJoints(elems, nodes, elem_id2ind,elementsAttachedToNode, _limit_dist));
                }
            }
        }

        /// <summary>Calculate the loads applied to grass elements caused by mesh loads.</summary>
        private void calculateMeshUnitLoad (int load_ind, 
                                            List<Load> loads, Dictionary<ModelUnitLoads, ModelUnitLoads> model_unit_mesh_loads) {
            // Only mesh loads are handled here; other load types fall through without work.
            if (loads[load_ind] is MeshLoad) 
            {
                MeshLoad mesh_load = loads[load_ind] as MeshLoad;
                // The actual computing of the ModelUnitLoads object is delayed in case of a mesh load 
                // to take advantage of parallelism.
                ModelUnitLoads model_unit_loads= mesh_load.model_unit_loads;
                bool isNewLoad = false;

                // The check and insert happen under one lock so that, across parallel iterations,
                // only the first to register a given ModelUnitLoads computes it. The heavy
                // computation runs outside the lock.
                lock (_locker)
                {
                    isNewLoad = !model_unit_mesh_loads.ContainsKey (model_unit_loads);
                    if (isNewLoad)
                    {
                        model_unit_mesh_loads[model_unit_loads] = model_unit_loads;
                    }
                }

                if (isNewLoad) {
                    model_unit_loads.calculateModelLoads (_nodes_tree, _limit_dist, nodes, elems, elem_id2ind);
                }
            }
        }

        /// <summary>
        /// Static, so the lock is shared by all builder instances.
        /// </summary>
        private static readonly Object _locker = new Object();

        protected void Add(List<Load> _loads)
        {
            Dictionary<ModelUnitLoads, ModelUnitLoads> model_unit_mesh_loads = 
                        new Dictionary<ModelUnitLoads, ModelUnitLoads> ();

            // First pass computes mesh unit loads in parallel; the sequential loop below then
            // picks up the results from the dictionary.
            Parallel.For(0, _loads.Count, i => this.calculateMeshUnitLoad (i, _loads, model_unit_mesh_loads));

            for (int i = 0; i < _loads.Count; i++)
            {
                Load ld = _loads[i];
                // The loadcase index is updated before the type dispatch, so every load counts
                // toward the loadcase count.
                _max_lc_ind = _max_lc_ind > ld.loadcase ? _max_lc_ind : ld.loadcase;

                PointLoad as_ploadconLoad;
                if( null != (as_ploadconLoad = ld as PointLoad))
                {
                    // setNodeInd returns the object that is stored; when it returns null, the
                    // method returns and the loads after it are not processed.
                    PointLoad loadCopy = (as_ploadconLoad as PointLoad).setNodeInd(i, _nodes_tree, nodes, _limit_dist);
                    if (loadCopy == null) return;
                    ploads.Add(loadCopy);
                    continue;
                }

                PointMass as_mloadconMass;
                if (null != (as_mloadconMass = ld as PointMass))
                {
                    PointMass massCopy = (as_mloadconMass as PointMass).setNodeInd(i, _nodes_tree, nodes, _limit_dist);
                    if (massCopy == null) return;
                    pmass.Add(massCopy);
                    continue;
                }

                MeshLoad as_meshLoad;
                if (null != (as_meshLoad = ld as MeshLoad))
                {
                    MeshLoad mLoadCopy = (MeshLoad)as_meshLoad;
                    ModelUnitLoads model_unit_loads = mLoadCopy.model_unit_loads;
                    ModelUnitLoads calculated_load;
                    // When the unit load was not registered by the parallel pass, it is computed
                    // here and registered. Loads sharing a ModelUnitLoads key end up with the same
                    // computed object.
                    bool isNewLoad = model_unit_mesh_loads.TryGetValue (model_unit_loads, out calculated_load);
                    if (!isNewLoad) {
                        model_unit_loads.calculateModelLoads (_nodes_tree, _limit_dist, nodes, elems, elem_id2ind);
                        model_unit_mesh_loads [model_unit_loads] = model_unit_loads;
                        calculated_load = model_unit_loads;
                    }
                    mLoadCopy.model_unit_loads = calculated_load;

                    ploads.AddRange(mLoadCopy.pointLoads());
                    List<ElementLoad> mlElemLoads = mLoadCopy.elementLoads();

                    foreach (var ml in mlElemLoads)
                    {
                        // The mesh's element loads are attached to the elements they select before
                        // being stored.
                        ml.addToElement(elems, elem_id2ind);
                    }

                    eloads.AddRange(mLoadCopy.elementLoads());
                    mloads.Add(mLoadCopy);
                    continue;
                }

                GravityLoad as_gravity;
                string errorMsg;
                if (null != (as_gravity = ld as GravityLoad))
                {
                    // Only one gravity vector is allowed per loadcase; a second one stops the
                    // build.
                    if (gravities.ContainsKey (as_gravity.loadcase)) {
                        errorMsg = "Loadcase number " + as_gravity.loadcase + 
                                   " has at least two gravity vectors. Set only one gravity per load-case.";
                        throw new Exception(errorMsg);
                    }
                    gravities[as_gravity.loadcase] = as_gravity;          
                    continue;
                }

                ElementLoad as_eload;
                if (null != (as_eload = ld as ElementLoad))
                {
                    as_eload.addToElement(elems, elem_id2ind);
                    this.eloads.Add(as_eload);                    
                    // The beam id of an element load is recorded in id_map like other element ids.
                    id_map.add(as_eload.beamId);
                    continue;
                }

                // Any load type not handled above stops the build.
                throw new Exception(ld.GetType() + ": Unknown load encountered in list of loads.");
            }
        }

        protected void Add(List<Support> _supports)
        {
            for (int i = 0; i < _supports.Count; i++)
            {
                Support support = create_support( i, _supports[i], _nodes_tree, nodes, _limit_dist);
                // A null support ends the method, leaving later supports unprocessed.
                if (support == null) { return; }

                supports.Add(support);
                // The node index must be strictly below the node count; the check runs after the
                // support is already added.
                if (nodes.Count <= support.node_ind)
                {
                    throw new Exception("Support number " + i + ": index of node " + support.node_ind + " is out of range.");
                }
                _max_lc_ind = _max_lc_ind  > support.loadcase ? _max_lc_ind  : support.loadcase;
            }
        }

        /// <summary>
        /// Create support (whereby we check if sup.indices represents a used node (insofar used an index).
        /// </summary>
        private Support create_support(int i, Support sup, NKDTree nodes_tree, List<Node> vertices, double limit_dist) {
            
            // If the support was created with a Point3d-position rather than an index,
            // the component attempts to find a node at that position
            if (sup.positionSet)
            {
                // Returns -1 when no node lies within limit_dist of the given position, which
                // leads to an exception.
                int ind = nodes_tree.snapIndex_isNear(sup.position.X, sup.position.Y, sup.position.Z, limit_dist);
                if (ind != -1)
                {
                    // The found node index is written to the clone, not to the support that was
                    // passed in.
                    sup = (Support)sup.Clone();
                    sup.node_ind = ind;
                }
                else
                {
                    string errorMsg = "Could not find node at (" + sup.position.X + "/" + sup.position.Y +
                                        "/" + sup.position.Z + ") where support number " + i + " is attached.";
                    throw new Exception(errorMsg);
                }
            }

            if (false == sup.indexSet)
            {
                string errorMsg = string.Format("Support number " + i + " is not attached to any node.");
                throw new Exception(errorMsg);
            }

            // case of non-existing index
            if ((sup.node_ind > vertices.Count) || (sup.node_ind < 0))
            {
                string errorMsg = "Support number " + i + ": node-index " + sup.node_ind + " is out of permissible range.";
                throw new Exception(errorMsg);
            }
            return sup;
        }
    }
}
