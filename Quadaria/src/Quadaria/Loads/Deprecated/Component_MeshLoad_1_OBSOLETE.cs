/*
 * This legacy Grasshopper mesh-load component keeps its inputs, output and option menus, but its
 * solve step only reports an error and produces no loads. Setup builds two menus. The first is a
 * single-choice group for load orientation (local, global, global projected). The second chooses
 * the generated load types (point and line loads), where one or both may be active. Each group's
 * change handler copies the group's pattern into a field and expires the solution. After the
 * component loads, only the orientation field is refreshed from its group.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Loads.Deprecated {
    public class Component_MeshLoad_1_OBSOLETE: GH_ExtendableComponent {
        public Component_MeshLoad_1_OBSOLETE()
            : base(
                "Mesh-Load (quadaria)", "MLoad",
                "Creates approximately equivalent loads on points or elements from a surface load on a mesh. In case the user provides a value for the maximum section length (SecL) [m] constant line loads on beams will be generated. Load collocation points along the beam axes have a mutual distance of less than SecL.",
                "Quadaria", "Load"
            ) { }

        /// <summary>
        /// One flag per orientation button, in the order the buttons are added to the group: local,
        /// global, global projected.
        /// </summary>
        private List<bool> loadOrientation;
        /// <summary>
        /// One flag per generation button: point-loads, then line-loads.
        /// </summary>
        private List<bool> loadGeneration;

        // this is used as a default value for 'LCase' in 'RegisterInputParams'
        private static int default_loadcase = 0;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // load vector
            pManager.AddVectorParameter("Vector", "Vec", "Input point-load vector [kN/m2]", GH_ParamAccess.item);

            // input mesh
            pManager.AddMeshParameter("Mesh", "Mesh",
                "Input mesh where surface load acts", GH_ParamAccess.item);

            // position
            pManager.AddPointParameter("Pos", "Pos",
                "Input coordinates of points where to apply approximately equivalent loads.", GH_ParamAccess.list);
            // Params.Input[2] refers to the position input just registered, so each Optional call
            // has to follow its own registration. Vector and mesh stay required.
            Params.Input[2].Optional = true;

            // beams
            pManager.AddTextParameter(
                "Beam Identifier", "BeamId",
                "Identifier of beams on which to generate approximately equivalent uniformly distributed loads.",
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;

            // number of loadcase
            pManager.AddIntegerParameter("LCase", "LCase",
                "Input number of loadcase", GH_ParamAccess.item, default_loadcase);
            // The load case input is optional and also has a default of 0.
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            // Single output of load parameters; the solve step never writes to it.
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Output mesh-loads");
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr) {
            attr.MinWidth = 112;

            // line height, menu padding
            int line_height = 15, padding = 5;

            #region menu "Orientation"
            // The initial state matches the Active flags set on the buttons below: local
            // orientation on, and both generation types on.
            loadOrientation = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
                loadOrientation.Add(false);

            loadOrientation[0] = true;

            loadGeneration = new List<bool>(2);
            for (int i = 0; i < 2; ++i)
                loadGeneration.Add(true);

            // define the menu to hold orientation radio buttons.
            GH_MenuPanel orientation_menu = new GH_MenuPanel();
            orientation_menu.Pivot = new System.Drawing.PointF(3f, 18f);
            // Panel height comes from rows and padding: 3 * 15 + 2 * 5 - 2 = 53 for the three
            // orientation rows.
            orientation_menu.Height = 3 * line_height + 2 * padding - 2;
            orientation_menu.AdjustWidth = true;
            orientation_menu.Name = "Orientation";
            orientation_menu.Header = "Set orientation of load with respect to mesh or global coordinate system.";

            // Orientation mother menu (holds all orientation radio buttons)
            GH_ExtendableMenu radiobuttons_menu_orientation = new GH_ExtendableMenu();
            radiobuttons_menu_orientation.Name = "Orientation";
            // The enclosing menu adds padding again: 53 + 10 - 2 = 61.
            radiobuttons_menu_orientation.Height = orientation_menu.Height + 2 * padding - 2;
            // The orientation menu starts expanded, while the generation menu starts collapsed.
            radiobuttons_menu_orientation.Expand();


            #region menu "Step 2: Generate"
            // define the menu to hold load generation radio buttons.
            GH_MenuPanel generateLoads_menu = new GH_MenuPanel();
            generateLoads_menu.Pivot = new System.Drawing.PointF(3f, 18f);
            // Two rows give 2 * 15 + 10 - 2 = 38, and 46 for the enclosing menu.
            generateLoads_menu.Height = 2 * line_height + 2 * padding - 2;
            generateLoads_menu.AdjustWidth = true;
            generateLoads_menu.Name = "Generate";
            generateLoads_menu.Header = "Set type of loads that the mesh-load is reduced to.";

            // Generate mother menu (holds the load generation radio buttons)
            GH_ExtendableMenu radiobuttons_menu_offset = new GH_ExtendableMenu();
            radiobuttons_menu_offset.Name = "Generate";
            radiobuttons_menu_offset.Height = generateLoads_menu.Height + 2 * padding - 2;
            radiobuttons_menu_offset.Collapse();

            _load_orient_group = new MenuRadioButtonGroup();
            _load_orient_group._valueChanged += _load_orient_group__valueChanged;
            // Exactly one orientation can be active at a time.
            _load_orient_group.MaxActive = 1;
            _load_orient_group.MinActive = 1;

            MenuStaticText load_force_local_text = new MenuStaticText();
            load_force_local_text.Text = "local to mesh";
            load_force_local_text.Pivot = new System.Drawing.PointF(15, 3);

            MenuRadioButton load_force_local = new MenuRadioButton(10, 10);
            load_force_local.Name = "Load acts in local coordinate system directions";
            load_force_local.Header = "Load acts in local coordinate system directions.";
            // Rows are stacked by chaining pivots. The local text sits at y 3 and its button at 5;
            // the global text at 5 + 15 = 20 and its button at 22; the projected text at 37 and
            // its button at 39.
            load_force_local.Pivot = new System.Drawing.PointF(3, load_force_local_text.Pivot.Y + 2);
            load_force_local.Active = true;

            MenuStaticText load_force_global_text = new MenuStaticText();
            load_force_global_text.Text = "global";
            load_force_global_text.Pivot = new System.Drawing.PointF(15, load_force_local.Pivot.Y + line_height);

            MenuRadioButton load_force_global = new MenuRadioButton(10, 10);
            load_force_global.Name = "Load acts in global coordinate system directions";
            load_force_global.Header = "Load acts in global coordinate system directions";
            load_force_global.Pivot = new System.Drawing.PointF(3, load_force_global_text.Pivot.Y + 2);

            MenuStaticText load_force_global_proj_text = new MenuStaticText();
            load_force_global_proj_text.Text = "global proj.";
            load_force_global_proj_text.Pivot = new System.Drawing.PointF(15, load_force_global.Pivot.Y + line_height);
            load_force_global_proj_text.Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";
            load_force_global_proj_text.Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";

            MenuRadioButton load_force_global_proj = new MenuRadioButton(10, 10);
            // This button has no Header, and its description is copied from its text label.
            load_force_global_proj.Name = "globalProjectedLoad";
            load_force_global_proj.Pivot = new System.Drawing.PointF(3, load_force_global_proj_text.Pivot.Y + 2);
            load_force_global_proj.Desciption = load_force_global_proj_text.Desciption;

            _load_orient_group.AddButton(load_force_local);
            _load_orient_group.AddButton(load_force_global);
            _load_orient_group.AddButton(load_force_global_proj);
            // add controls to menu panel
            orientation_menu.AddControl(load_force_local_text);
            orientation_menu.AddControl(load_force_global_text);
            orientation_menu.AddControl(load_force_global_proj_text);
            // The group holding the buttons is added after the labels.
            orientation_menu.AddControl(_load_orient_group);

            // add menu panel to the menu
            radiobuttons_menu_orientation.AddControl(orientation_menu);
            #endregion menu "Step 2: Generate"

            #region menu "Step 3"
            _load_generate_group = new MenuRadioButtonGroup();
            _load_generate_group._valueChanged += _load_generate_group__valueChanged;
            // One or both load types can be active, but never none.
            _load_generate_group.MaxActive = 2;
            _load_generate_group.MinActive = 1;

            MenuStaticText load_points_text = new MenuStaticText();
            load_points_text.Text = "Point-loads";
            load_points_text.Pivot = new System.Drawing.PointF(15, 3);

            MenuRadioButton generate_point_loads = new MenuRadioButton(10, 10);
            generate_point_loads.Name = "Generate point-loads from mesh-loads.";
            generate_point_loads.Header = "Generate point-loads from mesh-loads.";
            // Generation rows reuse the pivots of the orientation controls, so they land at the
            // same heights: labels at 3 and 20, buttons at 5 and 22.
            generate_point_loads.Pivot = new System.Drawing.PointF(3, load_force_local_text.Pivot.Y + 2);
            generate_point_loads.Active = true;

            MenuStaticText load_lines_text = new MenuStaticText();
            load_lines_text.Text = "Line-loads";
            load_lines_text.Pivot = new System.Drawing.PointF(15, load_force_local.Pivot.Y + line_height);

            MenuRadioButton generate_line_loads = new MenuRadioButton(10, 10);
            generate_line_loads.Name = "Generate line-loads from mesh-loads.";
            generate_line_loads.Header = "Generate line-loads from mesh-loads.";
            generate_line_loads.Pivot = new System.Drawing.PointF(3, load_force_global_text.Pivot.Y + 2);
            generate_line_loads.Active = true;

            _load_generate_group.AddButton(generate_point_loads);
            _load_generate_group.AddButton(generate_line_loads);
            // add controls to menu panel
            generateLoads_menu.AddControl(load_points_text);
            generateLoads_menu.AddControl(load_lines_text);
            generateLoads_menu.AddControl(_load_generate_group);

            // add menu panel to the menu
            radiobuttons_menu_offset.AddControl(generateLoads_menu);
            #endregion menu "Step 3"
            // add panel to component
            attr.AddMenu(radiobuttons_menu_orientation);
            // Menus appear on the component in the order added: orientation, then generation.
            attr.AddMenu(radiobuttons_menu_offset);
            #endregion menu "Generate Loads"
        }

        #region callback functions

        MenuRadioButtonGroup _load_orient_group;
        MenuRadioButtonGroup _load_generate_group;

        /// <summary>
        /// Replaces loadOrientation with the group's current pattern and expires the solution, so
        /// the component solves again.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e) {
            MenuRadioButtonGroup sending_group = sender as MenuRadioButtonGroup;
            loadOrientation = sending_group.GetPattern();
            ExpireSolution(true);
        }

        /// <summary>
        /// Replaces loadGeneration with the generation group's pattern and expires the solution in
        /// the same way.
        /// </summary>
        private void _load_generate_group__valueChanged(object sender, EventArgs e) {
            MenuRadioButtonGroup sending_group = sender as MenuRadioButtonGroup;
            loadGeneration = sending_group.GetPattern();
            ExpireSolution(true);
        }

        protected override void OnComponentLoaded() {
            base.OnComponentLoaded();

            // Only orientation is resynchronised after loading; loadGeneration keeps the value
            // from Setup or from the last change event.
            loadOrientation = _load_orient_group.GetPattern();
        }
        #endregion


        protected override void SolveInstance(IGH_DataAccess DA) {
            // The component produces no output at all; this message points users to the newer
            // component.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
        }

        public override Guid ComponentGuid {
            // Fixed id through which saved definitions recreate this component, so it has to stay
            // unchanged.
            get { return new Guid("{5EB0CD33-6284-4020-95BB-DDD74F33DADA}"); }
        }

        public override GH_Exposure Exposure {
            // Hidden from the component tabs; instances already placed in documents still load.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24 {
            // Icon shown for this component on the canvas.
            get { return Properties.Resources.meshLoad; }
        }
    }
}
