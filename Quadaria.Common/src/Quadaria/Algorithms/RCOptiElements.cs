/*
 * Sets up reinforced-concrete cross-section optimisation for shell elements and writes the
 * optimised layer heights back into the model. RCOptiElements.build turns each set of membranes
 * into RCOptiShell objects: one per grouped set, or one per membrane for the rest. Each
 * RCOptiShell wraps one or more native RCOptiElementShell_Marti optimisers over the membranes'
 * triangular FE elements, and returns the number of faces whose initial cross-section was
 * rejected. update replaces the affected model elements with clones carrying new shell
 * cross-sections. Only after update may the crushed-concrete count and reinforcement mass be read.
 */
using feb;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Collections.Generic;
using System;

namespace Quadaria.Algorithms {
    /// <summary>
    /// Manages cross section optimization for reinforced concrete.
    /// </summary>
    public abstract class RCOptiElement {
        /// <summary>
        /// One entry per native optimiser, in build order; null marks an optimiser whose initial
        /// cross-section was rejected, which keeps later entries at the positions update expects.
        /// </summary>
        public List<feb.CSOptiElement> feb_rc_opti_elems = new List<feb.CSOptiElement>();
        public abstract int build(feb.Model febmodel, bool as_group,
                                  double util_target,
                                  double gamma_mc, double gamma_ms);
        public abstract int nConcreteCrushed();
        public abstract double reinfMass();
        public abstract void update(Quadaria.Models.Model model);
    }

