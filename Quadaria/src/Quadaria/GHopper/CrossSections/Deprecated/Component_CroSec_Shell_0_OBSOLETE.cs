using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary>
  /// Quadaria3D CrossSection Component
  /// </summary>
  public class Component_CroSec_Shell_0_OBSOLETE : GH_Component
  {
    #region Input Channels
    /// <summary>
    /// Make sure to give shell elements identifiers via ShellMesh Component
    /// </summary>
    private static string default_elemId = string.Empty;

    /// <summary>
    /// Default shell height, in cm, before conversion to the display unit.
    /// </summary>
    private static double[] default_values = { 1.0 };

    #endregion Input Channels

    /// <summary>
    /// Initializes a new instance of the Quadaria3D CrossSection Component class.
    /// </summary>
    public Component_CroSec_Shell_0_OBSOLETE()
      : base("Shell Cross Section Deprecated (Quadaria3D)", "ShellCroSec Depr",
        "Creates cross sections for shells.", CategoryName.name(), SubCategoryName.crosec())
    {
    }

    /// <summary>
    /// The GUID is what saved definitions use to find this component, so it must stay unchanged or
    /// old files will show it as missing.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid("{1DCF4BF2-4592-4BE2-AC07-FC4DB6F0160A}"); } }
    /// <summary>
    /// Hidden keeps the component off the toolbar while still letting existing definitions load it.
    /// </summary>
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.ShellCrossSection; }
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      var _conv = UnitsConversionFactory.Conv();
      UnitConversion length_lConv = _conv.cm();
      UnitConversion length_l = _conv["cm"];
      // The default is given in cm and run through base units and back to the display unit, so the
      // shown default follows the chosen unit system.
      double[] values = length_lConv.toUnit(length_l.toBase(default_values));

      pManager.AddTextParameter("Element Identifiers", "ElemIds", 
        "List of identifiers of shells to attach cross section to", 
        GH_ParamAccess.list, default_elemId);
      // All inputs are optional so that old definitions with unconnected inputs still load and
      // reach the deprecation warning.
      Params.Input[0].Optional = true;
      
      pManager.AddNumberParameter("Height" + length_lConv.unitB, "Height",
        "Height" + length_lConv.unitB + " of cross section.", 
        GH_ParamAccess.item, values[0]);
      Params.Input[1].Optional = true;
      
      pManager.AddTextParameter("Family name of cross section", "Family",
        "Family name of cross section: defines a group of cross sections " + 
        "for cross section optimization.", GH_ParamAccess.item, string.Empty);
      Params.Input[2].Optional = true;
      
      pManager.AddTextParameter("Name of cross section", "Name",
        "The name serves to identify a cross section uniquely upon " + 
        "selection from a list of cross sections.", GH_ParamAccess.item, string.Empty);
      Params.Input[3].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(),
        "Cross section", "CroSec", "Cross section");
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
      // No output is ever set; the component only reports that it is deprecated and stops.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
        "This component is deprecated. Please use the equivalent new one.");
      return;
    }
  }
}
