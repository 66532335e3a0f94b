/*
 * Builds a circular hollow cross section from element ids, diameter, wall thickness, family and
 * name, in a hidden legacy component. Defaults are stored in centimeters and converted to the
 * display unit when the inputs are registered. In SolveInstance,
 * readCroSecDataFromComponent_deprecated reads the inputs in registration order and returns the
 * dims array that feeds CroSec_Circle. The geometry checks only add runtime messages: the cross
 * section is output even when the diameter is not positive.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;

namespace Quadaria.CrossSections.GUI
{
  public class Component_CroSec_Circle_0_OBSOLETE : GH_Component
  {
    #region global variables
    static string default_beamId = "";
    static string default_family = "";
    static string default_name = "";
    /// <summary>
    /// Defaults in centimeters, with index 0 as diameter D and index 1 as wall thickness T. The
    /// same array is given to the input registration and to the reading helper, so both must keep
    /// this order.
    /// </summary>
    static double[] default_values = new double[] { 
      11.43, //D
      0.4    //T
    };
    #endregion

    public Component_CroSec_Circle_0_OBSOLETE()
      : base("Circular Hollow Profile (quadaria)", "O-Profile", 
      "Creates circular hollow cross sections.", 
      "Quadaria", "Cross Section")
    { }
    
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      var cfc = UnitsConversionFactories.Conv();
      var ccs = UnitsConversionFactories.CrossConv();
      // The defaults go from cross-section centimeters to base units and then to the display
      // length unit, so each default matches the unitB label shown in its input caption.
      // values_tmp keeps the D, T order.
      double[] values_tmp = cfc.cm().toUnit(ccs.cm().toBase(default_values));

      pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of beams to attach cross section to",
        GH_ParamAccess.list, default_beamId);
      // Input indices follow the order of the Add calls: 0 element ids, 1 diameter, 2 thickness, 3
      // family, 4 name.
      Params.Input[0].Optional = true;

      pManager.AddNumberParameter("Diameter" + cfc.cm().unitB, 
         "Diameter", "Diameter " + cfc.cm().unitB + " of cross section.", 
         GH_ParamAccess.item, values_tmp[0]);
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Wall thickness" + cfc.cm().unitB,
        "Thickness", "Wall thickness " + cfc.cm().unitB + " if >0.",
        GH_ParamAccess.item, 
        values_tmp[1]);
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family",
        "Family name of cross section: defines a group of cross sections for cross section optimization.",
        GH_ParamAccess.item, default_family);
      Params.Input[3].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name",
        "The name serves to identify a cross section uniquely upon selection from a list of cross sections.",
        GH_ParamAccess.item, default_name);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(),
        "Cross section", "CroSec", "Cross section");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var cfc = UnitsConversionFactories.Conv();
      var ucStgs = cfc.cm();
      
      List<string> beamIds;
      double[] dims;
      string family;
      string name;
      // The helper fills all out values from DA. dims keeps the same D, T order as default_values.
      Utils.readCroSecDataFromComponent_deprecated(DA, default_values, out beamIds, out dims, out family, out name);
      double D = dims[0];
      double T = dims[1];

      // The constructor takes dims directly, so D and T below serve only for the checks and
      // messages.
      CroSec_Circle crosec = new CroSec_Circle(family, name, "",
                      dims[0],
                      dims[1]);
      // Each identifier read from the first input is attached to the new cross section.
      foreach (var Id in beamIds)
        crosec.AddElemId(Id);

      // This is an if/else chain, so at most one message appears, in the order error, warning,
      // remark. For D = 10 and T = 6, T exceeds 5 and gives the warning. For D = 10 and T = 5 no
      // message appears. For D = 10 and T = 0 the remark appears.
      if (D <= 0)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Diameter D = " + D + ucStgs.unitB + " id <= 0. Impossible cross section geometry.");
      else if (T > D * 0.5)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                "Wall thickness t = " + T + ucStgs.unitB + " is larger than half of diameter D = " + D
                + ucStgs.unitB + ". A full circle will be generated.");
      else if (T <= 0)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Zero wall thickness results in a full circle.");
      // The output is set after the checks in every case, including when the error was reported.
      DA.SetData(0, new GH_CrossSection(crosec));
    }
    public override Guid ComponentGuid => new Guid("{A8FDF15F-99AD-47BC-9C82-BD9D163870E1}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.QuadariaIcon_CircularProfile;
  }
}
