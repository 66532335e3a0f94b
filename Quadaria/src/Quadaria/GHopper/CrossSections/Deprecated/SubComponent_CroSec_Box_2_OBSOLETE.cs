/*
 * Implements the Box sub-component of the switcher component: it registers a unit with an optional
 * material, an optional eccentricity vector and seven optional dimensions, and solves that unit
 * into a CroSec_Box. Unit inputs follow the component's four shared ones, so they land at indices
 * 4, 5 and 6 to 12. Those are the slots where
 * Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent reads them. The section is written to
 * output 0 before the dimension checks, and the parent turns any returned message into a runtime
 * message.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Rhino.Geometry;
using Quadaria.Materials;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class SubComponent_CroSec_Box_2_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Positional: height, upper and lower flange width, upper and lower flange thickness, sidewall
    /// thickness, fillet radius. The reader maps entry i to input i + 6, and SolveInstance reads
    /// them back as inParams[0..6].
    /// </summary>
    static double[] default_values = new double[] { 10, 5.0, 5.0, 0.4, 0.4, 0.4, 0.6 };

    public SubComponent_CroSec_Box_2_OBSOLETE(IGH_Component component)
      : base(component) { }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion cm = ucf.cm();
      UnitConversion cm0 = ucf["cm"];
      // Defaults stated in the unit of ucf["cm"] are shifted into the unit of ucf.cm(), so a
      // displayed default keeps its physical size when the display unit differs.
      double[] values = cm.toUnit(cm0.toBase(default_values));

      // name() is also the key the parent's SolveInstance matches against the active unit, so the
      // unit name and name() must stay equal.
      EvaluationUnit cst = new EvaluationUnit(name(), display_name(),
        "Creates rectangular, trapezoid and triangular hollow cross sections.",
        null) { Icon = Properties.Resources.BoxProfile };
      mngr.RegisterUnit(cst);
      
      // The material default is the same steel the reader falls back to when this input yields no
      // data.
      cst.RegisterInputParam(new Param_FemMaterial(),
        "Material", "Material",
        "Material to be used for the cross section. Overrules the material definition supplied at the Assemble-component. If nothing is given the default steel (S235 according to EC3) will be used.",
        GH_ParamAccess.item,
        new GH_FemMaterial( Material_Default.Instance( ).steel ));
      cst.Inputs[0].Parameter.Optional = true;


      cst.RegisterInputParam(new Param_Vector(), "local eccentricity "+ucf.cm().unitB, "Ecce-loc", "Vector of eccentricity in "+ ucf.cm().unitB+ " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
      cst.Inputs[1].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Height "+cm.unitB, "Height", "Height "+ cm.unitB+ " of cross-section.", GH_ParamAccess.item, new GH_Number(values[0]));
      cst.Inputs[2].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Upper Flange Width "+cm.unitB, "UpperWidth", "Width "+cm.unitB+" of upper flange.", GH_ParamAccess.item, new GH_Number(values[1]));
      cst.Inputs[3].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Lower Flange Width "+cm.unitB, "LowerWidth", "Width "+cm.unitB+" of lower flange.", GH_ParamAccess.item, new GH_Number(values[2]));
      cst.Inputs[4].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Upper Flange Thickness "+cm.unitB, "UpperThick", "Thickness "+cm.unitB+" of upper flange.", GH_ParamAccess.item, new GH_Number(values[3]));
      cst.Inputs[5].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Lower Flange Thickness "+cm.unitB, "LowerThick", "Thickness "+cm.unitB+" of lower flange.", GH_ParamAccess.item, new GH_Number(values[4]));
      cst.Inputs[6].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Sidewalls Thickness "+cm.unitB, "SWallThick", "Thickness "+cm.unitB+" of side-walls.", GH_ParamAccess.item, new GH_Number(values[5]));
      cst.Inputs[7].Parameter.Optional = true;

      cst.RegisterInputParam(new Param_Number(), "Fillet Radius "+cm.unitB, "Fillet Radius", "Radius of fillet "+cm.unitB+" of rolled cross section where web and flange meet.", GH_ParamAccess.item, new GH_Number(values[6]));
      cst.Inputs[8].Parameter.Optional = true;
    }

    /// <summary>
    /// Must stay unique among the parent's sub-components, because dispatch picks the first one
    /// whose name equals the unit name.
    /// </summary>
    public override string name()
    {
      return "Box";
    }

    public override string display_name()
    {
      return "[]-Section";
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion cm = ucf.cm();

      // get input data
      System.Collections.Generic.List<string> elids;
      string familyName;
      string crosecName;
      Quadaria.Materials.FemMaterial material;
      double[] inParams = null;
      Vector3d? localEccentricity;
      System.Drawing.Color? color = null;
      Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent( DA, default_values,
        out elids, out inParams,
        out familyName, out crosecName,
        out color, out material,
        out localEccentricity,
        out msg );

      // A non-empty message from the reader ends the solve at Error level before any output is
      // set.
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


      CroSec_Beam cst = new CroSec_Box( familyName,
        crosecName, string.Empty,
        color,
        material,
        height,
        widthUpperFlange, widthLowerFlange,
        thickUpperFlange, thickLowerFlange,
        SW_Thick, fillet_radius,
        -1.0 /* sc_red_y */);
      // Without an input, the section keeps the eccentricity CroSec_Box gives it. With one, the
      // Rhino vector is converted and scaled from the cm-type unit to base units.
      if ( localEccentricity.HasValue)
        cst.ecce_loc = ucf.cm().toBase(localEccentricity.Value.Convert());
      // elids always holds at least one entry, DefaultID when nothing converted, so every section
      // carries an id.
      foreach (var id in elids)
        cst.AddElemId(id);
      DA.SetData(0, new GH_CrossSection(cst));

      // Diagnostics
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;
      // Checks stop at the first failure. Height and all-zero walls are Errors; flange-width and
      // height-versus-thickness problems remain Warnings. With height 10 and flanges 0.4 + 0.4 =
      // 0.8, the last check passes.
      if (height <= 0)
      {
        msg = "Height of profile is <= 0" + cm.unitB + ".";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      if (SW_Thick <= 0 && widthUpperFlange <= 0 && widthLowerFlange <= 0)
      {
        msg = "Walls have zero thickness and flanges zero width.";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Both side walls must fit inside the flange width: width 5 with walls of 3 gives 5 <= 6 and
      // this warning.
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

      // A height of 0.8 with flange thicknesses of 0.4 each leaves nothing between the flanges and
      // triggers this warning.
      if (height <= thickUpperFlange + thickLowerFlange)
      {
        msg = "Height is <= the sum of upper and lower flange thickness.";
        return;
      }
    }
  }
}
