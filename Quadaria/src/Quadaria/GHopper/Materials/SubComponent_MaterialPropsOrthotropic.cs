/*
 * Builds an orthotropic FEM material from Grasshopper inputs and passes it to output 0.
 * registerEvaluationUnits declares sixteen optional inputs whose defaults are converted into the
 * active display units. BeforeSolveInstance attaches a drop-down of _strengthHypothesesOptions to
 * the strength-hypothesis input. SolveInstance reads data indices 0 to 19, converts each
 * dimensioned value back to base units, constructs FemMaterial_Orthotropic and attaches an element
 * id. The registration order fixes every index used later, so the three methods must stay in step:
 * registered index n is read at n + 4, and the drop-down index is 19.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using Resources = Quadaria.Properties.Resources;

using static Quadaria.GHopper.Utilities.IGHGooExtensions;

namespace Quadaria.GHopper.Materials
{
  /// <summary>
  /// Sub-component for orthotropic materials: sixteen inputs registered here, read in SolveInstance
  /// at data indices 4 to 19, after the four leading inputs from the parent component (name, grade,
  /// an element id and a colour).
  /// </summary>
  public class SubComponent_MaterialPropsOrthotropic : SubComponent
  {
    /// <summary>
    /// Static and read-only, so every instance of this sub-component shares the same fallback id.
    /// </summary>
    private static readonly string DefaultID = string.Empty;
    /// <summary>
    /// TsaiWu appears only in this list because only the orthotropic material takes the F12
    /// interaction coefficient that it uses.
    /// </summary>
    private readonly List<string> _strengthHypothesesOptions = new List<string> { "Mises", "Tresca", "Rankine", "TsaiWu" };

    /// <summary>
    /// Forwards the owning component to SubComponent; this class keeps no per-instance state beyond
    /// the options list.
    /// </summary>
    public SubComponent_MaterialPropsOrthotropic(IGH_Component component)
    : base(component)
    {
    }

    /// <summary>
    /// The fixed key returned here becomes the EvaluationUnit name in registerEvaluationUnits,
    /// while display_name supplies the localized label.
    /// </summary>
    public override string name()
    {
      return "Orthotropic";
    }
    public override string display_name()
    {
      return Resources._Orthotropic;
    }

    /// <summary>
    /// The unit is registered with the manager before its inputs are added, and unit.Inputs counts
    /// from 0 in registration order; that order is what SolveInstance relies on.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      // MaterialStress, SpecificWeight and _dT give conversions between base and display units,
      // and their unitB label is inserted into each input's name and description.
      UnitsConversionFactory unit_conv = UnitsConversionFactory.Conv();
      UnitConversion modul_conv = unit_conv.MaterialStress();
      UnitConversion gamma_conv = unit_conv.SpecificWeight();
      UnitConversion dT_conv = unit_conv._dT();
      // Defaults are given in kN/cm2, kN/m3 and 1/C° and converted to the current display unit, so
      // the numbers shown on the inputs follow the active unit system.
      UnitConversion str_conv = unit_conv["kN/cm2"];
      UnitConversion gamma_base_conv = unit_conv["kN/m3"];
      UnitConversion alpha_base_conv = unit_conv["1/C°"];

      // The description and icon belong to the whole unit, not to any single input.
      var unit = new EvaluationUnit(name(), display_name(),Resources._DefinesTheMechanicPropertiesOfAnOrthotropicMaterial);
      unit.Icon = Resources.MaterialProperties;
      manager.RegisterUnit(unit);

      // E1 modulus
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._YoungSModulus0Dir1, modul_conv.unitB),
        Resources._E1,
        string.Format(Resources._YoungSModulus0InTheFirstMaterialDirection, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(21000))));
      // Because the input is optional, GetData in SolveInstance returns false when it is empty and
      // leaves the seeded default untouched.
      unit.Inputs[0].Parameter.Optional = true; // -- set "inputs" as optional

      // E2 modulus
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._YoungSModulus0Dir2, modul_conv.unitB),
        Resources._E2,
        string.Format(Resources._YoungSModulus0InTheSecondMaterialDirection, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(21000))));
      unit.Inputs[1].Parameter.Optional = true;

      // G modulus 12 (shear)
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._In_minus_PlaneShearModulus0, modul_conv.unitB),
        Resources._G12,
        string.Format(Resources._In_minus_PlaneShearModulus0InTheFirstMaterialDirection, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(8076))));
      unit.Inputs[2].Parameter.Optional = true;

      // nue12
      unit.RegisterInputParam(new Param_Number(),
        Resources._In_minus_PlaneLateralContractionCoefficient,
        Resources._Nue12,
        Resources._In_minus_PlaneLateralContractionCoefficientInCaseNue12_minus_1_TheDefault_TheApproximateFormulaOfHub,
        GH_ParamAccess.item,
        new GH_Number(-1));
      // The default -1 is dimensionless and needs no unit conversion, unlike the moduli registered
      // around it; SolveInstance passes it on unchanged.
      unit.Inputs[3].Parameter.Optional = true;

      // G31
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TransverseShearModulus0Dir1, modul_conv.unitB),
        Resources._G31,
        string.Format(Resources._TransverseShearModulus0OfTheMaterialInTheSectionPerpendicularToTheFirstMaterialDirection, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(8076))));
      unit.Inputs[4].Parameter.Optional = true;

      // G32
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TransverseShearModulus0Dir2, modul_conv.unitB),
        Resources._G32,
        string.Format(Resources._TransverseShearModulus0OfTheMaterialInTheSectionPerpendicularToTheSecondMaterialDirection, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(8076))));
      unit.Inputs[5].Parameter.Optional = true;

      // gamma
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._SpecificWeight0, gamma_conv.unitB),
        Resources._Gamma,
        string.Format(Resources._SpecificWeight0OfMaterial, gamma_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(gamma_conv.toUnit(gamma_base_conv.toBase(78.5))));
      unit.Inputs[6].Parameter.Optional = true;

      // alphaT1
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CoefficientOfThermalExpansion0Dir1, dT_conv.unitB),
        Resources._AlphaT1,
        string.Format(Resources._CoefficientOfThermalExpansion0InTheFirstMaterialDirection, dT_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(dT_conv.toUnit(alpha_base_conv.toBase(0.000012))));
      unit.Inputs[7].Parameter.Optional = true;

      // alphaT2
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CoefficientOfThermalExpansion0Dir2, dT_conv.unitB),
        Resources._AlphaT2,
        string.Format(Resources._CoefficientOfThermalExpansion0InTheSecondMaterialDirection, dT_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(dT_conv.toUnit(alpha_base_conv.toBase(0.000012))));
      unit.Inputs[8].Parameter.Optional = true;

      // Ft1
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TensileStrength0Dir1, modul_conv.unitB),
        Resources._Ft1,
        string.Format(Resources._TensileStrength0InTheFirstMaterialDirectionTensileStressesArePositive, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(23.5))));
      unit.Inputs[9].Parameter.Optional = true;

      // Ft2
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._TensileStrength0Dir2, modul_conv.unitB),
        Resources._Ft2,
        string.Format(Resources._TensileStrength0InTheSecondMaterialDirectionTensileStressesArePositive, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(23.5))));
      unit.Inputs[10].Parameter.Optional = true;

      // Fc1
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CompressiveStrength0Dir1, modul_conv.unitB),
        Resources._Fc1,
        string.Format(Resources._CompressiveStrength0InTheFirstMaterialDirectionCompressiveStressesAreNegative, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(-23.5))));
      unit.Inputs[11].Parameter.Optional = true;

      // Fc2
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._CompressiveStrength0Dir2, modul_conv.unitB),
        Resources._Fc2,
        string.Format(Resources._CompressiveStrength0InTheSecondMaterialDirectionCompressiveStressesAreNegative, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(-23.5))));
      unit.Inputs[12].Parameter.Optional = true;

      // T12
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._ShearStrength0Dir1_or_2, modul_conv.unitB),
        Resources._T12,
        string.Format(Resources._ShearStrength0BetweenDirections1And2, modul_conv.unitB),
        GH_ParamAccess.item,
        new GH_Number(modul_conv.toUnit(str_conv.toBase(13.6))));
      // The shear strength default of 13.6 in kN/cm2 terms is converted like the other strengths.
      unit.Inputs[13].Parameter.Optional = true;

      // F12
      unit.RegisterInputParam(new Param_Number(),
        Resources._Tsai_minus_WuIntCoeff,
        Resources._F12,
        Resources._TheTsai_minus_WuInteractionCoefficient,
        GH_ParamAccess.item,
        new GH_Number(0.0));
      // F12 defaults to 0.0 and carries no unit, so no conversion is applied.
      unit.Inputs[14].Parameter.Optional = true;

      // strength hypothesis
      unit.RegisterInputParam(new Param_String(),
      Resources._StrengthHypothesis,
      Resources._S_minus_Hypo,
      Resources._NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT_2,
      GH_ParamAccess.item,
      new GH_String("MISES"));
      // The default text "MISES" differs in case from the drop-down entry "Mises", and both
      // spellings reach FlowHypothesisFromString as they are.
      unit.Inputs[15].Parameter.Optional = true;
    }

    /// <summary>
    /// Runs before solving and hands updateValueLists the input index, the four option strings and
    /// DropDown mode, so the hypothesis input can offer a selection list.
    /// </summary>
    public override void BeforeSolveInstance(GH_Component component)
    {
      // Index 19 is the strength-hypothesis input in SolveInstance's numbering (registered index
      // 15 plus the four leading inputs); keep it in step with the registration order.
      ValueListUtils.updateValueLists(
        component,
        19,
        _strengthHypothesesOptions,
        null,
        GH_ValueListMode.DropDown);
    }

    /// <summary>
    /// Results leave through the out parameters msg and level plus output 0; a material is produced
    /// even when an error message is set.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      // level is only ever set to Warning in this method, so msg being empty or not is what shows
      // whether anything was reported.
      level = GH_RuntimeMessageLevel.Warning;

      // The same conversions as in registerEvaluationUnits, so the defaults seeded below equal the
      // defaults shown on the inputs.
      UnitsConversionFactory uconv = UnitsConversionFactory.Conv();
      UnitConversion modul_conv = uconv.MaterialStress();
      UnitConversion gamma_conv = uconv.SpecificWeight();
      UnitConversion dT_conv = uconv._dT();
      UnitConversion str_conv = uconv["kN/cm2"];
      UnitConversion gamma_base_conv = uconv["kN/m3"];
      UnitConversion alpha_base_conv = uconv["1/C°"];

      // When inputs 0 and 1 are empty, "Steel" and "S235" are kept and passed to the constructor
      // as family and grade.
      GH_String gh_family = new GH_String("Steel");
      da.GetData(0, ref gh_family);
      GH_String grade = new GH_String("S235");
      da.GetData(1, ref grade);

      IGH_Goo gh_elemId = null;
      // get_elemId records whether input 2 held data; the id is only converted later when this is
      // true.
      bool get_elemId = da.GetData(2, ref gh_elemId);

      // color
      GH_Colour gh_col = new GH_Colour();
      bool get_col = da.GetData(3, ref gh_col);
      Color? col = null;
      // The colour stays null unless input 3 delivered a value, so the constructor receives no
      // colour in that case.
      if (get_col) col = gh_col.Value;


      // Stiffness, weight, expansion and strength inputs are read in display units and converted
      // back to base units before construction.
      double mod_E1 = modul_conv.toUnit(str_conv.toBase(21000));
      // If the active unit is kN/cm2, the seeded value is 21000; when the input is empty, GetData
      // leaves it so and toBase turns it into base units on the next line.
      da.GetData(4, ref mod_E1);
      // Conversion to base happens after the read, so user values and defaults take the same path.
      mod_E1 = modul_conv.toBase(mod_E1);

      // E2 has the same default as E1, so an unconnected component yields equal stiffness in both
      // directions.
      double mod_E2 = modul_conv.toUnit(str_conv.toBase(21000));
      da.GetData(5, ref mod_E2);
      mod_E2 = modul_conv.toBase(mod_E2);

      double mod_G = modul_conv.toUnit(str_conv.toBase(8076));
      da.GetData(6, ref mod_G);
      mod_G = modul_conv.toBase(mod_G);

      // nue and F12 are dimensionless, so they are passed on without conversion.
      double nue = -1.0;
      // Any number reaches the constructor here, including the default -1, with no range check in
      // this method.
      da.GetData(7, ref nue);

      double mod_G31 = modul_conv.toUnit(str_conv.toBase(8076));
      da.GetData(8, ref mod_G31);
      mod_G31 = modul_conv.toBase(mod_G31);

      double mod_G32 = modul_conv.toUnit(str_conv.toBase(8076));
      da.GetData(9, ref mod_G32);
      mod_G32 = modul_conv.toBase(mod_G32);

      // Specific weight uses gamma_conv rather than the stress conversion, with a default of 78.5
      // in kN/m3 terms.
      double gamma = gamma_conv.toUnit(gamma_base_conv.toBase(78.5));
      da.GetData(10, ref gamma);
      gamma = gamma_conv.toBase(gamma);

      // Thermal expansion uses dT_conv; both directions default to 0.000012 in 1/C° terms.
      double alpha_T1 = dT_conv.toUnit(alpha_base_conv.toBase(0.000012));
      da.GetData(11, ref alpha_T1);
      alpha_T1 = dT_conv.toBase(alpha_T1);

      double alpha_T2 = dT_conv.toUnit(alpha_base_conv.toBase(0.000012));
      da.GetData(12, ref alpha_T2);
      alpha_T2 = dT_conv.toBase(alpha_T2);

      // Tensile strengths are positive by the inputs' sign convention, with a default of 23.5 in
      // kN/cm2 terms.
      double tensStrength1 = modul_conv.toUnit(str_conv.toBase(23.5));
      da.GetData(13, ref tensStrength1);
      tensStrength1 = modul_conv.toBase(tensStrength1);

      double tensStrength2 = modul_conv.toUnit(str_conv.toBase(23.5));
      da.GetData(14, ref tensStrength2);
      tensStrength2 = modul_conv.toBase(tensStrength2);

      // Compressive strengths keep the sign convention of the inputs: compression is negative, so
      // the default is -23.5 in kN/cm2 terms.
      double compStrength1 = modul_conv.toUnit(str_conv.toBase(-23.5));
      da.GetData(15, ref compStrength1);
      compStrength1 = modul_conv.toBase(compStrength1);

      double compStrength2 = modul_conv.toUnit(str_conv.toBase(-23.5));
      da.GetData(16, ref compStrength2);
      compStrength2 = modul_conv.toBase(compStrength2);

      // Shear strength is converted with the stress conversion like the moduli.
      double shearStrength = modul_conv.toUnit(str_conv.toBase(13.6));
      da.GetData(17, ref shearStrength);
      shearStrength = modul_conv.toBase(shearStrength);

      double F12 = 0.0;
      // F12 is read as entered, without conversion, because it is dimensionless.
      da.GetData(18, ref F12);

      GH_String GH_flowHypo = new GH_String("MISES");
      da.GetData(19, ref GH_flowHypo);
      // The hypothesis text is turned into the enum before construction, so the material receives
      // the parsed value, not the string.
      FemMaterial.FlowHypothesis flowHypo =
        FemMaterial.FlowHypothesisFromString(GH_flowHypo.Value);

      // The argument order differs from the input order: nue follows G12, and the thermal
      // coefficients come after flowHypo; the empty third argument is passed literally.
      FemMaterial fem_mat = new FemMaterial_Orthotropic(
        gh_family.Value,
        grade.Value,
        "",
        mod_E1,
        mod_E2,
        mod_G,
        nue,
        mod_G31,
        mod_G32,
        gamma,
        tensStrength1,
        tensStrength2,
        compStrength1,
        compStrength2,
        shearStrength,
        F12,
        flowHypo,
        alpha_T1,
        alpha_T2,
        col,
        out string errMsg);

      // Unlike the isotropic sub-component, constructor errors are only reported as a warning
      // here, and the material is still output.
      if (errMsg != string.Empty)
      {
        // level is already Warning, so this assignment leaves it unchanged.
        level = GH_RuntimeMessageLevel.Warning;
        // msg is replaced, not appended; for the first iteration it reads "Material #0 " followed
        // by the constructor's message.
        msg = "Material #" + da.Iteration.ToString() + " " + errMsg;
      }

      // If the id input is empty or cannot be converted, DefaultID is attached instead.
      fem_mat.AddBeamId(get_elemId && gh_elemId.TryConvertElementIDOld(out string id) ? id : DefaultID);

      // Output 0 receives the wrapped material even when errMsg was set above.
      da.SetData(0, new GH_FemMaterial(fem_mat));

    }
  }
}
