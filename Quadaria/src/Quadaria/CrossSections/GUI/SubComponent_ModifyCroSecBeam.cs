/*
 * Supplies the "Beam" entry of a multi-mode component. It registers one evaluation unit with 24
 * optional inputs that describe a beam cross section change: the cross section itself, name,
 * family, element ids, eccentricity, geometry, stiffness and resistance values. Inputs 0 to 3 stay
 * visible at all times. Inputs 4 to 23 are split into three collapsed menus: Geometry (4–6),
 * Deformation (7–13) and Resistance (14–23). The menus refer to inputs by their index in u.Inputs,
 * so the registration order fixes both which value each index carries and which menu it appears
 * in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Rhino.Geometry;
namespace Quadaria.CrossSections.GUI
{
	public class SubComponent_ModifyCroSecBeam : SubComponent
	{
        /// <summary>
        /// The returned string becomes the evaluation unit's name when it is created in
        /// registerEvaluationUnits.
        /// </summary>
        public override string name()
        {
            return "Beam";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {

            // The conversions supply only the unit labels appended to parameter names. warp gives
            // the sixth-power centimetre unit used for the warping constant Cw.
            UnitsConversionFactory convs = UnitsConversionFactories.Conv();
            UnitConversion len = convs.cm();
            UnitConversion area = convs.cm2();
            UnitConversion vol = convs.cm3();
            UnitConversion mom = convs.cm4();
            UnitConversion warp = convs.cm6();

            EvaluationUnit u = new EvaluationUnit(name(), "ModifyBeamCroSec", "Modifies the properties of a given beam cross section on the fly. If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.", null);
            u.Icon = Properties.Resources.ModifyBeam_CrossSection;
            mngr.RegisterUnit(u);
            // The order of the RegisterInputParam calls defines the index of each input. Inserting
            // a parameter shifts every later index, including the ones used in the menu
            // registrations below.
            u.RegisterInputParam(new Param_CrossSection(), "CroSec", "CroSec", "Cross section to modify on the fly or no input if modification shall take place in the model based on the name of the cross section.", GH_ParamAccess.item);
            // Each Optional flag follows its registration, so Inputs[i] is the parameter just
            // added. All 24 inputs end up optional.
            u.Inputs[0].Parameter.Optional = true;
            u.RegisterInputParam(new Param_String(), "Type name of cross section", "Name", "The Type name serves to identify a cross section uniquely upon selection from a cross section table.", GH_ParamAccess.item);
            u.Inputs[1].Parameter.Optional = true;
            u.RegisterInputParam(new Param_String(), "Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item);
            u.Inputs[2].Parameter.Optional = true;
            u.RegisterInputParam(new Param_String(), "Elem Ids", "Elem Ids", "List of identifier of elements to attach cross section to.", GH_ParamAccess.list);
            u.Inputs[3].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Vector(), "local eccentricity " + len.unitB, "ecce-loc", "Vector of eccentricity in " + len.unitB + " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
            u.Inputs[4].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Height " + len.unitB, "Height", "Height " + len.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
            u.Inputs[5].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Thickness " + len.unitB, "Thick", "Wall-thickness " + len.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
            u.Inputs[6].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Area " + area.unitB, "A", "Cross section area " + area.unitB + " if >0.", GH_ParamAccess.item);
            u.Inputs[7].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "AreaY " + area.unitB, "Ay", "Equivalent shear area " + area.unitB + " for shear in local Y-direction if >0.", GH_ParamAccess.item);
            u.Inputs[8].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "AreaZ " + area.unitB, "Az", "Equivalent shear area " + area.unitB + " for shear in local Z-direction if >0.", GH_ParamAccess.item);
            u.Inputs[9].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Iyy " + mom.unitB, "Iyy", "Moment of inertia " + mom.unitB + " about the local Y-axis if >0.", GH_ParamAccess.item);
            u.Inputs[10].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Izz " + mom.unitB, "Izz", "Moment of inertia " + mom.unitB + " about the local Z-axis if >0.", GH_ParamAccess.item);
            u.Inputs[11].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Ipp " + mom.unitB, "Ipp", "Primary or St. Venant torsional moment of inertia " + mom.unitB + " about the local X-axis if >0.", GH_ParamAccess.item);
            u.Inputs[12].Parameter.Optional = true;

            // Cw takes index 13, between Ipp and the elastic resistance moments, so the resistance
            // group starts at index 14.
            u.RegisterInputParam(new Param_Number(), "Cw " + warp.unitB, "Cw", "Warping torsional constant " + warp.unitB + " if >0.", GH_ParamAccess.item);
            u.Inputs[13].Parameter.Optional = true;

            u.RegisterInputParam(new Param_Number(), "Wely+ " + vol.unitB, "Wely+", "Elastic resistance moment " + vol.unitB + " about the local Y-axis for the extreme point on the positive local Z-axis if >0.", GH_ParamAccess.item);
            u.Inputs[14].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Wely- " + vol.unitB, "Wely-", "Elastic resistance moment " + vol.unitB + " about the local Y-axis for the extreme point on the negative local Z-axis if >0.", GH_ParamAccess.item);
            u.Inputs[15].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Wply " + vol.unitB, "Wply", "Plastic resistance moment " + vol.unitB + " about the local Y-axis if >0.", GH_ParamAccess.item);
            u.Inputs[16].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Welz+ " + vol.unitB, "Welz+", "Elastic resistance moment " + vol.unitB + " about the local Z-axis for the extreme point on the positive local Y-axis if >0.", GH_ParamAccess.item);
            u.Inputs[17].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Welz- " + vol.unitB, "Welz-", "Elastic resistance moment " + vol.unitB + " about the local Z-axis for the extreme point on the negative local Y-axis if >0.", GH_ParamAccess.item);
            u.Inputs[18].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Wplz " + vol.unitB, "Wplz", "Plastic resistance moment " + vol.unitB + " about the local Z-axis if >0.", GH_ParamAccess.item);
            u.Inputs[19].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "Wt " + vol.unitB, "Wt", "Minimum torsional resistance moment " + vol.unitB + " if >0.", GH_ParamAccess.item);
            u.Inputs[20].Parameter.Optional = true;


            // The buckling coefficients carry no unit label because they are dimensionless.
            u.RegisterInputParam(new Param_Number(), "alphaY", "alphaY", "Buckling coefficient about local Y-axis according to EC3 if >0.", GH_ParamAccess.item);
            u.Inputs[21].Parameter.Optional = true;
            u.RegisterInputParam(new Param_Number(), "alphaZ", "alphaZ", "Buckling coefficient about local Z-axis according to EC3 if >0.", GH_ParamAccess.item);
            u.Inputs[22].Parameter.Optional = true;
            // alphaLT is the last input, at index 23, which is the final index placed in the
            // Resistance menu.
            u.RegisterInputParam(new Param_Number(), "alphaLT", "alphaLT", "Coefficient for lateral torsional buckling according to EC3 if >0.", GH_ParamAccess.item);
            u.Inputs[23].Parameter.Optional = true;

            // Geometry
            GH_ExtendableMenu geoMenu = new GH_ExtendableMenu();
            geoMenu.Name = "Geometry";
            // Collapsing the menu hides its inputs until the user expands it, which keeps the
            // component small by default.
            geoMenu.Collapse();
            u.AddMenu(geoMenu);
            // The Geometry menu holds indexes 4 to 6: the local eccentricity, height and
            // thickness.
            geoMenu.RegisterInputPlug(u.Inputs[4]);
            geoMenu.RegisterInputPlug(u.Inputs[5]);
            geoMenu.RegisterInputPlug(u.Inputs[6]);
            // Deformation
            GH_ExtendableMenu deformationMenu = new GH_ExtendableMenu();
            deformationMenu.Name = "Deformation";
            deformationMenu.Collapse();
            u.AddMenu(deformationMenu);
            // The Deformation menu holds indexes 7 to 13: A, Ay, Az, Iyy, Izz, Ipp and Cw.
            deformationMenu.RegisterInputPlug(u.Inputs[7]);
            deformationMenu.RegisterInputPlug(u.Inputs[8]);
            deformationMenu.RegisterInputPlug(u.Inputs[9]);
            deformationMenu.RegisterInputPlug(u.Inputs[10]);
            deformationMenu.RegisterInputPlug(u.Inputs[11]);
            deformationMenu.RegisterInputPlug(u.Inputs[12]);
            deformationMenu.RegisterInputPlug(u.Inputs[13]);
            // Resistance
            GH_ExtendableMenu resistanceMenu = new GH_ExtendableMenu();
            resistanceMenu.Name = "Resistance";
            resistanceMenu.Collapse();
            u.AddMenu(resistanceMenu);
            // The Resistance menu holds indexes 14 to 23: Wely+, Wely-, Wply, Welz+, Welz-, Wplz,
            // Wt, alphaY, alphaZ and alphaLT. Together with inputs 0 to 3, which belong to no
            // menu, this covers all 24 inputs.
            resistanceMenu.RegisterInputPlug(u.Inputs[14]);
            resistanceMenu.RegisterInputPlug(u.Inputs[15]);
            resistanceMenu.RegisterInputPlug(u.Inputs[16]);
            resistanceMenu.RegisterInputPlug(u.Inputs[17]);
            resistanceMenu.RegisterInputPlug(u.Inputs[18]);
            resistanceMenu.RegisterInputPlug(u.Inputs[19]);
            resistanceMenu.RegisterInputPlug(u.Inputs[20]);
            resistanceMenu.RegisterInputPlug(u.Inputs[21]);
            resistanceMenu.RegisterInputPlug(u.Inputs[22]);
            resistanceMenu.RegisterInputPlug(u.Inputs[23]);
        }
	}
}
