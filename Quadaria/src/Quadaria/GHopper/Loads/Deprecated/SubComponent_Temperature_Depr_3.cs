/*
 * Sub-component that registers an evaluation unit named "Temperature", shown as "ΔT", and, when
 * solved, outputs one temperature load. The unit is registered with the manager before its three
 * inputs are added, and SolveInstance reads those inputs by index in that order: temperature
 * change, identifier, load case. The temperature change is converted to the base unit and stored
 * with its sign unchanged, alongside a zero vector.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Grasshopper;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class SubComponent_Temperature_Depr_3 : SubComponent
    {
        /// <summary>
        /// Fallbacks for the optional identifier and load-case inputs; default_loadcase is also the
        /// registered default of input 2.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = string.Empty;

        public SubComponent_Temperature_Depr_3(IGH_Component component) : base(component)
        { }

        public override string name() => "Temperature";

        public override string display_name() => "ΔT";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Sets temperature strains on elements.", null)
            {
                Icon = Properties.Resources.TemperatureLoad
            };
            mngr.RegisterUnit(unit);

            var conv = UnitsConversionFactory.Conv().dT();
            unit.RegisterInputParam(new Param_Number(), "Change of Temperature", "ΔT", "Temperature change " + conv.unitB + " relative to temperature at time of construction.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Element Identifier(s)", "Elem Id", "Identifier of elements to which the pretension applies", GH_ParamAccess.item);
            // Indexes follow registration order: 1 is the identifier, 2 the load case.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new GH_Integer(default_loadcase));
            unit.Inputs[2].Parameter.Optional = true;
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // msg is always returned empty with level Warning; the -1 notice goes through
            // AddRuntimeMessage.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            var conv = UnitsConversionFactory.Conv().dT();
            double dT = 0;
            // A missing temperature change ends the solve without output.
            if (!DA.GetData(0, ref dT))
                return;
            // The same dT conversion whose unit label appears in the input description turns the
            // value into base units.
            dT = conv.toBase(dT);

            GH_String ghBeamId = new GH_String(default_beam_id);
            // An unconnected identifier leaves the empty default in place.
            DA.GetData(1, ref ghBeamId);

            GH_Integer ghLcase = new GH_Integer(default_loadcase);
            DA.GetData(2, ref ghLcase);

            // Only warns; the load is still built with load case "-1".
            if (ghLcase.Value == -1)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

            // The zero vector argument means only the uniform change dT is carried; for example
            // index 4 becomes load case "4".
            DA.SetData(0, new GH_Load(new Quadaria.Loads.TemperatureLoad(ghBeamId.Value, dT, new Vector3(), ghLcase.Value.ToString())));
        }
    }
}
