/*
 * Grasshopper component that registers the inputs and output of a mesh-load tool but creates no
 * loads. Its solve step only posts a remark pointing to a newer component, so the MLoad output
 * stays empty. Setup builds two expandable menus: one with three mutually exclusive orientation
 * buttons, and one with two generation buttons of which one or both may be active. loadOrientation
 * and loadGeneration start as copies of the buttons' initial states. The ValueChanged handlers
 * overwrite them from the button groups and expire the solution, and OnComponentLoaded re-reads
 * the orientation group, so Setup must run before it.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Loads;
using Quadaria.GHopper.CrossSections;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Supports;

namespace Quadaria.GHopper.Loads.Deprecated
// This component is obsoleted.
{
    public class Component_MeshLoad_1_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Default load-case number for the LCase input; being static, it is shared by every
        /// instance.
        /// </summary>
        static int default_loadcase = 0;

        /// <summary>
        /// Orientation choice, one flag per orientation button; Setup starts it as [true, false,
        /// false] to match the Local button, the only one created active.
        /// </summary>
        private List<bool> loadOrientation;
        /// <summary>
        /// Generation choice for the point-load and line-load buttons; Setup starts it as [true,
        /// true] because both buttons are created active.
        /// </summary>
        private List<bool> loadGeneration;
        /// <summary>
        /// Kept as a field so OnComponentLoaded can read the group's state after Setup has built
        /// it.
        /// </summary>
        private MenuRadioButtonGroup _load_orient_group;
        private MenuRadioButtonGroup _load_generate_group;
        /// <summary>
        /// Passes name, nickname, description and the Quadaria category and load subcategory to the
        /// base class; all menu state is built later in Setup.
        /// </summary>
        public Component_MeshLoad_1_OBSOLETE()
            : base("Mesh-Load (Quadaria3D)", "MLoad",
                  "Creates approximately equivalent loads on points or elements from a surface load on a mesh. In case the user provides " +
                  "a value for the maximum section length (SecL) [m] constant line loads on beams will be generated. Load collocation points along the beam axes " +
                  "have a mutual distance of less than SecL.",
                  CategoryName.name(),
                  SubCategoryName.load())
        { }

        /// <summary>
        /// Fixed GUID by which Grasshopper recognises this component in saved documents; changing
        /// it would stop existing files from resolving to this class.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{5EB0CD33-6284-4020-95BB-DDD74F33DADA}");
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            { return GH_Exposure.hidden; }
        }
                
        protected override System.Drawing.Bitmap Internal_Icon_24x24
        { get{ return Properties.Resources.MeshLoad; } }

        /// <summary>
        /// Parameter indices follow registration order, so the Optional flags below target Pos (2),
        /// BeamId (3) and LCase (4); inserting a parameter earlier would shift them.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter("Vector", "Vec", "Input point-load vector [kN/m2]", GH_ParamAccess.item);
            pManager.AddMeshParameter("Mesh", "Mesh", "Input mesh where surface load acts", GH_ParamAccess.item);
            pManager.AddPointParameter("Pos", "Pos", "Input coordinates of points where to apply approximately equivalent loads.", GH_ParamAccess.list);
            pManager[2].Optional = true;
            pManager.AddTextParameter("Beam Identifier", "BeamId", "Identifier of beams on which to generate approximately equivalent uniformly distributed loads.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            // LCase falls back to default_loadcase, which is 0, when nothing is connected.
            pManager.AddIntegerParameter("LCase", "LCase", "Input number of loadcase",
                GH_ParamAccess.item, default_loadcase);
            pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Single output of the project's load parameter type; SolveInstance never assigns it.
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Output mesh-loads");
        }

        /// <summary>
        /// Gives the flag lists defaults that match the Active states of the buttons created below,
        /// then builds both menus and wires each group to its handler.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes unit)
        {
            loadOrientation = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
            {
                loadOrientation.Add(false);
            }
            // Index 0 corresponds to the Local button, the one created with Active = true.
            loadOrientation[0] = true;

            loadGeneration = new List<bool>(2);
            for (int i = 0; i < 2; ++i)
            {
                loadGeneration.Add(true);
            }

            //menu
            //loads' orientation
            MenuPanel orientation_menu_panel = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            var orientation_menu = new GH_ExtendableMenu(0, "menu_orientation") { Name = "Orientation" };
            orientation_menu.Expand();

            //loads' generation
            MenuPanel generation_menu_panel = new MenuPanel(0, "panel_generation")
            {
                Name = "Generation",
                Header = "Set whether to generate point- or line-loads or both."
            };
            var generation_menu = new GH_ExtendableMenu(1, "menu_generation") { Name = "Generation" };
            generation_menu.Expand();

            //radio buttons for loads' orientation
            _load_orient_group = new MenuRadioButtonGroup(1, "radiogrp_orient_load");
            _load_orient_group.ValueChanged += _load_orient_group__valueChanged;
            _load_orient_group.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            // MaxActive and MinActive both set to 1 make the three orientation buttons mutually
            // exclusive, with exactly one selected.
            _load_orient_group.MaxActive = 1;
            _load_orient_group.MinActive = 1;

            var radioButtonOrientLocal = new MenuRadioButton(
                    0, "radio_orient_local", "Local to mesh",
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Header = "Load acts in local coordinate system directions.",
                Active = true
            };

            var radioButtonOrientGlobal = new MenuRadioButton(
                    1, 
                    "radio_orient_global", 
                    "Global", 
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions",
                Header = "Load acts in global coordinate system directions"
            };

            var radioButtonOrientGlobalProj = new MenuRadioButton(
                    2, 
                    "radio_orient_globalproj", 
                    "Global proj.", 
                    MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
            };
            // Buttons are added in index order 0, 1, 2, keeping the group's order aligned with the
            // initial loadOrientation list.
            _load_orient_group.AddButton(radioButtonOrientLocal);
            _load_orient_group.AddButton(radioButtonOrientGlobal);
            _load_orient_group.AddButton(radioButtonOrientGlobalProj);

            orientation_menu_panel.AddControl(_load_orient_group);
            orientation_menu.AddControl(orientation_menu_panel);

            //radio buttons for generation of loads
            _load_generate_group = new MenuRadioButtonGroup(1, "radiogrp_generation");
            _load_generate_group.ValueChanged += _load_generate_group__valueChanged;
            // At least one and up to two active: point loads, line loads or both may be chosen,
            // but never neither.
            _load_generate_group.MaxActive = 2;
            _load_generate_group.MinActive = 1;

            var radioButton_generatepointloads = new MenuRadioButton(
                0,
                "radio_gen_point",
                "Point loads",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Point loads are generated.",
                Header = "Point loads are generated.",
                Active = true
            };

            var radioButton_generatelineloads = new MenuRadioButton(
                1,
                "radio_gen_line",
                "Line loads",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Line loads are generated",
                Header = "Line loads are generated",
                Active = true
            };

            _load_generate_group.AddButton(radioButton_generatepointloads);
            _load_generate_group.AddButton(radioButton_generatelineloads);

            generation_menu_panel.AddControl(_load_generate_group);
            generation_menu.AddControl(generation_menu_panel);

            // The orientation menu is added before the generation menu, matching their ids 0 and
            // 1.
            unit.AddMenu(orientation_menu);
            unit.AddMenu(generation_menu);
        }

        /// <summary>
        /// Copies the orientation group's current pattern into loadOrientation after the base class
        /// has done its loading work. It dereferences _load_orient_group directly, so Setup must
        /// have run first. loadGeneration keeps its value.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            loadOrientation = _load_orient_group.GetPattern();
        }

        /// <summary>
        /// Only posts a remark; no output data is set, so MLoad receives nothing, whatever the
        /// inputs.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Remark,
                "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output."
                );
        }

        /// <summary>
        /// Stores the group's new pattern and expires the solution with recompute, so Grasshopper
        /// runs SolveInstance again; the cast relies on the handler being attached only to a
        /// MenuRadioButtonGroup, as in Setup.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
            loadOrientation = sndr.GetPattern();
            ExpireSolution(recompute: true);
        }

        /// <summary>
        /// The generation group works the same way: its pattern replaces loadGeneration and a new
        /// solve is requested.
        /// </summary>
        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
            loadGeneration = sndr.GetPattern();
            ExpireSolution(recompute: true);
        }
    }
}
