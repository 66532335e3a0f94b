/*
 * Runs a geometrically nonlinear deformation of a model and returns a deformed copy together with
 * its largest total deflection. It works on a clone of in_model, adds the active load cases' loads
 * and supports to the clone's FE model and hands that FE model to a feb.FormFinder. The form
 * finder is driven in number_of_increments steps and can optionally aim at a target deflection.
 * Node positions are then copied back from the deformed FE model, and point loads given in local
 * coordinates are turned into global vectors on the deformed geometry.
 */
using System;
using Quadaria.Geometry;

using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Algorithms
{
  public class LargeDeform
  {

    public static void solve(
      Model in_model,
      double target_disp,
      int number_of_increments,
      out double max_disp,
      out Model model)
    {
      model = in_model.Clone();

      model.deepCloneFEModel();
      // The FE model gets the loads and supports of the active load cases, as every analysis adds them.
      ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

      feb.FormFinder form_finder = new feb.FormFinder(model.febmodel, number_of_increments);

      // A negative target_disp sets no target; zero or more is passed to the form finder.
      if (target_disp >= 0)
        form_finder.targetDeflection(target_disp);

      model.febmodel = form_finder.findForm();

      // findForm signals failure by returning null.
      if (model.febmodel == null)
        throw new Exception("Could not calculate deformed model. Use the component 'Analyze ThI' to get details.");

      max_disp = form_finder.maxTotDeflection();

      model.cloneVertexPosition();
      // This assumes that model node i and FE node i are the same node; pos_disp gets the same
      // deformed position as pos.
      for (int i = 0; i < model.nodes.Count; i++)
      {
        feb.Node n = model.febmodel.node(i);
        model.nodes[i].pos.X = n.x();
        model.nodes[i].pos.Y = n.y();
        model.nodes[i].pos.Z = n.z();
        model.nodes[i].pos_disp = model.nodes[i].pos;
      }

      model.clonePointLoads();
      foreach (Quadaria.Loads.PointLoad pl in model.ploads)
      {
        // Only local loads are transformed, and the transformation uses the deformed FE model, so
        // their directions follow the deformed node orientation.
        if (pl.local)
        {
          feb.Vec3d fv = form_finder.transformToGlobal(model.febmodel,
            pl.node_ind,
            pl.force.X,
            pl.force.Y,
            pl.force.Z);
          pl.force = new Vector3(fv.x(), fv.y(), fv.z());

          feb.Vec3d fm = form_finder.transformToGlobal(model.febmodel,
            pl.node_ind,
            pl.moment.X,
            pl.moment.Y,
            pl.moment.Z);
          pl.moment = new Vector3(fm.x(), fm.y(), fm.z());
        }
      }
      form_finder.Dispose();
    }

  }

}
