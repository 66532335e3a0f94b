/*
 * Picks, for one beam cross section, the candidate with the smallest area A among those for which
 * isStrongerThan against it returns true, and outputs the input converted to that candidate.
 * Candidates come from the wired list, or from the default cross section table when no list is
 * wired. On success output 0 gets the converted section and Info is empty. Each failure path that
 * posts a warning also writes it to Info and leaves output 0 unset.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.CrossSections;

namespace Quadaria.CrossSections.GUI
{
    /// <summary>
    /// quadaria cross section component that returns for a given cross section the best matching
    /// cross section from a list of cross sections. The matched cross section is stronger
    /// than the given cross section in all aspects of strength while consuming a minimum of material.
    /// </summary>
    public class Component_CroSec_Match : GH_Component
    {
        /// <summary>
        /// Registers the component under Quadaria/Cross Section; it starts with its preview hidden.
        /// </summary>
        public Component_CroSec_Match() : base("Cross Section Matcher (quadaria)", "CSMatch", "Returns for a cross section the best fitting cross section contained in a given list. The matched cross section is equal or better in all mechanical aspects at minimum weight.", "Quadaria", "Cross Section")
        {
            // Hidden turns off the viewport preview of this component's output.
            this.Hidden = true;
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(), "Match Cross section", "MatchCS", "Cross section to be matched", GH_ParamAccess.item);
            pManager.AddParameter(new Param_CrossSection(), "Cross sections", "CroSecs", "List of cross sections to select from.", GH_ParamAccess.list);
            // When this optional list is not connected, SolveInstance falls back to the default
            // cross section table.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Best fitting cross section");
            pManager.Register_StringParam("Info", "Info", "Information regarding the matching procedure.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_CrossSection gh_CroSec = null;
            List<GH_CrossSection> gh_CroSecs = new List<GH_CrossSection>();
            if (!DA.GetData(0, ref gh_CroSec)) return;
            // Only beam cross sections can be matched; any other kind gives null here and ends the
            // solve with a warning.
            CroSec_Beam cs_in = gh_CroSec.Value as CroSec_Beam;
            if (cs_in == null)
            {
                string message0 = "Cross section '" + gh_CroSec.Value.name + "' to be converted is not a beam cross section.";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message0);
                DA.SetData(1, new GH_String(message0));
                return;
            }

            // GetDataList returns false when no list was supplied, and the default table is read
            // instead; if reading it throws, the solve ends with no output and no message.
            if (!DA.GetDataList(1, gh_CroSecs))
                try
                {
                    gh_CroSecs = Utilities.Utils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }

            CroSec_Beam cs_best = null;
            // Non-beam entries are skipped. The strict comparison keeps the first candidate found
            // when areas tie: with passing candidates of A 40, 30, 30, the first of the two with A
            // 30 wins.
            foreach (GH_CrossSection gh_cs_i in gh_CroSecs)
            {
                CroSec_Beam cs_i = gh_cs_i.Value as CroSec_Beam;
                if (cs_i != null && cs_i.isStrongerThan(cs_in))
                {
                    if (cs_best == null || cs_best.A > cs_i.A) cs_best = cs_i;
                }
            }

            if (cs_best == null)
            {
                string message2 = "All cross sections in the selection list are weaker than the given cross section '" + cs_in.name + "'";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message2);
                DA.SetData(1, new GH_String(message2));
                return;
            }

            // The output is what ConvertTo returns for the input and the chosen candidate, not the
            // candidate object itself.
            cs_in = cs_in.ConvertTo(cs_best);

            // output
            DA.SetData(0, new GH_CrossSection(cs_in));
            // An empty Info string marks a successful match.
            DA.SetData(1, new GH_String("")); // output: string info
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_MatchCrossSection;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper finds this component type in saved documents by this Guid, so changing
            // it stops existing definitions from locating it.
            get { return new Guid("{6CAEC450-D13A-4A63-BBA8-2EE2EF2DB79F}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }
    }
}
