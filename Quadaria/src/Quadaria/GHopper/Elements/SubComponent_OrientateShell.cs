/*
 * Acts as the orientation step for shells. A shell builder is taken from input 0, or a blank
 * ModifierShell is used when nothing is connected, and the result is cloned. The clone can then be
 * renamed from input 1, and inputs 2 and 3 can replace its X and Z orientation lists before it is
 * output as a new element. The input order set up in registerEvaluationUnits fixes the indices
 * that SolveInstance reads, so both methods must change together.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.Elements
{
    /// <summary>
    /// Sub-component for the "Shell" orientation unit: copies a shell or shell modifier, optionally
    /// renames it and replaces its X and Z orientation lists.
    /// </summary>
    public class SubComponent_OrientateShell : SubComponent
    {
        public SubComponent_OrientateShell(IGH_Component component) : base(component)
        {
        }

        public override string name() => "Shell";

        public override string display_name() => Resources._Shell;

        /// <summary>
        /// Registers one unit with four optional inputs in the order element, identifier,
        /// X-orientations, Z-orientations, which gives indices 0 to 3. Unlike the modify unit, it
        /// adds no collapsible menus.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                name(), display_name(),
                Resources
                    ._SetsTheOrientationOfShellsOnTheFlyOrCrawlsAroundTheModelAndOrientatesShellsThere)
            {
                Icon = Resources.OrientateElement,
            };
            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(new Param_Element(), Resources._Shell, Resources._Shell,
                Resources
                    ._ShellToOrientateOnTheFlyOrNoInputIfOrientationShallTakePlaceInTheModelBasedOnTheIdentifier);
            unit.Inputs[0].Parameter.Optional = true;

            // The extra sentence is appended directly to the resource text, so the resource string
            // must end with its own spacing or punctuation.
            unit.RegisterInputParam(new Param_String(), Resources._ShellIdentifier, Resources._ShellId,
                Resources._NewIdentifierForTheGivenShellOrIdentifierOfTheShellInTheModelWhichShouldBeOrientedUseARegularExpress +
                "Regular expressions start with '&'.");
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Vector(), Resources._X_minus_Orientations, Resources._X_minus_Oris,
                Resources._ListOfOrientationVectorsForDefiningTheLocalX_minus_AxisOfTheShellElementsTheListOfHeightsWillBeMappe,
                GH_ParamAccess.list);
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Vector(), Resources._Z_minus_Orientations, Resources._Z_minus_Oris,
                Resources._ListOfOrientationVectorsForDefiningTheLocalZ_minus_AxisOfTheShellElementsTheListOfHeightsWillBeMappe,
                GH_ParamAccess.list);
            unit.Inputs[3].Parameter.Optional = true;
        }

        /// <summary>
        /// msg is returned empty, so the Warning level is never accompanied by any text from this
        /// method.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            GH_Element gh_elem = null;
            // Without an input element, the blank modifier lets the identifier alone select which
            // shells in the model get oriented.
            if (!DA.GetData(0, ref gh_elem))
            {
                gh_elem = new GH_Element(new ModifierShell());
            }

            BuilderShell bshell = gh_elem.Value as BuilderShell;
            // Non-shell elements produce no output.
            if (bshell == null)
            {
                return;
            }

            // Cloning keeps the upstream element unchanged, because other components may hold the
            // same instance.
            bshell = (BuilderShell) bshell.Clone();

            GH_String id = new GH_String();
            if (DA.GetData(1, ref id))
            {
                // Invisible characters are removed so pasted identifiers still match shells in the
                // model.
                bshell.id = id.Value.RemoveInvisibleChars();
            }

            // orientation section
            IBuilderElementOrientationWriter writer = bshell.Ori.Writer;
            // Each list replaces only its own axis; the orientation is rebuilt only when some list
            // was non-empty.
            bool elemOriModified = false;

            List<GH_Vector> xori = new List<GH_Vector>();
            // When the input is absent, the list simply stays empty, which the count check treats
            // as no change for that axis.
            DA.GetDataList(2, xori);
            if (xori.Count != 0)
            {
                writer.XOriList = FromGH.Values(xori);
                elemOriModified = true;
            }

            List<GH_Vector> zori = new List<GH_Vector>();
            DA.GetDataList(3, zori);
            if (zori.Count != 0)
            {
                writer.ZOriList = FromGH.Values(zori);
                elemOriModified = true;
            }

            if (elemOriModified)
            {
                // Assigning the writer's Reader back to Ori is what makes the edited lists take
                // effect. Without this step, the changes made on the writer would not reach the
                // clone.
                bshell.Ori = writer.Reader;
            }

            DA.SetData(0, new GH_Element(bshell));
        }
    }
}
