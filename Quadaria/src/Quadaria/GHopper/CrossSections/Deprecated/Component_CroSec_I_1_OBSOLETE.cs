/*
 * Hidden, obsolete I-profile component that keeps its fixed id, nine optional inputs and one
 * cross-section output. Solving produces only an error message. The six dimension inputs are
 * labelled in cm and use the defaults below unconverted.
 */
using System;
using Grasshopper.Kernel;

using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
	public class Component_CroSec_I_1_OBSOLETE : GH_Component
	{

		public Component_CroSec_I_1_OBSOLETE()
			: base("I-Profile (Quadaria3D)", "I-Profile", "Creates I-shaped cross sections.", CategoryName.name(), SubCategoryName.crosec())
		{

		}

		/// <summary>
		/// A fixed id returned on every call; Grasshopper matches saved components against this
		/// value.
		/// </summary>
		public override Guid ComponentGuid => new Guid("{B98D1929-84AF-41D3-A22B-48B18C0469A4}");

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		/// <summary>
		/// Supplies the icon through Internal_Icon_24x24, using the same I-profile bitmap.
		/// </summary>
		protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.IProfile;

		private static string default_beamId = string.Empty;

		/// <summary>
		/// Defaults for inputs 1 to 6, in this order: height, upper and lower flange width, upper
		/// and lower flange thickness and web thickness. They are passed as they stand, with a
		/// fixed [cm] label.
		/// </summary>
		private static double[] default_values = new double[] { 9.6, 10.0, 10.0, 0.8, 0.8, 0.5 };

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Element Identifiers", "ElemIds",
				"List of identifiers of beam to attach cross section to",
				GH_ParamAccess.list, default_beamId);
			// Params.Input indices follow the order of the Add calls, so each Optional line refers
			// to the parameter added just before it.
			Params.Input[0].Optional = true;

			pManager.AddNumberParameter("Height[cm]", "Height",
				"Height [cm] of cross-section.", GH_ParamAccess.item, default_values[0]);
			Params.Input[1].Optional = true;

			pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width",
				"Width [cm] of upper flange if >0.", GH_ParamAccess.item, default_values[1]);
			Params.Input[2].Optional = true;

			pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width",
				"Width [cm] of lower flange if >0.", GH_ParamAccess.item, default_values[2]);
			Params.Input[3].Optional = true;

			pManager.AddNumberParameter("Upper Flange Thickness[cm]", "Upper Thick",
				"Thickness [cm] of upper flange if >0.", GH_ParamAccess.item, default_values[3]);
			Params.Input[4].Optional = true;

			pManager.AddNumberParameter("Lower Flange Thickness[cm]", "Lower Thick",
				"Thickness [cm] of lower flange if >0.", GH_ParamAccess.item, default_values[4]);
			Params.Input[5].Optional = true;

			pManager.AddNumberParameter("Web Thickness[cm]", "Web Thick",
				"Thickness [cm] of web if >0.", GH_ParamAccess.item, default_values[5]);
			Params.Input[6].Optional = true;

			// Family and name follow the six dimensions at indices 7 and 8, and default to empty
			// strings.
			pManager.AddTextParameter("Family name of cross section", "Family",
				"Family name of cross section: defines a group of cross sections for " +
				"cross section optimization.", GH_ParamAccess.item, string.Empty);
			Params.Input[7].Optional = true;

			pManager.AddTextParameter("Name of cross section", "Name",
				"The name serves to identify a cross section uniquely " +
				"upon selection from a list of cross sections.", 
				GH_ParamAccess.item, string.Empty);
			Params.Input[8].Optional = true;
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
