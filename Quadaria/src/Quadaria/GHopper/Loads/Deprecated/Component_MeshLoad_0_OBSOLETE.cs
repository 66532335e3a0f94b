/*
 * Keeps a retired mesh-load component loadable while producing nothing. It registers a vector,
 * mesh, point-list and load-case input, one load output and a three-way orientation menu, but
 * solving only reports an error. Setup builds the menu and seeds loadType with the local
 * orientation. After that, OnComponentLoaded and the radio group's ValueChanged handler both
 * overwrite loadType with the group's current pattern, and a change in the menu also expires the
 * solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Loads.Deprecated;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Properties;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class Component_MeshLoad_0_OBSOLETE : GH_ExtendableComponent
    {
        public Component_MeshLoad_0_OBSOLETE()
            : base("Mesh-Load deprecated! (Quadaria3D)", "MLoad",
                    "Creates approximately equivalent point loads from a surface load on a mesh.",
                    CategoryName.name(),
                SubCategoryName.load()
            )
        { }

        /// <summary>
        /// Grasshopper matches saved definitions to components by this GUID, so it must stay
        /// unchanged for existing files to keep resolving to this class.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{78F03C2C-BAAE-4676-95FC-52A04BF75253}");

        /// <summary>
        /// Obscure exposure keeps the component out of the regular toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.obscure;

        protected override Bitmap Internal_Icon_24x24 => Resources.MeshLoad;

        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter("Vector", "Vec", "Input point-load vector [kN/m2]", GH_ParamAccess.item);

            pManager.AddMeshParameter("Mesh", "Mesh", "Input mesh where surface load acts", GH_ParamAccess.item);

            pManager.AddPointParameter("Pos", "Pos", "Input coordinates of points where to apply approximately equivalent loads.",
                                        GH_ParamAccess.list);

            // Input indices follow registration order, so index 3 below is this load-case input,
            // which falls back to default_loadcase (0) when unconnected.
            pManager.AddIntegerParameter("LCase", "LCase", "Input number of loadcase", GH_ParamAccess.item, default_loadcase);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Output mesh-loads");
        }

        protected override void Setup(GH_ExtendableComponentAttributes unit)
        {
            // The pattern holds one flag per radio button in button-id order (0 local, 1 global, 2
            // projected); index 0 starts true to match radio_local being Active.
            loadType = new List<bool>(3);
            for (int i = 0; i < 3; i++)
                loadType.Add(false);
            loadType[0] = true;

            MenuPanel panelLT = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_orientation")
            {
                Name = "Orientation"
            };
            menu.Expand();

            _load_type_group = new MenuRadioButtonGroup(1, "radiogrp_orientation");
            _load_type_group.ValueChanged += _group__valueChanged;
            _load_type_group.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            // MaxActive and MinActive both at 1 make the group behave as a true radio set with
            // exactly one orientation selected.
            _load_type_group.MaxActive = 1;
            _load_type_group.MinActive = 1;

            MenuRadioButton radio_local =
              new MenuRadioButton(0, "radio_orientlocal", "Local to mesh",
              MenuRadioButton.Alignment.Horizontal)
              {
                  Name = "Load acts in local coordinate system directions",
                  Header = "Load acts in local coordinate system directions.",
                  Active = true
              };

            MenuRadioButton radio_global =
              new MenuRadioButton(1, "radio_orientglobal", "Global",
              MenuRadioButton.Alignment.Horizontal)
              {
                  Name = "Load acts in global coordinate system directions",
                  Header = "Load acts in global coordinate system directions"
              };

            MenuRadioButton radio_globalProj =
              new MenuRadioButton(2, "radio_orientglobalproj", "Global proj.",
              MenuRadioButton.Alignment.Horizontal)
              {
                  Name = "globalProjectedLoad",
                  Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                  Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
              };

            _load_type_group.AddButton(radio_local);
            _load_type_group.AddButton(radio_global);
            _load_type_group.AddButton(radio_globalProj);
            panelLT.AddControl(_load_type_group);
            menu.AddControl(panelLT);

            unit.AddMenu(menu);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Re-reads the group after loading so loadType reflects the button the group reports
            // as active, not only the default written in Setup.
            loadType = _load_type_group.GetPattern();
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // No DA.SetData call follows, so the output stays empty on every solve.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
              "For this component a newer version is available. Please use that. " +
              "What you see is a dummy-component that does not produce any output.");
        }

        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            loadType = group.GetPattern();
            // Expiring the solution makes Grasshopper re-run SolveInstance after the orientation
            // changes.
            ExpireSolution(true);
        }

        private static int default_loadcase = 0;
        private List<bool> loadType;
        private MenuRadioButtonGroup _load_type_group;
    }
}
