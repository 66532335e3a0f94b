/*
 * Computes per-element utilization ratios of a structural model through the feb engine and
 * collects them in parallel result lists. UtilChecker.solve requires results to be available on
 * the model. It builds a deformation and response, then runs an action visitor over the chosen
 * load cases. After that it checks each selected active element with an elastic or plastic
 * cross-section state. The output goes into UtilizationResults with one entry per list for each
 * checked element, plus a message naming class 4 cross sections. UtilizationResults_Item holds one
 * element's values and serializes them to JSON, while UtilizationResults_Beam and
 * UtilizationResults_Shell gather lists from items or zero defaults.
 */
using Quadaria.Elements;
using Quadaria.Loads.Combination;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Models;
using System.Collections.Generic;
using System;

namespace Quadaria.Results
{
    /// <summary>
    /// Holds parallel lists filled by UtilChecker.solve; util and each component list get one entry
    /// per checked element in the same order, so index k in every one of these lists refers to the
    /// same element.
    /// </summary>
    public class UtilizationResults
    {
        public UtilizationResults()
        {
        }

        /// <summary>
        /// Non-beam elements add an empty string here, while beams add a semicolon-joined string
        /// only when with_details is set, so this list can be shorter than util.
        /// </summary>
        public List<string> details = new List<string>();

        public List<double> util = new List<double>();

        /// <summary>
        /// The component lists hold zeros for non-beam elements and for beams take the factors read
        /// from the cross-section visitor.
        /// </summary>
        public List<double> util_Mt = new List<double>();

        public List<double> util_My = new List<double>();

        public List<double> util_Mz = new List<double>();

        public List<double> util_N = new List<double>();

        public List<double> util_Vy = new List<double>();

        public List<double> util_Vz = new List<double>();
        

    }
    public static class UtilChecker
    {

