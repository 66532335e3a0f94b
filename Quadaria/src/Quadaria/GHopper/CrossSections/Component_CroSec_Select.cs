/*
 * Picks cross sections out of an input list, or out of the default table when none is wired, and
 * outputs clones tagged with element ids, colour and material. SolveInstance reads either an index
 * or a text. Text is matched by normalized name through findCroSecByName, which builds the
 * _crosecIndex cache and falls back to findCroSecByNameFuzzy when the context-menu toggle is on.
 * Text with a leading '&' is instead used as a regular expression over all names. The toggle state
 * lives in _useFuzzySearch, is saved and restored through Write and Read, and flipping it expires
 * the solution so the lookup runs again.
 */
using Grasshopper.Kernel;

namespace Quadaria.GHopper.CrossSections
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Grasshopper.Kernel.Types;
    using Quadaria.CrossSections;
    using Quadaria.GHopper.Materials;
    using Quadaria.GHopper.Utilities;
    using Quadaria.Utilities;

    public class Component_CroSec_Select : GH_Component
    {
        /// <summary>
        /// Used as the single id when no element ids are supplied, so setElemIDsAtCroSecs receives
        /// at least one entry.
        /// </summary>
        private static readonly string DefaultID = String.Empty;
        /// <summary>
        /// Default value of the Name|Ind input, wrapped in a GH_String; GetData replaces it only
        /// when the input supplies data.
        /// </summary>
        private const string DefaultIndex = "0";

        /// <summary>
        /// Cache from normalized name (lower case, spaces removed) to table index. It is rebuilt on
        /// every iteration, because the input table can change between iterations.
        /// </summary>
        private Dictionary<string, int> _crosecIndex;
        /// <summary>
        /// Off by default. When set, a name with no exact match resolves to the most similar table
        /// entry instead of to nothing. It is toggled from the context menu and persisted with the
        /// document.
        /// </summary>
        private bool _useFuzzySearch;

        public Component_CroSec_Select() :
          base(Properties.Resources._CrossSectionSelector_Quadaria3D_, Properties.Resources._CroSecSelect,
              Properties.Resources._LetsYouSelectCrossSectionsByNameOrRegularExpressionFromAListOfCrossSections,
              GHopper.Utilities.CategoryName.name(),
              GHopper.Utilities.SubCategoryName.crosec())
        {
            // Hides the component's preview geometry in the viewport.
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("C006B25D-9AB7-471B-880A-99B82A105BEA");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Properties.Resources.CrossSectionTable;

        /// <summary>
        /// Adds a checkable menu entry whose tick mirrors _useFuzzySearch each time the context
        /// menu is built.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            var toggle = Menu_AppendItem(
                menu,
                "Use fuzzy name search",
                new EventHandler(OnToggleFuzzySearchClicked),
                true,
                _useFuzzySearch);
            toggle.ToolTipText = "Allow approximate matches when selecting cross sections by name.";
        }

        private void OnToggleFuzzySearchClicked(object sender, EventArgs e)
        {
            // Expiring with recompute re-runs SolveInstance, so the new matching mode takes effect
            // immediately.
            _useFuzzySearch = !_useFuzzySearch;
            ExpireSolution(true);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            bool result = base.Write(writer);
            // The key must stay identical to the one Read looks for.
            writer.SetBoolean("UseFuzzySearch", _useFuzzySearch);
            return result;
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            bool result = base.Read(reader);
            bool fuzzy = false;
            // Documents saved without this key keep the field's current value, which is false on a
            // new component.
            if (reader.TryGetBoolean("UseFuzzySearch", ref fuzzy))
            {
                _useFuzzySearch = fuzzy;
            }
            return result;
        }

        /// <summary>
        /// SolveInstance reads inputs by position (0 tables, 1 name/index, 2 ids, 3 colour, 4
        /// material), so the registration order must not change.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(), Properties.Resources._Cross_minus_Sections,
                Properties.Resources._CroSec,
                Properties.Resources._InputListOfCross_minus_SectionsForTheSelectionIfNothingIsGivenTheDefaultCross_minus_SectionTableIsUs,
                GH_ParamAccess.list);
            // Optional so that an empty input falls back to the default cross-section table in
            // SolveInstance.
            Params.Input[0].Optional = true;
            pManager.AddGenericParameter(Properties.Resources._NameOrListIndexOfCross_minus_Section,
                Properties.Resources._Name_or_Ind,
                Properties.Resources._NamesOfCross_minus_SectionsToSelect_EGHEA100_OrIndexesOfCross_minus_SectionsInListCross_minus_Sectio,
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter(Properties.Resources._Elements_or_Identifiers,
                Properties.Resources._Elems_or_Ids,
                Properties.Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCross_minus_,
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;
            pManager.AddColourParameter(Properties.Resources._Color,
                Properties.Resources._Color,
                Properties.Resources._ColorOfTheCrossSection,
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            pManager.AddParameter(new Param_FemMaterial(), Properties.Resources._Material,
              Properties.Resources._Mat,
              Properties.Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
              GH_ParamAccess.item);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), Properties.Resources._Cross_minus_Section,
                Properties.Resources._CroSec,
                Properties.Resources._SelectedCross_minus_Section);
            pManager.Register_StringParam(Properties.Resources._Info, Properties.Resources._Info,
                Properties.Resources._InformationRegardingTheSelectionOfCross_minus_Sections);
        }

        /// <summary>
        /// Each run yields one list. An index or plain name gives a single section, a '&amp;' text
        /// gives every regex match, and a failed match gives an empty list plus a warning.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Reset on every iteration, so each iteration looks names up in its own table.
            _crosecIndex = null;
            string warnings = String.Empty;
            var croSecs = new List<GH_CrossSection>();
            // If the user has not specified any cross sections, use the default table.
            var hasCroSecs = da.GetDataList(0, croSecs);

            IGH_Goo name = new GH_String(DefaultIndex);
            da.GetData(1, ref name);

            var strIds = new List<IGH_Goo>();
            var hasIds = da.GetDataList(2, strIds);

            GH_Colour color = new GH_Colour();
            bool colorREd = da.GetData(3, ref color);
            GH_FemMaterial mat = new GH_FemMaterial();
            bool matREd = da.GetData(4, ref mat);

            // If reading the default table throws, the component reports an error and sets no
            // outputs.
            if (!hasCroSecs)
            {
                try
                {
                    croSecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not read default cross section table.");
                    return;
                }
            }
            var logger = new MessageLogger();
            var selected = new List<CroSec>();

            string indString = String.Empty;
            int index = 0;
            // Choose cross sections
            IGH_Goo ghIndex = name;

            // An integer input selects by position. The chosen entry is cloned so later id, colour
            // and material changes leave the source list untouched.
            if (GHUtils.convert(ghIndex, ref index))
            {
                selected.Add(croSecs[index].Value.Clone());
            }
            else if (GHUtils.convert(ghIndex, ref indString))
            {
                // After RemoveComments and LineTrim, the first character decides the mode: '&'
                // means regular expression, anything else means name lookup.
                indString = StringUtil.RemoveComments(indString).LineTrim();
                if (!indString.StartsWith("&"))
                {
                    // look for cross section by name. Only one will be attached
                    index = findCroSecByName(indString, croSecs);
                    if (index >= 0)
                    {
                        selected.Add(croSecs[index].Value.Clone());
                    }
                }
                else
                {
                    // look for cross sections by regular expression.
                    string threadString = indString.Substring(1, indString.Length - 1);
                    // Example: '&^HE[AB]' gives the pattern '^HE[AB]', which is tested against the
                    // raw, unnormalized name, so matching is case-sensitive and spaces count.
                    System.Text.RegularExpressions.Regex regEx;
                    try
                    {
                        regEx = new System.Text.RegularExpressions.Regex(threadString);
                    }
                    catch (Exception e)
                    {
                        // An invalid pattern aborts the solve with a ModelException carrying the
                        // regex error text.
                        warnings += "Error in regular expression '" + threadString + "':\n" + e.Message + "\n";
                        throw new Quadaria.Models.ModelException(warnings);
                    }
                    foreach (var croSecDenominator in croSecs)
                    {
                        // IsMatch accepts a match anywhere in the name unless the pattern is
                        // anchored; each matching section is cloned before it is added.
                        if (regEx.IsMatch(croSecDenominator.Value.name))
                        {
                            selected.Add(croSecDenominator.Value.Clone());
                        }
                    }
                }
                // Covers both the name and the regex path; the warning reaches the canvas through
                // the logger check below.
                if (selected.Count == 0)
                {
                    logger.Add($"Could not find cross sections that match '{indString}'", ErrorLevel.Warning);
                }
            }
            else
            {
                // Inputs that convert to neither an int nor a string stop the solve with an
                // exception.
                throw new Exception("Wrong type in input-plug 'Name|Ind'");
            }

            if (logger.ErrorLevel == ErrorLevel.Warning)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, logger.Warnings());
            }

            // elements or their ids will get assigned to the cross sections
            var ids = new List<string>();
            if (hasIds)
            {
                // Each item is converted with TryConvertElementIDOld, and SelectWhere receives the
                // success flag together with the converted id.
                ids = strIds.SelectWhere<IGH_Goo, string>(i => ((IGHGooExtensions.TryConvertElementIDOld(i, out string res), res))).ToList();
            }

            if (!ids.Any())
            {
                ids.Add(DefaultID);
            }

            // setElemIDsAtCroSecs decides how the ids are paired with the selected sections.
            selected.setElemIDsAtCroSecs(ids);

            if (colorREd)
            {
                // The same colour goes to every selected section; with no colour wired, existing
                // colours stay as they are.
                Color? col = color.Value;

                // Silently assign to each found CroSec
                foreach (var crosec in selected)
                {
                    crosec.color = col;
                }
            }

            if (matREd)
            {
                foreach (var crosec in selected)
                {
                    // Applied only when a material is wired; otherwise each clone keeps its table
                    // material.
                    crosec.setMaterial(mat.Value);
                }
            }

            var result = new List<GH_CrossSection>();
            foreach (var crosec in selected)
            {
                result.Add(new GH_CrossSection(crosec));
            }

            da.SetDataList(0, result);
            // The Info output carries the warnings text collected during this solve.
            da.SetData(1, new GH_String(warnings));
        }

        /// <summary>
        /// Normalizes the query by dropping spaces and lowercasing, so 'HE A 100' becomes 'hea100',
        /// then looks it up in _crosecIndex. The cache is filled on the first call of a solve,
        /// using the same normalization for every table name. When two names normalize alike, the
        /// later index wins. Returns -1 when nothing matches and fuzzy search is off.
        /// </summary>
        private int findCroSecByName(string name, List<GH_CrossSection> inGHCrosecs)
        {
            name = name.Replace(" ", string.Empty);
            name = name.ToLower();
            if (_crosecIndex == null)
            {
                _crosecIndex = new Dictionary<string, int>();
                for (int i = 0; i < inGHCrosecs.Count; i++)
                {
                    string key = inGHCrosecs[i].Value.name.ToLower().Replace(" ", string.Empty);
                    _crosecIndex[key] = i;
                }
            }

            if (_crosecIndex.TryGetValue(name, out int foundIndex))
            {
                return foundIndex;
            }

            if (!_useFuzzySearch)
            {
                return -1;
            }

            return findCroSecByNameFuzzy(name, inGHCrosecs);
        }

        /// <summary>
        /// Scans every non-empty table name, normalized like the query, and keeps the index with
        /// the highest StringUtil.GetStringSimilarity score. The comparison is strict and starts at
        /// 0.0, so a score of 0 never selects anything and ties keep the earliest entry. Returns -1
        /// for a blank query or when no candidate scores above 0.
        /// </summary>
        private int findCroSecByNameFuzzy(string name, List<GH_CrossSection> inGHCrosecs)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return -1;
            }

            string normalizedName = name.Replace(" ", string.Empty).ToLower();
            int bestIndex = -1;
            double bestScore = 0.0;

            for (int i = 0; i < inGHCrosecs.Count; i++)
            {
                string candidateName = inGHCrosecs[i].Value.name;
                if (string.IsNullOrEmpty(candidateName))
                {
                    continue;
                }

                candidateName = candidateName.Replace(" ", string.Empty).ToLower();
                double score = StringUtil.GetStringSimilarity(normalizedName, candidateName);
                if (score > bestScore)
                {
                    bestScore = score;
                    bestIndex = i;
                }
            }

            return bestIndex;
        }
    }
}
