/*
 * Grasshopper component with the same five inputs and one load output as the earlier mesh-load
 * component, but with only an orientation menu and no generation menu. Its solve step posts a
 * remark and sets no output. Setup builds the three-button orientation group and its default
 * flags. The ValueChanged handler copies the group's pattern into loadOrientation_ and expires the
 * solution, and OnComponentLoaded refreshes the pattern only if Setup has created the group.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_MeshLoad_2_OBSOLETE : GH_ExtendableComponent
    //This component is obsoleted.
    {
        /// <summary>
        /// One flag per orientation button, starting as [true, false, false] for the active Local
        /// button.
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup load_orient_group_;
        /// <summary>
        /// Defaults for the LCase and BeamIds inputs, shared by all instances because they are
        /// static.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beamId = string.Empty;

        public Component_MeshLoad_2_OBSOLETE() : base(
            "Mesh-Load (Quadaria3D)", "MLoad", 
            "Creates approximately equivalent loads on points or elements from a surface load on a mesh.",
            CategoryName.name(), 
            SubCategoryName.load())
        { }
        
        /// <summary>
        /// A GUID distinct from the earlier mesh-load component's, so Grasshopper resolves the two
        /// classes separately in saved documents.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{A3951AA4-A347-4E62-9A07-ED6A4C05591A}");
        public override GH_Exposure Exposure
        {
            get
            { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Supplies the icon through the Icon property instead of the Internal_Icon_24x24 override
        /// used by the earlier component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.MeshLoad;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The unit label unitB of the kN/m2 conversion is appended to the Vec description, so
            // the text carries the conversion's unit instead of a fixed one.
            var conv_kN_m2 = UnitsConversionFactory.Conv().kN_m2();
            pManager.AddVectorParameter(
                "Vector", "Vec", 
                "Input point-load vector "+conv_kN_m2.unitB, 
                GH_ParamAccess.item);
            pManager.AddMeshParameter(
                "Mesh", "Mesh",
                "Input mesh where surface load acts",
                GH_ParamAccess.item);
            pManager.AddPointParameter(
                "Pos", "Pos",
                "List of coordinates of points where to apply approximately equivalent loads.", 
                GH_ParamAccess.list);
            pManager[2].Optional = true;
            // BeamIds is a list input, unlike the single BeamId of the earlier component, with
            // default_beamId as its default entry.
            pManager.AddTextParameter(
                "Beam Identifiers", "BeamIds", 
                "Identifiers of beams on which to generate approximately equivalent uniformly distributed loads. By default all beams are included.", 
                GH_ParamAccess.list, default_beamId);
            pManager[3].Optional = true;
            pManager.AddIntegerParameter(
                "LCase", "LCase", 
                "Number of loadcase",
                GH_ParamAccess.item, default_loadcase);
            pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Mesh-loads");
        }

        /// <summary>
        /// Resets loadOrientation_ to its default and adds to the given unit a single orientation
        /// menu, built from a panel that holds the radio group.
        /// </summary>
        protected void Setup(EvaluationUnit unit)
        {
            loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
            {
                loadOrientation_.Add(false);
            }
            // Index 0 matches the Local button, the only orientation button created active.
            loadOrientation_[0] = true;

            // loads' orientation
            var load_orient_panel = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            var load_orient_menu = new GH_ExtendableMenu(0, "menu_orientation");
            load_orient_menu.Name = "Orientation";
            load_orient_menu.Expand();

            // radio buttons
            load_orient_group_ = new MenuRadioButtonGroup(1, "radiogrp_orientation");
            load_orient_group_.ValueChanged += _load_orient_group__valueChanged;
            load_orient_group_.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            // MaxActive and MinActive both 1, so exactly one orientation is selected at any time.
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
            
            // Buttons are added in index order 0, 1, 2, the same order as the flags in
            // loadOrientation_.
            load_orient_group_.AddButton(radiobutton_orientlocal);
            load_orient_group_.AddButton(radiobutton_orientglobal);
            load_orient_group_.AddButton(radiobutton_orientglobalproj);

            load_orient_panel.AddControl(load_orient_group_);
            load_orient_menu.AddControl(load_orient_panel);

            unit.AddMenu(load_orient_menu);
        }

        /// <summary>
        /// The group exists only after Setup has run; the null check skips the refresh otherwise,
        /// leaving loadOrientation_ unchanged, which is null if Setup never ran.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            if (load_orient_group_ != null)
            {
                loadOrientation_ = load_orient_group_.GetPattern();
            }
        }
        /// <summary>
        /// Only adds a remark; no output is assigned, so MLoad stays empty.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
                "For this component a newer version is available." +
                " Please use that. Note that the new MeshLoad-component" +
                " uses all nodes of the model by default!" +
                " What you see is a dummy-component that does not produce any output.");
        }
        /// <summary>
        /// Replaces loadOrientation_ with the sender group's pattern and triggers a recompute; the
        /// cast matches the single subscription made in Setup.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
            loadOrientation_ = sndr.GetPattern();
            ExpireSolution(recompute: true);
        }
    }
}
