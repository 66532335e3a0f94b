/*
 * Offers the stitch mapping in Grasshopper in two forms. One is a sub-component that registers an
 * evaluation unit with three inputs; the other is a hidden standalone component that reads the
 * same inputs and outputs the mapping. The inputs are element sets, a connection count (default 2)
 * and an optional beam identifier (default empty). The standalone component builds a SimpleStitch
 * from those values and wraps it as a GH_Mapping on its only output.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

using Quadaria.Utilities;
using Quadaria.Utilities.Mappings;


namespace Quadaria.Utilities.Mappings.GUI
{
	public class SubComponent_SimpleStitch : UIWidgets.SubComponent
	{
        private static int default_n_connect = 2;
        private static string default_beamId = "";

        public override string name()
        {
            return "Simple Stitch";
        }
        
		/// <summary>
		/// The unit is registered with the manager first, and then inputs are added to it; their
		/// order fixes indices 0 to 2.
		/// </summary>
		public override void registerEvaluationUnits( UIWidgets.EvaluationUnitManager mngr )
        {
            UnitsConversionFactory ucf = UnitsConversionFactories.Conv();
            UnitConversion KN = ucf.kN();

            UIWidgets.EvaluationUnit unit = new UIWidgets.EvaluationUnit(
                this.name(),
                "Simple Stitch",
                "Connects beam sets by a preset number of elements.",
                null);

            unit.Icon = Quadaria.Properties.Resources.QuadariaIcon_SimpleStitch;
            
			mngr.RegisterUnit( unit );


            unit.RegisterInputParam(new Param_ElemSet(), "Sets of beams", "BeamSets",
                "Sets of beams to be connected.",
                GH_ParamAccess.list);

			unit.RegisterInputParam( new Param_Integer(), "Number of connections", "NConnect",
                "Number of connections.",
				GH_ParamAccess.item,
				new GH_Integer(default_n_connect));

			unit.RegisterInputParam( new Param_String(), "Beam identifier", "Beam Id",
				"Identifier of the element for connecting the beam sets",
				GH_ParamAccess.item,
				new GH_String(default_beamId));
			// Index 2 is the beam identifier; making it optional lets the unit run with the empty
			// default.
			unit.Inputs[ 2 ].Parameter.Optional = true;

        }
    }


    public class Component_SimpleStitch_0_OBSOLETE : GH_Component
    {
        private static int default_n_connect = 2;
        private static string default_beamId = "";

        public Component_SimpleStitch_0_OBSOLETE()
            : base( "Simple Stitch (quadaria)", "SimpleStitch",
                "Connects beam sets by a preset number of elements.",
                "Quadaria", "Utilities")
        { }

        /// <summary>
        /// Registration order fixes the indices 0, 1 and 2 that SolveInstance reads.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_ElemSet(), "Sets of beams", "BeamSets",
                "Sets of beams to be connected.",
                GH_ParamAccess.list);

            pManager.AddIntegerParameter("Number of connections", "NConnect",
                "Number of connections.",
                GH_ParamAccess.item, default_n_connect);

            pManager.AddTextParameter("Beam Id", "Beam Id",
                "Identifier of the element for connecting the beam sets",
                GH_ParamAccess.item,
                default_beamId);
            this.Params.Input[2].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Mapping(), "Mapping", "Mapping",
                "functor for transforming un-stitched to stitched models");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_ElemSet> gh_setlist = new List<GH_ElemSet>();
            // If the beam sets cannot be retrieved, the method returns without setting any output.
            if (!DA.GetDataList<GH_ElemSet>(0, gh_setlist))
                return;

            List<Quadaria.Utilities.Mappings.ElemSet> beamsets = new List<ElemSet>();

            foreach (GH_ElemSet gh_elemset in gh_setlist)
            {
                beamsets.Add(gh_elemset.Value);
            }

            // Starting from the defaults keeps 2 and the empty id when GetData finds no value for
            // an input.
            GH_Integer gh_n_connect = new GH_Integer(default_n_connect);
            DA.GetData<GH_Integer>(1, ref gh_n_connect);

            GH_String gh_beamId = new GH_String(default_beamId);
            DA.GetData<GH_String>(2, ref gh_beamId);

            // The count, the unwrapped sets and the id are passed to the mapping unchanged.
            Quadaria.Utilities.Mappings.SimpleStitch stitcher =
                new Quadaria.Utilities.Mappings.SimpleStitch(gh_n_connect.Value, beamsets, gh_beamId.Value);


            DA.SetData(0, new GH_Mapping(stitcher));
        }

        public override System.Guid ComponentGuid
        {
            // Grasshopper identifies the component by this GUID in saved definitions, so it must
            // not change.
            get { return new Guid("{AEA8269F-92CE-4534-92DF-C66922E7FFFF}"); }
        }

        public override GH_Exposure Exposure
        {
            // GH_Exposure.hidden keeps the component off the toolbar, so it appears only in
            // definitions that already contain it.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Quadaria.Properties.Resources.QuadariaIcon_SimpleStitch; }
        }

    } // class
} // namespace
