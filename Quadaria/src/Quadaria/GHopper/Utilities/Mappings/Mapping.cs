/*
 * Defines the Grasshopper parameter type that carries Mapping objects between components as
 * GH_Mapping goo. Values reach it only through wires or casts, because both user prompts cancel.
 */
using Grasshopper;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities.Mappings;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Utilities.Mappings {
	public class Param_Mapping : GH_PersistentParam<GH_Mapping> {
		public Param_Mapping() : base(new GH_InstanceDescription("Mapping", "Mapping", "Represents a Mapping", CategoryName.name(), SubCategoryName.parameter())) { }

		public override Guid ComponentGuid => new Guid("{58B654C3-5151-4D1B-A33A-9F2FBF7947EE}");

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		/// <summary>
		/// Builds the help page for this parameter from a title, a description and one coloured
		/// remark, which the formatter renders to HTML.
		/// </summary>
		protected override string HtmlHelp_Source() {
			GH_HtmlFormatter htmlFormatter = new GH_HtmlFormatter(this) {
				Title = "Mapping (Quadaria3D)",
				Description = "Represents an operation which can be invoked on a Quadaria3D model by using a Mapper.",
				ContactURI = "info@support.example"
			};
			htmlFormatter.AddRemark(
				"This object encapsulates an operation and is thus a functor. The advantage of this concept is that operations " +
				"can be applied on a model without having to use Grasshopper components. This makes the process fast.",
				GH_HtmlFormatterPalette.Black,
				GH_HtmlFormatterPalette.Red);
			return htmlFormatter.HtmlFormat();
		}

		/// <summary>
		/// Supplies the empty goo instance the parameter uses whenever it needs a fresh value to
		/// fill.
		/// </summary>
		protected override GH_Mapping InstantiateT() => new GH_Mapping();

		protected override GH_Mapping PreferredCast(object data) {
			// A raw Mapping is wrapped directly; returning null for any other data declines this
			// shortcut so that the usual conversion of the parameter runs.
			if (data is Mapping mapping) {
				return new GH_Mapping(mapping);
			}
			return null;
		}

		/// <summary>
		/// Both prompts cancel, so a Mapping cannot be entered by hand as persistent data.
		/// </summary>
		protected override GH_GetterResult Prompt_Plural(ref List<GH_Mapping> values) => GH_GetterResult.cancel;

		protected override GH_GetterResult Prompt_Singular(ref GH_Mapping value) => GH_GetterResult.cancel;
	}

	class NamespaceDoc { }
}
