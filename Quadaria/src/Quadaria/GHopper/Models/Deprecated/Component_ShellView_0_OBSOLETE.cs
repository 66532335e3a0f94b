/*
 * Keeps a retired shell viewer loadable. It registers a model input and the same four outputs as
 * the numbered shell viewer beside it: model, meshes, legend colours and legend tags. Solving only
 * raises an error that tells the user to switch to the newer component. No model is read, cloned
 * or drawn, and no output receives data.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_ShellView_0_OBSOLETE : GH_ExtendableComponent
    {
        public override Guid ComponentGuid => new Guid("{49BA58B7-E717-47D7-8BF5-AF375D478009}");
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while a document that already holds
        /// its GUID can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resources.ShellViewer;

        public Component_ShellView_0_OBSOLETE()
            : base("Shell View (Quadaria3D)",
                "ShellView",
                "Lets you inspect the current state of the shells in a model. Plug it into the definition after a ModelView-component so that you can fine-tune the model display with it.",
                CategoryName.name(),
                SubCategoryName.results())
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // This input is declared but never read, because SolveInstance returns right after
            // posting its error.
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be displayed",
                GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Structural model");
            // All four outputs stay empty, since SolveInstance never calls SetData on them.
            pManager.Register_MeshParam("Meshes of rendered shells", "Mesh",
                "Mesh of rendered structure: one mesh per shell or beam to keep the list order. " +
                "The placeholder meshes for beams are 'Null Meshes'. " +
                "The exception is the display of shell cross sections: here beams are not included and " +
                "there are two meshes per shell (top- and bottom-layer).");
            pManager.Register_ColourParam("Legend colors", "Legend C", "Colors of legend");
            pManager.Register_StringParam("Legend tags", "Legend T", "Tags of legend");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every solve ends here at error level, which marks the component as failed in the
            // canvas.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
        }

    }
}
