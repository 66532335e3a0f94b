/*
 * Builds an isotropic FEM material from Grasshopper inputs and passes it to the component's output
 * as a GH_FemMaterial. registerEvaluationUnits declares eight optional inputs: stiffness, shear,
 * weight, thermal, strength and hypothesis. Their defaults are written in fixed units and
 * converted to the user's display units. SolveInstance reads those inputs at indices 4 to 11, in
 * the same order they were registered, after family, grade, element id and colour at 0 to 3. It
 * converts every number back to base units, builds the material and reports constructor errors or
 * an out-of-range shear modulus through msg and level.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using Resources = Quadaria.Properties.Resources;

namespace Quadaria.GHopper.Materials
{
  public class SubComponent_MaterialPropsIsotrop : SubComponent
  {
    /// <summary>
    /// Fallback beam id, used when no element id is supplied or the supplied one fails to convert.
    /// </summary>
    private static readonly string DefaultID = string.Empty;
    /// <summary>
    /// Choices offered in the dropdown attached to input 11, which SolveInstance reads as the
    /// strength hypothesis.
    /// </summary>
    private readonly List<string> _strengthHypothesesOptions = new List<string> { "Mises", "Tresca", "Rankine" };

    public SubComponent_MaterialPropsIsotrop(IGH_Component component)
    : base(component)
    {
    }

    public override string name()
    {
      return "Isotrop";
    }
    public override string display_name()
    {
      return Resources._Isotrop;
    }

    /// <summary>
    /// Each default is written in a fixed unit, converted to base with that unit's conversion, then
    /// to the user's unit with toUnit. The value shown in the component therefore matches the
    /// user's unit settings.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      UnitsConversionFactory unitFactory = UnitsConversionFactory.Conv();
      UnitConversion modul_conv = unitFactory.MaterialStress();
      UnitConversion gamma_conv = unitFactory.SpecificWeight();
      UnitConversion dT_conv = unitFactory._dT();
      // These three fixed conversions name the units in which the literal defaults below are
      // written.
      UnitConversion str_conv = unitFactory.conversion["kN/cm2"];
      UnitConversion gamma_base_conv = unitFactory.conversion["kN/m3"];
      UnitConversion alpha_base_conv = unitFactory.conversion["1/C°"];

      // Registration order matters: Inputs[0] to Inputs[7] and SolveInstance's indices 4 to 11
      // both rely on it.
      var unit = new EvaluationUnit(name(), display_name(), Resources._DefinesTheMechanicPropertiesOfAnIsotropicMaterial);
      unit.Icon = Resources.MaterialProperties;
      manager.RegisterUnit(unit);

      // E modulus
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._YoungSModulus0, modul_conv.unitB),
        Resources._E,
        string.Format(Resources._YoungSModulus0OfTheMaterial, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(21000))));
      // An optional input with a default lets the component solve when the wire is left empty.
      unit.Inputs[0].Parameter.Optional = true;

      // G modulus 12 (shear)
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._In_minus_PlaneShearModulus0, modul_conv.unitB),
        Resources._G12,
        string.Format(Resources._In_minus_PlaneShearModulus0OfTheMaterial, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(8076))));
      unit.Inputs[1].Parameter.Optional = true;

      // G modulus 3 (shear)
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TransverseShearModulus0, modul_conv.unitB),
        Resources._G3,
        string.Format(Resources._TransverseShearModulus0OfTheMaterial, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(8076))));
      unit.Inputs[2].Parameter.Optional = true;

      // gamma
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._SpecificWeight0, gamma_conv.unitB),
        Resources._Gamma,
        string.Format(Resources._SpecificWeight0OfMaterial, gamma_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(gamma_conv.toUnit(gamma_base_conv.toBase(78.5))));
      unit.Inputs[3].Parameter.Optional = true;

      // alpha_T
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CoefficientOfThermalExpansion0, dT_conv.unitB),
        Resources._AlphaT,
        string.Format(Resources._CoefficientOfThermalExpansion0OfTheMaterial, dT_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(dT_conv.toUnit(alpha_base_conv.toBase(0.000012))));
      unit.Inputs[4].Parameter.Optional = true;

      // tensile strength
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TensileStrength0, modul_conv.unitB),
        Resources._Ft,
        string.Format(Resources._TensileStrength0OfTheMaterialTensileStressesArePositive, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(23.5))));
      unit.Inputs[5].Parameter.Optional = true;

      // compression strength
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CompressiveStrength0, modul_conv.unitB),
        Resources._Fc,
        string.Format(Resources._CompressiveStrength0OfTheMaterialCompressiveStressesAreNegative, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(-23.5))));
      unit.Inputs[6].Parameter.Optional = true;

      // strength hypothesis
      unit.RegisterInputParam(new Param_String(),
      Resources._StrengthHypothesis,
      Resources._S_minus_Hypo,
      Resources._NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT,
      GH_ParamAccess.item,
      new GH_String("MISES"));
      unit.Inputs[7].Parameter.Optional = true;
    }

    public override void BeforeSolveInstance(GH_Component component)
    {
      // Index 11 is the strength hypothesis input, so its value list is refreshed with the three
      // options before each solve.
      ValueListUtils.updateValueLists(
        component,
        11,
        _strengthHypothesesOptions,
        null,
        GH_ValueListMode.DropDown);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      // Warning is only a starting level. It becomes Error below when the constructor reports a
      // problem.
      level = GH_RuntimeMessageLevel.Warning;

      // These conversions must match those in registerEvaluationUnits, so each fallback here
      // equals the registered default.
      UnitsConversionFactory uconv = UnitsConversionFactory.Conv();
      UnitConversion modul_conv = uconv.MaterialStress();
      UnitConversion gamma_conv = uconv.SpecificWeight();
      UnitConversion dT_conv = uconv._dT();
      UnitConversion str_conv = uconv.conversion["kN/cm2"];
      UnitConversion gamma_base_conv = uconv.conversion["kN/m3"];
      UnitConversion alpha_base_conv = uconv.conversion["1/C°"];

      GH_String gh_family = new GH_String("Steel");
      // If nothing is supplied, GetData leaves the preset value in place, so family and grade fall
      // back to these presets.
      da.GetData(0, ref gh_family);
      GH_String grade = new GH_String("S235");
      da.GetData(1, ref grade);

      IGH_Goo gh_elemId = null;
      // The return value records whether an element id arrived. gh_elemId stays null otherwise.
      bool get_elemId = da.GetData(2, ref gh_elemId);

      // color
      GH_Colour gh_col = new GH_Colour();
      bool get_col = da.GetData(3, ref gh_col);

      // Each number follows the same pattern: a fallback in the user's unit, an overwrite by the
      // input if present, then toBase. For example, with the user's unit set to kN/cm2, the
      // fallback 21000 converts to base and back and is shown as 21000.
      double modul_E = modul_conv.toUnit(str_conv.toBase(21000));
      da.GetData(4, ref modul_E);
      modul_E = modul_conv.toBase(modul_E);

      double modul_G = modul_conv.toUnit(str_conv.toBase(8076));
      da.GetData(5, ref modul_G);
      modul_G = modul_conv.toBase(modul_G);

      double modul_G2 = modul_conv.toUnit(str_conv.toBase(8076));
      da.GetData(6, ref modul_G2);
      modul_G2 = modul_conv.toBase(modul_G2);

      double gamma = gamma_conv.toUnit(gamma_base_conv.toBase(78.5));
      da.GetData(7, ref gamma);
      gamma = gamma_conv.toBase(gamma);

      double alpha_T = dT_conv.toUnit(alpha_base_conv.toBase(0.000012));
      da.GetData(8, ref alpha_T);
      alpha_T = dT_conv.toBase(alpha_T);

      double tensStrength = modul_conv.toUnit(str_conv.toBase(23.5));
      da.GetData(9, ref tensStrength);
      tensStrength = modul_conv.toBase(tensStrength);

      double compr_strength = modul_conv.toUnit(str_conv.toBase(-23.5));
      da.GetData(10, ref compr_strength);
      compr_strength = modul_conv.toBase(compr_strength);

      GH_String GH_flowHypo = new GH_String("MISES");
      da.GetData(11, ref GH_flowHypo);
      // The hypothesis text is mapped to the material's enum by
      // FemMaterial.FlowHypothesisFromString.
      FemMaterial.FlowHypothesis flowHypo =
        FemMaterial.FlowHypothesisFromString(GH_flowHypo.Value);

      Color? col = null;
      // The colour stays null unless one was actually supplied, so an absent input is not turned
      // into a default colour.
      if (get_col) col = gh_col.Value;

      FemMaterial fem_mat;
      // The constructor reports problems through errMsg instead of throwing, so the material is
      // built and output even when errMsg is set.
      fem_mat = new FemMaterial_Isotrop(
        gh_family.Value,
        grade.Value,
        "",
        modul_E,
        modul_G,
        modul_G2,
        gamma,
        tensStrength,
        compr_strength,
        flowHypo,
        alpha_T,
        col,
        out string errMsg
      );

      // Short-circuit evaluation means conversion is only tried when GetData succeeded. A missing
      // id or a failed conversion falls back to DefaultID.
      fem_mat.AddBeamId(get_elemId && gh_elemId.TryConvertElementIDOld(out string id) ? id : DefaultID);

      if (errMsg != string.Empty)
      {
        level = GH_RuntimeMessageLevel.Error;
        // The iteration number tells the user which item in a list of inputs produced the message.
        msg = "Material #" + da.Iteration.ToString() + " " + errMsg;
      }

      // Both moduli are in base units, so the check compares like with like. For example, with E =
      // 21000 the allowed range is 7000 to 10500, and the default G = 8076 passes.
      if (modul_G > (0.5 * modul_E) || modul_G < (modul_E / 3.0))
      {
        // An Error already set is never downgraded to a warning.
        if (level != GH_RuntimeMessageLevel.Error) level = GH_RuntimeMessageLevel.Warning;
        // Text is appended on a new line after any constructor error, so both messages reach the
        // user.
        msg += (msg.Length > 0 ? "\n" : "") + $"Material #{da.Iteration}" +
          $" : For isotropic materials G must be larger" +
          $" than E/3 and smaller than E/2." +
          $" If this condition is not fulfilled the material" +
          $" behaves very strange." +
          $" It may lead to an unstable structure.";
      }

      // The material is emitted even when an error was reported.
      da.SetData(0, new GH_FemMaterial(fem_mat));

    }
  }
}
