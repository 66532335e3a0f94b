/*
 * Sub-component that registers an evaluation unit named "Pretension" with three inputs and, when
 * solved, outputs one strain load built from a pretensioning strain. registerEvaluationUnits
 * creates and registers the unit first and then adds the inputs, whose order 0, 1, 2 is the order
 * SolveInstance reads. The strain is converted to the base unit and negated before it is stored in
 * the load.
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
    public class SubComponent_Pretension_Depr_3 : SubComponent
    {
        /// <summary>
        /// Fallback values for the optional identifier and load-case inputs; default_loadcase is
        /// also registered as the default of input 2.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = string.Empty;

        public SubComponent_Pretension_Depr_3(IGH_Component component) : base(component)
        { }

        public override string name() => "Pretension";

        public override string display_name() => "Pretension";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Sets pretension loads on elements.", null)
            {
                Icon = Properties.Resources.PreTen
            };
            mngr.RegisterUnit(unit);

            var conv = UnitsConversionFactory.Conv().mystrain();
            unit.RegisterInputParam(new Param_Number(), "EpsP", "EpsP", "Pretensioning strain " + conv.unitB + ". Elongation is positive.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Element Identifier(s)", "Elem Id", "Identifier of elements to which the pretension applies", GH_ParamAccess.item);
            // Inputs is indexed by registration order, so index 1 is the identifier and index 2
            // the load case.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new GH_Integer(default_loadcase));
            unit.Inputs[2].Parameter.Optional = true;
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // msg is always returned empty with level Warning; the -1 warning goes through
            // AddRuntimeMessage instead.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            var conv = UnitsConversionFactory.Conv().mystrain();
            double eps = 0;
            // With no strain the method returns and sets no output.
            if (!DA.GetData(0, ref eps))
                return;
            eps = conv.toBase(eps);

            GH_String ghBeamId = new GH_String(default_beam_id);
            // An unconnected identifier keeps the empty default string.
            DA.GetData(1, ref ghBeamId);

            GH_Integer ghLcase = new GH_Integer(default_loadcase);
            DA.GetData(2, ref ghLcase);

            // The warning does not stop the solve; the load is still built with load case "-1".
            if (ghLcase.Value == -1)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

            // The strain is negated in both in-plane components: a converted 0.003 gives (-0.003,
            // -0.003, 0); the index is passed as text, for example 1 becomes "1".
            DA.SetData(0, new GH_Load(new Quadaria.Loads.StrainLoad(ghBeamId.Value, new Vector3(-eps, -eps, 0), new Vector3(), ghLcase.Value.ToString())));
        }
    }
}
