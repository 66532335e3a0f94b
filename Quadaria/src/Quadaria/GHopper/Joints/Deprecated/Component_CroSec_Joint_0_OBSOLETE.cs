/*
 * A hidden Grasshopper component that builds a Joint from beam identifiers, up to four
 * spring-stiffness vectors and a set of released degrees of freedom at both beam ends. Two
 * radio-button groups in its extendable menu, one per end, each hold a six-entry release pattern
 * in _joints, and their handlers refresh that pattern and re-solve. SolveInstance joins the two
 * patterns into twelve entries (start then end) and adds DOF indices from inputs 5 and 6. It
 * converts stiffness vectors into base units and clears every stiffness whose DOF is not released,
 * with a warning when one was set. Setup must run before OnComponentLoaded, because the latter
 * reads from the groups it creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;


using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Supports;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Joints;


using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.Joints.Deprecated {
    public class Component_CroSec_Joint_0_OBSOLETE : GH_ExtendableComponent {
        public Component_CroSec_Joint_0_OBSOLETE() : base(Properties.Resources._Beam_minus_Joints_Quadaria3D_,
        Properties.Resources._Beam_minus_Joints,
        Properties.Resources._AddHingesAtTheEnd_minus_PointsOfBeams,
        CategoryName.name(),
        SubCategoryName.joint()) {
            // Hides the preview. Together with the hidden Exposure below, this also keeps the
            // component off the toolbar.
            this.Hidden = true;
        }

        /// <summary>
        /// The GUID identifies this component in saved definitions, so changing it would stop
        /// existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{EB1B0750-C76F-4DD9-BD09-C4F86A50DA32}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;


        /// <summary>
        /// Defaults for the optional inputs: a single empty id string and a zero stiffness vector.
        /// </summary>
        private static String default_beamId = String.Empty;
        private static Vector3d default_cvec = new Vector3d(0.0, 0.0, 0.0);

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.BeamJoint;

        /// <summary>
        /// Release pattern per beam end, with index 0 for the start node and 1 for the end node.
        /// Each holds six booleans in the order Tx, Ty, Tz, Rx, Ry, Rz.
        /// </summary>
        private List<Boolean>[] _joints = new List<Boolean>[2];
        /// <summary>
        /// Created in Setup. OnComponentLoaded and the two ValueChanged handlers copy their
        /// patterns into _joints.
        /// </summary>
        private MenuRadioButtonGroup[] _groups = new MenuRadioButtonGroup[2];

        #region Component Parameters
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // These conversions are used here only to put the current unit names (unitB) into
            // parameter labels.
            UnitsConversionFactory unit = UnitsConversionFactory.Conv();
            UnitConversion lbs_m = unit.kN_m();
            UnitConversion radpm = unit.kNm_rad();

            pManager.AddTextParameter(Properties.Resources._AtElementIdentifiers, Properties.Resources._AtElemIds, Properties.Resources._ListOfIdentifiersOfBeamsToAttachJointTo, GH_ParamAccess.list, default_beamId);
            Params.Input[0].Optional = true;

            // Inputs 1 to 4 are translational start, rotational start, translational end and
            // rotational end. SolveInstance relies on this order to pick a unit conversion and to
            // place values in springValues.
            pManager.AddVectorParameter(string.Format(Properties.Resources._Ct0AtStarting_minus_Node, lbs_m.unitB), Properties.Resources._Ct_minus_Start, string.Format(Properties.Resources._TranslationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHin, lbs_m.unitB), GH_ParamAccess.item, default_cvec);
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter(string.Format(Properties.Resources._Cr0AtStarting_minus_Node, radpm.unitB), Properties.Resources._Cr_minus_Start, string.Format(Properties.Resources._RotationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, radpm.unitB), GH_ParamAccess.item, default_cvec);
            Params.Input[2].Optional = true;
            pManager.AddVectorParameter(string.Format(Properties.Resources._Ct0AtEnd_minus_Node, lbs_m.unitB), Properties.Resources._Ct_minus_End, string.Format(Properties.Resources._TranslationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, lbs_m.unitB), GH_ParamAccess.item, default_cvec);
            Params.Input[3].Optional = true;
            pManager.AddVectorParameter(string.Format(Properties.Resources._Cr0AtEnd_minus_Node, radpm.unitB), Properties.Resources._Cr_minus_End, string.Format(Properties.Resources._RotationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, radpm.unitB), GH_ParamAccess.item, default_cvec);
            Params.Input[4].Optional = true;

            // Inputs 5 and 6 take DOF indices 0 to 5 that are released in addition to the menu
            // buttons. BeforeSolveInstance and ExpandValueLists address these same input indices.
            pManager.AddIntegerParameter(Properties.Resources._Dofs_minus_Start, Properties.Resources._Dofs_minus_Start, Properties.Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe, GH_ParamAccess.list);
            Params.Input[5].Optional = true;
            pManager.AddIntegerParameter(Properties.Resources._Dofs_minus_End, Properties.Resources._Dofs_minus_End, Properties.Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe, GH_ParamAccess.list);
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
            => pManager.RegisterParam(new Param_Joint(),
                Properties.Resources._Joint, Properties.Resources._Joint, Properties.Resources._DefinitionOfAJoint);
        #endregion


        #region Process triggers
        /// <summary>
        /// This method will be called directly after the component's instance was created.
        /// You can use this method to set the values within the different RadioButtonGroups.
        /// </summary>
        protected override void OnComponentLoaded() {
            // Overwrites the all-false lists that Setup made with the groups' current patterns.
            _joints[0] = _groups[0].GetPattern();
            _joints[1] = _groups[1].GetPattern();
        }

        /// <summary>
        /// Here you can define all menu items for the custom user interface of this component.
        /// If you don't have any extra settings you can ignore this method.
        /// You can add custom buttons to the user interface by casting and adding them to the
        /// given GH_ExtendableComponentAttributes object.
        /// Example:
        ///     MyOwnButtonClass myButton = new MyOwnButtonClass();
        ///     attr.AddButton(myButton);
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr) {
            // Up to six active and at least zero, so any combination of the six DOFs can be
            // released, including none.
            _groups[0] = new MenuRadioButtonGroup(8, "radiogrp_group1") {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };
            _groups[0].ValueChanged += new ValueChangeEventHandler(this._group_1__valueChanged);

            _groups[1] = new MenuRadioButtonGroup(16, "radiogrp_group2") {
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                MaxActive = 6,
                MinActive = 0
            };
            _groups[1].ValueChanged += new ValueChangeEventHandler(_group_2__valueChanged);

            // Both ends start all false, meaning nothing is released until a button or a DOF index
            // says so.
            _joints[0] = new List<Boolean>();
            for (int i = 0; i < 6; i++) {
                _joints[0].Add(false);
            }

            _joints[1] = new List<Boolean>();
            for (int i = 0; i < 6; i++) {
                _joints[1].Add(false);
            }

            MenuPanel panel_joints = new MenuPanel(0, "panel_joints") { Name = "JointSettings", Header = "Setup for joints" };

            var joints_menu = new GH_ExtendableMenu(8, "menu_joints") { Name = "Joint definitions" };
            joints_menu.Expand();

            // Labels are in DOF index order, and button i gets id i, so a group's pattern index
            // matches the DOF index SolveInstance uses.
            string[] jointStr = new string[6] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            string[] jointElements = new string[2] { "Starting node", "End node" };
            // j = 0 is the start node and j = 1 is the end node. Each gets a label and its own
            // group in one shared panel.
            for (int j = 0; j < 2; j++) {
                var text = new MenuStaticText { Text = jointElements[j] };
                panel_joints.AddControl(text);

                for (int i = 0; i < 6; i++) {
                    MenuRadioButton button = new MenuRadioButton(i, $"radio_{i}_loc", jointStr[i], MenuRadioButton.Alignment.Vertical);
                    _groups[j].AddButton(button);
                }

                panel_joints.AddControl(_groups[j]);
            }

            joints_menu.AddControl(panel_joints);
            attr.AddMenu(joints_menu);


        }

        /// <summary>
        /// This method will be called before the SolveInstance method.
        /// </summary>
        protected override void BeforeSolveInstance() {
            List<string> joint_dofs = new List<string>() { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            // Passes the six DOF names, in index order and in check-list mode, for inputs 5 and 6
            // before every solve.
            ValueListUtils.updateValueLists(this, 5, joint_dofs, null, GH_ValueListMode.CheckList);
            ValueListUtils.updateValueLists(this, 6, joint_dofs, null, GH_ValueListMode.CheckList);
        }
        #endregion

        /// <summary>
        /// Appends the default menu items to the right-mouse click menu.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) {
            base.AppendAdditionalComponentMenuItems(menu);
            // Adds an "Expand ValueLists" context-menu item that is handled by ExpandValueLists.
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA) {
            string rs_message = string.Empty;

            List<GH_String> beam_ids = new List<GH_String>();
            // Returns without setting any output if the ids can't be read.
            if (!DA.GetDataList(0, beam_ids)) {
                return;
            }

            // Twelve slots: 0-2 hold Ct start, 3-5 Cr start, 6-8 Ct end and 9-11 Cr end, matching
            // joint_pattern below.
            double?[] springValues = new double?[12];
            GH_Vector gh_value = null;

            int cnt = 0;
            UnitsConversionFactory _unit = UnitsConversionFactory.Conv();
            UnitConversion lbs_m = _unit.kN_m();
            UnitConversion radpm = _unit.kNm_rad();
            for (int i = 1; i < 5; i++) {
                if (!DA.GetData(i, ref gh_value)) {
                    // An unread input still advances cnt by three, so later slots stay aligned.
                    // For example, if input 2 is missing, slots 3-5 stay null and input 3 fills
                    // slots 6-8.
                    for (int j = 0; j < 3; j++) {
                        springValues[cnt++] = null;
                    }
                    continue;
                }

                Vector3 value;
                // Inputs 1 and 3 are translational and use the kN_m conversion. Inputs 2 and 4 are
                // rotational and use kNm_rad.
                if (i == 1 || i == 3) {
                    value = lbs_m.toBase(gh_value.Value.Convert());
                }
                else {
                    value = radpm.toBase(gh_value.Value.Convert());
                }

                for (int j = 0; j < 3; j++) {
                    // Copies the X, Y and Z components into three consecutive slots.
                    springValues[cnt++] = value[j];
                }
            }


            List<bool> joint_pattern = new List<bool>();

            // Joins the start pattern and then the end pattern into twelve entries, indexed like
            // springValues.
            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 6; ++j) {
                    joint_pattern.Add(_joints[i][j]);
                }
            }

            List<int> dofIndexes = new List<int>();
            if (DA.GetDataList(5, dofIndexes)) {
                foreach (int ind in dofIndexes) {
                    // A single out-of-range index stops the solve with an error and no output.
                    // Duplicate indices only set the same entry again.
                    if (ind < 0 || ind > 5) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input-plug Dofs-start: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {ind}.");
                        return;
                    }

                    joint_pattern[ind] = true;
                }
            }

            dofIndexes = new List<int>();
            if (DA.GetDataList(6, dofIndexes)) {
                foreach (int ind in dofIndexes) {
                    if (ind < 0 || ind > 5) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input-plug Dofs-end: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {ind}");
                        return;
                    }

                    // End-node indices are shifted by six. For example, index 4 (Ry) sets entry
                    // 10.
                    joint_pattern[ind + 6] = true;
                }
            }

            // Each DOF that is not released loses its stiffness. If its value is not 0, a warning
            // line naming the DOF is added first.
            for (int i = 0; i < 12; ++i) {
                if (!joint_pattern[i]) {
                    if (springValues[i] != 0) {
                        rs_message += $"Stiffness without joint degree of freedom at DOF {Node.dofIndToString(i)}.\n";
                    }

                    springValues[i] = null;
                }
            }

            // The ids are passed as plain strings, with an empty Guid list.
            Joint joint = new Joint(springValues, beam_ids.Select(i => i.Value).ToList(), new List<Guid>());

            // Warnings gathered for all DOFs are reported once, and the joint is still output.
            if (rs_message != string.Empty) {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, rs_message);
            }

            DA.SetData(0, new GH_Joint(joint));
        }

        /// <summary>
        /// When a ValueChanged event is triggered it will be caught by this method.
        /// </summary>
        private void _group_1__valueChanged(Object sender, EventArgs e) {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            // Replaces the start-node pattern and expires the solution so SolveInstance reruns
            // with the new release pattern.
            _joints[0] = group.GetPattern();

            ExpireSolution(true);
        }

        /// <summary>
        /// When a ValueChanged event is triggered it will be caught by this method.
        /// </summary>
        private void _group_2__valueChanged(Object sender, EventArgs e) {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            // Same as the start-node handler, but for the end-node pattern in _joints[1].
            _joints[1] = group.GetPattern();

            ExpireSolution(true);
        }

        /// <summary>
        /// Registered EventHandler for Menu item 'Expand ValueLists'.
        /// </summary>
        private void ExpandValueLists(Object sender, EventArgs e) {
            // Expands the value lists on both DOF inputs and then recomputes so the solution
            // reflects them.
            ValueListUtils.ExpandValueList(this, 5, GH_ValueListMode.CheckList, null);
            ValueListUtils.ExpandValueList(this, 6, GH_ValueListMode.CheckList, null);
            ExpireSolution(true);
        }
    }
}
