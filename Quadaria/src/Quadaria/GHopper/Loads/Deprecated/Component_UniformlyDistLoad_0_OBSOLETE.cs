/*
 * Grasshopper component that shows an orientation menu with three mutually exclusive radio buttons
 * (local to element, global, global projected) but produces no load. Setup builds the menu on the
 * given attributes and seeds _load_ori with the local choice. OnComponentLoaded and the group's
 * ValueChanged handler both copy the group's active pattern into _load_ori, and the handler also
 * expires the solution. SolveInstance only reports an error, so the output stays empty whatever
 * the inputs or the chosen orientation are. The component is hidden from the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;
using GH_IO.Serialization;
using Quadaria.GHopper.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Results;
using Quadaria.Loads;
using SynoRo;
using Quadaria.Utilities;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_UniformlyDistLoad_0_OBSOLETE : GH_ExtendableComponent
    {

        #region name and ids
        public override Guid ComponentGuid => new Guid("{856CEEF5-FCE8-4BFC-831B-079982712159}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resources.LineLoad;

        #endregion

        #region constructor
        public Component_UniformlyDistLoad_0_OBSOLETE()
            : base("Line-Load on Element (Quadaria3D)", "LLoad",
                  "Creates a uniformly distributed load on an element.",
                  CategoryName.name(),
                  SubCategoryName.load())
        { }

        #endregion

        #region input/output

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var conv = UnitsConversionFactory.Conv().kN_m();
            pManager.AddVectorParameter("Vector", "Vec", "Vector of uniformly distributed line load " + conv.unitB, GH_ParamAccess.item);
            // Inputs are registered as vector 0, identifier 1 and load case 2; the Optional flags
            // below index into that order.
            pManager.AddTextParameter("Beam Identifier", "BeamId", "Identifier of beams on which the load is to be applied.", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("LCase", "LCase", "Index of loadcase", GH_ParamAccess.item, default_loadcase);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "Line load", "LLoad", "Uniformly distributed element load");
        }
        #endregion

        #region fields
        /// <summary>
        /// Fallback values for the optional inputs; default_loadcase is also the registered default
        /// of the load-case input.
        /// </summary>
        static int default_loadcase = 0;
        static string default_beam_id = string.Empty;

        /// <summary>
        /// One flag per radio button in the order local, global, global projected, so exactly one
        /// entry is true while the group enforces a single active button.
        /// </summary>
        List<bool> _load_ori;
        /// <summary>
        /// Created in Setup; OnComponentLoaded dereferences it, so Setup must have run before that
        /// call.
        /// </summary>
        MenuRadioButtonGroup _load_type_group;
        #endregion

        #region setup

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Orientation. 
            _load_ori = new List<Boolean>(3);

            // Seeds [true, false, false] to match radio_local being Active, so _load_ori agrees
            // with the menu before any pattern has been read from the group.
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

            _load_type_group = new MenuRadioButtonGroup(2, "radiogrp_orient")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            // The handler is attached before the buttons are added; each later selection change
            // refreshes _load_ori and triggers a new solution.
            _load_type_group.ValueChanged += _group__valueChanged;
            // With MaxActive and MinActive both 1, exactly one orientation is active at any time.
            _load_type_group.MaxActive = 1;
            _load_type_group.MinActive = 1;

            MenuRadioButton radio_local = new MenuRadioButton(0, "radio_local", "local to element", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Active = true
            };
            MenuRadioButton radio_global = new MenuRadioButton(1, "radio_global", "global", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions"
            };
            MenuRadioButton radio_gparts = new MenuRadioButton(2, "radio_globalproj", "global proj.", MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on element projected to global coordinate system planes."
            };

            // The order of AddButton calls sets the order of entries in GetPattern, matching the
            // index given to each button (0 local, 1 global, 2 global projected).
            _load_type_group.AddButton(radio_local);
            _load_type_group.AddButton(radio_global);
            _load_type_group.AddButton(radio_gparts);

            panel_orient.AddControl(_load_type_group);

            menu.AddControl(panel_orient);

            attr.AddMenu(menu);
        }

        /// <summary>
        /// The base call runs first, then the group's current pattern replaces the seeded default
        /// in _load_ori.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            _load_ori = _load_type_group.GetPattern();
        }

        #endregion

        #region solution
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Only an error message is added; no SetData call follows, so the output parameter
            // stays empty.
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error, 
                "For this component a newer version is available."
                + " Please use that. What you see is a dummy-component that"
                + " does not produce any output.");
        }

        #endregion

        #region events
        /// <summary>
        /// The sender is cast to MenuRadioButtonGroup, so this handler is meant only for
        /// _load_type_group; ExpireSolution(true) schedules a recompute after the pattern is
        /// copied.
        /// </summary>
        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            _load_ori = group.GetPattern();
            ExpireSolution(true);
        }

        #endregion

    }
}
