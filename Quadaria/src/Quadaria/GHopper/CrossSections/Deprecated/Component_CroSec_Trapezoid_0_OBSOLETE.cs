/*
 * Deprecated Grasshopper component that builds a filled trapezoid cross section from a height and
 * upper and lower widths, and attaches it to the given element identifiers. SolveInstance calls
 * readCroSecDataFromComponent_deprecated, which depends on the input order set in
 * RegisterInputParams: identifiers first, then one number per default value, then family and name.
 * The numbers go unchanged into CroSec_Trapezoid. The result is output first, and size problems
 * are reported afterwards as warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class Component_CroSec_Trapezoid_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Empty identifier used when none are supplied, so the cross section still gets one element
    /// entry.
    /// </summary>
    private static string default_beamId = string.Empty;

    /// <summary>
    /// Defaults for height, upper width and lower width, in that order; their count also sets how
    /// many numeric inputs the reader expects.
    /// </summary>
    private static double[] default_values = new double[] { 10, 5, 5 };

    public Component_CroSec_Trapezoid_0_OBSOLETE()
      : base(
        "Trapezoid-Profile (Quadaria3D)", 
        "Trapezoid",
            "Creates filled rectangular, trapezoid and triangular cross sections.",
            CategoryName.name(), SubCategoryName.crosec())
    {
    }

    public override Guid ComponentGuid { get { return new Guid("{567C9F9D-ADFF-40D1-BF20-8F76316BE1A9}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.TrapezoidalProfile; }
    }

    /// <summary>
    /// Reads the inputs by index: 0 is the identifier list, 1 to n are the n numeric values (n =
    /// default_values.Length), n+1 is the family and n+2 is the name. With the three defaults here
    /// the sizes sit at indices 1–3, the family at 4 and the name at 5, matching the registration
    /// order. A different count would shift the family and name indices.
    /// </summary>
    protected static void readCroSecDataFromComponent_deprecated(
      IGH_DataAccess DA, double[] default_values,
      out List<string> beamIDs, out double[] in_params,
      out string family, out string name)
    {
      // extracting BeamIDs from the GH Component
      beamIDs = new List<string>();
      List<GH_String> ghBeamIds = new List<GH_String>();
      // When no identifiers arrive, a single default identifier is used instead.
      if (!DA.GetDataList(0, ghBeamIds))
      {
        ghBeamIds.Add(new GH_String(default_beamId));
      }

      foreach (GH_String ghBeamId in ghBeamIds)
      {
        beamIDs.Add(ghBeamId.Value);
      }

      // extracting cross section definiton values from the GH Component (?)
      int num_params = default_values.Length;
      in_params = new double[num_params];
      for (int i = 0; i < num_params; i++)
      {
        // Seeding with the default keeps that value when GetData supplies none.
        in_params[i] = default_values[i];
        DA.GetData(i + 1, ref in_params[i]);
      }

      // j is the first index after the numeric inputs, e.g. 4 for three values.
      int j = num_params + 1;
      GH_String fml = new GH_String(string.Empty);
      DA.GetData(j, ref fml);
      family = fml.Value;

      GH_String tpn = new GH_String(string.Empty);
      DA.GetData(j + 1, ref tpn);
      name = tpn.Value;
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      var _conv = UnitsConversionFactory.Conv();
      UnitConversion length_lConv = _conv.cm();
      UnitConversion length_l = _conv["cm"];
      // Defaults are converted to base units by the "cm" converter and then into length_lConv's
      // unit, to serve as input defaults.
      double[] values = length_lConv.toUnit(length_l.toBase(default_values));

      pManager.AddTextParameter("Element Identifiers", "ElemIds", 
        "List of identifiers of beams to attach cross section to",
       GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      // unitB is appended to names and descriptions as the unit label.
      pManager.AddNumberParameter("Height" + length_lConv.unitB, 
        "Height", "Height " + length_lConv.unitB + " of cross-section.", GH_ParamAccess.item, values[0]);
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Upper Flange Width" + length_lConv.unitB, 
        "Upper Width", "Width " + length_lConv.unitB + " of upper flange.", GH_ParamAccess.item, values[1]);
      Params.Input[2].Optional = true;

      pManager.AddNumberParameter("Lower Flange Width" + length_lConv.unitB, 
        "Lower Width", "Width " + length_lConv.unitB + " of lower flange.", GH_ParamAccess.item, values[2]);
      Params.Input[3].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family", 
        "Family name of cross section: defines a group of cross sections for " +
            "cross section optimization.", GH_ParamAccess.item, string.Empty);
      Params.Input[4].Optional = true;

      pManager.AddTextParameter("Type name of cross section", "Name", 
        "The type name serves to identify a cross section uniquely upon " +
            "selection from a cross section table.", GH_ParamAccess.item, string.Empty);
      Params.Input[5].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // the results of the component computation:
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.  
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Used only for the unit label in the warning text; the values read are not converted.
      UnitConversion length_lConv = UnitsConversionFactory.Conv().cm();
      List<string> beamIds;
      string family, name;
      double[] in_params = null;
      readCroSecDataFromComponent_deprecated(DA, default_values, out beamIds, out in_params, out family, out name);

      // parameters:

      double height = in_params[0];
      double wu = in_params[1];
      double wl = in_params[2];

      // Sizes are passed in as read, in the order height, upper width, lower width.
      CroSec_Trapezoid crosec = new CroSec_Trapezoid(family, name, string.Empty, null, null, height, wu, wl);

      foreach (string beamId in beamIds)
      {
        crosec.AddElemId(beamId);
      }

      // Output is set before the checks, so even invalid sizes still yield a cross section.
      DA.SetData(0, new GH_CrossSection(crosec));

      string warning = string.Empty;
      GH_RuntimeMessageLevel warn_level = GH_RuntimeMessageLevel.Remark;
      // Height is checked first; if it is not positive, the width check is skipped. For height 10,
      // upper width 0 and lower width 5 no message appears, because only both widths ≤ 0 trigger
      // the width warning.
      if (height <= 0)
      {
        warning = "Height of profile is <= 0" + length_lConv.unitB + ".";
        warn_level = GH_RuntimeMessageLevel.Warning;
      }
      else if (wu <= 0 && wl <= 0)
      {
        warning = "Upper and lower width are zero.";
        warn_level = GH_RuntimeMessageLevel.Warning;
      }
      // An empty warning means every check passed, and nothing is reported.
      if (warning != string.Empty)
      {
        AddRuntimeMessage(warn_level, warning + " May cause errors in exported models.");
      }
    }
  }
}
