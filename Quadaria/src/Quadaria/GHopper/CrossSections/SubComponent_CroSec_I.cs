/*
 * Builds an I-shaped cross-section from nine inputs: an optional material, an optional local
 * eccentricity and seven dimensions. registerEvaluationUnits declares these inputs, with defaults
 * taken from default_values. SolveInstance reads the values back through
 * Component_CroSec.ReadCroSecDataFromComponent, which fills any unset dimension from the same
 * array. It then checks the dimensions in turn: some failures stop before any output, others only
 * add a warning. The finished section goes to output 0 wrapped in GH_CrossSection.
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
    public class SubComponent_CroSec_I : SubComponent
  {
    /// <summary>
    /// Defaults are in centimetres, in this order: height, upper flange width, lower flange width,
    /// upper flange thickness, lower flange thickness, web thickness, fillet radius. The seven
    /// numeric inputs and the dims array read in SolveInstance use the same order, so reordering
    /// here shifts every dimension.
    /// </summary>
    private static double[] default_values = new double[7]
    {
      9.6,
      10.0,
      10.0,
      0.8,
      0.8,
      0.5,
      0.0
    };

    public SubComponent_CroSec_I(Grasshopper.Kernel.IGH_Component component)
      : base(component)
    {
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion UIUnits = unitsConversionFactory.cm();
      UnitConversion cmUnits = unitsConversionFactory["cm"];
      // The centimetre defaults go first to base units and then into the units of UIUnits, so each
      // default matches the unit label printed on its input.
      double[] defaults = UIUnits.toUnit(cmUnits.toBase(default_values));
      EvaluationUnit eval_unit = new EvaluationUnit(this.name(), this.display_name(), Resources._CreatesRectangularTrapezoidAndTriangularHollowCrossSections, null)
      {
        Icon = Resources.IProfile
      };
      mngr.RegisterUnit(eval_unit);
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), Resources._Material, Resources._Mat, Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN, Grasshopper.Kernel.GH_ParamAccess.item, null);
      // Each Optional flag targets the input registered just before it, so Inputs[k] only lines up
      // while the registration order is kept: material at 0, eccentricity at 1, then the seven
      // dimensions at 2 to 8 in default_values order.
      eval_unit.Inputs[0].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), string.Format(Resources._LocalEccentricity0, unitsConversionFactory.cm().unitB), Resources._EcceLoc, string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, unitsConversionFactory.cm().unitB), Grasshopper.Kernel.GH_ParamAccess.item);
      eval_unit.Inputs[1].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._Height0, UIUnits.unitB), Resources._Height, string.Format(Resources._Height0OfCross_minus_Section, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[0]));
      eval_unit.Inputs[2].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._UpperFlangeWidth0, UIUnits.unitB), Resources._UpperWidth_2, string.Format(Resources._Width0OfUpperFlange, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[1]));
      eval_unit.Inputs[3].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._LowerFlangeWidth0, UIUnits.unitB), Resources._LowerWidth, string.Format(Resources._Width0OfLowerFlange, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[2]));
      eval_unit.Inputs[4].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._UpperFlangeThickness0, UIUnits.unitB), Resources._UpperThick, string.Format(Resources._Thickness0OfUpperFlange, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[3]));
      eval_unit.Inputs[5].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._LowerFlangeThickness0, UIUnits.unitB), Resources._LowerThick_2, string.Format(Resources._Thickness0OfLowerFlange, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[4]));
      eval_unit.Inputs[6].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._WebThickness0, UIUnits.unitB), Resources._WebThick, string.Format(Resources._Thickness0OfWeb, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[5]));
      eval_unit.Inputs[7].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), string.Format(Resources._FilletRadius0, UIUnits.unitB), Resources._FilletRadius, string.Format(Resources._RadiusOfFillet0OfRolledCrossSectionWhereWebAndFlangeMeet, UIUnits.unitB), Grasshopper.Kernel.GH_ParamAccess.item, new Grasshopper.Kernel.Types.GH_Number(defaults[6]));
      eval_unit.Inputs[8].Parameter.Optional = true;
    }

    public override string name()
    {
      return "I";
    }

    public override string display_name()
    {
      return Resources._I_minus_Section;
    }

    public override void SolveInstance(
      Grasshopper.Kernel.IGH_DataAccess DA,
      out string msg,
      out Grasshopper.Kernel.GH_RuntimeMessageLevel level)
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion conv = unitsConversionFactory.cm();
      string family;
      string name;
      FemMaterial material;
      double[] dims;
      System.Nullable<Rhino.Geometry.Vector3d> eccentricity;
      System.Nullable<System.Drawing.Color> color;
      IList<string> elem_ids;
      // The same default array is passed here, so inputs left unset fall back to these values; the
      // results in dims follow the order of default_values.
      Component_CroSec.ReadCroSecDataFromComponent(DA, default_values, out elem_ids, out dims, out family, out name, out color, out material, out eccentricity, out msg, out level);
      // When reading fails with an error, msg and level stay as the reader set them and no section
      // is output.
      if (level == Grasshopper.Kernel.GH_RuntimeMessageLevel.Error)
        return;
      double height = dims[0];
      double upperFlangeWidth = dims[1];
      double lowerFlangeWidth = dims[2];
      double upperFlangeThickness = dims[3];
      double lowerFlangeThickness = dims[4];
      // dims[5] is the web thickness.
      double webThickness = dims[5];
      double filletRadius = dims[6];
      // The section is built before validation because isPlausible is a property of the
      // constructed section and is checked further down.
      CroSec_I croSec = new CroSec_I(family, name, string.Empty, color, material, height, upperFlangeWidth, lowerFlangeWidth, upperFlangeThickness, lowerFlangeThickness, webThickness, filletRadius, 0.0, 0.0);
      if (eccentricity.HasValue)
        croSec.ecce_loc = unitsConversionFactory.cm().toBase(ToSynoRo.Convert(eccentricity.Value));
      foreach (string eid in elem_ids)
        croSec.AddElemId(eid);
      // From here level starts at Warning and msg starts empty; the checks below build on both
      // through GHUtils.AddMessage and AddMessageLevel.
      level = Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning;
      msg = string.Empty;
      // The checks run in order, and the first two stop before output: a non-positive height
      // returns with a warning and no section, even though the section has already been built.
      if (height <= 0.0)
      {
        msg = GHUtils.AddMessage(msg, "Height of profile is <= 0" + conv.unitB + ".");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
        return;
      }
      // This is an error only when the web thickness and both flange widths are all non-positive;
      // a single positive value among them lets the section through to the next checks.
      if (webThickness <= 0.0 && upperFlangeWidth <= 0.0 && lowerFlangeWidth <= 0.0)
      {
        msg = GHUtils.AddMessage(msg, "Web has zero thickness and flanges zero width.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Error);
        return;
      }
      // With the defaults, 0.8 + 0.8 = 1.6 is below the height of 9.6, so there is no warning; a
      // height of 1.5 would trigger it. This warning and the plausibility warning are exclusive,
      // and in either case the section is still output.
      if (height <= upperFlangeThickness + lowerFlangeThickness)
      {
        msg = GHUtils.AddMessage(msg, "Height is <= the sum of upper and lower flange thickness.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      else if (!croSec.isPlausible)
      {
        msg = GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
        level = GHUtils.AddMessageLevel(level, Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning);
      }
      // Only a section that reached this point with at most a warning is output at index 0.
      DA.SetData(0, new GH_CrossSection(croSec));
    }
  }
}
