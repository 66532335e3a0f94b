/*
 * Computes Eurocode 3 utilization values for selected beam elements of an analyzed model, and
 * optionally one detail string per beam. solve builds deformation and response objects from the FE
 * model, recomputes member forces and samples section actions for the chosen load cases. For each
 * selected active beam it then runs an elastic or plastic cross-section state check and reads the
 * results through a visitor. Per-beam values are appended to the parallel lists of
 * UtilizationResults_Beam, and class 4 detections are reported in msg. Feb objects are disposed at
 * the end of each beam and of the method.
 */
using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;


namespace Quadaria.Results {
    /// <summary>
    /// Parallel result lists: entry k of each utilization list belongs to the k-th active beam
    /// processed by solve, in selection order. details is either empty or the same length,
    /// depending on with_details.
    /// </summary>
    public class UtilizationResults_Beam {
        public List<double> util = new List<double>();
        /// <summary>
        /// util_N, util_My and util_Mz come from whichever bending check (about Y or about Z) shows
        /// the greater utilization.
        /// </summary>
        public List<double> util_N = new List<double>();
        public List<double> util_My = new List<double>();
        public List<double> util_Mz = new List<double>();
        public List<double> util_Vz = new List<double>();
        public List<double> util_Vy = new List<double>();
        public List<double> util_Mt = new List<double>();
        public List<string> details = new List<string>();
    }


