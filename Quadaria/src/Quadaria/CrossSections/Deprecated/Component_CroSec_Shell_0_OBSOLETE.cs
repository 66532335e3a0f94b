/*
 * Defines a Grasshopper component whose inputs and output mirror a shell cross-section definition,
 * but whose solve step only raises an error that points users to a newer component. Input
 * registration converts the default height between two unit conversion factories before showing
 * it, and every input is made optional. The hidden exposure keeps it off the toolbar, while its
 * fixed GUID still identifies it.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.CrossSections.Deprecated
{
  // This class is obsolete. It is kept, because there might be old
  // grasshopper files that use this component.
  public class Component_CroSec_Shell_0_OBSOLETE : GH_Component
  {
    public Component_CroSec_Shell_0_OBSOLETE()
      : base
      (
      "Shell Cross Section Depricated (quadaria)", 
      "ShellCroSec Depr",
      "Creates cross sections for shells.",
      "Quadaria", 
      "Cross Section"
      )
    { }

    /// <summary>
    /// Shared defaults for all instances; the single entry of default_values is the height,
    /// expressed in the cm() unit of the cross-section conversion factory.
    /// </summary>
    static string default_elemId = "";
    static double[] default_values = new double[] { 1 };

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // define lengths units
      UnitsConversionFactory uf_local = UnitsConversionFactories.Conv();
      UnitConversion cvf_local = uf_local.cm();
      UnitsConversionFactory uf_base = UnitsConversionFactories.CrossConv();
      UnitConversion cvf_base = uf_base.cm();

      // The default goes to the base unit through the cross-section factory and then to the local
      // factory's unit, so the number shown matches the unitB label of the local conversion.
      double[] defaults = cvf_local.toUnit(cvf_base.toBase(default_values));

      pManager.AddTextParameter(
        "Element Identifiers", "ElemIds",
        "List of identifiers of shells to attach cross section to",
        GH_ParamAccess.list, default_elemId);
      // Input indices follow registration order, so each Optional flag must be set right after its
      // own Add call; reordering the Add calls would flag the wrong inputs.
      this.Params.Input[0].Optional = true;
      pManager.AddNumberParameter(
        "Height"+cvf_local.unitB, "Height", 
        "Height"+cvf_local.unitB+" of cross section.", 
        GH_ParamAccess.item, 
        defaults[0]);
      this.Params.Input[1].Optional = true;
      pManager.AddTextParameter(
        "Family name of cross section", "Family",
        "Family name of cross section: "+
        "defines a group of cross sections for cross section optimization.",
        GH_ParamAccess.item, "");
      this.Params.Input[2].Optional = true;
      pManager.AddTextParameter(
        "Name of cross section", "Name",
        "The name serves to identify a cross section uniquely upon selection "+
        "from a list of cross sections.", 
        GH_ParamAccess.item, "");
      this.Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // No outputs are ever set; the error message is the only effect of solving.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, 
        "This component is deprecated. Please use the equivalent new one.");
      return;
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{1DCF4BF2-4592-4BE2-AC07-FC4DB6F0160A}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.QuadariaIcon_ShellCrossSection; }
    }

  }
}
