using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;


namespace Quadaria.Loads.GUI
{
  /// <summary>
  /// Allows one to apply gravity with a certain vector onto model. This component prepares gravity load.
  /// </summary>
  public class SubComponent_Gravity : Quadaria.Utilities.UIWidgets.SubComponent
  {
    /// <summary>
    /// Gravity defaults to load case 0, unlike the prescribed displacement component, whose default
    /// of -1 means all cases.
    /// </summary>
    static int default_loadcase = 0;
    /// <summary>
    /// Points down the global Z axis; a unit vector gives earth gravity, and the vector's length
    /// scales it, so (0, 0, -2) doubles it.
    /// </summary>
    static Vector3d default_gravity = new Vector3d(0.0, 0.0, -1.0);

    #region members
    /// <summary>
    /// Name of this sub component.
    /// </summary>
    public override string name() => "Gravity";
    #endregion

    #region methods
    /// <summary>
    /// Registers EvaluationUnits within the evaluation unit manager.
    /// </summary>
    public override void registerEvaluationUnits(
      Utilities.UIWidgets.EvaluationUnitManager mngr)
    {
      Utilities.UIWidgets.EvaluationUnit eu = new Utilities.UIWidgets.EvaluationUnit(name(),
        "Gravity Load",
        "Creates gravity from specified direction vector for given load-case. Length of vector scales the magnitude of gravity. A unit vector results in gravity like on earth.",
        null);
      eu.Icon = Quadaria.Properties.Resources.QuadariaIcon_Gravity;
      mngr.RegisterUnit(eu);

      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Vector(),
         "Vector", "Vec", "Direction of gravity []", 
         GH_ParamAccess.item, 
         new GH_Vector(default_gravity));
      // Input indices follow registration order, so 0 is the vector and 1 the load case.
      eu.Inputs[0].Parameter.Optional = true;

      eu.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Integer(), "LCase", "LCase", "Number of loadcase", GH_ParamAccess.item,
        new GH_Integer(default_loadcase));
      eu.Inputs[1].Parameter.Optional = true;
    }
    #endregion
  }
}
