/*
 * Builds a hidden, deprecated Grasshopper component that turns six I-profile dimensions in
 * centimetres, a list of element identifiers and naming strings into a CroSec_I cross section.
 * SolveInstance reads the inputs through a shared helper, builds the section, attaches every
 * identifier, puts the section on the single output and only then checks the dimensions for
 * plausibility. The static default_beamId and default_values feed both the input defaults at
 * registration and the helper at solve time.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using feb;
using Quadaria.Loads;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;
using Grasshopper;

namespace Quadaria.CrossSections.Deprecated
{
	
	public class Component_CroSec_I_1_OBSOLETE : GH_Component
	{
		/// <summary>
		/// Each implementation of GH_Component must provide a public 
		/// constructor without any arguments.
		/// Category represents the Tab in which the component will appear, 
		/// Subcategory the panel. If you use non-existing tab or panel names, 
		/// new tabs/panels will automatically be created.
		/// </summary>
		public Component_CroSec_I_1_OBSOLETE()
			: base("I-Profile (quadaria)", "I-Profile",
				"Creates I-shaped cross sections.",
				"Quadaria", "Cross Section")
		{
		}

		/// <summary>
		/// Each Optional assignment uses the index of the parameter registered just before it, so
		/// inserting or reordering an input also shifts these indices and the index order that the
		/// helper relies on.
		/// </summary>
		protected override void RegisterInputParams(
			GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Element Identifiers", "ElemIds",
				"List of identifiers of beam to attach cross section to",
				GH_ParamAccess.list, default_beamId);
			Params.Input[0].Optional = true;
			pManager.AddNumberParameter("Height[cm]", "Height",
				"Height [cm] of cross-section.",
				GH_ParamAccess.item, default_values[0]);
			Params.Input[1].Optional = true;
			pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width",
				"Width [cm] of upper flange if >0.",
				GH_ParamAccess.item, default_values[1]);
			Params.Input[2].Optional = true;
			pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width",
				"Width [cm] of lower flange if >0.",
				GH_ParamAccess.item, default_values[2]);
			Params.Input[3].Optional = true;
			pManager.AddNumberParameter("Upper Flange Thickness[cm]", "Upper Thick",
				"Thickness [cm] of upper flange if >0.",
				GH_ParamAccess.item, default_values[3]);
			Params.Input[4].Optional = true;
			pManager.AddNumberParameter("Lower Flange Thickness[cm]", "Lower Thick",
				"Thickness [cm] of lower flange if >0.",
				GH_ParamAccess.item, default_values[4]);
			Params.Input[5].Optional = true;
			pManager.AddNumberParameter("Web Thickness[cm]", "Web Thick",
				"Thickness [cm] of web if >0.",
				GH_ParamAccess.item, default_values[5]);
			Params.Input[6].Optional = true;
			pManager.AddTextParameter("Family name of cross section", "Family",
				"Family name of cross section: defines a group of cross sections for cross section optimization.",
				GH_ParamAccess.item, "");
			Params.Input[7].Optional = true;
			pManager.AddTextParameter("Name of cross section", "Name",
				"The name serves to identify a cross section uniquely upon selection from a list of cross sections.",
				GH_ParamAccess.item, "");
			Params.Input[8].Optional = true;
		}

		protected override void RegisterOutputParams(
			GH_Component.GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_CrossSection(), "Cross section",
				"CroSec", "Cross section");
		}

		protected override void SolveInstance(
			IGH_DataAccess DA)
		{
			List<String> elemIds = new List<String>();
			string name, country;
			double[] values = null;
			// The helper receives default_values and returns the dimensions in input order:
			// height, upper width, lower width, upper thickness, lower thickness and web
			// thickness, which is how the values array is unpacked below.
			Utils.readCroSecDataFromComponent_deprecated(DA, default_values,
				out elemIds, out values, out name, out country);
			double height = values[0];
			double upperWidth = values[1];
			double lowerWidth = values[2];
			double upperThick = values[3];
			double lowerThick = values[4];
			double webThick = values[5];
			double yladd = 0.0;
			CroSec_I cs = new CroSec_I(name, country, "", height, upperWidth, lowerWidth, upperThick, lowerThick, webThick, yladd);
			foreach (string id in elemIds)
			{
				cs.AddElemId(id);
			}
			// The section is output before validation, so it still flows downstream when an error
			// message is added below.
			DA.SetData(0, new GH_CrossSection(cs));
			string msg = "";
			// Problems are reported as warnings unless a branch raises the level; only the
			// flange-thickness check stays a warning. The else-if chain reports just the first
			// failing check. For example, height 0 with web thickness 0 and both widths 0 gives
			// only the height error.
			var graveness = GH_RuntimeMessageLevel.Warning;
			if (height <= 0.0)
			{
				msg = "Height of profile is <= 0[cm].";
				graveness = GH_RuntimeMessageLevel.Error;
			}
			else if (webThick <= 0.0 && upperWidth <= 0.0 && lowerWidth <= 0.0)
			{
				msg = "Web has zero thickness and flanges zero width.";
				graveness = GH_RuntimeMessageLevel.Error;
			}
			else if (height <= upperThick + lowerThick)
			{
				msg = "Height is <= the sum of upper and lower flange thickness.";
			}
			if (msg != "")
			{
				AddRuntimeMessage(graveness,
					msg + " May cause errors in exported models.");
			}
		}

		private static string default_beamId = "";
		/// <summary>
		/// Six values for height, upper width, lower width, upper flange thickness, lower flange
		/// thickness and web thickness, in centimetres and in input order. Together they pass all
		/// three checks in SolveInstance.
		/// </summary>
		private static double[] default_values = { 9.6, 10.0, 10.0, 0.8, 0.8, 0.5 };

		protected override System.Drawing.Bitmap Internal_Icon_24x24
		{
			get
			{
				return Properties.Resources.QuadariaIcon_IProfile;
			}
		}
		/// <summary>
		/// This Guid identifies the component in saved definitions, so changing it stops existing
		/// files from finding this component.
		/// </summary>
		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("{b98d1929-84af-41d3-a22b-48b18c0469a4}");
			}
		}
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.hidden;
			}
		}
	}
}
