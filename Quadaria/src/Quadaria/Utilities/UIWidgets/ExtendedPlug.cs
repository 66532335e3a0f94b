/*
 * Plain holder that pairs a Grasshopper parameter, fixed at construction, with a settable menu
 * flag and an EvaluationUnit; it has no logic of its own.
 */
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

namespace Quadaria.Utilities.UIWidgets
{
  public class ExtendedPlug
  {
    #region Constructors

    /// <summary>
    /// Unit starts null and IsMenu starts false until they are set.
    /// </summary>
    public ExtendedPlug(IGH_Param parameter)
    {
      this.parameter = parameter;
    }

    #endregion

    #region Fields

    private bool isMenu;
    private IGH_Param parameter;
    private EvaluationUnit unit;
    #endregion

    #region Properties

    public bool IsMenu
    {
      get
      {
        return isMenu;
      }
      set
      {
        isMenu = value;
      }
    }

    public IGH_Param Parameter
    {
      get
      {
        return parameter;
      }
    }

    public EvaluationUnit Unit
    {
      get
      {
        return unit;
      }
      set
      {
        unit = value;
      }
    }
    #endregion
  }
}
