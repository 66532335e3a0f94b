/*
 * Defines a hidden Grasshopper component that keeps the inputs, output and orientation menu of a
 * mesh-load component but produces no data. Setup builds an expandable "Orientation" menu with
 * three radio buttons in one group, and the group's pattern is copied into loadOrientation_
 * whenever a button changes and again after the component is loaded. SolveInstance only posts an
 * error pointing to the newer component, so nothing written to the inputs or the menu state
 * reaches an output. The fixed ComponentGuid lets saved definitions that reference this GUID still
 * resolve to a component.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;

using Rhino.Collections;
using Rhino.Geometry;

using Quadaria.Utilities.UIWidgets;

using Quadaria.Utilities;
using Quadaria.Loads;

namespace Quadaria.Loads.Deprecated {
    /// <summary>
    /// This is the dummy component definition,
    /// so that linking old files with new components works!
    /// </summary>
    public class Component_MeshLoad_2_OBSOLETE : GH_ExtendableComponent {

        /// <summary>
        /// Registers the display name, nickname, description, and the "Quadaria" tab with its
        /// "Load" panel.
        /// </summary>
        public Component_MeshLoad_2_OBSOLETE()
          : base("Mesh-Load (quadaria)", "MLoad",
                 "Creates approximately equivalent loads on points or elements from a surface load on a mesh.",
                 "Quadaria", "Load") {
        }

        // States of the UI
        private static int default_loadcase = 0;
        /// <summary>
        /// These defaults are passed as the default values of the BeamIds and LCase inputs. Being
        /// static, they are shared by every instance.
        /// </summary>
        private static string default_beamId = "";

        /// <summary>
        /// One flag per radio button, indexed in the order the buttons are added to the group: 0
        /// local, 1 global, 2 global projected.
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup load_orient_group_;

        //
        // Setup inputs & outputs
        //

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
            // The conversion object is used only for its unit label, which is appended to the
            // vector input's description.
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion load_per_area = conv.kN_m2();

            pManager.AddVectorParameter("Vector", "Vec", "Input point-load vector " + load_per_area.unitB, GH_ParamAccess.item);

            pManager.AddMeshParameter("Mesh", "Mesh", "Input mesh where surface load acts",GH_ParamAccess.item);
            pManager.AddPointParameter("Pos", "Pos", "List of coordinates of points where to apply approximately equivalent loads.", GH_ParamAccess.list);
            // Params.Input[i] relies on registration order, so index 2 is the Pos list just added;
            // reordering the Add calls would mark the wrong inputs optional.
            Params.Input[2].Optional = true;
            pManager.AddTextParameter("Beam Identifiers", "BeamIds", "Identifiers of beams on which to generate approximately equivalent uniformly distributed loads. By default all beams are included.", GH_ParamAccess.list, default_beamId);
            Params.Input[3].Optional = true;
            pManager.AddIntegerParameter("LCase", "LCase", "Number of loadcase", GH_ParamAccess.item, default_loadcase);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// A single Param_Load output is declared, but SolveInstance never fills it.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
            pManager.RegisterParam(new Param_Load(), "MeshLoad", "MLoad", "Mesh-loads");
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr) {
            attr.MinWidth = 112;

            // Starts as [true, false, false] so that the field agrees with the local button, which
            // is the one set Active below.
            loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
                loadOrientation_.Add(false);
            loadOrientation_[0] = true;

            int headerHeight = 15;
            int gapBetweenElements = 5;
            // 3 * 15 + 2 * 5 - 2 = 53 pixels, enough for three rows spaced one header height
            // apart.
            int verticalLargeDistance = 3 * headerHeight + 2 * gapBetweenElements - 2;

            var m1 = new GH_MenuPanel();
            m1.Pivot = new PointF(3, 18);
            m1.Height = verticalLargeDistance;
            m1.AdjustWidth = true;
            m1.Name = "Orientation";
            m1.Header = "Set orientation of load with respect to mesh or global coordinate system.";

            var m1_total = new GH_ExtendableMenu();
            m1_total.Name = "Orientation";
            // The outer menu is the panel height plus padding: 53 + 10 - 2 = 61.
            m1_total.Height = m1.Height + 2 * gapBetweenElements - 2;
            m1_total.Expand();

            load_orient_group_ = new MenuRadioButtonGroup();
            load_orient_group_._valueChanged +=
              new ValueChangeEventHandler(_load_orient_group__valueChanged);
            // Requiring exactly one active button makes the group behave as a radio selection, so
            // each pattern has a single true entry.
            load_orient_group_.MaxActive = 1;
            load_orient_group_.MinActive = 1;

            var radioButton_orientationLoad_local = new MenuRadioButton(10, 10);
            var statText_orientationLoad_local = new MenuStaticText();

            var radioButton_orientationLoad_global = new MenuRadioButton(10, 10);
            var statText_orientationLoad_global = new MenuStaticText();

            var radioButton_orientationLoad_globalProjected = new MenuRadioButton(10, 10);
            var statText_orientationLoad_globalProjected = new MenuStaticText();

            // Rows are stacked by adding headerHeight to the previous button's Y, with each button
            // 2 pixels below its text: local text at 3 and button at 5, global text at 20 and
            // button at 22, projected text at 37 and button at 39.
            statText_orientationLoad_local.Text = "local to mesh";
            statText_orientationLoad_local.Pivot = new PointF(15, 3);
            radioButton_orientationLoad_local.Name =
              "Load acts in local coordinate system directions";
            radioButton_orientationLoad_local.Header =
              "Load acts in local coordinate system directions.";
            radioButton_orientationLoad_local.Pivot =
              new PointF(3, statText_orientationLoad_local.Pivot.Y + 2);
            radioButton_orientationLoad_local.Active = true;

            statText_orientationLoad_global.Text = "global";
            statText_orientationLoad_global.Pivot =
              new PointF(15, radioButton_orientationLoad_local.Pivot.Y + headerHeight);
            radioButton_orientationLoad_global.Name =
              "Load acts in global coordinate system directions";
            radioButton_orientationLoad_global.Header =
              "Load acts in global coordinate system directions";
            radioButton_orientationLoad_global.Pivot =
              new PointF(3, statText_orientationLoad_global.Pivot.Y + 2);

            statText_orientationLoad_globalProjected.Text = "global proj.";
            statText_orientationLoad_globalProjected.Pivot =
              new PointF(15, radioButton_orientationLoad_global.Pivot.Y + headerHeight);
            // The projected option carries its explanation in Desciption, which is reused as the
            // text's header and the button's description.
            statText_orientationLoad_globalProjected.Desciption =
              "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";
            statText_orientationLoad_globalProjected.Header =
              statText_orientationLoad_globalProjected.Desciption;
            radioButton_orientationLoad_globalProjected.Name = "globalProjectedLoad";
            radioButton_orientationLoad_globalProjected.Pivot =
              new PointF(3, statText_orientationLoad_globalProjected.Pivot.Y + 2);
            radioButton_orientationLoad_globalProjected.Desciption =
              statText_orientationLoad_globalProjected.Desciption;

            // The order of AddButton calls defines the index order of the pattern returned by
            // GetPattern.
            load_orient_group_.AddButton(radioButton_orientationLoad_local);
            load_orient_group_.AddButton(radioButton_orientationLoad_global);
            load_orient_group_.AddButton(radioButton_orientationLoad_globalProjected);
            m1.AddControl(statText_orientationLoad_local);
            m1.AddControl(statText_orientationLoad_global);
            m1.AddControl(statText_orientationLoad_globalProjected);
            // The group is added to the panel after the three labels, so the buttons are placed at
            // their own pivots beside the text.
            m1.AddControl(load_orient_group_);

            m1_total.AddControl(m1);
            attr.AddMenu(m1_total);
        }

        /// <summary>
        /// Copies the new selection pattern and expires the solution so that the component
        /// recomputes with it.
        /// </summary>
        void _load_orient_group__valueChanged(object sender, EventArgs e) {
            MenuRadioButtonGroup tg = (MenuRadioButtonGroup)sender;
            loadOrientation_ = tg.GetPattern();

            this.ExpireSolution(true);
        }

        /// <summary>
        /// Re-reads the pattern after loading, because the group's button states at that point can
        /// differ from the default set in Setup.
        /// </summary>
        protected override void OnComponentLoaded() {
            base.OnComponentLoaded();
            loadOrientation_ = load_orient_group_.GetPattern();
        }

        //
        // Solve
        //
        protected override void SolveInstance(IGH_DataAccess DA) {
            // No output is set, so downstream components receive no data from this component.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available. Please use that. Note that the new MeshLoad-component uses all nodes of the model by default! What you see is a dummy-component that does not produce any output.");
        }

        public override Guid ComponentGuid {
            // The GUID must stay unchanged, since documents find this component by it.
            get { return new Guid("{A3951AA4-A347-4E62-9A07-ED6A4C05591A}"); }
        }

        public override GH_Exposure Exposure {
            // Hidden exposure keeps the component out of the toolbar while it can still be created
            // from saved files.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Quadaria.Properties.Resources.meshLoad;
            }
        }
    }
}
