/*
 * Returns axial and bending deformation energies for the selected elements, indexed [load
 * case][selected element], with each element giving its own list. It works on a clone of the input
 * model, runs fe2model on that clone, and returns empty outputs if the clone has no finite-element
 * model or no member forces. For each load case an energy visitor walks the whole finite-element
 * model once, and every selected element then reads its energies from that visitor.
 */
using System.Collections.Generic;
using System.Linq;

using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Elements;

using Quadaria.Results.Deprecated;

namespace Quadaria.Results
{
    public class DeformEnergy_1_OBSOLETE
    {
        public static void solve(Model model_in, List<string> ret_elem_ids,
            out List<List<List<double>>> axial_def_energy,
            out List<List<List<double>>> bending_def_energy)
        {
            axial_def_energy = new List<List<List<double>>>();
            bending_def_energy = new List<List<List<double>>>();

            // create a new model for increased paralelization
            Model model = model_in.Clone();

            model.fe2model();
            if ((model.febmodel == null) || (!model.febmodel.memberForcesReady()))
            {
                return;
            }

            List<int> sel = model.element_selector.Select(ret_elem_ids);

            for (int lc_ind = 0; lc_ind < model.lcActivation.NumberOfLoadCases; ++lc_ind)
            {
                var axial_def_energy_lc = new List<List<double>>();
                var bending_def_energy_lc = new List<List<double>>();

                // The visitor is built for one load case's state, so elements are read inside this
                // loop, after visit has run.
                feb.EnergyVisitor energy_visitor = new feb.EnergyVisitor(model.febmodel, model.febmodel.state(lc_ind), lc_ind);
                energy_visitor.visit(model.febmodel);

                foreach (int i in sel)
                {
                    List<double> axial;
                    List<double> bending;

                    model.elems[i].deformationEnergy(model, energy_visitor, out axial, out bending);
                    axial_def_energy_lc.Add(axial);
                    bending_def_energy_lc.Add(bending);
                }

                axial_def_energy.Add(axial_def_energy_lc);
                bending_def_energy.Add(bending_def_energy_lc);
            }
        }
    }
}