        /// <summary>
        /// Fills model_util for the elements picked by ret_elem_ids. The check on ret_lc_ind is
        /// "&gt;= 0", so any negative value, not only -1, selects all load cases of
        /// model.lcActivation.
        /// </summary>
        public static void solve(
            Model model,
            List<string> ret_elem_ids, // list of elemids
            int ret_lc_ind, // ==-1 means that we retrieve info for all the LCs
            int res_num,
            bool elast_design,
            double gamma_m0, // partial safety factor for plastic limit of the material
            double gamma_m1, // partial safety factor for stability limit of the material (e.g. steel buckling)
            bool with_details,
            out UtilizationResults model_util, // returns the res_num governing stresses for the structure
            out string msg
            )
        {
            model.check_results_availability();

            msg = string.Empty;

            // Caps the per-element class 4 lines: with 25 class 4 beams, the first 20 get their
            // own line and a closing summary reports the total of 25.
            int nclass4_counter = 0;
            int nclass_4_max = 20;

            // The deformation and response are built and updated before the readiness check, so
            // this work happens even on the early return.
            feb.Deform def = new feb.Deform(model.febmodel);
            feb.Response rsp = new feb.Response(def);
            rsp.update();

            model_util = new UtilizationResults();

            // Without member forces no utilization can be computed, so the caller gets empty lists
            // and an empty msg.
            if (!model.febmodel.memberForcesReady())
                return;

            int i_lc0 = 0;
            int i_lc1 = model.lcActivation.NumberOfLoadCases;

            // Narrows the half-open range from i_lc0 up to i_lc1 to a single case; for example,
            // ret_lc_ind 3 gives 3 to 4, which is case 3 alone.
            if (ret_lc_ind >= 0)
            {
                i_lc0 = ret_lc_ind;
                i_lc1 = ret_lc_ind + 1;
            }


            feb.VectIndexes vecLC = new feb.VectIndexes();
            
            for (int i_lc = i_lc0; i_lc < i_lc1; i_lc++)
            {
                // Each index is checked against the activation before it is collected.
                model.lcActivation.checkLoadCaseIndex(i_lc);
                vecLC.Add(i_lc);
            }

            // The count passed to the action visitor is sign-insensitive and at least 2: res_num
            // -5 gives 5, while 0 or 1 give 2.
            int nr = Math.Max(2, Math.Abs(res_num));
            feb.ActionVisitor act = new feb.ActionVisitor(model.febmodel, vecLC, nr);
            // The visitor runs over all fe elements for the collected load cases before any
            // per-element check reads from it.
            act.visit(model.febmodel.elements());

            feb.BucklingLength lb = new feb.BucklingLength(model.febmodel);

            // Inactive elements are skipped without any entry, so the output lists line up with
            // the active elements of the selection, not with ret_elem_ids.
            foreach (int elem_ind in model.element_selector.Select(ret_elem_ids))
            {
                if (model.elems[elem_ind].IsActive)
                {
                    feb.Element e = model.febmodel.element(model.elems[elem_ind].fe_id);
                    feb.VectElem eVec = new feb.VectElem();
                    eVec.Add(e);

                    feb.ElementCroSec crosec = e.crosec();
                    // Derived from the material's ft(0): for ft(0) = 355000 the ratio is about
                    // 0.662 and its square root about 0.81, and this value is passed into either
                    // cross-section state.
                    double steelDensityEfektiveNew = Math.Sqrt(235000 / model.elems[elem_ind].crosec.material.ft(0));

                    // lcr stays 0 for elements that are not ModelBeam.
                    double lcr = 0;
                    if (model.elems[elem_ind] is ModelBeam mb)
                        lcr = mb.lg;

                    var canBuckle = model.elems[elem_ind].canBuckle;

                    var cs_visitor = new feb.CroSecStateVisitor_EC3();

                    feb.CroSecState cs_state;

                    // elast_design picks the elastic or plastic state; both constructors take the
                    // same arguments, with 1.0 in the third place.
                    if (elast_design)
                        cs_state = new feb.ElasticCroSecState_EC3(eVec, canBuckle, 1.0, gamma_m0, 
                            gamma_m1, lcr, steelDensityEfektiveNew);
                    else
                        cs_state = new feb.PlasticCroSecState_EC3(eVec, canBuckle, 1.0, gamma_m0,
                            gamma_m1, lcr, steelDensityEfektiveNew);
                    
                    // u is stored only for non-beam elements; beams take their overall value from
                    // the visitor below instead.
                    var u = cs_state.utilization(act, lb, crosec);

                    if (!(model.elems[elem_ind] is ModelBeam modelBeam))
                    {
                        // We only can display detailed utilitzation for beam elements
                        model_util.util.Add(u);
                        model_util.util_N.Add(0.0);
                        model_util.util_My.Add(0.0);
                        model_util.util_Mz.Add(0.0);
                        model_util.util_Vz.Add(0.0);
                        model_util.util_Vy.Add(0.0);
                        model_util.util_Mt.Add(0.0);
                        model_util.details.Add(string.Empty);
                    }
                    else
                    {
                        
                        // Accepting the visitor fills cs_visitor.util and cs_visitor.calc, which
                        // every following line of this branch reads.
                        cs_state.accept(cs_visitor);
                        model_util.util.Add(cs_visitor.util.util());

                        // Axial and bending shares come from whichever of bending_Y and bending_Z
                        // has the larger utilization; on a tie, bending_Z is used.
                        if (cs_visitor.util.bending_Y.util() > cs_visitor.util.bending_Z.util())
                        {
                            model_util.util_N.Add(cs_visitor.util.bending_Y.fac_N);
                            model_util.util_My.Add(cs_visitor.util.bending_Y.fac_My);
                            model_util.util_Mz.Add(cs_visitor.util.bending_Y.fac_Mz);
                        }
                        else
                        {
                            model_util.util_N.Add(cs_visitor.util.bending_Z.fac_N);
                            model_util.util_My.Add(cs_visitor.util.bending_Z.fac_My);
                            model_util.util_Mz.Add(cs_visitor.util.bending_Z.fac_Mz);
                        }

                        // Shear and torsion shares always come from the shear check, independent
                        // of which bending branch was taken.
                        model_util.util_Vz.Add(cs_visitor.util.shear.fac_Vz);
                        model_util.util_Vy.Add(cs_visitor.util.shear.fac_Vy);
                        model_util.util_Mt.Add(cs_visitor.util.shear.fac_Mt);

                        // Class 4 counting only covers beams, since other elements never reach the
                        // visitor.
                        if (cs_visitor.calc.crosec_class == 4)
                        {
                            nclass4_counter++;
                            if (nclass4_counter <= nclass_4_max)
                                msg += "Cross section class 4 detected at element #" + elem_ind.ToString() + ". May lead to local buckling.\n";
                        }
                        
                        // The converters are fetched for every beam but are used only when
                        // with_details builds the detail string.
                        UnitsConversionFactory uf = UnitsConversionFactory.Conv();
                        UnitConversion uf_moment = uf.PointMoment();
                        UnitConversion uf_force = uf.PointLoad();

                        if (with_details)
                        {
                            // Resistances and critical values are converted to display units,
                            // shown with up to two decimals and followed by the unit label; the
                            // dimensionless factors keep up to four decimals.
                            var data = new List<string>()
                            {
                                "EN 1993-1-1",
                                "elem:" + elem_ind.ToString(),
                                "crosec-class:" + cs_visitor.calc.crosec_class.ToString(),
                                "N_Rd:" + string.Format("{0:0.##}", uf_force.toUnit(cs_visitor.calc.N_Rd)) + uf_force.unitB,
                                "Vy_Rd:" + string.Format("{0:0.##}", uf_force.toUnit(cs_visitor.calc.Vy_Rd)) + uf_force.unitB,
                                "Vz_Rd:" + string.Format("{0:0.##}", uf_force.toUnit(cs_visitor.calc.Vz_Rd)) + uf_force.unitB,
                                "Mt_Rd:" + string.Format("{0:0.##}", uf_moment.toUnit(cs_visitor.calc.Mt_Rd)) + uf_moment.unitB,
                                "My_Rd:" + string.Format("{0:0.##}", uf_moment.toUnit(cs_visitor.calc.My_Rd)) + uf_moment.unitB,
                                "Mz_Rd:" + string.Format("{0:0.##}", uf_moment.toUnit(cs_visitor.calc.Mz_Rd)) + uf_moment.unitB,
                                "Mcr:" + string.Format("{0:0.##}", uf_moment.toUnit(cs_visitor.calc.Mcr)) + uf_moment.unitB,
                                "Ncr_y:" + string.Format("{0:0.##}", uf_force.toUnit(cs_visitor.calc.Ncr_y)) + uf_force.unitB,
                                "Ncr_z:" + string.Format("{0:0.##}", uf_force.toUnit(cs_visitor.calc.Ncr_z)) + uf_force.unitB,
                                "psi_y:" + string.Format("{0:0.####}", cs_visitor.calc.psi_y),
                                "Cmy:" + string.Format("{0:0.####}", cs_visitor.calc.Cmy),
                                "Cmz:" + string.Format("{0:0.####}", cs_visitor.calc.Cmz),
                                "CmLT:" + string.Format("{0:0.####}", cs_visitor.calc.CmLT),
                                "chi_y:" + string.Format("{0:0.####}", cs_visitor.calc.chi_y),
                                "chi_z:" + string.Format("{0:0.####}", cs_visitor.calc.chi_z),
                                "chi_LT_mod:" + string.Format("{0:0.####}", cs_visitor.calc.chi_LT_mod),
                                "kyy:" + string.Format("{0:0.####}", cs_visitor.calc.kyy),
                                "kzz:" + string.Format("{0:0.####}", cs_visitor.calc.kzz),
                                "kyz:" + string.Format("{0:0.####}", cs_visitor.calc.kyz),
                                "kzy:" + string.Format("{0:0.####}", cs_visitor.calc.kzy)
                            };

                            // Fields are joined with semicolons into one string per beam, for
                            // example "EN 1993-1-1;elem:7;crosec-class:2;...".
                            string datastring = string.Join(";", data);
                            model_util.details.Add(datastring);
                        }

                    }

                    // Keeps the per-element objects reachable until here, so the garbage collector
                    // cannot reclaim or finalize them while calls that use them are still running.
                    GC.KeepAlive(e);
                    GC.KeepAlive(eVec);
                    GC.KeepAlive(cs_visitor);
                    GC.KeepAlive(cs_state);
                }     
            }

            // The summary line is added only when the cap was exceeded.
            if (nclass4_counter > nclass_4_max)
                msg += "In total there were " + nclass4_counter.ToString() + " cross sections of class 4.\n";

            // Does the same for the objects shared by all elements, which must stay reachable
            // through the whole loop.
            GC.KeepAlive(lb);
            GC.KeepAlive(act);
            GC.KeepAlive(rsp);
            GC.KeepAlive(def);
        }
    }



