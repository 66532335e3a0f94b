/*
 * Defines the Grasshopper parameter that holds `GH_CrossSection` items and can keep persistent
 * data. Incoming `CroSec` objects are wrapped directly. Text is turned into a section by
 * `CroSec.FromString`, which is given the name lookup of `Default_CroSec_Table`, so the first text
 * cast loads that default table. The singular and plural prompts both cancel, so no value can be
 * picked interactively.
 */
using System;
using System.Collections.Generic;
using Quadaria.CrossSections;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.HTML;
using GH_IO.Serialization;

using Quadaria.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.CrossSections
{
  public class Param_CrossSection :
    GH_PersistentParam<GH_CrossSection>
  {
    #region Constructor
    public Param_CrossSection()
      : base(new GH_InstanceDescription(
             "Cross-section (CyveBex)",
             "CroSec",
             "Cross-section properties of a beam or shell",
             GHopper.Utilities.CategoryName.name(),
             GHopper.Utilities.SubCategoryName.parameter()))
    {
    }
    #endregion Constructor

    #region IGH_Component Implementation

    public override Guid ComponentGuid => new Guid("{DF2B3A26-B03F-44d5-9516-C4E7668D3E7A}");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.ParamsCrossSection;

    protected override string HtmlHelp_Source()
    {
      var fmt = new GH_HtmlFormatter(this)
      {
        Title = "Cross section (CyveBex)",
        Description = "Represents a cross section to be used for a finite element",
        ContactURI = "support@structures.example"
      };
      fmt.AddRemark("A cross section is defined by its type of shape and geometric properties that define it.",
                      GH_HtmlFormatterPalette.Normal, GH_HtmlFormatterPalette.Dark);
      fmt.AddRemark("Cross sections can have a family name. The family name defines the group of cross sections from which the the most appropriate on is chosen in case of cross section optimization ",
                      GH_HtmlFormatterPalette.Normal, GH_HtmlFormatterPalette.Dark);
      return fmt.HtmlFormat();
    }

    #endregion IGH_Component Implementation

    #region IGH_PersistentGeometryParam Implementation
    /// <summary>
    /// Supplies the empty item that Grasshopper fills when restoring persistent data.
    /// </summary>
    protected override GH_CrossSection InstantiateT() => new GH_CrossSection();

    protected override GH_CrossSection PreferredCast(object data)
    {
      if (data is CroSec crosec)
      {
        return new GH_CrossSection(crosec);
      }

      if (data is GH_String str)
      {
        // Text such as a section name is resolved with the default table's name and "country.name"
        // keys. Accessing `Instance` here can trigger the one-time file read.
        return new GH_CrossSection(CroSec.FromString(str.Value, Default_CroSec_Table.Instance.nameToCroSec));
      }

      // Any other type is declined here, so this method converts no other kind of input.
      return null;
    }

    protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_CrossSection> values)
    {
      // Cancel means the parameter's "set multiple" menu action never collects values.
      return GH_GetterResult.cancel;
    }

    protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_CrossSection value)
    {
      return GH_GetterResult.cancel;
    }

    #endregion IGH_PersistentGeometryParam Implementation
  }
}
