/*
 * Placeholder for a removed beam-joint component that still builds its joint menu. Setup creates
 * two button groups, one for the start node and one for the end node, each with six
 * degree-of-freedom buttons, and adds them to an expandable menu. Changing a group copies its
 * pattern into _joints and expires the solution. SolveInstance only reports an error, so the
 * stored flags never reach an output.
 */
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Models;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_Beam_Joint_0_OBSOLETE : GH_ExtendableComponent
    {

        #region fields

        /// <summary>
        /// Index 0 is the start node and index 1 the end node. Each list holds six flags in the
        /// order Tx, Ty, Tz, Rx, Ry, Rz, matching the button indices.
        /// </summary>
        readonly List<bool>[] _joints = new List<bool>[2];

        /// <summary>
        /// Created in Setup. They stay null until Setup runs, and OnComponentLoaded relies on them
        /// being set.
        /// </summary>
        readonly MenuRadioButtonGroup[] _groups = new MenuRadioButtonGroup[2];

        #endregion

        #region constructor

        public Component_Beam_Joint_0_OBSOLETE()
          : base("Beam-joint deprecated! (Quadaria3D)",
                 "Beam-joint",
                 "Adds joints to the ends of a beam.",
                 CategoryName.name(),
                 SubCategoryName.crosec())
        { }

        #endregion

        #region properties

        public override Guid ComponentGuid
        {
            get { return new Guid("{DE26AF4A-7CC1-48E6-990B-6625D6524814}"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Quadaria.Properties.Resources.BeamJoint; }
        }


        #endregion

        #region IO

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Element(), 
                                  "Beam", 
                                  "Beam", 
                                  "Beam to add joints to.", 
                                  GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), 
                                   "Beam", 
                                   "Beam", 
                                   "Beam with joints");
        }

        #endregion

        #region inherited methods

        /// <summary>
        /// Refreshes both joint patterns from the menu groups. This dereferences _groups, so Setup
        /// must already have filled them.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            _joints[0] = _groups[0].GetPattern();
            _joints[1] = _groups[1].GetPattern();
        }

        /// <summary>
        /// Starts both nodes with six false flags. It then builds two groups, adds six buttons to
        /// each, and places each group under a text label in one panel, inside an expanded menu.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // init joints
            for (int i = 0; i < 2; ++i)
            {
                _joints[i] = new List<bool>();
                for (int j = 0; j < 6; ++j)
                {
                    _joints[i].Add(false);
                }
            }

            // MinActive 0 and MaxActive 6 let any combination of the six buttons be active, from
            // none to all.
            MenuRadioButtonGroup group0 = new MenuRadioButtonGroup(2, "radiogrp_grp1")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };

            MenuRadioButtonGroup group1 = new MenuRadioButtonGroup(4, "radiogrp_grp2")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };

            _groups[0] = group0;
            _groups[1] = group1;

            // Each group has its own handler, so the pattern is stored in the slot for its node.
            _groups[0].ValueChanged += _group_0__valueChanged;
            _groups[1].ValueChanged += _group_1__valueChanged;

            MenuPanel panel = new MenuPanel(0, "panel_jointsettings")
            {
                Name = "JointSettings",
                Header = "Setup for joints"
            };

            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_jointsettings")
            {
                Name = "Joint definitions"
            };
            // Expands the menu at creation so the joint settings are visible without a click.
            menu.Expand();

            var dof = new[] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            var which = new[] { "Starting node", "End node" };

            for (int i = 0; i < 2; ++i)
            {
                MenuStaticText description = new MenuStaticText() { Text = which[i] };
                panel.AddControl(description);
                for (int j = 0; j < 6; ++j)
                {
                    // Button ids run 0 to 5 inside each group. The names carry the node and DOF
                    // index, e.g. "radio_1_3" for Rx at the end node.
                    MenuRadioButton btn =
                      new MenuRadioButton(j,
                                          "radio_" + i + "_" + j,
                                          dof[j],
                                          MenuRadioButton.Alignment.Vertical);
                    _groups[i].AddButton(btn);
                }
                panel.AddControl(_groups[i]);
            }

            menu.AddControl(panel);
            attr.AddMenu(menu);
        }

        /// <summary>
        /// Ignores the stored joint patterns; it adds the error message and leaves the Beam output
        /// empty.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");

        }

        #endregion

        #region eventhandlers

        /// <summary>
        /// Copies the start-node pattern into _joints[0]. ExpireSolution(true) then triggers a new
        /// solve.
        /// </summary>
        void _group_0__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group_0 = (MenuRadioButtonGroup)sender;
            _joints[0] = group_0.GetPattern();
            ExpireSolution(true);
        }

        /// <summary>
        /// Same as the start-node handler, but stores the end-node pattern in _joints[1].
        /// </summary>
        void _group_1__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group_1 = (MenuRadioButtonGroup)sender;
            _joints[1] = group_1.GetPattern();
            ExpireSolution(true);
        }

        #endregion
    }
}
