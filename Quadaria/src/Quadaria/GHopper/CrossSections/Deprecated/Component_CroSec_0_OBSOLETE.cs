/*
 * Builds a hidden switcher component whose cross-section kind is picked from a menu of evaluation
 * units: I, Box, Circular Hollow, Shell, Spring and Trapezoid. Each kind is delegated to a
 * SubComponent_*_0_Depr class, both for registering the unit and for solving. The static reader
 * collects ids, family, name, an eccentricity vector and numeric parameters from fixed input
 * indices. Any warning text returned by a sub-component is posted on this component, and remarks
 * get an extra note about exported models.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Quadaria.GHopper.CrossSections.Deprecated {
  public class Component_CroSec_0_OBSOLETE: GH_SwitcherComponent {
    /// <summary>
    /// Placeholder id added when no element id is supplied, so callers always receive at least one
    /// id.
    /// </summary>
    private static readonly string DefaultID = String.Empty;
    private static string default_family = string.Empty;
    private static string default_name  = string.Empty;

    public Component_CroSec_0_OBSOLETE()
      : base("Cross Sections (Quadaria3D) (0)"
            , "Cross Sections (0)"
            , "Creates all types of cross sections."
            , CategoryName.name()
            , SubCategoryName.crosec()) {
        Hidden = true;
      }

    public override string UnitMenuName => "Cross Section:";
    public override Guid ComponentGuid
      => new Guid("{32C5F728-9226-4503-B09A-A7EB08C75C59}");
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon => Properties.Resources.CrossSections;

    /// <summary>
    /// Input index layout expected here: 0 ids, 1 family, 2 name, 3 eccentricity vector, then 4
    /// onwards one number per entry of default_values. msg is always returned empty. Example:
    /// default_values {10, 5, 5} reads inputs 4, 5 and 6 into in_params[0..2].
    /// </summary>
    public static void readCroSecDataFromComponent(
      IGH_DataAccess DA, double[] default_values,
      out List<string> elementIds, out double[] in_params,
      out string family, out string name, out Quadaria.Geometry.Vector3 locecc, out string msg) {

      msg = string.Empty;

      // Each GH_String is seeded with an empty string before GetData, so a missing input leaves
      // family or name as an empty string.
      GH_String ghstr_fam = new GH_String(string.Empty);
      DA.GetData(1, ref ghstr_fam);
      family = ghstr_fam.Value;

      GH_String ghstr_nm = new GH_String(string.Empty);
      DA.GetData(2, ref ghstr_nm);
      name = ghstr_nm.Value;

      // A new GH_Vector holds the zero vector, which is what locecc becomes when input 3 supplies
      // nothing.
      GH_Vector gh_vec = new GH_Vector();
      DA.GetData(3, ref gh_vec);
      locecc = gh_vec.Value.Convert();

      int no_params = default_values.Length;
      in_params = new double[no_params];
      // Each slot is filled with its default first. GetData writes into the same array element
      // only when it obtains a value, so unset inputs keep their default.
      for (int i = 0; i < no_params; ++i) {
        in_params[i] = default_values[i];
        DA.GetData(i + 4, ref in_params[i]);
      }

      List<IGH_Goo> ghids = new List<IGH_Goo>();
      bool id_check = DA.GetDataList(0, ghids);

      elementIds = new List<string>();
      if(id_check ) {
        // Each goo item is passed to TryConvertElementIDOld. Its success flag and the resulting id
        // are handed to SelectWhere as a pair.
        elementIds =
          ghids
          .SelectWhere((IGH_Goo i) => (i.TryConvertElementIDOld(out string id), id))
          .ToList();
      }
      // Covers both a failed GetDataList and a list with no converted ids, so elementIds never
      // leaves this method empty.
      if (!elementIds.Any()) {
        elementIds.Add(DefaultID);
      }
    }

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager) {

      pManager.AddGenericParameter(
        "Elements|Identifiers", "Elems|Ids",
        "Identifiers of beams of beams with identifiers to attach cross "
          + "section to.", GH_ParamAccess.list);
      this.Params.Input[0].Optional = true;

      pManager.AddTextParameter(
        "Family name of cross section", "Family",
        "Family name of cross section: defines a group of cross sections for "
          + "cross section optimization.",
        GH_ParamAccess.item, Component_CroSec_0_OBSOLETE.default_family);
      this.Params.Input[1].Optional = true;
      pManager.AddTextParameter(
        "Name of cross section", "Name",
        "The name serves to identify a cross section uniquely upon "
          + "selection from a list of cross sections.",
        GH_ParamAccess.item, Component_CroSec_0_OBSOLETE.default_name);
      this.Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
      => pManager.RegisterParam(
        new Param_CrossSection(), "Cross section", "CroSec"
        , SubCategoryName.crosec());

    /// <summary>
    /// Registers the six units in this order. Dispatch in SolveInstance matches by name, so the
    /// registration order does not affect which sub-component solves.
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
      // With no unit selected, nothing is solved and no message is posted.
      if(unit != null) {
        string warning;
        GH_RuntimeMessageLevel warningLevel;

        // Names are compared exactly and case-sensitively. Any other unit name throws, which
        // aborts this solution.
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
        // Every branch assigns both out values, so they are defined here. Example: a Remark "Width
        // is zero." is posted as "Width is zero. May cause errors in exported models."; warnings
        // and errors are posted unchanged.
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
