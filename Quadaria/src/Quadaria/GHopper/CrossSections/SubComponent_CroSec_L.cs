/*
 * Builds an angle (L) cross-section for the cross-section component. registerEvaluationUnits
 * declares a material input, an eccentricity input and six dimension inputs whose defaults appear
 * in the display unit, and SolveInstance reads them back through the shared reader, builds a
 * CroSec_L, attaches eccentricity and element ids, and then validates the dimensions. A
 * non-positive height or leg thickness ends the solve without output; the remaining rules only
 * warn, and at most one of them is reported before the section is output. The static
 * default_values array serves both methods, as displayed defaults and as reader fallbacks, so its
 * order must match the order in which the dimension inputs are registered.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// Sub-component building an angle (L) profile from two leg lengths, two leg thicknesses and
    /// two fillet radii.
    /// </summary>
    public class SubComponent_CroSec_L : SubComponent
  {
    /// <summary>
    /// Defaults are in centimetres, in input order: height, width, web thickness, flange thickness,
    /// root fillet radius, toe fillet radius.
    /// </summary>
    private static double[] default_values = new double[6]
    {
      10.0,
      10.0,
      1.0,
      1.0,
      0.0,
      0.0
    };

    /// <summary>
    /// The wrapped component goes to the base class; beyond the static defaults, this class holds
    /// no state of its own.
    /// </summary>
    public SubComponent_CroSec_L(Grasshopper.Kernel.IGH_Component component)
      : base(component)
    {
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion UIUnits = unitsConversionFactory.cm();
      UnitConversion cmUnits = unitsConversionFactory["cm"];
      // Converted from centimetres via base units to the display unit so the shown default matches
      // the active unit system.
      double[] defaults = UIUnits.toUnit(cmUnits.toBase(default_values));
      // The description is a literal string here, while the shared material and eccentricity
      // inputs take their texts from the resources.
      EvaluationUnit eval_unit = new EvaluationUnit(this.name(), this.display_name(), "Creates angle (L-) cross sections.", null)
      {
        Icon = Resources.IProfile
      };
      mngr.RegisterUnit(eval_unit);
      // Material and eccentricity are registered first, so the six dimensions sit at Inputs[2] to
      // Inputs[7], and each Optional line must index the parameter registered just before it.
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), Resources._Material, Resources._Mat, Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN, Grasshopper.Kernel.GH_ParamAccess.item, null);
      eval_unit.Inputs[0].Parameter.Optional = true;
      // The eccentricity input is registered without a default value, unlike the dimension inputs.
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), string.Format(Resources._LocalEccentricity0, unitsConversionFactory.cm().unitB), Resources._EcceLoc, string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, unitsConversionFactory.cm().unitB), Grasshopper.Kernel.GH_ParamAccess.item);
      eval_unit.Inputs[1].Parameter.Optional = true;
      // defaults[0] to defaults[5] map one to one onto the six number inputs, so reordering either
      // list shifts every default by position.
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Height0, UIUnits.unitB), Resources._Height, "Length " + UIUnits.unitB + " of the vertical leg (height of the cross-section).", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[0]));
      eval_unit.Inputs[2].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Width " + UIUnits.unitB, "Width", "Length " + UIUnits.unitB + " of the horizontal leg (width of the cross-section).", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[1]));
      eval_unit.Inputs[3].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._WebThickness0, UIUnits.unitB), Resources._WebThick, "Thickness " + UIUnits.unitB + " of the vertical leg (web).", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[2]));
      eval_unit.Inputs[4].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Flange Thickness " + UIUnits.unitB, "FlangeThick", "Thickness " + UIUnits.unitB + " of the horizontal leg (flange).", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[3]));
      eval_unit.Inputs[5].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._FilletRadius0, UIUnits.unitB), Resources._FilletRadius, "Radius " + UIUnits.unitB + " of the root fillet at the inner corner between the legs.", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[4]));
      eval_unit.Inputs[6].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Toe Fillet Radius " + UIUnits.unitB, "ToeFilletR", "Radius " + UIUnits.unitB + " of the toe fillets at the ends of the legs (corner between end face and inner face).", Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[5]));
      eval_unit.Inputs[7].Parameter.Optional = true;
    }

    public override string name()
    {
      return "L";
    }

    public override string display_name()
    {
      return "L-Section";
    }

    public override void SolveInstance(
      Grasshopper.Kernel.IGH_DataAccess DA,
      out string msg,
      out Grasshopper.Kernel.GH_RuntimeMessageLevel level)
    {
      // conv is used only to put the display unit into the height message.
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion conv = unitsConversionFactory.cm();
      string family;
      string name;
      FemMaterial material;
      double[] dims;
      System.Nullable<Rhino.Geometry.Vector3d> eccentricity;
      System.Nullable<System.Drawing.Color> color;
      IList<string> elem_ids;
      // Inputs left unset fall back to default_values; the array dims keeps their order.
      Component_CroSec.ReadCroSecDataFromComponent(DA, default_values, out elem_ids, out dims, out family, out name, out color, out material, out eccentricity, out msg, out level);
      // A reader error returns the reader's own message and level unchanged, before any section is
      // built.
      if (level == Grasshopper.Kernel.GH_RuntimeMessageLevel.Error)
        return;
      // dims keeps the order of default_values: index 2 is the vertical leg (web) thickness and
      // index 3 the horizontal leg (flange) thickness, matching the input descriptions.
      double height = dims[0];
      double width = dims[1];
      double webThickness = dims[2];
      double flangeThickness = dims[3];
      double filletRadius = dims[4];
      double toeFilletRadius = dims[5];
      // The section is built before validation so that the last check can query isPlausible; the
      // early returns below simply discard it.
      CroSec_L croSec = new CroSec_L(family, name, string.Empty, color, material, height, width, webThickness, flangeThickness, filletRadius, toeFilletRadius);
      // The vector is entered in the display unit and converted to base units, and only when that
      // input supplied a value.
      if (eccentricity.HasValue)
        croSec.ecce_loc = unitsConversionFactory.cm().toBase(ToSynoRo.Convert(eccentricity.Value));
      foreach (string eid in elem_ids)
        croSec.AddElemId(eid);
      // Starting level for the checks below; msg is cleared so earlier reader messages are
      // dropped.
      level = Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning;
      msg = string.Empty;
      // A non-positive height returns without output.
      if (height <= 0.0)
      {
        msg = GHUtils.AddMessage(msg, "Height of profile is <= 0" + conv.unitB + ".");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
        // Because of this return, a leg thickness error goes unreported when the height is also
        // non-positive.
        return;
      }
      // A non-positive thickness on either leg is an error and produces no output.
      if (webThickness <= 0.0 || flangeThickness <= 0.0)
      {
        msg = GHUtils.AddMessage(msg, "One of the legs has zero thickness.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Error);
        // Both thicknesses are positive from here on, so the clear leg lengths computed below are
        // always smaller than the leg lengths.
        return;
      }
      // These checks form one else-if chain, so only the first failing rule is reported; the
      // section is still output after any of these warnings.
      if (height <= flangeThickness || width <= webThickness)
      {
        msg = GHUtils.AddMessage(msg, "Leg length is <= the thickness of the other leg.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      else if (filletRadius < 0.0 || filletRadius > width - webThickness || filletRadius > height - flangeThickness)
      {
        // The root fillet must fit within both clear leg lengths: with width 10 and web thickness
        // 1 the horizontal clear length is 9, and with height 10 and flange thickness 1 the
        // vertical one is also 9, so a radius of 9 passes and 9.5 warns.
        msg = GHUtils.AddMessage(msg, "Fillet radius is negative or larger than the clear leg length.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      else if (toeFilletRadius < 0.0 || toeFilletRadius > webThickness || toeFilletRadius > flangeThickness)
      {
        // The toe fillet is bounded by the smaller leg thickness: with web 1 and flange 0.8, a toe
        // radius of 0.9 warns.
        msg = GHUtils.AddMessage(msg, "Toe fillet radius is negative or larger than a leg thickness.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      else if (!croSec.isPlausible)
      {
        // isPlausible is checked only when all the geometric rules above pass, so a geometric
        // warning hides any plausibility warning.
        msg = GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      // Output slot 0 receives the section on every path that reaches this line, whether or not
      // one of the warnings above was raised.
      DA.SetData(0, new GH_CrossSection(croSec));
    }
  }
}
