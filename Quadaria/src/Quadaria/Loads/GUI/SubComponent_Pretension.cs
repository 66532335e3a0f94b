/*
 * Registers the "Pretension" evaluation unit of the load sub-component, with a strain input, an
 * optional element identifier string and an optional load-case index.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Loads;

namespace Quadaria.Loads.GUI
{
    /// <summary>
    /// Class SubComponent_Pretension defines the quadaria grasshopper 'Load' sub-component 
    /// for pretension loads acting on elements of the model.
    /// </summary>
    public class SubComponent_Pretension : Utilities.UIWidgets.SubComponent
    {
        private static int default_loadcase = 0;
        private static string default_beam_id = "";

        public override string name()
        {
            return "Pretension";
        }

        /// <summary>
        /// The registration order fixes the input indices (0 strain, 1 element ids, 2 load case).
        /// The Optional flags below address inputs by these positions, so reordering the
        /// registrations needs them updated.
        /// </summary>
        public override void registerEvaluationUnits(Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            Utilities.UIWidgets.EvaluationUnit unit = new Utilities.UIWidgets.EvaluationUnit(
            name(), "Pretension Load", "Sets pretension loads on elements.", null);
            unit.Icon = Properties.Resources.QuadariaIcon_PreTen;
            mngr.RegisterUnit(unit);

            var conversionFactories = Utilities.UnitsConversionFactories.Conv();
            // The strain unit label in the description comes from the unit conversion that is
            // current at registration time.
            Utilities.UnitConversion epsConversion = conversionFactories.mystrain();

            unit.RegisterInputParam(new Param_Number(), "EpsP", "EpsP",
            "Pretensioning strain " + epsConversion.unitB + ". Elongation is positive.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Element Identifier(s)", "Elem Id",
            "Identifier of elements to which the pretension applies", GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;
            // When this input is not connected, the load case defaults to 0.
            unit.RegisterInputParam(new Param_Integer(), "LCase", "LCase", "Index of loadcase"
            , GH_ParamAccess.item, new GH_Integer(default_loadcase));
            unit.Inputs[2].Parameter.Optional = true;
        }
    }
}
