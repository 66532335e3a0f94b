/*
 * Runs a structural topology optimization on a copy of a model through the native feb library and
 * returns the resulting activation states, histories and weights. solve clones the model, elements
 * and FE model, marks already inactive non-shell elements inactive, and builds a deformation
 * target, a response and a designer. It then registers the selected elements through
 * addBESOElements, either as one group per identifier or one group per element, and calls
 * optimize. Afterwards, each element's activity is read back from the FE model into fresh element
 * clones, the designer's histories and weight distribution are copied into managed lists, and the
 * native wrappers are disposed.
 */
namespace Quadaria.Algorithms
{
    using Grasshopper.Kernel;
    using Quadaria.Elements;
    using Quadaria.Models;
    using System;
    using System.Collections.Generic;

    public class Component_BESOBeam : Component_TenComEliminator
    {
        private Dictionary<int, bool> _added_element_ind = new Dictionary<int, bool>();

        /// <summary>
        /// Collects the elements matched by elem_id and skips shells. With as_group true, all of
        /// them go into one group that is handed to the designer once at the end. With as_group
        /// false, each element is added at once as a group of its own. For example, three matched
        /// beams give one group of three, or three groups of one.
        /// </summary>
        protected static void addBESOElements(bool as_group, string elem_id, Model model, feb.BESODesigner BESO)
        {
            List<int> list = model.element_selector.select(elem_id);
            feb.BESOGroup grp = new feb.BESOGroup();
            // Clearing swigCMemOwn stops the managed wrapper from deleting the native group after
            // it has been passed to the designer.
            grp.swigCMemOwn = false;
            foreach (int num in list)
            {
                if (!(model.elems[num] is ModelShell))
                {
                    feb.BESOElem elem = new feb.BESOElem(model.febmodel.element(model.elems[num].fe_id), model.inactive_fe_material());
                    elem.swigCMemOwn = false;
                    grp.add(elem);
                    if (!as_group)
                    {
                        // In per-element mode the filled group is handed over at once, and a new
                        // empty group is started for the next element.
                        BESO.add(grp);
                        grp = new feb.BESOGroup();
                        grp.swigCMemOwn = false;
                    }
                }
            }
            if (as_group)
            {
                BESO.add(grp);
            }
            else
            {
                // In per-element mode the last group created is never passed to the designer.
                // Restoring ownership lets the managed wrapper release that native group.
                grp.swigCMemOwn = true;
            }
        }

        public static void solve(Model in_model, List<string> elem_ids, List<string> elem_grp_ids, List<int> load_case_inds, double mass_ratio, int n_mass_iter, int n_max_iter, double tenfac, double comfac, double shefac, double momfac, double stepfac, double mindist, double cutrate, out List<List<bool>> history, out List<bool> model_activation_state, out List<double> weights, out double max_disp, out Model model)
        {
            // Model, element list and FE model are all cloned, so setInactive and the optimization
            // never touch in_model.
            model = (Model) in_model.Clone();
            model.cloneElements();
            model.deepCloneFEModel();
            feb.VectInt numbers = new feb.VectInt();
            foreach (int num in load_case_inds)
            {
                numbers.Add(num);
            }
            // A weight ratio of 1 or more is rejected before any native object is created.
            if (cutrate >= 1.0)
            {
                throw new Exception("WLimit >= 1 means that all elements will be set inactive after last iteration.");
            }
            // Elements that are already inactive in the model are switched off in the FE model
            // too, so the optimization starts from that state. Shells are left untouched.
            foreach (ModelElement element in model.elems)
            {
                if (!element.is_active && !(element is ModelShell))
                {
                    model.febmodel.element(element.fe_id).setInactive();
                }
            }
            feb.Deform target = new feb.Deform(model.febmodel);
            feb.Response response = new feb.Response(target);
            // The designer uses the load case indexes and the tension, compression, shear and
            // moment factors, along with the mass ratio and the iteration limits.
            feb.BESODesigner designer = new feb.BESODesigner(response, numbers, tenfac, comfac, shefac, momfac, mass_ratio, n_mass_iter, n_max_iter);
            designer.pilgrimStepFactor(stepfac);
            designer.minElemDistance(mindist);
            designer.minElemWeightRatio(cutrate);
            foreach (string str in elem_grp_ids)
            {
                // Empty group identifiers are skipped, while every entry of elem_ids is passed on,
                // empty ones included.
                if (str != "")
                {
                    addBESOElements(true, str, model, designer);
                }
            }
            foreach (string str2 in elem_ids)
            {
                addBESOElements(false, str2, model, designer);
            }
            // Any exception from optimize, handleError or maxDisplacement is rethrown as this
            // single singular-stiffness message.
            try
            {
                Quadaria.Utilities.Utils.handleError(designer.optimize(), target);
                max_disp = designer.maxDisplacement();
            }
            catch
            {
                throw new Exception("Singular stiffness matrix: Can not solve static system. Make sure that boundary conditions are set so that the structure can not move in rigid body modes. It could also be a result of the ESO/BESO procedure.");
            }
            // Each element is cloned again and given the activity state the FE model holds after
            // optimization. The new list then replaces model.elems.
            List<ModelElement> col = new List<ModelElement>(model.elems.Count);
            for (int i = 0; i < model.elems.Count; i++)
            {
                ModelElement item = (ModelElement) model.elems[i].Clone();
                item.is_active = model.febmodel.element(item.fe_id).isActive();
                col.Add(item);
            }
            model.elems = col;
            // Every native history becomes one list of booleans, copied in the designer's order.
            history = new List<List<bool>>((int) designer.numberOfHistories());
            for (uint j = 0; j < designer.numberOfHistories(); j++)
            {
                feb.VectBool bool2 = designer.history(j);
                List<bool> list4 = new List<bool>(bool2.Count);
                foreach (bool flag in bool2)
                {
                    list4.Add(flag);
                }
                history.Add(list4);
            }
            model_activation_state = new List<bool>(model.elems.Count);
            foreach (ModelElement element3 in model.elems)
            {
                model_activation_state.Add(element3.is_active);
            }
            feb.VectReal real = designer.weightsDitribution();
            weights = new List<double>(real.Count);
            foreach (double num3 in real)
            {
                double item = (double) num3;
                weights.Add(item);
            }
            // The native objects are disposed only after all results have been copied out of the
            // designer.
            numbers.Dispose();
            designer.Dispose();
            target.Dispose();
            response.Dispose();
        }
    }
}