    /// <summary>
    /// Holds one element's utilization values, stress extremes and optional governing load case;
    /// its fields are set one by one by the code that uses it, and it can be written out as JSON.
    /// </summary>
    public class UtilizationResults_Item
    {
        public int ElemInd;
        public string details;
        public int crosec_class;
        public double util;
        public double util_N;
        public double util_My;
        public double util_Mz;
        public double util_Vy;
        public double util_Vz;
        public double util_Mt;
        public double SigMax;
        public double SigMin;
        public double TauMax;

        /// <summary>
        /// Utilization drops the sign of util, so -0.85 gives 0.85, while UtilizationSigned keeps
        /// -0.85.
        /// </summary>
        public double Utilization => Math.Abs(util);
        public double UtilizationSigned => util;

        public Loads.Combination.LoadCase loadCase { get; private set; }

        /// <summary>
        /// details stays null unless with_details is set, in which case it starts as "elem:" plus
        /// the index and a newline.
        /// </summary>
        public UtilizationResults_Item(int elem_ind_, bool with_details, Loads.Combination.LoadCase loadCase_ = null)
        {
            this.ElemInd = elem_ind_;
            this.loadCase = loadCase_;
            if (with_details)
                this.details = "elem:" + elem_ind_.ToString() + "\n";
        }