    public class Component_Utilization_Beam {
        /// <summary>
        /// A negative ret_lc_ind selects all load cases. Throws when the model has no results or
        /// when the load-case index is out of range.
        /// </summary>
        public static void solve(
         Model model,
         List<string> ret_elem_ids,
         int ret_lc_ind,
         uint res_num,
         bool elast_design, double gamma_m0, double gamma_m1,
         bool with_details,
         out UtilizationResults_Beam model_util, out string msg) {
            msg = "";
            int nclass4 = 0;
            // The first 20 class 4 beams each get their own line. For example, 25 class 4 beams
            // give 20 lines plus one total line.
            const int class4DetectThreshold = 20;

            // check if model has results
            if (model.febmodel == null || !model.febmodel.displacementsReady())
                throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");

            // Member forces are recomputed from the current displacements. If they are still not
            // ready afterwards, solve returns an empty result and msg stays empty.
            feb.Deform deform = new feb.Deform(model.febmodel);
            feb.Response response = new feb.Response(deform);
            response.updateMemberForces();
            model_util = new UtilizationResults_Beam();

            if (!model.febmodel.memberForcesReady())
                return;

            // select loadcases for which to retrieve results
            int lc_ind_init = 0;
            int lc_ind_end = model.numLC;
            // Example: with numLC 3, ret_lc_ind -1 gives load cases 0, 1, 2; 1 gives only 1; 3
            // throws.
            if (ret_lc_ind >= 0) {
                if (ret_lc_ind >= model.numLC)
                    throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
                lc_ind_init = ret_lc_ind;
                lc_ind_end = lc_ind_init + 1;
            }
            feb.VectSizeT load_cases = new feb.VectSizeT();
            for (uint lc_ind = (uint)lc_ind_init; lc_ind < lc_ind_end; ++lc_ind)
                load_cases.Add(lc_ind);


            // resolution of section force recovery
            uint n_res = Math.Max(2, (uint)Math.Abs(res_num));
            // action sample collector
            feb.ActionVisitor actionVisitor = new feb.ActionVisitor(load_cases, n_res);
            // Action samples are collected once for every element of the FE model and shared by
            // every beam check below.
            actionVisitor.visit(model.febmodel.elements());

            // One buckling length object serves all beams.
            feb.BucklingLength bucklingLength = new feb.BucklingLength(model.febmodel);

            // assemble an id set of elements to display
            List<int> elem_ids = model.element_selector.select(ret_elem_ids);

            // Selected indices point into model.elems. Inactive entries and elements that are not
            // ModelBeam are skipped and add nothing to the results.
            foreach (int id in elem_ids) {
                if (model.elems[id].is_active) {
                    ModelBeam beam = model.elems[id] as ModelBeam;
                    if (beam != null) {
                        feb.Element felement = model.febmodel.element(beam.fe_id);
                        // The state check receives a one-element vector, so each beam is assessed
                        // on its own.
                        feb.VectElem felements = new feb.VectElem();
                        felements.Add(felement);
                        // With fy = 235e3 the material factor computed next is 1.0; with fy =
                        // 355e3 it is about 0.81.
                        feb.ElementCroSec fecroSec = felement.crosec();
                        // material factor epsilon according to Eurocode
                        double fac_mat = Math.Sqrt(235e3 / beam.material.fy);

                        feb.CroSecStateVisitor_EC3 cro_sec_state_visitor = new feb.CroSecStateVisitor_EC3();

                        feb.CroSecState cro_sec_state;
                        // elast_design chooses between the elastic and plastic state classes; both
                        // receive the same arguments.
                        if (elast_design)
                            cro_sec_state = new feb.ElasticCroSecState_EC3(
                             felements,
                             beam.canBuckle,
                             1,
                             gamma_m0,
                             gamma_m1,
                             beam.zg,
                             fac_mat);
                        else
                            cro_sec_state = new feb.PlasticCroSecState_EC3(
                             felements,
                             beam.canBuckle,
                             1,
                             gamma_m0,
                             gamma_m1,
                             beam.zg,
                             fac_mat);
                        // utilization must run before accept, which pushes the results into the
                        // visitor whose util and calc fields are read below.
                        cro_sec_state.utilization(actionVisitor, bucklingLength, fecroSec);
                        cro_sec_state.accept(cro_sec_state_visitor);

                        model_util.util.Add(cro_sec_state_visitor.util.util());

                        // Ties go to the Z bending check.
                        if (cro_sec_state_visitor.util.bending_Y.util() > cro_sec_state_visitor.util.bending_Z.util()) {
                            model_util.util_N.Add(cro_sec_state_visitor.util.bending_Y.fac_N);
                            model_util.util_My.Add(cro_sec_state_visitor.util.bending_Y.fac_My);
                            model_util.util_Mz.Add(cro_sec_state_visitor.util.bending_Y.fac_Mz);
                        } else {
                            model_util.util_N.Add(cro_sec_state_visitor.util.bending_Z.fac_N);
                            model_util.util_My.Add(cro_sec_state_visitor.util.bending_Z.fac_My);
                            model_util.util_Mz.Add(cro_sec_state_visitor.util.bending_Z.fac_Mz);
                        }

                        // Shear and torsion factors always come from the shear check, whichever
                        // bending check was taken.
                        model_util.util_Vz.Add(cro_sec_state_visitor.util.shear.fac_Vz);
                        model_util.util_Vy.Add(cro_sec_state_visitor.util.shear.fac_Vy);
                        model_util.util_Mt.Add(cro_sec_state_visitor.util.shear.fac_Mt);

                        // The element number in the message is the index into model.elems.
                        if (cro_sec_state_visitor.calc.crosec_class == 4) {
                            ++nclass4;
                            if (nclass4 <= class4DetectThreshold)
                                msg += "Cross section class 4 detected at element #" + id + ". May lead to local buckling.\n";
                        }

                        // The conversions are fetched once per beam. lenConversion is the kNm
                        // conversion and is used for the moment resistances.
                        Utilities.UnitsConversionFactory conversionFactories = Utilities.UnitsConversionFactories.Conv();
                        Utilities.UnitConversion lenConversion = (Utilities.UnitConversion)conversionFactories.kNm();
                        Utilities.UnitConversion forceConversion = (Utilities.UnitConversion)conversionFactories.kN();

                        if (with_details) {
                            // Each of the 23 entries is "key:value", with forces and moments at
                            // two decimals plus a unit label and factors at four decimals. They
                            // are joined by ";" into one string per beam.
                            List<string> details = new List<string>(23);
                            details.Add("EN 1993-1-1");
                            details.Add("elem:" + id);
                            details.Add("crosec-class:" + cro_sec_state_visitor.calc.crosec_class);
                            details.Add("N_Rd:" + string.Format("{0:0.##}", forceConversion.toUnit(cro_sec_state_visitor.calc.N_Rd)) + forceConversion.unitB);
                            details.Add("Vy_Rd:" + string.Format("{0:0.##}", forceConversion.toUnit(cro_sec_state_visitor.calc.Vy_Rd)) + forceConversion.unitB);
                            details.Add("Vz_Rd:" + string.Format("{0:0.##}", forceConversion.toUnit(cro_sec_state_visitor.calc.Vz_Rd)) + forceConversion.unitB);
                            details.Add("Mt_Rd:" + string.Format("{0:0.##}", lenConversion.toUnit(cro_sec_state_visitor.calc.Mt_Rd)) + lenConversion.unitB);
                            details.Add("My_Rd:" + string.Format("{0:0.##}", lenConversion.toUnit(cro_sec_state_visitor.calc.My_Rd)) + lenConversion.unitB);
                            details.Add("Mz_Rd:" + string.Format("{0:0.##}", lenConversion.toUnit(cro_sec_state_visitor.calc.Mz_Rd)) + lenConversion.unitB);
                            details.Add("Mcr:" + string.Format("{0:0.##}", lenConversion.toUnit(cro_sec_state_visitor.calc.Mcr)) + lenConversion.unitB);
                            details.Add("Ncr_y:" + string.Format("{0:0.##}", forceConversion.toUnit(cro_sec_state_visitor.calc.Ncr_y)) + forceConversion.unitB);
                            details.Add("Ncr_z:" + string.Format("{0:0.##}", forceConversion.toUnit(cro_sec_state_visitor.calc.Ncr_z)) + forceConversion.unitB);
                            details.Add("psi_y:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.psi_y));
                            details.Add("Cmy:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.Cmy));
                            details.Add("Cmz:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.Cmz));
                            details.Add("CmLT:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.CmLT));
                            details.Add("chi_y:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.chi_y));
                            details.Add("chi_z:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.chi_z));
                            details.Add("chi_LT_mod:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.chi_LT_mod));
                            details.Add("kyy:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.kyy));
                            details.Add("kzz:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.kzz));
                            details.Add("kyz:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.kyz));
                            details.Add("kzy:" + string.Format("{0:0.####}", cro_sec_state_visitor.calc.kzy));
                            string concatDtl = String.Join(";", details);
                            model_util.details.Add(concatDtl);
                        }

                        // Objects created for this beam are disposed before the next one.
                        felement.Dispose();
                        felements.Dispose();
                        cro_sec_state_visitor.Dispose();
                        cro_sec_state.Dispose();
                    }
                }
            }
            // The total line is added only when the count exceeds the per-beam message limit.
            if (nclass4 > class4DetectThreshold)
                msg += "In total there were " + nclass4 + " cross sections of class 4.\n";

            bucklingLength.Dispose();
            actionVisitor.Dispose();
            response.Dispose();
            deform.Dispose();
        }
    }
}
