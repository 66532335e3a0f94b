using System.Collections.Generic;
using Quadaria.Joints;
using Xbim.Ifc4.Interfaces;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Looks up the graph node registered for an entity label.
        /// </summary>
        /// <param name="entityLabel"></param>
        /// <param name="nodeIndex"></param>
        /// <returns></returns>
        private bool TryGetNode(int entityLabel, out int nodeIndex)
        {
            return _nodeOfLabel.TryGetValue(entityLabel, out nodeIndex);
        }

        /// <summary>
        /// Registers the graph node of an entity label.
        /// </summary>
        /// <param name="entityLabel"></param>
        /// <param name="nodeIndex"></param>
        private void RegisterNodeLabel(int entityLabel, int nodeIndex)
        {
            _nodeOfLabel[entityLabel] = nodeIndex;
        }

        /// <summary>
        /// Builds the end joint of a beam from the node conditions of its member connections
        /// (DOFs 0-5 at the start node, 6-11 at the end node; unset conditions are rigid).
        /// </summary>
        /// <param name="rels"></param>
        /// <param name="nodeA"></param>
        /// <param name="nodeB"></param>
        /// <returns>The joint, or null if all DOFs are rigid.</returns>
        private Joint BuildJoint(List<IIfcRelConnectsStructuralMember> rels, int nodeA, int nodeB)
        {
            var dofs = new double?[12];
            bool any = false;

            foreach (IIfcRelConnectsStructuralMember rel in rels)
            {
                if (!(rel.AppliedCondition is IIfcBoundaryNodeCondition condition) ||
                    rel.RelatedStructuralConnection == null ||
                    !TryGetNode(rel.RelatedStructuralConnection.EntityLabel, out int nodeInd))
                    continue;

                int offset;
                // Only conditions at this beam's two end nodes apply; any other node is ignored.
                if (nodeInd == nodeA)
                    offset = 0;
                else if (nodeInd == nodeB)
                    offset = 6;
                else
                    continue;

                // Unset conditions at member ends mean rigid, unlike supports.
                DofSlot[] slots = DecodeBoundaryCondition(condition, DofState.Rigid);
                for (int i = 0; i < 6; i++)
                {
                    switch (slots[i].State)
                    {
                        case DofState.Free:
                            dofs[offset + i] = 0.0;
                            any = true;
                            break;
                        case DofState.Spring:
                            dofs[offset + i] = slots[i].Stiffness;
                            any = true;
                            break;
                    }
                }
            }

            // A connection that is rigid everywhere gives no joint.
            return any ? new Joint(dofs) : null;
        }

        /// <summary>Decoded state and stiffness (base units) of one degree of freedom.</summary>
        private readonly struct DofSlot
        {
            public DofSlot(DofState state, double stiffness)
            {
                State = state;
                Stiffness = stiffness;
            }

            public DofState State { get; }

            public double Stiffness { get; }
        }
    }
}
