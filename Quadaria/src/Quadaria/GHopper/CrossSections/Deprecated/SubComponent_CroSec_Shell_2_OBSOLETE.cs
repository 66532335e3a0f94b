/*
 * Offers a shell cross-section option for a host component. When is_constant_ is set it takes one
 * material and one height; otherwise it takes lists that are mapped onto the shell faces.
 * registerEvaluationUnits declares these inputs on an evaluation unit. SolveInstance leaves
 * reading, defaults and messages to Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent, then
 * builds a CroSec_Shell, tags it with element ids and writes it to output 0.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary>
  /// Instances differ only in the flag passed at construction, which sets the unit's name, its
  /// label and whether its inputs are items or lists.
  /// </summary>
  public class SubComponent_CroSec_Shell_2_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Height given to the input as its default and to the shared reader as its fallback; a static
    /// shared by every instance.
    /// </summary>
    static double default_height = 1;
    static double default_ecce_z = 0;

    protected bool is_constant_;
    public SubComponent_CroSec_Shell_2_OBSOLETE(IGH_Component component, bool is_constant) : base(component)
    {
      is_constant_ = is_constant;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var unit = new EvaluationUnit(name(), display_name(), "Creates cross sections for shells.")
      {
        Icon = Resources.ShellCrossSection
      };
      mngr.RegisterUnit(unit);

      var units = UnitsConversionFactory.Conv();
      UnitConversion cm = units.cm();
      var kN_cm2 = units["cm"];

      // Constant variant: a single material and a single height apply to every element. The
      // variable branch below registers the same two inputs with list access instead.
      if (is_constant_)
      {

        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Material",
          "Material",
          "Material to be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default steel " +
          "(S235 according to EC3) will be used.",
          GH_ParamAccess.item,
          new GH_FemMaterial(Material_Default.Instance().steel)
        );
        // Optional, so the unit still solves when the input is left empty; the registered default
        // material stands in.
        unit.Inputs[0].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Height " + cm.unitB,
          "Height",
          "Height" + cm.unitB + " of the cross section.",
          GH_ParamAccess.item,
          new GH_Number(default_height)
        );
        unit.Inputs[1].Parameter.Optional = true;
      }
      else
      {
        // List access lets each face get its own material and height, matched to the faces by
        // longest list.
        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Materials",
          "Materials",
          "Materials be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default steel (S235 according to EC3) will be used. " +
          "Materials are attached to the faces of the shell according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_FemMaterial(Material_Default.Instance().steel)
        );
        unit.Inputs[0].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Heights " + cm.unitB,
          "Heights",
          "List of heights" + cm.unitB + " of the cross section. The list of heights are mapped on the list of faces according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_Number(default_height));
        unit.Inputs[1].Parameter.Optional = true;
      }
    }

    /// <summary>
    /// The unit name and label both come from is_constant_, so the constant and variable units can
    /// be told apart by them.
    /// </summary>
    public override string name() => is_constant_ ? "Shell - Const" : "Shell - Var";
    public override string display_name() => is_constant_ ? "Shell Const" : "Shell Var";


    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      string cscale, desc;
      List<string> ids;
      Color? color;
      List<FemMaterial> materials;
      List<double> heights;
      List<double> ecc_zs;

      // The shared reader fills every out value, msg and level included, from the host inputs. It
      // uses the two defaults as fallbacks, and is_constant_ decides whether it reads single items
      // or lists.
      Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent(DA,
        default_ecce_z,
        default_height,
        is_constant_,
        out msg, out level,
        out cscale, out desc, out ids, out color,
        out materials, out heights, out ecc_zs);

      var cross_section = new CroSec_Shell(cscale, desc, string.Empty, color, materials, heights, ecc_zs);

      // Every id read from the host is attached, so the section is bound to exactly those
      // elements.
      foreach (string id in ids) cross_section.AddElemId(id);

      DA.SetData(0, new GH_CrossSection(cross_section));
    }
  }
}