        /// <summary>
        /// Flat transfer shape that maps each field to a descriptive JSON property name.
        /// </summary>
        protected class JsonDto
        {
            public string LoadCaseName { get; set; }
            public int ElementIndex { get; set; }
            public int CrossSectionClassEc3 { get; set; }
            public double NormalStressMax { get; set; }
            public double NormalStressMin { get; set; }
            public double ShearStressMax { get; set; }
            public double UtilizationOverallSigned { get; set; }
            public double UtilizationOverallAbs { get; set; }
            public double UtilizationNormalForce { get; set; }
            public double UtilizationShearY { get; set; }
            public double UtilizationShearZ { get; set; }
            public double UtilizationBendingY { get; set; }
            public double UtilizationBendingZ { get; set; }
            public double UtilizationTorsion { get; set; }
            public string Details { get; set; }

        }

        protected JsonDto ToJsonDto()
        {
            return new JsonDto
            {
                LoadCaseName = this.loadCase?.ToString(),
                ElementIndex = this.ElemInd,
                CrossSectionClassEc3 = this.crosec_class,
                NormalStressMax = this.SigMax,
                NormalStressMin = this.SigMin,
                ShearStressMax = this.TauMax,
                UtilizationOverallSigned = this.util,
                UtilizationOverallAbs = this.Utilization,
                UtilizationNormalForce = this.util_N,
                UtilizationShearY = this.util_Vy,
                UtilizationShearZ = this.util_Vz,
                UtilizationBendingY = this.util_My,
                UtilizationBendingZ = this.util_Mz,
                UtilizationTorsion = this.util_Mt,
                Details = this.details
            };
        }


