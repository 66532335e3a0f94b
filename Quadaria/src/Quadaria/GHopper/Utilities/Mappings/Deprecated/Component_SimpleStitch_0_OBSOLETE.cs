/*
 * Grasshopper component that takes a list of element sets, a connection count and an optional beam
 * identifier and outputs a SimpleStitch mapping wrapped as GH_Mapping, without applying it to any
 * model. SolveInstance reads the inputs by the indices fixed in RegisterInputParams, unwraps each
 * GH_ElemSet into its ElemSet, and then builds the mapping. The GUID ties saved definitions to the
 * component, while hidden exposure keeps it off the toolbar.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.Utilities.Mappings;

namespace Quadaria.GHopper.Utilities.Mappings.Deprecated {
	public class Component_SimpleStitch_0_OBSOLETE : GH_Component {
		private static int default_n_connect = 2;
		private static string default_beamId = string.Empty;

		public Component_SimpleStitch_0_OBSOLETE() : base(
			"Simple Stitch (Quadaria3D)",
			"SimpleStitch", 
			"Connects beam sets by a preset number of elements.", 
			CategoryName.name(),
			SubCategoryName.utilities()) { }

		public override Guid ComponentGuid => new Guid("{AEA8269F-92CE-4534-92DF-C66922E7FFFF}");

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override System.Drawing.Bitmap Icon => Properties.Resources.SimpleStitch;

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

			pManager.AddTextParameter(
				"Beam Id", 
				"Beam Id", 
				"Identifier of the element for connecting the beam sets", 
				GH_ParamAccess.item, 
				default_beamId);
			// Input 2 is Beam Id; without this flag an empty value would stop the solve with a
			// missing-input warning.
			Params.Input[2].Optional = true;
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
			// An empty BeamSets input ends the solve with no output.
			if (!DA.GetDataList(0, ghElemSetsAsIn))
				return;

			List<Quadaria.Elements.ElemSet> elemSetsAsIn = new List<Quadaria.Elements.ElemSet>();
			foreach (GH_ElemSet elemSetAsIn in ghElemSetsAsIn)
				elemSetsAsIn.Add(elemSetAsIn.Value);

			// The result of GetData is ignored: when nothing is read, the local keeps its default,
			// for example 2 connections.
			GH_Integer ghNConnect = new GH_Integer(default_n_connect);
			DA.GetData(1, ref ghNConnect);

			GH_String ghBeamId = new GH_String(default_beamId);
			DA.GetData(2, ref ghBeamId);

			SimpleStitch mapping = new SimpleStitch(ghNConnect.Value, elemSetsAsIn, ghBeamId.Value);

			DA.SetData(0, new GH_Mapping(mapping));
		}
	}
}
