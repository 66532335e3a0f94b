/*
 * Joint agent that applies six DOF values to bending-stiff beams at nodes that touch chosen target
 * elements, appear in a node index list, or lie near a vicinity. generateJoints resolves the
 * target ids to element indices, then asks modifiedJoint for a joint for each matching beam and
 * stores it on the beam. modifiedJoint collects values in twelve slots, six per beam end, and
 * overlays the non-null ones onto a copy of the beam's current joint or onto a new joint. A null
 * DOF value is shown as fixed by ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Elements;
using System.Runtime.Serialization;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Joints.Deprecated
{
    [Serializable()]
    [DataContract()]
    public class JointAgent_0_depr: JointAgent
    {
        public JointAgent_0_depr() { }

        /// <summary>
        /// The array is kept as given, not copied.
        /// </summary>
        public JointAgent_0_depr(double?[] _c)
        {
            c = _c;
        }

        /// <summary>
        /// Beam ids are appended to the inherited ElementIds. The target element ids and node
        /// indices are copied into new lists.
        /// </summary>
        public JointAgent_0_depr(
            double?[] _c,
            List<string> atBeamIds,
            List<string> toElemIds,
            List<int> toNodeInds,
            IVicinity vicinity)
        {
            c = _c;

            foreach (string id in atBeamIds)
                ElementIds.Add(id);
            this.to_elem_ids_ = new List<string>(toElemIds);
            this.to_node_inds_ = new List<int>(toNodeInds);
            vicinity_ = vicinity;
        }

        public override List<Joint> generateJoints(
            List<ModelElement> elems,
            List<Node> nodes,
            IdMapper elem_id2ind,
            Dictionary<Guid, List<int>> elemGuid2Ind,
            Dictionary<int, List<int>> node_ind2elem_ind,
            double limit_dist,
            MessageLogger logger)
        {
            // Arrays used as dictionary keys compare by reference. Joints are therefore merged
            // only when they hold the very same c array, as when modifiedJoint returns a beam's
            // existing joint unchanged.
            Dictionary<double?[], Joint> uniqueJoints = new Dictionary<double?[], Joint>();
            HashSet<int> toElemIdxs = new HashSet<int>();
            // One id can resolve to several element indices, and all of them become targets.
            foreach (string elemId in this.to_elem_ids_)
                toElemIdxs.UnionWith(elem_id2ind.Select(elemId));
            foreach (string elementId in ElementIds)
            {

                foreach (int elem_ind in elem_id2ind.Select(elementId))
                {
                    ModelBeam beam = elems[elem_ind] as ModelBeam;
                    // Elements that are not beams, and beams without bending_stiff, are skipped
                    // and their joint is left as it was.
                    if (beam != null && beam.bending_stiff)
                    {
                        Joint newJoint = modifiedJoint(beam, elems, nodes, node_ind2elem_ind, toElemIdxs, limit_dist, logger);
                        if (newJoint != null)
                        {
                            Joint existingJoint = null;
                            if (!uniqueJoints.TryGetValue(newJoint.c, out existingJoint))
                            {
                                uniqueJoints[newJoint.c] = newJoint;
                            }
                            else
                            {
                                // The shared joint gains the new joint's first guid, and the beam
                                // is pointed at the shared joint.
                                existingJoint.ElementGuids.Add(newJoint.ElementGuids[0]);
                                newJoint = existingJoint;
                            }
                        }
                        // newJoint is null only when modifiedJoint returned a null beam.joint, so
                        // the assignment then leaves the beam unchanged.
                        beam.joint = newJoint;
                    }
                }
            }

            return uniqueJoints.Values.ToList();
        }

        /// <summary>
        /// Gets a joint object for the beams with the applicable DOFs.
        /// This method is called when current and joined element are parsed - this is problematic,
        /// since the joint information will be overwritten next time.
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="elems"></param>
        /// <param name="nodes"></param>
        /// <param name="node_ind2elem_ind"></param>
        /// <param name="limit_dist"></param>
        /// <returns></returns>
        public override Joint modifiedJoint(
            ModelBeam beam,
            List<ModelElement> elems,
            List<Node> nodes,
            Dictionary<int, List<int>> node_ind2elem_ind,
            HashSet<int> toElemIdxs,
            double limit_dist,
            MessageLogger logger)
        {
            bool changed = false;
            // Slot i + nodeIdx*6 holds DOF i of the beam's nodeIdx-th node. The twelve slots
            // therefore assume at most two nodes per beam.
            double?[] nJointLoading = new double?[12];
            int nodeIdx = 0;
            foreach (int si in beam.node_inds)
            {
                bool apply = false;
                List<int> touchingElems = new List<int>();
                // A node with no entry in the map skips the touching-element test.
                if (node_ind2elem_ind.TryGetValue(si, out touchingElems))
                {
                    foreach(int ti in touchingElems)
                    {
                        if (toElemIdxs.Contains(ti))
                        {
                            apply = true;
                            changed = true;
                        }
                    }
                }

                // The tests run in order: touching element, listed node, vicinity. A later test
                // runs only if no earlier one applied. Any one of them marks the node.
                if (!apply && this.to_node_inds_.Contains(si))
                {
                    apply = true;
                    changed = true;
                }
                
                if (!apply && vicinity_ != null && vicinity_.IsNear(nodes[si].pos, limit_dist))
                {
                    apply = true;
                    changed = true;
                }
                if (apply)
                {
                    // Only the first six entries of c are read. A null entry leaves its slot null,
                    // so the overlay below keeps whatever the joint already holds there.
                    for (int i = 0; i < 6; i++)
                    {
                        if (c[i] != null)
                            nJointLoading[i + nodeIdx * 6] = c[i];
                    }
                }
                nodeIdx++;
            }
            if (changed)
            {
                Joint modifiedJoint = null;
                if (beam.joint != null)
                {
                    // The clone receives a fresh c array, so the writes below never reach the
                    // array held by beam.joint.
                    modifiedJoint = beam.joint.Clone();

                    double?[] tmp = new double?[modifiedJoint.c.Length];
                    for (int i = 0; i < tmp.Length; i++)
                    {
                        tmp[i] = modifiedJoint.c[i];
                    }
                    modifiedJoint.c = tmp;
                    modifiedJoint.clearElemIds();
                }
                else
                {
                    // A new joint starts with all twelve slots null.
                    modifiedJoint = new Joint(new double?[12]);
                }

                // Only non-null slots overwrite. For example, an existing c[3] of 5 with a null
                // slot 3 stays 5, while a slot 0 of 2 replaces c[0].
                for (int i = 0; i < nJointLoading.Length; i++)
                {
                    if (nJointLoading[i] != null)
                        modifiedJoint.c[i] = nJointLoading[i];
                }
                // The beam's guid is added after the overlay, so the returned joint lists this
                // beam.
                modifiedJoint.ElementGuids.Add(beam.BuilderElement().guid);

                return modifiedJoint;
            }
            else 
                return beam.joint;
        }

        public override string ToString()
        {
            // Only the first six values are described, scaled by the kN_m factor for translations
            // and the kNm_rad factor for rotations.
            string[] DOF_strs = { "Ctx:", "Cty:", "Ctz:", "Crx:", "Cry:", "Crz:" };
            UnitsConversionFactory kuConv = Utilities.UnitsConversionFactory.Conv();
            UnitConversion f = kuConv.kN_m();
            UnitConversion fm = kuConv.kNm_rad();
            string[] units = { f.unitB, f.unitB, f.unitB, fm.unitB, fm.unitB, fm.unitB };
            double fc = f.toUnit(1);
            double fmc = fm.toUnit(1);
            double[] convs = { fc, fc, fc, fmc, fmc, fmc };

            string description = "Joints:";
            for (int i = 0; i < 6; i++)
            {
                description += " " + DOF_strs[i];
                if (c[i] == null)
                    description += "fixed";
                else
                    description += string.Format("{0:0.##}", c[i] * convs[i]) + units[i];
            }
            description += "; ";


            if (to_elem_ids_.Count > 0)
            {
                description += "toElemIDs: ";
                description += String.Join(", ", to_elem_ids_) + "; ";
            }

            if (to_node_inds_.Count > 0)
            {
                description += "toNodeInds: ";
                description += String.Join(", ", to_node_inds_) + "; ";
            }

            if (vicinity_ != null)
                description += vicinity_.ToString();

            return description;
        }

        protected override Guid defaultGuid()
        {
            // Fixed guid returned for this agent type and used by setDefaults.
            return new Guid("6DE2E341-A972-40E4-89D6-54146A60D58C");
        }

        /// <summary>
        /// Sets the first six values to 0.0, which ToString prints as numbers rather than as fixed,
        /// and assigns the default guid.
        /// </summary>
        protected override void setDefaults()
        {
            for (int i = 0; i < 6; i++)
                this.c[i] = 0.0;

            guid_ = defaultGuid();
        }
    }
}
