/*
 * Provides a Grasshopper sub-component named "Beam" that takes a beam cross section, or a new
 * CroSec_BeamModifier when none is wired, copies it and overrides selected properties from
 * optional inputs. registerEvaluationUnits declares 25 inputs in a fixed order, and SolveInstance
 * reads them back by those same indexes, so the two methods must be changed together. Lengths,
 * areas, section moduli, inertias and the warping constant are entered in centimetre-based units
 * and converted to base units through UnitsConversionFactory, while buckling coefficients pass
 * through unchanged. Output 0 is set only when the value is a CroSec_Beam.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Holds no fields of its own, so each solve depends only on its inputs and on what
    /// UnitsConversionFactory.Conv() returns.
    /// </summary>
    public class SubComponent_ModifyCroSecBeam_1_OBSOLETE : SubComponent
    {
        /// <summary>
        /// Passes the host component to the SubComponent base and adds nothing else.
        /// </summary>
        public SubComponent_ModifyCroSecBeam_1_OBSOLETE(IGH_Component component)
      : base(component)
    {
    }

    /// <summary>
    /// name and display_name both return "Beam", and registerEvaluationUnits passes them on as the
    /// unit's name and display name.
    /// </summary>
    public override string name()
    {
      return "Beam";
    }

    public override string display_name()
    {
      return "Beam";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // These conversions are used here only for their unitB labels in input names and
      // descriptions; SolveInstance builds its own set to convert values.
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion unit_Length = unitsConversionFactory.cm();
      UnitConversion unit_Area = unitsConversionFactory.cm2();
      UnitConversion unit_Wxx = unitsConversionFactory.cm3();
      UnitConversion unit_Ixx = unitsConversionFactory.cm4();
      UnitConversion unit_Cw = unitsConversionFactory.cm6();
      EvaluationUnit unit = new EvaluationUnit(this.name(), this.display_name(), "Modifies the properties of a given beam cross section on the fly. If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.", null);
      unit.Icon = Quadaria.Properties.Resources.ModifyCrossSection;
      mngr.RegisterUnit(unit);
      // Each input's index is its registration position, 0 to 24, and SolveInstance and the menus
      // below refer to inputs by that index. Every input is marked optional, so the unit can solve
      // with any subset connected.
      unit.RegisterInputParam(new Param_CrossSection(), "CroSec", "CroSec", "Cross section to modify on the fly or no input if modification shall take place in the model based on the name of the cross section.");
      unit.Inputs[0].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), "Type name of cross section", "Name", "The Type name serves to identify a cross section uniquely upon selection from a cross section table.");
      unit.Inputs[1].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), "Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.");
      unit.Inputs[2].Parameter.Optional = true;
      // This is the only list input, and SolveInstance reads it with GetDataList.
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), "Element identifiers", "Elem-Ids", "List of identifier of elements to attach cross section to.", GH_ParamAccess.list);
      unit.Inputs[3].Parameter.Optional = true;
      // Kept as an input, but any value given here makes SolveInstance throw.
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), "Material identifier", "Material-Id", "Identifier of material to be used for the cross section.");
      unit.Inputs[4].Parameter.Optional = true;
      // The length unit label is built into both the name and the description, so the displayed
      // unit follows whatever cm() reports as unitB.
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), "local eccentricity " + unit_Length.unitB, "Ecce-loc", "Vector of eccentricity in " + unit_Length.unitB + " with respect to beam axis in local beam coordinates.");
      unit.Inputs[5].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Height " + unit_Length.unitB, "Height", "Height " + unit_Length.unitB + " of the cross-section given in centimeter if >0. ");
      unit.Inputs[6].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Thickness " + unit_Length.unitB, "Thick", "Wall-thickness " + unit_Length.unitB + " of the cross-section given in centimeter if >0. ");
      unit.Inputs[7].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Area " + unit_Area.unitB, "A", "Cross section area " + unit_Area.unitB + " if >0.");
      unit.Inputs[8].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "AreaY " + unit_Area.unitB, "Ay", "Equivalent shear area " + unit_Area.unitB + " for shear in local Y-direction if >0.");
      unit.Inputs[9].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "AreaZ " + unit_Area.unitB, "Az", "Equivalent shear area " + unit_Area.unitB + " for shear in local Z-direction if >0.");
      unit.Inputs[10].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Iyy " + unit_Ixx.unitB, "Iyy", "Moment of inertia " + unit_Ixx.unitB + " about the local Y-axis if >0.");
      unit.Inputs[11].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Izz " + unit_Ixx.unitB, "Izz", "Moment of inertia " + unit_Ixx.unitB + " about the local Z-axis if >0.");
      unit.Inputs[12].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Ipp " + unit_Ixx.unitB, "Ipp", "Primary or St. Venant torsional moment of inertia " + unit_Ixx.unitB + " about the local X-axis if >0.");
      unit.Inputs[13].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Cw " + unit_Cw.unitB, "Cw", "Warping torsional constant " + unit_Cw.unitB + " if >0.");
      unit.Inputs[14].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Wely+ " + unit_Wxx.unitB, "Wely+", "Elastic resistance moment " + unit_Wxx.unitB + " about the local Y-axis for the extreme point on the positive local Z-axis if >0.");
      unit.Inputs[15].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Wely- " + unit_Wxx.unitB, "Wely-", "Elastic resistance moment " + unit_Wxx.unitB + " about the local Y-axis for the extreme point on the negative local Z-axis if >0.");
      unit.Inputs[16].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Wply " + unit_Wxx.unitB, "Wply", "Plastic resistance moment " + unit_Wxx.unitB + " about the local Y-axis if >0.");
      unit.Inputs[17].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Welz+ " + unit_Wxx.unitB, "Welz+", "Elastic resistance moment " + unit_Wxx.unitB + " about the local Z-axis for the extreme point on the positive local Y-axis if >0.");
      unit.Inputs[18].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Welz- " + unit_Wxx.unitB, "Welz-", "Elastic resistance moment " + unit_Wxx.unitB + " about the local Z-axis for the extreme point on the negative local Y-axis if >0.");
      unit.Inputs[19].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Wplz " + unit_Wxx.unitB, "Wplz", "Plastic resistance moment " + unit_Wxx.unitB + " about the local Z-axis if >0.");
      unit.Inputs[20].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Wt " + unit_Wxx.unitB, "Wt", "Minimum torsional resistance moment " + unit_Wxx.unitB + " if >0.");
      unit.Inputs[21].Parameter.Optional = true;
      // The three alpha inputs carry no unit label, and SolveInstance stores their values without
      // conversion.
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "alphaY", "alphaY", "Buckling coefficient about local Y-axis according to EC3 if >0.");
      unit.Inputs[22].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "alphaZ", "alphaZ", "Buckling coefficient about local Z-axis according to EC3 if >0.");
      unit.Inputs[23].Parameter.Optional = true;
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "alphaLT", "alphaLT", "Coefficient for lateral torsional buckling according to EC3 if >0.");
      unit.Inputs[24].Parameter.Optional = true;
      // Three collapsed menus with ids 0, 1 and 2 are added. Geometry takes inputs 5 to 7:
      // eccentricity, height and thickness.
      GH_ExtendableMenu menu_geometry = new GH_ExtendableMenu(0, "menu_geometry");
      menu_geometry.Name = "Geometry";
      menu_geometry.Collapse();
      unit.AddMenu(menu_geometry);
      menu_geometry.RegisterInputPlug(unit.Inputs[5]);
      menu_geometry.RegisterInputPlug(unit.Inputs[6]);
      menu_geometry.RegisterInputPlug(unit.Inputs[7]);
      GH_ExtendableMenu menu_deformation = new GH_ExtendableMenu(1, "menu_deformation");
      menu_deformation.Name = "Deformation";
      menu_deformation.Collapse();
      unit.AddMenu(menu_deformation);
      // Deformation takes inputs 8 to 14, from area A through the warping constant Cw.
      menu_deformation.RegisterInputPlug(unit.Inputs[8]);
      menu_deformation.RegisterInputPlug(unit.Inputs[9]);
      menu_deformation.RegisterInputPlug(unit.Inputs[10]);
      menu_deformation.RegisterInputPlug(unit.Inputs[11]);
      menu_deformation.RegisterInputPlug(unit.Inputs[12]);
      menu_deformation.RegisterInputPlug(unit.Inputs[13]);
      menu_deformation.RegisterInputPlug(unit.Inputs[14]);
      GH_ExtendableMenu menu_resistance = new GH_ExtendableMenu(2, "menu_resistance");
      menu_resistance.Name = "Resistance";
      menu_resistance.Collapse();
      unit.AddMenu(menu_resistance);
      // Resistance takes inputs 15 to 24: the six elastic and plastic moduli, Wt, and the three
      // alpha coefficients.
      menu_resistance.RegisterInputPlug(unit.Inputs[15]);
      menu_resistance.RegisterInputPlug(unit.Inputs[16]);
      menu_resistance.RegisterInputPlug(unit.Inputs[17]);
      menu_resistance.RegisterInputPlug(unit.Inputs[18]);
      menu_resistance.RegisterInputPlug(unit.Inputs[19]);
      menu_resistance.RegisterInputPlug(unit.Inputs[20]);
      menu_resistance.RegisterInputPlug(unit.Inputs[21]);
      menu_resistance.RegisterInputPlug(unit.Inputs[22]);
      menu_resistance.RegisterInputPlug(unit.Inputs[23]);
      menu_resistance.RegisterInputPlug(unit.Inputs[24]);
    }

    /// <summary>
    /// Resolves the source section, clones it, then applies each supplied input to the clone in
    /// index order before writing the clone to output 0.
    /// </summary>
    public override void SolveInstance(
      IGH_DataAccess DA,
      out string msg,
      out GH_RuntimeMessageLevel level)
    {
      // No path in this method changes these defaults. The material input leaves through an
      // exception instead of a message.
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Remark;
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion unit_Length = unitsConversionFactory.cm();
      UnitConversion unit_Area = unitsConversionFactory.cm2();
      UnitConversion unit_Wxx = unitsConversionFactory.cm3();
      UnitConversion unit_Ixx = unitsConversionFactory.cm4();
      UnitConversion unit_Cw = unitsConversionFactory.cm6();
      GH_CrossSection ghCroSec = null;
      // With no cross section wired, a fresh CroSec_BeamModifier is wrapped, so the edits describe
      // a modification rather than a concrete section.
      if (!DA.GetData<GH_CrossSection>(0, ref ghCroSec))
        ghCroSec = new GH_CrossSection(new CroSec_BeamModifier());
      // The as cast yields null for any value that is not a CroSec_Beam, and the method then
      // returns without setting output 0.
      CroSec_Beam cloneCroSec = ghCroSec.Value as CroSec_Beam;
      if (cloneCroSec == null)
        return;
      // Every later edit goes to this copy, and renewGuid is called on the copy, not on the input
      // object.
      cloneCroSec = (CroSec_Beam) cloneCroSec.Clone();
      cloneCroSec.renewGuid();
      GH_String ghString = null;
      // ghString is reused for inputs 1, 2 and 4. Each GetData call that returns false leaves that
      // property of the clone as it was.
      if (DA.GetData<GH_String>(1, ref ghString))
        cloneCroSec.name = ghString.Value;
      if (DA.GetData<GH_String>(2, ref ghString))
        cloneCroSec.family = ghString.Value;
      List<GH_String> ghElemIds = new List<GH_String>();
      // When a list is supplied, cloneElemIds runs first, then clearElemIds, and the clone ends up
      // holding exactly the given ids in input order. When no list is supplied, the cloned ids are
      // kept.
      if (DA.GetDataList<GH_String>(3, ghElemIds))
      {
        cloneCroSec.cloneElemIds();
        cloneCroSec.clearElemIds();
        foreach (GH_String ghElemId in ghElemIds)
          cloneCroSec.AddElemId(ghElemId.Value);
      }
      // Any value on the material input aborts the solve with this exception, so the output is not
      // set.
      if (DA.GetData<GH_String>(4, ref ghString))
        throw new Exception("The material of a cross section can not be defined via a material name anymore. This is a deprecated feature. Please use the corresponding new component.");
      GH_Vector ghVector = null;
      // The Grasshopper vector is converted with ToSynoRo.Convert and then scaled from centimetres
      // to base length by toBase.
      if (DA.GetData<GH_Vector>(5, ref ghVector))
        cloneCroSec.ecce_loc = unit_Length.toBase(ToSynoRo.Convert(ghVector.Value));
      double dimension = 0.0;
      // dimension is shared by the height and thickness inputs. Unlike inputs 8 to 24, no sign
      // check is made here, so zero or negative values are converted and passed on to modifyHeight
      // and modifyThickness.
      if (DA.GetData<double>(6, ref dimension))
        cloneCroSec.modifyHeight(unit_Length.toBase(dimension));
      if (DA.GetData<double>(7, ref dimension))
        cloneCroSec.modifyThickness(unit_Length.toBase(dimension));
      // croSec_Beam refers to the same object as cloneCroSec, so the assignments below change the
      // section written to output 0.
      CroSec_Beam croSec_Beam = cloneCroSec;
      if (croSec_Beam != null)
      {
        GH_Number ghNumber = null;
        // Loop index i maps to input 8 + i, so i from 0 to 16 covers inputs 8 to 24. The switch
        // cases follow the same order as the registration.
        for (int i = 0; i < 17; ++i)
        {
          // Only values that are not less than or equal to zero are applied, so zero and negatives
          // leave the cloned property unchanged. A NaN also passes, because NaN <= 0.0 is false.
          if (DA.GetData<GH_Number>(8 + i, ref ghNumber) && !(ghNumber.Value <= 0.0))
          {
            switch (i)
            {
              case 0:
                // Worked example: an input of 20 on "A" is i = 0, read from input 8, and A becomes
                // unit_Area.toBase(20), which is 20 cm² expressed in base area units. An Iyy input
                // is i = 3, read from input 11, and uses the cm4 conversion.
                croSec_Beam.A = unit_Area.toBase(ghNumber.Value);
                break;
              case 1:
                croSec_Beam.Ay = unit_Area.toBase(ghNumber.Value);
                break;
              case 2:
                croSec_Beam.Az = unit_Area.toBase(ghNumber.Value);
                break;
              case 3:
                croSec_Beam.Iyy = unit_Ixx.toBase(ghNumber.Value);
                break;
              case 4:
                croSec_Beam.Izz = unit_Ixx.toBase(ghNumber.Value);
                break;
              case 5:
                croSec_Beam.Ipp = unit_Ixx.toBase(ghNumber.Value);
                break;
              case 6:
                // Cw is the only property that uses the cm6 conversion.
                croSec_Beam.Cw = unit_Cw.toBase(ghNumber.Value);
                break;
              case 7:
                // The seven section moduli, i from 7 to 13, all use the cm3 conversion.
                croSec_Beam.Wely_z_pos = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 8:
                croSec_Beam.Wely_z_neg = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 9:
                croSec_Beam.Wply = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 10:
                croSec_Beam.Welz_y_pos = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 11:
                croSec_Beam.Welz_y_neg = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 12:
                croSec_Beam.Wplz = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 13:
                croSec_Beam.Wt = unit_Wxx.toBase(ghNumber.Value);
                break;
              case 14:
                // The alpha coefficients, i from 14 to 16, are stored exactly as entered, with no
                // unit conversion.
                croSec_Beam.alpha_y = ghNumber.Value;
                break;
              case 15:
                croSec_Beam.alpha_z = ghNumber.Value;
                break;
              case 16:
                croSec_Beam.alpha_lt = ghNumber.Value;
                break;
            }
          }
        }
      }
      // The clone is wrapped in a new GH_CrossSection, so the goo on input 0 is not modified.
      DA.SetData(0, new GH_CrossSection(cloneCroSec));
    }
  }

}