        /// <summary>
        /// Produces indented JSON with null values dropped, so LoadCaseName is omitted when no load
        /// case was given and Details is omitted when the item was made without details.
        /// </summary>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this.ToJsonDto(), Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings
            {
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
            });
        }

        /// <summary>
        /// Copies only the three stress extremes; the utilization fields are left untouched.
        /// </summary>
        public void SetStresses(CroSec_Beam.BeamStresses stresses)
        {
            this.SigMax = stresses.sigMax;
            this.SigMin = stresses.sigMin;
            this.TauMax = stresses.tauMax;
        }
    }
    /// <summary>
    /// Collects beam results as parallel lists, with one entry per item or default in call order,
    /// including the stress extremes.
    /// </summary>
    public class UtilizationResults_Beam
    {
        public List<string> details = new List<string>();

        public List<double> sig_max = new List<double>();

        public List<double> sig_min = new List<double>();

        public List<double> tau_max = new List<double>();

        public List<double> util = new List<double>();

        public List<double> util_Mt = new List<double>();

        public List<double> util_My = new List<double>();

        public List<double> util_Mz = new List<double>();

        public List<double> util_N = new List<double>();

        public List<double> util_Vy = new List<double>();

        public List<double> util_Vz = new List<double>();
        
        /// <summary>
        /// Adds a zero to every value list so that an element without results still takes its
        /// index; details grows only when with_details is set.
        /// </summary>
        public void addDefault(int elem_ind, bool with_details)
        {
            sig_max.Add(0.0);
            sig_min.Add(0.0);
            tau_max.Add(0.0);

            util.Add(0.0);

            util_N.Add(0.0);
            util_My.Add(0.0);
            util_Mz.Add(0.0);
            util_Vz.Add(0.0);
            util_Vy.Add(0.0);
            util_Mt.Add(0.0);

            if (with_details)
            {
                details.Add("elem:" + elem_ind.ToString() + "\n");
            }
        }
        /// <summary>
        /// Appends each item's values in order and counts class 4 items, with the count restarting
        /// at zero on every call. With a max of 20 and 23 class 4 items, msg gets 20 element lines
        /// and then the total of 23. Details are copied as stored in the item, which is null when
        /// the item was made without details.
        /// </summary>
        public void addItems(List<UtilizationResults_Item> items, bool with_details, int max_n_crosec_4, out int n_crosec_4, out string msg)
        {
            n_crosec_4 = 0;

            msg = string.Empty;

            foreach (UtilizationResults_Item i in items)
            {
                if(i.crosec_class == 4)
                {
                    n_crosec_4++;
                    if (n_crosec_4 <= max_n_crosec_4)
                        msg += "Cross section class 4 detected at element #" + i.ElemInd.ToString() + ". May lead to local buckling.\n";
                }

                sig_max.Add(i.SigMax);
                sig_min.Add(i.SigMin);
                tau_max.Add(i.TauMax);

                util.Add(i.util);

                util_N.Add(i.util_N);
                util_My.Add(i.util_My);
                util_Mz.Add(i.util_Mz);
                util_Vz.Add(i.util_Vz);
                util_Vy.Add(i.util_Vy);
                util_Mt.Add(i.util_Mt);

                if (with_details)
                {
                    details.Add(i.details);
                }
            }

            if (n_crosec_4 > max_n_crosec_4)
                msg += "In total there were " + n_crosec_4.ToString() + " cross sections of class 4.\n";
        }
    }
    /// <summary>
    /// Stores one list of values per shell, and addDefault appends a list holding a single zero.
    /// </summary>
    public class UtilizationResults_Shell
    {
        public List<List<double>> util = new List<List<double>>();

        public void addDefault()
        {
            List<double> l = new List<double>();
            l.Add(0.0);

            util.Add(l);
        }
    }
}
