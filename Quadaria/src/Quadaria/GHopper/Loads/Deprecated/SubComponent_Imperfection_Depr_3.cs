/*
 * Provides the imperfection load as one selectable unit of a switcher load component.
 * registerEvaluationUnits creates a unit named "Imperfection" with four optional inputs, psi0,
 * kappa0, a beam identifier and an integer load case, each carrying a default value. The owning
 * component calls SolveInstance when that unit is selected. SolveInstance reads the inputs by
 * index in registration order, converts kappa0 to base units, warns on case -1, and outputs an
 * Imperfection wrapped in a GH_Load.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using P3d = Rhino.Geometry;
using RC = Rhino.Geometry;

using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class SubComponent_Imperfection_Depr_3 : SubComponent
  {
    private static int default_loadcase = 0;
    private static string default_beam_id = string.Empty;
    /// <summary>
    /// Both vector defaults are zero, so an element has no inclination or curvature unless values
    /// are supplied.
    /// </summary>
    private static P3d.Vector3d default_psi = new P3d.Vector3d(0, 0, 0);
    private static P3d.Vector3d default_kappa = new P3d.Vector3d(0, 0, 0);

    public SubComponent_Imperfection_Depr_3(IGH_Component component) : base(component) { }

    /// <summary>
    /// The owning switcher compares this value with the selected unit's name, so it must equal the
    /// name the unit is registered with below.
    /// </summary>
    public override string name() { return "Imperfection"; }
    public override string display_name() { return "Imperfection"; }
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var eu = new GHopper.Utilities.UIWidgets.EvaluationUnit(name(),
                                                               display_name(),
                                                               "Defines geometric imperfections " +
                                                               "(inclination, curvature) on beams " +
                                                               "and trusses.")
      {
        Icon = Properties.Resources.Imperfection
      };
      mngr.RegisterUnit(eu);

      Quadaria.Utilities.UnitConversion uc = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

      // SolveInstance reads the inputs by index 0 to 3, so this registration order fixes which
      // index each input has.
      eu.RegisterInputParam(new Param_Vector(),
                            "psi0",
                            "psi0",
                            "Vector of initial inclinations of the element axis " +
                            "[] about the local element axes.",
                            GH_ParamAccess.item,
                            new GH_Vector(default_psi));
      eu.Inputs[0].Parameter.Optional = true;

      // The description puts "1/" before uc.unitB, the length-unit label of the meter-based
      // conversion, because curvature is an inverse length.
      eu.RegisterInputParam(new Param_Vector(),
                            "kappa0",
                            "kappa0",
                            "Vector of initial curvatures of the element axis 1/" + uc.unitB +
                            " about the local element axes.",
                            GH_ParamAccess.item,
                            new GH_Vector(default_kappa));
      eu.Inputs[1].Parameter.Optional = true;

      eu.RegisterInputParam(new Param_String(),
                            "Beam Identifier",
                            "BeamId",
                            "Identifier of beams on which the load is to be applied.",
                            GH_ParamAccess.item,
                            new GH_String(default_beam_id));
      eu.Inputs[2].Parameter.Optional = true;

      eu.RegisterInputParam(new Param_Integer(),
                            "LCase",
                            "LCase",
                            "Number of loadcase",
                            GH_ParamAccess.item,
                            new GH_Integer(default_loadcase));
      eu.Inputs[3].Parameter.Optional = true;

      return;
    }

    public override void SolveInstance(IGH_DataAccess DA,
                                       out string msg,
                                       out GH_RuntimeMessageLevel level)
    {
      // msg is never set to anything else in this method, so the owning switcher adds no message;
      // level is assigned only because out parameters must be.
      msg = String.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      Quadaria.Utilities.UnitConversion uc = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

      // A default GH_Vector holds the zero vector, so a missing psi0 yields no inclination.
      GH_Vector gh_psi0 = new GH_Vector();
      DA.GetData(0, ref gh_psi0); // the parameter is optional.
      Quadaria.Geometry.Vector3 psi0 = ToSynoRo.Convert(gh_psi0.Value);

      GH_Vector gh_kappa0 = new GH_Vector();
      DA.GetData(1, ref gh_kappa0); // the parameter is optional.
      // kappa0 is converted with uc.toBase, while psi0 above is passed on without conversion.
      Quadaria.Geometry.Vector3 kappa0 = uc.toBase(ToSynoRo.Convert(gh_kappa0.Value));

      GH_String gh_bname = new GH_String(default_beam_id);
      DA.GetData(2, ref gh_bname); // the parameter is optional.

      GH_Integer gh_case_number = new GH_Integer(default_loadcase);
      DA.GetData(3, ref gh_case_number); // the parameter is optional.

      // This warning is raised directly rather than through msg, so the switcher's export suffix
      // is not appended to it.
      if (gh_case_number.Value == -1)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                          "BEWARE: The load case name '-1' does not " +
                                  "stand for all load cases anymore!");
      }

      // The case number becomes the load-case name as text, so 2 becomes "2" and -1 becomes "-1".
      Quadaria.Loads.Beam.Imperfection engine = new Quadaria.Loads.Beam.Imperfection(gh_bname.Value,
                                                        psi0,
                                                        kappa0,
                                                        gh_case_number.Value.ToString());

      DA.SetData(0, new GH_Load(engine));
    }
  }
}
