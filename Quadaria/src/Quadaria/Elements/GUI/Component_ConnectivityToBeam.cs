/*
 * Converts a connectivity tree into beams. The position of each branch in the tree is taken as a
 * node index, and the integers in that branch are the indices of the nodes connected to it. Each
 * connection yields one GrassBeam between the two indices, carrying an identifier from the
 * optional list. All beams go into one output list.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper;

namespace Quadaria.Elements.GUI
{
	public class Component_ConnectivityToBeam : GH_Component
	{
		public Component_ConnectivityToBeam()
			: base("Connectivity to Beam (quadaria)", "ConToBeam",
				"Creates beams with default properties from given connectivity diagram",
				"Quadaria", "Model")
		{
            Hidden = true;
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddIntegerParameter("Connectivity", "C", 
				"input connectivity diagram",GH_ParamAccess.tree);
			pManager.AddTextParameter("Beam identifier", "BeamId",
				"Identifier of beam in model. Need not be unique.", GH_ParamAccess.list,
				default_id);
			pManager[1].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_Element(), 
				"Element", "Elem", "Beam");
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Structure<GH_Integer> ct = new GH_Structure<GH_Integer>();
			if (!DA.GetDataTree("Connectivity", out ct))
				return;
			if (ct == null)
				return;
			List<GH_String> l_id = new List<GH_String>();
			// If no identifier list arrives, a single default identifier is used for every beam.
			if (!DA.GetDataList(1, l_id))
				l_id.Add(new GH_String(default_id));
			DataTree<GH_Element> element_tree = new DataTree<GH_Element>();
			int counter_l_id = 0;
			for (int ict_path = 0; ict_path < ct.PathCount; ict_path++)
			{
				int nbr_it_list = ct.get_DataList(ict_path).Count;
				for (int i = 0; i < nbr_it_list; i++)
				{
					int next_path = ((GH_Integer)(ct.get_DataList(
						ict_path)[i])).Value;
					// Only pairs whose target index is greater than the current branch index
					// create a beam, so a connection listed from both ends gives a single beam.
					// For example, branches {1} and {0,2} give beams 0–1 and 1–2, and the entry 0
					// in branch 1 is skipped.
					if (next_path > ict_path)
					{
						GrassBeam beam = new GrassBeam(ict_path, next_path);
						beam.id = l_id[counter_l_id].Value; 
						// The identifier index advances once per beam until it reaches the last
						// identifier, which is then reused. With identifiers a and b and three
						// beams, the beams get a, b and b.
						if (counter_l_id < l_id.Count-1)
							counter_l_id++;
						element_tree.Add(new GH_Element(beam));
					}
				}
			}
			DA.SetDataTree(0, element_tree);
		}

		private static string default_id = "";

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
                return Properties.Resources.ConnectivityToBeam;
			}
		}
		public override Guid ComponentGuid
		{
            get
            {
                return new Guid("{8EB824B4-F5CB-45a3-805E-822A54716E55}");
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }
    }
}
