/*
 * Computes support reactions for an already analysed model, grouped by load case, together with
 * the position of each support's node; each inner list and the position list share the order of
 * model.supports.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Supports;

namespace Quadaria.Results
{

  public class Component_Reaction
  {

    public Component_Reaction () { }

    /// <summary>
    /// Computes reactions at each support.
    /// </summary>
    public static
      void solve (Model model,
        out List<Point3d> pos,
        out List<List<Vector3d>> forces,
        out List<List<Vector3d>> moments) {

      // Throws before any out value is assigned when there is no FE model or its displacements are
      // not ready.
      if (model.febmodel==null || !model.febmodel.displacementsReady()) {
        throw new Exception
        (
          "There are no calculated results available for the model. "+
          "Did you forget to calculate the model?"
        );
      }

      // Outer lists are indexed by load case, so forces[lc][k] is the translational reaction at
      // pos[k]; with numLC of 0 they stay empty while pos is still filled.
      forces = new List<List<Vector3d>>(model.numLC);
      moments = new List<List<Vector3d>>(model.numLC);
      for (int i = 0; i < model.numLC; i++) {
        var perLoadCaseForces = new List<Vector3d>(model.supports.Count);
        var perLoadCaseMoments = new List<Vector3d>(model.supports.Count);
        foreach (Support support in model.supports) {
          perLoadCaseForces.Add(support.transReactForce(model, i));
          perLoadCaseMoments.Add(support.rotReactForce(model, i));
        }
        forces.Add(perLoadCaseForces);
        moments.Add(perLoadCaseMoments);
      }

      pos = new List<Point3d>(model.supports.Count);
      foreach (Support support in model.supports) {
        // node_ind is used as an index into model.nodes.
        pos.Add(model.nodes[support.node_ind].pos);
      }
    }
  }
}
