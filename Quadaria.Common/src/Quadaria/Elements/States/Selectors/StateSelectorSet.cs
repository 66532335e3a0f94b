/*
 * Holds one result-state selector for each kind of result: 1D elements, 2D elements, load cases,
 * 0D supports, nodes and 2D sections. Every slot starts with its matching None selector, and
 * NumberOfSelectors counts only the slots that hold something else. The model-based constructor
 * stores the combination name and the min/max flags. If the model knows that combination, it fills
 * every slot: a min/max/all selector without a leading result type for each result kind, and a
 * load case selector for the combination. Otherwise all slots stay None. Selectors such as the
 * support min/max selector later replace single slots through the setters when they add themselves
 * to a set.
 */
using System.Collections.Generic;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
    /// <summary>
    /// Holds state selectors; one for each possible type of structural element.
    /// </summary>
    public class StateSelectorSet
    {
        // members
        #region ** fields **
        protected IStateElement1DSelector stateElement1DSelector_ =
                                                new StateElement1DSelectorNone();
        protected IStateElement2DSelector stateElement2DSelector_ =
                                            new StateElement2DSelectorNone();
        protected IStateLoadCaseSelector stateLoadCaseSelector_ = 
                                            new StateLoadCaseSelectorNone();
        protected IStateSupport0DSelector stateSupport0DSelector_ =
                                            new StateSupport0DSelectorNone();
        protected IStateNodeSelector stateNodeSelector_ =
                                            new StateNodeSelectorNone();
        protected IStateSection2DSelector stateSection2DSelector_ =
                                            new StateSection2DSelectorNone();
        #endregion
        #region ** construction **

        #region ** DEPRICATED (only for ReverseCompatibility) **
        /// <summary>
        /// Stores the six arguments as given; a null argument replaces the None default, and
        /// NumberOfSelectors then counts that slot because null is not a None instance.
        /// </summary>
        public StateSelectorSet
            ( IStateElement1DSelector stateElement1DSelector
            , IStateElement2DSelector stateElement2DSelector
            , IStateLoadCaseSelector stateLoadCaseSelector
            , IStateSupport0DSelector stateSupport0DSelector
            , IStateNodeSelector stateNodeSelector
            , IStateSection2DSelector stateSection2DSelector )
        {
            this.stateElement1DSelector_ = stateElement1DSelector;
            this.stateElement2DSelector_ = stateElement2DSelector;
            this.stateLoadCaseSelector_ = stateLoadCaseSelector;
            this.stateSupport0DSelector_ = stateSupport0DSelector;
            this.stateNodeSelector_ = stateNodeSelector;
            this.stateSection2DSelector_ = stateSection2DSelector;
        }
        #endregion

        /// <summary>
        /// Leaves every slot None and the name empty, so NumberOfSelectors is 0; the factory
        /// returns this when the selection string gives no tokens.
        /// </summary>
        public StateSelectorSet()
        { }

        public StateSelectorSet(Model model, string loadCaseCombiNameOrIndex,
                                    bool minimize, bool maximize)
        {
            LoadCaseCombiNameOrIndex = loadCaseCombiNameOrIndex;
            Minimize = minimize;
            Maximize = maximize;
            // For an unknown combination name the constructor returns early, with the name and
            // flags stored but every slot still None.
            if (!model.lcActivation.TryGetLoadCaseCombination
                                        (loadCaseCombiNameOrIndex, out var lcc))
                return;

            // Option None means no leading result type; for supports this makes GetStates build a
            // single state over all load cases together.
            StateElement1DSelector = new StateElement1DSelectorMinMaxAll(model,
                                                            Element1DOption.None, 
                                                            loadCaseCombiNameOrIndex, minimize, maximize);
            StateElement2DSelector = new StateElement2DSelectorMinMaxAll(model,
                                                            Element2DResultOption.None,
                                                            loadCaseCombiNameOrIndex, minimize, maximize);
            StateSupport0DSelector = new StateSupport0DSelectorMinMaxAll(model,
                                                            StateSupportOption.None,
                                                            loadCaseCombiNameOrIndex, minimize, maximize);
            StateNodeSelector = new StateNodeSelectorMinMaxAll(model,
                                                            StateNodeOption.None,
                                                            loadCaseCombiNameOrIndex, minimize, maximize);
            StateSection2DSelector = new StateSection2DSelectorMinMaxAll(model,
                                                            loadCaseCombiNameOrIndex,
                                                            minimize, maximize);

            // Only this slot receives the resolved combination object; the other selectors are
            // given the combination name.
            StateLoadCaseSelector = new StateLoadCaseSelector(model, lcc);
        }
        #endregion

        #region ** properties **
        /// <summary>
        /// Set only by the model-based constructor; the other two constructors leave it empty.
        /// </summary>
        public string LoadCaseCombiNameOrIndex { get; } = string.Empty;
        public bool Minimize { get; }
        public bool Maximize { get; }

        /// <summary>
        /// Number of selectors that actually specify something.
        /// </summary>
        public int NumberOfSelectors
        {
            get
            {
                // Each slot adds 1 unless it holds its own None type, so the count ranges from 0
                // to 6.
                return
                    (stateElement1DSelector_ is StateElement1DSelectorNone ? 0 : 1) +
                    (stateElement2DSelector_ is StateElement2DSelectorNone ? 0 : 1) +
                    (stateLoadCaseSelector_ is StateLoadCaseSelectorNone ? 0 : 1) +
                    (stateSupport0DSelector_ is StateSupport0DSelectorNone ? 0 : 1) +
                    (stateNodeSelector_ is StateNodeSelectorNone ? 0 : 1) +
                    (stateSection2DSelector_ is StateSection2DSelectorNone ? 0 : 1);
            }
        }

        public IStateElement1DSelector StateElement1DSelector
        {
            get { return stateElement1DSelector_; }
            set { stateElement1DSelector_ = value; }
        }

        public IStateElement2DSelector StateElement2DSelector
        {
            get { return stateElement2DSelector_; }
            set { stateElement2DSelector_ = value; }
        }

        public IStateLoadCaseSelector StateLoadCaseSelector
        {
            get { return stateLoadCaseSelector_; }
            set { stateLoadCaseSelector_ = value; }
        }

        public IStateSupport0DSelector StateSupport0DSelector
        {
            get { return stateSupport0DSelector_; }
            set { stateSupport0DSelector_ = value; }
        }

        public IStateNodeSelector StateNodeSelector
        {
            get { return stateNodeSelector_; }
            set { stateNodeSelector_ = value; }
        }

        public IStateSection2DSelector StateSection2DSelector
        {
            get { return stateSection2DSelector_; }
            set { stateSection2DSelector_ = value; }
        }
        #endregion

        #region ** API **
        /// <summary>
        /// Answers only from the 1D element slot, whatever the other five slots hold.
        /// </summary>
        public IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation)
        {
            return stateElement1DSelector_.GetFebLoadCaseIndices(loadCaseActivation);
        }
        #endregion
    }
}
