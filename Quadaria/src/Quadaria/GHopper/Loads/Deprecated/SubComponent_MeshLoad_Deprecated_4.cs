/*
 * Deprecated Grasshopper mesh-load sub-component. It registers inputs and option menus, but its
 * solve step only adds a warning. Its name and display name depend on whether it was built for a
 * constant vector or for per-face vectors. The load case input is a string here.
 * registerEvaluationUnits registers the unit and its inputs and then calls Setup. Setup builds the
 * default flags and two radio groups, and the groups' patterns are later copied back by
 * OnComponentLoaded and by the change handlers. Setup has to run before OnComponentLoaded, since
 * the groups exist only after Setup.
 */
using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Structs;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.CrossSections;
using Quadaria.Supports;
using Quadaria.Materials;
using Rhino.Collections;
using GH_IO.Serialization;
using Quadaria.Algorithms;
using Rhino.Display;
using Quadaria.GHopper.Models;
using Quadaria.Results;
using System.Linq;

namespace Quadaria.GHopper.Loads.Deprecated
{
    /// <summary>
    /// One mode of a switcher component. is_constant_ decides its names and the access type of its
    /// first input.
    /// </summary>
    public class SubComponent_MeshLoad_Deprecated_4 : SubComponent
    {
        /// <summary>
        /// Fixed at construction. It selects both the naming branch and whether input 0 takes an
        /// item or a list.
        /// </summary>
        protected bool is_constant_;
        /// <summary>
        /// Turned into the string "0" by ToString and used as the LCase default.
        /// </summary>
        private static int default_loadcase = 0;
        /// <summary>
        /// Default value of the optional BeamIds list input.
        /// </summary>
        private static string default_beamId = string.Empty;

        /// <summary>
        /// Holds one flag per orientation button: local, global, global projected. The group keeps
        /// exactly one of them true.
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup load_orient_group_;

        /// <summary>
        /// Holds a point-load flag, then a line-load flag. At least one stays true, and both may be
        /// true.
        /// </summary>
        private List<bool> loadGeneration_;
        private MenuRadioButtonGroup load_generate_group_;

        private Dictionary<MeshUnitLoad, MeshUnitLoad> mesh_unit_loads_buffer;

        public SubComponent_MeshLoad_Deprecated_4(GH_SwitcherComponent component, bool is_constant) : base(component)
        {
            is_constant_ = is_constant;
        }
        /// <summary>
        /// Returns "MeshLoad -Const." or "MeshLoad -Variable" depending on is_constant_. This
        /// becomes the unit name.
        /// </summary>
        public override string name()
        {
            if (is_constant_)
                return "MeshLoad -Const.";
            else
                return "MeshLoad -Variable";
        }
        /// <summary>
        /// Returns the shorter label shown to users, again chosen by is_constant_.
        /// </summary>
        public override string display_name()
        {
            if (is_constant_)
                return "MeshLoad Const";
            else
                return "MeshLoad Var";
        }
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit;
            unit = new EvaluationUnit(name(), display_name(),
            "Creates approximately equivalent loads on points or elements from a surface load on a mesh.",
            null
            )
            { Icon = Properties.Resources.MeshLoad};
            // After registration, inputs are added at indices 0 to 4. The casts that mark inputs
            // optional rely on those indices.
            mngr.RegisterUnit(unit);
            // conv.unitB is inserted into the vector descriptions to state the unit of surface
            // load.
            UnitConversion conv = UnitsConversionFactory.Conv().kN_m2();
            // Constant mode takes one vector with item access; variable mode takes a list of
            // vectors with list access.
            if (is_constant_)
                unit.RegisterInputParam(new Param_Vector(), "Vector", "Vec", "Input surface-load vector " + conv.unitB + " for a uniformly distributed load.", GH_ParamAccess.item);
            else
                unit.RegisterInputParam(new Param_Vector(), "Vectors", "Vecs", "Input surface-load vectors " + conv.unitB + ". One for each mesh-face. In case the number of faces is greater than the number of stress vectors the longest list principle applies: The last stress vector gets copied as often as necessary to have an equal number of mesh-faces and stresses.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Mesh(), "Mesh", "Mesh", "Input mesh where surface load acts", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Point(), "Pos", "Pos", "List of coordinates of points where to apply approximately equivalent loads. By default all nodes of the model are included.", GH_ParamAccess.list);
            ((Param_Point)unit.Inputs[2].Parameter).Optional = true;
            unit.RegisterInputParam(new Param_String(), "Beam Identifiers", "BeamIds", "Identifiers of beams on which to generate approximately equivalent uniformly distributed loads. By default all beams are included.", GH_ParamAccess.list, new GH_String(default_beamId));
            ((Param_String)unit.Inputs[3].Parameter).Optional = true;
            // Unlike an integer load case, this variant takes the load case as a string, with
            // default_loadcase converted to text as its default.
            unit.RegisterInputParam(new Param_String(), "LCase", "LCase", "Name of load-case", GH_ParamAccess.item, new GH_String(default_loadcase.ToString()));
            ((Param_String)unit.Inputs[4].Parameter).Optional = true;

            // Setup must run here because it creates load_orient_group_ and load_generate_group_,
            // which OnComponentLoaded dereferences.
            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
            // Overwrites the defaults from Setup with the patterns the groups hold when this is
            // called.
            loadOrientation_ = load_orient_group_.GetPattern();
            loadGeneration_ = load_generate_group_.GetPattern();
        }
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // This method reads no input and writes no output. It only sets the out values and
            // posts the same warning.
            msg = @"For this component a newer version is available. Please use that. Be aware that in the new MeshLoad-component the Z-direction of local loads has been switched." +
                   @"Outdated Quadaria3D-components may show strange behavior.";
            level = GH_RuntimeMessageLevel.Warning;
            AddRuntimeMessage(level, msg);
        }

