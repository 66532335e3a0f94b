/*
 * Computes natural vibration modes of a copy of a model whose loads have been cleared. The modes
 * numbered from_shape_ind through from_shape_ind + shapes_num - 1 are computed by feb.NaturalVibe.
 * Their frequencies, modal masses and participation factors are copied into lists of at most
 * shapes_num entries each. With max_iter of zero or less nothing is computed, and all three lists
 * come back empty.
 */
namespace Quadaria.Algorithms
{
    using Grasshopper.Kernel;
    using Quadaria.Models;
    using Quadaria.Utilities;
    using Rhino.Geometry;
    using System;
    using System.Collections.Generic;

    public class Component_NaturalVibes
    {
        public static void solve(Model in_model, int from_shape_ind, int shapes_num, int max_iter, double eps, out List<double> nat_frequencies, out List<double> modal_masses, out List<Vector3d> participation_facs, out Model model)
        {
            model = (Model) in_model.Clone();
            model.deepCloneFEModel();
            model.clearLoads();
            // Mode numbering starts at 1, so 0 and negative indexes are rejected.
            if (from_shape_ind < 1)
            {
                throw new Exception("First index of vibration-modes has to be larger than 0. You chose " + from_shape_ind);
            }
            feb.NaturalVibe natural_vibe = null;
            feb.Response response = null;
            // Starting with an empty vector gives an empty frequency list when max_iter is 0 or
            // less.
            feb.VectReal real = new feb.VectReal();
            if (max_iter > 0)
            {
                int num = 1;
                // The last mode is from_shape_ind + shapes_num - 1. For example, from_shape_ind 2
                // with shapes_num 3 requests modes 2 to 4.
                natural_vibe = new feb.NaturalVibe(model.febmodel, from_shape_ind, (from_shape_ind + shapes_num) - 1, max_iter, eps, num, 1.0);
                response = new feb.Response(natural_vibe);
                Utils.handleError(response.updateMemberForces(), natural_vibe);
                real = natural_vibe.naturalFrequencies();
            }
            // Runs in both branches, after the loads have been cleared.
            model.syncNumberOfLoadcases();
            nat_frequencies = new List<double>();
            for (int i = 0; i < Math.Min(real.Count, shapes_num); i++)
            {
                nat_frequencies.Add(real[i]);
            }
            // Without a solver there are no modal masses or factors, so only the frequency vector
            // is disposed.
            if (natural_vibe == null)
            {
                modal_masses = new List<double>();
                participation_facs = new List<Vector3d>();
                real.Dispose();
                return;
            }
            feb.VectReal real2 = natural_vibe.modalMass();
            feb.VectVec3d vecd = natural_vibe.partCoeff();
            modal_masses = new List<double>(real2.Count);
            participation_facs = new List<Vector3d>(vecd.Count);
            for (int j = 0; j < Math.Min(real2.Count, shapes_num); j++)
            {
                // Modal masses are multiplied by 1000 and each participation component by the
                // square root of 1000.
                modal_masses.Add(real2[j] * 1000.0);
                participation_facs.Add(new Vector3d((vecd[j].x() * Math.Sqrt(1000.0)), (vecd[j].y() * Math.Sqrt(1000.0)), (vecd[j].z() * Math.Sqrt(1000.0))));
            }
            real.Dispose();
            natural_vibe.Dispose();
            response.Dispose();
        }
    }
}
