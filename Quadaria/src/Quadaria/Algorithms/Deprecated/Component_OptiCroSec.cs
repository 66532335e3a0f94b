/*
 * Groups a list of cross sections into per-family design spaces and registers model elements with
 * a finite-element model designer for cross-section optimization. DesignSpaceBuilder visits the
 * cross sections and gives each beam or shell cross section a running uid. It files each one into
 * a space keyed by family name, keeping beams and shells in separate dictionaries. DesignerBuilder
 * selects elements by identifier, finds the space of each element's family in those dictionaries,
 * and hands the designer one cross-section state per group or per finite element. build must
 * therefore run before any DesignerBuilder.addElements call.
 */
using System;
using System.Collections.Generic;

using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms.Deprecated
{
    /// <summary>
    /// Collects cross sections into design spaces, where cross sections with the same family name
    /// become members of one space. Joint and spring cross sections reach the empty visit methods
    /// of CroSecVisitor, so they get neither a uid nor a space.
    /// </summary>
    class DesignSpaceBuilder : CroSecVisitor
    {
        /// <summary>
        /// Maps a family name to the space holding all beam cross sections of that family. Shells
        /// are kept apart, so one family name can have an entry in both dictionaries.
        /// </summary>
        public Dictionary<string, feb.CroSecSpace> beam_design_space =
            new Dictionary<string, feb.CroSecSpace>();
        public Dictionary<string, feb.CroSecSpace> shell_design_space =
            new Dictionary<string, feb.CroSecSpace>();

        /// <summary>
        /// Running uid for each beam or shell cross section in visit order, with one counter for
        /// both kinds: beam, shell, beam get 0, 1 and 2. build does not reset it.
        /// </summary>
        int _crosec_uid_num = 0;
        /// <summary>
        /// Holds a reference to every finite-element cross section created, in uid order. Each
        /// build call starts a new list.
        /// </summary>
        List<feb.ElementCroSec> _crosecs;
        bool _bisection_search;

        public DesignSpaceBuilder() {
        }
        

        /// <summary>
        /// Visits the input cross sections in list order. If one reports no resistance, the
        /// exception carries its message and stops the loop, and the cross sections before it stay
        /// in the spaces.
        /// </summary>
        public void build(List<CroSec> in_crosecs, bool bisection_search) {
            _crosecs = new List<feb.ElementCroSec>(in_crosecs.Count);
            _bisection_search = bisection_search;

            string message;
            foreach (CroSec crosec in in_crosecs) {
                if (crosec.crossSectionHasNoResistance(out message)) {
                    throw new Exception(message);
                }
                crosec.accept(this);
            }
        }


        public override void VisitCroSecBeam(CroSec_Beam crosec_beam) {
            // Uses the first finite-element cross section that FECroSecs returns for the current
            // uid.
            feb.ElementCroSec fe_crosec = crosec_beam.FECroSecs(_crosec_uid_num)[0];
            string familyID = crosec_beam.familyID;

            // The first cross section of a family creates its space, and the search iterator is
            // set only at that point, so the bisection flag in force when a space was created
            // stays with it.
            if (!this.beam_design_space.ContainsKey(familyID)) {
                feb.CroSecSpace space = new feb.CroSecSpace();

                if (_bisection_search) {
                    space.setBisectionSearchIterator();
                }

                this.beam_design_space[familyID] = space;
            }

            // Adds the cross section under the same uid that FECroSecs received, then advances the
            // counter so the next cross section gets a new number.
            this.beam_design_space[familyID].add(fe_crosec, _crosec_uid_num);

            ++_crosec_uid_num;
            _crosecs.Add(fe_crosec);
            // release ownership to .NET 
            fe_crosec.swigCMemOwn = true;
        }

        /// <summary>
        /// Same steps as VisitCroSecBeam but filed into shell_design_space, and it draws on the
        /// same uid counter that beams use.
        /// </summary>
        public override void VisitCroSecShell(CroSec_Shell crosec_shell) {
            feb.ElementCroSec fe_crosec = crosec_shell.FECroSecs(_crosec_uid_num)[0];
            string familyID = crosec_shell.familyID;

            if (!this.shell_design_space.ContainsKey(familyID)) {
                feb.CroSecSpace space = new feb.CroSecSpace();

                if (_bisection_search) {
                    space.setBisectionSearchIterator();
                }

                this.shell_design_space[familyID] = space;
            }

            this.shell_design_space[familyID].add(fe_crosec, _crosec_uid_num);

            ++_crosec_uid_num;
            _crosecs.Add(fe_crosec);
            // release ownership to .NET 
            fe_crosec.swigCMemOwn = true;
        }
    }

    /// <summary>
    /// Selects model elements by identifier and registers them with the model designer, each paired
    /// with the design space of its cross-section family.
    /// </summary>
    class DesignerBuilder
    {
        /// <summary>
        /// Model elements registered so far, in registration order, which the caller passes on
        /// after optimization.
        /// </summary>
        public List<ModelElement> opti_elements {
            get { return _opti_elements; }
        }

        bool _elastic = true;

        DesignSpaceBuilder _design_spaces;
        List<ModelElement> _opti_elements =
            new List<ModelElement>();
        /// <summary>
        /// Indices of model elements already registered, so an element matched by several
        /// identifiers is registered only by the first call that selects it.
        /// </summary>
        Dictionary<int, bool> _added_element_ind =
            new Dictionary<int, bool>();
        feb.ModelDesigner _designer;
        Model _model;

        /// <summary>
        /// Keeps a reference to each cross-section state passed to the designer.
        /// </summary>
        List<feb.CroSecState> crosec_states = new List<feb.CroSecState>();

        public DesignerBuilder(Model model,
            feb.ModelDesigner designer,
            bool elastic,
            DesignSpaceBuilder design_spaces) {

            _elastic = elastic;
            _design_spaces = design_spaces;
            _designer = designer;
            _model = model;
        }


        /// <summary>
        /// Returns the number of finite elements registered. Inactive and already registered
        /// elements are skipped, and elements that are neither beams nor shells are ignored.
        /// can_buckle becomes true if any selected beam can buckle, and that one flag is passed for
        /// both the shells and the beams of this call.
        /// </summary>
        public int addElements(bool as_group, string elem_id, double target_util) {
            var beams = new List<ModelElement>();
            var shells = new List<ModelElement>();
            var selection = _model.element_selector.select(elem_id);
            bool can_buckle = false;
            foreach (int ind in selection) {
                if (!_model.elems[ind].is_active) {
                    continue;
                }
                if (_added_element_ind.ContainsKey(ind)) {
                    continue;
                }
                _added_element_ind[ind] = true;

                ModelBeam b = _model.elems[ind] as ModelBeam;
                if (b != null) {
                    beams.Add(b);

                    if (b.canBuckle) {
                        can_buckle = true;
                    }
                } else {
                    ModelShell s = _model.elems[ind] as ModelShell;
                    if (s != null) {
                        shells.Add(s);
                        continue;
                    }
                }
            }

            feb.CroSecSpace space;
            int n_elements_sized = 0;
            // As a group, all shells use the space of the first shell's family and share one
            // state; otherwise each shell looks up its own family. A family missing from the
            // dictionary adds nothing to the count.
            if (shells.Count > 0) {
                if (as_group) {
                    if (_design_spaces.shell_design_space.TryGetValue(shells[0].crossection.familyID, out space)) {
                        n_elements_sized += this.addElements(shells, space, can_buckle, target_util);
                    }
                } else {
                    foreach (ModelElement e in shells) {
                        if (_design_spaces.shell_design_space.TryGetValue(e.crossection.familyID, out space)) {
                            n_elements_sized += this.addElements(e, space, can_buckle, target_util);
                        }
                    }
                }
            }
            if (beams.Count > 0) {
                if (as_group) {
                    if (_design_spaces.beam_design_space.TryGetValue(beams[0].crossection.familyID, out space)) {
                        n_elements_sized += this.addElements(beams, space, can_buckle, target_util);
                    }
                } else {
                    foreach (ModelElement e in beams) {
                        if (_design_spaces.beam_design_space.TryGetValue(e.crossection.familyID, out space)) {
                            n_elements_sized += this.addElements(e, space, can_buckle, target_util);
                        }
                    }
                }
            }
            return n_elements_sized;
        }


        /// <summary>
        /// Registers all finite elements of all given model elements under a single cross-section
        /// state, so the designer chooses one cross section for the whole group.
        /// </summary>
        public int addElements(List<ModelElement> elems, feb.CroSecSpace crosec_space, bool can_buckle,
            double target_util) {

            _opti_elements.AddRange(elems);

            feb.VectElem fe_elements = new feb.VectElem();
            foreach (ModelElement elem in elems) {
                // Finite-element indices run over the half-open range from fe_ind_begin to
                // fe_ind_end, so begin 4 and end 7 give elements 4, 5 and 6.
                for(uint i = elem.fe_ind_begin; i < elem.fe_ind_end; ++i) {
                    fe_elements.Add(_model.febmodel.element(i));
                }
            }

            feb.CroSecState crosec_state;
            // _elastic selects the elastic or the plastic state class, and both receive the same
            // element vector, buckling flag and target utilization.
            if (_elastic) {
                crosec_state = new feb.ElasticCroSecState_EC3_Simplified(
                    fe_elements, can_buckle, target_util);
            } else {
                crosec_state = new feb.PlasticCroSecState_EC3_Simplified(
                    fe_elements, can_buckle, target_util);
            }

            crosec_states.Add(crosec_state);
            _designer.add(crosec_state, crosec_space);
            return fe_elements.Count;
        }


        /// <summary>
        /// Registers one model element but builds a separate state for each of its finite elements,
        /// so each is sized on its own within the same space. An element with three finite elements
        /// gives three states and returns 3.
        /// </summary>
        public int addElements(ModelElement elem, feb.CroSecSpace crosec_space, bool can_buckle, 
            double target_util)
        {

            _opti_elements.Add(elem);

            feb.VectElem fe_elements = new feb.VectElem();
            for (uint i = elem.fe_ind_begin; i < elem.fe_ind_end; ++i) {
                fe_elements.Add(_model.febmodel.element(i));
            }

            feb.VectElem fe_element_buffer;
            feb.CroSecState crosec_state;
            foreach (feb.Element element in fe_elements) {
                // A new vector for each finite element, so each state receives a list with exactly
                // one element.
                fe_element_buffer = new feb.VectElem();
                fe_element_buffer.Add(element);

                if (_elastic) {
                    crosec_state = new feb.ElasticCroSecState_EC3_Simplified(
                        fe_element_buffer, can_buckle, target_util);
                } else {
                    crosec_state = new feb.PlasticCroSecState_EC3_Simplified(
                        fe_element_buffer, can_buckle, target_util);
                }

                crosec_states.Add(crosec_state);
                _designer.add(crosec_state, crosec_space);
            }
            return fe_elements.Count;
        }
    }
}
