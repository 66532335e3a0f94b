/*
 * Selects cross sections from an input list, or from the default table, by index, by a case- and
 * space-insensitive name, or by a regular expression after '&'. A context-menu toggle,
 * _useFuzzySearch, adds a closest-name fallback when the exact name lookup fails. The toggle is
 * saved and restored through Write and Read. SolveInstance reads all inputs, resolves the
 * selection, attaches identifiers, color and material, then outputs the wrapped results. An empty
 * match is reported as a remark with an empty output instead of an exception. A failed
 * default-table read gives a warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using System.Windows.Forms;
using GH_IO.Serialization;
using IGH_Goo = Grasshopper.Kernel.Types.IGH_Goo;
using GH_String = Grasshopper.Kernel.Types.GH_String;
using GH_Colour = Grasshopper.Kernel.Types.GH_Colour;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Is used to set the list of valid cross sections of an element type.
    /// </summary>
    public class Component_CroSec_Select_5 : GH_Component
    {
        private const string DefaultIndex = "0";
        /// <summary>
        /// Normalized name to list position. It is cleared at the start of each run and rebuilt
        /// lazily by findCroSecByName.
        /// </summary>
        private Dictionary<string, int> _crosecIndex;
        /// <summary>
        /// Whether findCroSecByName may fall back to similarity matching. It is false until toggled
        /// or read from a saved document.
        /// </summary>
        private bool _useFuzzySearch;

        public Component_CroSec_Select_5()
            : base(Resources._CrossSectionSelector_Quadaria3D_, Resources._CroSecSelect,
                Resources._LetsYouSelectCrossSectionsByNameOrRegularExpressionFromAListOfCrossSections,
                CategoryName.name(), SubCategoryName.crosec())
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("633B1406-3557-4122-8B69-B18B05C514CF");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.CrossSectionTable;

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            // The check mark reflects the current setting each time the menu opens.
            ToolStripMenuItem item = GH_DocumentObject.Menu_AppendItem(menu, "Use fuzzy name search");
            item.Checked = _useFuzzySearch;
            item.Click += OnToggleFuzzySearchClicked;
            item.ToolTipText = "Allow approximate matches when selecting cross sections by name.";
        }

        private void OnToggleFuzzySearchClicked(object sender, EventArgs e)
        {
            // Expiring the solution reruns SolveInstance, so the outputs follow the new setting at
            // once.
            _useFuzzySearch = !_useFuzzySearch;
            ExpireSolution(true);
        }

        public override bool Write(GH_IWriter writer)
        {
            // Save preferences
            bool result = base.Write(writer);
            // The key must match the one Read looks for, or the setting is lost on reload.
            writer.SetBoolean("UseFuzzySearch", _useFuzzySearch);
            return result;
        }

        public override bool Read(GH_IReader reader)
        {
            // Load preferences
            bool result = base.Read(reader);

            bool useFuzzy = false;
            // Documents saved without this key leave the field at its default of false.
            if (reader.TryGetBoolean("UseFuzzySearch", ref useFuzzy))
            {
                _useFuzzySearch = useFuzzy;
            }

            return result;
        }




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
            // The cached name index is cleared on every iteration, since the input list may differ.
            _crosecIndex = null;

            var info = string.Empty;
            var inGhCrosecs = new List<GH_CrossSection>();
            var dataRead = da.GetDataList(0, inGhCrosecs);

            IGH_Goo selelem = new GH_String(DefaultIndex);
            da.GetData(1, ref selelem);

            var ids = new List<IGH_Goo>();
            var haveIds = da.GetDataList(2, ids);

            var color = new GH_Colour();
            var haveColor = da.GetData(3, ref color);

            var material = new GH_FemMaterial();
            var haveMaterial = da.GetData(4, ref material);

            // No connected list means selecting from the default table.
            if (!dataRead)
            {
                try
                {
                    inGhCrosecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    // Unlike a missing match, a failed table read stops the run with a warning and
                    // no output.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not read default cross section table.");
                    return;
                }
            }

            // Collects the no-match message so that it is reported as a remark instead of thrown.
            MessageLogger logger = new MessageLogger();            
            
            var outCroSecs = new List<CroSec>();

            // try converting to string
            var inCrosecName = string.Empty;
            var inCrosecIndex = 0;
            // A numeric input is taken as a list position before any name handling. A position
            // outside the list throws from the indexer.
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
                    // An exact name lookup comes first; fuzzy matching is tried inside
                    // findCroSecByName only when the exact lookup fails and the toggle is on.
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
                        // The pattern is the text after '&'; for '&^HEB' it is '^HEB'.
                        r = new System.Text.RegularExpressions.Regex(regexString);
                    }
                    catch (Exception e)
                    {
                        // The throw ends the run before info reaches the Info output.
                        info += "Error in regular expression '" + regexString
                                                                + "':\n" + e.Message + "\n";

                        throw new Quadaria.Models.ModelException(info);
                    }

                    // Pattern matching uses the raw name, so it is case-sensitive and never uses
                    // the fuzzy fallback.
                    foreach (var crosecGh in inGhCrosecs)
                        if (r.IsMatch(crosecGh.Value.name))
                            outCroSecs.Add(crosecGh.Value.Clone());
                }

                // Recorded as a warning in the logger, and the run goes on with an empty list.
                if (outCroSecs.Count == 0)
                    logger.Add("Could not find cross sections that match '"
                                        + inCrosecName + "'", ErrorLevel.Warning);
            }
            else
            {
                throw new Exception("Wrong type in input-plug 'Name|Ind'");
            }

            // The logged warnings appear on the component at Remark level.
            if (logger.ErrorLevel==ErrorLevel.Warning)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, logger.Warnings());
            }
            
            // check input ids
            var elIDs = new List<string>();
            // Items that TryConvertElementIDOld rejects are dropped.
            if (haveIds)
                elIDs = ids.SelectWhere(i =>
                    {
                        var success = i.TryConvertElementIDOld(out var id);
                        return (success, id);
                    })
                    .ToList();
            // With no usable identifiers, one empty identifier is attached.
            if (!elIDs.Any()) elIDs.Add(DefaultID);
            Utils.setElemIDsAtCroSecs(outCroSecs, elIDs);

            // The given color is set on every selected cross section as a nullable Color.
            if (haveColor)
            {
                Color? col = color.Value;
                foreach (var crosec in outCroSecs)
                    crosec.color = col;
            }

            // Without a connected material, the existing material is kept.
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
        /// Normalizes the query and the list names to lowercase without spaces. It builds the
        /// dictionary once per run, and the last duplicate name wins. An exact key hit returns its
        /// position.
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
                    _crosecIndex[crosecName] = i;
                }
            }

            if (_crosecIndex.TryGetValue(name, out var k))
                return k;

            // With fuzzy search off, an unknown name gives -1 and the caller adds nothing.
            if (!_useFuzzySearch)
                return -1;

            // Reached only after the exact lookup misses.
            return findCroSecByNameFuzzy(name, inGHCrosecs);
        }

        /// <summary>
        /// Scans every list name and returns the position of the highest
        /// StringUtil.GetStringSimilarity score against the normalized query.
        /// </summary>
        private int findCroSecByNameFuzzy(string name, List<GH_CrossSection> inGHCrosecs)
        {
            // An empty query returns -1 instead of scoring every name against nothing.
            if (string.IsNullOrWhiteSpace(name))
                return -1;

            string searchNormalized = name.Replace(" ", string.Empty).ToLower();

            int bestIndex = -1;
            double bestScore = 0;

            for (int i = 0; i < inGHCrosecs.Count; i++)
            {
                var candidateName = inGHCrosecs[i].Value.name;
                // Null or empty names are skipped, so they can never be chosen.
                if (string.IsNullOrEmpty(candidateName)) continue;

                candidateName = candidateName.Replace(" ", string.Empty).ToLower();
                double score = StringUtil.GetStringSimilarity(searchNormalized, candidateName);
                // The comparison is strictly greater, so on a tie the earlier list position is
                // kept. When no name scores above 0, bestIndex stays -1 and nothing is selected.
                if (score > bestScore)
                {
                    bestScore = score;
                    bestIndex = i;
                }
            }

            return bestIndex;
        }

        /// <summary>
        /// The empty identifier attached when no element identifiers are supplied.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
    }
}
