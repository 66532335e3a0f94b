/*
 * Builds a beam imperfection load from an initial-inclination vector psi0, an initial-curvature
 * vector kappa0, a beam identifier and an integer load case. The kappa0 description and its unit
 * conversion both use the meter-based conversion from UnitsConversionFactory. A missing vector
 * becomes a zero vector, and a missing identifier or case falls back to the static defaults. A
 * case of -1 still builds the load but raises a warning. The result is an Imperfection wrapped in
 * a GH_Load.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using P3d = Rhino.Geometry;
using RC = Rhino.Geometry;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class Component_ImperfectionLoad_0_OBSOLETE : GH_Component
  {
    public Component_ImperfectionLoad_0_OBSOLETE()
      : base("Imperfection-Load (Quadaria3D)",
             "Imperfection",
             "Defines geometric imperfections (inclination, curvature) on beams and trusses.",
             CategoryName.name(),
             SubCategoryName.load()) { }

    private static int default_loadcase = 0;
    private static string default_beam_id = string.Empty;

    public override Guid ComponentGuid   { get { return new Guid("{9DD2E0ED-78BB-4361-A09B-DCAA83992EF0}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override Bitmap Icon       { get { return Properties.Resources.Imperfection; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // note that the parameters are the same as in 
      // Component SubComponent_Imperfection.

      Quadaria.Utilities.UnitConversion uc = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

      pManager.AddVectorParameter("psi0",
                                  "psi0",
                                  "Vector of initial inclinations of the element axis " +
                                  "[] about the local element axes.",
                                  GH_ParamAccess.item);
      Params.Input[0].Optional = true;

      // The description embeds uc.unitB, the unit label of the meter-based conversion, so the
      // displayed unit follows that conversion.
      pManager.AddVectorParameter("kappa0",
                                  "kappa0",
                                  "Vector of initial curvatures of the element axis " + uc.unitB +
                                  " about the local element axes.",
                                  GH_ParamAccess.item);
      Params.Input[1].Optional = true;

      pManager.AddTextParameter("Beam Identifier",
                                "BeamId",
                                "Identifier of beams on which the load is to be applied.",
                                GH_ParamAccess.item);
      Params.Input[2].Optional = true;

      // The load case is an integer with default 0, and it only becomes text when the load is
      // created.
      pManager.AddIntegerParameter("LCase",
                                   "LCase",
                                   "Number of loadcase",
                                   GH_ParamAccess.item,
                                   default_loadcase);
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
                             "Imperfection",
                             "Imp",
                             "Geometric imperfections of beams or trusses.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      Quadaria.Utilities.UnitConversion uc = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

      // A default GH_Vector holds the zero vector, so an unconnected psi0 yields no initial
      // inclination.
      GH_Vector gh_psi0 = new GH_Vector();
      DA.GetData(0, ref gh_psi0);
      // psi0 is passed on without unit conversion.
      Quadaria.Geometry.Vector3 psi0 = ToSynoRo.Convert(gh_psi0.Value);

      GH_Vector gh_kappa0 = new GH_Vector();
      DA.GetData(1, ref gh_kappa0);
      // kappa0 is converted to base units with uc.toBase, since curvature depends on the length
      // unit; psi0 above is not converted.
      Quadaria.Geometry.Vector3 kappa0 = uc.toBase(ToSynoRo.Convert(gh_kappa0.Value));

      GH_String gh_bname = new GH_String(default_beam_id);
      DA.GetData(2, ref gh_bname);

      GH_Integer gh_case_number = new GH_Integer(default_loadcase);
      DA.GetData(3, ref gh_case_number);

      // -1 is still accepted and becomes the case name "-1"; only a warning is raised.
      if (gh_case_number.Value == -1)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                          "BEWARE: The load case name '-1' does not " +
                                  "stand for all load cases anymore!");
      }

      // The case number becomes the load-case name as text, so 3 becomes "3".
      Quadaria.Loads.Beam.Imperfection engine
        = new Quadaria.Loads.Beam.Imperfection(gh_bname.Value,
                                psi0,
                                kappa0,
                                gh_case_number.Value.ToString());

      DA.SetData(0, new GH_Load(engine));
    }
  }
}
