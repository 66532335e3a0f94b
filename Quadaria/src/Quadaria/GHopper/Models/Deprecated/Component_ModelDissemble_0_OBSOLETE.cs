/*
 * A hidden Grasshopper component takes one model and registers nine outputs: points, beams,
 * shells, supports, loads, lines, meshes, cross sections and materials. Its solve step assigns
 * none of these outputs. It only reports an error telling the user to switch to a newer component.
 */
using System;
using System.Windows.Forms;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino;

namespace Quadaria.GHopper.Models.Deprecated
{
	public class Component_ModelDissemble_0_OBSOLETE : GH_Component
	{
		public Model structure;

		public Component_ModelDissemble_0_OBSOLETE() :
		  base("Disassemble Model deprecated! (Quadaria3D)",
			   "Disassemble depr.",
			   "Decomposes a model into its components",
			   CategoryName.name(),
			   SubCategoryName.model())
		{ }

		/// <summary>
		/// This fixed GUID is what saved definitions use to find this component again, so it must
		/// not change.
		/// </summary>
		public override Guid ComponentGuid => new Guid("{E16D56FC-60FF-4e96-B9DB-8876CF0172B5}");

		/// <summary>
		/// Hidden exposure removes the component from the toolbar but keeps it loadable from
		/// existing files.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.hidden;


		protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.DecomposeModel;


		/// <summary>
		/// With item access, Grasshopper runs the solve step once for each model arriving on this
		/// input.
		/// </summary>
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddParameter(
			  new Param_Model(),
			  "Model",
			  "Model",
			  "Model to be disassembled",
			  GH_ParamAccess.item);
		}

		/// <summary>
		/// Output order defines the indices by which downstream wires are attached in saved
		/// definitions.
		/// </summary>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.Register_PointParam("Point", "Pt", "Nodes of the model");
			pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beams(s) of the model");
			pManager.RegisterParam(new Param_Element(), "Shell", "Shell", "Shell(s) of the model");
			pManager.RegisterParam(new GHopper.Supports.Param_Support(), "Support", "Support", "Support of the model");
			pManager.RegisterParam(new Param_GenericObject(), "Load", "Load", "Loads of the model");
			pManager.Register_CurveParam("Line", "Line", "Only the lines connected to active beams will be output. Use this to e.g. extract the result of ESO-calculations.");
			pManager.Register_MeshParam("Mesh", "Mesh", "Meshes of to shells.");
			pManager.RegisterParam(new Param_CrossSection(),
			  "Cross section",
			  "CroSec",
			  "Cross sections of the model");
			pManager.RegisterParam(new GHopper.Materials.Param_FemMaterial(),
				"Material",
				"Material",
				"Materials(s) of the model"
				);
		}

		/// <summary>
		/// Nothing is written to any output here, so every downstream consumer receives empty data.
		/// </summary>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
		}
	}
}
