namespace Quadaria.Results
{
  using Quadaria.Elements;
  using Quadaria.Elements.States.Selectors;
  using Quadaria.Geometry;
  using Quadaria.Loads.Combination;
  using Quadaria.Models;
  using Quadaria.Utilities;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public static class NodeForces
  {
    /// <summary>
    /// Result class for forces at beam ends connected to a node.
    /// This class finds its use in the Grasshopper component
    /// `EF: Forces at Nodes` and its corresponding helpers in the Rhino components.
    /// 
    /// One and the same element may participate in several result objects
    /// if the element has several end nodes attached to the respective node
    /// of interest.
    /// </summary>
    public class NodeForcesResult
    {
      /// <summary>
      /// A beam with the modified geometry from which the results was
      /// obtained.
      /// </summary>
      public BuilderElementStraightLine Beam;

      /// <summary>
      /// Normal vector into the beam located at the node.
      /// </summary>
      public Vector3 Dir;

      /// <summary>
      /// List of member end forces after LC sorting.
      /// </summary>
      public List<Vector3> Forces = new List<Vector3>();

      /// <summary>
      /// List of member end moments after LC sorting.
      /// </summary>
      public List<Vector3> Moments = new List<Vector3>();

      /// <summary>
      /// List of member end governing load cases after LC sorting.
      /// </summary>
      public List<LoadCase> governingLoadCases = new List<LoadCase>();

      /// <summary>
      /// List of member end governing load case indices after LC sorting.
      /// </summary>
      public List<int> governingLoadCaseInds = new List<int>();
    }

    /// <summary>
    /// Returns the beam element end forces and moments at a given node.
    /// </summary>
    /// <param name="model">Model from which to extract the member end forces.</param>
    /// <param name="nodeIndex">Index of the node of interest in `model`.</param>
    /// <param name="referencePlane">Plane in which to resolve the output force and moment normal
    /// vectors or `localCroSecForces`/`!localCroSecForces`. If `localCroSecForces` is true, this
    /// must be a unit plane in the global space.
    /// </param>
    /// <param name="resultSelection">Kind of results to extract from the model. Available options are:
    /// 
    /// "ULS" for ultimate force state.
    /// "SLS" for service force state.
    /// "EQS" for accidental and earthquake design force state.
    /// "ALL" for all results (not recommended).
    /// </param>
    /// <param name="localCroSecForces">
    /// If true the results are resolved in the local cross-section coordinate system.
    /// </param>
    /// <param name="eccentricCroSecForces">
    /// If true the forces are extracted at the cross-section
    /// centroids of the linear beam elements in the local cross-section
    /// coordinate system.
    /// </param>
    /// <param name="nodeForcesResults">Result parameter. A list of instances of the class
    /// `NodeForcesResult`.</param>
    public static void solve(
      Model model,
      int nodeIndex,
      Plane3 referencePlane,
      string resultSelection,
      bool localCroSecForces,
      bool eccentricCroSecForces,
      out List<NodeForcesResult> nodeForcesResults)
    {
      model.check_results_availability();

      MessageLogger log = new MessageLogger();

      IStateElement1DSelector selector = StateSelectorFactory.Instance().Selectors(resultSelection, model).StateElement1DSelector;
      if (selector is StateElement1DSelectorNone)
        throw new Exception($"Could not select result '{resultSelection}'.");

      List<IStateElement1DSelector> minMaxSelectors = selector.splitToMinMaxSelector();

      // The list is used as given; an element can appear more than once when several of its end
      // nodes lie on this node.
      var el_inds = model.NodeIndToElementInds(nodeIndex);

      nodeForcesResults = new List<NodeForcesResult>();

      foreach (var ind in el_inds)
      {
        var el = model.elems[ind];
        if (el.IsActive && el is ModelElementStraightLine line)
        {
          // Clone the beam construction instructions
          BuilderElementStraightLine clone
                  = line.clonedBuilderElement() as BuilderElementStraightLine;

          // Get the node set from the old points and 'clone' the beam.
          clone.Pos = new BuilderElementPositionByPoints(
            clone.Pos.Points(model.nodes, log));

          // Get the local orientation of the beam.
          Vector3[] localCoSys = el.localCoSys(model.febmodel.element(el.fe_id));
          Plane3 p = new Plane3(localCoSys);

          // The position on the element is 0 if the node is the element
          // start point and 1 otherwise.
          double locationOnElement = 0;
          // Only the first node index is compared, so an element whose start is not this node is
          // treated as ending at it.
          if (el.node_inds[0] != nodeIndex)
          {
            locationOnElement = 1;
            // Flip the normal vector and the plane if the
            // node is not found at the element start
            for (int i = 0; i < 3; i++)
              localCoSys[i] = -localCoSys[i];

            p = new Plane3(localCoSys);
          }

          // And from it the transformation to the reference frame.
          Transform3 transformLocalToRef
              = Transform3.PlaneToPlane(p, referencePlane);

          // Used only for Dir, which is a free vector in global space and not in the beam's local
          // frame.
          Transform3 transformUnitPlaneToRef =
              Transform3.PlaneToPlane(new Plane3(), referencePlane);

          NodeForcesResult res = new NodeForcesResult();

          res.Beam = clone;

          // The normal vector as per the local coordinate axis.
          res.Dir = new Vector3(localCoSys[0]);
          // Resolve the normal vector in the reference plane.
          res.Dir.GlobalToLocal(transformUnitPlaneToRef);

          // Calculate forces etc.
          BeamForces.GetCollectionsOfForces(
            new List<double> { locationOnElement },
            line,
            model,
            minMaxSelectors,
            out var forces,
            out var moments,
            out var governingLoadCases,
            out var governingLoadCaseInds,
            eccentricCroSecForces);

          // Extract end forces of the first and only call execution.
          List<Vector3> f = forces[0];
          List<Vector3> m = moments[0];
          List<LoadCase> lcs = governingLoadCases[0];
          List<int> lcis = governingLoadCaseInds[0];

          // Transform if requested.
          if (!localCroSecForces)
          {
            // Local cross-section results are re-expressed in the reference plane; when
            // localCroSecForces is true they stay in the flipped beam frame.
            f = f.Select(i => i.GlobalToLocal(transformLocalToRef)).ToList();
            m = m.Select(i => i.GlobalToLocal(transformLocalToRef)).ToList();
          }

          // Assign to results object.
          res.Forces = f;
          res.Moments = m;
          res.governingLoadCases = lcs;
          res.governingLoadCaseInds = lcis;

          // Add results to collection.
          nodeForcesResults.Add(res);
        }
      }
      return;
    }
  }
}
