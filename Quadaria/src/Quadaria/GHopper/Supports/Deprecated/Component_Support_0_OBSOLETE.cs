/*
 * Creates a fixed support at one node, picked by node index or by coordinates, optionally oriented
 * by a plane. The restrained degrees of freedom come only from a six-button toggle group built in
 * Setup, cached in degOfFreedom and refreshed whenever a button changes. SolveInstance converts
 * the node input and emits one GH_Support per iteration. Through IObsoleteComponent, the
 * component's GUID can be switched to that of Component_Support_1_OBSOLETE.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;

namespace Quadaria.GHopper.Supports.Deprecated
{
    public class Component_Support_0_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
    {
        private List<bool> degOfFreedom;
        private MenuRadioButtonGroup _group;
        /// <summary>
        /// Returned by ComponentGuid, so the reported GUID can change at run time instead of
        /// staying a constant.
        /// </summary>
        private Guid _guid = new Guid("{71FA5077-27C5-427a-A076-7EB6663E3A62}");

        public Component_Support_0_OBSOLETE()
          : base
        (
            "Support (Quadaria3D)",
            "Supp",
            "Creates supports at nodes of given node-indexes or node-coordinates. Lets you select translations/rotations which should be zero.",
          CategoryName.name(),
          SubCategoryName.model()
        )
        {
            this.Hidden = true;
        }

        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
        }

        /// <summary>
        /// After this call ComponentGuid reports the GUID of Component_Support_1_OBSOLETE; it
        /// builds a temporary instance of that class just to read it.
        /// </summary>
        public void SetNewGuid()
        {
            _guid = new Component_Support_1_OBSOLETE().ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.Support;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Pos|Ind",
              "Pos|Ind",
              "Input indexes or coordinates",
              GH_ParamAccess.item);

            pManager.AddPlaneParameter("Plane of reference",
              "Plane",
              "Plane for orienting the support. By default supports are defined using the global coordinate system", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Support(), "Support", "Supp",
              "Output support(s)");
        }

        /// <summary>
        /// Relies on Setup having already created _group, and copies its restored pattern into the
        /// cached flags.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            degOfFreedom = _group.GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // All six flags start false, so a fresh component restrains nothing until a button is
            // toggled.
            degOfFreedom = new List<bool>();
            for (int i = 0; i < 6; i++)
            {
                degOfFreedom.Add(false);
            }

            GH_ExtendableMenu menu_conditions = new GH_ExtendableMenu(0, @"menu_conditions")
            { Name = @"Conditions" };
            menu_conditions.Expand();

            MenuPanel panel_conditions = new MenuPanel(0, @"panel_conditions") { Name = @"SupportSettings", Header = "Setup for support" };

            _group = new MenuRadioButtonGroup(7, @"radiogrp_conditions")
            { Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal };
            _group.ValueChanged += this._group__valueChanged;
            // Any number of the six buttons, including none, may be active at once.
            _group.MaxActive = 6;
            _group.MinActive = 0;

            // Button indices 0..5 give the order Tx, Ty, Tz, Rx, Ry, Rz used by GetPattern and
            // passed on to Support.
            MenuRadioButton tx = new MenuRadioButton(0, @"radio_tx", "Tx", MenuRadioButton.Alignment.Vertical) { Name = "Tx" };
            MenuRadioButton ty = new MenuRadioButton(1, @"radio_ty", "Ty", MenuRadioButton.Alignment.Vertical) { Name = "Ty" };
            MenuRadioButton tz = new MenuRadioButton(2, @"radio_tz", "Tz", MenuRadioButton.Alignment.Vertical) { Name = "Tz" };
            MenuRadioButton rx = new MenuRadioButton(3, @"radio_rx", "Rx", MenuRadioButton.Alignment.Vertical) { Name = "Rx" };
            MenuRadioButton ry = new MenuRadioButton(4, @"radio_ry", "Ry", MenuRadioButton.Alignment.Vertical) { Name = "Ry" };
            MenuRadioButton rz = new MenuRadioButton(5, @"radio_rz", "Rz", MenuRadioButton.Alignment.Vertical) { Name = "Rz" };

            _group.AddButton(tx);
            _group.AddButton(ty);
            _group.AddButton(tz);
            _group.AddButton(rx);
            _group.AddButton(ry);
            _group.AddButton(rz);
            _group.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;

            panel_conditions.AddControl(_group);

            menu_conditions.AddControl(panel_conditions);

            attr.AddMenu(menu_conditions);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            IGH_Goo node = null;
            DA.GetData<IGH_Goo>(0, ref node);
            // A missing input ends the iteration silently.
            if (node == null) return;

            // This plane is the global system by default and is kept when input 1 is empty. Unlike
            // the prescribed-displacement component, it does no validity check.
            GH_Plane plane = new GH_Plane(Geometry.ToRhino.Convert(Plane3.Default));
            DA.GetData<GH_Plane>(1, ref plane);

            int index = 0;
            Point3 node_coord = new Point3();

            Support supp;
            // Tries integer conversion before point conversion, so numeric input counts as a node
            // index. The cached flags are passed as they stand, with no per-iteration copy.
            if (GHUtils.convert(node, ref index))
            {
                supp = new Support(
                  index, degOfFreedom,
                  Geometry.ToSynoRo.Convert(plane.Value));
            }
            else if (GHUtils.convert(node, ref node_coord))
            {
                supp = new Support(
                  node_coord, degOfFreedom,
                  Geometry.ToSynoRo.Convert(plane.Value));
            }
            else
            {
                // Reached only when the input is neither an integer nor a point; the iteration
                // then produces no output.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                  $"Support {DA.Iteration}: Input plug \'Index\': could not convert values to integers or vectors.");
                return;
            }

            DA.SetData(0, new GH_Support(supp));
        }

        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup radiogrp = (MenuRadioButtonGroup)sender;
            degOfFreedom = radiogrp.GetPattern();
            // Recomputes so the new restraint pattern reaches the output without other input
            // changes.
            ExpireSolution(true);
        }
    }
}
