/*
 * Defines the imperfection option of a Grasshopper load component. registerEvaluationUnits
 * declares four optional inputs: initial inclination psi0, initial curvature kappa0, beam
 * identifiers and load-case name. SolveInstance reads them back by the same indices, 0 to 3. It
 * converts both vectors from display units to base units, combines them with the ids and load-case
 * name into an Imperfection, and writes it to output 0 wrapped in a GH_Load. The registration
 * order and these read indices must stay in step.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Beam;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using static Quadaria.GHopper.Utilities.FromGH;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
  public class SubComponent_Imperfection_4_OBSOLETE : SubComponent
  {
    #region Input_Parameters_Default_Values

    /// <summary>
    /// Gives the load-case default "0" and the beam-id default of an empty string.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beam_id = string.Empty;
    /// <summary>
    /// Zero vectors, so an unconnected psi0 or kappa0 input gives an imperfection with no
    /// inclination or curvature.
    /// </summary>
    private static Vector3d default_psi = new Vector3d(0, 0, 0);
    private static Vector3d default_kappa = new Vector3d(0, 0, 0);

    #endregion

    public SubComponent_Imperfection_4_OBSOLETE(IGH_Component component) : base(component)
    {
    }

    public override string name()
    {
      return "Imperfection";
    }

    public override string display_name()
    {
      return "Imperfection";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit unit = new EvaluationUnit(name(),
          display_name(),
          "Defines geometric imperfections (inclination, curvature) on beams and trusses.",
          null) {Icon = Resources.Imperfection};
      // The unit is registered before its inputs are added, unlike the trapezoidal components,
      // which register it last.
      mngr.RegisterUnit(unit);

      // Here the unit objects only supply the unit labels in the input descriptions; the numeric
      // conversion happens in SolveInstance.
      var conv = UnitsConversionFactory.Conv();
      var ukappa0 = conv.rad_m();
      var upsi0 = conv.rad();

      // psi0 is converted from display rotation units to base units in SolveInstance.
      unit.RegisterInputParam(new Param_Vector(), "psi0", "psi0",
          "Vector of initial inclinations of the element axis" + upsi0.unitB + "about the local element axes.",
          GH_ParamAccess.item, new GH_Vector(default_psi));
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Vector(), "kappa0", "kappa0",
          "Vector of initial curvatures of the element axis " + ukappa0.unitB +
          " about the local element axes.", GH_ParamAccess.item, new GH_Vector(default_kappa));
      unit.Inputs[1].Parameter.Optional = true;

      // List access lets one imperfection cover several beams; the strings are passed on as a
      // plain list.
      unit.RegisterInputParam(new Param_String(), "Beam Identifiers", "BeamIds",
          "Identifiers of beams on which the load is to be applied.", GH_ParamAccess.list,
          new GH_String(default_beam_id));
      unit.Inputs[2].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_String(), "LCase", "LCase", "Name of load-case", GH_ParamAccess.item,
          new GH_String(default_loadcase.ToString()));
      unit.Inputs[3].Parameter.Optional = true;
    }

    /// <summary>
    /// All inputs are optional with defaults, so an imperfection is always output, with zero
    /// vectors when nothing is connected.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      var ukappa0 = UnitsConversionFactory.Conv().rad_m();

      GH_Vector inPsi0 = new GH_Vector();
      DA.GetData(0, ref inPsi0);
      // Conversion runs in two steps: the Rhino Vector3d becomes a Vector3, which the rad unit
      // then scales to base units.
      Vector3 psi0 = UnitsConversionFactory.Conv().rad().toBase(ToSynoRo.Convert(inPsi0.Value));

      GH_Vector inKappa0 = new GH_Vector();
      DA.GetData(1, ref inKappa0);
      // kappa0 is scaled with the rad/m unit taken at the top of the method, the unit whose label
      // its input description shows.
      Vector3 kappa0 = ukappa0.toBase(ToSynoRo.Convert(inKappa0.Value));

      List<GH_String> inBeamIds = new List<GH_String>();
      DA.GetDataList(2, inBeamIds);
      List<string> beamIds = Values(inBeamIds);

      // Pre-filled with the default, so the load-case name is "0" if GetData yields nothing.
      GH_String inLoadCase = new GH_String(default_loadcase.ToString());
      DA.GetData(3, ref inLoadCase);
      
      // The run continues after this message, and "-1" goes into the Imperfection like any other
      // name.
      if (inLoadCase.Value == "-1")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
            "BEWARE: The load case name '-1' does not stand for all load cases anymore!");
      
      Imperfection imperfection = new Imperfection(beamIds, psi0, kappa0, inLoadCase.Value);
      DA.SetData(0, new GH_Load(imperfection));
    }
  }
}
