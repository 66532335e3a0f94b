/*
 * Distributes a mesh's calculated loads onto model nodes and straight line elements.
 * calculateModelLoads first collects target points into an NKDTree. These are the selected nodes,
 * each with its own bucket, and sample points along the selected straight elements, which share
 * one bucket per element. Each mesh load item is then split equally among all target points within
 * limit_dist. Finally, node buckets become point loads and element buckets become distributed
 * loads per unit length. ld_items holds the node buckets first, then the element buckets, and
 * point_index_to_modelunitloads_index maps each tree point to its bucket.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class ModelUnitLoadsNew : ModelUnitLoads, ISerializable
    {
        public ModelUnitLoadsNew(IReadOnlyList<Point3> node_pos,
                        IReadOnlyList<string> elem_ids,
                        IReadOnlyList<Guid> elemGuids,
                        MeshUnitLoad mesh_unit_loads) : base(node_pos, elem_ids, elemGuids, mesh_unit_loads)
        { }

        protected ModelUnitLoadsNew(SerializationInfo info, StreamingContext context) : base(info, context) { /*Code needed for serialization*/ }

        public override void calculateModelLoads(NKDTreeDupli nodes_tree,
                                        double limit_dist,
                                        List<Node> nodes,
                                        List<ModelElement> elems,
                                        IdMapper element_selector,
                                        IReadOnlyDictionary<Guid, List<int>> elemGuid2Ind)
        {
            // The tolerance is used only as a distance, so a negative value counts the same as its
            // magnitude.
            limit_dist = Math.Abs(limit_dist);
            List<Point3> points = new List<Point3>(nodes.Count + elems.Count * 5);
            NKDTree tree = new NKDTree(NodePos.Count);
            List<int> point_index_to_modelunitloads_index = new List<int>(nodes.Count + elems.Count * 5);

            List<int> element_selection = new List<int>();
            // Elements are selected by id through element_selector and by GUID through
            // elemGuid2Ind. A GUID with no entry adds nothing.
            element_selection = element_selector.Select(ElemIds);
            element_selection.AddRange(ElemGuids.SelectMany(
                guid => elemGuid2Ind.ContainsKey(guid) ?
                    (IEnumerable<int>)elemGuid2Ind[guid] :
                    new List<int>()));

            List<ModelUnitLoadsItem> ld_items = new List<ModelUnitLoadsItem>(NodePos.Count + element_selection.Count);
            int buckets_count = 0;

            // set point loads at the nodes
            if (mesh_unit_loads.gen_type[(int)Mesh3d.MeshLoadDiscretization.atVertices])
            {
                HashSet<int> node_indices = new HashSet<int>();

                // find node indices at given point positions
                foreach (Point3 pos in NodePos)
                {
                    // -1 means no node lies within limit_dist. Every given position must hit a
                    // node, otherwise a PositionException stops the calculation.
                    int near_ind = nodes_tree.snapIndex_isNear(pos.X, pos.Y, pos.Z, limit_dist);

                    if (near_ind != -1)
                        node_indices.Add(near_ind);
                    else
                    {
                        throw new PositionException("Could not find node at (" + pos.X + "/" + pos.Y + "/" + pos.Z +
                                                    ") where point-load is to be attached.", pos);
                    }
                }

                // find node indices of selections
                foreach (int ind in element_selection)
                    foreach (int nd_ind in elems[ind].node_inds)
                        node_indices.Add(nd_ind);

                // point load is to be attached to the nodes of selected elements only
                List<Node> selected_nodes = new List<Node>(node_indices.Count);
                // The HashSet drops duplicate node indices, so a node shared by several selected
                // elements gets only one bucket.
                foreach (int i in node_indices.ToList())
                    selected_nodes.Add(nodes[i]);

                // With no positions and no selected elements, every model node receives loads.
                if (selected_nodes.Count == 0)
                    selected_nodes = nodes;

                // Records how many leading ld_items are node buckets; the output loops below rely
                // on this split.
                buckets_count = selected_nodes.Count;

                // run over all selected nodes; prepare loads
                foreach (Node nd in selected_nodes)
                {
                    tree.insert(nd.pos.X, nd.pos.Y, nd.pos.Z);
                    points.Add(nd.pos);
                    // A tree point's index equals its position in points, and this list maps that
                    // index to its bucket.
                    point_index_to_modelunitloads_index.Add(ld_items.Count);
                    ld_items.Add(new ModelUnitLoadsItem(nd.ind, new Vector3()));
                }
            }

            //  set load at the middle of the axis
            if (mesh_unit_loads.gen_type[(int)Mesh3d.MeshLoadDiscretization.atLines])
            {
                // The step is a third of the mean mesh edge length, so mesh load items near an
                // element usually find several of its sample points.
                double step_max = mesh_unit_loads.mean_edge_length * 0.33;
                double step_min = step_max * 1e-08;
                foreach (int ind in element_selection)
                {
                    ModelElementStraightLine e_line = elems[ind] as ModelElementStraightLine;
                    if (e_line != null)
                    {
                        // Every sample point is mapped to ld_items.Count before the element's
                        // bucket is added below, so all of them land in that single bucket.
                        IEnumerable<Point3> pas = e_line.pointsOnAxis(nodes, step_max, step_min);
                        foreach (Point3 p in pas)
                        {
                            tree.insert(p.X, p.Y, p.Z);
                            points.Add(p);
                            point_index_to_modelunitloads_index.Add(ld_items.Count);
                        }
                        ld_items.Add(new ModelUnitLoadsItem(ind, new Vector3()));
                    }
                }
            }

            // The tree is ordered once after all inserts and before the nearest queries.
            tree.order();

            // loading index 'i' (index from Mesh_Loads)
            foreach (MeshUnitLoadsItem item in mesh_unit_loads.loads_items)
            {
                // The load is divided equally among all points in range. A load of (0, 0, -3) with
                // three neighbours gives each (0, 0, -1), so an element with two of those sample
                // points gets 2/3 of it. With no neighbour, the load is not assigned.
                List<int> neighbours = new List<int>(tree.nearest(item.position.X, item.position.Y, item.position.Z, limit_dist));
                foreach (int index in neighbours)
                {
                    ModelUnitLoadsItem ldi = ld_items[point_index_to_modelunitloads_index[index]];
                    ldi.load.Add(item.load / (double)neighbours.Count);
                    ld_items[point_index_to_modelunitloads_index[index]] = ldi;
                }
            }

            // check if point loads or element loads have to be applied first
            bool is_local = mesh_unit_loads.ld_type == LoadOrientation.local;

            // Point loads come only from the first buckets_count items; buckets whose sum is zero
            // are skipped.
            Ploads = new List<Mesh_PointLoad>();

            if (mesh_unit_loads.gen_type[(int)Mesh3d.MeshLoadDiscretization.atVertices])
            {
                for (int i = 0; i < buckets_count; i++)
                {
                    ModelUnitLoadsItem uli = ld_items[i];
                    if (uli.load.SquaredLength != 0.0)
                    {
                        ploads.Add(new Mesh_PointLoad(uli.nodeIndex, nodes[uli.nodeIndex].pos, uli.load, is_local));
                        // MaxVertexLoad keeps the largest magnitude seen, and the distributed
                        // loads below continue the same maximum.
                        MaxVertexLoad = (max_vertex_load > uli.load.Length ? max_vertex_load : uli.load.Length);
                    }
                }
            }

            Eloads = new List<Mesh_DistributedForce>();
            // Element buckets start right after the node buckets. For these items, nodeIndex holds
            // an element index.
            int start_index = (mesh_unit_loads.gen_type[(int)Mesh3d.MeshLoadDiscretization.atVertices]) ? buckets_count : 0;
            for (int i = start_index; i < ld_items.Count; ++i)
            {
                ModelUnitLoadsItem uli = ld_items[i];
                if (uli.load.SquaredLength != 0.0)
                {
                    double len = elems[uli.nodeIndex].characteristic_length(nodes);
                    if (len != 0.0)
                    {
                        // The summed force is divided by the element's characteristic length to
                        // give load per length. For example, 6 on an element of length 3 gives 2.
                        // Elements of zero length are skipped.
                        Vector3 q = uli.load / len;
                        if (is_local)
                        {
                            ModelElementStraightLine e_line = elems[uli.nodeIndex] as ModelElementStraightLine;
                            if (e_line != null)
                            {
                                Vector3[] lcs = e_line.localCoSys(nodes);
                                // Component k is lcs[k] * q, the load measured along local axis k.
                                // Elements that are not straight lines keep q unchanged.
                                q = new Vector3(lcs[0] * q, lcs[1] * q, lcs[2] * q);
                            }
                        }
                        MaxVertexLoad = (max_vertex_load > q.Length ? max_vertex_load : q.Length);

                        if (is_local)
                            eloads.Add(new Mesh_DistributedForce(uli.nodeIndex, q, LoadOrientation.local));
                        else
                            eloads.Add(new Mesh_DistributedForce(uli.nodeIndex, q, LoadOrientation.global));
                    }
                }
            }
        }
    }
}
