/*
 * Runs the native BESO designer on a copy of a model and returns the element activation states,
 * the per-iteration histories, the element weights and the maximum displacement. solve clones the
 * model and switches off, in the finite element model, any non-shell element that is already
 * inactive. It then configures the designer with the given factors and has addBESOElements
 * register the candidate elements as groups before optimizing. Afterwards the activation flags are
 * read back from the finite element model into fresh element copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;

using Quadaria.Elements;
using Quadaria.Models;

namespace Quadaria.Algorithms
{
  namespace Deprecated
  {
    /// <summary>
    /// This class represent the  BESO component. It inherits from the 
    /// Component_TenComEliminator class. It needs an extra 
    /// Implepentation of the solve function
    /// </summary>
    public class Component_BESOBeam_Depr3 : Component_TenComEliminator
    {
      /// <summary>
      /// Results come back through out parameters. They are assigned only after optimize succeeds,
      /// and any failure in optimize or maxDisplacement is rethrown as a singular-stiffness
      /// exception.
      /// </summary>
      public static void solve(Model in_model, List<string> elem_ids,
        List<int> load_case_inds, double mass_ratio, int n_mass_iter, int n_max_iter,
        double tenfac, double comfac, double shefac, double momfac,
        double stepfac, double mindist, double cutrate,
        out List<List<bool>> history, out List<bool> model_activation_state,
        out List<double> weights, out double max_disp, out Model model)
      {
        // The model, its elements and its finite element model are cloned in this order before
        // anything is switched off, so activation changes are made on the copy held in model.
        model = (Model)in_model.Clone();
        model.cloneElements();
        model.deepCloneFEModel();
        elementsToBeProcessed(model, elem_ids);

        // Load case indices are copied into a native vector because the designer takes a
        // feb.VectInt, not a C# list.
        feb.VectInt loadcase_inds = new feb.VectInt();
        foreach (int i in load_case_inds)
          loadcase_inds.Add(i);



        // A cut rate of 1 or more is rejected before any native objects are built.
        if (cutrate >= 1.0)
          throw new Exception("WLimit >= 1 means that all elements will be set inactive after last iteration.");

        // Elements already inactive in the model start inactive in the analysis. Shells are
        // skipped here, just as addBESOElements leaves them out of the candidate groups.
        foreach (ModelElement elem in model.elems)
          if (!elem.is_active && elem as ModelShell == null)
            model.febmodel.element(elem.fe_id).setInactive();

        using (feb.Deform def = new feb.Deform(model.febmodel))
        using (feb.Response response = new feb.Response(def))
        using (feb.BESODesigner BESO = new feb.BESODesigner(response, loadcase_inds, tenfac, comfac, shefac, momfac, mass_ratio, n_mass_iter, n_max_iter))
        {
          // The step factor, minimum element distance and minimum weight ratio are set on the
          // designer before elements are added and before optimize runs.
          BESO.pilgrimStepFactor(stepfac);
          BESO.minElemDistance(mindist);
          BESO.minElemWeightRatio(cutrate);

          addBESOElements(elem_ids, model, BESO);

          try
          {
            BESO.optimize();
            max_disp = BESO.maxDisplacement();
          }
          catch
          {
            throw new Exception("Singular stiffness matrix: Can not solve static system. Make sure that boundary conditions are set so that the structure can not move in rigid body modes. It could also be a result of the ESO/BESO procedure.");
          }

          // Each element is cloned and its is_active flag is taken from the finite element model,
          // where the optimization left its activation state.
          List<ModelElement> elems = new List<ModelElement>((int)model.elems.Count);
          for (int i = 0; i < model.elems.Count; ++i)
          {
            ModelElement ee = (ModelElement)model.elems[i].Clone();
            ee.is_active = model.febmodel.element(ee.fe_id).isActive();
            elems.Add(ee);
          }
          model.elems = elems;

          // There is one history entry per stored iteration, each a list of booleans copied from
          // the native vector.
          history = new List<List<bool>>((int)BESO.numberOfHistories());
          for (uint i = 0; i < BESO.numberOfHistories(); ++i)
          {
            feb.VectBool hist_cpp = BESO.history(i);
            List<bool> hist = new List<bool>(hist_cpp.Count);
            foreach (bool hi in hist_cpp)
              hist.Add(hi);
            history.Add(hist);
          }

          model_activation_state = new List<bool>(model.elems.Count);
          foreach (ModelElement elem in model.elems)
            model_activation_state.Add(elem.is_active);

          // Weights are copied from the designer's distribution vector into a plain list.
          feb.VectReal weights_vect = BESO.weightsDitribution();
          weights = new List<double>(weights_vect.Count);
          foreach (double w_cpp in weights_vect)
          {
            double w = (double)w_cpp;
            weights.Add(w);
          }

          loadcase_inds.Dispose();
          BESO.Dispose();
          def.Dispose();
          response.Dispose();
        }
      }

      /// <summary>
      /// Registers candidate elements with the designer as groups, skipping shells in every case.
      /// With no ids, every element gets its own group. With one id, each element it selects gets
      /// its own group. With several ids, each id becomes one group holding all the elements it
      /// selects. Example: ids "a" and "b" selecting elements 0,1 and 2 give two groups, {0,1} and
      /// {2}.
      /// </summary>
      protected static void addBESOElements(List<string> elem_ids, Model model, feb.BESODesigner BESO)
      {
        if (elem_ids.Count == 0)
        {
          for (int i = 0; i < model.elems.Count; ++i)
          {
            if (model.elems[i] as ModelShell != null) continue;
            var grp = new feb.BESOGroup();
            // swigCMemOwn is cleared so the C# wrapper does not free the native group or element
            // it wraps once that object has been handed to the designer.
            grp.swigCMemOwn = false;
            var elem = new feb.BESOElem(model.febmodel.element(model.elems[i].fe_id), model.inactive_fe_material());
            elem.swigCMemOwn = false;
            grp.add(elem);
            BESO.add(grp);
          }
        }
        else if (elem_ids.Count == 1)
        {
          List<int> sel = model.element_selector.select(elem_ids[0]);
          foreach (int ind in sel)
          {
            if (model.elems[ind] as ModelShell != null) continue;
            var grp = new feb.BESOGroup();
            grp.swigCMemOwn = false;
            var elem = new feb.BESOElem(model.febmodel.element(model.elems[ind].fe_id), model.inactive_fe_material());
            elem.swigCMemOwn = false;
            grp.add(elem);
            BESO.add(grp);
          }
        }
        else
        {
          foreach (string line in elem_ids)
          {
            var grp = new feb.BESOGroup();
            grp.swigCMemOwn = false;
            List<int> sel = model.element_selector.select(line);
            foreach (int ind in sel)
            {
              if (model.elems[ind] as ModelShell != null) continue;
              var elem = new feb.BESOElem(model.febmodel.element(model.elems[ind].fe_id), model.inactive_fe_material());
              elem.swigCMemOwn = false;
              grp.add(elem);
            }
            BESO.add(grp);
          }
        }
      }
    }
  }
}
