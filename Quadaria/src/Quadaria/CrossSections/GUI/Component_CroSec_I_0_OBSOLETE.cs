/*
 * Builds an I-shaped cross section from seven optional dimension inputs plus element identifiers,
 * a family and a name, and returns it as a single cross-section output. RegisterInputParams turns
 * the stored defaults into the user's display unit so they appear as parameter defaults.
 * SolveInstance reads all inputs through a shared helper, creates a CroSec_I, attaches every
 * identifier, sets the output and then checks the dimensions. The component is hidden from the
 * toolbar, but it keeps a fixed GUID, which is how Grasshopper matches it in saved definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.Geometry;

using Grasshopper.Kernel.Parameters;
using feb = Quadaria.Utilities.fbh;

namespace Quadaria.CrossSections.GUI
{
  // obsolete because wrongly names "CroSec" instead of "CroSec_I"
  public class Component_CroSec_I_0_OBSOLETE : GH_Component
  {
    static string default_beamId = "";
    /// <summary>
    /// The defaults are in this order: height, upper and lower flange width, upper and lower flange
    /// thickness, web thickness and fillet radius. Input registration and the values[0..6] reads in
    /// SolveInstance both depend on this index order.
    /// </summary>
    static double[] default_values = new double[] { 9.6, 10, 10, 0.8, 0.8, 0.5, 0.0 };

    /// <summary>
    /// initialization
    /// </summary>
    public Component_CroSec_I_0_OBSOLETE()
        : base("I-Profile (quadaria)", "I-Profile",
            "Creates I-shaped cross sections.",
            "Quadaria", "Cross Section")
    {
    }

    /// <summary>
    /// input parameters
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory convFac = UnitsConversionFactories.Conv();
      UnitConversion uconv_cm = convFac.cm();

      // cross section parameters to GH_CrossSection
      UnitsConversionFactory Conv = UnitsConversionFactories.CrossConv();
      UnitConversion uconv_cross_cm = Conv.cm();

      // The defaults are read as CrossConv's cm unit, mapped to base units, then converted into
      // the cm display unit of Conv(). The defaults shown to the user therefore follow the current
      // unit setting.
      double[] values_user = uconv_cm.toUnit(uconv_cross_cm.toBase(default_values));

      // add element_id input
      pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of beam to attach cross section to", GH_ParamAccess.list, default_beamId);
      // Each Optional flag targets the parameter just added, by index, so these indices must match
      // the registration order. Inserting an input shifts every later index.
      Params.Input[0].Optional = true;
      // add height input
      pManager.AddNumberParameter("Height" + uconv_cm.unitB, "Height", "Height " + uconv_cm.unitB + " of cross-section.",
          GH_ParamAccess.item, values_user[0]);
      Params.Input[1].Optional = true;
      // add upper web width
      pManager.AddNumberParameter("Upper Flange Width" + uconv_cm.unitB, "Upper Width",
          "Width " + uconv_cm.unitB + " of upper flange if >0.",
          GH_ParamAccess.item, values_user[1]);
      Params.Input[2].Optional = true;

      // add lower web width input
      pManager.AddNumberParameter("Lower Flange Width" + uconv_cm.unitB, "Lower Width",
          "Width " + uconv_cm.unitB + " of lower flange if >0.",
          GH_ParamAccess.item, values_user[2]);
      Params.Input[3].Optional = true;
      // add upper web height input
      pManager.AddNumberParameter("Upper Flange Thickness" + uconv_cm.unitB, "Upper Thick",
          "Thickness " + uconv_cm.unitB + " of upper flange if >0.",
          GH_ParamAccess.item, values_user[3]);
      Params.Input[4].Optional = true;

      // add lower web height input
      pManager.AddNumberParameter("Lower Flange Thickness" + uconv_cm.unitB, "Lower Thick",
          "Thickness " + uconv_cm.unitB + " of lower flange if >0.",
          GH_ParamAccess.item, values_user[4]);
      Params.Input[5].Optional = true;
      // add web height input
      pManager.AddNumberParameter("Web Thickness" + uconv_cm.unitB, "Web Thick",
          "Thickness " + uconv_cm.unitB + " of web if >0.",
          GH_ParamAccess.item, values_user[5]);
      Params.Input[6].Optional = true;
      // add fillet
      pManager.AddNumberParameter("Fillet Radius" + uconv_cm.unitB, "Fillet Radius",
          "Radius of fillet " + uconv_cm.unitB + " of rolled cross section where web and flange meet.",
          GH_ParamAccess.item, values_user[6]);
      Params.Input[7].Optional = true;

      // optional for description and optimization
      pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, "");
      Params.Input[8].Optional = true;
      pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, "");
      Params.Input[9].Optional = true;

    }

    /// <summary>
    /// output parameters
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(),
          "Cross section", "CroSec", "Cross section");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory Conv = UnitsConversionFactories.Conv();
      UnitConversion uconv_cm = Conv.cm();

      List<string> ElemIds;
      double[] values;
      string name, family;
      // The helper receives default_values and fills the identifier list, the seven dimensions (in
      // the same order as default_values), the family and the name.
      Utils.readCroSecDataFromComponent_deprecated(DA, default_values, out ElemIds, out values, out family, out name);


      double h = values[0];
      double b1 = values[1];
      double b2 = values[2];
      double t1 = values[3];
      double t2 = values[4];
      double tw = values[5];
      double r = values[6];

      // create cross section object
      CroSec_I cs = new CroSec_I(family, name, "", h, b1, b2, t1, t2, tw, r);

      // Every identifier is attached to the one new cross section. An empty list leaves it with no
      // element ids.
      foreach(string id in ElemIds)
        cs.AddElemId(id);

      // The cross section is output before validation, so inputs that raise an error message still
      // produce a cross section.
      DA.SetData(0, new GH_CrossSection(cs));

      // error handling
      {
        bool val_warning = false;
        string val_warning_msg = "";
        GH_RuntimeMessageLevel val_warning_level = GH_RuntimeMessageLevel.Warning;

        // The checks form an else-if chain, so only the first failing condition is reported. The
        // first two are errors and the third is only a warning. Example: h = 1.5 with t1 = t2 =
        // 0.8 passes the first two checks, then 1.5 <= 1.6 raises the warning.
        if (h <= 0)
        {
          val_warning_msg = "Height of profile is <= 0" + uconv_cm.unitB + ".";
          val_warning_level = GH_RuntimeMessageLevel.Error;
          val_warning = true;
        }
        else if ((tw <= 0) && (b1 <= 0) && (b2 <= 0))
        {
          val_warning_msg = "Web has zero thickness and flanges zero width.";
          val_warning_level = GH_RuntimeMessageLevel.Error;
          val_warning = true;
        }
        else if ((h <= t1 + t2))
        {
          val_warning_msg = "Height is <= the sum of upper and lower flange thickness.";
          val_warning = true;

        }
        if ((val_warning) && (val_warning_msg != ""))
          AddRuntimeMessage(val_warning_level, val_warning_msg + " May cause errors in exported models.");
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{BC82814B-329C-4D98-A648-B1E30025A51F}"); }
    }


    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Quadaria.Properties.Resources.QuadariaIcon_IProfile; }
    }

  }
}
