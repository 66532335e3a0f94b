/*
 * Builds a second hidden switcher component that offers the same six cross-section kinds: I, Box,
 * Circular Hollow, Shell, Spring and Trapezoid. It uses the same SubComponent_*_0_Depr classes as
 * Component_CroSec_0_OBSOLETE. It registers only the ids, family and name inputs itself. The
 * selected evaluation unit decides which sub-component reads the inputs and solves, and returned
 * warnings are forwarded to the canvas.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using System;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.CrossSections.Deprecated {
  public class Component_CroSec_1_OBSOLETE: GH_SwitcherComponent {
    /// <summary>
    /// Empty-string defaults for the Family and Name inputs, used as their persistent values when
    /// unconnected.
    /// </summary>
    private static string default_family = string.Empty;
    private static string default_name = string.Empty;
    public Component_CroSec_1_OBSOLETE()
      : base("Cross Sections (Quadaria3D) (1)"
            , "Cross Sections (1)"
            , "Creates all types of cross sections."
            , CategoryName.name()
            , SubCategoryName.crosec()) {
        Hidden = true;
      }

    public override string UnitMenuName => "Cross Section:";
    /// <summary>
    /// A different identifier from the (0) variant, so Grasshopper treats the two as distinct
    /// component types in saved documents.
    /// </summary>
    public override Guid ComponentGuid
      => new Guid("{4E511488-09D8-4C9D-A020-F672037409D3}");
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon => Properties.Resources.CrossSections;

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager) {

      // Generic list access lets each item be either an element or an identifier. All three inputs
      // are optional, so the component can solve with nothing connected.
      pManager.AddGenericParameter(
        "Elements|Identifiers", "Elems|Ids",
        "Identifiers of beams of beams with identifiers to attach cross section to.", GH_ParamAccess.list);
      this.Params.Input[0].Optional = true;

      pManager.AddTextParameter(
        "Family name of cross section", "Family",
        "Family name of cross section: defines a group of cross sections for cross section optimization.",
        GH_ParamAccess.item, Component_CroSec_1_OBSOLETE.default_family);

      this.Params.Input[1].Optional = true;
      pManager.AddTextParameter(
        "Name of cross section", "Name",
        "The name serves to identify a cross section uniquely upon selection from a list of cross sections.",
        GH_ParamAccess.item, Component_CroSec_1_OBSOLETE.default_name);

      this.Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
      => pManager.RegisterParam(
        new Param_CrossSection(), "Cross section", "CroSec",
        SubCategoryName.crosec());

    /// <summary>
    /// Adds one evaluation unit per cross-section kind to the manager. The unit names must match
    /// the strings tested in SolveInstance, or selecting that unit throws.
    /// </summary>
    protected override void RegisterEvaluationUnits(
      EvaluationUnitManager mngr) {
      SubComponent_CroSec_I_0_Depr
        .registerEvaluationUnits(mngr);
      SubComponent_CroSec_Box_0_Depr
        .registerEvaluationUnits(mngr);
      SubComponent_CroSec_Circle_0_Depr
        .registerEvaluationUnits(mngr);
      SubComponent_CroSec_Shell_0_Depr
        .registerEvaluationUnits(mngr);
      SubComponent_CroSec_Spring_0_Depr
        .registerEvaluationUnits(mngr);
      SubComponent_CroSec_Trapezoid_0_Depr
        .registerEvaluationUnits(mngr);
    }

    protected override void SolveInstance(
      IGH_DataAccess DA, EvaluationUnit unit) {
      // A null unit means no kind is selected, so the solution does nothing.
      if(unit != null) {
        string warning;
        GH_RuntimeMessageLevel warningLevel;

        // Exact, case-sensitive name matching picks the sub-component. An unknown name throws and
        // stops this solution.
        if (unit.Name.Equals("Box")) {
          SubComponent_CroSec_Box_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else if (unit.Name.Equals("Circular Hollow")) {
          SubComponent_CroSec_Circle_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else if (unit.Name.Equals("I")) {
          SubComponent_CroSec_I_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else if (unit.Name.Equals("Shell")) {
          SubComponent_CroSec_Shell_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else if (unit.Name.Equals("Spring")) {
          SubComponent_CroSec_Spring_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else if (unit.Name.Equals("Trapezoid")) {
          SubComponent_CroSec_Trapezoid_0_Depr
            .SolveInstance(DA, out warning, out warningLevel);
        } else {
          throw new Exception("Invalid sub-component");
        }
        // An empty warning posts nothing. A Remark gets " May cause errors in exported models."
        // appended; other levels are posted as returned.
        if (warning != string.Empty) {
          if (warningLevel == GH_RuntimeMessageLevel.Remark) {
            AddRuntimeMessage(warningLevel
              , warning + " May cause errors in exported models.");
          } else {
            AddRuntimeMessage(warningLevel, warning);
          }
        }
      }
    }
  }
}
