/*
 * Grasshopper parameter that stores and passes mesh refinement definitions wrapped in
 * GH_MeshRefinement. Its viewport preview is wires only, drawn and bounded through the base class
 * helpers. A single hidden flag serves both the interface property and the public property. Values
 * arrive by wiring or by casting a plain MeshRefinement; the menu prompts for setting values by
 * hand are refused.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public class Param_MeshRefinement : GH_PersistentParam<GH_MeshRefinement>, IGH_PreviewObject
    {
        /// <summary>
        /// Backing flag for both Hidden properties, so toggling either one changes the other.
        /// </summary>
        private bool _hidden;

        public Param_MeshRefinement()
            : base(new GH_InstanceDescription("MeshRefinement (Quadaria3D)",
                "MeshRefinement",
                "Refinement definition for creating meshes from surfaces.",
                CategoryName.name(),
                SubCategoryName.parameter()))
        {
        }

        public override System.Guid ComponentGuid => new System.Guid("53DC9572-3064-4602-ADBA-63B128420470");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        bool IGH_PreviewObject.Hidden
        {
            get => _hidden;
            set => _hidden = value;
        }

        public bool Hidden
        {
            get => _hidden;
            set => _hidden = value;
        }

        /// <summary>
        /// The base helper computes the preview bounds from the parameter's data so the viewport
        /// clips the preview correctly.
        /// </summary>
        Rhino.Geometry.BoundingBox IGH_PreviewObject.ClippingBox => Preview_ComputeClippingBox();

        bool IGH_PreviewObject.IsPreviewCapable => true;

        protected override Bitmap Icon => Resources.RefineMeshContainer;

        /// <summary>
        /// Left empty on purpose: refinements get no shaded preview, only the wires drawn below.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            Preview_DrawWires(args);
        }

        protected override string HtmlHelp_Source()
        {
            var html = new GH_HtmlFormatter(this)
            {
                Title = "MeshRefinement (Quadaria3D)",
                Description = "Contains definitions for refining meshes based on surfaces.",
                ContactURI = "info@mesh-vendor.example"
            };
            html.AddRemark(
                "In Quadaria3D a mesh refinement is defined by a point or a curve, an outer and an inner radius - respectively distance and a characteristic mesh size at th inner radius or inner distance.",
                GH_HtmlFormatterPalette.Gray, GH_HtmlFormatterPalette.Green);
            return html.HtmlFormat();
        }

        /// <summary>
        /// Gives the base class an empty value to fill, for example when stored data is read back.
        /// </summary>
        protected override GH_MeshRefinement InstantiateT()
        {
            return new GH_MeshRefinement();
        }

        /// <summary>
        /// Wraps a raw MeshRefinement in its Grasshopper wrapper; any other object yields null
        /// here.
        /// </summary>
        protected override GH_MeshRefinement PreferredCast(object data)
        {
            MeshRefinement meshRefinement = data as MeshRefinement;
            if (meshRefinement == null)
            {
                return null;
            }

            return new GH_MeshRefinement(meshRefinement);
        }

        /// <summary>
        /// Returning cancel makes the set-multiple menu command do nothing, so values must come
        /// from wires or data already stored.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_MeshRefinement> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// The set-one command is refused in the same way.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_MeshRefinement value)
        {
            return GH_GetterResult.cancel;
        }
    }
}
