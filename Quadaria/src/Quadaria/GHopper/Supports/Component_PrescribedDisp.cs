/*
 * Builds one prescribed-displacement support per solve from these inputs: a node index or point,
 * an optional orientation plane, a load-case name, translation and rotation vectors, and a set of
 * fixed degrees of freedom. Six toggle buttons created in Setup supply the fixed degrees of
 * freedom. Their pattern is copied into degOfFreedom when the component loads and whenever a
 * button changes, and each change also triggers a new solution. SolveInstance copies that mask and
 * adds any indexes from the Dofs plug. It converts units and creates the Support through either
 * the index path or the point path. Input 5 is the Dofs plug throughout; BeforeSolveInstance and
 * the menu item keep a checklist value list on it in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities.UIWidgets.MenuTypes;
using Quadaria.Supports;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Supports {
    /// <summary>
    /// This Grasshopper Component adds a support boundary condition to a model.
    /// The supported degrees of freedom as well as the load case reacting to the
    /// boundary condition can be specified by the user.
    /// </summary>
    public class Component_PrescribedDisp : GH_ExtendableComponent {
        /// <summary>
        /// Used both as the default value of the load-case plug and as the starting value before
        /// that plug is read, so an unconnected plug yields this name.
        /// </summary>
        private const string DefaultLoadCase = "LC0";
        /// <summary>
        /// Six flags indexed 0 to 5 as Tx, Ty, Tz, Rx, Ry, Rz, the same indexes as the buttons and
        /// the Dofs plug; the button handler writes it and SolveInstance only reads a copy of it.
        /// </summary>
        private List<bool> degOfFreedom;
        /// <summary>
        /// Created in Setup; OnComponentLoaded and the ValueChanged handler read its pattern, so
        /// Setup must have run before either of them uses it.
        /// </summary>
        private MenuRadioButtonGroup _group;

        /// <summary>
        /// Contructor: Initializes basic information of the Grasshopper component.
        /// </summary>
        public Component_PrescribedDisp()
          : base(Quadaria.Properties.Resources
                     ._PrescribedDisplacement_Quadaria3D_,
                 Quadaria.Properties.Resources._PreDisp,
                 Quadaria.Properties.Resources
                     ._PrescribesDisplacementsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesSelectTranslations_or_,
                 CategoryName.name(),
                 SubCategoryName.load()) {
      // Turns off the viewport preview of this component's output by default.
      Hidden = true;
    }

        /// <summary>
        /// Specifying the GUID.
        /// </summary>
        public override Guid ComponentGuid =>
            new Guid("F77FFF68-5E8B-40FA-809E-46B729020EBA");

        /// <summary>
        /// Specifying tab ordering
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Specifying the nodeIcon 
        /// </summary>
        protected override Bitmap Icon => Quadaria.Properties.Resources
      .PrescribedDisplacement;

        /// <summary>
        /// Creates input plugs into the Grasshopper component and specifying which input
        /// parameters are optional and which ones are required.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // The unitB text of this conversion object labels the translation plug, and
            // SolveInstance converts translations with the same factory, so label and conversion
            // stay consistent.
            var unit = UnitsConversionFactory.Conv().m();
            pManager.AddGenericParameter(
                Quadaria.Properties.Resources
                        ._Position_or_Node_minus_Index,
          Quadaria.Properties.Resources._Pos_or_Ind,
          Quadaria.Properties.Resources._IndexesOrCoordinatesOfNodes,
          GH_ParamAccess.item);
            pManager.AddPlaneParameter(
                Quadaria.Properties.Resources._Plane,
        Quadaria.Properties.Resources._Plane,
        Quadaria.Properties.Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem,
        GH_ParamAccess.item);
            // Params.Input indexes follow registration order, so index 1 is the plane; reordering
            // inputs means updating these indexes and the GetData indexes in SolveInstance
            // together.
            Params.Input[1].Optional = true;

            // Registered with DefaultLoadCase as its persistent default.
            pManager.AddTextParameter(
                Quadaria.Properties.Resources._Load_minus_Case,
          Quadaria.Properties.Resources._LCase,
          Quadaria.Properties.Resources
                      ._NameOfLoad_minus_CaseOnWhichTheDisplacementBoundaryConditionApplies_minus_1MeansForAllLoadCases,
          GH_ParamAccess.item,
          DefaultLoadCase);
            Params.Input[2].Optional = true;

            // The plug name embeds the unit string through the format placeholder, so the
            // displayed name follows the active unit.
            string t = string.Format(Quadaria.Properties.Resources
                .    _Translation0,
        unit.unitB);

            pManager.AddVectorParameter(t, Quadaria.Properties.Resources._Trans,
        string.Format(Quadaria.Properties.Resources
              ._PrescribesTranslationOfPoint0,
        unit.unitB),
          GH_ParamAccess.item );

            Params.Input[3].Optional = true;
            pManager.AddVectorParameter(
                Quadaria.Properties.Resources._RotationDeg,
        Quadaria.Properties.Resources._Rot,
        Quadaria.Properties.Resources
                    ._PrescribedRotationAboutSpecifiedAxisDeg,
        GH_ParamAccess.item);
            Params.Input[4].Optional = true;

            // This list plug sits at index 5, which BeforeSolveInstance, ExpandValueLists and
            // SolveInstance all hard-code.
            pManager.AddIntegerParameter(
                Quadaria.Properties.Resources._Dofs,
          Quadaria.Properties.Resources._Dofs,
        Quadaria.Properties.Resources
                      ._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box,
          GH_ParamAccess.list);
            Params.Input[5].Optional = true;

        }

        /// <summary>
        /// Creates output plugs into the Grasshopper component.
        /// </summary>
        protected override void RegisterOutputParams(
            GH_OutputParamManager pManager) {
            // Single output carrying the support wrapped as GH_Support.
            pManager.RegisterParam(new Param_Support(),
      Quadaria.Properties.Resources._Support,
      Quadaria.Properties.Resources._Supp,
      Quadaria.Properties.Resources._OutputSupport_S_);
    }
        
        ///<summary>
        ///Called when the component is loaded.
        ///</summary>
        protected override void OnComponentLoaded() {
            // Replaces the all-false list from Setup with the buttons' current pattern, so the
            // solve uses the state the buttons show.
            degOfFreedom = _group.GetPattern();
        }

        ///<summary>
        ///This function adds UI elements to the extendable component.
        ///</summary>
        protected override void Setup(
            GH_ExtendableComponentAttributes attr) {
    // Starts with six false flags, so nothing is fixed until a button is pressed or the Dofs plug
    // supplies indexes.
    degOfFreedom = new List<bool>();
            for (int i = 0; i < 6; i++) {
                degOfFreedom.Add(false);
            }

            GH_ExtendableMenu menu_conditions =
                new GH_ExtendableMenu(0, "menu_conditions") {
                                                                Name =
                                                                    "Conditions"
                                                            };
            menu_conditions.Expand();

            MenuPanel panel_conditions =
                new MenuPanel(0, "panel_conditions") {
                                                         Name =
                                                             "SupportSettings",
                                                         Header =
                                                             "Setup for support"
                                                     };

            // MinActive 0 and MaxActive 6 let any combination, from none to all six buttons, be
            // active at once, so the group acts as independent toggles.
            _group = new MenuRadioButtonGroup(7, "radiogrp_conditions") {
                                                                            Direction =
                                                                                MenuRadioButtonGroup.
                                                                                    LayoutDirection.
                                                                                    Horizontal
                                                                        };

            // Keeps degOfFreedom in sync with the buttons and re-solves on every change.
            _group.ValueChanged += _group__valueChanged;
            _group.MaxActive = 6;
            _group.MinActive = 0;
            // The first constructor argument is the degree-of-freedom index; for example btn_rx
            // with index 3 corresponds to dof[3].
            MenuRadioButton btn_tx = new MenuRadioButton(0, "radio_tx", "Tx", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Translational support in X-direction"
                                                                              };
            MenuRadioButton btn_ty = new MenuRadioButton(1, "radio_ty", "Ty", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Translational support in Y-direction"
                                                                              };
            MenuRadioButton btn_tz = new MenuRadioButton(2, "radio_tz", "Tz", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Translational support in Z-direction"
                                                                              };
            MenuRadioButton btn_rx = new MenuRadioButton(3, "radio_rx", "Rx", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Rotational support about the X-direction"
                                                                              };
            MenuRadioButton btn_ry = new MenuRadioButton(4, "radio_ry", "Ry", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Rotational support about the Y-direction"
                                                                              };
            MenuRadioButton btn_rz = new MenuRadioButton(5, "radio_rz", "Rz", MenuRadioButton.Alignment.Vertical) {
                                                                                  Name
                                                                                      =
                                                                                      "Rotational support about the Z-direction"
                                                                              };

            // Buttons are added in index order 0 to 5, the same order as the flags in
            // degOfFreedom.
            _group.AddButton(btn_tx);
            _group.AddButton(btn_ty);
            _group.AddButton(btn_tz);
            _group.AddButton(btn_rx);
            _group.AddButton(btn_ry);
            _group.AddButton(btn_rz);

            panel_conditions.AddControl(_group);
            menu_conditions.AddControl(panel_conditions);
            // Attaching the menu to the component attributes is what makes the buttons visible on
            // the canvas.
            attr.AddMenu(menu_conditions);
        }

        /// <summary>
        /// Before solving updating the ValueList on the input plug
        /// for the degrees of freedom.
        /// </summary>
        protected override void BeforeSolveInstance() {
            // Labels are in index order, so checklist item k stands for degree of freedom k.
            List<string> ValueListValues =
                new List<string> {"Tx", "Ty", "Tz", "Rx", "Ry", "Rz"};

            // Refreshes value lists on plug 5 in checklist mode before each solve, so their items
            // match the six labels above.
            ValueListUtils.updateValueLists(this, 5, ValueListValues, null, GH_ValueListMode.CheckList);
        }

        /// <summary>
        /// Appends an additional menu item to the displayed componenet menu.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(
            ToolStripDropDown menu) {
            base.AppendAdditionalComponentMenuItems(menu);
            // The added item runs ExpandValueLists.
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA) {
            // get support position input data
            IGH_Goo support_position = null;
            // Plug 0 is read as generic goo because it can hold either a node index or a point;
            // which one is decided further below.
            DA.GetData(0, ref support_position);
            // When no position arrives, the solve ends with no output and no message.
            if (support_position == null) {
                return;
            }

            // get plane input data
            GH_Plane supportCoSysInput = new GH_Plane(
                ToRhino.Convert(
                    Quadaria.Geometry.Plane3.Default));
            // The plane is pre-filled with the global default, so an unconnected plug leaves that
            // default in place.
            DA.GetData(1, ref supportCoSysInput);
            // An invalid plane is not fatal: it is swapped for the global default and reported
            // only as a remark.
            if (!supportCoSysInput.IsValid) {
                supportCoSysInput =
                    new GH_Plane(ToRhino.Convert(Quadaria.Geometry.Plane3
                        .Default));
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
                                  "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
            }

            string lcname = DefaultLoadCase;
            DA.GetData(2, ref lcname);
            string lcMessage = null;
            MessageLevel lcMessageLevel = default(MessageLevel);

            // The checked name replaces the raw input; an error stops the solve, a remark is
            // shown, and any other level passes without a message.
            lcname = Utils.CheckedLCInput(lcname, out lcMessage, out lcMessageLevel);
            if (lcMessageLevel != MessageLevel.mlError) {
                if (lcMessageLevel == MessageLevel.mlRemark) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, lcMessage);
                }
            } else {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcMessage);
                return;
            }

            // When plug 3 is empty, the default-constructed vector is passed on unchanged.
            GH_Vector translation = new GH_Vector();
            DA.GetData(3, ref translation); // optional data

            GH_Vector rotation = new GH_Vector();
            DA.GetData(4, ref rotation); // optional data

            // The mask is copied so that plug indexes affect only this solve and never the button
            // state; for example, with Tx pressed and Dofs [2, 3], dof marks Tx, Tz and Rx as
            // fixed.
            List<bool> dof = new List<bool>(degOfFreedom);
            List<int> dofinput = new List<int>();
            // Indexes only add fixed degrees of freedom; they cannot clear one already chosen with
            // a button, and duplicates simply set the same flag again.
            if (DA.GetDataList(5, dofinput)) {
                foreach (var i in dofinput) {
                    // The first index outside 0 to 5, such as 6 or -1, stops the solve with an
                    // error and no output, even if earlier indexes were valid.
                    if (i < 0 || i > 5) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                          $"Input-plug Dofs: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {i}.");

                        return;
                    }

                    dof[i] = true;
                }
            }

            // The translation is entered in the displayed unit and converted to base units by
            // toBase before it reaches the Support.
            Vector3 translationQuadariaConptr =
                UnitsConversionFactory.Conv().m().toBase(
                    ToSynoRo.Convert(translation.Value));
            // The rotation plug is labelled in degrees; all three components are scaled by the
            // single factor Utils.ToRad(1) before use.
            Vector3 rotationQuadariaConptr =
                Utils.ToRad(1) *
                ToSynoRo.Convert(rotation.Value);
            int nodeIndex = 0;
            Point3 supportPosition = new Point3();

            Support support;
            // The index conversion is tried first, so a value that converts to an integer is
            // treated as a node index; only if that fails is a point conversion attempted.
            if (GHUtils.convert(
                    support_position,
                    ref nodeIndex)) // is the support position input an index?
            {
                // create the support using the position input "index"
                support = new Support(
                    nodeIndex,
                    dof,
                    ToSynoRo.Convert(
                        supportCoSysInput.Value),
                    translationQuadariaConptr,
                    rotationQuadariaConptr,
                    lcname);
            } else if (GHUtils.convert(
                           support_position,
                           ref supportPosition)) // is the support position input a point?
            {
                // create the support using the position input "position"
                support = new Support(
                    supportPosition,
                    dof,
                    ToSynoRo.Convert(
                        supportCoSysInput.Value),
                    translationQuadariaConptr,
                    rotationQuadariaConptr,
                    lcname);
            } else {
                // The iteration number identifies which item in a list of inputs failed to
                // convert.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                  "Support " + DA.Iteration.ToString() +
                                  ": Input plug Index: could not convert values to integers or vectors.");
                return;
            }

            // set output
            DA.SetData(0, new GH_Support(support));
        }

        /// <summary>
        /// Handle changes of boundary conditions default orientation.
        /// </summary>
        private void _group__valueChanged(object sender, EventArgs e) {
            // The cast assumes the sender is a MenuRadioButtonGroup; in this class only _group
            // subscribes to this handler.
            MenuRadioButtonGroup sen = (MenuRadioButtonGroup) sender;
            degOfFreedom = sen.GetPattern();
            // Expiring with recompute makes the new mask take effect immediately.
            ExpireSolution(true);
        }

        /// <summary>
        /// Handles clicking the componentmenu item.
        /// </summary>
        private void ExpandValueLists(object sender, EventArgs e) {
            // Expands the value list on plug 5 in checklist mode, then re-solves so the expanded
            // list's selection is used.
            ValueListUtils.ExpandValueList(this, 5, GH_ValueListMode.CheckList, null);
            ExpireSolution(true);
        }
    }
}