        protected override void Setup(EvaluationUnit unit)
        {
            // Produces [true, false, false], matching the local-to-mesh button created as the only
            // active one.
            loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; i++)
                loadOrientation_.Add(false);
            loadOrientation_[0] = true;

            // Produces [true, true], matching both generation buttons created active.
            loadGeneration_ = new List<bool>(2);
            for (int i = 0; i < 2; i++)
                loadGeneration_.Add(true);


            MenuPanel mp_orient = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };
            // The two menus use ids 0 and 1 and start expanded.
            GH_ExtendableMenu menu_orient = new GH_ExtendableMenu(0, "menu_orientation") { Name = "Orientation" };
            menu_orient.Expand();

            MenuPanel mp_generation = new MenuPanel(0, "panel_generation")
            {
                Name = "Generation",
                Header = "Set whether to generate point- or line-loads or both."
            };
            GH_ExtendableMenu menu_generation = new GH_ExtendableMenu(1, "menu_generation") { Name = "Generation" };
            menu_generation.Expand();

            // Group id 4. Setting both MaxActive and MinActive to 1 makes it an exclusive choice.
            load_orient_group_ = new MenuRadioButtonGroup(4, "radiogrp_orientation");
            // Changes to the orientation group are copied into loadOrientation_ by this handler.
            load_orient_group_.ValueChanged += _load_orient_group__valueChanged;
            load_orient_group_.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            load_orient_group_.MaxActive = 1;
            load_orient_group_.MinActive = 1;
            MenuRadioButton rb_orientlocal = new MenuRadioButton(0, "radio_orientlocal", "Local to mesh", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Header = "Load acts in local coordinate system directions.",
                Active = true
            };

            MenuRadioButton rb_orientglobal = new MenuRadioButton(1, "radio_orientglobal", "Global", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions",
                Header = "Load acts in global coordinate system directions"
            };
            MenuRadioButton rb_orientglobalproj = new MenuRadioButton(2, "radio_orientglobalproj", "Global proj.", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
            };
            load_orient_group_.AddButton(rb_orientlocal);
            load_orient_group_.AddButton(rb_orientglobal);
            load_orient_group_.AddButton(rb_orientglobalproj);
            mp_orient.AddControl(load_orient_group_);
            menu_orient.AddControl(mp_orient);


            // Group id 3. Its limits, at least 1 and at most 2 active, permit point loads, line
            // loads, or both.
            load_generate_group_ = new MenuRadioButtonGroup(3, "radiogrp_generation");
            load_generate_group_.ValueChanged += _load_generate_group__valueChanged;
            load_generate_group_.MaxActive = 2;
            load_generate_group_.MinActive = 1;
            MenuRadioButton rb_generateptloads = new MenuRadioButton(0, "radio_generationptloads", "Point loads", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Point loads are generated.",
                Header = "Point loads are generated.",
                Active = true
            };

            MenuRadioButton rb_generatelineloads = new MenuRadioButton(1, "radio_generationlineloads", "Line loads", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Line loads are generated",
                Header = "Line loads are generated",
                Active = true
            };
            load_generate_group_.AddButton(rb_generateptloads);
            load_generate_group_.AddButton(rb_generatelineloads);
            mp_generation.AddControl(load_generate_group_);
            menu_generation.AddControl(mp_generation);

            // Menus are attached in this order: orientation, then generation.
            unit.AddMenu(menu_orient);
            unit.AddMenu(menu_generation);
        }

        /// <summary>
        /// Takes the pattern from the sending group and calls ExpireSolution(true) so the component
        /// is solved again.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup rbGrp = (MenuRadioButtonGroup)sender;
            loadOrientation_ = rbGrp.GetPattern();

            BaseComponent.ExpireSolution(true);
        }
        /// <summary>
        /// Same steps for the generation group, updating loadGeneration_ before the solution is
        /// expired.
        /// </summary>
        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup rbGrp = (MenuRadioButtonGroup)sender;
            loadGeneration_ = rbGrp.GetPattern();

            BaseComponent.ExpireSolution(true);
        }

    }
}
