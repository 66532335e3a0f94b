/*
 * Adds the beam branch of a cross-section modifier component. registerEvaluationUnits declares the
 * optional inputs and sorts them into three collapsible menus. SolveInstance reads them back by
 * position and writes each supplied value onto a copy of the incoming beam section, so inputs left
 * unconnected keep the copied property as it was. Values arrive in the display units of the
 * UnitsConversionFactory converter and are turned into base units with the matching power of
 * length before being stored. The order of the numeric inputs in registration and the case order
 * in SolveInstance must stay in step, because a moved input shifts every later position.
 */
using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using static Quadaria.Properties.Resources;

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// Sub-component named "Beam" that hooks into a host component through the SubComponent base.
    /// Its unit carries 23 inputs.
    /// </summary>
    public class SubComponent_ModifyCroSecBeam : SubComponent
    {
        public SubComponent_ModifyCroSecBeam(IGH_Component component) : base(component) { }
        public override string name() => "Beam";
        public override string display_name() => _Beam;

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // These are converters for length (cm), area, section modulus, moment of inertia and
            // warping constant. Their unitB text goes into input names and descriptions, so the
            // labels show the current display unit.
            var conv = UnitsConversionFactory.Conv();
            var U1 = conv.cm();
            var U2 = conv.cm2();
            var U3 = conv.cm3();
            var U4 = conv.cm4();
            var U6 = conv.cm6();
            
            var unit = new EvaluationUnit(
                name: name(),
                display_name: display_name(),
                description: _ModifiesThePropertiesOfAGivenBeamCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSectionsD,
                key: null
            ) {Icon = Resources.ModifyCrossSection };

            mngr.RegisterUnit(unit);

            // Running input index of this unit; the start markers taken from it mark where each
            // menu group starts.
            var i = 0;


            // Material takes unit index 0, before geometryStart, so none of the three menus picks
            // it up and it stays a plain input.
            unit.RegisterInputParam(
                new Param_FemMaterial(),
                _Material,
                _Mat,
                _MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN);
            // Every input is made optional because SolveInstance treats an empty input as "keep
            // the current value".
            unit.Inputs[i++].Parameter.Optional = true;

            // geometryStart, deformationStart and resistanceStart are taken from i just before the
            // first registration of their group. With the current order they are 1, 4 and 12.
            var geometryStart = i;
            unit.RegisterInputParam(
                new Param_Vector(),
                string.Format(_LocalEccentricity0, U1.unitB),
                _EcceLoc,
                string.Format(_VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, U1.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(),
                string.Format(_Height0, U1.unitB),
                _Height,
                string.Format(_Height0OfTheCross_minus_SectionIf0, U1.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(),
                string.Format(_Thickness0, U1.unitB),
                _Thick,
                string.Format(_Wall_minus_Thickness0OfTheCross_minus_SectionIf0, U1.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            var deformationStart = i;
            unit.RegisterInputParam(
                new Param_Number(), string.Format(_Area0, U2.unitB), 
                _A, 
                string.Format(_CrossSectionArea0If0, U2.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_AreaY0, U2.unitB), 
                _Ay, 
                string.Format(_EquivalentShearArea0ForShearInLocalY_minus_DirectionIf0, U2.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_AreaZ0, U2.unitB), 
                _Az, 
                string.Format(_EquivalentShearArea0ForShearInLocalZ_minus_DirectionIf0, U2.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Iyy0, U4.unitB), 
                _Iyy, 
                string.Format(_MomentOfInertia0AboutTheLocalY_minus_AxisIf0, U4.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Izz0, U4.unitB), 
                _Izz, 
                string.Format(_MomentOfInertia0AboutTheLocalZ_minus_AxisIf0, U4.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format("Iyz {0}", U4.unitB), 
                "Iyz", 
                string.Format("Moment of Deviation {0}", U4.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Ipp0, U4.unitB), 
                _Ipp, 
                string.Format(_PrimaryOrStVenantTorsionalMomentOfInertia0AboutTheLocalX_minus_AxisIf0, U4.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Cw0, U6.unitB), 
                _Cw, 
                string.Format(_WarpingTorsionalConstant0If0, U6.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            var resistanceStart = i;
            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Wely_plus_0, U3.unitB), 
                _Wely_plus_, 
                string.Format(_ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnThePositiveLocalZ_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Wely_minus_0, U3.unitB), 
                _Wely_minus_, 
                string.Format(_ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnTheNegativeLocalZ_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Wply0, U3.unitB), 
                _Wply, 
                string.Format(_PlasticResistanceMoment0AboutTheLocalY_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Welz_plus_0, U3.unitB), 
                _Welz_plus_, 
                string.Format(_ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnThePositiveLocalY_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Welz_minus_0, U3.unitB), 
                _Welz_minus_, 
                string.Format(_ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnTheNegativeLocalY_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Wplz0, U3.unitB), 
                _Wplz, 
                string.Format(_PlasticResistanceMoment0AboutTheLocalZ_minus_AxisIf0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Wt0, U3.unitB), 
                _Wt, 
                string.Format(_MinimumTorsionalResistanceMoment0If0, U3.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                _AlphaY, 
                _AlphaY, 
                _BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3If0);
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                _AlphaZ, 
                _AlphaZ, 
                _BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3If0);
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                _AlphaLT, 
                _AlphaLT,
                _CoefficientForLateralTorsionalBucklingAccordingToEC3If0);
            unit.Inputs[i++].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_Number(), 
                string.Format(_Lg0, U1.unitB), 
                _Lg, 
                string.Format(_DistanceOfTransverseLoad0FromTheCenterOfShearOfTheCrossSectionIsPositiveIfTheLoadPointsTowardsTheShe, U1.unitB));
            unit.Inputs[i++].Parameter.Optional = true;

            // inputsEnd is one past the last index, 23 with the current inputs, so the resistance
            // menu gets indices 12 to 22, which is 11 inputs.
            var inputsEnd = i;

            // Menu ids 0, 1 and 2 follow the display order. Each menu starts collapsed, so its
            // inputs stay hidden until the user opens it.
            var menu_geometry = new GH_ExtendableMenu(0, "menu_geometry") { Name = "Geometry"};
            menu_geometry.Collapse();
            unit.AddMenu(menu_geometry);
            // Enumerable.Range takes a start and a count, hence the difference of two markers,
            // e.g. geometryStart=1, deformationStart=4 gives inputs 1, 2, 3.
            Enumerable.Range(geometryStart, deformationStart - geometryStart).ToList().ForEach(idx => menu_geometry.RegisterInputPlug(unit.Inputs[idx]));

            var menu_deform = new GH_ExtendableMenu(1, "menu_deformation") { Name = "Deformation"};
            menu_deform.Collapse();
            unit.AddMenu(menu_deform);
            Enumerable.Range(deformationStart, resistanceStart - deformationStart).ToList().ForEach(idx => menu_deform.RegisterInputPlug(unit.Inputs[idx]));

            var menu_resistance = new GH_ExtendableMenu(2, "menu_resistance") { Name = "Resistance" };
            menu_resistance.Collapse();
            unit.AddMenu(menu_resistance);
            Enumerable.Range(resistanceStart, inputsEnd - resistanceStart).ToList().ForEach(idx => menu_resistance.RegisterInputPlug(unit.Inputs[idx]));
        }

        /// <summary>
        /// Reads inputs by position: 0 cross section, 1 name, 2 family, 3 element ids, 4 colour, 5
        /// material, 6 eccentricity, 7 height, 8 thickness, then 9 to 27 for the 19 numeric section
        /// values. Output 0 always receives a cross section, either the input passed through or the
        /// modified copy.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            // No path sets msg, so it stays empty and Warning is only the default level handed
            // back.
            level = GH_RuntimeMessageLevel.Warning;

            var conv = UnitsConversionFactory.Conv();
            var U1 = conv.cm();
            var U2 = conv.cm2();
            var U3 = conv.cm3();
            var U4 = conv.cm4();
            var U6 = conv.cm6();

            var i = 0;
            GH_CrossSection ghcroInput = null;
            // When nothing is wired to the cross-section input, a CroSec_BeamModifier is wrapped
            // instead and goes through the same checks and steps as a supplied section.
            if (!DA.GetData(i++, ref ghcroInput))
            {
                ghcroInput = new GH_CrossSection(new CroSec_BeamModifier());
            }

            // A value that is not a CroSec_Beam is written to output 0 unchanged, and none of the
            // later inputs is read.
            if (!(ghcroInput.Value is CroSec_Beam mcro))
            {
                DA.SetData(0, ghcroInput);
                return;
            }

            // All edits go to the clone, so the incoming section object keeps its values.
            // renewGuid then gives the copy a guid of its own.
            mcro = (CroSec_Beam)mcro.Clone();
            mcro.renewGuid();

            GH_String ghstr = null;
            if (DA.GetData(i++, ref ghstr))
            {
                mcro.name = ghstr.Value;
            }

            if (DA.GetData(i++, ref ghstr))
            {
                mcro.family = ghstr.Value;
            }

            // set element IDs
            var ids = new System.Collections.Generic.List<GH_String>();
            // When GetDataList succeeds, the copy's existing ids are dropped and replaced by the
            // supplied strings in list order, after cloneElemIds has run. If it fails, the ids are
            // left as they are.
            if (DA.GetDataList(i++, ids))
            {
                mcro.cloneElemIds();
                mcro.clearElemIds();
                foreach (var _ in ids)
                {
                    mcro.AddElemId(_.Value);
                }
            }

            // set color
            var col = new GH_Colour();
            if (DA.GetData(i++, ref col))
            {
                mcro.color = col.Value;
            }

            // set material
            var ghmat = new GH_FemMaterial();
            if (DA.GetData(i++, ref ghmat))
            {
                mcro.setMaterial(ghmat.Value);
            }

            // set ecce_loc
            GH_Vector ghvec = null;
            if (DA.GetData(i++, ref ghvec))
            {
                // ToSynoRo.Convert turns the Rhino vector into the vector type the section stores,
                // and U1.toBase scales it from the display length unit to base units.
                mcro.ecce_loc = U1.toBase(ToSynoRo.Convert(ghvec.Value));
            }

            // set height
            double hh = 0.0;
            // hh and thickness are applied only when GetData succeeds. A wired value, 0 included,
            // is converted and passed to modifyHeight or modifyThickness.
            if (DA.GetData(i++, ref hh))
            {
                mcro.modifyHeight(U1.toBase(hh));
            }

            // set thickness
            double thickness = 0.0;
            if (DA.GetData(i++, ref thickness))
            {
                mcro.modifyThickness(U1.toBase(thickness));
            }

            // One GH_Number variable is reused for all positions. When GetData returns false, that
            // position is skipped with continue, so a stale number from the previous position is
            // never applied.
            GH_Number ghnum = null;
            // ix walks the 19 numeric inputs that follow thickness. With i at 9 after the nine
            // earlier reads, ix=0 reads position 9 (area) and ix=18 reads position 27 (Lg). The
            // cases must keep the registration order from Area to Lg.
            for (var ix = 0; ix < 19; ++ix)
            {
                if (!DA.GetData(i + ix, ref ghnum)) continue;
                switch (ix)
                {
                    // Each value is converted with the unit power of its quantity. Areas use U2;
                    // Iyy, Izz, Iyz and Ipp use U4; Cw uses U6; the elastic, plastic and torsional
                    // moduli use U3. For example, an area typed as 25 in the cm² display unit goes
                    // through U2.toBase, not U1.
                    case 0:
                        mcro.A = U2.toBase(ghnum.Value);
                        break;
                    case 1:
                        mcro.Ay = U2.toBase(ghnum.Value);
                        break;
                    case 2:
                        mcro.Az = U2.toBase(ghnum.Value);
                        break;
                    case 3:
                        mcro.Iyy = U4.toBase(ghnum.Value);
                        break;
                    case 4:
                        mcro.Izz = U4.toBase(ghnum.Value);
                        break;
                    case 5:
                        mcro.Iyz = U4.toBase(ghnum.Value);
                        break;
                    case 6:
                        mcro.Ipp = U4.toBase(ghnum.Value);
                        break;
                    case 7:
                        mcro.Cw = U6.toBase(ghnum.Value);
                        break;
                    case 8:
                        mcro.Wely_z_pos = U3.toBase(ghnum.Value);
                        break;
                    case 9:
                        mcro.Wely_z_neg = U3.toBase(ghnum.Value);
                        break;
                    case 10:
                        mcro.Wply = U3.toBase(ghnum.Value);
                        break;
                    case 11:
                        mcro.Welz_y_pos = U3.toBase(ghnum.Value);
                        break;
                    case 12:
                        mcro.Welz_y_neg = U3.toBase(ghnum.Value);
                        break;
                    case 13:
                        mcro.Wplz = U3.toBase(ghnum.Value);
                        break;
                    case 14:
                        mcro.Wt = U3.toBase(ghnum.Value);
                        break;
                    // The three buckling coefficients are dimensionless, so they are stored as
                    // given, without conversion.
                    case 15:
                        mcro.alpha_y = ghnum.Value;
                        break;
                    case 16:
                        mcro.alpha_z = ghnum.Value;
                        break;
                    case 17:
                        mcro.alpha_lt = ghnum.Value;
                        break;
                    // Lg is given in the length display unit.
                    case 18:
                        mcro.zg = U1.toBase(ghnum.Value);
                        break;
                }
            }

            // The modified copy is wrapped in a new GH_CrossSection and written to output 0.
            DA.SetData(0, new GH_CrossSection(mcro));
        }
    }
}
