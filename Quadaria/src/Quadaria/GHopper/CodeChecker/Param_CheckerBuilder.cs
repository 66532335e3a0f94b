/*
 * Defines the Grasshopper parameter that carries GH_CheckerBuiler values and serves as the Checker
 * output of the code-checker components. It is hidden from the toolbar and supplies its own help
 * page. It cannot be set by hand, because both prompts cancel, so values arrive only through wires
 * or stored data.
 */
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.CodeChecker
{
    public class Param_CheckerBuilder : GH_PersistentParam<GH_CheckerBuiler>
    {
        public Param_CheckerBuilder() : base(
            new GH_InstanceDescription(
                "Cross-Section Checker (Quadaria3D)", "CroSecChk",
                "Checks and validates cross-section properties against cross section forces using a given building code or stress criteria.",
                CategoryName.name(),
                SubCategoryName.parameter()))
        { }

        public override System.Guid ComponentGuid =>
          new System.Guid("09751F2C-897C-4C4B-A9DF-07D82E2EF428");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resources.CroSecChecker_Container;
        protected override string HtmlHelp_Source()
        {
            // Builds the help page from a title, description and contact, plus one remark added
            // below.
            var f = new GH_HtmlFormatter(this)
            {
                Title = "Code-checker (Quadaria3D)",
                Description = "Represents a code checker to test cross sections under given cross-section forces with regards to a building code.",
                ContactURI = "info@structural-checks.example"
            };
            f.AddRemark("A code-checker is defined by the national standard t applies to checking a cross-section under given cross-section forces.");
            return f.HtmlFormat();
        }
        /// <summary>
        /// Creates an empty wrapper for the base class to fill.
        /// </summary>
        protected override GH_CheckerBuiler InstantiateT()
        {
            return new GH_CheckerBuiler();
        }
        /// <summary>
        /// Wraps a bare CheckerBuilder directly. Any other data returns null here, and
        /// GH_CheckerBuiler.CastFrom accepts nothing, so other types do not convert.
        /// </summary>
        protected override GH_CheckerBuiler PreferredCast(object data)
        {
            if (data is CheckerBuilder cb)
                return new GH_CheckerBuiler(cb);

            return null;
        }

        /// <summary>
        /// Cancelling both prompts leaves persistent data unchanged, since there is no editor for a
        /// builder.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_CheckerBuiler> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_CheckerBuiler value)
        {
            return GH_GetterResult.cancel;
        }
    }
}
