/*
 * Grasshopper parameter holding GH_Support items, shown under the Quadaria Params tab with its own
 * help page and icon. PreferredCast wraps bare Support objects and leaves other data unconverted
 * here. Both prompt overrides cancel, so supports cannot be set by picking in Rhino and must come
 * from upstream components.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Quadaria.Nodes;

namespace Quadaria.Supports
{
    public class Param_Support : GH_PersistentParam<GH_Support>
    {
        public Param_Support()
            : base(new GH_InstanceDescription
                ("Support (quadaria)", "Support", "Support with or without prescribed displacements" 
                , "Quadaria", " Params"))
        { }

        protected override string HtmlHelp_Source()
        {
            GH_HtmlFormatter H = new GH_HtmlFormatter(this);
            H.Title = "Support (quadaria)";
            H.Description = "Is a class for defining the support conditions at nodes of the finite element model.";
            H.ContactURI = "info@structures-vendor.example";
            H.AddRemark("At supports each of the six degrees of freedom (three translations, three rotations) of a node can "+
                "either be suppressed or given a predefined value.");

            return H.HtmlFormat();
        }

        /// <summary>
        /// Supplies an empty GH_Support for the parameter to fill.
        /// </summary>
        protected override GH_Support InstantiateT()
        {
            return new GH_Support();
        }

        protected override GH_Support PreferredCast(object data)
        {
            // Only a raw Support is wrapped; anything else returns null from this method.
            if (data is Support)
                return new GH_Support((Support)data);
            else
                return null;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_Support> values)
        {
            // Cancelling means the parameter's menu cannot collect supports interactively.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_Support value)
        {
            return GH_GetterResult.cancel;
        }

        public override Guid ComponentGuid
        { get { return new Guid("{BFA32B4D-F295-4b19-99A9-F969F6D7CDC8}"); } }

        public override GH_Exposure Exposure
        { get { return GH_Exposure.primary; } }

        protected override Bitmap Icon
        { get { return Quadaria.Properties.Resources.ParamsSupport; } }
    }
}
