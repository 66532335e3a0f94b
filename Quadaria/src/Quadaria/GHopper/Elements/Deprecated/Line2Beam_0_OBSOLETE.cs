/*
 * Grasshopper component, hidden and filed under the ZZZ-Deprecated subcategory, whose only
 * run-time behaviour is an error message pointing to a newer version. It still registers six
 * inputs and three outputs. SolveInstance reads none of them and sets no output, so anything wired
 * downstream receives no data.
 */
using System;
using System.Linq;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Line2Beam_0_OBSOLETE : Grasshopper.Kernel.GH_Component
    {
        /// <summary>
        /// Grasshopper matches stored component instances by this GUID, so it must remain unchanged
        /// for saved definitions to load this component.
        /// </summary>
        public override System.Guid ComponentGuid => new System.Guid("{32B1FD0D-195A-41b8-981F-A836AC070009}");
        public override Grasshopper.Kernel.GH_Exposure Exposure => Grasshopper.Kernel.GH_Exposure.hidden;

        public Line2Beam_0_OBSOLETE() :
            base("Line to beam deprecated! (Quadaria3D)",
                 "LineToBeam Depr!",
                 "Deprecated: Extracts connectivity information - beams - and common points from given lines. Lines that meet at a common point are thus connected with each other. Quadaria3D assumes input to be in meter. Will be removed in one of the next versions.",
                 Quadaria.GHopper.Utilities.CategoryName.name(),
                 "ZZZ-Deprecated")
        { }
        #region disable old gui
        protected override System.Drawing.Bitmap Internal_Icon_24x24 => Quadaria.Properties.Resources.LineToBeam; // icon
        /// <summary>
        /// Line comes first here and Point second, and every input except Line is marked optional.
        /// The inner braces around the Point parameter form only a block scope and change nothing.
        /// </summary>
        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter(
                "Line",
                "Line",
                "these lines will be connected if they meet at their end-points. " +
                "Node and connection indices may change if lines are added.",
                Grasshopper.Kernel.GH_ParamAccess.list);
            {
                pManager.AddPointParameter(
                  "Point",
                  "Pt",
                  "these points will be inserted at the beginning of the " +
                  "graphs node-list. This makes it easy to reference them by " +
                  "index.",
                  Grasshopper.Kernel.GH_ParamAccess.list);
            }
            pManager.AddBooleanParameter(
              "New",
              "New",
              "if false, lines will only be added to the graph if they connect to " +
              "given points",
              Grasshopper.Kernel.GH_ParamAccess.item,
              default_new);
            pManager.AddBooleanParameter(
              "Remove",
              "Remove",
              "remove duplicate edges - otherwise there could be two elements on" +
              " the same spot which is normally not what you want",
              Grasshopper.Kernel.GH_ParamAccess.item,
              default_remove_dup);
            pManager.AddNumberParameter(
              "LDist",
              "LDist",
              "Limit Distance for coincident points",
              Grasshopper.Kernel.GH_ParamAccess.item,
              default_limit_dist);
            pManager.AddTextParameter(
              "Identifier",
              "Id",
              "Identifier of beam in model. Need not be unique.",
              Grasshopper.Kernel.GH_ParamAccess.list,
              default_id);
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
        }
        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam(
              "Point",
              "Pt",
              "nodes of the model");
            // The Beam output uses Param_Element, the same element parameter as the other
            // line-to-beam components, so its type stays the same even though nothing is written
            // to it.
            pManager.RegisterParam(
              new Param_Element(),
              "Beam",
              "Beam",
              "beams of the model with default properties");
            pManager.Register_StringParam(
              "Info",
              "Info",
              "information regarding the conversion of lines to beams");
        }

        #endregion
        /// <summary>
        /// Every solve ends with an error-level runtime message and no output data, so Grasshopper
        /// shows the component in its error state.
        /// </summary>
        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
        }
        /// <summary>
        /// Static readonly defaults are set during type initialisation, before any constructor
        /// runs, so RegisterInputParams can use them even though they are declared below it.
        /// </summary>
        private static readonly bool default_remove_dup = true;
        private static readonly bool default_new = true;
        private static readonly double default_limit_dist = 0.005;
        private static readonly string default_id = string.Empty;
    }


}
