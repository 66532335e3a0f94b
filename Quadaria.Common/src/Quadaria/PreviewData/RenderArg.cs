using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using System.Collections.Generic;

namespace Quadaria.PreviewData
{
    /// <summary>
    /// Contains and iterface for the generation displayable geometry of an FEM model.

    /// Contains the data of an FEM model, the renderer of its geometry-popertyData,
    /// display settings, and selectors of its elements for display.
    /// </summary>
    public sealed class RenderArg
    {
        /// <summary>
        /// Takes the display settings from the model's own dp.
        /// </summary>
        public RenderArg(Model model, RenderSettings settings,
                      StateSelectorSet selectors)
            : this(model, model.dp, settings, selectors)
        {

        }

        public RenderArg(Model model, ModelDisplay display, RenderSettings settings,
                      StateSelectorSet selectors)
        {
            Model = model;
            Display = display;
            Props = settings;
            Selectors = selectors;

            // Load case selectors are read here, so Selectors must not be null for this
            // constructor.
            IEnumerable<Quadaria.Loads.Combination.LoadCase> loadCases = Selectors.StateLoadCaseSelector.LoadCases;
            FebLoadCaseInds = new List<int>();
            foreach (Quadaria.Loads.Combination.LoadCase loadCase in loadCases)
            {
                // Load cases without a solver index are left out, so FebLoadCaseInds can be
                // shorter than the selected list.
                if (Model.lcActivation.TryFebLoadCaseInd(loadCase, out int ind))
                    FebLoadCaseInds.Add(ind);
            }
        }

        public Quadaria.Models.Model Model { get; }

        public Quadaria.Models.ModelDisplay Display { get; }

        public RenderSettings Props { get; }

        /// <summary>
        /// Gets the Interface set of display state selectors 
        /// </summary>
        public StateSelectorSet Selectors { get; }

        /// <summary>
        /// Indices are stored in the order of the selected load cases.
        /// </summary>
        public List<int> FebLoadCaseInds { get; }
    }
}