    public class RCOptiElements {
        private readonly List<RCOptiElement> elems_ = new List<RCOptiElement>();
        private bool updated_ = false;
        public IReadOnlyList<RCOptiElement> elems { get { return elems_; } }
        /// <summary>
        /// Sets with an index below NumberOfElem2DGrps become one RCOptiShell optimised as a group,
        /// and in later sets each membrane gets its own RCOptiShell; the returned count sums their
        /// rejected faces, and updated_ is cleared so the totals wait for the next update.
        /// </summary>
        public int build(feb.Model febmodel, ElementsGroupedByClass elem_grps,
                         double util_target, double gamma_mc, double gamma_ms) {
            int retVal = 0;
            updated_ = false;
            for (int klass = 0; klass < elem_grps.Elem2DSets.Count; ++klass) {
                List<ModelMembrane> elem2d_set = elem_grps.Elem2DSets[klass];
                if (klass < elem_grps.NumberOfElem2DGrps) {
                    RCOptiShell opti_shell = new RCOptiShell(elem2d_set);
                    retVal += opti_shell.build(febmodel, true, util_target, gamma_mc, gamma_ms);
                    elems_.Add(opti_shell);
                } else {
                    foreach (ModelMembrane elem2d in elem2d_set) {
                        RCOptiShell opti_shell = new RCOptiShell(new List<ModelMembrane> { elem2d });
                        retVal += opti_shell.build(febmodel, false, util_target, gamma_mc, gamma_ms);
                        elems_.Add(opti_shell);
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Both totals throw until update has run after the last build.
        /// </summary>
        public int nCrushedConcrete() {
            if (!updated_)
                throw new Exception("RCOptiElements needs to be updated before the number of faces with crushed concrete can be calculated.");
            int retVal=0;
            foreach (var opti_elem in elems)
                retVal += opti_elem.nConcreteCrushed();
            return retVal;
        }
        public double reinfMass() {
            if (!updated_)
                throw new Exception("RCOptiElements needs to be updated before the mass of reinforcement can be calculated.");
            double retVal = 0.0;
            foreach (var opti_elem in elems)
                retVal += opti_elem.reinfMass();
            return retVal;
        }
        public void update(Quadaria.Models.Model model) {
            // The element and cross-section lists are copied before any element is replaced, so
            // the replacements land in lists held by this model object alone.
            model.elems = new List<ModelElement>(model.elems);
            model.crosecs = new List<CroSec>(model.crosecs);
            foreach (var opti_elem in elems)
                opti_elem.update(model);
            updated_ = true;
        }
    }

    /// <summary>
    /// Optimizable shell element made reinforced concrete.
    /// </summary>
    public class RCOptiShell : RCOptiElement {
        protected List<ModelMembrane> opti_shells;
        //members set by build()
        private int n_concrete_crushed_;
        private double reinf_mass_;
        public RCOptiShell(List<ModelMembrane> shells) {opti_shells = shells;}
        /// <summary>
        /// With as_group, every TriMembrane3D in the membranes' FE index ranges [fe_ind_begin,
        /// fe_ind_end) goes into a single optimiser, and a rejected start counts all mesh faces of
        /// the set; otherwise each FE element gets its own one-element optimiser and each rejection
        /// counts one. FE elements that are not TriMembrane3D are skipped.
        /// </summary>
        public override int build(feb.Model febmodel, bool as_group, double util_target, double gamma_mc, double gamma_ms) {
            int retVal = 0;
            if (as_group) {
                VectTriMembrane3D vect_trimembr3d = new VectTriMembrane3D();
                foreach (ModelMembrane elem2d in opti_shells) {
                    for (int i = elem2d.fe_ind_begin; i < elem2d.fe_ind_end; ++i) {
                        TriMembrane3D trimembr3d = febmodel.element(i).asTriMembrane3D();
                        if (trimembr3d != null) {
                            trimembr3d.swigCMemOwn = false; //because the one created by asTriMembrane3D is owned by febmodel
                            vect_trimembr3d.Add(trimembr3d);
                        }
                    }
                }
                RCOptiElementShell_Marti opti_shell = new RCOptiElementShell_Marti(vect_trimembr3d, util_target, gamma_mc, gamma_ms);
                if (opti_shell.initialCrossSectionIsValid()) {
                    // The wrapper gives up ownership of the native optimiser, so disposing or
                    // finalizing the wrapper does not delete the object kept in feb_rc_opti_elems.
                    opti_shell.swigCMemOwn = false;
                    feb_rc_opti_elems.Add(opti_shell);
                } else {
                    // A rejected optimiser is disposed at once and its place is held by null.
                    opti_shell.Dispose();
                    feb_rc_opti_elems.Add(null);
                    foreach (ModelMembrane elem2d in opti_shells)
                        retVal += elem2d.mesh.Faces.Count;
                }
            } else {
                foreach (ModelMembrane elem2d in opti_shells) {
                    for (int i = elem2d.fe_ind_begin; i < elem2d.fe_ind_end; ++i) {
                        VectTriMembrane3D vect_trimembr3d = new VectTriMembrane3D(1);
                        TriMembrane3D trimembr3d = febmodel.element(i).asTriMembrane3D();
                        if (trimembr3d != null) {
                            trimembr3d.swigCMemOwn = false; //because the one created by asTriMembrane3D is owned by febmodel
                            vect_trimembr3d.Add(trimembr3d);
                            RCOptiElementShell_Marti opti_shell = new RCOptiElementShell_Marti(vect_trimembr3d, util_target, gamma_mc, gamma_ms);
                            if (opti_shell.initialCrossSectionIsValid()) {
                                opti_shell.swigCMemOwn = false;
                                feb_rc_opti_elems.Add(opti_shell);
                            } else {
                                opti_shell.Dispose();
                                feb_rc_opti_elems.Add(null);
                                ++retVal;
                            }
                        }
                    }
                }
            }
            return retVal;
        }
        public override int nConcreteCrushed() {
            return n_concrete_crushed_;
        }
        public override double reinfMass() {
            return reinf_mass_;
        }
        /// <summary>
        /// A single entry means one optimiser covering all of opti_shells, whose result becomes one
        /// cross-section shared by every membrane; with more entries they are matched to FE
        /// elements in order, one face at a time.
        /// </summary>
        public override void update(Quadaria.Models.Model model) {
            reinf_mass_ = 0;
            if (feb_rc_opti_elems.Count == 1) {
                // A null entry from a rejected build leaves the elements unchanged and the mass at
                // 0, and the unit conversion at the end is skipped.
                if (!(feb_rc_opti_elems[0] is RCOptiElementShell opti_shell)) return;
                n_concrete_crushed_ = opti_shell.nConcreteCrushed();
                Surface3DCroSec optimized_shell_crosec = opti_shell.optiCrosec().asSurface3DCroSec();
                if (optimized_shell_crosec == null) return;
                optimized_shell_crosec.swigCMemOwn = false;
                CroSec_Shell new_shell_crosec = (CroSec_Shell)opti_shells[0].crosec.Clone();

                new_shell_crosec.clearElemIds();
                new_shell_crosec.clearAndSetDefault();
                List<double> heights = new List<double>(5);
                List<double> eccents = new List<double>(5);
                // gamma sums, over every layer but the first, the non-negative height times the
                // layer material's gamma, giving a weight per unit area; e.g. layers 1 and 2 of
                // height 0.01 and 0.02 with gamma 10 give 0.1 + 0.2 = 0.3.
                double gamma = 0;
                for (int i = 0; i < optimized_shell_crosec.numberOfLayers(); ++i) {
                    double h = optimized_shell_crosec.layer(i).height();
                    // Negative heights still go into the cross-section but add nothing to the
                    // mass.
                    double far_neg_to_zero = h > 0 ? h : 0;
                    if (i > 0) gamma += far_neg_to_zero * optimized_shell_crosec.layer(i).material().gamma();
                    heights.Add(h);
                    eccents.Add(optimized_shell_crosec.layer(i).eccent());
                }
                new_shell_crosec.setHeightsAndEccents(0, heights, eccents);
                foreach (ModelMembrane elem2d in opti_shells) {
                    reinf_mass_ += elem2d.area() * gamma;
                    // Each element is cloned before its cross-section is set, so the old element
                    // object is left as it was; all the clones share the one new cross-section.
                    model.elems[elem2d.ind] = model.elems[elem2d.ind].Clone();
                    model.elems[elem2d.ind].crosec = new_shell_crosec;
                }
            } else {
                // i walks feb_rc_opti_elems in the order build filled it, one entry per FE element
                // of each membrane in turn.
                int i = 0;
                foreach (ModelMembrane elem2d in opti_shells) {
                    CroSec_Shell new_shell_crosec = (CroSec_Shell)elem2d.crosec.Clone();

                    new_shell_crosec.clearElemIds();
                    new_shell_crosec.clearAndSetDefault();
                    for (int j = elem2d.fe_ind_begin; j < elem2d.fe_ind_end; ++j) {
                        if (feb_rc_opti_elems[i++] is RCOptiElementShell opti_shell) {
                            n_concrete_crushed_ += opti_shell.nConcreteCrushed();
                            Surface3DCroSec optimized_shell_crosec = opti_shell.optiCrosec().asSurface3DCroSec();
                            if (optimized_shell_crosec == null) continue;
                            optimized_shell_crosec.swigCMemOwn = false;
                            List<double> heights = new List<double>(5);
                            List<double> eccents = new List<double>(5);
                            double gamma = 0;
                            // The layer count is taken from the cloned cross-section, not from the
                            // optimiser's result.
                            for (int k = 0; k < new_shell_crosec.elem_crosecs[0].Layers.Count; ++k) {
                                double h = optimized_shell_crosec.layer(k).height();
                                double far_neg_to_zero = h > 0 ? h : 0;
                                heights.Add(h);
                                if (k > 0) gamma += far_neg_to_zero * optimized_shell_crosec.layer(k).material().gamma();
                                eccents.Add(optimized_shell_crosec.layer(k).eccent());
                            }
                            // ifac is the face index within the membrane, used both to set that
                            // face's heights and to take its area.
                            int ifac = j-elem2d.fe_ind_begin;
                            new_shell_crosec.setHeightsAndEccents(ifac, heights, eccents);
                            reinf_mass_ += elem2d.area(ifac) * gamma;
                        }
                    }
                    model.elems[elem2d.ind] = model.elems[elem2d.ind].Clone();
                    model.elems[elem2d.ind].crosec = new_shell_crosec;
                }
            }
            // The summed weight is converted to a mass in base units only at the end.
            UnitConversion uc = UnitsConversionFactory.Conv().force2mass();
            reinf_mass_ = uc.toBase(reinf_mass_);
        }
    }
}
