/*
 * Turns the unit loads of a MeshUnitLoad into point loads on model nodes and uniformly distributed
 * loads on straight elements. calculateModelLoads gathers target positions from snapped node
 * coordinates or all model nodes, and from points sampled along selected elements. It indexes them
 * in a spatial locator and splits each mesh load item evenly among the positions found within
 * limit_dist. Results accumulate per node or element and are then emitted as point or per-length
 * element loads. GetHashCode and Equals compare the inputs, so an instance can serve as a cache
 * key; the ploads and eloads properties stay null until calculateModelLoads has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Elements;


namespace Quadaria.Loads {
    /// <summary>
    /// Pairs a model index (node index for point targets, element index for element targets) with
    /// the load summed onto it.
    /// </summary>
    [Serializable]
    class ModelUnitLoadsItem {
        public int ind;
        public Vector3d load;
        public ModelUnitLoadsItem(int _ind, Vector3d _load) {
            ind = _ind;
            load = _load;
        }
    }
    /// <summary>
    /// Holds the target node positions, element ids and mesh unit loads, plus the loads computed
    /// from them.
    /// </summary>
    [Serializable]
    public class ModelUnitLoads {

        /// <summary>
        /// These lists are assigned only inside calculateModelLoads.
        /// </summary>
        public List<PointLoad> ploads { get { return _ploads; } }
        public List<UniformlyDistLoad> eloads { get { return _eloads; } }
        public double area { get { return _mesh_unit_loads.area; } }
        public LoadOrientation ld_type { get { return _mesh_unit_loads.ld_type; } }
        public Vector3d res_unit_load { get { return _mesh_unit_loads.res_unit_load; } }
        public double max_vertex_load { get { return _max_vertex_load; } }
        
        /// <summary>
        /// The lists and the mesh unit load are stored as given.
        /// </summary>
        public ModelUnitLoads(List<Point3d> node_pos, List<string> elem_ids, MeshUnitLoad mesh_unit_loads) {
            _node_pos = node_pos;
            _elem_ids = elem_ids;
            _mesh_unit_loads = mesh_unit_loads;
        }

        // Hash code for context caching
        public override int GetHashCode() {
            // Combines only the two list counts and the mesh load's hash. Objects equal under
            // Equals share these counts, so they hash alike as long as MeshUnitLoad's hash agrees
            // with its comparison. Example: 3 positions and 2 ids give 47 * 269 + 3 = 12646, then
            // 47 * 12646 + 2 = 594364, then 47 * 594364 plus the mesh hash. The int arithmetic
            // wraps rather than throws in the default unchecked context.
            int hash = _node_pos.Count;
            int hash1 = _elem_ids.Count;
            int hash2 = _mesh_unit_loads.GetHashCode();
            int h = 269;
            h = 47 * h + hash;
            h = 47 * h + hash1;
            h = 47 * h + hash2;
            return h;
        }

        // Equality testing for context caching
        public override bool Equals(object obj) {
            if (obj == null)
                return false;

            ModelUnitLoads mul = obj as ModelUnitLoads;
            if (mul == null)
                return false;

            // The mesh unit loads are compared first, then the counts, and only then element by
            // element.
            if (mul._mesh_unit_loads != _mesh_unit_loads)
                return false;

            if (mul._node_pos.Count != _node_pos.Count)
                return false;

            if (mul._elem_ids.Count != _elem_ids.Count)
                return false;

            // Coordinates are compared exactly, with no tolerance, so any numeric difference
            // counts as inequality.
            for (int i = 0; i < _node_pos.Count; ++i) {
                if (mul._node_pos[i].X != _node_pos[i].X)
                    return false;
                if (mul._node_pos[i].Y != _node_pos[i].Y)
                    return false;
                if (mul._node_pos[i].Z != _node_pos[i].Z)
                    return false;
            }

            for (int i = 0; i < _elem_ids.Count; ++i) {
                if(mul._elem_ids[i] != _elem_ids[i])
                    return false;
            }

            return true;
        }

        // Generate input independent ploads and eloads from loads_items of self._mesh_unit_loads.
        public void calculateModelLoads(
            feb.NKDTree nodes_tree,
            double limit_dist,
            List<Node> nodes,
            List<ModelElement> elems,
            ItemSelector element_selector) {

            // allocate temporal structures
            feb.NKDTree locator = new feb.NKDTree((uint)_node_pos.Count);
            List<Point3d> load_pos = new List<Point3d>();
            List<int> gen_pos2model_pos = new List<int>();

            // generate model positions from element_ids
            List<int> elem_inds = new List<int>();
            // gen_type[1] enables element targets: the ids are resolved to element indices through
            // the selector.
            if (_mesh_unit_loads.gen_type[1]) {
                elem_inds = element_selector.select(_elem_ids);
            }

            // generate pos-load in element ..
            List<ModelUnitLoadsItem> loads_sorted =
                new List<ModelUnitLoadsItem>(_node_pos.Count + elem_inds.Count);

            // generate model positions from node positions
            int num_pts = 0;
            // gen_type[0] enables node targets. Explicit positions are used when given; otherwise
            // every model node becomes a target.
            if (_mesh_unit_loads.gen_type[0]) {
                if (_node_pos.Count != 0) {  // use positions from _node_pos
                    num_pts = _node_pos.Count;
                    foreach (Point3d node_pos in _node_pos) {
                        // Each given position must snap to a model node within limit_dist. If one
                        // does not, the whole calculation stops with an exception naming the
                        // coordinates.
                        int ind = nodes_tree.snapIndex_isNear(node_pos.X, node_pos.Y, node_pos.Z, limit_dist);
                        if (ind != -1) {
                            locator.insert(node_pos.X, node_pos.Y, node_pos.Z);
                            load_pos.Add(node_pos);
                            // gen_pos2model_pos maps each locator entry, in insertion order, to
                            // the loads_sorted item that collects its load.
                            gen_pos2model_pos.Add(loads_sorted.Count);
                            loads_sorted.Add(new ModelUnitLoadsItem(ind, new Vector3d()));
                        }
                        else {
                            string msg = "Could not find node at (" + node_pos.X + "/" + node_pos.Y + "/" + node_pos.Z + ") where point-load is to be attached.";
                            throw new Exception(msg);
                        }
                    }
                }
                else { // generate _node_pos from model
                    // num_pts records how many leading loads_sorted items are node targets, which
                    // later separates point loads from element loads.
                    num_pts = nodes.Count;
                    foreach (Node node in nodes) {
                        locator.insert(node.pos.X, node.pos.Y, node.pos.Z);
                        load_pos.Add(node.pos);
                        gen_pos2model_pos.Add(loads_sorted.Count);
                        loads_sorted.Add(new ModelUnitLoadsItem(node.ind, new Vector3d()));
                    }
                }
            }

            // append model positions from element_ids
            double delta_x = _mesh_unit_loads.mean_edge_length * 0.33;
            foreach (int ind in elem_inds) {
                // Only straight-line elements get samples; other selected elements get no item and
                // receive no load.
                if (elems[ind] as ModelElementStraightLine != null) {
                    List<Point3d> elem_pts = ((ModelElementStraightLine)(elems[ind])).pointsOnAxis(nodes, delta_x);
                    foreach (Point3d pt in elem_pts) {
                        locator.insert(pt.X, pt.Y, pt.Z);
                        load_pos.Add(pt);
                        // Every sample of one element maps to the same upcoming index, because the
                        // single item for the element is added after the loop. Loads caught by any
                        // of its samples therefore add up on that element.
                        gen_pos2model_pos.Add(loads_sorted.Count);
                    }
                    loads_sorted.Add(new ModelUnitLoadsItem(ind, new Vector3d()));
                }
            }

            // order() is called after all inserts and before any nearest query.
            locator.order();
            {
                // relocate loads from _mesh_unit_loads_items
                foreach (MeshUnitLoadsItem mesh_unit_item in _mesh_unit_loads.loads_items) {
                    // The load is split evenly among the positions found within limit_dist.
                    // Example: a load of (0,0,-9) with three positions found gives (0,0,-3) to
                    // each. If none is found, the loop does not run and that part of the load is
                    // not assigned.
                    feb.VectInt inds = locator.nearest(mesh_unit_item.position.X,
                                                       mesh_unit_item.position.Y,
                                                       mesh_unit_item.position.Z,
                                                       limit_dist);
                    // N closest positions
                    for (int i = 0; i < inds.Count; ++i)
                        // distribute part of load
                        loads_sorted[gen_pos2model_pos[inds[i]]].load += mesh_unit_item.load / inds.Count;
                }

                bool local_load = _mesh_unit_loads.ld_type == LoadOrientation.local;

                // model unit loads
                _ploads = new List<PointLoad>();
                {
                    // The first num_pts items are node targets. Items with zero load are skipped,
                    // so nodes that caught nothing produce no point load.
                    if (_mesh_unit_loads.gen_type[0]) {
                        for (int i = 0; i < num_pts; ++i) {
                            ModelUnitLoadsItem load_item = loads_sorted[i];
                            if (load_item.load.SquareLength != 0.0) {
                                _ploads.Add(new Mesh_PointLoad(load_item.ind, load_item.load, 0, local_load));
                                // The running maximum of load magnitudes is kept for scaling the
                                // display.
                                _max_vertex_load = _max_vertex_load > load_item.load.Length ? _max_vertex_load : load_item.load.Length;
                            }
                        }
                    }
                }

                _eloads = new List<UniformlyDistLoad>();
                {
                    // Element items follow the node items when node targets were generated;
                    // otherwise they start at index 0.
                    int start = 0;
                    if (_mesh_unit_loads.gen_type[0]) {
                        start = num_pts;
                    }
                    for (int i = start; i < loads_sorted.Count; ++i) {
                        ModelUnitLoadsItem load_item = loads_sorted[i];
                        if (load_item.load.SquareLength != 0.0) {
                            // relative load
                            double char_length = elems[load_item.ind].characteristic_length(nodes);

                            if (char_length != 0.0) {
                                Vector3d load = load_item.load / char_length;

                                if (local_load) {
                                    // express load in the element's local axes
                                    ModelElementStraightLine straight_elem = elems[load_item.ind] as ModelElementStraightLine;
                                    if (straight_elem != null) { /* straight element */
                                        // The dot products with the three local axes give the
                                        // load's components along the element's local x, y and z.
                                        Vector3d[] axes = straight_elem.localCoSys(nodes);

                                        double lx = axes[0]*load;
                                        double ly = axes[1]*load;
                                        double lz = axes[2]*load;

                                        load = new Vector3d(lx, ly, lz);
                                    }
                                }

                                _max_vertex_load = _max_vertex_load > load.Length ? _max_vertex_load : load.Length;
                                
                                if (local_load) {
                                    // The orientation flag matches whether the components were
                                    // projected above.
                                    _eloads.Add(new Mesh_UniformlyDistLoad(load_item.ind, load, LoadOrientation.local, 0));
                                }
                                else {
                                    _eloads.Add(new Mesh_UniformlyDistLoad(load_item.ind, load, LoadOrientation.global, 0));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inputs stored by the constructor, which define equality and the hash.
        /// </summary>
        List<Point3d> _node_pos;
        List<string> _elem_ids;

        /// <summary>
        /// Outputs produced by calculateModelLoads.
        /// </summary>
        List<PointLoad> _ploads;
        List<UniformlyDistLoad> _eloads;

        MeshUnitLoad _mesh_unit_loads;

        /// <summary>
        /// The field is not reset inside calculateModelLoads, so repeated calls keep the largest
        /// value seen so far.
        /// </summary>
        double _max_vertex_load = 0.0;
    }
}
