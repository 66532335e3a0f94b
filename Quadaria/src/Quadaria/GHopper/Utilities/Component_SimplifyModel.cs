/*
 * Simplifies a beam model by merging the two beams at each node with exactly two connections into
 * one beam between its neighbours, unless those neighbours are already joined. SolveInstance
 * builds per-node edge records from the element list and edits cloned elements. It updates the
 * records in place as nodes are bypassed, so later nodes in the same chain see beams already
 * merged. Absorbed beams are flagged and left out, and a clone of the model receives the new
 * element list.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Models;
using Quadaria.Elements;
using Grasshopper;
using Quadaria.GHopper.Models;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities
{
    public class Component_SimplifyModel : GH_Component
    {
        public override Guid ComponentGuid =>
          new Guid("{46FCF7E8-FD41-4965-9D98-EA2A76300950}");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Resources.SimplifyModel;

        public Component_SimplifyModel()
          : base(Resources._SimplifyModel_Quadaria3D_, Resources._Simplify, Resources._SimplifiesAModelByStraighteningTheConnectingElementsBetweenNodesThatConnectToMoreThanTwoNeighborNode, CategoryName.name(), SubCategoryName.utilities())
          => this.Hidden = true;

        protected override void RegisterInputParams(
          GH_InputParamManager pManager)
          => pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelToBeSimplified, GH_ParamAccess.item);

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
          => pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._SimplifiedModel);

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model model = null;
            if (!DA.GetData(0, ref model))
                return;
            Model Value = model.Value;
            // The code reads each record's to_vertex as the node at the other end, id as the
            // element index and index_to_change as the slot in that element's node_inds holding
            // that other node.
            List<List<Beam_Edge_Wrapper>> edge_wrappers = new List<List<Beam_Edge_Wrapper>>(Value.nodes.Count);
            for (int index = 0; index < Value.nodes.Count; ++index)
                edge_wrappers.Add(new List<Beam_Edge_Wrapper>());
            List<ModelElement> elems = Value.elems;
            List<ModelElement> beams_copy = new List<ModelElement>();
            for (int index = 0; index < elems.Count; ++index)
            {
                int nodeInd1 = elems[index].node_inds[0];
                int nodeInd2 = elems[index].node_inds[1];
                Beam_Edge_Wrapper edgeWrapper1 = new Beam_Edge_Wrapper(index, nodeInd1, 0);
                Beam_Edge_Wrapper edgeWrapper2 = new Beam_Edge_Wrapper(index, nodeInd2, 1);
                edge_wrappers[nodeInd1].Add(edgeWrapper2);
                edge_wrappers[nodeInd2].Add(edgeWrapper1);
                // Each element is cloned and cast to ModelBeam, so every element must be a beam
                // with two node indexes. Edits go to these copies, which stay index-aligned with
                // elems.
                beams_copy.Add((ModelBeam)elems[index].Clone());
            }
            int[] bypassedNodes = new int[Value.nodes.Count];
            int[] removedElements = new int[elems.Count];
            // Take a chain A-b-c-D where b and c have two connections, each listing its A-side
            // neighbour first. Node b turns beam A-b into A-c and drops b-c. Node c then finds A's
            // record pointing at itself, turns the same beam into A-D and drops c-D.
            for (int index = 0; index < Value.nodes.Count; ++index)
            {
                if (edge_wrappers[index].Count == 2)
                {
                    int toVertex1 = edge_wrappers[index][0].to_vertex;
                    int toVertex2 = edge_wrappers[index][1].to_vertex;
                    List<Beam_Edge_Wrapper> edgeWrapperList1 = edge_wrappers[toVertex1];
                    List<Beam_Edge_Wrapper> edgeWrapperList2 = edge_wrappers[toVertex2];
                    bool neighboursJoined = false;
                    for (int wrapperIndex = 0; wrapperIndex < edgeWrapperList1.Count; ++wrapperIndex)
                    {
                        if (edgeWrapperList1[wrapperIndex].to_vertex == toVertex2)
                        {
                            neighboursJoined = true;
                            break;
                        }
                    }
                    // If the two neighbours already share a beam, merging would create a second
                    // beam between them, so the node is left in place.
                    if (!neighboursJoined)
                    {
                        Beam_Edge_Wrapper beamEdgeWrapper1 = null;
                        for (int index1 = 0; index1 < edgeWrapperList1.Count; ++index1)
                        {
                            if (edgeWrapperList1[index1].to_vertex == index)
                            {
                                beamEdgeWrapper1 = edgeWrapperList1[index1];
                                // The beam between toVertex1 and this node is kept and stretched:
                                // its slot that held this node now holds toVertex2.
                                edgeWrapperList1[index1].to_vertex = toVertex2;
                                int index_to_change = beamEdgeWrapper1.index_to_change;
                                List<int> nodeIndList = new List<int>(((ModelBeam)beams_copy[beamEdgeWrapper1.id]).node_inds);
                                nodeIndList[index_to_change] = toVertex2;
                                beams_copy[beamEdgeWrapper1.id] = ((ModelBeam)beams_copy[beamEdgeWrapper1.id]).SetNodeInds(nodeIndList);
                                break;
                            }
                        }
                        for (int index2 = 0; index2 < edgeWrapperList2.Count; ++index2)
                        {
                            if (edgeWrapperList2[index2].to_vertex == index)
                            {
                                // The beam between this node and toVertex2 is flagged as removed,
                                // and toVertex2's record is pointed at the kept beam with
                                // toVertex1 as its neighbour. 1 minus the kept slot is the slot
                                // that still holds toVertex1.
                                removedElements[edgeWrapperList2[index2].id] = 1;
                                edgeWrapperList2[index2].id = beamEdgeWrapper1.id;
                                edgeWrapperList2[index2].to_vertex = toVertex1;
                                edgeWrapperList2[index2].index_to_change = 1 - beamEdgeWrapper1.index_to_change;
                                break;
                            }
                        }
                        bypassedNodes[index] = 1;
                    }
                }
            }
            // Only elems is replaced on the clone. This code leaves bypassed nodes in the node
            // list, though no kept beam refers to them.
            Model simplified = Value.Clone();
            List<ModelElement> keptElements = new List<ModelElement>(elems.Count);
            for (int index = 0; index < removedElements.Length; ++index)
            {
                if (removedElements[index] == 0)
                    keptElements.Add(beams_copy[index]);
            }
            simplified.elems = keptElements;
            // The FE model is rebuilt from the new element list, so the output analyses what it lists.
            simplified.buildFEModel(true);
            DA.SetData(0, simplified);
        }
    }
}
