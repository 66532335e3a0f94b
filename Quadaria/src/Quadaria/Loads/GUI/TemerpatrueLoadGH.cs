/*
 * Provides two ways to create temperature loads in Grasshopper. SubComponent_Temperature registers
 * a "ΔT" evaluation unit with a temperature-change input, an optional element id and an optional
 * load-case index. Component_Temperature_0_OBSOLETE is a hidden standalone component with the same
 * inputs. It converts ΔT from display units to base units and outputs a single TemperatureLoad
 * wrapped in GH_Load.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using System.Windows.Forms;

namespace Quadaria.Loads.GUI
{
  /// <summary>
  /// Does no computation itself; it only registers the unit and its inputs with the manager.
  /// </summary>
  public class SubComponent_Temperature : SubComponent
  {
    private static int default_loadcase = 0;
    private static string default_beam_id = "";

    public override string name() { return "Temperature"; }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // The unit takes its name from name(), which returns "Temperature".
      EvaluationUnit unit = new EvaluationUnit(name(),
        "ΔT", "Sets temperature strains on elements.", null);
      unit.Icon = Quadaria.Properties.Resources.QuadariaIcon_TemperatureLoad;
      mngr.RegisterUnit(unit);

      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      UnitConversion dTcv = convs.dT();

      // ΔT is required; it is entered in the display unit shown in the description.
      unit.RegisterInputParam(new Param_Number(),
        "Change of Temperature", "ΔT",
        "Temperature change " + dTcv.unitB + " relative to temperature at time of construction.",
        GH_ParamAccess.item);
      unit.RegisterInputParam(new Param_String(),
        "Element Identifier(s)", "Elem Id",
        "Identifier of elements to which the pretension applies",
        GH_ParamAccess.item);
      // Inputs are indexed in registration order, so index 1 is the element-id input and index 2
      // is the load-case input.
      unit.Inputs[1].Parameter.Optional = true;
      // Load case 0 is used when this input is left unconnected.
      unit.RegisterInputParam(new Param_Integer(),
        "LCase", "LCase",
        "Index of loadcase",
        GH_ParamAccess.item,
        new GH_Integer(default_loadcase));
      unit.Inputs[2].Parameter.Optional = true;
    }
  }

  /// <summary>
  /// Exposure is hidden, so the component is not offered in the toolbar.
  /// </summary>
  public class Component_Temperature_0_OBSOLETE : GH_Component
  {
    // Buffer for default values
    private static int default_loadcase = 0;
    private static string default_beam_id = "";

    // Constructor
    public Component_Temperature_0_OBSOLETE()
      : base("Temperature-Load (quadaria)", "ΔT",
          "Sets temperature strains on elements.",
          "Quadaria", "Load")
    { }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(
      GH_InputParamManager pManager)
    {
      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      UnitConversion dTcv = convs.dT();

      pManager.AddNumberParameter
        ("Change of Temperature", "ΔT",
         "Temperature change " + dTcv.unitB + " relative to temperature at time of construction.",
         GH_ParamAccess.item);
      pManager.AddTextParameter
        ("Element Identifier(s)", "Elem Id",
         "Identifier of elements to which it applies",
         GH_ParamAccess.item);
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter
        ("LCase", "LCase",
         "Index of loadcase",
         GH_ParamAccess.item,
         default_loadcase);
      Params.Input[2].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
        "Temperature load", "ΔTLoad",
        "Temperature load");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      UnitConversion dTcv = convs.dT();

      double dT = 0;
      // Without a ΔT value no load is produced.
      if (!DA.GetData(/*"Change of Temperature"*/0, ref dT)) return;
      // Converts the entered value to base units before it is stored in the load.
      dT = dTcv.toBase(dT);

      // An empty element id is kept when the input is not connected.
      GH_String gh_beam_id = new GH_String(default_beam_id);
      DA.GetData(/*"Element Identifier(s)"*/1, ref gh_beam_id);

      GH_Integer gh_lcase_ind = new GH_Integer(default_loadcase);
      DA.GetData(/*"LCase"*/2, ref gh_lcase_ind);

      // Exactly one load is emitted per solve, combining the id, the converted ΔT and the
      // load-case index.
      DA.SetData(0, new GH_Load(new TemperatureLoad(gh_beam_id.Value, dT, gh_lcase_ind.Value)));
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_TemperatureLoad;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{FB60ADBF-5402-404A-B7AC-91D0D91D6907}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
  }
}
