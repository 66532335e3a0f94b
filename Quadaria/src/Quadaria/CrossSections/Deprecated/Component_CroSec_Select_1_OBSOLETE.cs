/*
 * A hidden Grasshopper component that picks cross sections from a list, or from the default table
 * when none is connected. The Name|Ind input is read either as a list index, as a name looked up
 * case-insensitively, or as a regular expression after a leading '&'. The chosen sections are
 * cloned, their element identifiers are cleared and replaced by the ones given, and they are
 * output. The name lookup uses an index cached in fields, which SolveInstance discards at the
 * first iteration of each solution.
 */
namespace Quadaria.CrossSections.Deprecated
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Quadaria.CrossSections;
    using Quadaria.Models;
    using Quadaria.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;

    public class Component_CroSec_Select_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Maps each lowercased cross-section name to its position in crosec_index_list. It is null
        /// until the first name lookup after a reset.
        /// </summary>
        private Dictionary<string, int> crosec_index;
        /// <summary>
        /// The list the index was built from, compared by reference to decide whether to rebuild.
        /// </summary>
        private List<GH_CrossSection> crosec_index_list;
        private static string default_name = "RO114.3/4";
        private static string default_beamId = "";

        public Component_CroSec_Select_1_OBSOLETE() : base("Cross Section Selector (quadaria)", "CroSecSelect", "Lets you select cross sections by name or regular expression from a list of cross sections.", "Quadaria", "Cross Section")
        {
        }

        /// <summary>
        /// Removes spaces from the query and lowercases it, then looks it up in the cached index
        /// and returns the list position, or -1 when there is no match. Index keys are only
        /// lowercased. When two entries share a lowercased name, the later position overwrites the
        /// earlier one.
        /// </summary>
        private int findCroSecByName(string name, List<GH_CrossSection> in_gh_crosecs)
        {
            name = name.Replace(" ", string.Empty);
            name = name.ToLower();
            // The index is built from the list seen at the lookup. It is rebuilt whenever a
            // different cross-section list is passed in.
            if (this.crosec_index == null || !object.ReferenceEquals(this.crosec_index_list, in_gh_crosecs))
            {
                this.crosec_index_list = in_gh_crosecs;
                this.crosec_index = new Dictionary<string, int>();
                for (int j = 0; j < in_gh_crosecs.Count; j++)
                {
                    this.crosec_index[in_gh_crosecs[j].Value.name.ToLower()] = j;
                }
            }
            int num2 = 0;
            if (this.crosec_index.TryGetValue(name, out num2))
            {
                return num2;
            }
            return -1;
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Element identifiers default to a single empty string. The other two inputs are
            // optional, and the cross-section list falls back on the default table.
            pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of elements to attach cross section to", GH_ParamAccess.list, default_beamId);
            pManager.AddGenericParameter("Name or list index of cross section", "Name|Ind", "Names of cross sections to select (e.g. 'HEA100') or indexes of cross sections in list. Cross section names are case-sensitive. Everything that comes after '#' is comment. The first cross section whose name matches is selected. Regular expressions start with '&'.", GH_ParamAccess.item);
            base.Params.Input[1].Optional = true;
            pManager.AddParameter(new Param_CrossSection(), "Cross sections", "CroSecs", "Input list of cross sections for the selection.", GH_ParamAccess.list);
            base.Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
            pManager.Register_StringParam("Info", "Info", "Information regarding the selection of cross sections.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Drops the cached name index at the start of each solution.
            if (DA.Iteration == 0)
            {
                this.crosec_index = null;
            }
            string str = "";
            List<GH_String> data = new List<GH_String>();
            if (!DA.GetDataList<GH_String>(0, data))
            {
                data.Add(new GH_String(default_beamId));
            }
            // Stays at the default name when Name|Ind is unconnected.
            IGH_Goo target = new GH_String(default_name);
            DA.GetData<IGH_Goo>(1, ref target);
            List<GH_CrossSection> in_gh_crosecs = new List<GH_CrossSection>();
            if (!DA.GetDataList<GH_CrossSection>(2, in_gh_crosecs))
            {
                // If the default table cannot be read, the component returns without setting any
                // output.
                try
                {
                    in_gh_crosecs = Utils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }
            }
            List<CroSec> list2 = new List<CroSec>();
            string name = "";
            int ind = 0;
            // An integer input is used directly as a list index. No match check follows, and an
            // index out of range fails in the list indexer.
            if (Utils.convert(target, ref ind))
            {
                list2.Add((CroSec) in_gh_crosecs[ind].Value.Clone());
            }
            else
            {
                if (!Utils.convert(target, ref name))
                {
                    throw new Exception("Wrong type in input-plug 'Name|Ind'");
                }
                // The comment is stripped before the '&' test, so a leading '&' still marks a
                // regular expression.
                name = Utils.removeComment(name);
                if (!name.StartsWith("&"))
                {
                    ind = this.findCroSecByName(name, in_gh_crosecs);
                    if (ind >= 0)
                    {
                        list2.Add((CroSec) in_gh_crosecs[ind].Value.Clone());
                    }
                }
                else
                {
                    // Everything after '&' is the pattern. IsMatch is unanchored and
                    // case-sensitive, so "&HEA" matches "HEA100" and also any name that contains
                    // HEA elsewhere.
                    string input = name.Substring(1, name.Length - 1);
                    Regex regex = null;
                    try
                    {
                        regex = new Regex(input);
                    }
                    catch (Exception exception)
                    {
                        object obj2 = str;
                        str = obj2 + "Error in regular expression '" + input + "':\n" + exception.Message + "\n";
                        // An invalid pattern throws a ModelException whose text includes the
                        // parser's message.
                        throw new ModelException(str);
                    }
                    foreach (GH_CrossSection section in in_gh_crosecs)
                    {
                        if (regex.IsMatch(section.Value.name))
                        {
                            list2.Add((CroSec) section.Value.Clone());
                        }
                    }
                }
                // Both name and pattern lookups must find at least one section; otherwise an
                // exception is thrown.
                if (list2.Count == 0)
                {
                    throw new Exception("Could not find cross sections that match '" + name + "'");
                }
            }
            List<GH_CrossSection> crosecs = new List<GH_CrossSection>();
            foreach (CroSec sec in list2)
            {
                // Clones lose their element identifiers before the new ones are attached below.
                sec.clearElemIds();
                crosecs.Add(new GH_CrossSection(sec));
            }
            // A single section receives every identifier. With several sections, the identifiers
            // are first stretched to list2.Count entries by Utils.blowUp, and section i gets
            // identifier i.
            if (list2.Count == 1)
            {
                foreach (GH_String str3 in data)
                {
                    list2[0].AddElemId(str3.Value);
                }
            }
            else
            {
                Utils<GH_String>.blowUp(data, list2.Count);
                for (int i = 0; i < list2.Count; i++)
                {
                    list2[i].AddElemId(data[i].Value);
                }
            }
            DA.SetDataList(0, crosecs);
            DA.SetData(1, new GH_String(str));
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("{DC8FC5DF-EE1A-4799-9FCD-4BCBFFD3CB7E}");
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps this component off the toolbar.
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_CrossSectionTable;
            }
        }
    }
}
