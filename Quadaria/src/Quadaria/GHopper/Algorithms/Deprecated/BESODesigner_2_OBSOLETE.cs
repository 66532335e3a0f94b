/*
 * Registers a hidden Grasshopper component whose inputs describe an evolutionary optimization of
 * selected beams, chosen by index or by identifier, while its solve step only reports an error and
 * produces no output. It registers thirteen inputs and four outputs. Compared with the layout in
 * BESODesigner_0_OBSOLETE, a text input for beam identifiers is inserted at position 4, so the
 * load-case and links inputs move to positions 5 and 6. The static default fields are used only
 * when the parameters are registered.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Algorithms;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Rhino.Geometry;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class BESODesigner_2_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Registered default for the Beam Id input. Like the fields below, it is static but not
        /// readonly, so any assignment would change the default for every instance created
        /// afterwards.
        /// </summary>
        private static string default_beamId = string.Empty;
        private static int default_max_iter = 5;
        private static double default_add_ratio = 0.5;

        /// <summary>
        /// The subcategory comes from SubCategoryName.algorithms(), so this component is grouped
        /// with the active algorithm components rather than in a separate subcategory.
        /// </summary>
        public BESODesigner_2_OBSOLETE() : base(
            "BESO Designer", "BESO Designer",
            "Does evolutionary structural optimization on designated parts of the struture",
            CategoryName.name(),
            SubCategoryName.algorithms()) { }

        /// <summary>
        /// The GUID lets Grasshopper resolve saved instances of this component; it must not be
        /// changed.
        /// </summary>
        public override Guid ComponentGuid => 
            new Guid("{68BB8024-EADF-4DB2-B444-41E60F8AB285}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24 =>
            Properties.Resources.BESODesigner;
        
        /// <summary>
        /// The Optional flags below refer to inputs by position, so they must stay directly after
        /// the Add call that creates that position.
        /// </summary>
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(), "Model", "Model", "Input model to be optimized",
                GH_ParamAccess.list);

            pManager.AddIntegerParameter(
                "Iterations", "Iter", "number of iterations to be used for BESO.", 
                GH_ParamAccess.list, default_max_iter);
            pManager.AddNumberParameter(
                "Adding Ratio", "AddRatio",
                "target ratio of active elements to inactive elements."
                + " Should be >0 and <1.",
                GH_ParamAccess.list, default_add_ratio);
            pManager.AddIntegerParameter(
                "Indexes of active Beams", "Ind",
                "indexes of beams that take part in the BESO."
                + " By default the whole structure is included.",
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            // Inserting this text input at position 4 is why the load-case and links optional
            // flags below use indexes 5 and 6.
            pManager.AddTextParameter(
                "Beam Id", "Beam Id",
                "identifier of beams that take part in the BESO."
                + " By default the whole structure is included.",
                GH_ParamAccess.list, default_beamId);
            Params.Input[4].Optional = true;

            pManager.AddIntegerParameter(
                "Load case to consider", "LC", "number of load case",
                GH_ParamAccess.list, 0);
            Params.Input[5].Optional = true;

            pManager.AddIntegerParameter(
                "Links", "Links",
                "indexes of beams that are linked, so that they can only be added"
                + " and removed together."
                + " Tree required: One branch for a linked-group, its leaves=element indexes",
                GH_ParamAccess.tree);
            // Index 6 is the links tree, which has no default and so needs the optional flag so
            // that an unconnected input does not block the component.
            Params.Input[6].Optional = true;

            pManager.AddIntegerParameter(
                "Elements characteristic value to consider", "Charact",
                "0 = elastic energy per unit volume (standard); 1 = elastic energy;"
                + " 2 = bending energy; 3 = bending e. per unit volume;"
                + " 4 = axial normal force; 5 = axial strain",
                GH_ParamAccess.list, 0);

            pManager.AddBooleanParameter(
                "ContinuousElemAddition", "ContElemAdd",
                "just add elements connected to existing"
                + " & participating elements or supports",
                GH_ParamAccess.list, false);

            pManager.AddNumberParameter(
                "MinDist", "MinDist",
                "minimum distance between mid points of active elements and"
                + " beso-added-elements",
                GH_ParamAccess.list, 0.0);

            pManager.AddNumberParameter(
                "MaxDist", "MaxDist",
                "maximum tolerated distance for continuous element addition",
                GH_ParamAccess.list, 0.0);

            pManager.AddBooleanParameter(
                "BiDir", "Bidir",
                "Bidirectional ESO: also remove least stressed elements in each iteration",
                GH_ParamAccess.list, true);

            // SmoothIter defaults to 0, so by default no extra smoothing iterations are requested.
            pManager.AddIntegerParameter(
                "SmoothIter", "SmoothIter",
                "Do additional iterations after ratio is reached to smooth the result",
                GH_ParamAccess.list, 0);
        }
        
        /// <summary>
        /// The outputs are registered in the same order as in BESODesigner_0_OBSOLETE.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_DoubleParam(
                "maximum displacement", "max.disp",
                "maximum displacement [m] of the model after BESO.");
            pManager.RegisterParam(
                new Param_Model(), "optimized model", "Model", "Model after ESO.");
            pManager.Register_StringParam(
                "Info to BESO process", "Info", "Statistics about BESO design process");
            pManager.Register_BooleanParam(
                "element is active", "is active",
                "List of boolean values corresponding to each element in the model." 
                + " True if the element is active.");
        }
        
        /// <summary>
        /// Only posts the error; no DA.GetData or DA.SetData call is made, so all outputs remain
        /// empty.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available. Please use that."
                + " What you see is a dummy-component that does not produce any output.");
        }
    }
}
