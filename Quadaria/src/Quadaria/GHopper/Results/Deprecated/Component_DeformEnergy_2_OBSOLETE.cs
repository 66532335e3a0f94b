/*
 * Registers a hidden Grasshopper component that keeps the four inputs and three outputs of a
 * deformation-energy component but computes no results. Grasshopper calls RegisterInputParams and
 * then RegisterOutputParams, and that registration order fixes the indices used by Params.Input.
 * The energy output labels take their unit from the unit conversion setting in force at
 * registration. SolveInstance only adds a warning, so every output stays empty.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using System;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// Placeholder for the version with nIntervals and /min and /max load-case options. Only its
    /// parameter layout is kept.
    /// </summary>
    public class Component_DeformEnergy_2_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Display name and nickname match Component_DeformEnergy_1_OBSOLETE, so ComponentGuid is
        /// the only thing that tells the two apart.
        /// </summary>
        public Component_DeformEnergy_2_OBSOLETE() :
            base("Deformation-Energy (Quadaria3D)",
            "D-Energy",
            "Retrieves deformation energies of the elements of the model.",
            CategoryName.name(),
            SubCategoryName.results())
        {
            // Hidden switches off this component's viewport preview. Keeping it out of the toolbar
            // is the job of Exposure.
            Hidden = true;
        }

        #region Properties
        /// <summary>
        /// Unlike the other components, this GUID string has no braces. The Guid constructor
        /// accepts both forms.
        /// </summary>
        public override Guid ComponentGuid => new Guid("34D821AA-D003-46C6-B12D-188CFA5F2898");
        /// <summary>
        /// With hidden exposure the component is left off the toolbar, while files that reference
        /// its GUID can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.BendingEnergy;
        #endregion

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements",
                GH_ParamAccess.item);
            pManager.AddGenericParameter
                ("Elements|Identifiers",
                "Elems|Ids",
                "Elements or identifiers of elements for which to retrieve results. " +
                "By default all elements are included.",
                GH_ParamAccess.list);
            // If a required input were empty, Grasshopper would skip SolveInstance and the upgrade
            // warning would never show. Inputs 1 to 3 are optional so that a wired model is
            // enough.
            Params.Input[1].Optional = true;

            // A text parameter with no default value, unlike the generic load-case input of
            // version 1. The fallback to maximum values exists only in the description.
            pManager.AddTextParameter
                ("Load Case",
                "LCase",
                "Name of load case combination for which to retrieve results. " +
                "'/min'- and '/max'-options can be added. By default the maximum values " +
                "are retrieved.",
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;

            // A default of 2 intervals. The description says odd counts are rounded up to the next
            // even number.
            pManager.AddIntegerParameter(
                "nIntervals",
                "nInt",
                "Number of intervals for the numeric integration of the deformation energy " +
                "in case of beam- and truss elements. Will be rounded up to an even number.",
                GH_ParamAccess.item,
                2);
            // Input indices 1 to 3 must match the order of registration above.
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The unit label is read once, when the outputs are registered, and is built into
            // their names and descriptions.
            var U = UnitsConversionFactory.Conv().kNm();

            pManager.RegisterParam(new Param_Model(), 
                "Analyzed model", 
                "Model", 
                "Model with calculated displacements");
            // This path structure has no load-case level, because only one combination is selected
            // at a time.
            pManager.Register_DoubleParam(
                "Axial deformation Energies " + U.unitB,
                "Ax-Energy",
                "Internal axial deformation energy (ADE) " +
                    U.unitB + " of the selected elements of the selected load-cases. Path-structure" +
                    ": Element/{ADE}. For shells the energy of each mesh face is returned.");
            pManager.Register_DoubleParam(
                "Bending Energies " + U.unitB, 
                "Be-Energy",
                "Internal bending energy (BE) " + 
                    U.unitB + " of the selected elements of the selected load-cases. Path-structure: " +
                    "Element/{BE}. For shells the energy of each mesh face is returned.");
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Nothing is read or set. Only the upgrade warning shows.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, 
                "For this component a newer version is available. Please use that. " +
                "Outdated Quadaria3D-components may show strange behavior.");
        }
    }
}
