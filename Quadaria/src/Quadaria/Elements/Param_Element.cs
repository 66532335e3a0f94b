using System;
using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Geometry;
using GL = Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.GUI.HTML;
using Quadaria.CrossSections;
using Quadaria.Materials;

namespace Quadaria.Elements
{
    /// <summary>
    /// This class provides the Grasshopper-specific 
    /// parameter for quadaria elements.
    /// 
    /// Elements define a connection between nodes.
    /// Properties like cross section and material get attached to them via their name or index.
    /// </summary>
    public class Param_Element : GL.GH_PersistentParam<GH_Element>
    {
		public GrassElement edge;

        /// <summary>
        /// Constructor for element.
        /// </summary>
        public Param_Element()
            : base(new GL.GH_InstanceDescription("Element (quadaria)",
                           "Element", "Beam, truss, shell or spring element", "Quadaria", " Params"))
        {
        }

        /// <summary>
        /// Helper methods
        /// </summary>
        protected override string HtmlHelp_Source()
        {
            GH_HtmlFormatter formatter = new GH_HtmlFormatter(this);
            formatter.Title = "Element (quadaria)";
            formatter.Description = "Represents a structural element.";
            formatter.ContactURI = "info@vendor.example";
            formatter.AddRemark("A structural element knows to which nodes it connects and can have a name. By default it index is its name.", GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.Red);
            formatter.AddRemark("Properties like cross section type, material and element-loads get attached to it in the Assemble-component via their name or index.", GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.Red);
            return formatter.HtmlFormat();
        }

        /// <summary>
        /// Helper methods
        /// </summary>
        protected override GH_Element InstantiateT()
        {
            // Grasshopper uses this blank instance whenever it needs a new value to fill, for
            // example when reading saved data.
            return new GH_Element();
        }

        /// <summary>
        /// Only GrassElement is wrapped directly. Null leaves every other type to the base class's
        /// casting.
        /// </summary>
        protected override GH_Element PreferredCast(object data)
        {
            if (data is GrassElement)
            {
                return new GH_Element((GrassElement)data);
            }
            return null;
        }

        protected override GL.GH_GetterResult Prompt_Plural(ref List<GH_Element> values)
        {
            // Cancelling both prompts means elements cannot be set by hand from the parameter's
            // menu. They must come in through a wire.
            return GL.GH_GetterResult.cancel;
        }

        protected override GL.GH_GetterResult Prompt_Singular(ref GH_Element value)
        {
            return GL.GH_GetterResult.cancel;
        }
		/// <summary>
		/// Gets the unique ID for this component.
		/// </summary>
		public override Guid ComponentGuid
		{
			// Saved definitions refer to this parameter by its GUID, so it must never change.
			get { return new Guid("{DBC62D71-77FA-4EC4-9587-DBB4D41F0BE2}"); }
		}

		public override GL.GH_Exposure Exposure
		{
			// Primary exposure places the parameter in the first section of its panel.
			get { return GL.GH_Exposure.primary; }
		}

		/// <summary>
		/// Provides an Icon for every component
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Properties.Resources.ParamsBeam;
			}
		}
	}
}
