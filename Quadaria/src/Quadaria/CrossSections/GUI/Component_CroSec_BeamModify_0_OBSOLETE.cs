/*
 * Changes a beam cross section on the fly and sends the result out as a new cross section. If no
 * cross section is connected, it starts from a fresh CroSec_BeamModifier, whose description calls
 * it a cross section modifier. SolveInstance reads the optional inputs in the index order that
 * RegisterInputParams sets up. It copies each value that is present onto a clone and converts
 * lengths, areas, section moduli and moments of inertia from centimetre-based units to base units.
 * Height and thickness trigger a recalculation of the section properties. The explicit section
 * values are applied afterwards, and calculate_iy_iz runs last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Rhino.Geometry;
namespace Quadaria.CrossSections.GUI
{
	public class Component_CroSec_BeamModify_0_OBSOLETE : GH_Component
	{

		public Component_CroSec_BeamModify_0_OBSOLETE()
			: base("Modify Beam Cross Section (quadaria)", "ModifyBeamCroSec", "Modifies the properties of a given beam cross section on the fly. If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.", "Quadaria", "Cross Section")
		{}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
            // Here the conversions are used only for the unit labels (unitB) in parameter names.
            // SolveInstance builds the same set again to convert the values.
            UnitsConversionFactory convs = UnitsConversionFactories.Conv();
            UnitConversion len = convs.cm();
            UnitConversion area = convs.cm2();
            UnitConversion vol = convs.cm3();
            UnitConversion mom = convs.cm4();

			pManager.AddParameter(new Param_CrossSection(), "CroSec", "CroSec", "Cross section of a beam to modify.", GH_ParamAccess.item);
			// Each Optional flag is set right after its parameter is added, so Params.Input[i]
			// always refers to the one just registered. Every one of the 22 inputs ends up
			// optional.
			Params.Input[0].Optional = true;
			pManager.AddTextParameter("Type name of cross section", "Name", "The Type name serves to identify a cross section uniquely upon selection from a cross section table.", GH_ParamAccess.item);
			Params.Input[1].Optional = true;
			pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item);
			Params.Input[2].Optional = true;
			pManager.AddTextParameter("Elem Ids", "Elem Ids", "List of identifier of elements to attach cross section to.", GH_ParamAccess.list);
			Params.Input[3].Optional = true;
			pManager.AddVectorParameter("local eccentricity " + len.unitB, "ecce-loc", "Vector of eccentricity in " + len.unitB + " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
			Params.Input[4].Optional = true;
			pManager.AddNumberParameter("Height" + len.unitB, "Height", "Height " + len.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
			Params.Input[5].Optional = true;
			pManager.AddNumberParameter("Thickness" + len.unitB, "Thick", "Wall-thickness " + len.unitB + " of the cross-section given in centimeter if >0. ", GH_ParamAccess.item);
			Params.Input[6].Optional = true;
			pManager.AddNumberParameter("Area" + area.unitB, "A", "Cross section area " + area.unitB + " if >0.", GH_ParamAccess.item);
			Params.Input[7].Optional = true;
			pManager.AddNumberParameter("AreaY" + area.unitB, "Ay", "Equivalent shear area " + area.unitB + " for shear in local Y-direction if >0.", GH_ParamAccess.item);
			Params.Input[8].Optional = true;
			pManager.AddNumberParameter("AreaZ" + area.unitB, "Az", "Equivalent shear area " + area.unitB + " for shear in local Z-direction if >0.", GH_ParamAccess.item);
			Params.Input[9].Optional = true;
			pManager.AddNumberParameter("Iyy" + mom.unitB, "Iyy", "Moment of inertia " + mom.unitB + " about the local Y-axis if >0.", GH_ParamAccess.item);
			Params.Input[10].Optional = true;
			pManager.AddNumberParameter("Izz" + mom.unitB, "Izz", "Moment of inertia " + mom.unitB + " about the local Z-axis if >0.", GH_ParamAccess.item);
			Params.Input[11].Optional = true;
			pManager.AddNumberParameter("Ipp" + mom.unitB, "Ipp", "Primary or St. Venant torsional moment of inertia " + mom.unitB + " about the local X-axis if >0.", GH_ParamAccess.item);
			Params.Input[12].Optional = true;
			pManager.AddNumberParameter("Wely+" + vol.unitB, "Wely+", "Elastic resistance moment " + vol.unitB + " about the local Y-axis for the extreme point on the positive local Z-axis (if >0).", GH_ParamAccess.item);
			Params.Input[13].Optional = true;
			pManager.AddNumberParameter("Wely-" + vol.unitB, "Wely-", "Elastic resistance moment " + vol.unitB + " about the local Y-axis for the extreme point on the negative local Z-axis (if >0).", GH_ParamAccess.item);
			Params.Input[14].Optional = true;
			pManager.AddNumberParameter("Wply" + vol.unitB, "Wply", "Plastic resistance moment " + vol.unitB + " about the local Y-axis.", GH_ParamAccess.item);
			Params.Input[15].Optional = true;
			pManager.AddNumberParameter("Welz+" + vol.unitB, "Welz+", "Elastic resistance moment " + vol.unitB + " about the local Z-axis for the extreme point on the positive local Y-axis (if >0).", GH_ParamAccess.item);
			Params.Input[16].Optional = true;
			pManager.AddNumberParameter("Welz-" + vol.unitB, "Welz-", "Elastic resistance moment " + vol.unitB + " about the local Z-axis for the extreme point on the negative local Y-axis (if >0).", GH_ParamAccess.item);
			Params.Input[17].Optional = true;
			pManager.AddNumberParameter("Wplz" + vol.unitB, "Wplz", "Plastic resistance moment " + vol.unitB + " about the local Z-axis.", GH_ParamAccess.item);
			Params.Input[18].Optional = true;
			pManager.AddNumberParameter("Wt" + vol.unitB, "Wt", "Minimum torsional resistance moment " + vol.unitB + " if >0.", GH_ParamAccess.item);
			Params.Input[19].Optional = true;
			pManager.AddNumberParameter("alphaY", "alphaY", "Buckling coefficient about local Y-axis according to EC3 if >0.", GH_ParamAccess.item);
			Params.Input[20].Optional = true;
			pManager.AddNumberParameter("alphaZ", "alphaZ", "Buckling coefficient about local Z-axis according to EC3 if >0.", GH_ParamAccess.item);
			Params.Input[21].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Modified cross section or cross section modifier.");
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
            // The unit set here must match the one used for the labels, because each toBase call
            // below assumes the unit shown on the corresponding input.
            var convs = UnitsConversionFactories.Conv();
            var len = convs.cm();
            var area = convs.cm2();
            var vol = convs.cm3();
            var mom = convs.cm4();

			GH_CrossSection ghcro = null;
			// The fallback is used only when input 0 has no data. The rest of the method then goes
			// on with whatever the modifier's Value is.
			if(!DA.GetData(0, ref ghcro))
				ghcro = new GH_CrossSection(new CroSec_BeamModifier());
			CroSec_Beam beam = ghcro.Value as CroSec_Beam;
			// If the value is not a CroSec_Beam, the method returns before DA.SetData, so the
			// output is empty for that solve.
			if(beam == null)
				return;
			// All setters below act on the object returned by Clone, not on the reference received
			// through input 0.
			beam = (CroSec_Beam)beam.Clone();
			GH_String ghtext = null;
			// ghtext is reused for inputs 1 and 2. A name or family is assigned only when that
			// input actually delivers data.
			if(DA.GetData(1, ref ghtext))
				beam.name = ghtext.Value;
			if(DA.GetData(2, ref ghtext))
				beam.family = ghtext.Value;
			List<GH_String> ghlst_txt = new List<GH_String>();
			// The element id list is changed only when input 3 has data. In that case the existing
			// ids are cleared and replaced by the incoming ones, not appended to.
			if(DA.GetDataList(3, ghlst_txt)) {
				beam.cloneElemIds();
				beam.clearElemIds();
				foreach(GH_String ghtxt in ghlst_txt)
					beam.AddElemId(ghtxt.Value);
			}
			GH_Vector ghvec = null;
			if(DA.GetData(4, ref ghvec))
                beam.ecce_loc = len.toBase(ghvec.Value);
			double dbl = 0;
			// calculateProperties runs after the height change and again after the thickness
			// change. Any explicit values from inputs 7 onward are applied later, so they override
			// what the recalculation produced.
			if(DA.GetData(5, ref dbl)) {
                beam.modifyHeight(len.toBase(dbl));
				beam.calculateProperties();
			}
			if(DA.GetData(6, ref dbl)) {
                beam.modifyThickness(len.toBase(dbl));
				beam.calculateProperties();
			}
			CroSec_Beam bm = beam;
			if(bm != null) {
				GH_Number value = null;
				// The offset i maps the list below onto the input indexes. i+k is input 7+k; for
				// example, i+6 is input 13 (Wely+) and i+14 is input 21 (alphaZ).
				int i = 7;
				if(DA.GetData(i, ref value))
                    bm.A = area.toBase(value.Value);
				if(DA.GetData(i+1, ref value))
                    bm.Ay = area.toBase(value.Value);
				if(DA.GetData(i+2, ref value))
                    bm.Az = area.toBase(value.Value);
				if(DA.GetData(i+3, ref value))
                    bm.Iyy = mom.toBase(value.Value);
				if(DA.GetData(i+4, ref value))
                    bm.Izz = mom.toBase(value.Value);
				if(DA.GetData(i+5, ref value))
                    bm.Ipp = mom.toBase(value.Value);
				if(DA.GetData(i+6, ref value))
                    bm.Wely_z_pos = vol.toBase(value.Value);
				if(DA.GetData(i+7, ref value))
                    bm.Wely_z_neg = vol.toBase(value.Value);
				if(DA.GetData(i+8, ref value))
                    bm.Wply = vol.toBase(value.Value);
				if(DA.GetData(i+9, ref value))
                    bm.Welz_y_pos = vol.toBase(value.Value);
				if(DA.GetData(i+10, ref value))
                    bm.Welz_y_neg = vol.toBase(value.Value);
				if(DA.GetData(i+11, ref value))
                    bm.Wplz = vol.toBase(value.Value);
				if(DA.GetData(i+12, ref value))
                    bm.Wt = vol.toBase(value.Value);
				// The buckling coefficients are dimensionless, so they are stored without unit
				// conversion.
				if(DA.GetData(i+13, ref value))
					bm.alpha_y = value.Value;
				if(DA.GetData(i+14, ref value))
					bm.alpha_z = value.Value;
				// This call comes after all the overrides, so it works from the final values set
				// above.
				bm.calculate_iy_iz();
			}
			DA.SetData(0, new GH_CrossSection(beam));
		}

		public override Guid ComponentGuid
		{
			get
			{
				// Grasshopper identifies this component by this GUID in saved definitions, so the
				// value must not change.
				return new Guid("{91039EC4-BA66-4940-AC2C-0C1DFAD5696C}");
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				// Hidden exposure removes the component from the toolbar but still lets existing
				// instances load.
				return GH_Exposure.hidden;
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ModifyBeam_CrossSection; 
			}
		}
	}
}
