/*
 * Turns one joint definition into per-beam joints, limited to beam ends that pass up to three
 * filters: an attached target element, a listed node index, or a position near a vicinity.
 * generateJoints resolves the agent's own element IDs and guids to beams and calls modifiedJoint
 * for each beam with bending stiffness. modifiedJoint overlays the agent's first six c entries
 * onto a copy of the beam's current joint, at each matching end. The result is attached to the
 * beam and collected for return. Both methods read the maps and lists the caller builds for the
 * whole model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Joints
{
    [Serializable]
    [DataContract]
    public class JointAgent : Joint, ISerializable
    {
        /// <summary>
        /// IDs of target elements; a beam end qualifies only if one of them is attached to its
        /// node.
        /// </summary>
        [DataMember]
        protected List<string> to_elem_ids_ = new List<string>();
        /// <summary>
        /// Model node indices a beam end must lie on; an empty list turns this filter off.
        /// </summary>
        [DataMember]
        protected List<int> to_node_inds_ = new List<int>();
        /// <summary>
        /// Geometric filter tested against node positions with limitDist; null turns it off.
        /// </summary>
        [DataMember]
        protected IVicinity vicinity_;

        public JointAgent() { }

        public JointAgent(double?[] _c, List<string> atBeamIds, List<Guid> atBeamGuids, List<string> toElemIds, List<int> toNodeInds, IVicinity vicinity) : base (_c, atBeamIds, atBeamGuids)
        {
            // The lists are copied, so later changes to the caller's lists do not reach this
            // agent.
            this.to_elem_ids_ = new List<string>(toElemIds);
            this.to_node_inds_ = new List<int>(toNodeInds);
            this.vicinity_ = vicinity;
        }

        [Obsolete("Use the constructor with List<Guid> instead")]
        public JointAgent(double?[] _c, List<string> atBeamIds, List<string> toElemIds, List<int> toNodeInds, IVicinity vicinity) 
            : this(_c, atBeamIds, new List<Guid>(), toElemIds, toNodeInds, vicinity)
        {}

        public JointAgent(double?[] _c)
        {
            // Goes through the c property, so the guid is renewed as well.
            c = _c;
        }

        /// <summary>
        /// The keys read here must match those written in GetObjectData.
        /// </summary>
        protected JointAgent(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            to_elem_ids_ = (List<string>) info.GetValue("ToElemIds", typeof(List<string>));
            to_node_inds_ = (List<int>) info.GetValue("ToNodeInds", typeof(List<int>));
            vicinity_ = (IVicinity) info.GetValue("Vicinity", typeof(IVicinity));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ToElemIds", to_elem_ids_);
            info.AddValue("ToNodeInds", to_node_inds_);
            info.AddValue("Vicinity", vicinity_);
        }

        public virtual List<Joint> generateJoints(List<ModelElement> elems, List<Node> nodes, IdMapper elemID2Ind, Dictionary<Guid, List<int>> elemGuid2Ind, Dictionary<int, List<int>> nodeInd2ElemInd, double limitDist, MessageLogger logger)
        {
            // Keys are double?[] instances, and arrays compare by reference, so a lookup hits only
            // when the very same c array comes back, as when an unchanged beam.joint is shared by
            // several beams.
            var generatedJoints = new Dictionary<double?[], Joint>();

            // Collect all elements to which we need to enforce a joint and log a warning for invalid IDs.
            var toElemInds = new HashSet<int>();
            foreach (var id in to_elem_ids_)
            {
                // Each ID is resolved on its own, and any unresolved part is reported as a warning
                // rather than stopping the run.
                toElemInds.UnionWith(elemID2Ind.Select(id, out var invalidIds));
                if (!string.IsNullOrEmpty(invalidIds))
                    logger.Add($"Joint Agent: {invalidIds}", ErrorLevel.Warning);
            }

            // Collect all elements whose Ids are covered by this joint and log warnings for any invalid ones.
            var atElemInds = elemID2Ind.Select(ElementIds, out var invalidIDs).Concat(ElementGuids.SelectMany(guid => elemGuid2Ind.TryGetValue(guid, out var guidInds) ? guidInds : new List<int>()));
            if (!string.IsNullOrEmpty(invalidIDs))
                logger.Add($"Joint Agent: {invalidIDs}", ErrorLevel.Warning);

            foreach (var idx in atElemInds)
            {
                var beam = elems[idx] as ModelBeam;
                // Elements that are not beams, and beams without bending stiffness, are skipped
                // and keep their joint.
                if (beam == null || !beam.bending_stiff) continue; // Nothing to do here.
                
                // generate a modified joint for the beam if the conditions of this agent apply
                var joint = modifiedJoint(beam, elems, nodes, nodeInd2ElemInd, toElemInds, limitDist, logger);
                if (joint != null)
                    // See if we already have an equal joint and use that instead.
                    if (!generatedJoints.TryGetValue(joint.c, out var mergedJoint))
                        generatedJoints[joint.c] = joint; // No matching joint found, add the new one.
                    else
                    {
                        // Merge generated joint into existing one.
                        mergedJoint.ElementGuids.Add(joint.ElementGuids[0]);
                        joint = mergedJoint; 
                    }

                // This runs even when modifiedJoint returns null, which leaves the beam with no
                // joint.
                beam.joint = joint; // Attach (possibly new) joint to beam.
            }

            return new List<Joint>(generatedJoints.Values);
        }

        public virtual Joint modifiedJoint(ModelBeam beam, List<ModelElement> elems, List<Node> nodes, 
                Dictionary<int, List<int>> nodeInd2ElemInd, HashSet<int> toElemInds, double limitDist,
                MessageLogger logger)
        {
            var specialJointUsed = false;
            // Twelve entries, six per beam end; ind*6 picks the block for the current end, so the
            // second node writes to 6..11.
            var props = new double?[6*2];
            var ind = -1;
            foreach (var nodeInd in beam.node_inds)
            {
                ind++;
                bool enforceConditions = false;

                // The three filters are combined with AND: each active one can skip the node with
                // continue, and an inactive one is not checked.
                if (toElemInds.Any())
                {
                    // Based on whether at least one target element is attached to this node.
                    enforceConditions = false;
                    if (nodeInd2ElemInd.TryGetValue(nodeInd, out var atElemsAtNode))
                    {
                        foreach (var elemInd in atElemsAtNode)
                        {
                            if (toElemInds.Contains(elemInd))
                            {
                                enforceConditions = true;
                                break;
                            }
                        }
                    }

                    // A target list that is set but not attached at this node excludes the node
                    // even if the other filters would match.
                    if(!enforceConditions)
                        continue;
                }
                if (to_node_inds_.Count!=0) {
                    // Based on the index of the node.
                    enforceConditions = false;
                    if (!to_node_inds_.Contains(nodeInd))
                        continue;
                    enforceConditions = true;
                }
                if (vicinity_!=null) {
                    // Based the geometric parameters of the node.
                    enforceConditions = false;
                    if (!vicinity_.IsNear(nodes[nodeInd].pos, limitDist))
                        continue;
                    enforceConditions = true;
                }

                // Only the agent's first six entries are used, and the same ones for either end.
                // For example, c[3]=0 at the second node gives props[9]=0.
                if (c != null)
                    for (int i = 0; i < 6; i++)
                        if (c[i].HasValue)
                            props[i + ind*6] = c[i];

                // This stays false when no filter is set, so an agent without filters leaves every
                // beam's joint unchanged.
                if (enforceConditions)
                {
                    specialJointUsed = true;
                }
            }

            if (specialJointUsed)
            {
                Joint newJoint = null;
                if (beam.joint != null)
                {
                    // Copy joint
                    newJoint = beam.joint.Clone();
                    // Clone is shallow and shares c, so a fresh array is built before writing,
                    // keeping the original joint's values intact; assigning c also renews the
                    // clone's guid.
                    var newC = new double?[newJoint.c.Length];
                    for (int i = 0; i < newC.Length; i++)
                        newC[i] = newJoint.c[i];
                    newJoint.c = newC;
                    // Also replaces the shared element lists, so adding the beam guid below does
                    // not change the original joint.
                    newJoint.clearElemIds();
                }
                else
                {
                    // Copy property and set up new joint
                    newJoint = new Joint(new double?[12]);
                }

                // Only set entries override; the others keep the beam's previous joint values, or
                // stay null in a new joint.
                for (int i = 0; i < props.Length; i++)
                    if (props[i].HasValue)
                        newJoint.c[i] = props[i];

                newJoint.ElementGuids.Add(beam.BuilderElement().guid);
                return newJoint;
            }

            // Without a matching end the existing joint object is returned unchanged, which may be
            // null.
            return beam.joint;
        }

        public override String ToString() {
            // Unlike Joint.ToString, only one block of six entries is printed, because only these
            // are applied.
            string[] sxyzs = { "Ctx:","Cty:","Ctz:","Crx:","Cry:","Crz:" };
            UnitsConversionFactory ufac = UnitsConversionFactory.Conv();
            UnitConversion uforce = ufac.kN_m();
            UnitConversion umoment = ufac.kNm_rad();
            string[] uxyzs = { uforce.unitB,uforce.unitB, uforce.unitB,
                                 umoment.unitB,umoment.unitB,umoment.unitB};
            double fforce = uforce.toUnit(1);
            double fmoment = umoment.toUnit(1);
            double[] fs = {fforce,fforce,fforce,
                           fmoment,fmoment,fmoment};

            string sJointDofs = "JointDofs:";
            for (int i = 0; i < 6; i++)
            {
                sJointDofs += " " + sxyzs[i];
                if (c[i] != null) 
                    sJointDofs += string.Format("{0:0.##}",c[i] * fs[i]) + uxyzs[i];
                else
                    sJointDofs += "fixed";
            }
            sJointDofs += "; ";
            if (to_elem_ids_.Count > 0)
            {
                sJointDofs += "toElemIDs: ";
                sJointDofs += string.Join(", ", to_elem_ids_)+"; ";
            }
            if (to_node_inds_.Count > 0)
            {
                sJointDofs += "toNodeInds: ";
                sJointDofs += string.Join(", ", to_node_inds_)+"; ";
            }
            if (vicinity_ != null)
                sJointDofs += vicinity_.ToString();
            var eids = "'" + string.Join("','",ElementIds.ToArray()) + "'";
            sJointDofs += " applies to elements:" + eids;
            return sJointDofs;
        }


        protected override Guid defaultGuid()
        {
            return new Guid("6DE2E341-A972-40E4-89D6-54146A60D58C");
        }
        protected override void setDefaults()
        {
            // Sets only the six entries this agent applies, then takes the fixed guid from
            // defaultGuid.
            for (int i = 0; i < 6; i++) c[i] = 0;
            guid_ = defaultGuid();
        }

        protected feb.Spring3DCroSec springProps(feb.Model fe_model, double axial_stiffness, double bending_stiffness)
        {
            // Unset entries fall back to the given stiffnesses: axial for 0..2 and bending for
            // 3..5. For example, c={null,null,null,5,null,null} with 100 and 20 gives
            // 100,100,100,5,20,20.
            var cvals = new double[dofs];
            bool isSome = false;
            for (int i = 0; i < dofs; i++)
                if (c[i] == null)
                {
                    if (i < 3) cvals[i] = axial_stiffness;
                    else if (i < dofs) cvals[i] = bending_stiffness;
                }
                else
                {
                    isSome = true;
                    cvals[i] = c[i].GetValueOrDefault();
                }

            // With no entry set, no spring is created and null is returned; swigCMemOwn=false
            // keeps the C# wrapper from freeing the native object.
            if (isSome)
                return new feb.Spring3DCroSec( cvals[0], cvals[1], cvals[2], cvals[3], cvals[4], cvals[5] )
                    { swigCMemOwn = false };
            
            return null;
        }
    }
}
