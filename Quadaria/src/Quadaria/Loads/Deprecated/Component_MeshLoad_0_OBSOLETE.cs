/*
 * Keeps a retired mesh load component loadable. It registers the old inputs and output and builds
 * an expandable "Orientation" menu with three radio buttons: local to mesh, global, and global
 * projected. Its solve step only raises an error and produces no load. loadType is set to a
 * default in Setup and is then replaced by the button group's pattern whenever a button changes
 * and after the component is loaded. Each button change also expires the solution.
 */
using System;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using System.Drawing;
using System.Collections.Generic;

using Quadaria.Loads;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.Loads.Deprecated
{
    public class Component_MeshLoad_0_OBSOLETE : Quadaria.Utilities.UIWidgets.GH_ExtendableComponent
    {
        /// <summary>
        /// Setup starts these flags as true, false, false, matching the local button that starts
        /// active; later the button group's pattern replaces them.
        /// </summary>
        private List<bool> loadType;
        /// <summary>
        /// Created in Setup; the change handler and OnComponentLoaded both call its GetPattern, so
        /// they depend on Setup having run first.
        /// </summary>
        private MenuRadioButtonGroup _load_type_group;

        public Component_MeshLoad_0_OBSOLETE()
          : base("Mesh-Load depricated! (quadaria)", "MLoad", "Creates approximately equivalent point loads from a surface load on a mesh.", "Quadaria", "Load")
        {
        }

        /// <summary>
        /// Never assigned here, so it holds the int default 0, which becomes the default value of
        /// the LCase input.
        /// </summary>
        static int default_loadcase;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddVectorParameter("Vector", "Vec", "Input point-load vector [kN/m2]", GH_ParamAccess.item);
            pManager.AddMeshParameter("Mesh", "Mesh", "Input mesh where surface load acts", GH_ParamAccess.item);
            pManager.AddPointParameter("Pos", "Pos", "Input coordinates of points where to apply approximately equivalent loads.", GH_ParamAccess.list);
            pManager.AddIntegerParameter("LCase", "LCase", "Input number of loadcase", GH_ParamAccess.item, default_loadcase);
            // LCase is optional and then falls back to default_loadcase.
            Params.Input[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Output mesh-loads");
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            attr.MinWidth = 112;

            // create bool array, and means for communication with dropdown menu
            loadType = new List<bool>(3);
            int P = 0;
            for (; P < 3; P++) loadType.Add(false);
            // Three false flags are created, then the first one (local) is set to true to match
            // active_local.Active below.
            loadType[0] = true;

            // create geometrc parameters for panel layout
            int vert_spacing = 15;
            int panelGap = 5;

            // bottom panel 
            GH_MenuPanel panel = new GH_MenuPanel();
            panel.Pivot = new PointF(3f, 18);
            // Room for three rows of 15 px plus gaps: 3*15 + 2*5 - 2 = 53 px.
            panel.Height = 3 * vert_spacing + 2 * panelGap - 2;
            panel.AdjustWidth = true;
            panel.Name = "Orientation";
            panel.Header = "Set orientation of load with respect to mesh or global coordinate system.";

            // up positioned drop down menu
            GH_ExtendableMenu menu = new GH_ExtendableMenu();
            menu.Name = "Orientation";
            // The menu is taller than its panel by the gaps: 53 + 2*5 - 2 = 61 px.
            menu.Height = panel.Height + 2 * panelGap - 2;
            menu.Expand();

            // local/ global button switch
            _load_type_group = new MenuRadioButtonGroup();
            _load_type_group._valueChanged += new ValueChangeEventHandler(_group__valueChanged);
            // The minimum and maximum active counts are both 1, so the group is configured for one
            // orientation button at a time.
            _load_type_group.MaxActive = 1; _load_type_group.MinActive = 1;

            MenuStaticText load_local = new MenuStaticText();
            load_local.Text = "local to mesh";
            // Labels sit at x = 15 and their radio buttons at x = 3. Each button is 2 px below its
            // label, and each next label is 15 px below the previous button. This gives label rows
            // at y = 3, 20 and 37.
            load_local.Pivot = new PointF(15f, 3f);
            MenuRadioButton active_local = new MenuRadioButton(10, 10);
            active_local.Name = "Load acts in local coordinate system directions";
            active_local.Header = "Load acts in local coordinate system directions.";
            active_local.Pivot = new PointF(3f, load_local.Pivot.Y + 2f);
            active_local.Active = true;

            MenuStaticText load_global = new MenuStaticText();
            load_global.Text = "global";
            load_global.Pivot = new PointF(15f, active_local.Pivot.Y + vert_spacing);
            MenuRadioButton active_global = new MenuRadioButton(10, 10);
            active_global.Name = "Load acts in global coordinate system directions";
            active_global.Header = "Load acts in global coordinate system directions";
            active_global.Pivot = new PointF(3f, load_global.Pivot.Y + 2f);

            MenuStaticText load_projected = new MenuStaticText();
            load_projected.Text = "global proj.";
            load_projected.Pivot = new PointF(15f, active_global.Pivot.Y + vert_spacing);
            load_projected.Desciption =
                "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";
            load_projected.Header =
                "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";

            MenuRadioButton active_projected = new MenuRadioButton(10, 10);
            active_projected.Name = "globalProjectedLoad";
            active_projected.Pivot = new PointF(3f, load_projected.Pivot.Y + 2f);
            active_projected.Desciption = load_projected.Desciption;

            // register buttons with button-group
            _load_type_group.AddButton(active_local);
            // All three buttons join one group, so the change handler receives that group as
            // sender.
            _load_type_group.AddButton(active_global);
            _load_type_group.AddButton(active_projected);

            // add control items to panel
            panel.AddControl(load_local);
            panel.AddControl(load_global);
            panel.AddControl(load_projected);
            panel.AddControl(_load_type_group);

            // put panel on extendible menu
            menu.AddControl(panel);

            // add menu to geomety attr
            attr.AddMenu(menu);
        }

        // register eventual change of parameters.
        void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup g = (MenuRadioButtonGroup)sender;
            // Copies the group's new pattern and expires the solution so the component re-solves
            // at once.
            loadType = g.GetPattern();
            ExpireSolution(true);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Syncs loadType with the button group after loading, replacing the default pattern
            // set in Setup.
            loadType = _load_type_group.GetPattern();
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every solve posts only this error; no output is ever set.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get
            {
                return Quadaria.Properties.Resources.meshLoad;
            }
        }

        public override Guid ComponentGuid
        {
            // Documents that reference this Guid load this placeholder.
            get { return new Guid("{78F03C2C-BAAE-4676-95FC-52A04BF75253}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar tabs.
            get { return GH_Exposure.hidden; }
        }
    }
}
