using System;
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Utilities;


namespace Quadaria.Results
{
	/// <summary>
	/// This class represents the Quadaria-component for the computation of 
	/// the forces within the model.
	/// </summary>
	public class Component_BeamForces
	{
        /// <summary>
        /// Main function called for the calculation of beam forces.
        /// </summary>
        public static void solve(Model model,
            List<string> ret_elem_ids, int ret_lc_ind,
            double max_res_dist, int max_res_num,
            out List<List<List<List<double>>>> model_state)
        {
            /// check if there are results;
            if(model.febmodel == null || !model.febmodel.displacementsReady())
            {
                // Fails unless displacements have been computed, since forces are read from them.
                throw new Exception("There are no calculated "
                    + "results available for the model. Did you"
                    + " forget to calculate the model?");
            }

            // The section settings are saved here and restored at the end, after the overrides
            // below.
            var maxSectLength = model.dp.basic.maxSectLength;
			var elemSectNum = model.dp.beam.elementSectNumber;
            // set number of section result points
            model.dp.basic.maxSectLength = max_res_dist;
            model.dp.beam.elementSectNumber = max_res_num;

            /// Prepare model element states structure.
            model_state = new List<List<List<List<double>>>>(model.numLC);
            /// Pick appropriate loadcase.
            int lc_ind0 = 0;
            int lc_indN = model.numLC;

            // A negative index returns all load cases. For example, with numLC = 3, -1 gives cases
            // 0 to 2 and 1 gives only case 1.
            if (ret_lc_ind >= 0)
            {
                if (ret_lc_ind >= model.numLC)
                    throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
                lc_ind0 = ret_lc_ind; lc_indN = ret_lc_ind + 1;
            }

            // These are indices into model.elems, in the order the selector returns them.
            List<int> query_refs = model.element_selector.select(ret_elem_ids);

            /// Populate out data structure.
            for (int lc_ind = lc_ind0; lc_ind < lc_indN; lc_ind++)
            {
                /// Prepare structure for forces of every element in load case.
                List<List<List<double>>> lcState = new List<List<List<double>>>(model.numLC);

                // The result is nested as load case → selected element → result point → six force
                // components.
                foreach (int q in query_refs)
                {                   
                    var el = model.elems[q];
                    var fs = el.getElementStates(model, lc_ind + model.numLC);

                    List<List<double>> fexport = new List<List<double>>(fs.nStates());
                    // copy vector to point lists.
                    foreach (feb.PointState s in fs.states)
                    {
                        // Each point contributes components 0 to 5 of s.force, in that order.
                        List<double> f = new List<double>(6);
                        for (int i = 0; i < 6; ++i) 
                            f.Add(s.force(i));
                        fexport.Add(f);
                    }
                    
                    // append forces of element states.
                    lcState.Add(fexport);
                }
                /// Insert load case results into final container.
                model_state.Add(lcState);
            } // close all load cases loop
            // reset model settings.
            model.dp.basic.maxSectLength = maxSectLength;
			// Restores the settings saved before the overrides, so later users of the model see
			// the original values.
			model.dp.beam.elementSectNumber = elemSectNum;
		}
	}
}
