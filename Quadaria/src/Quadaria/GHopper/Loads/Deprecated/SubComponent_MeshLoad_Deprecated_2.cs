/*
 * Sub-component of a switcher component that defines a mesh-load evaluation unit. It registers the
 * unit with its icon, five inputs and two menus, then answers every solve with a remark and no
 * output. registerEvaluationUnits registers the unit, adds the inputs in a fixed order, marks the
 * last three optional, and finally calls Setup to create the orientation and generation radio
 * groups with their default flag lists. OnComponentLoaded copies both groups' patterns into the
 * flag lists, and each ValueChanged handler does the same for one group and asks the host to
 * recompute.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class SubComponent_MeshLoad_Deprecated_2 : SubComponent
    {
        /// <summary>
        /// Static defaults for the LCase and BeamIds inputs, wrapped in GH_Integer and GH_String
        /// when the inputs are registered.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beamId = string.Empty;

        /// <summary>
        /// Orientation flags, one per button; Setup starts them as [true, false, false].
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup load_orient_group_;

        /// <summary>
        /// Generation flags for the point-load and line-load buttons; Setup starts them as [true,
        /// true] because both buttons are created active.
        /// </summary>
        private List<bool> loadGeneration_;
        private MenuRadioButtonGroup load_generate_group_;

        private Dictionary<MeshUnitLoad, MeshUnitLoad> mesh_unit_loads_buffer;

        /// <summary>
        /// Hands the switcher component to the base class; no menu state exists until
        /// registerEvaluationUnits runs.
        /// </summary>
        public SubComponent_MeshLoad_Deprecated_2(GH_SwitcherComponent component) : base(component) { }

        /// <summary>
        /// name() becomes the unit's name and display_name() its display name in
        /// registerEvaluationUnits.
        /// </summary>
        public override string name() => "Mesh Load";
        public override string display_name() => "Mesh Load";

        /// <summary>
        /// The unit is registered with the manager before its inputs and menus are added. Input
        /// indices follow registration order, so Inputs[2], [3] and [4] are Pos, BeamIds and LCase.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            var unit = new EvaluationUnit(
              this.name(),
              this.display_name(),
              "Creates approximately equivalent loads" +
                      " on points or elements from a surface load on a mesh.",
              null)
            {
                Icon = Properties.Resources.MeshLoad
            };
            mngr.RegisterUnit(unit);

            // The kN/m2 conversion supplies the unit text unitB that is appended to the Vec
            // description.
            var conv_kN_m2 = UnitsConversionFactory.Conv().kN_m2();
            unit.RegisterInputParam(
                new Param_Vector(),
                "Vector", "Vec",
                "Input surface-load vector " + conv_kN_m2.unitB,
                GH_ParamAccess.item);
            unit.RegisterInputParam(
                new Param_Mesh(),
                "Mesh", "Mesh",
                "Input mesh where surface load acts",
                GH_ParamAccess.item);
            unit.RegisterInputParam(
                new Param_Point(),
                "Pos", "Pos",
                "List of coordinates of points where to apply approximately equivalent loads. By default all nodes of the model are included.",
                GH_ParamAccess.list);
            unit.Inputs[2].Parameter.Optional = true;
            // BeamIds is a list whose default is a single GH_String built from default_beamId.
            unit.RegisterInputParam(
                new Param_String(),
                "Beam Identifiers", "BeamIds",
                "Identifiers of beams on which to generate approximately equivalent uniformly distributed loads. By default all beams are included.",
                GH_ParamAccess.list, new GH_String(default_beamId));
            unit.Inputs[3].Parameter.Optional = true;
            unit.RegisterInputParam(
                new Param_Integer(),
                "LCase", "LCase",
                "Number of loadcase",
                GH_ParamAccess.item, new GH_Integer(default_loadcase));
            unit.Inputs[4].Parameter.Optional = true;

            // Setup runs last, after the inputs exist, and adds both menus to the same unit; it
            // also creates the flag lists and groups that OnComponentLoaded and the handlers use.
            this.Setup(unit);
        }

        /// <summary>
        /// Overwrites both flag lists with the groups' current patterns. If registerEvaluationUnits
        /// has not run, the groups are null and this throws a NullReferenceException.
        /// </summary>
        public override void OnComponentLoaded()
        {
            loadOrientation_ = load_orient_group_.GetPattern();
            loadGeneration_ = load_generate_group_.GetPattern();
        }

        /// <summary>
        /// Returns the remark through msg and level and also posts it with AddRuntimeMessage; no
        /// output data is set.
        /// </summary>
        public override void SolveInstance(
            IGH_DataAccess DA,
            out string msg,
            out GH_RuntimeMessageLevel level)
        // This component is obsoleted. Please use the new MeshLoad - component.
        {
            msg = "For this component a newer version is available." +
                              " Please use that." +
                 " Be aware that in the new MeshLoad-component" +
                              " the Z-direction of local loads has been switched." +
                              "Outdated Quadaria3D-components may show strange behavior.";
            level = GH_RuntimeMessageLevel.Remark;
            AddRuntimeMessage(level, msg);
        }

        /// <summary>
        /// Builds the default flags first, then the orientation menu (id 0) and the generation menu
        /// (id 1), each an expandable menu holding one panel with one radio group.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
            {
                loadOrientation_.Add(false);
            }
            // Index 0 is the Local button, the only orientation button created active.
            loadOrientation_[0] = true;

            loadGeneration_ = new List<bool>(2);
            for (int i = 0; i < 2; ++i)
            {
                loadGeneration_.Add(true);
            }

            // menu
            // loads' orientation
            var load_orient_panel = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            var load_orient_menu = new GH_ExtendableMenu(0, "menu_orientation");
            load_orient_menu.Name = "Orientation";
            load_orient_menu.Expand();

            // loads' generation
            var load_generate_panel = new MenuPanel(0, "panel_generation")
            {
                Name = "Generation",
                Header = "Set whether to generate point- or line-loads or both."
            };

            var load_generate_menu = new GH_ExtendableMenu(1, "menu_generation");
            load_generate_menu.Name = "Generation";
            load_generate_menu.Expand();

            // radio buttons for loads' orientation
            load_orient_group_ = new MenuRadioButtonGroup(4, "radiogrp_orientation");
            load_orient_group_.ValueChanged += _load_orient_group__valueChanged;
            load_orient_group_.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            // With both limits at 1, exactly one orientation can be active.
            load_orient_group_.MaxActive = 1;
            load_orient_group_.MinActive = 1;

            var radiobutton_orientlocal = new MenuRadioButton(
                    0,
                    "radio_orientlocal",
                    "Local to mesh",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Header = "Load acts in local coordinate system directions.",
                Active = true
            };

            var radiobutton_orientglobal = new MenuRadioButton(
                    1,
                    "radio_orientglobal",
                    "Global",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions",
                Header = "Load acts in global coordinate system directions"
            };

            var radiobutton_orientglobalproj = new MenuRadioButton(
                    2,
                    "radio_orientglobalproj",
                    "Global proj.",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
            };
            
            // Added in index order, so the group's pattern lines up with the defaults in
            // loadOrientation_.
            load_orient_group_.AddButton(radiobutton_orientlocal);
            load_orient_group_.AddButton(radiobutton_orientglobal);
            load_orient_group_.AddButton(radiobutton_orientglobalproj);

            load_orient_panel.AddControl(load_orient_group_);
            load_orient_menu.AddControl(load_orient_panel);

            load_generate_group_ = new MenuRadioButtonGroup(3, "radiogrp_generation");
            load_generate_group_.ValueChanged += _load_generate_group__valueChanged;
            // One or two generation buttons may be active: point loads, line loads or both, never
            // neither.
            load_generate_group_.MaxActive = 2;
            load_generate_group_.MinActive = 1;

            var radiobutton_generatepointloads = new MenuRadioButton(
                    0,
                    "radio_generationptloads",
                    "Point loads",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Point loads are generated.",
                Header = "Point loads are generated.",
                Active = true
            };

            var radiobutton_generatelineloads = new MenuRadioButton(
                    1,
                    "radio_generationlineloads",
                    "Line loads",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Line loads are generated",
                Header = "Line loads are generated",
                Active = true
            };

            load_generate_group_.AddButton(radiobutton_generatepointloads);
            load_generate_group_.AddButton(radiobutton_generatelineloads);

            load_generate_panel.AddControl(load_generate_group_);
            load_generate_menu.AddControl(load_generate_panel);

            // The orientation menu is added before the generation menu, matching their ids 0 and
            // 1.
            unit.AddMenu(load_orient_menu);
            unit.AddMenu(load_generate_menu);
        }

        /// <summary>
        /// Copies the new pattern into loadOrientation_ and expires BaseComponent's solution with
        /// recompute, so the host solves again.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
            loadOrientation_ = sndr.GetPattern();
            BaseComponent.ExpireSolution(recompute: true);
        }
        /// <summary>
        /// The generation group works the same way: loadGeneration_ takes the new pattern and the
        /// host recomputes.
        /// </summary>
        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
            loadGeneration_ = sndr.GetPattern();
            BaseComponent.ExpireSolution(recompute: true);
        }
    }
}
