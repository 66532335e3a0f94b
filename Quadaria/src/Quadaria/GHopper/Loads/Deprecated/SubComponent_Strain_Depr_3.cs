/*
 * Sub-component that registers an evaluation unit named "InitialStrain" and, when solved, outputs
 * one strain load built from an imposed axial strain. It takes the same three inputs, in the same
 * order, as the pretension sub-component, but keeps the sign of the strain, so an elongation
 * entered as positive stays positive. The unit is registered with the manager before its inputs
 * are added, and SolveInstance reads those inputs by index 0, 1 and 2.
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
    public class SubComponent_Strain_Depr_3 : SubComponent
    {
        /// <summary>
        /// Fallbacks for the optional inputs; DefaultLoadcase is also the registered default of the
        /// load-case input.
        /// </summary>
        private static readonly int DefaultLoadcase = 0;
        private static readonly string DefaultBeamId = string.Empty;

        public SubComponent_Strain_Depr_3(IGH_Component component) : base(component)
        { }

        public override string name() => "InitialStrain";

        public override string display_name() => "InitialStrain";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Sets strain loads on elements.", null)
            {
                Icon = Properties.Resources.PreTen
            };
            mngr.RegisterUnit(unit);

            var conv = UnitsConversionFactory.Conv().mystrain();
            unit.RegisterInputParam(new Param_Number(), "Eps0", "Eps0", "Initial axial strain " + conv.unitB + " imposed on element. Elongation is positive.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Element Identifier(s)", "Elem Id", "Identifier of elements to which the pretension applies", GH_ParamAccess.item);
            // Inputs[1] and Inputs[2] refer to the identifier and load-case inputs in registration
            // order.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new GH_Integer(DefaultLoadcase));
            unit.Inputs[2].Parameter.Optional = true;
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // msg is always returned empty with level Warning; the -1 notice is sent through
            // AddRuntimeMessage.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            var conv = UnitsConversionFactory.Conv().mystrain();
            double eps = 0;
            // Without a strain value the solve ends and no output is set.
            if (!DA.GetData(0, ref eps))
                return;
            eps = conv.toBase(eps);

            GH_String ghBeamId = new GH_String(DefaultBeamId);
            // If the identifier is not supplied, the empty default string is used.
            DA.GetData(1, ref ghBeamId);

            GH_Integer ghLcase = new GH_Integer(DefaultLoadcase);
            DA.GetData(2, ref ghLcase);

            // Only a warning; a load with load case "-1" is still created.
            if (ghLcase.Value == -1)
                AddRuntimeMessage( 
                    GH_RuntimeMessageLevel.Warning, 
               "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

            // Unlike pretension, eps is used with its own sign: a converted 0.001 gives (0.001,
            // 0.001, 0). The load-case index is passed as its decimal text.
            DA.SetData(0, new GH_Load(new Quadaria.Loads.StrainLoad(ghBeamId.Value, new Vector3(eps, eps, 0), new Vector3(), ghLcase.Value.ToString())));
        }
    }
}
