/*
 * Grasshopper component that turns a temperature change, an optional element identifier and an
 * optional load-case index into one temperature load on its single output. The inputs are read by
 * the indices 0, 1 and 2 given by their registration order. The temperature change is converted to
 * the base unit and passed on with its sign unchanged, together with a zero vector. The component
 * is hidden from the toolbar.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using SynoRo;
using Quadaria.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_Temperature_0_OBSOLETE : GH_Component
    {

        #region name and ids

        public override Guid ComponentGuid => new Guid("{FB60ADBF-5402-404A-B7AC-91D0D91D6907}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resources.TemperatureLoad;

        #endregion

        #region constructor

        public Component_Temperature_0_OBSOLETE()
            : base("Temperature-Load (Quadaria3D)", "ΔT",
                    "Sets temperature strains on elements.",
                    CategoryName.name(),
                    SubCategoryName.load())
        { }

        #endregion

        #region input/output
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitConversion conv = UnitsConversionFactory.Conv().dT();
            GH_InputParamManager pm = pManager;
            // The unit label comes from the same dT conversion that SolveInstance uses, so the
            // label and the conversion stay consistent.
            pm.AddNumberParameter("Change of Temperature", "ΔT", "Temperature change " + conv.unitB + " relative to temperature at time of construction.", GH_ParamAccess.item);
            pm.AddTextParameter("Element Identifier(s)", "Elem Id", "Identifier of elements to which it applies", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pm.AddIntegerParameter("LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, default_loadcase);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "Temperature load", "ΔTLoad", "Temperature load");
        }
        #endregion

        #region fields
        /// <summary>
        /// Fallback values for the optional identifier and load-case inputs; default_loadcase is
        /// also the registered default of input 2.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = string.Empty;
        #endregion

        #region solution
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitConversion conv = UnitsConversionFactory.Conv().dT();

            double dT = 0;
            // Without a temperature change the solve returns and sets no output.
            if (!DA.GetData(0, ref dT))
                return;
            // From here on dT is in base units, which is what TemperatureLoad receives.
            dT = conv.toBase(dT);

            GH_String ghBeamId = new GH_String(default_beam_id);
            // An unconnected identifier keeps the empty default string, because the result of
            // GetData is ignored.
            DA.GetData(1, ref ghBeamId);

            GH_Integer ghLcase = new GH_Integer(default_loadcase);
            DA.GetData(2, ref ghLcase);

            // The warning does not stop the solve; a load with load case "-1" is still produced.
            if (ghLcase.Value == -1)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

            // The second vector argument is left at zero, so only the uniform change dT is
            // applied; the load-case index becomes its decimal text.
            DA.SetData(0, new GH_Load(new Quadaria.Loads.TemperatureLoad(ghBeamId.Value, dT, new Vector3(), ghLcase.Value.ToString())));
        }
        #endregion
    }
}
