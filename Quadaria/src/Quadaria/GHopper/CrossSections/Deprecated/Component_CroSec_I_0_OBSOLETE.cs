/*
 * Hidden, obsolete I-profile component that keeps its fixed id and its inputs and output so that
 * existing definitions containing it can still load. It registers ten optional inputs: element
 * ids, seven I-profile dimensions whose defaults are given in cm and converted to the current
 * length unit, then a family name and a section name. It also registers one cross-section output.
 * Solving only raises an error message and never sets the output.
 */
using System;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
	public class Component_CroSec_I_0_OBSOLETE : GH_Component
	{

		public Component_CroSec_I_0_OBSOLETE()
			: base("I-Profile (Quadaria3D)", "I-Profile", "Creates I-shaped cross sections.", CategoryName.name(), SubCategoryName.crosec())
		{

		}

		/// <summary>
		/// A fixed id returned on every call; Grasshopper matches saved components against this
		/// value.
		/// </summary>
		public override Guid ComponentGuid => new Guid("{BC82814B-329C-4D98-A648-B1E30025A51F}");

		/// <summary>
		/// Hidden exposure keeps the component off the toolbar.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override System.Drawing.Bitmap Icon => Properties.Resources.IProfile;

		private static string default_beamId = string.Empty;

		/// <summary>
		/// Defaults for inputs 1 to 7, in this order: height, upper and lower flange width, upper
		/// and lower flange thickness, web thickness and fillet radius, all in cm.
		/// </summary>
		private static double[] default_values = new double[] { 9.6, 10.0, 10.0, 0.8, 0.8, 0.5, 0.0 };

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			UnitsConversionFactory conv_fac = UnitsConversionFactory.Conv();

			UnitConversion c_length = conv_fac.cm();
			// Looks up the cm conversion by its name, used to read default_values as cm.
			UnitConversion u_length = conv_fac["cm"];

			// Each default is read as cm, converted to the base unit, then expressed in the unit
			// of c_length. The field therefore shows the same physical size whatever unit c_length
			// displays, and the label carries c_length.unitB.
			double[] default_values_in_u = c_length.toUnit(u_length.toBase(default_values));

			pManager.AddTextParameter("Element Identifiers", "ElemIds",
				"List of identifiers of beam to attach cross section to",
				GH_ParamAccess.list, default_beamId);
			// Params.Input indices follow the order of the Add calls, so each Optional line must
			// follow its own Add call.
			Params.Input[0].Optional = true;

			pManager.AddNumberParameter("Height" + c_length.unitB, "Height",
				"Height " + c_length.unitB + " of cross-section.", GH_ParamAccess.item, default_values_in_u[0]);
			Params.Input[1].Optional = true;

			pManager.AddNumberParameter("Upper Flange Width" + c_length.unitB, "Upper Width",
				"Width " + c_length.unitB + " of upper flange if >0.", GH_ParamAccess.item, default_values_in_u[1]);
			Params.Input[2].Optional = true;

			pManager.AddNumberParameter("Lower Flange Width" + c_length.unitB, "Lower Width",
				"Width " + c_length.unitB + " of lower flange if >0.", GH_ParamAccess.item, default_values_in_u[2]);
			Params.Input[3].Optional = true;

			pManager.AddNumberParameter("Upper Flange Thickness" + c_length.unitB, "Upper Thick",
				"Thickness " + c_length.unitB + " of upper flange if >0.", GH_ParamAccess.item, default_values_in_u[3]);
			Params.Input[4].Optional = true;

			pManager.AddNumberParameter("Lower Flange Thickness" + c_length.unitB, "Lower Thick",
				"Thickness " + c_length.unitB + " of lower flange if >0.", GH_ParamAccess.item, default_values_in_u[4]);
			Params.Input[5].Optional = true;

			pManager.AddNumberParameter("Web Thickness" + c_length.unitB, "Web Thick",
				"Thickness " + c_length.unitB + " of web if >0.", GH_ParamAccess.item, default_values_in_u[5]);
			Params.Input[6].Optional = true;

			pManager.AddNumberParameter("Fillet Radius" + c_length.unitB, "Fillet Radius",
				"Radius of fillet " + c_length.unitB + " of rolled cross section where web and flange meet.", GH_ParamAccess.item, default_values_in_u[6]);
			Params.Input[7].Optional = true;

			// Family and name default to empty strings.
			pManager.AddTextParameter("Family name of cross section", "Family",
				"Family name of cross section: defines a group of cross sections for " +
				"cross section optimization.", GH_ParamAccess.item, string.Empty);
			Params.Input[8].Optional = true;

			pManager.AddTextParameter("Name of cross section", "Name",
				"The name serves to identify a cross section uniquely "+
				"upon selection from a list of cross sections.",
				GH_ParamAccess.item, string.Empty);
			Params.Input[9].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", SubCategoryName.crosec());
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// Reports an error on every solve; the registered output is never set.
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
		}
	}
}
