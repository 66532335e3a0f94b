/*
 * A hidden Grasshopper model-view component is kept for older definitions and implements
 * IObsoleteComponent. Its GUID lives in a mutable field, which SetNewGuid overwrites with the GUID
 * of a freshly constructed Component_ModelView. It registers five inputs (model list, load-case
 * factors, load-case index increment, colors, element ids) and five outputs. Its solve step only
 * posts an error asking for the newer component and produces no output data.
 */
using System;
using System.Collections.Generic;

using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities.UIWidgets.ResultViz;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_ModelView_3_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Six flags, all false, because a new bool array is zero-initialised.
        /// </summary>
        private static bool[] default_CroSecItemsCheck_active =
            new bool[6];

        /// <summary>
        /// Default for the LC-Factor input. With nothing connected, the factor list holds a single
        /// 1.0, so deformations would be shown unscaled.
        /// </summary>
        private static double default_disp_factor_plug = 1.0;

        /// <summary>
        /// Default for LC-Index. An increment of 0 leaves the load-case chosen in the drop-down
        /// unchanged.
        /// </summary>
        private static int default_visibleLC_inputPlug = 0;
        private static string default_id = string.Empty;

        public Component_ModelView_3_OBSOLETE()
          : base(
                "Model View (Quadaria3D)",
                "ModelView",
                "Lets you inspect the current state of the model.",
                CategoryName.name(),
                SubCategoryName.results())
        { }

        /// <summary>
        /// This is a field rather than a constant so SetNewGuid can replace it, and ComponentGuid
        /// returns whatever it currently holds.
        /// </summary>
        Guid _guid = new Guid("{A3A923B6-8471-4588-AA7E-9BA6089E1CF1}");

        /// <summary>
        /// Empty body, so calling this leaves both the old and the new component unchanged.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent) { }

        /// <summary>
        /// Builds a temporary Component_ModelView only to read its GUID. After this call, this
        /// instance reports the same GUID as that component.
        /// </summary>
        public void SetNewGuid()
        {
            _guid = (new Component_ModelView()).ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.ModelViewer;

        /// <summary>
        /// The index comments mark each parameter's position. The Optional assignments below
        /// address parameters by these positions, so they depend on this registration order.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            //0
            pManager.AddParameter(
              new Param_Model(),
              "Model",
              "Model",
              "Model to be viewed",
              GH_ParamAccess.list);

            //1
            pManager.AddNumberParameter(
                "load case factors for linear superposition",
                "LC-Factor",
                "Factors for scaling deformation of one or several load-cases.\n" +
                "In case this is a list each factor is applied to the " +
                "corresponding load-case. Select ---all--- in drop down list for load-cases to superimpose them.",
                GH_ParamAccess.list,
                default_disp_factor_plug);
            // This is set immediately after registration, so index 1 is the LC-Factor parameter
            // just added.
            Params.Input[1].Optional = true;

            //2
            pManager.AddIntegerParameter(
                "index-increment of visible loadcase",
                "LC-Index",
                "This number is added to the visible load-case index \n" +
                "selected at the load-case drop-down-list of the \n" +
                "ModelView-component. Setting the drop-down-list to '--all--' and LC-Index \n" +
                "to 1 results in the first load-case to be visible.",
                GH_ParamAccess.item,
                default_visibleLC_inputPlug);
            Params.Input[2].Optional = true;

            //3
            pManager.AddColourParameter(
                "List of colors for coloring plots",
                "Colors",
                "This list of colors is used for rendering colored meshes. \n"
                + "The first color is used for values below the current visible range. \n"
                + "The last color is used for values above the current visible range. \n"
                + "All other colors are evenly distributed in the visible range. \n"
                + "The minimum number of colors to be supplied is three.",
                GH_ParamAccess.list);
            // The colors input has no default value, so it is left empty unless the user connects
            // colors.
            Params.Input[3].Optional = true;

            //4
            pManager.AddTextParameter(
                "Element identifier",
                "Id",
                "Identifier of elements which shall be displayed. By default all elements are displayed.",
                GH_ParamAccess.list,
                default_id);
            // The Id input falls back to default_id when nothing is connected.
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Five outputs: a deformed model, a mesh, curves, and the legend's colors and tags.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
              new Param_Model(),
              "deformed Model",
              "def.Model",
              "deformed Model with nodal displacements as displayed");

            pManager.Register_MeshParam(
              "Mesh of Rendering",
              "Mesh",
              "Mesh of rendered structure");

            pManager.Register_CurveParam(
              "deformed structure",
              "Curves",
              "Axes of deformed structure (if enabled) and lines of sectional forces (if enabled)");

            pManager.Register_ColourParam(
              "Legend colors",
              "Legend C",
              "Colors of legend");

            pManager.Register_StringParam(
              "Legend tags",
              "Legend T",
              "Tags of legend");
        }

        /// <summary>
        /// The error is raised on every solve, and all five outputs remain empty.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria3D-components may show strange behavior.");
        }
    }
}
