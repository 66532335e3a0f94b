/*
 * Registers a hidden Grasshopper component that takes a list of beams, a list of cross-section
 * names (default HEA100) and a list of cross sections, and has one Beam output. Solving reads none
 * of these inputs. It only posts a warning that the component is a dummy, so the Beam output stays
 * empty.
 */
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Models;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Quadaria.GHopper.CrossSections.Deprecated {
  public class Component_Beam_Select_0_OBSOLETE: GH_Component {
    /// <summary>
    /// Default for the Name input. It is passed to AddTextParameter as the persistent value used
    /// when nothing is connected.
    /// </summary>
    private static string default_type = "HEA100";

    public Component_Beam_Select_0_OBSOLETE()
      : base("Cross Section Selector for Beam deprecated! (Quadaria3D)"
            , "BeamCroSecSelect"
            , "Lets you select a beams cross section properties from a list of cross sections."
            , Quadaria.GHopper.Utilities.CategoryName.name()
            , Quadaria.GHopper.Utilities.SubCategoryName.crosec()) { }

    /// <summary>
    /// Fixed identifier that Grasshopper uses to match this component type when a saved document is
    /// loaded. Changing it would stop existing definitions from resolving to this class.
    /// </summary>
    public override Guid ComponentGuid
      => new Guid("{3E6E32CE-9C55-411D-B255-A21DF85B99A3}");
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar panels.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Internal_Icon_24x24 => Properties.Resources.CrossSectionSelector;

    /// <summary>
    /// Lets code outside the class run the protected SolveInstance. The effect is the same: only
    /// the warning is added.
    /// </summary>
    public void test_SolveInstance(IGH_DataAccess DA) {
      this.SolveInstance(DA);
    }

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager) {

      pManager.AddParameter(
        new Param_Element(), "Beam", "Beam",
        "beam to select a cross section for.",
        GH_ParamAccess.list);

      // Uses list access, so each connected item is a separate name. The matching rules in the
      // description are not applied anywhere in this class.
      pManager.AddTextParameter(
        "Name of cross section", "Name",
        $"name of cross section to select (e.g. 'HEA100')."
          + $" Cross section names are case-sensitive.."
          + $" Everything that comes after '#' is comment."
          + $" The first cross section whose name matches is selected."
          + $" Regular expressions start with '&'.",
        GH_ParamAccess.list,
        Component_Beam_Select_0_OBSOLETE.default_type);

      pManager.AddParameter(
        new Param_CrossSection(), "Cross section", "CroSec",
        "Input cross sections for the optimization",
        GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
      => pManager.RegisterParam(
        new Param_Element(), "Beam", "Beam", "Modified beam");

    /// <summary>
    /// Reads no inputs and sets no output. The warning appears on the canvas every time the
    /// solution runs.
    /// </summary>
    protected override void SolveInstance(
      IGH_DataAccess DA) {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
        , "This component does not exist any more. What you see is"
        + " a dummy-component that does not produce any output.");
    }
  }
}
