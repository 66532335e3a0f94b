/*
 * Obsolete, hidden Grasshopper component that takes one cross section and splits it into its
 * parts. It outputs the section itself, family, name, element ids, colour and material, then 22
 * further outputs from the "Disassemble" evaluation unit: eccentricity, heights and twenty
 * geometric and resistance values. The unit outputs are grouped into three collapsed menus.
 * SolveInstance forwards to SolveInstance_, which writes every output by a running index in the
 * exact order the outputs are registered. Registration and solving must therefore be changed
 * together. Lengths, areas, volumes, inertias and warping constants are converted with the same
 * cm-based conversions whose unit labels appear in the output names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
	/// <summary>
	/// Obsolete form of the disassemble component; the IObsoleteComponent members below let
	/// ComponentGuid be redirected to Component_CroSec_Disassemble.
	/// </summary>
	public class Component_CroSec_Disassemble_2 : GH_SwitcherComponent, IObsoleteComponent
	{
		/// <summary>
		/// Kept in a mutable field rather than a constant, because SetNewGuid overwrites it and
		/// ComponentGuid reads it on every call.
		/// </summary>
		private Guid _guid = new Guid("{A15E302E-C186-4CEC-B7B8-F187F0A2D904}");
		/// <summary>
		/// Appended to both the full name and the nickname, so the name reads as the base name
		/// followed by " (2)".
		/// </summary>
		private const string ObsoleteCountSuffix = " (2)";

		public Component_CroSec_Disassemble_2()
			: base($"{Resources._DisassembleCrossSection_Quadaria3D_}{ObsoleteCountSuffix}",
				$"{Resources._Disassemble}{ObsoleteCountSuffix}",
				Resources._RetrievesPropertiesOfACrossSection,
				CategoryName.name(),
				SubCategoryName.crosec())
		{
			// Turns off this component's canvas preview.
			Hidden = true;
		}

		public override Guid ComponentGuid => _guid;

		public override GH_Exposure Exposure => GH_Exposure.secondary;

		protected override System.Drawing.Bitmap Icon => Resources.DissembleCrossSection;

		public void SetNewGuid()
		{
			// Builds a Component_CroSec_Disassemble only to read its id; after this call
			// ComponentGuid reports that id instead of the fixed one above.
			_guid = new Component_CroSec_Disassemble().ComponentGuid;
		}

		public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
		{
		}
		
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// The only input, read as a single item at index 0 in SolveInstance_.
			pManager.AddParameter(new Param_CrossSection(), Resources._CroSec, Resources._CroSec, Resources._CrossSectionToDisassemble, GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			// These six outputs take indices 0 to 5, and SolveInstance_ writes them in this order.
			// Adding or reordering one here shifts every index written there.
			pManager.RegisterParam(new Param_CrossSection(), Resources._Cross_minus_Section, Resources._CroSec, Resources._Cross_minus_SectionWhichWasDisassembled);
			pManager.Register_StringParam(Resources._FamilyNameOfCross_minus_Section, Resources._Family, Resources._FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization);
			pManager.Register_StringParam(Resources._TypeNameOfCross_minus_Section, Resources._Name, Resources._TheTypeNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromACross_minus_SectionTable);
			pManager.Register_StringParam(Resources._ElemIdentifiers, Resources._ElemIds, Resources._IdentifiersOfElementsToAttachCross_minus_SectionTo);
			pManager.Register_ColourParam(Resources._Color,Resources._Color, Resources._ColorOfTheCross_minus_Section);
			pManager.RegisterParam(new Param_FemMaterial(), Resources._Material, Resources._Mat, Resources._BasicMaterialAttachedToTheCross_minus_Section);

		}

		protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
		{
			// Outputs registered on this unit follow the six fixed ones, so unit output k receives
			// the data written at component index 6 + k.
			EvaluationUnit unit = new EvaluationUnit("Disassemble", Resources._Disassemble, Resources._DisassemblesCross_minus_SectionsIntoTheirComponents, Resources.DissembleCrossSection);
			mngr.RegisterUnit(unit);
			// Here the conversions supply only the unit labels placed in names and descriptions;
			// SolveInstance_ builds the same conversions again to convert the values.
			UnitsConversionFactory conv_fac = UnitsConversionFactory.Conv();

			var lenghtConv = conv_fac.cm();
			var areaConv = conv_fac.cm2();
			var volumeConv = conv_fac.cm3();
			var inertiaConv = conv_fac.cm4();
			var warpingConv = conv_fac.cm6();

			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Vector(),
				string.Format(Resources._LocalEccentricity0, lenghtConv.unitB),
				Resources._EcceLoc,
				string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, lenghtConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Heights0, lenghtConv.unitB),
				Resources._Heights,
				string.Format(Resources._Heights0OfTheCross_minus_SectionShellCrossSectionsCanHaveMoreThanOneHeight, lenghtConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				Resources._Z_minus_PositionOfCenterOfGravity,
				Resources._Zs,
				string.Format(Resources._DistanceOfCenterOfGravityOfTheCrossSectionFromTheUpperCrossSectionBoundary0, lenghtConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				Resources._PositionOfCenterOfShear,
				Resources._Zm,
				string.Format(Resources._DistanceOfCenterOfShearOfTheCrossSectionFromTheUpperCrossSectionBoundary0, lenghtConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._MaximumWidth0, lenghtConv.unitB),
				Resources._MaxWidth,
				string.Format(Resources._MaximumWidth0OfTheCross_minus_Section, lenghtConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Area0, areaConv.unitB),
				Resources._A,
				string.Format(Resources._CrossSectionArea0, areaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._AreaY0, areaConv.unitB),
				Resources._Ay,
				string.Format(Resources._EquivalentShearArea0ForShearInLocalY_minus_Direction, areaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._AreaZ0, areaConv.unitB),
				Resources._Az,
				string.Format(Resources._EquivalentShearArea0ForShearInLocalZ_minus_Direction, areaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Iyy0, inertiaConv.unitB),
				Resources._Iyy,
				string.Format(Resources._MomentOfInertia0AboutTheLocalY_minus_Axis, inertiaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Izz0, inertiaConv.unitB),
				Resources._Izz,
				string.Format(Resources._MomentOfInertia0AboutTheLocalZ_minus_Axis, inertiaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Ipp0, inertiaConv.unitB),
				Resources._Ipp,
				string.Format(Resources._PrimaryTorsionalMomentOfInertia0AboutTheLocalX_minus_Axis, inertiaConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Cw0, warpingConv.unitB),
				Resources._Cw,
				string.Format(Resources._WarpingTorsionalConstant0, warpingConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Wely_plus_0, volumeConv.unitB),
				Resources._Wely_plus_,
				string.Format(Resources._ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesAPositiveStress, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Wely_minus_0, volumeConv.unitB),
				Resources._Wely_minus_,
				string.Format(Resources._ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesANegativeStress, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Wply0, volumeConv.unitB),
				Resources._Wply,
				string.Format(Resources._PlasticResistanceMoment0AboutTheLocalY_minus_Axis, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Welz_plus_0, volumeConv.unitB),
				Resources._Welz_plus_,
				string.Format(Resources._ResistanceMoment0AboutTheLocalZ_minus_AxisAPositiveMomentMzCausesAPositiveStress, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Welz_minus_0, volumeConv.unitB),
				Resources._Welz_minus_,
				string.Format(Resources._ResistanceMoment0AboutTheLocalZ_minus_AxisAPositiveMomentMzCausesAPositiveStress, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Wplz0, volumeConv.unitB),
				Resources._Wplz,
				string.Format(Resources._PlasticResistanceMoment0AboutTheLocalZ_minus_Axis, volumeConv.unitB));
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				string.Format(Resources._Wt0, volumeConv.unitB),
				Resources._Wt,
				string.Format(Resources._MinimumTorsionalResistanceMoment0, volumeConv.unitB));
			
			// The three buckling coefficients carry no unit label, and SolveInstance_ writes them
			// without conversion.
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				Resources._AlphaY,
				Resources._AlphaY,
				Resources._BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3);
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				Resources._AlphaZ,
				Resources._AlphaZ,
				Resources._BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3);
			unit.RegisterOutputParam(
				new Grasshopper.Kernel.Parameters.Param_Number(),
				Resources._AlphaLT,
				Resources._AlphaLT,
				Resources._CoefficientForLateralTorsionalBucklingAccordingToEC3);


			// The menu indices below refer to positions within unit.Outputs, not to component
			// output indices. Each menu is collapsed before it is added, so its outputs start
			// folded away.
			GH_ExtendableMenu geoMenu =
				new GH_ExtendableMenu(0, "menu_geometry")
				{
					Name = "Geometry"
				};
			geoMenu.Collapse();
			unit.AddMenu(geoMenu);
			geoMenu.RegisterOutputPlug(unit.Outputs[0]);    //ecce_loc
			geoMenu.RegisterOutputPlug(unit.Outputs[1]);    //heights
			geoMenu.RegisterOutputPlug(unit.Outputs[2]);    //zs
			geoMenu.RegisterOutputPlug(unit.Outputs[3]);    //zm
			geoMenu.RegisterOutputPlug(unit.Outputs[4]);    //max_width

			GH_ExtendableMenu defoMenu =
				new GH_ExtendableMenu(1, "menu_deformation")
				{
					Name = "Deformation"
				};
			defoMenu.Collapse();
			unit.AddMenu(defoMenu);
			// Unit outputs 5 to 11 are area, shear areas, inertias and warping constant, in the
			// same order as the values array in SolveInstance_.
			defoMenu.RegisterOutputPlug(unit.Outputs[5]);    //A
			defoMenu.RegisterOutputPlug(unit.Outputs[6]);    //Ay
			defoMenu.RegisterOutputPlug(unit.Outputs[7]);    //Az
			defoMenu.RegisterOutputPlug(unit.Outputs[8]);    //Iyy
			defoMenu.RegisterOutputPlug(unit.Outputs[9]);    //Izz
			defoMenu.RegisterOutputPlug(unit.Outputs[10]);   // Ipp
			defoMenu.RegisterOutputPlug(unit.Outputs[11]);   // Cw

			GH_ExtendableMenu resMenu =
				new GH_ExtendableMenu(2, "menu_resistance")
				{
					Name = "Resistance"
				};
			resMenu.Collapse();
			unit.AddMenu(resMenu);
			// Unit outputs 12 to 21 are the elastic and plastic resistance moments, torsional
			// resistance and the three buckling coefficients.
			resMenu.RegisterOutputPlug(unit.Outputs[12]);   // Wely_pos
			resMenu.RegisterOutputPlug(unit.Outputs[13]);   // Wely_neg
			resMenu.RegisterOutputPlug(unit.Outputs[14]);   // Wpy
			resMenu.RegisterOutputPlug(unit.Outputs[15]);   // Welz_pos
			resMenu.RegisterOutputPlug(unit.Outputs[16]);   // Welz_neg
			resMenu.RegisterOutputPlug(unit.Outputs[17]);   // Wpz
			resMenu.RegisterOutputPlug(unit.Outputs[18]);   // WT 
			resMenu.RegisterOutputPlug(unit.Outputs[19]);   // alpha_y 
			resMenu.RegisterOutputPlug(unit.Outputs[20]);   // alpha_z 
			resMenu.RegisterOutputPlug(unit.Outputs[21]);   // alpha_lt 
		}

		protected override void SolveInstance
				( IGH_DataAccess DA
				, EvaluationUnit unit)
		{
			// Without an active evaluation unit, nothing is solved and every output stays empty.
			if (unit == null) return;
			SolveInstance_(DA);
		}

		protected void SolveInstance_(IGH_DataAccess DA)
		{
			// These are the same conversions as in RegisterEvaluationUnits, so each value is
			// expressed in the unit its output name shows.
			UnitsConversionFactory conv_fac = UnitsConversionFactory.Conv();

			UnitConversion c_lenght = conv_fac.cm();
			UnitConversion c_area = conv_fac.cm2();
			UnitConversion c_volume = conv_fac.cm3();
			UnitConversion c_inertia = conv_fac.cm4();
			UnitConversion c_warping = conv_fac.cm6();

			GH_CrossSection ghCroSec = null;
			// If no cross section arrives, the method returns before any output is written.
			if (!DA.GetData(0, ref ghCroSec)) return;
			CroSec crosec = ghCroSec.Value;
			// Incremented after each write, so every step below must advance it exactly once for
			// later outputs to land on their registered slots.
			int output_index = 0;

			// pass through
			DA.SetData(output_index++, ghCroSec);

			// family name
			DA.SetData(output_index++, new GH_String(crosec.family));

			// type name
			DA.SetData(output_index++, new GH_String(crosec.name));

			// elem ids
			List<GH_String> gh_elemids = new List<GH_String>();
			{
				// Each element id is wrapped as a GH_String and written as one list at index 3. An
				// empty elemIds list gives an empty output.
				foreach (string id in crosec.elemIds)
					gh_elemids.Add(new GH_String(id));
				DA.SetDataList(output_index++, gh_elemids);
			}

			// color
			if (crosec.color != null)
			{
				// With no colour, the index still advances in the else branch, so the material
				// stays at index 5 and the eccentricity at 6.
				DA.SetData(output_index++, new GH_Colour(crosec.color.Value));
			}
			else output_index++;

			// material
			DA.SetData(output_index++, new GH_FemMaterial(crosec.material));

			// eccentricity
			var ecce = crosec.hasEccent ? ToRhino.Convert(c_lenght.toUnit(crosec.ecce_loc)) : new Vector3d(0, 0, 0);
			// Sections without eccentricity give a zero vector. Otherwise ecce_loc is converted to
			// the length unit and then to a Rhino vector.
			DA.SetData(output_index++, new GH_Vector(ecce));

			// hight
			DA.SetDataList(output_index++, c_lenght.toUnit(crosec.heights()));

			// Characteristic geometric properties of the crosec
			CroSec_Beam beam_crosec = crosec as CroSec_Beam;

			// The order must match unit outputs 2 to 21: zs, zm, maxWidth, A, Ay, Az, Iyy, Izz,
			// Ipp, Cw, Wely+ from Wely_z_pos, Wely- from Wely_z_neg, Wply, Welz+ from Welz_y_pos,
			// Welz- from Welz_y_neg, Wplz, Wt and the three alphas. Any section that is not a
			// CroSec_Beam gets twenty -1.0 entries instead, so indices 8 to 27 are always written.
			double[] values =
				      beam_crosec != null 
				      ? new[]
				        { c_lenght.toUnit(crosec.zs)
				        , c_lenght.toUnit(crosec.zm)
				        , c_lenght.toUnit(crosec.maxWidth())
				        , c_area.toUnit(beam_crosec.A)
				        , c_area.toUnit(beam_crosec.Ay)
				        , c_area.toUnit(beam_crosec.Az)
				        , c_inertia.toUnit(beam_crosec.Iyy)
				        , c_inertia.toUnit(beam_crosec.Izz)
				        , c_inertia.toUnit(beam_crosec.Ipp)
				        , c_warping.toUnit(beam_crosec.Cw)
				        , c_volume.toUnit(beam_crosec.Wely_z_pos)
				        , c_volume.toUnit(beam_crosec.Wely_z_neg)
				        , c_volume.toUnit(beam_crosec.Wply)
				        , c_volume.toUnit(beam_crosec.Welz_y_pos)
				        , c_volume.toUnit(beam_crosec.Welz_y_neg)
				        , c_volume.toUnit(beam_crosec.Wplz)
				        , c_volume.toUnit(beam_crosec.Wt)
				        , beam_crosec.alpha_y
				        , beam_crosec.alpha_z
				        , beam_crosec.alpha_lt }
				      : Enumerable.Range(0, 20).Select((i) => -1.0).ToArray();

			// GH output
			foreach (double d in values)
				DA.SetData(output_index++, new GH_Number(d));
		}
	}
}
