/*
 * Defines a Box evaluation unit and a solve routine that builds a hollow box section from it, both
 * as static members. registerEvaluationUnits adds one optional eccentricity vector and seven
 * optional dimensions, whose defaults are re-expressed in the current length unit. SolveInstance
 * gathers inputs through Component_CroSec_0_OBSOLETE.readCroSecDataFromComponent and builds a
 * CroSec_Box with no colour and no material. It sends the section to output 0 and only then checks
 * the dimensions, so a flagged section is still output.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Grasshopper.Kernel.Parameters;
using System;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Rhino.Geometry;
using Quadaria.Materials;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class SubComponent_CroSec_Box_0_Depr
  {
    /// <summary>
    /// Order matches the inputs after the eccentricity: height, upper and lower flange width, upper
    /// and lower flange thickness, sidewall thickness, fillet radius. SolveInstance reads them back
    /// positionally as inParams[0..6].
    /// </summary>
    static double[] default_values = new double[] { 10, 5.0, 5.0, 0.4, 0.4, 0.4, 0.6 };

    public static void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion cm = ucf.cm();
      UnitConversion cm0 = ucf["cm"];
      // The defaults are stated in the unit of ucf["cm"]. Converting to base and then to the unit
      // of ucf.cm() keeps their physical size while matching the unit shown in the input names.
      double[] values = cm.toUnit(cm0.toBase(default_values));

      EvaluationUnit cst = new EvaluationUnit("Box", "[]-Section",
        "Creates rectangular, trapezoid and triangular hollow cross sections.",
        null) { Icon = Properties.Resources.BoxProfile };
      mngr.RegisterUnit(cst);
      cst.RegisterInputParam(new Param_Vector(), "local eccentricity "+ucf.cm().unitB, "Ecce-loc", "Vector of eccentricity in "+ ucf.cm().unitB+ " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
      cst.Inputs[0].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Height "+cm.unitB, "Height", "Height "+ cm.unitB+ " of cross-section.", GH_ParamAccess.item, new GH_Number(values[0]));
      cst.Inputs[1].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Upper Flange Width "+cm.unitB, "UpperWidth", "Width "+cm.unitB+" of upper flange.", GH_ParamAccess.item, new GH_Number(values[1]));
      cst.Inputs[2].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Lower Flange Width "+cm.unitB, "LowerWidth", "Width "+cm.unitB+" of lower flange.", GH_ParamAccess.item, new GH_Number(values[2]));
      cst.Inputs[3].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Upper Flange Thickness "+cm.unitB, "UpperThick", "Thickness "+cm.unitB+" of upper flange.", GH_ParamAccess.item, new GH_Number(values[3]));
      cst.Inputs[4].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Lower Flange Thickness "+cm.unitB, "LowerThick", "Thickness "+cm.unitB+" of lower flange.", GH_ParamAccess.item, new GH_Number(values[4]));
      cst.Inputs[5].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Sidewalls Thickness "+cm.unitB, "SWallThick", "Thickness "+cm.unitB+" of side-walls.", GH_ParamAccess.item, new GH_Number(values[5]));
      cst.Inputs[6].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Fillet Radius "+cm.unitB, "Fillet Radius", "Radius of fillet "+cm.unitB+" of rolled cross section where web and flange meet.", GH_ParamAccess.item, new GH_Number(values[6]));
      cst.Inputs[7].Parameter.Optional = true;
    }

    public static void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion cm = ucf.cm();

      List<string> elids;
      string familyName;
      string crosecName;
      Quadaria.Materials.FemMaterial material;
      double[] inParams = null;
      Quadaria.Geometry.Vector3 localEccentricity;
      Component_CroSec_0_OBSOLETE.readCroSecDataFromComponent( DA, default_values,
        out elids, out inParams,
        out familyName, out crosecName,
        out localEccentricity,
        out msg );

      // A non-empty message from the reader stops the solve at Error level before anything is
      // built or output.
      if (msg != string.Empty)
      {
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // typecast input parameter
      double height = inParams[0];
      double widthUpperFlange = inParams[1];
      double widthLowerFlange = inParams[2];
      double thickUpperFlange = inParams[3];
      double thickLowerFlange = inParams[4];
      double SW_Thick = inParams[5];
      double fillet_radius = inParams[6];

      // assign altered values
      System.Drawing.Color? color = null;
      // Colour and material are passed as null here rather than read from inputs.
      material = null;

      // The eccentricity is converted from the cm-type unit to base units as the section is
      // initialised.
      CroSec_Beam crosec = new CroSec_Box( familyName,
        crosecName, String.Empty,
        color,
        material,
        height,
        widthUpperFlange, widthLowerFlange,
        thickUpperFlange, thickLowerFlange,
        SW_Thick, fillet_radius,
        -1.0 /* sc_red_y */)
      { ecce_loc = ucf.cm().toBase( localEccentricity ) };
      // Every collected element id is attached, so one section can serve several beams.
      foreach (var id in elids)
        crosec.AddElemId(id);
      DA.SetData(0, new GH_CrossSection(crosec));

      // Diagnostics
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;
      // Checks run in order and stop at the first hit. Only a non-positive height and all-zero
      // walls and flanges are Errors; the rest stay Warnings. With the defaults, 5 > 2·0.4 = 0.8
      // for both flanges and 10 > 0.4 + 0.4, so no message is set.
      if (height <= 0)
      {
        msg = "Height of profile is <= 0" + cm.unitB + ".";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Fires only when all three are non-positive; a zero sidewall with positive flange widths
      // passes this check.
      if (SW_Thick <= 0 && widthUpperFlange <= 0 && widthLowerFlange <= 0)
      {
        msg = "Walls have zero thickness and flanges zero width.";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // The flange must be wider than both side walls together: width 0.8 with walls of 0.4
      // triggers this, since 0.8 <= 0.8.
      if (widthUpperFlange <= 2 * SW_Thick)
      {
        msg = "Width of upper flange (" + widthUpperFlange.ToString() + cm.unitB + ") is <= two times the thickness of the sidewalls (" + (2 * SW_Thick).ToString() + cm.unitB + ").";
        return;
      }

      if (widthLowerFlange <= 2 * SW_Thick)
      {
        msg = "Width of lower flange (" + widthLowerFlange.ToString() + cm.unitB + ") is <= two times the thickness of the sidewalls (" + (2 * SW_Thick).ToString() + cm.unitB + ").";
        return;
      }

      if (height <= thickUpperFlange + thickLowerFlange)
      {
        msg = "Height is <= the sum of upper and lower flange thickness.";
        return;
      }
    }
  }
}
