/*
 * Sub-component that registers an evaluation unit named "Uniform Line" with vector, identifier and
 * load-case inputs plus an orientation menu, but produces no load. registerEvaluationUnits adds
 * the inputs and then calls Setup, which builds three mutually exclusive radio buttons and seeds
 * _load_ori with the local choice. OnComponentLoaded and the group's ValueChanged handler both
 * copy the group's active pattern into _load_ori, and the handler also expires the owning
 * component's solution. SolveInstance returns an error message and level and adds the same message
 * at runtime, without setting any output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using SynoRo;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class SubComponent_UniformLineLoad_Depr_3 : SubComponent
    {
        #region fields

        /// <summary>
        /// Fallbacks for the optional inputs; default_loadcase is also the registered default of
        /// the load-case input.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = string.Empty;

        /// <summary>
        /// One flag per radio button in the order local, global, global projected; the group keeps
        /// exactly one of them true.
        /// </summary>
        List<bool> _load_ori;
        /// <summary>
        /// Created in Setup; OnComponentLoaded dereferences it, so registerEvaluationUnits must
        /// have run before that call.
        /// </summary>
        MenuRadioButtonGroup _load_type_group;

        #endregion

        #region setup

        public SubComponent_UniformLineLoad_Depr_3(GH_SwitcherComponent component) : base(component)
        { }

        public override string name() => "Uniform Line";
        public override string display_name() => "Uniform Line";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Creates a uniformly distributed load on a beam or truss.", null)
            {
                Icon = Properties.Resources.LineLoad
            };
            mngr.RegisterUnit(unit);
            var conv = UnitsConversionFactory.Conv().kN_m();
            unit.RegisterInputParam(new Param_Vector(), "Vector", "Vec", "Vector of uniformly distributed line load " + conv.unitB, GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Beam Identifier(s)", "Beam Id", "Identifier of elements to which the line load applies. By default it applies to all beams and trusses.", GH_ParamAccess.item);
            // Inputs is indexed by registration order: 1 is the identifier, 2 the load case.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, new GH_Integer(default_loadcase));
            unit.Inputs[2].Parameter.Optional = true;
            // Setup must follow RegisterUnit, because it attaches the orientation menu to this
            // already registered unit.
            Setup(unit);
        }
        public override void OnComponentLoaded()
        {
            // Replaces the seeded default with whatever pattern the group currently holds.
            _load_ori = _load_type_group.GetPattern();
        }

        #endregion

        #region solution

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // Both out values are set, and the same text is also added as a runtime error; no
            // SetData follows, so the output stays empty.
            msg = "For this component a newer version is available."
                  + " Please use that. What you see is a dummy-component that"
                  + " does not produce any output.";
            level = GH_RuntimeMessageLevel.Error;
            AddRuntimeMessage(level,msg);
        }
        #endregion

        #region events

        protected override void Setup(EvaluationUnit unit)
        {
            // Orientation. 
            _load_ori = new List<Boolean>(3);

            // Seeds [true, false, false] to agree with radio_local being Active before any pattern
            // is read from the group.
            for (int i = 0; i < 3; i++)
                _load_ori.Add(false);
            _load_ori[0] = true;

            MenuPanel panel_orient = new MenuPanel(0, "panel_orient")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to element or global coordinate system."
            };

            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_orient")
            {
                Name = "Orientation"
            };
            // The menu is expanded so the orientation choice is visible without a click.
            menu.Expand();

            // The group takes the index 4 here, while its buttons use indices 0 to 2.
            _load_type_group = new MenuRadioButtonGroup(4, "radiogrp_orient")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            _load_type_group.ValueChanged += _group__valueChanged;
            // With MaxActive and MinActive both 1, exactly one orientation is active at any time.
            _load_type_group.MaxActive = 1;
            _load_type_group.MinActive = 1;

            MenuRadioButton radio_local = new MenuRadioButton(0, "radio_orient_local", "local to element", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Active = true
            };
            MenuRadioButton radio_global = new MenuRadioButton(1, "radio_orient_global", "global", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions"
            };
            MenuRadioButton radio_gparts = new MenuRadioButton(2, "radio_orient_globalproj", "global proj.", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on element projected to global coordinate system planes."
            };

            // The order of AddButton calls sets the order of flags returned by GetPattern and
            // matches each button's index.
            _load_type_group.AddButton(radio_local);
            _load_type_group.AddButton(radio_global);
            _load_type_group.AddButton(radio_gparts);

            panel_orient.AddControl(_load_type_group);

            menu.AddControl(panel_orient);

            unit.AddMenu(menu);
        }


        /// <summary>
        /// The sender is cast to MenuRadioButtonGroup, so this handler fits only _load_type_group;
        /// the recompute is requested on BaseComponent, because this sub-component has no solution
        /// of its own.
        /// </summary>
        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            _load_ori = group.GetPattern();
            BaseComponent.ExpireSolution(true);
        }
        #endregion
    }
}
