/*
 * Runs a cross-section optimization on a copy of a model and reports the maximum displacement and
 * compliance of each load case. solve builds the design spaces from the cross-section list and
 * sets up a second-order analysis, an action visitor over all load cases and a model designer. It
 * registers element groups first, then single elements, and calls optimize. updateFEModelState
 * then recomputes displacements and member forces, and ModelUpdater receives the registered
 * elements.
 */
using System;
using System.Resources;
using System.Collections.Generic;

using GH_IO.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Files;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Types;

using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.Utilities.UIWidgets;

using Crosecs = System.Collections.Generic.List<Quadaria.CrossSections.CroSec>;

namespace Quadaria.Algorithms.Deprecated
{
    public class Component_OptiCroSec_Depr_3
    {
        /// <summary>
        /// Throws if exactly one cross section is given, if optimization fails or if the final
        /// recalculation fails. When no elements were selected, it fills the displacement and
        /// compliance outputs, adds an explanatory message and returns before ModelUpdater runs.
        /// </summary>
        public static void solve(Model in_model, int n_samples,
            bool elast_design, int uls_iter, int sls_iter,
            double max_deform, double target_util, List<string> elem_ids, 
            List<string> elem_grp_ids, List<CroSec> in_crosec, bool bisection_search,
            out List<double> max_displacements, out List<double> compliances, 
            out string message, out Model model) {

            if (in_crosec.Count == 1) {
                throw new Exception("There is only one cross section in input-plug " +
                    "'CroSecs' to select from. Define a list of cross sections " +
                    "for the optimizer to select from.");
            }

            message = "";
            // All later changes go to model, built from in_model by Clone followed by
            // deepCloneFEModel, and model is what the out parameter returns.
            model = (Model)in_model.Clone();
            model.deepCloneFEModel();

            // analysis 
            feb.DeformThII analysis = new feb.DeformThII(model.febmodel);
            feb.Response response = new feb.Response(analysis);

            // construct design space
            DesignSpaceBuilder design_space_builder = new DesignSpaceBuilder();
            design_space_builder.build(in_crosec, bisection_search);

            // actions
            feb.VectSizeT active_lcs = new feb.VectSizeT();
            // Every load case from 0 to numLC-1 is active in the design.
            for (uint lc_nr = 0; lc_nr < model.numLC; ++lc_nr) {
                active_lcs.Add(lc_nr);
            }
            // The sample count is the absolute value, but at least 2: -5 gives 5, while 0 or 1
            // give 2. The iteration counts are clamped to 0 before their uint cast, because a
            // negative int cast to uint would wrap to a large number.
            uint n_sample = (uint)Math.Max(2, Math.Abs(n_samples));
            feb.ActionVisitor actionVisitor = new feb.ActionVisitor(
                active_lcs,
                n_sample);

            // model designer
            feb.ModelDesigner designer = new feb.ModelDesigner(
                response, actionVisitor, (uint)Math.Max(0, uls_iter), (uint)Math.Max(0, sls_iter));
            // max_deform reaches the designer unchanged, with no unit conversion or range check
            // here.
            designer.maxDeformationTarget(max_deform);

            // element selection
            DesignerBuilder designer_builder = new DesignerBuilder(
                model, designer, elast_design, design_space_builder);
            int n_selected_elements = 0;
            // Groups are registered before single identifiers, so an element matched by both is
            // sized with its group. Empty group ids are skipped.
            foreach (string grp_id in elem_grp_ids) {
                if (grp_id == "") continue;
                n_selected_elements += designer_builder.addElements(true, grp_id, target_util);
            }
            foreach (string id in elem_ids) {
                n_selected_elements += designer_builder.addElements(false, id, target_util);
            }

            // optimize
            int n_oversized_element_families;
            try {
                // A positive result counts families whose largest member is still too small. A
                // negative result is an error code whose negation goes to handleError, so -3
                // passes 3.
                n_oversized_element_families = designer.optimize();

                // create return message
                if (n_oversized_element_families > 0) {
                    message += n_oversized_element_families + " cross sections " +
                    "need to be bigger than their biggest family member.";
                }
                if (n_oversized_element_families < 0) {
                    Utilities.Utils.handleError(-n_oversized_element_families, analysis);
                }
            } catch {
                // Any exception raised inside the try, including one from handleError, is replaced
                // by this generic one.
                throw new Exception("Could not optimize cross sections.");
            }

            // update FE Model
            updateFEModelState(model, response, out max_displacements, out compliances);

            // This check comes after updateFEModelState, so the displacement and compliance
            // outputs are filled even when nothing was sized.
            if (n_selected_elements == 0) {
                message += "No elements have been selected for optimization. " +
                "Do the cross section family names of the elements match those given " +
                "in the cross section list?";
                return;
            }

            // ModelUpdater gets the designer, the working model and the input cross-section list,
            // and update gets the registered elements in registration order.
            ModelUpdater model_updater = new ModelUpdater(designer, model, in_crosec);
            model_updater.update(designer_builder.opti_elements);


            // clean up
            active_lcs.Dispose();
            actionVisitor.Dispose();
            designer.Dispose();
            analysis.Dispose();
            response.Dispose();
        }

        /// <summary>
        /// Recomputes nodal displacements and member forces, then records each load case's maximum
        /// displacement and half of response.compliance. model.maxDisp starts at 0 and ends as the
        /// largest of those maxima.
        /// </summary>
        private static void updateFEModelState(Model model, feb.Response response, 
            out List<double> max_displacements, out List<double> compliances) 
        {
            try {
                response.updateNodalDisplacements();
                response.updateMemberForces();
            } catch {
                throw new Exception("Could not calculate deformed model after " +
                    "optimization of cross sections.");
            }

            model.maxDisp = 0;
            max_displacements = new List<double>();
            compliances = new List<double>();
            for (int i = 0; i < model.numLC; ++i) {
                double max_dis_v = response.maxDisplacement(i);
                model.maxDisp = Math.Max(model.maxDisp, max_dis_v);
                max_displacements.Add(max_dis_v);
                // For example, a response.compliance of 4.0 is stored as 2.0.
                double compl_v = response.compliance(i) * 0.5;
                compliances.Add(compl_v);
            }
        }
    }
}
