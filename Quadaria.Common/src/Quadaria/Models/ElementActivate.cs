/*
 * Returns a clone of a model in which each element's active flag is set from a list by position,
 * after calling fe2model on the input model.
 */
using System.Collections.Generic;

namespace Quadaria.Models
{
  public static class ElementActivate
  {
    public static void solve(Model model_in, List<bool> is_active, out Model model)
    {
      model = model_in;
      model.fe2model(); // update must be performed for Joints to work properly
      model = model.Clone();
      model.deepCloneFEModel();
      model.cloneElements();

      // The shorter of the element list and the flag list bounds the loop.
      int num_elem = System.Math.Min(model.elems.Count, is_active.Count);
      for (int el = 0; el < num_elem; el++)
        if (model.elems[el].IsActive != is_active[el])
          model.elems[el].set_is_active(model, is_active[el], false);

      model.febmodel.touch();
    }
  }
}
