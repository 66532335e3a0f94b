/*
 * Hidden, older Grasshopper component that builds a single Imperfection load from four optional
 * inputs and outputs it wrapped as a GH_Load. psi0 is passed through unchanged, and kappa0 is
 * converted from the display length unit to base units. Inputs that are not connected fall back to
 * the defaults, an empty beam id and load case 0.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;



namespace Quadaria.Loads.GUI
{
  public class Component_ImperfectionLoad_0_OBSOLETE : GH_Component
  {
    #region default parameters

    /// <summary>
    /// Load case 0 is used when the LCase input is not connected.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beam_id = "";

    #endregion

    public Component_ImperfectionLoad_0_OBSOLETE()
      : base("Imperfection-Load (quadaria)", "Imperfection"
            , "Defines geometric imperfections (inclination, curvature) "
              + "on beams and trusses."
            , "Quadaria", "Load")
    {
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      var conv = Utilities.UnitsConversionFactories.Conv();
      var l_u = conv.m();

      // Each Optional flag is set by position and must follow the order of registration: 0 psi0, 1
      // kappa0, 2 BeamId, 3 LCase.
      pManager.AddVectorParameter("psi0", "psi0"
          , "Vector of initial inclinations of the element axis [] about the "
              + "local element axes."
          , GH_ParamAccess.item); pManager[0].Optional = true;
      pManager.AddVectorParameter("kappa0", "kappa0"
          , "Vector of initial curvatures of the element axis " 
              + l_u.unitB + " about the local element axes."
          , GH_ParamAccess.item); pManager[1].Optional = true;
      pManager.AddTextParameter("Beam Identifier", "BeamId"
          , "Identifier of beams on which the load is to be applied."
          , GH_ParamAccess.item); pManager[2].Optional = true;
      pManager.AddIntegerParameter("LCase", "LCase", "Number of loadcase"
          , GH_ParamAccess.item, default_loadcase); pManager[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(), "Imperfection", "Imp"
          , "Geometric imperfections of beams or trusses.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var conv = Utilities.UnitsConversionFactories.Conv();
      var m_u = conv.m();

      GH_Vector ghpsi0 = new GH_Vector();
      DA.GetData(0, ref ghpsi0);
      // Inclinations have no unit and are used as given.
      Vector3d psi0 = ghpsi0.Value;

      GH_Vector ghkappa0 = new GH_Vector();
      DA.GetData(1, ref ghkappa0);
      // Curvature is converted to base units here, so Imperfection always stores kappa0 in base
      // units.
      Vector3d kappa0 = m_u.toBase(ghkappa0.Value);

      // The GH wrappers are created with the defaults, so an unconnected input keeps them because
      // GetData leaves the reference unchanged.
      GH_String ghbeamId = new GH_String(default_beam_id);
      DA.GetData(2, ref ghbeamId);

      GH_Integer ghlcase = new GH_Integer(default_loadcase);
      DA.GetData(3, ref ghlcase);

      Imperfection ld = new Imperfection(
                    ghbeamId.Value,
                    psi0,
                    kappa0,
                    ghlcase.Value);
      DA.SetData(0, new GH_Load(ld));
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{9DD2E0ED-78BB-4361-A09B-DCAA83992EF0}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.Imperfection;
      }
    }
  }
}
