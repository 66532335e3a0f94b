/*
 * Grasshopper component that gathers a list of element sets, a connection count, a minimum and
 * maximum offset and an optional beam identifier, and outputs one ProxyStitch mapping wrapped as
 * GH_Mapping. RegisterInputParams fixes the order of the inputs, and SolveInstance reads them back
 * by the same indices, so the two methods must change together. The mapping is only constructed
 * here and is not applied to any model. Hidden exposure keeps the component off the toolbar, while
 * its GUID still ties saved definitions to it.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.Utilities.Mappings;

namespace Quadaria.GHopper.Utilities.Mappings.Deprecated {
	public class Component_ProxyStitch_0_OBSOLETE : GH_Component {
		/// <summary>
		/// Each default seeds both the registered input and the local that SolveInstance falls back
		/// to when GetData reads nothing, so changing a value here changes both.
		/// </summary>
		private static int default_n_connect = 2;
		private static double default_min_offset = 0.1;
		private static double default_max_offset = 0.1;
		private static string default_beamId = string.Empty;

		public Component_ProxyStitch_0_OBSOLETE() : base(
			"Proximity Stitch (Quadaria3D)",
			"ProxyStitch",
			"Connects beam sets by a preset number of elements whose maximum inclination can be controlled " +
			"via min/max offset-limits from their starting point.", 
			CategoryName.name(),
			SubCategoryName.utilities()) { }

		/// <summary>
		/// Grasshopper matches saved definitions to this component by this GUID, so it must stay
		/// fixed.
		/// </summary>
		public override Guid ComponentGuid => new Guid("{667F0193-D4DF-4114-88CD-794C3267128F}");

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override System.Drawing.Bitmap Icon => Properties.Resources.ProximityStitch;

		protected override void RegisterInputParams(GH_InputParamManager pManager) {
			pManager.AddParameter(
				new Elements.Param_ElemSet(), 
				"Sets of beams", 
				"BeamSets", 
				"Sets of beams to be connected.", 
				GH_ParamAccess.list);
			pManager.AddIntegerParameter(
				"Number of connections", 
				"NConnect", 
				"Number of connections.", 
				GH_ParamAccess.item, 
				default_n_connect);
			pManager.AddNumberParameter(
				"minimum offset",
				"minOffset",
				"minimum offset from point on previous beam-set",
				GH_ParamAccess.item,
				default_min_offset);
			pManager.AddNumberParameter(
				"maximum offset",
				"maxOffset",
				"maximum offset from point on previous beam-set",
				GH_ParamAccess.item,
				default_max_offset);
			pManager.AddTextParameter(
				"Beam Id", 
				"Beam Id", 
				"Identifier of the element for connecting the beam sets", 
				GH_ParamAccess.item, 
				default_beamId);
			// Index 4 is the Beam Id input; marking it optional lets the solve run when that input
			// carries no data.
			Params.Input[4].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
			pManager.RegisterParam(
				new Utilities.Mappings.Param_Mapping(),
				"Mapping",
				"Mapping",
				"functor for transforming un-stitched to stitched models");
		}

		protected override void SolveInstance(IGH_DataAccess DA) {
			List<GH_ElemSet> ghElemSetsAsIn = new List<GH_ElemSet>();
			// With no element sets collected, the method returns before setting the output, so
			// Mapping stays empty.
			if (!DA.GetDataList<GH_ElemSet>(0, ghElemSetsAsIn))
				return;

			List<Quadaria.Elements.ElemSet> elemSetsAsIn = new List<Quadaria.Elements.ElemSet>();
			foreach (GH_ElemSet elemSetAsIn in ghElemSetsAsIn)
				elemSetsAsIn.Add(elemSetAsIn.Value);

			GH_Integer ghNConnect = new GH_Integer(default_n_connect);
			DA.GetData(1, ref ghNConnect);

			double minOffset = default_min_offset;
			DA.GetData(2, ref minOffset);

			// Both offsets default to 0.1 and go to the constructor in min, max order, after the
			// count, the sets and the beam id.
			double maxOffset = default_max_offset;
			DA.GetData(3, ref maxOffset);

			GH_String ghBeamId = new GH_String(default_beamId);
			DA.GetData(4, ref ghBeamId);

			ProxyStitch mapping = new ProxyStitch(ghNConnect.Value, elemSetsAsIn, ghBeamId.Value, minOffset, maxOffset);

			DA.SetData(0, new GH_Mapping(mapping));
		}
	}
}
