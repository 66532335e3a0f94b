/*
 * Selects cross sections from an input list by list index, by a case- and space-insensitive name,
 * or by a regular expression after a leading '&'. When no list is connected, it selects from the
 * default table. SolveInstance reads all five inputs first, then resolves the selection and
 * attaches element identifiers. It applies the optional color and material before wrapping the
 * results for output. Name lookups use findCroSecByName, which builds the _crosecIndex dictionary
 * lazily; SolveInstance resets it to null at the start of each run so it matches the current list.
 * A malformed pattern or an empty match throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Is used to set the list of valid cross sections of an element type.
    /// </summary>
    public class Component_CroSec_Select_4 : GH_Component
    {
        private const string DefaultIndex = "0";
        /// <summary>
        /// Normalized name (lowercase, no spaces) to list position. It is null until the first name
        /// lookup in a run.
        /// </summary>
        private Dictionary<string, int> _crosecIndex;

        public Component_CroSec_Select_4()
            : base(Resources._CrossSectionSelector_Quadaria3D_, Resources._CroSecSelect,
                Resources._LetsYouSelectCrossSectionsByNameOrRegularExpressionFromAListOfCrossSections,
                CategoryName.name(), SubCategoryName.crosec())
        {
            Hidden = true;
        }

        /// <summary>
        /// Saved documents find the component by this GUID, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{9CD0D17F-FC26-455B-A0CF-CB93F982CA0E}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resources.CrossSectionTable;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(), Resources._Cross_minus_Sections, Resources._CroSec,
                Resources._InputListOfCross_minus_SectionsForTheSelectionIfNothingIsGivenTheDefaultCross_minus_SectionTableIsUs,
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;

            pManager.AddGenericParameter(Resources._NameOrListIndexOfCross_minus_Section, Resources._Name_or_Ind,
                Resources._NamesOfCross_minus_SectionsToSelect_EGHEA100_OrIndexesOfCross_minus_SectionsInListCross_minus_Sectio,
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;

            // element IDs/beams
            pManager.AddGenericParameter(Resources._Elements_or_Identifiers, Resources._Elems_or_Ids,
                Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCross_minus_,
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;

            // the color
            pManager.AddColourParameter(Resources._Color, Resources._Color, Resources._ColorOfTheCrossSection,
                GH_ParamAccess.item);
            // Optional: when no color is given, the selected cross sections keep their existing
            // color.
            Params.Input[3].Optional = true;

            pManager.AddParameter(new Param_FemMaterial(), Resources._Material, Resources._Mat,
                Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), Resources._Cross_minus_Section, Resources._CroSec,
                Resources._SelectedCross_minus_Section);
            pManager.Register_StringParam(Resources._Info, Resources._Info,
                Resources._InformationRegardingTheSelectionOfCross_minus_Sections);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // The index is reset on every iteration, since the input list may differ.
            _crosecIndex = null;

            var info = string.Empty;
            var inGhCrosecs = new List<GH_CrossSection>();
            // False when the list input is unconnected or empty, which triggers the default-table
            // fallback below.
            var dataRead = da.GetDataList(0, inGhCrosecs);

            IGH_Goo selelem = new GH_String(DefaultIndex);
            da.GetData(1, ref selelem);

            var ids = new List<IGH_Goo>();
            var haveIds = da.GetDataList(2, ids);

            var color = new GH_Colour();
            var haveColor = da.GetData(3, ref color);

            var material = new GH_FemMaterial();
            var haveMaterial = da.GetData(4, ref material);

            // set cross section and its index from an input cross section name or list index
            var readOk = true;
            // A failing table read only clears readOk, so the run returns with no output and no
            // message.
            if (!dataRead)
                try
                {
                    inGhCrosecs = GHUtils.readDefaultCrosecTable_prior_to_250912();
                }
                catch (Exception)
                {
                    readOk = false;
                }

            if (!readOk) return;

            var outCroSecs = new List<CroSec>();

            // try converting to string
            var inCrosecName = string.Empty;
            var inCrosecIndex = 0;
            // Integer conversion is tried first, so a numeric input is taken as a list position. A
            // position outside the list throws from the indexer.
            if (GHUtils.convert(selelem, ref inCrosecIndex))
            {
                outCroSecs.Add(inGhCrosecs[inCrosecIndex].Value.Clone());
            }
            else if (GHUtils.convert(selelem, ref inCrosecName))
            {
                //Remove any spaces at start and end of name. Also remove all spaces inside name.
                inCrosecName =
                    StringUtil.LineTrim(StringUtil.RemoveComments(inCrosecName, false), false, false);

                if (!inCrosecName.StartsWith("&"))
                {
                    // findCroSecByName returns -1 for an unknown name, so nothing is added and the
                    // empty check below throws.
                    inCrosecIndex = findCroSecByName(inCrosecName, inGhCrosecs);
                    if (inCrosecIndex >= 0) outCroSecs.Add(inGhCrosecs[inCrosecIndex].Value.Clone());
                }
                else
                {
                    // Regular expressions
                    var regexString = inCrosecName.Substring
                        (1, inCrosecName.Length - 1);
                    System.Text.RegularExpressions.Regex r;
                    try
                    {
                        // The pattern is the text after '&'; for '&IPE.*' it is 'IPE.*'.
                        r = new System.Text.RegularExpressions.Regex(regexString);
                    }
                    catch (Exception e)
                    {
                        // The throw ends the run before info reaches the Info output.
                        info += "Error in regular expression '" + regexString
                                                                + "':\n" + e.Message + "\n";

                        throw new Quadaria.Models.ModelException(info);
                    }

                    // Matches the raw, case-sensitive name, spaces included, and adds every hit in
                    // list order.
                    foreach (var crosecGh in inGhCrosecs)
                        if (r.IsMatch(crosecGh.Value.name))
                            outCroSecs.Add(crosecGh.Value.Clone());
                }

                // Reached for both name and pattern searches.
                if (outCroSecs.Count == 0)
                    throw new Exception("Could not find cross sections that match '"
                                        + inCrosecName + "'");
            }
            else
            {
                throw new Exception("Wrong type in input-plug 'Name|Ind'");
            }

            // check input ids
            var elIDs = new List<string>();
            // Only the identifiers that TryConvertElementIDOld accepts are kept; the others are
            // dropped.
            if (haveIds)
                elIDs = ids.SelectWhere(i =>
                    {
                        var success = i.TryConvertElementIDOld(out var id);
                        return (success, id);
                    })
                    .ToList();
            // With no usable identifiers, a single empty identifier is attached instead.
            if (!elIDs.Any()) elIDs.Add(DefaultID);
            Utils.setElemIDsAtCroSecs(outCroSecs, elIDs);

            // The color is lifted to a nullable Color and set on every selected cross section,
            // replacing any color they held.
            if (haveColor)
            {
                Color? col = color.Value;
                foreach (var crosec in outCroSecs)
                    crosec.color = col;
            }

            // The material is set only when one is connected; otherwise the existing material
            // stays.
            if (haveMaterial)
                foreach (var cs in outCroSecs)
                    cs.setMaterial(material.Value);

            // populate output GH_CrossSection out_gh_crosecs
            var outGHcrosecs = new List<GH_CrossSection>();
            foreach (var cs in outCroSecs) outGHcrosecs.Add(new GH_CrossSection(cs));

            da.SetDataList(0, outGHcrosecs);
            da.SetData(1, new GH_String(info));
        }

        /// <summary>
        /// Both the query and the list names are lowercased and stripped of spaces, so 'HEA 100'
        /// finds 'hea100'. The dictionary is built once per run from the list given on first call.
        /// </summary>
        private int findCroSecByName(string name, List<GH_CrossSection> inGHCrosecs)
        {
            name = name.Replace(" ", string.Empty);
            name = name.ToLower();

            if (_crosecIndex == null)
            {
                _crosecIndex = new Dictionary<string, int>();
                for (var i = 0; i < inGHCrosecs.Count; i++)
                {
                    var crosecName = inGHCrosecs[i].Value.name.ToLower();

                    crosecName = crosecName.Replace(" ", string.Empty);
                    // Duplicate normalized names overwrite each other, so the last list position
                    // wins.
                    _crosecIndex[crosecName] = i;
                }
            }

            if (_crosecIndex.TryGetValue(name, out var k)) return k;
            return -1;
        }

        /// <summary>
        /// The empty identifier used when none are supplied.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
    }
}
