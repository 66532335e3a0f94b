/*
 * A hidden Grasshopper model-view component keeps older definitions loadable and implements
 * IObsoleteComponent. Its GUID is held in a field that SetNewGuid replaces with the GUID of a new
 * Component_ModelView instance. It registers five inputs (a single model, load-case factors, a
 * load-case index, colors, and element identifiers or Breps) and four outputs. setModelProps only
 * expires the solution. The solve step, in turn, only posts an error directing the user to the
 * newer component, so no output is ever filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities.UIWidgets.ResultViz;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_ModelView_4_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Default for LCFactor. An unconnected input yields a one-element list containing 1.0.
        /// </summary>
        private static double default_disp_factor_plug = 1.0;
        /// <summary>
        /// Default for LCIndex. A value of 0 adds nothing to the load-case index picked in the
        /// drop-down.
        /// </summary>
        private static int default_visibleLC_inputPlug = 0;

        public Component_ModelView_4_OBSOLETE()
          : base(
                "Model View (Quadaria3D)",
                "ModelView",
                "Lets you inspect the current state of the model.\nPlug it " +
                "into the data pipeline in front of 'Beam View' or 'Shell View' " +
                "to control the overall model display.",
                CategoryName.name(),
                SubCategoryName.results())
        { }

        #region GH_Component Members

        /// <summary>
        /// This is mutable so SetNewGuid can swap it; ComponentGuid reads it on every access.
        /// </summary>
        Guid _guid = new Guid("{171CFDBD-9437-4CF2-A0F5-74ACF5495856}");

        /// <summary>
        /// Empty body: neither the old nor the new component is modified when this is called.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent) { }

        /// <summary>
        /// Creates a throwaway Component_ModelView just to take its GUID. From then on, this
        /// instance identifies itself with that GUID.
        /// </summary>
        public void SetNewGuid()
        {
            _guid = (new Component_ModelView()).ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar while existing files can still
        /// contain it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The icon comes from the Icon property.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ModelViewer;

        /// <summary>
        /// The //n comments give each input's index. The Optional assignments after each
        /// registration rely on that order.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            //0
            pManager.AddParameter(new Param_Model(),
                                  "Model",
                                  "Model",
                                  "Model to be viewed",
                                  GH_ParamAccess.item);
            //1
            pManager.AddNumberParameter(
                "Load case factors for linear superposition",
                "LCFactor",
                "Factors for scaling deformation of one or several load-cases.\n" +
                "In case this is a list each factor is applied to the " +
                "corresponding load-case. Select ---all--- in drop down list for load-cases to superimpose them.",
                GH_ParamAccess.list,
                default_disp_factor_plug);
            // This is set directly after registering, so index 1 refers to the LCFactor parameter.
            Params.Input[1].Optional = true;

            //2
            pManager.AddIntegerParameter(
                "Index of visible loadcase",
                "LCIndex",
                "This number is added to the visible load-case index \n" +
                "selected at the load-case drop-down-list of the \n" +
                "ModelView-component. Setting the drop-down-list to '--all--' and LCIndex \n" +
                "to 0 results in the first load-case to be visible.",
                GH_ParamAccess.item,
                default_visibleLC_inputPlug);
            // Index 2 is LCIndex, which then falls back to default_visibleLC_inputPlug when
            // unconnected.
            Params.Input[2].Optional = true;

            //3
            pManager.AddColourParameter(
                "List of colors for coloring plots",
                "Colors",
                "This list of colors is used for rendering colored meshes. \n"
                + "The first color is used for values below the currently visible range. \n"
                + "The last color is used for values above the currently visible range. \n"
                + "All other colors are evenly distributed in the visible range. \n"
                + "The minimum number of colors to be supplied is four.",
                GH_ParamAccess.list);
            // The colors input has no default value, so an unconnected input stays empty.
            Params.Input[3].Optional = true;

            //4
            pManager.AddGenericParameter(
                "Element identifiers/Breps",
                "Ids|Breps",
                "List of identifiers of elements which shall be displayed " +
                "and/or Breps which define visibility via the element nodes inside them. " +
                "By default all elements are displayed. " +
                "In case identifiers and Breps are given only those elements are visible " +
                "which fulfill both criteria.",
                GH_ParamAccess.list
            );
            // The identifiers/Breps input is generic and has no default value. When it is left
            // unconnected, it contributes nothing.
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Four outputs in fixed order: model, deformed mesh, deformed axes and deformed model.
        /// Downstream wires in saved files attach by these positions.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(),
                                   "Model",
                                   "Model",
                                   "Model");

            pManager.Register_MeshParam(
              "Deformed mesh",
              "defMesh",
              "Mesh of deformed structure");

            pManager.Register_CurveParam(
              "Deformed axes",
              "defAxes",
              "Axes of deformed structure (if enabled - see 'Elements' check-box)");

            pManager.RegisterParam(new Param_Model(),
                                   "Deformed model",
                                   "defModel",
                                   "deformed Model with nodal displacements as displayed");
        }

        /// <summary>
        /// ExpireSolution(true) marks the component expired and asks the document to recompute it.
        /// Because the solve step only raises the error, the net effect is that the message is
        /// posted again.
        /// </summary>
        protected void setModelProps()
        {
            ExpireSolution(true);
        }

        #endregion


        /// <summary>
        /// Every output is left unset, so components wired downstream receive no data.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
        }
    }
}
