/*
 * Holds conditions, stiffness and a plane as a template, and expands them into one node-bound
 * Support per matching node. Candidate nodes come from the listed element ids, or are all nodes
 * when no ids are given. A node matches when vicinityTo finds it within limitDist or vicinityIn
 * finds it inside. If neither vicinity is set, nothing is produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System.Runtime.Serialization;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Supports
{
  // SupportAgent is a class for defining a supports that refer to relative positions of nodes
  // rather than to absolute relative positions.
  public class SupportAgent : Support
  {
    [DataMember] protected List<string> toElemIds = new List<string>();
    [DataMember] protected IVicinity vicinityTo = null;
    [DataMember] protected IVicinity vicinityIn = null;
    /// <summary>
    /// Default taken from the configuration; the constructor overwrites it.
    /// </summary>
    private double limitDist = IniConfig.LimitDist;

    public SupportAgent(Plane3 plane,
      IReadOnlyList<bool> conditions,
      Vector3 ct,
      Vector3 cr,
      List<string> toElemIds,
      IVicinity vicinityTo,
      IVicinity vicinityIn, double limitDist):base(conditions, plane, ct, cr)
    {
      this.limitDist = limitDist;
      // Copies the list so later changes by the caller do not affect the agent.
      this.toElemIds = new List<string>(toElemIds);
      this.vicinityTo = vicinityTo;
      this.vicinityIn = vicinityIn;
    }
    
    //Parent Methods
    //=============================================

    public virtual List<Support> GenerateSupport(
      List<ModelElement> elements,
      List<Node> nodes,
      IdMapper elementIdToIndex,
      Dictionary<Guid, List<int>> elemGuid2Ind)
    {
      List<Support> supports = new List<Support>();

      // collect all nodes that are located in the list of input elements
      List<Node> nodesToCandidates = new List<Node>();
      if (toElemIds.Any())
      {
        // Element ids map to indices, then to node indices; Distinct ensures that a node shared by
        // two elements yields one support.
        nodesToCandidates.AddRange(toElemIds.
          SelectMany(id =>  elementIdToIndex.Select(id)).
          SelectMany(ind => elements[ind].node_inds).
          Distinct().
          Select(ind => nodes[ind]));
      }
      else
      {
        nodesToCandidates = nodes;
      }

      if (vicinityTo == null && vicinityIn == null)
        return supports;

      Vector3 ct = new Vector3(_stiffness[0], _stiffness[1], _stiffness[2]);
      Vector3 cr = new Vector3(_stiffness[3], _stiffness[4], _stiffness[5]);

      foreach (Node nd in nodesToCandidates)
      {
        Point3 pt = nd.pos;
        // Either vicinity is enough for a match.
        bool isMatch = (vicinityTo != null && vicinityTo.IsNear(pt,limitDist)) ||
          (vicinityIn != null && vicinityIn.IsInside(pt, true));

        if (!isMatch)
          continue;                

        // Generated supports carry the template's conditions, plane and stiffness, but no
        // prescribed displacement or load case.
        Support support = new Support(nd.ind, Condition, 
          local_coosys, ct, cr);
        supports.Add(support);
      }

      return supports;
    }
  }
}
