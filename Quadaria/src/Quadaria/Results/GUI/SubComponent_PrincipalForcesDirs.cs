/*
 * Describes a subcomponent that registers one evaluation unit computing principal normal forces
 * and moments for shell elements. registerEvaluationUnits creates the unit under the name returned
 * by name(), registers it with the manager, then adds one optional list input of element
 * identifiers and four vector outputs. Unit labels are taken from the current unit conversion:
 * kN/m for normal forces and kN for moments per unit length.
 */
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Quadaria.FEBridge;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;

namespace Quadaria.Results.GUI

{
  /// <summary>
  /// This component calculates principal normal and moment resultant directions
  /// of a shell element.
  /// </summary>
  public class SubComponent_PrincipalForcesDirs: SubComponent
  {
    /// <summary>
    /// Used as the evaluation unit's name when the unit is created below.
    /// </summary>
    public override string name()
    {
      return "PrincForce";
    }

    /// <summary>
    /// Wrapped in a GH_String as the default value of the element-id input.
    /// </summary>
    static string default_elemId = "";

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory fact = UnitsConversionFactories.Conv();
      UnitConversion kN_m = fact.kN_m();
      UnitConversion kN = fact.kN();
      // The conversion objects are fetched first so that their unit strings can be built into the
      // parameter names and descriptions.
      var myUnit = new EvaluationUnit(this.name(),
                                      "PrincForceDir",
                                      "Calculates principal section force directions for each element " +
                                      "of a shell. The considered loadcase is that set at the nearest upstream " +
                                      "ModelView-component.",
                                      null);
      myUnit.Icon = Properties.Resources.QuadariaIcon_ShellVecResults_Force;
      mngr.RegisterUnit(myUnit);

      myUnit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), "Elem Ids", "ElemIds",
                                @"Identifier of a shells for which the principal resultant " +
                                @"forces shall be calculated. By default the whole structure is included.",
                                GH_ParamAccess.list,
                                new GH_String(default_elemId));
      // Inputs[0] exists only after RegisterInputParam, so the optional flag is set afterwards.
      myUnit.Inputs[0].Parameter.Optional = true;

      // Outputs are registered in the order N1, N2, M1, M2, which fixes their indices. Each
      // carries a Shell/Element path structure.
      myUnit.RegisterOutputParam(new Param_Vector(), "First principal normal force " + kN_m.unitB, "N1",
                                 "First principal normal force in global coordinates on the deformed structure. " +
                                 "Path-structure: Shell/Element/{nx, ny, nz} " + kN_m.unitB + ".");
      myUnit.RegisterOutputParam(new Param_Vector(), "Second principal normal force " + kN_m.unitB, "N2",
                                 "Second principal normal force in global coordinates on the deformed structure. " +
                                 "Path-structure: Shell/Element/{nx, ny, nz} " + kN_m.unitB  + ".");
      // Moments per unit length are labelled in kN, since kN·m per m reduces to kN.
      myUnit.RegisterOutputParam(new Param_Vector(), "First principal moment " + kN.unitB, "M1",
                                 "First principal moment in global coordinates on the deformed structure. " +
                                 "Path-structure: Shell/Element/{mx, my, mz} " + kN.unitB + ".");
      myUnit.RegisterOutputParam(new Param_Vector(), "Second principal moment " + kN.unitB, "M2",
                                 "Second principal moment in global coordinates on the deformed structure. " +
                                 "Path-structure: Shell/Element/{mx, my, mz} " + kN.unitB + ".");
    }
  }
}
