/*
 * Grasshopper component that turns a pretensioning strain, an optional element identifier and an
 * optional load-case index into one strain load on its single output. SolveInstance reads the
 * inputs by the indices 0, 1 and 2 given by their registration order, so reordering the
 * registrations changes which value each GetData call receives. The strain is converted to the
 * base unit and negated before it is stored in the load. The component is hidden from the toolbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using GH_IO.Serialization;
using Quadaria.GHopper.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Results;
using Quadaria.Loads;
using SynoRo;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Pretension_0_OBSOLETE : GH_Component
    {
        #region name and ids

        public override Guid ComponentGuid => new Guid("{91D3AEEB-35BA-4E6B-AC50-316E6BF39916}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resources.PreTen;

        #endregion

        #region constructor

        public Component_Pretension_0_OBSOLETE()
            : base("Pretension-Load (Quadaria3D)", "PreTen",
                  "Sets pretension loads on elements.",
                   CategoryName.name(),
                   SubCategoryName.load())
        { }

        #endregion

        #region input/output

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var conv = UnitsConversionFactory.Conv().mystrain();
            GH_InputParamManager pm = pManager;
            pm.AddNumberParameter("EpsP", "EpsP", "Pretensioning strain " + conv.unitB + ". Elongation is positive.", GH_ParamAccess.item);
            pm.AddTextParameter("Element Identifier(s)", "Elem Id", "Identifier of elements to which it applies", GH_ParamAccess.item);
            // Params.Input is indexed by registration order, so this marks the identifier input
            // just added; when it is left unset, SolveInstance keeps default_beam_id.
            Params.Input[1].Optional = true;
            pm.AddIntegerParameter("LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, default_loadcase);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "Pretension", "PreTen", "Pretensioning load");
        }
        #endregion

        #region fields

        /// <summary>
        /// Fallback values for the two optional inputs; default_loadcase also serves as the
        /// registered default of input 2.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = string.Empty;

        #endregion

        #region solution

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var conv = UnitsConversionFactory.Conv().mystrain();

            double eps = 0;
            // A missing strain ends the solve with no output set; the optional inputs are read
            // only after this check.
            if (!DA.GetData(0, ref eps))
                return;
            eps = conv.toBase(eps);

            GH_String ghBeamId = new GH_String(default_beam_id);
            // The result of GetData is ignored, so an unconnected identifier leaves the empty
            // default string in place.
            DA.GetData(1, ref ghBeamId);

            GH_Integer ghLcase = new GH_Integer(default_loadcase);
            DA.GetData(2, ref ghLcase);

            // -1 only raises a warning; the load is still built, with the load case name "-1".
            if (ghLcase.Value == -1)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

            // Both in-plane components get -eps, so a converted strain of 0.002 becomes (-0.002,
            // -0.002, 0); the load-case index is passed as text, for example 2 becomes "2".
            DA.SetData(0, new GH_Load(new Quadaria.Loads.StrainLoad(ghBeamId.Value, new Vector3(-eps, -eps, 0), new Vector3(), ghLcase.Value.ToString())));
        }
        #endregion
    }
}
