/*
 * Declares a hidden Grasshopper component that keeps the inputs and outputs of the evolutionary
 * structural optimization design step but does no computation. The inputs are registered with
 * their defaults, and the outputs with their types. On solve, the component only posts a warning
 * pointing to a newer version and leaves every output empty. ComponentGuid identifies it to
 * Grasshopper, so this GUID must stay as it is for saved definitions to resolve to this class.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.Models;

namespace Quadaria.Algorithms.Deprecated
{
	public class BESODesigner_0_OBSOLETE : GH_Component
	{
		public BESODesigner_0_OBSOLETE()
			: base("BESO Designer Deprecated!", "BESO Designer Depr.!", "Deprecated: Does evolutionary structural optimization on designated parts of the struture", "Quadaria", "ZZZ-Deprecated")
		{
		}

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Model(), "Model", "Model", "input model for which to calculate deflections", GH_ParamAccess.item);
			// default_max_iter and default_add_ratio are static fields declared further down. They
			// are set when the type is initialized, before any instance exists, so their values
			// are already in place when this method runs.
			pManager.AddIntegerParameter("Iterations", "Iter", "number of iterations to be used for ESO.", GH_ParamAccess.item, default_max_iter);
			pManager.AddNumberParameter("Adding Ratio", "AddRatio", "target ratio of active elements to inactive elements. Should be >0 and <1.", GH_ParamAccess.item, default_add_ratio);
			pManager.AddIntegerParameter("Indexes of active Beams", "Ind", "indexes of beams that take part in the ESO. By default the whole structure is included.", GH_ParamAccess.list);
			pManager.AddIntegerParameter("Load case to consider", "LC", "number of load case", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Links", "Links", "indexes of beams that are linked, so that they can only be added and removed together. Tree required: One branch for a linked-group, its leaves=element indexes", GH_ParamAccess.tree);
			pManager.AddIntegerParameter("Elements characteristic value to consider", "Charact", "0 = elastic energy per unit volume (standard); 1 = elastic energy; 2 = bending energy; 3 = bending e. per unit volume; 4 = axial normal force; 5 = axial strain", GH_ParamAccess.item, 0);
			pManager.AddBooleanParameter("ContinuousElemAddition", "ContElemAdd", "just add elements connected to existing & participating elements or supports", GH_ParamAccess.item, false);
			pManager.AddNumberParameter("MinDist", "MinDist", "minimum distance between mid points of active elements and beso-added-elements", GH_ParamAccess.item, 0);
			pManager.AddNumberParameter("MaxDist", "MaxDist", "maximum tolerated distance for continuous element addition", GH_ParamAccess.item, 0);
			pManager.AddBooleanParameter("BiDir", "Bidir", "Bidirectional ESO: also remove least stressed elements in each iteration", GH_ParamAccess.item, true);
			pManager.AddIntegerParameter("SmoothIter", "SmoothIter", "Do additional iterations after ratio is reached to smooth the result", GH_ParamAccess.item, 0);
			// Inputs 3, 4 and 5 are the active beam indexes, the load case and the links tree.
			// Marking them optional lets the component solve when they are left unconnected. The
			// load case also falls back to its registered default of 0.
			Params.Input[3].Optional = true;
			Params.Input[4].Optional = true;
			Params.Input[5].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.Register_DoubleParam("maximum displacement", "max.disp", "maximum displacement [m] of the model after BESO.");
			pManager.RegisterParam(new Param_Model(), "optimized model", "Model", "Model after ESO.");
			pManager.Register_StringParam("Info to BESO process", "Info", "Statistics about BESO design process");
			pManager.Register_BooleanParam("element is active", "is active", "List of boolean values corresponding to each element in the model. True if the element is active.");
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// Nothing is written through DA, so all four outputs stay empty on every solve.
			AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
		}

		static int default_max_iter = 5;
		static double default_add_ratio = 0.5;

		public override Guid ComponentGuid
		{
			get { return new Guid("{c3d347ca-b183-4b08-a6d2-58b1daf69ba6}"); }
		}

		public override GH_Exposure Exposure
		{
			get
			{
				// Hidden exposure keeps the component out of the toolbar, while instances already
				// placed in a definition still load.
				return GH_Exposure.hidden;
			}
		}

		protected override Bitmap Internal_Icon_24x24
		{
			get { return Properties.Resources.QuadariaIcon_BESODesigner; }
		}
	}
}
