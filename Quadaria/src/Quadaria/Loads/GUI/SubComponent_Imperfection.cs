/*
 * Sub-component named "Imperfection" that registers an evaluation unit with the same four inputs
 * as the standalone imperfection component: inclination psi0, curvature kappa0, beam id and load
 * case. Unlike that component, each input gets an explicit default value. The unit is registered
 * with the manager first, and its inputs are added afterwards.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities.UIWidgets;


namespace Quadaria.Loads.GUI
{
  public class SubComponent_Imperfection : SubComponent
  {
    #region default parameters

    private static int default_loadcase = 0;
    private static string default_beam_id = "";
    /// <summary>
    /// Zero inclination and zero curvature are the defaults, so an unconnected vector input gives
    /// no imperfection in that respect.
    /// </summary>
    private static Vector3d default_psi = new Vector3d(0, 0, 0);
    private static Vector3d default_kappa = new Vector3d(0, 0, 0);

    #endregion

    #region methods

    /// <summary>
    /// subcomponent instance: implementation of virtual method
    /// </summary>
    public override string name()
    {
      // The same string is used as the evaluation unit's name in registerEvaluationUnits.
      return "Imperfection";
    }

    /// <summary>
    /// implement virtual method
    /// acquiring an instance of this class is a precondition for registering
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // The unit is named after name(), which ties the registered unit to this sub-component.
      EvaluationUnit eu = new EvaluationUnit(
          name(),
          "Imperfection Load",
          "Defines geometric imperfections (inclination, curvature) "
          + "on beams and trusses.",
          null);
      eu.Icon = Properties.Resources.Imperfection;
      // The unit is registered before its inputs are added; the inputs are attached to the same eu
      // object afterwards.
      mngr.RegisterUnit(eu);

      var conv = Utilities.UnitsConversionFactories.Conv();
      var l_u = conv.m();

      eu.RegisterInputParam(
          new Param_Vector()
          , "psi0", "psi0"
          , "Vector of initial inclinations of the element axis [] about the "
              + "local element axes."
          , GH_ParamAccess.item, new GH_Vector(default_psi));
      // Optional flags are set by index into eu.Inputs, which follows the order of
      // RegisterInputParam calls: 0 psi0, 1 kappa0, 2 BeamId, 3 LCase.
      eu.Inputs[0].Parameter.Optional = true;
      eu.RegisterInputParam(
          new Param_Vector()
          , "kappa0", "kappa0"
          , "Vector of initial curvatures of the element axis 1/" 
              + l_u.unitB + " about the local element axes."
          , GH_ParamAccess.item, new GH_Vector(default_kappa));
      eu.Inputs[1].Parameter.Optional = true;
      eu.RegisterInputParam(
          new Param_String()
          , "Beam Identifier", "BeamId"
          , "Identifier of beams on which the load is to be applied."
          , GH_ParamAccess.item, new GH_String(default_beam_id));
      eu.Inputs[2].Parameter.Optional = true;
      eu.RegisterInputParam(
          new Param_Integer()
          , "LCase", "LCase", "Number of loadcase"
          , GH_ParamAccess.item, new GH_Integer(default_loadcase));
      eu.Inputs[3].Parameter.Optional = true;
    }
    #endregion
  }
}
