/*
 * A hidden Grasshopper component keeps an older model-assembly layout available. It registers six
 * optional inputs (points, shells, supports, loads, cross sections and a limit distance) and three
 * outputs (model, info text and mass). Its solve step sets none of these outputs. It only raises
 * an error that points the user to a newer version.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using System;

namespace Quadaria.GHopper.Models.Deprecated
{
	public class Component_Assemble_2_OBSOLETE : GH_Component
	{
		/// <summary>
		/// Default value for the LDist input. The input's description says a negative value
		/// switches off the tests for coincident points.
		/// </summary>
		private static double default_limit_dist = 0.005;

		#region GH_Component Members
		/// <summary>
		/// Grasshopper identifies components in saved definitions by this GUID, so changing it
		/// would stop existing documents from matching this component.
		/// </summary>
		public override Guid ComponentGuid => new Guid("{22B40F10-688F-4345-8E3E-92271E6D5FFB}");

		/// <summary>
		/// Hidden exposure keeps the component off the toolbar while still letting saved
		/// definitions load it.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.FEModul;

		public Component_Assemble_2_OBSOLETE() : base("Assemble Model (Quadaria3D)", "Assemble", "Creates a structural model from given entities.", CategoryName.name(), SubCategoryName.model()) { }

		/// <summary>
		/// Raises the given text as an error-level runtime message on this component.
		/// </summary>
		protected void issueError(string msg)
		{
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
		}

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddPointParameter("Point",
				"Pt",
				"Input nodes of the model that may be connected by beams. May contain duplicate points. In case of elements whose nodes are given by " +
				"coordinates the node to which they connect is then random however.",
				GH_ParamAccess.list);

			pManager.AddGenericParameter("Shell",
			  "Shell",
			  "Input beams/shells of the model",
			  GH_ParamAccess.list);

			pManager.AddParameter(new GHopper.Supports.Param_Support(),
								"Support",
								"Support",
								"input supports",
								GH_ParamAccess.list);

			pManager.AddGenericParameter("Load",
				"Load",
				"input loads",
				GH_ParamAccess.list);

			pManager.AddParameter(new CrossSections.Param_CrossSection(),
				"Cross section",
				"CroSec",
				"Input cross sections of the model",
				GH_ParamAccess.list);

			pManager.AddNumberParameter("LDist",
				"LDist",
				"Limit Distance for coincident points (for point-loads, supports given with coordinates).If negative no tests " +
				"for coincident points are conducted.",
				GH_ParamAccess.item,
				default_limit_dist);

			// These indices follow the registration order above, so inserting or reordering a
			// parameter would mark the wrong input optional. Marking every input optional lets the
			// solve step run when inputs are unconnected.
			Params.Input[0].Optional = true;
			Params.Input[1].Optional = true;
			Params.Input[2].Optional = true;
			Params.Input[3].Optional = true;
			Params.Input[4].Optional = true;
			Params.Input[5].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model based on inputs");
			pManager.Register_StringParam("Info", "Info", "information regarding the assembly of the model");
			pManager.Register_DoubleParam("Mass", "Mass", "Mass of structure in [kg]");
		}

		/// <summary>
		/// All three outputs stay empty; the only effect is the error message.
		/// </summary>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
		}
		#endregion
	}
}
