/*
 * Defines the Grasshopper parameter that carries cross sections as GH_CrossSection items, with
 * persistent storage, help text and an icon. Raw CroSec objects are wrapped on input, and setting
 * values manually through the prompt menus is refused.
 */
using System;
using System.Collections.Generic;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Quadaria.GHopper.CrossSections;

namespace Quadaria.CrossSections
{
    public class Param_CrossSection : GH_PersistentParam<GH_CrossSection>
    {
        public Param_CrossSection()
            : base(
                new GH_InstanceDescription(
                    "Cross-section (quadaria)", 
                    "CroSec",
                    "Cross-section properties of a beam or shell; definition of joints for a beam",
                    "Quadaria",
                    " Params")) { }

        // description of the component, that appears in the assistancy
        protected override string HtmlHelp_Source()
        {
            // Builds the help page shown for this parameter from a title, a description and two
            // remarks.
            GH_HtmlFormatter htmlf = new GH_HtmlFormatter(this);

            htmlf.Title = "Cross section (quadaria)";
            htmlf.Description = "Represents a cross section to be used for a finite element";
            htmlf.ContactURI = "info@structures.example";
            htmlf.AddRemark("A cross section is defined by its type of shape and geometric properties that define it.", GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.White);
            htmlf.AddRemark("Cross sections can have a family name. The family name defines the group of cross sections from which the the most appropriate on is chosen in case of cross section optimization ", GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.White);


            return htmlf.HtmlFormat();
        }

        protected override GH_CrossSection InstantiateT()
        {
            // Grasshopper uses this blank instance whenever it needs a fresh item, for example
            // before reading one from a file.
            return new GH_CrossSection();
        }

        protected override GH_CrossSection PreferredCast(object data)
        {
            // Only a CroSec is wrapped. Any other object returns null, which leaves conversion to
            // GH_CrossSection.CastFrom, and that method refuses everything.
            if (data is CroSec)
                return new GH_CrossSection((CroSec)data);
            
            return null;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_CrossSection> values)
        {
            // Both prompts return cancel, so the set-one and set-multiple menu items never change
            // the stored data.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_CrossSection value)
        {
            return GH_GetterResult.cancel;
        }

        public override Guid ComponentGuid
        {
            // Saved documents identify this parameter by this Guid, so it must stay unchanged.
            get { return new Guid("{DF2B3A26-B03F-44d5-9516-C4E7668D3E7A}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.ParamsCrossSection;
            }
        }
    }
}
