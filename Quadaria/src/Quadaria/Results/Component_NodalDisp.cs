/*
 * Reads nodal displacements from a calculated model into two nested lists, each with one inner
 * list per load case holding one vector per node in the order of model.nodes.
 */
namespace Quadaria.Results
{
  using Quadaria.Elements;
  using Quadaria.Models;
  using Quadaria.Nodes;
  using Rhino.Geometry;
  using System;
  using System.Collections.Generic;


  public class Component_NodalDisp
  {
    public static void
    solve(Model model,
          out List<List<Vector3d>> trans,
          out List<List<Vector3d>> rotat)
    {
      // Throws when there is no native model or it has no displacement results yet.
      if (model.febmodel == null || !model.febmodel.displacementsReady())
      {
        throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
      }

      trans = new List<List<Vector3d>>();
      rotat = new List<List<Vector3d>>();
      for (uint lc = 0; lc < model.numLC; lc++)
      {
        List<Vector3d> t = new List<Vector3d>();
        List<Vector3d> r = new List<Vector3d>();
        foreach (Node node in model.nodes)
        {
          feb.Node nd = model.febmodel.node((uint)node.ind);
          // Of the six degrees of freedom per node, entries 0 to 2 are translations and 3 to 5 are
          // rotations.
          feb.VectReal dsp = nd.SWIG_dofs((int)lc);
          t.Add(new Vector3d(dsp[0], dsp[1], dsp[2]));
          r.Add(new Vector3d(dsp[3], dsp[4], dsp[5]));
        }
        trans.Add(t);
        rotat.Add(r);
      }
    }
  }
}
