using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Sub-component of a cross-section modifier that overrides selected properties on a copy of a
    /// beam cross section. All optional inputs are left unchanged when not supplied.
    /// </summary>
    public class SubComponent_ModifyCroSecBeam_0_Deprecated : SubComponent
    {
        public SubComponent_ModifyCroSecBeam_0_Deprecated(IGH_Component component) : base(component) { }

        public override string name() => "Beam";

        public override string display_name() => "Beam";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            UnitsConversionFactory uconv = UnitsConversionFactory.Conv();

            UnitConversion unitLength = uconv.cm();
            UnitConversion unitArea = uconv.cm2();
            UnitConversion unitVolume = uconv.cm3();
            UnitConversion unitMomentVol = uconv.cm4();
            UnitConversion unitPlate = uconv.cm6();
                        
            // The description mentions '&' patterns for names. This method only stores the name
            // string, so any pattern matching happens wherever the modifier is applied.
            EvaluationUnit unit = new EvaluationUnit(
              this.name(), this.display_name(),
              "Modifies the properties of a given beam cross section on the fly. " +
              "If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. " +
              "Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.",
              null);
            unit.Icon = Properties.Resources.ModifyCrossSection;
            mngr.RegisterUnit(unit);

            // INPUT PARAMETERS ****************************************************************************************
            unit.RegisterInputParam(new Param_CrossSection(), "CroSec", "CroSec", "Cross section to modify on the fly or no input if modification shall take place in the model based on the name of the cross section.", GH_ParamAccess.item);
            // Every input is optional. Each property is changed only when its input is connected
            // and, for the numeric ones, positive.
            unit.Inputs[0].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_String(), "Type name of cross section", "Name", "The Type name serves to identify a cross section uniquely upon selection from a cross section table.", GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_String(), "Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item);
            unit.Inputs[2].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_String(), "Elem Ids", "Elem Ids", "List of identifier of elements to attach cross section to.", GH_ParamAccess.list);
            unit.Inputs[3].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Vector(), "local eccentricity " + unitLength.unitB, "Ecce-loc", "Vector of eccentricity in " + unitLength.unitB + " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
            unit.Inputs[4].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Height " + unitLength.unitB, "Height", "Height " + unitLength.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
            unit.Inputs[5].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Thickness " + unitLength.unitB, "Thick", "Wall-thickness " + unitLength.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
            unit.Inputs[6].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Area " + unitArea.unitB, "A", "Cross section area " + unitArea.unitB + " if >0.", GH_ParamAccess.item);
            unit.Inputs[7].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "AreaY " + unitArea.unitB, "Ay", "Equivalent shear area " + unitArea.unitB + " for shear in local Y-direction if >0.", GH_ParamAccess.item);
            unit.Inputs[8].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "AreaZ " + unitArea.unitB, "Az", "Equivalent shear area " + unitArea.unitB + " for shear in local Z-direction if >0.", GH_ParamAccess.item);
            unit.Inputs[9].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Iyy " + unitMomentVol.unitB, "Iyy", "Moment of inertia " + unitMomentVol.unitB + " about the local Y-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[10].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Izz " + unitMomentVol.unitB, "Izz", "Moment of inertia " + unitMomentVol.unitB + " about the local Z-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[11].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Ipp " + unitMomentVol.unitB, "Ipp", "Primary or St. Venant torsional moment of inertia " + unitMomentVol.unitB + " about the local X-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[12].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Cw " + unitPlate.unitB, "Cw", "Warping torsional constant " + unitPlate.unitB + " if >0.", GH_ParamAccess.item);
            unit.Inputs[13].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Wely+ " + unitVolume.unitB, "Wely+", "Elastic resistance moment " + unitVolume.unitB + " about the local Y-axis for the extreme point on the positive local Z-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[14].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Wely- " + unitVolume.unitB, "Wely-", "Elastic resistance moment " + unitVolume.unitB + " about the local Y-axis for the extreme point on the negative local Z-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[15].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Wply " + unitVolume.unitB, "Wply", "Plastic resistance moment " + unitVolume.unitB + " about the local Y-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[16].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Welz+ " + unitVolume.unitB, "Welz+", "Elastic resistance moment " + unitVolume.unitB + " about the local Z-axis for the extreme point on the positive local Y-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[17].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Welz- " + unitVolume.unitB, "Welz-", "Elastic resistance moment " + unitVolume.unitB + " about the local Z-axis for the extreme point on the negative local Y-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[18].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Wplz " + unitVolume.unitB, "Wplz", "Plastic resistance moment " + unitVolume.unitB + " about the local Z-axis if >0.", GH_ParamAccess.item);
            unit.Inputs[19].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(new Param_Number(), "Wt " + unitVolume.unitB, "Wt", "Minimum torsional resistance moment " + unitVolume.unitB + " if >0.", GH_ParamAccess.item);
            unit.Inputs[20].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(
              new Param_Number(),
              "alphaY", "alphaY",
              "Buckling coefficient about local Y-axis according to EC3 if >0.", GH_ParamAccess.item);
            unit.Inputs[21].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(
              new Param_Number(),
              "alphaZ", "alphaZ",
              "Buckling coefficient about local Z-axis according to EC3 if >0.", GH_ParamAccess.item);
            unit.Inputs[22].Parameter.Optional = true; // makes this optional so that we don't see the error in the model
            unit.RegisterInputParam(
              new Param_Number(),
              "alphaLT", "alphaLT",
              "Coefficient for lateral torsional buckling according to EC3 if >0.",
              GH_ParamAccess.item);
            unit.Inputs[23].Parameter.Optional = true; // makes this optional so that we don't see the error in the model

            // MENUS AND PLUGS *****************************************************************************************
            GH_ExtendableMenu geometry = new GH_ExtendableMenu(0, "menu_geometry") { Name = "Geometry" };
            geometry.Collapse();
            unit.AddMenu(geometry);
            // Menu plugs refer to inputs by index, so they have to be kept in step with the
            // registration order above.
            geometry.RegisterInputPlug(unit.Inputs[4]); // plug input parameter eccentricity into menu
            geometry.RegisterInputPlug(unit.Inputs[5]); // plug input parameter height into menu
            geometry.RegisterInputPlug(unit.Inputs[6]); // plug input parameter thickness into menu

            GH_ExtendableMenu deformation = new GH_ExtendableMenu(1, "menu_deformation") { Name = "Deformation" };
            deformation.Collapse();
            unit.AddMenu(deformation);
            deformation.RegisterInputPlug(unit.Inputs[7]);  // plug input parameter crosssection area into menu
            deformation.RegisterInputPlug(unit.Inputs[8]);  // plug input parameter shear area Y into menu
            deformation.RegisterInputPlug(unit.Inputs[9]);  // plug input parameter shear area z into menu
            deformation.RegisterInputPlug(unit.Inputs[10]); // plug input parameter moment of inertia yy into menu
            deformation.RegisterInputPlug(unit.Inputs[11]); // plug input parameter moment of inertia zz into menu
            deformation.RegisterInputPlug(unit.Inputs[12]); // plug input parameter moment of inertia pp into menu
            deformation.RegisterInputPlug(unit.Inputs[13]); // plug input parameter torsional constant into menu

            GH_ExtendableMenu resistance = new GH_ExtendableMenu(2, "menu_resistance") { Name = "Resistance" };
            resistance.Collapse();
            unit.AddMenu(resistance);
            resistance.RegisterInputPlug(unit.Inputs[14]); // plug input parameter elastic bending resistance moment y+ into menu
            resistance.RegisterInputPlug(unit.Inputs[15]); // plug input parameter elastic bending resistance moment y- into menu
            resistance.RegisterInputPlug(unit.Inputs[16]); // plug input parameter plastic resistance bending moment y into menu
            resistance.RegisterInputPlug(unit.Inputs[17]); // plug input parameter elastic bending resistance moment z+ into menu
            resistance.RegisterInputPlug(unit.Inputs[18]); // plug input parameter elastic bending resistance moment z- into menu
            resistance.RegisterInputPlug(unit.Inputs[19]); // plug input parameter plastic resistance bending moment z into menu
            resistance.RegisterInputPlug(unit.Inputs[20]); // plug input parameter minimum torsional resistance into menu
            resistance.RegisterInputPlug(unit.Inputs[21]); // plug input parameter buckling parameter alpha y into menu
            resistance.RegisterInputPlug(unit.Inputs[22]); // plug input parameter buckling parameter alpha z into menu
            resistance.RegisterInputPlug(unit.Inputs[23]); // plug input parameter buckling parameter alpha lt into menu
        }

        public override void SolveInstance(
          IGH_DataAccess DA,
          out string msg,
          out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            // The level only matters when msg is set. Nothing in this method sets msg, so the
            // Warning level is never shown from here.
            level = GH_RuntimeMessageLevel.Warning;

            // These conversions must match the ones in registerEvaluationUnits. The input labels
            // show their unit names, and this method converts with the same factors.
            UnitsConversionFactory uconv = UnitsConversionFactory.Conv();

            UnitConversion unitLength = uconv.cm();
            UnitConversion unitArea = uconv.cm2();
            UnitConversion unitVolume = uconv.cm3();
            UnitConversion unitMomentVol = uconv.cm4();
            UnitConversion unitPlate = uconv.cm6();
            
            GH_CrossSection gh_croSec = null;
            // With no cross section wired in, the component builds a CroSec_BeamModifier. It is
            // then edited like any other beam and applied later by name during model assembly.
            if (!DA.GetData(0, ref gh_croSec))
            {
                // Default to beam modifier if no cross section is provided.
                gh_croSec =
                  new GH_CrossSection(
                    new CroSec_BeamModifier());
            }

            // If the input is not a CroSec_Beam, the method returns before SetData. The output
            // then stays empty, and msg stays empty, so no message is raised.
            CroSec_Beam croSec_in = gh_croSec.Value as CroSec_Beam;
            if (croSec_in == null)
                return; // not our type -> nothing to modify
            // All changes go to a clone, so the cross section passed in from upstream is never
            // modified by this component.
            CroSec_Beam croSec = croSec_in.Clone() as CroSec_Beam;
            // now we want a new guid (imagine the whole thing happens because of the assembly and we would always get the same guid)
            croSec.renewGuid();

            GH_String gh_name = null;
            // gh_name is reused for the family input. Name and family are each set only when their
            // own input delivers a value.
            if (DA.GetData(1, ref gh_name))
                croSec.name = gh_name.Value;
            if (DA.GetData(2, ref gh_name))
                croSec.family = gh_name.Value;

            // Clear all ids if new ones are given.
            List<GH_String> idries = new List<GH_String>();
            if (DA.GetDataList(3, idries))
            {
                // Element ids are replaced as a whole, not merged, and only when the list input
                // delivers data. cloneElemIds runs before clearElemIds, so the clearing happens
                // after the copy step.
                croSec.cloneElemIds();
                croSec.clearElemIds();
                foreach (GH_String id in idries)
                    croSec.AddElemId(id.Value);
            }

            GH_Vector gh_vec = null;
            if (DA.GetData(4, ref gh_vec))
                croSec.ecce_loc = unitLength.toBase(gh_vec.Value.Convert());

            double value_in = 0;
            // Unlike the numeric loop below, height has no > 0 filter here. Any value that arrives
            // is passed to modifyHeight after conversion from cm.
            if (DA.GetData(5, ref value_in))
                croSec.modifyHeight(unitLength.toBase(value_in));

            double value_th = 0;
            // Thickness works the same way as height: there is no sign filter, and the value is
            // converted from cm before modifyThickness.
            if (DA.GetData(6, ref value_th))
                croSec.modifyThickness(unitLength.toBase(value_th));

            CroSec_Beam beam = croSec;
            if (beam != null)
            {
                GH_Number gh_value = null;
                int next_param = 7;
                // Inputs 7 to 23 are read in one pass, and input index = 7 + parani. For example,
                // parani 6 reads input 13, which is Cw. Any new numeric input has to go at the
                // end, or the switch cases will shift onto the wrong properties.
                for (int parani = 0; parani < 17; ++parani)
                {
                    // A missing value or a value <= 0 leaves the property as it was on the copy,
                    // so 0 means "keep" and cannot set a property to zero. gh_value is reused
                    // between passes and is only read after GetData succeeds.
                    if (
                      !DA.GetData(next_param + parani, ref gh_value) ||
                      gh_value.Value <= 0)
                        continue;

                    switch (parani)
                    {
                        case 0:
                            // Areas are entered in cm2 and converted to base units. For example,
                            // with metres as the base, 100 cm2 becomes 0.01.
                            beam.A = unitArea.toBase(gh_value.Value);
                            break;
                        case 1:
                            beam.Ay = unitArea.toBase(gh_value.Value);
                            break;
                        case 2:
                            beam.Az = unitArea.toBase(gh_value.Value);
                            break;
                        case 3:
                            // Inertias are entered in cm4, so the factor is the fourth power of
                            // the length factor. For example, 10000 cm4 becomes 1e-4 m4 with
                            // metres as the base.
                            beam.Iyy = unitMomentVol.toBase(gh_value.Value);
                            break;
                        case 4:
                            beam.Izz = unitMomentVol.toBase(gh_value.Value);
                            break;
                        case 5:
                            beam.Ipp = unitMomentVol.toBase(gh_value.Value);
                            break;
                        case 6:
                            // The warping constant is entered in cm6, the sixth power of length.
                            beam.Cw = unitPlate.toBase(gh_value.Value);
                            break;
                        case 7:
                            beam.Wely_z_pos = unitVolume.toBase(gh_value.Value);
                            break;
                        case 8:
                            beam.Wely_z_neg = unitVolume.toBase(gh_value.Value);
                            break;
                        case 9:
                            beam.Wply = unitVolume.toBase(gh_value.Value);
                            break;
                        case 10:
                            beam.Welz_y_pos = unitVolume.toBase(gh_value.Value);
                            break;
                        case 11:
                            beam.Welz_y_neg = unitVolume.toBase(gh_value.Value);
                            break;
                        case 12:
                            beam.Wplz = unitVolume.toBase(gh_value.Value);
                            break;
                        case 13:
                            beam.Wt = unitVolume.toBase(gh_value.Value);
                            break;
                        case 14:
                            // The alpha coefficients have no unit and are stored exactly as
                            // entered.
                            beam.alpha_y = gh_value.Value;
                            break;
                        case 15:
                            beam.alpha_z = gh_value.Value;
                            break;
                        case 16: // alpha_lt
                            beam.alpha_lt = gh_value.Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            // The output is always the modified copy, never the original input object.
            DA.SetData(0, new GH_CrossSection(croSec));
        }
    }
}
