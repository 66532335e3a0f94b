using System;
using System.Linq;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Joints
{
  [Serializable()]
  [System.Runtime.Serialization.DataContract]
  public class JointAgent_0_depr : JointAgent
  {
    public JointAgent_0_depr() { }

    public JointAgent_0_depr(
      double?[] _c,
      List<string> atBeamIds,
      List<string> toElemIds,
      List<int> toNodeInds,
      IVicinity vicinity) :
      base()
    {
      c = _c;
      foreach(string ElementId in atBeamIds)
        ElementIds.Add(ElementId);
      to_elem_ids_ = new List<string>(toElemIds);
      to_node_inds_ = new List<int>(toNodeInds);
      vicinity_ = vicinity;
    }

    public JointAgent_0_depr(double?[] _c) : base() { c = _c; }

    // override functions

    public override List<Joint> generateJoints(
      List<ModelElement> elems, List<Node> nodes,
      IdMapper elem_id2ind, Dictionary<Guid, List<int>> elemGuid2Ind,
      Dictionary<int, List<int>> node_ind2elem_ind, double limit_dist)
    {
      // Keyed by the release array's reference, not its contents, so beams only share a joint when
      // modifiedJoint returned the same array instance.
      Dictionary<double?[], Joint> joints =
        new Dictionary<double?[], Joint>();

      // find all elements to which the joint should join
      List<int> to_elem_inds = new List<int>();
      foreach (string to_elem_id in to_elem_ids_)
        to_elem_inds.AddRange(elem_id2ind.Select(to_elem_id));

      // loop over all beams
      foreach (string elem_id in ElementIds)
      {
        foreach (int ind_elem in elem_id2ind.Select(elem_id))
        {
          ModelBeam beam = elems[ind_elem] as ModelBeam;
          if (beam != null && beam.bending_stiff)
          {
            // modify beam by pointing it to a joint agent
            // which in turn refers to the beam
            Joint joint_new = modifiedJoint(
              beam, elems, nodes, node_ind2elem_ind, to_elem_inds, limit_dist);
            if (joint_new != null)
            {
              Joint joint_stored = null;
              // A joint already stored under this array gains this beam's guid, and the beam
              // points to the stored joint, so joints_list holds each joint once.
              if (joints.TryGetValue(joint_new.c, out joint_stored))
              {
                joint_stored.ElementGuids.Add(joint_new.ElementGuids[0]);
                joint_new = joint_stored;
              }
              else
                joints[joint_new.c] = joint_new;

            }
            // This runs even when modifiedJoint returned null, which overwrites any joint the beam
            // already had with null.
            beam.joint = joint_new;
          }
        }
      }

      List<Joint> joints_list = new List<Joint>(joints.Values);
      return joints_list;
    } // generateJoints

    /// <summary>
    /// Builds a 12-entry release array, 6 per beam end (translations x,y,z then rotations x,y,z).
    /// An end picks up this agent's releases when it touches an element in to_elem_inds, a node in
    /// to_node_inds_, or lies within limit_dist of vicinity_.
    /// </summary>
    public override Joint modifiedJoint(
      ModelBeam beam,
      List<ModelElement> elems, // all elements in the structure to find the connected ones
      List<Node> nodes, // all nodes
      Dictionary<int, List<int>> node_ind2elem_ind,
      List<int> to_elem_inds,
      double limit_dist)
    {
      bool inds_join_status = false; // if false, beam doesnt have joint condition
      double?[] c_new = new double?[12]; // start and end joint's release conditions
      int j = 0;
      foreach (int node_ind in beam.node_inds)
      {
        // beam connects to some elements apart from beam
        bool join_status_ind = false;
        // take into account the joining elements apart from this beam
        // beam joins another element
        List<int> elem_inds_join = new List<int>();
        // Elements at this node that are in to_elem_inds mark the end as joined. The beam itself
        // is included if it is listed there.
        if (node_ind2elem_ind.TryGetValue(node_ind, out elem_inds_join))
        {
          foreach (int elem_ind_join in elem_inds_join)
          {
            // if that joint element is in list of all elements to which the joint should join, then mark that the beam could and should part with the current joint config
            if (to_elem_inds.Contains(elem_ind_join))
            {
              join_status_ind = true;
              inds_join_status = true;
            }
          }
        }
        // beam connected to a node of an element to which joint should join
        if ((!join_status_ind) && (to_node_inds_.Contains(node_ind)))
        {
          join_status_ind = true;
          inds_join_status = true;
        }
        // if there is no joining element and no joining nodes, then just look at the vicinity of the node of the beam
        if ((!join_status_ind) && (vicinity_ != null) &&
            (vicinity_.IsNear(
              nodes[node_ind].pos,
              limit_dist)))
        {
          join_status_ind = true;
          inds_join_status = true;
        }
        if (join_status_ind == true)
        {
          // if the beam requires a joint for a degree of freedom 
          // copy it's original stiffness to the new one
          for (int i = 0; i < 6; ++i)
          {
            // A null entry in c leaves that degree of freedom untouched, so a release the beam
            // already has is kept rather than cleared.
            if (c[i] != null)
            {
              // j is the index of the end, so for the second end (j=1) entry i goes to slot i+6,
              // for example rotation x at slot 9.
              c_new[i + j * 6] = c[i];
            }
          } // end for i
        }
        ++j; // glob. counter connection
      } // end of foreach node in beam.node_inds
      if (inds_join_status)
      {
        // config. was modified for the current joint
        Joint jc_new = null;
        if (beam.joint != null)
        {
          // The release array is copied into a new one so edits do not change the array of the
          // joint the beam had before. The copy also gives it a new dictionary key in
          // generateJoints.
          jc_new = beam.joint.Clone();
          double?[] c = new double?[jc_new.c.Length];
          for (int ind = 0; ind < c.Length; ++ind)
          {
            c[ind] = jc_new.c[ind];
          }
          jc_new.c = c;
          // remove all id's that may have been populated
          jc_new.clearElemIds();
        }
        else
        {
          jc_new = new Joint(new double?[12] { null, null,null, null, null, null,
                                               null, null,null, null, null, null });
        }
        // take over the connection configuration
        for (int ind = 0; ind < c_new.Length; ++ind)
        {
          if (c_new[ind] != null)
          {
            jc_new.c[ind] = c_new[ind];
          }
        }
        jc_new.ElementGuids.Add(beam.BuilderElement().guid);
        return jc_new;
      }
      // No end qualified, so the beam's current joint, which may be null, is returned unchanged.
      return beam.joint;
    } // modifiedJoint

    public override string ToString()
    {
      string[] c_desc = { "Ctx:", "Cty:", "Ctz:", "Crx:", "Cry:", "Crz:" };
      UnitsConversionFactory conv = UnitsConversionFactory.Conv();
      UnitConversion force_from_kNm = conv.kN_m();
      UnitConversion moment_from_kNmRad = conv.kNm_rad();
      string[] unit = {  force_from_kNm.unitB,  force_from_kNm.unitB,  force_from_kNm.unitB,
                        moment_from_kNmRad.unitB, moment_from_kNmRad.unitB, moment_from_kNmRad.unitB };
      // Stiffnesses are kept in kN/m and kNm/rad. These factors scale them into the display units.
      double cf = force_from_kNm.toUnit(1.0);
      double cm = moment_from_kNmRad.toUnit(1.0);
      double[] c = { cf, cf, cf, cm, cm, cm };

      string s = "Joints:";
      for (int i = 0; i < 6; ++i)
      {
        s += " " + c_desc[i];
        // Only the first six entries are printed, and a null entry is shown as "fixed".
        if (!this.c[i].HasValue)
          s += "fixed";
        else
          s += string.Format("{0:0.##}", this.c[i] * c[i]) + unit[i];
      }
      s += "; ";

      if (to_elem_ids_.Count > 0)
      {
        s += "toElemIDs: ";
        s += string.Join(", ", to_elem_ids_) + "; ";
      }

      if (to_node_inds_.Count > 0)
      {
        s += "toNodeInds: ";
        s += string.Join(", ", to_node_inds_) + "; ";
      }

      if (vicinity_ != null)
        s += vicinity_.ToString();

      return s;
    } // ToString

    protected override Guid defaultGuid()
    {
      return new Guid("6DE2E341-A972-40E4-89D6-54146A60D58C");

    }

    /// <summary>
    /// Sets all six values to 0.0 and leaves the array length as it is, so c must already be
    /// allocated.
    /// </summary>
    protected override void setDefaults()
    {
      for (int i = 0; i < 6; ++i)
      {
        this.c[i] = 0.0;
      }
      guid_ = defaultGuid();
    } // setDefaults

  } // class JointAgent_0_depr
}
