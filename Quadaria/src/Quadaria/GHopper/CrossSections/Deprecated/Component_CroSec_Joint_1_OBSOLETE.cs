/*
 * Keeps a retired joint component loadable, so that saved definitions which use its GUID still
 * open. It registers five optional inputs (element identifiers and four stiffness vectors) and one
 * cross-section output. It also draws a menu with two rows of six toggles, one row for the
 * starting node and one for the end node. Setup builds the two button groups into _groups, and
 * OnComponentLoaded then reads each group's pattern into _joints, so it relies on Setup having
 * filled _groups first. A toggle change re-reads that group into its _joints slot and expires the
 * solution. SolveInstance only posts an error and sets no output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_CroSec_Joint_1_OBSOLETE: GH_ExtendableComponent
    {
        /// <summary>
        /// Default for the identifier list input, so an unconnected input still carries one entry.
        /// </summary>
        static string default_beamId = string.Empty;
        /// <summary>
        /// Zero vector used as the default for all four stiffness inputs.
        /// </summary>
        static Vector3d default_cvec = new Vector3d(0, 0, 0);

        /// <summary>
        /// Index 0 is the starting node and index 1 the end node; each slot holds the GetPattern
        /// result of the group at the same index in _groups.
        /// </summary>
        List<bool>[] _joints = new List<bool>[2];
        /// <summary>
        /// Both entries stay null until Setup assigns them, and OnComponentLoaded and the menu loop
        /// index into them.
        /// </summary>
        MenuRadioButtonGroup[] _groups = new MenuRadioButtonGroup[2];

        public Component_CroSec_Joint_1_OBSOLETE()
          : base("Beam-Joints Deprecated (Quadaria3D)", "Beam-Joints Depr.", 
                "Deprecated: Adds hinges at the end-points of beams.",
                CategoryName.name(), SubCategoryName.crosec())
        {
        }

        /// <summary>
        /// Saved definitions find the component by this fixed identifier, so changing it would stop
        /// existing files from resolving to this class.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("{96EFA565-874C-4565-A0D5-408DE73EF8B7}");
            }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while instances already placed in
        /// files still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.BeamJoint;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            
            // The conversions only supply the unitB labels spliced into the input names and
            // descriptions; no numeric value is converted here.
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion forceDispConversion = ucf.kN_m();
            Quadaria.Utilities.UnitConversion momentRotConversion = ucf.kNm_rad();

            // Each Optional assignment uses the index of the parameter just added (0 to 4), so it
            // must stay in step with the order of the Add calls.
            pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of beams to attach joint to", GH_ParamAccess.list, default_beamId);
            Params.Input[0].Optional = true;

            pManager.AddVectorParameter("Ct " + forceDispConversion.unitB + " at starting-node", "Ct-start", "Translational spring stiffness " + forceDispConversion.unitB + " at starting-node of beam." +
                                  "Values take effect if corresponding DOF is set to hinge.", GH_ParamAccess.item, default_cvec);
            Params.Input[1].Optional = true;

            pManager.AddVectorParameter("Cr " + momentRotConversion.unitB + " at starting-node", "Cr-start", "Rotational spring stiffness " + momentRotConversion.unitB + " at starting-node of beam." +
                                  "Values take effect if corresponding DOF is set to hinge.", GH_ParamAccess.item, default_cvec);
            Params.Input[2].Optional = true;

            pManager.AddVectorParameter("Ct " + forceDispConversion.unitB + " at end-node", "Ct-end", "Translational spring stiffness " + forceDispConversion.unitB + " at end-node of beam." +
                                  "Values take effect if corresponding DOF is set to hinge.", GH_ParamAccess.item, default_cvec);
            Params.Input[3].Optional = true;

            pManager.AddVectorParameter("Cr " + momentRotConversion.unitB + " at end-node", "Cr-end", "Rotational spring stiffness " + momentRotConversion.unitB + " at end-node of beam." +
                                  "Values take effect if corresponding DOF is set to hinge.", GH_ParamAccess.item, default_cvec);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section with joint-definition" );
        }

        protected override void OnComponentLoaded()
        {
            // Calls GetPattern on the groups created in Setup; if Setup had not run, these entries
            // would be null.
            _joints[0] = _groups[0].GetPattern();
            _joints[1] = _groups[1].GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // MaxActive 6 with MinActive 0 lets any combination of the six toggles be on,
            // including none.
            var grp0 = new MenuRadioButtonGroup(2, "radiogrp_grp1")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };
            var grp1 = new MenuRadioButtonGroup(4, "radiogrp_grp2")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };

            _groups[0] = grp0;
            _groups[1] = grp1;

            _groups[0].ValueChanged += new ValueChangeEventHandler(_group_0__valueChanged);
            _groups[1].ValueChanged += new ValueChangeEventHandler(_group_1__valueChanged);

            var panel = new MenuPanel(0, "panel_jointsettings")
            {
                Name = "JointSettings",
                Header = "Setup for joints"
            };

            var menu = new GH_ExtendableMenu(0, "menu_jointsettings")
            {
                Name = "Joint definitions"
            };

            menu.Expand();
            // Three translational and three rotational degrees of freedom, in the order used for
            // the button ids below.
            var grplabs = new string[6] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            var nodelabs = new string[2] { "Starting node", "End node" };
            // For each node the panel gets a label followed by its button group, so the panel
            // order is label, group 0, label, group 1.
            for (int grpId = 0; grpId < nodelabs.Length; grpId++)
            {
                var statictext = new MenuStaticText
                {
                    Text = nodelabs[grpId]
                };
                panel.AddControl(statictext);

                for (int i = 0; i < 6; i++)
                {
                    // Button id i equals the index of its label in grplabs, so position 0 to 5
                    // maps to Tx through Rz.
                    var chkbtn = new MenuRadioButton(i, "radio_" + i, grplabs[i], MenuRadioButton.Alignment.Vertical);

                    _groups[grpId].AddButton(chkbtn);
                }

                panel.AddControl(_groups[grpId]);
            }

            menu.AddControl(panel);
            attr.AddMenu(menu);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // No DA.SetData call follows, so the cross-section output stays empty even though the
            // inputs and menu remain.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
        }

        private void _group_0__valueChanged(object sender, EventArgs e)
        {
            var sen = (MenuRadioButtonGroup)sender;
            // Replaces the stored starting-node pattern with the group's current state, and
            // ExpireSolution(true) then schedules a new solve.
            _joints[0] = sen.GetPattern();
            ExpireSolution(true);
        }
        private void _group_1__valueChanged(object sender, EventArgs e)
        {
            var sen = (MenuRadioButtonGroup)sender;
            // Same as the starting-node handler, but it writes the end-node slot.
            _joints[1] = sen.GetPattern();
            ExpireSolution(true);
        }
    }
}
