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
  public class Component_CroSec_Shell_1_OBSOLETE : GH_Component
  {
    #region Input Channels
    /// <summary>
    /// Make sure to give shell elements identifiers via ShellMesh Component
    /// </summary>
    private static string default_elemId = string.Empty;
    
    /// <summary>
    /// Unlike the other components, this default is passed on without unit conversion.
    /// </summary>
    private static double default_height = 1.0;

    #endregion Input Channels

    /// <summary>
    /// Initializes a new instance of the Quadaria3D CrossSection Component class.
    /// </summary>
    public Component_CroSec_Shell_1_OBSOLETE()
      : base("Shell Cross Section (Quadaria3D)", "ShellCroSec",
        "Creates cross sections for shells.", CategoryName.name(), SubCategoryName.crosec())
    {
    }

    /// <summary>
    /// The GUID must stay unchanged so saved definitions still resolve to this component.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid("{D105177A-3B04-49D5-B25E-45F3FD55B71B}"); } }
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

      pManager.AddTextParameter("Element Identifiers", "ElemIds", 
        "List of identifiers of shells to attach cross section to", GH_ParamAccess.list, default_elemId);
      Params.Input[0].Optional = true;

      // Heights use list access, unlike the single-height deprecated shell component, so one value
      // per face can be given.
      pManager.AddNumberParameter("Heights" + length_lConv.unitB, "Heights", "List of heights" + length_lConv.unitB 
        + " of the cross section. The list of heights will be mapped on the list of faces.",
        GH_ParamAccess.list, default_height);
      // Input indices are set by registration order; the optional flags rely on that order.
      Params.Input[1].Optional = true;
      
      pManager.AddTextParameter("Family name of cross section", "Family", 
        "Family name of cross section: defines a group of cross sections for cross section optimization.", 
        GH_ParamAccess.item, string.Empty);
      Params.Input[2].Optional = true;
      
      pManager.AddTextParameter("Name of cross section", "Name", 
        "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", 
        GH_ParamAccess.item, string.Empty);
      Params.Input[3].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
        SubCategoryName.crosec());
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
      // Solving always stops after this warning and never produces a cross section.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
        "For this component a newer version is available. Please use that. " +
        "Outdated Quadaria-components may show strange behavior.");
      return;
    }
  }
}
