/*
 * Registers a hidden Grasshopper component with a model input and two optional mode-range inputs,
 * whose solve step only posts an error and produces no model or eigenvalue output.
 */
using System;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Results;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_EigenModes_Depr0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Mode numbering for FromInd starts at one, according to the input description; these
        /// defaults are used only at registration.
        /// </summary>
        private static int default_from_ind = 1;
        private static int default_NShapes = 1;

        public Component_EigenModes_Depr0_OBSOLETE() : base(
            "Eigen Modes (Quadaria3D)", "EModes",
            "Calculates the eigen modes of the given model according to the special"
            + " eigenvalue problem.", CategoryName.name(), SubCategoryName.algorithms())
        {
            // Turns off the viewport preview; Exposure below separately hides the component from
            // the toolbar.
            Hidden = true;
        }

        public override Guid ComponentGuid => 
            new Guid("{43df4f89-0226-4470-9474-f78401c79642}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => 
            Properties.Resources.BuckledShapes;
        
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(), "Model", "Model",
                "Model for which to calculate eigen-modes", GH_ParamAccess.item);
            
            pManager.AddIntegerParameter(
                "From index", "FromInd",
                "Index of first eigen-mode to be calculated. Numbering starts from one",
                GH_ParamAccess.item, default_from_ind);
            // Index 1 is FromInd; both range inputs are optional and fall back to their defaults.
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter(
                "Number of modes", "NModes",
                "Number of modes to be calculated", GH_ParamAccess.item, default_NShapes);
            Params.Input[2].Optional = true;
        }
        
        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model(), "Model with eigen-modes as load-case results", "Model",
                "Model with eigen-modes stored as load-cases.");
            pManager.Register_DoubleParam(
                "Eigenvalues", "EValues", "Eigen-values of model");
        }
        
        /// <summary>
        /// No inputs are read and no outputs are set, so the error message is the only result of a
        /// run.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available. Please use that."
                + " Outdated Quadaria-components may show strange behavior.");
        }
    }
}
