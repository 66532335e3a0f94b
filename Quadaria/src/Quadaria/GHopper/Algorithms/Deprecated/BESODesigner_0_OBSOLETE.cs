/*
 * Registers a hidden Grasshopper component that declares twelve inputs and four outputs for an
 * evolutionary structural optimization of beams, but whose solve step only posts an error message
 * and writes nothing. None of the inputs is ever read, so the defaults, optional flags and
 * descriptions matter only for how the component looks and wires on the canvas. The two static
 * defaults at the top are used only when the inputs are registered. Input and output positions are
 * fixed by registration order, and the optional flags refer to them by index.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Geometry;
using Quadaria.Algorithms;
using Quadaria.Elements;
using Quadaria.Utilities;
using Quadaria.GHopper;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Results;
using Rhino.Geometry;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class BESODesigner_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Default for the Iter input, supplied to Grasshopper at registration; no code in this
        /// class reads it afterwards.
        /// </summary>
        private static readonly int default_max_iter = 5;
        /// <summary>
        /// Default for the AddRatio input; the description asks for a value strictly between 0 and
        /// 1, but nothing here checks that range.
        /// </summary>
        private static readonly double default_add_ratio = 0.5;

        /// <summary>
        /// Name and nickname are the same string, and the subcategory is a string literal rather
        /// than one of the SubCategoryName helpers used elsewhere, so this component sorts into its
        /// own subcategory.
        /// </summary>
        public BESODesigner_0_OBSOLETE() : base(
            "BESO Designer Deprecated!", "BESO Designer Deprecated!",
            "Deprecated: Does evolutionary structural optimization on designated"
            + " parts of the structure",
            CategoryName.name(),
            "ZZZ-Deprecated") { }

        /// <summary>
        /// Grasshopper matches components stored in saved definitions by this GUID, so changing it
        /// would leave existing instances of this component unresolved.
        /// </summary>
        public override Guid ComponentGuid => 
            new Guid("{c3d347ca-b183-4b08-a6d2-58b1daf69ba6}");

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar while still letting Grasshopper
        /// create it when it loads saved definitions.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24 =>
            Properties.Resources.BESODesigner;
        
        /// <summary>
        /// Each Params.Input[n].Optional line must follow the Add call that creates input n,
        /// because the flag is set by position; adding or reordering an input before it moves the
        /// flag onto the wrong parameter.
        /// </summary>
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            // List access on the model input, unlike the item access used by the shell component,
            // although nothing consumes the list here.
            pManager.AddParameter(
                new Param_Model(), "Model", "Model",
                "input model for which to calculate deflections",
                GH_ParamAccess.list);

            pManager.AddIntegerParameter(
                "Iterations", "Iter", "number of iterations to be used for ESO.", 
                GH_ParamAccess.list, default_max_iter);

            pManager.AddNumberParameter(
                "Adding Ratio", "AddRatio",
                "target ratio of active elements to inactive elements."
                + " Should be >0 and <1.",
                GH_ParamAccess.list, default_add_ratio);

            pManager.AddIntegerParameter(
                "Indexes of active Beams", "Ind",
                "indexes of beams that take part in the ESO."
                + " By default the whole structure is included.",
                GH_ParamAccess.list);
            // Index 3 is the beam-index input just added; with no default, leaving it optional
            // lets the component run while it is unconnected.
            Params.Input[3].Optional = true;

            pManager.AddIntegerParameter(
                "Load case to consider", "LC", "number of load case",
                GH_ParamAccess.list, 0);
            // Index 4 is the load-case input; it already has default 0, and the optional flag
            // additionally lets the user clear it.
            Params.Input[4].Optional = true;

            // Tree access gives one branch per linked group, with each leaf an element index, as
            // the description states.
            pManager.AddIntegerParameter(
                "Links", "Links",
                "indexes of beams that are linked, so that they can only be"
                + " added and removed together. Tree required: One branch for"
                + " a linked-group, its leaves=element indexes",
                GH_ParamAccess.tree);
            // Index 5 marks the links tree optional because it has no default value.
            Params.Input[5].Optional = true;

            // The integer code selects one of six element quantities, numbered 0 to 5 as listed in
            // the description string.
            pManager.AddIntegerParameter(
                "Elements characteristic value to consider", "Charact",
                "0 = elastic energy per unit volume (standard); 1 = elastic energy;"
                + " 2 = bending energy;"
                + " 3 = bending e. per unit volume; 4 = axial normal force;"
                + " 5 = axial strain", GH_ParamAccess.list, 0);

            pManager.AddBooleanParameter(
                "ContinuousElemAddition", "ContElemAdd",
                "just add elements connected to existing"
                + " & participating elements or supports",
                GH_ParamAccess.list, false);

            pManager.AddNumberParameter(
                "MinDist", "MinDist",
                "minimum distance between mid points of active elements" 
                + " and beso-added-elements",
                GH_ParamAccess.list, 0.0);

            pManager.AddNumberParameter(
                "MaxDist", "MaxDist",
                "maximum tolerated distance for continuous element addition",
                GH_ParamAccess.list, 0.0);

            // Defaults to true, so the registered default is the bidirectional mode.
            pManager.AddBooleanParameter(
                "BiDir", "Bidir",
                "Bidirectional ESO: also remove least stressed elements in each iteration",
                GH_ParamAccess.list, true);

            pManager.AddIntegerParameter(
                "SmoothIter", "SmoothIter",
                "Do additional iterations after ratio is reached to smooth the result",
                GH_ParamAccess.list, 0);
        }
        
        /// <summary>
        /// Output order 0 to 3 is fixed here; any code that sets these outputs by index depends on
        /// this order.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_DoubleParam(
                "maximum displacement", "max.disp",
                "maximum displacement [m] of the model after BESO.");
            pManager.RegisterParam(
                new Param_Model(), "optimized model", "Model",
                "Model after ESO.");
            pManager.Register_StringParam(
                "Info to BESO process", "Info",
                "Statistics about BESO design process");
            pManager.Register_BooleanParam(
                "element is active", "is active",
                "List of boolean values corresponding to each element in the model." 
                + " True if the element is active.");
        }
        
        /// <summary>
        /// Reads no input and sets no output, so every run leaves all four outputs empty and shows
        /// only this error, whatever is connected.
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
