/*
 * Splits one cross section into its name, family, element ids, local eccentricity, heights and
 * center-of-gravity position. RegisterOutputParams and SolveInstance each create their own
 * centimeter unit settings from UnitsConversionFactories.Conv(). The unit label used in the
 * captions and the conversion applied to the values therefore come from the same source. Outputs
 * are filled by index in SolveInstance, so the registration order below fixes which value goes
 * where.
 */
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;

namespace Quadaria.CrossSections.Deprecated
{
  public class DisassembleCroSec_0_OBSOLETE : GH_Component
  {
    public DisassembleCroSec_0_OBSOLETE()
      : base("Disassemble Cross Section Depr.! (quadaria)", "Disassemble Depr.!",
        "Retrieves properties of a cross section.",
        "Quadaria", "Cross Section") {}
    
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_CrossSection(),
          "CroSec", "CroSec", "cross section to disassemble.",
          GH_ParamAccess.item);
    }
    
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // unitB is the unit text appended to the length captions, so the labels show the unit the
      // values are converted to.
      var cc = UnitsConversionFactories.Conv();
      var ucStngs = cc.cm();

      pManager.Register_StringParam("Type name of cross section", "Name", "The Type name serves to identify a cross section uniquely upon selection from a cross section table.");
      pManager.Register_StringParam("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.");
      pManager.Register_StringParam("Elem Id", "Elem Id", "Identifier of elements to attach cross section to.");
      pManager.Register_VectorParam("local eccentricity "+ucStngs.unitB, "ecce-loc", "Vector of eccentricity in "+ ucStngs.unitB + " with respect to beam axis in local beam coordinates.");
      pManager.Register_DoubleParam("Heights"+ucStngs.unitB, "Heights", "Heights "+ ucStngs.unitB + " of the cross-section given in centimeter if >0. Shell cross sections can have more than one height.");
      pManager.Register_DoubleParam("Position of center of gravity"+ucStngs.unitB, "zs", "Distance of center of gravity of the cross section from the top "+ ucStngs.unitB);
      pManager.Register_DoubleParam("Width"+ ucStngs.unitB, "Width", "Width "+ ucStngs.unitB + " of the cross-section given in centimeter if >0.");
    }
    
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var cc = UnitsConversionFactories.Conv();
      var ucStngs = cc.cm();

      GH_CrossSection gh_cs = null;
      // With no cross section on the input, the method returns early and every output stays empty.
      if (!DA.GetData(0, ref gh_cs))
        return;
      CroSec cs = gh_cs.Value;

      // provide name
      List<GH_String> names = new List<GH_String>();
      // Name and family are each sent as a one-element list.
      names.Add(new GH_String(cs.name));
      DA.SetDataList(0, names);

      // provide family
      List<GH_String> families = new List<GH_String>();
      families.Add(new GH_String(cs.family));
      DA.SetDataList(1, families);

      // provide elementIds
      List<GH_String> ids = new List<GH_String>();
      foreach (string id in cs.elemIds)
        ids.Add(new GH_String(id));
      // If the section has no element ids, one empty string is sent instead, so output 2 always
      // carries at least one item. For example, elemIds [] gives [""], and ["a","b"] gives two
      // items.
      if (cs.elemIds.Count == 0)
        ids.Add(new GH_String(""));
      DA.SetDataList(2, ids);

      // provide cross section eccentricity
      if (cs.hasEccent)
        DA.SetData(3, new GH_Vector(ucStngs.toUnit(cs.ecce_loc)));
      else
        DA.SetData(3, new GH_Vector(new Rhino.Geometry.Vector3d(0,0,0)));

      // provide array of cross section heights
      DA.SetDataList(4, ucStngs.toUnit(cs.constructListOfHeights()));

      // provide cross section heigth of center of gravity
      {
        // The center of gravity value is wrapped in a one-element list so it can pass through the
        // same list conversion and SetDataList call that the heights use.
        var zs_l = new List<double>()
        {
          cs.zs
        };
        DA.SetDataList(5, ucStngs.toUnit(zs_l));
      }
    }

    /// <summary>
    /// This identifier links saved definitions to this component and must stay unchanged.
    /// </summary>
    public override System.Guid ComponentGuid => new System.Guid("{31DEB179-6856-42E9-AC60-0C798A55BEE8}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.QuadariaIcon_DissembleCrossSection;
  }
}
