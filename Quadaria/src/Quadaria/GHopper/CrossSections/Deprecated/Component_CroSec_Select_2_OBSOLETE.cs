/*
 * Selects cross sections from a supplied list by list index, by a name compared without case or
 * spaces, or by a regular expression written after a leading '&'. When no list is connected, it
 * selects from the default table instead. SolveInstance gathers the matches, attaches element
 * identifiers and, when one is given, a material, then wraps the results for the output. Name
 * lookups go through findCroSecByName, which fills the crosec_index dictionary on first use.
 * SolveInstance clears that field at the start of each run, so the dictionary is built from the
 * current input list. A bad pattern or an empty match ends the run with an exception instead of
 * giving an empty output.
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
    public class Component_CroSec_Select_2_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Maps each normalized name (lowercase, spaces removed) to its position in the input list.
        /// It stays null until findCroSecByName first needs it during a run.
        /// </summary>
        private Dictionary<string, int> crosec_index;

        public Component_CroSec_Select_2_OBSOLETE()
            : base("Cross Section Selector (Quadaria3D)", "CroSecSelect",
                "Lets you select cross sections by name or regular expression from a list of cross sections.",
                CategoryName.name(), SubCategoryName.crosec())
        {
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component in saved documents by this GUID, so it must not
            // change if existing files are to load it.
            get { return new Guid("{4B4D2A32-C803-4448-96BA-8EB1BA59F189}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar, while documents that already
            // contain it still load.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.CrossSectionTable; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(),
                "Cross sections", "CroSec",
                "Input list of cross sections for the selection. " +
                "If nothing is given the default cross section table is used.",
                GH_ParamAccess.list);
            // Optional so that an unconnected list falls through to the default table in
            // SolveInstance.
            Params.Input[0].Optional = true;

            pManager.AddGenericParameter(
                "Name or list index of cross section", "Name|Ind",
                "Names of cross sections to select " +
                    "(e.g. 'HEA100') or indexes of cross sections in list. " +
                    "Cross section names are case-sensitive. " +
                    "Everything that comes after '#' is comment. " +
                    "The first cross section whose name matches is selected. " +
                    "Regular expressions start with '&'.",
                GH_ParamAccess.item);
            // When this input is left empty, SolveInstance keeps its preset string default_index.
            Params.Input[1].Optional = true;

            // element IDs/beams
            pManager.AddGenericParameter(
                "Elements|Identifiers", "Elems|Ids",
                "Identifiers of beams or beams with identifiers " +
                    "to attach a cross section to. " +
                "In case there are more cross sections than element identifiers the last element identifier will " +
                "be copied according to the longest list principle. " +
                "In case there are more element identifiers than cross sections, the remaining element identifiers " +
                "get attached to the the last cross section.",
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;

            pManager.AddParameter(new Param_FemMaterial(), "Material", "Material",
                "Material to be used for the cross section. " +
                "If nothing is given the material will not be affected.",
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
                "Cross section");
            pManager.Register_StringParam(
                "Info", "Info", "Information regarding the selection of cross sections.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The name index is rebuilt on every iteration of a solution, so each iteration looks
            // names up in the table built from its own list.
            crosec_index=null;

            String info = String.Empty;
            var in_gh_crosecs = new List<GH_CrossSection>();
            // GetDataList returns false when nothing usable arrives, and the default table is read
            // instead. If that read throws, the run ends with no output and no message.
            if (!DA.GetDataList(0, in_gh_crosecs))
            {
                try
                {
                    in_gh_crosecs = GHUtils.readDefaultCrosecTable();
                }
                catch(Exception)
                {
                    return;
                }

            }

            IGH_Goo selelem = new GH_String(default_index);
           
            DA.GetData(1, ref selelem);

            var out_gh_crosec = new List<CroSec> { };
            
            // try converting to string
            String in_crosecname  = String.Empty;
            int in_crosecindex = 0;
            // The integer conversion is tried before the string one, so any input that converts to
            // an integer is used as a list position. A position outside the list makes the list
            // indexer throw.
            if (GHUtils.convert(selelem, ref in_crosecindex))
            {
                out_gh_crosec.Add(in_gh_crosecs[in_crosecindex].Value.Clone());
            }
            else if (GHUtils.convert(selelem, ref in_crosecname))
            {
                //Remove any spaces at start and end of name. Also remove all spaces inside name.
                in_crosecname =
                    StringUtil.LineTrim(StringUtil.RemoveComments(in_crosecname, false), false, false);

                // A plain name goes through the case- and space-insensitive dictionary and yields
                // at most one cross section.
                if (!in_crosecname.StartsWith("&"))
                {
                    in_crosecindex = findCroSecByName(in_crosecname, in_gh_crosecs);
                    if (in_crosecindex >= 0) out_gh_crosec.Add(in_gh_crosecs[in_crosecindex].Value.Clone());

                }
                else
                {
                    // Regular expressions
                    var regex_string = in_crosecname.Substring
                        (1, in_crosecname.Length - 1);
                    // Everything after the leading '&' is the pattern; for '&^HEA' the pattern is
                    // '^HEA'.
                    System.Text.RegularExpressions.Regex r;
                    try
                    {
                        r = new System.Text.RegularExpressions.Regex(regex_string);
                    }
                    catch(Exception e)
                    {
                        // The text is added to info, but the throw ends SolveInstance before the
                        // Info output is set.
                        info += "Error in regular expression '" + regex_string
                            + "':\n" + e.Message + "\n";

                        throw new Quadaria.Models.ModelException(info);
                    }

                    foreach (var crosec_gh in in_gh_crosecs)
                    {
                        // Unlike the name lookup, this matches against the raw name, so it is
                        // case-sensitive and sees spaces. Every match is added in list order.
                        if (r.IsMatch(crosec_gh.Value.name))
                        {
                            out_gh_crosec.Add(crosec_gh.Value.Clone());
                        }
                    }
                }
                // Covers both the name and the pattern search: an unknown name or a pattern that
                // matches nothing stops the run here.
                if (out_gh_crosec.Count==0)
                {
                    throw new Exception("Could not find cross sections that match '"
                        + in_crosecname + "'");
                }
            }
            else throw new Exception("Wrong type in input-plug 'Name|Ind'");

            // check input ids
            var gooIds = new List<IGH_Goo>();
            var elIdParams = DA.GetDataList(2, gooIds);
            var ids = new List<string>();
            if (elIdParams)
            {
                // SelectWhere keeps only the items that TryConvertElementIDOld accepts, so items
                // that fail to convert are dropped without a message.
                ids = gooIds.SelectWhere(i =>
                    {
                        var success = i.TryConvertElementIDOld(out var id);
                        return (success, id);
                    })
                    .ToList();
            }

            // With no usable identifiers, one empty identifier is attached instead.
            if (!ids.Any()) ids.Add(DefaultID);
            Utils.addElemIDsToCroSecs(out_gh_crosec, ids);
            // Set material
            var  material = new GH_FemMaterial();
            // Without a connected material, the cross sections keep the material they already
            // carry.
            if (DA.GetData(3, ref material))
            {
                foreach (var crosec in out_gh_crosec)
                {
                    crosec.setMaterial(material.Value);
                }
            }

            // populate output GH_CrossSection out_gh_crosecs
            var out_gh_crosecs = new List<GH_CrossSection>();
            foreach(CroSec cs in out_gh_crosec)
            {
                out_gh_crosecs.Add(new GH_CrossSection(cs));
            }

            DA.SetDataList(0, out_gh_crosecs);
            DA.SetData(1, new GH_String(info));
        }

        /// <summary>
        /// Normalizes the query and every list name the same way, lowercase with spaces removed, so
        /// 'HEA 100' and 'hea100' both reach the key 'hea100'. The dictionary is built only while
        /// crosec_index is null, so the list passed in must be the one it was built from in this
        /// run. When two names normalize alike, the later list position overwrites the earlier one.
        /// Returns -1 when there is no match.
        /// </summary>
        private int findCroSecByName(string name, List<GH_CrossSection> in_gh_crosecs)
        {
            name = name.Replace(" ", string.Empty);
            name = name.ToLower();

            // build the name index
            if (crosec_index == null)
            {
                crosec_index = new Dictionary<string, int>();
                for (int i = 0; i < in_gh_crosecs.Count; i++)
                {
                    var crosec_name = in_gh_crosecs[i].Value.name;
                    crosec_index[crosec_name.ToLower().Replace(" ", string.Empty)] = i;
                }
            }

            if (crosec_index.TryGetValue(name, out int k))
            {
                return k;
            }
            return -1;
        }

        /// <summary>
        /// The empty identifier attached when no element identifiers are supplied.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
        /// <summary>
        /// The Name|Ind value used when that input is empty.
        /// </summary>
        private static string default_index="0";
    }
}
