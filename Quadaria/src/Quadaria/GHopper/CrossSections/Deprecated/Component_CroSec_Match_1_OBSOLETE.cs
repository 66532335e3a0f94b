/*
 * Picks, from a list of cross sections, the beam section with the smallest area A among those that
 * report isStrongerThan the section to match. It converts the section to match using that pick,
 * attaches element identifiers and, if given, a material, then outputs it with an empty info
 * string. An empty list input falls back to GHUtils.readDefaultCrosecTable. A missing match input
 * or a failing table read ends the solve with no output. A non-beam match section, or no stronger
 * candidate, ends it with a warning that is also written to the info output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Grasshopper.Kernel.Parameters;
using System.Runtime.InteropServices;
using static Quadaria.CrossSections.CroSec_Polygon;


namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_CroSec_Match_1_OBSOLETE : GH_Component
    {
        #region Private Variables
        /// <summary>
        /// Identifier attached when no element identifier is read from input 2.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
        #endregion

        public Component_CroSec_Match_1_OBSOLETE()
            : base("Cross Section Matcher (Quadaria3D)", "CSMatch",
                  "Returns for a cross section the best fitting cross section contained in " +
                "a given list. The matched cross section is equal or better in all mechanical " +
                "aspects at minimum weight.",
                CategoryName.name(),
                SubCategoryName.crosec())

        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("{A1C98ECA-3CA3-4B31-A8B0-966E30D3C483}");
        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.MatchCrossSection;


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(),
                "Cross sections", "CroSecs",
                "List of cross sections to select from.",
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;

            pManager.AddParameter(new Param_CrossSection(),
                "Match Cross section", "MatchCS",
                "Cross section to be matched",
                GH_ParamAccess.item);

            pManager.AddGenericParameter("Elements|Identifiers", "Elems|Ids",
                "Identifiers of beams or beams with identifiers to attach a cross section to. " +
                    "In case there are more cross sections than element identifiers the last " +
                    "element identifier will be copied according to the longest list principle. " +
                    "In case there are more element identifiers than cross sections, the remaining " +
                    "element identifiers get attached to the the last cross section.",
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;

            pManager.AddParameter(new Param_FemMaterial(), "Material", "Material",
                "Material to be used for the cross section. If nothing is given the material "
              + "will not be affected.",
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Best fitting cross section");
            pManager.Register_StringParam("Info", "Info", "Information regarding the matching procedure.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string info = string.Empty;
            GH_CrossSection ghMatchCroSec = null;
            var ghCroSecs = new List<GH_CrossSection>();
            // GetDataList returns false when the optional list has no data, and only then is the
            // default table read; if that read throws, the solve returns without output or
            // message.
            if (!DA.GetDataList(0, ghCroSecs))
            {
                try
                {
                    ghCroSecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }
            }

            // The match section is required, so without it nothing is set.
            if (!DA.GetData(1, ref ghMatchCroSec))
            {
                return;
            }

            // `as` yields null for sections that are not CroSec_Beam; the warning then goes to
            // output 1 (Info), and output 0 stays unset.
            var matchCroSec = ghMatchCroSec.Value as CroSec_Beam;
            if (matchCroSec == null)
            {
                info = "Cross section '" + ghMatchCroSec.Value.name + "' to be converted is not a beam cross section.";
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, info);
                DA.SetData(1, new GH_String(info));
                return;
            }

            // lightest cross section that is at least as strong as the one to be matched
            CroSec_Beam bestCroSec = null;
            // Non-beam candidates and those that are not stronger are skipped. Because the
            // comparison is strict, ties keep the earlier entry: for stronger candidates with A =
            // 10, 8, 8, the first 8 is chosen.
            foreach (GH_CrossSection ghCroSec in ghCroSecs)
            {
                var candidate = ghCroSec.Value as CroSec_Beam;
                if (candidate != null && candidate.isStrongerThan(matchCroSec))
                {
                    if (bestCroSec == null || bestCroSec.A > candidate.A)
                    {
                        bestCroSec = candidate;
                    }
                }
            }

            // Reached when the list is empty or holds no beam that isStrongerThan the match
            // section.
            if (bestCroSec == null)
            {
                info = "All cross sections in the selection list are weaker than the given cross section '" + matchCroSec.name + "'";
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, info);
                DA.SetData(1, new GH_String(info));
                return;
            }

            // The section returned by ConvertTo replaces matchCroSec, so the identifiers and
            // material below are applied to it.
            matchCroSec = matchCroSec.ConvertTo(bestCroSec);

            var elemInputs = new List<IGH_Goo>();
            bool hasElemInputs = DA.GetDataList(2, elemInputs);
            var elemIds = new List<string>();
            if (hasElemInputs)
            {
                // Each input yields a pair of TryConvertElementIDOld's success flag and the id it
                // produced, and SelectWhere builds the identifier list from these pairs.
                elemIds = elemInputs.SelectWhere<IGH_Goo, string>(
                    i => (i.TryConvertElementIDOld(out string id), id)).ToList();
            }

            // Ensures addElemIDsToCroSecs always receives at least one identifier, whether input 2
            // is unconnected or no input converted.
            if (!elemIds.Any())
            {
                elemIds.Add(DefaultID);
            }

            // The single cross section is wrapped in a one-element list to match the list-based
            // helper.
            Utils.addElemIDsToCroSecs(new List<CroSec> { matchCroSec }, elemIds);

            var ghMaterial = new GH_FemMaterial();
            // setMaterial is called only when a material arrives on input 3; otherwise the section
            // keeps the material it already has.
            if (DA.GetData(3, ref ghMaterial))
            {
                matchCroSec.setMaterial(ghMaterial.Value);
            }

            DA.SetData(0, new GH_CrossSection(matchCroSec));
            // On success the Info output is set to an empty string rather than left unset.
            DA.SetData(1, new GH_String(string.Empty));
        }
    } // class
}
