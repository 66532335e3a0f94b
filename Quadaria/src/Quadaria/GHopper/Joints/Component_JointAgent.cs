/*
 * Builds a joint definition from a beam selection, connection targets, spring stiffnesses and
 * released degrees of freedom, and outputs it wrapped as a GH_Joint. The released DOFs come from
 * two places: six toggle buttons in the component's extendable menu and the optional Dofs input
 * list. SolveInstance merges the two into one hinge mask and uses that mask to filter the
 * stiffness array. Button changes are stored in _joint and trigger a re-solve, so the menu state
 * is always read through that field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Joints;
using Quadaria.Properties;
using Quadaria.Utilities;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.GHopper.Joints {
    public class Component_JointAgent : GH_ExtendableComponent {
        /// <summary>
        /// Empty fallback identifier passed to ComponentUtilities.GetElementIds when beam inputs
        /// are resolved.
        /// </summary>
        private static string DefaultID = string.Empty;
        /// <summary>
        /// Zero default for both stiffness vectors, so an unconnected Ct or Cr input reads as zero
        /// stiffness.
        /// </summary>
        private static Vector3d default_cvec = new Vector3d(0, 0, 0);

        //=========================================
        private List<bool> _joint = new List<bool>();
        /// <summary>
        /// Placeholder group that Setup replaces with the real six-button group.
        /// </summary>
        private MenuRadioButtonGroup _group = new MenuRadioButtonGroup(-1, string.Empty);
        //======================================================

        /// <summary>
        /// Initializes a new instance of the Component_JointAgent class.
        /// </summary>
        public Component_JointAgent()
          : base(
              Resources._Beam_minus_Joint_minus_Agent_Quadaria3D_,
              Resources._Joint_minus_Agent,
              Resources._SetsAHingeAtTheConnectionOfABeamToAnotherElementOrNode,
              CategoryName.name(), SubCategoryName.joint() ) {
            // Hidden turns off this component's geometry preview in the Rhino viewport.
            Hidden = true;
        }

        #region exposure-override
        public override Guid ComponentGuid =>
          new Guid("E9E5199D-F1FC-412A-B683-AE25F137C07B");
        public override GH_Exposure Exposure =>
          GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon => Resources.BeamJointAgent;
        #endregion

        #region input_output
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // The conversion factory is used here only to put the current stiffness units into the
            // Ct and Cr parameter names and descriptions.
            var cfac = UnitsConversionFactory.Conv();
            var forceper_length_conv = cfac.kN_m();
            var froceper_rad_conv = cfac.kNm_rad();
            // Input 0 takes generic goo so that beams and plain identifiers can both be plugged
            // in; SolveInstance splits them into element and beam ids.
            pManager.AddGenericParameter(
                Resources._Beam_or_Identifier,
                Resources._Beam_or_Id,
                Resources._ListOfIdentifiersOfBeamsToAttachJointTo,
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            pManager.AddTextParameter(
                Resources._ToElementIdentifiers,
                Resources._ToElemIds,
                Resources._ListOfIdentifiersOfBeamsToWhichTheJointShallConnect,
                GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter(
                Resources._ToNodeIndex,
                Resources._ToNodeInd,
                Resources._ListOfIndexesOfNodesToWhichTheJointShallConnect,
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;
            pManager.AddGenericParameter(
                Resources._ToGeometry,
                Resources._ToGeom,
                Resources._ListOfGeometricItems_PointsCurvesLinesPlanesSurfacesBrepsOrMeshes_ToWhichTheJointShallConnect,
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;
            pManager.AddVectorParameter(
                String.Format( Resources._Ct0, forceper_length_conv.unitB),
                Resources._Ct,
                String.Format(Resources._TranslationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge, forceper_length_conv.unitB),
                GH_ParamAccess.item,
                default_cvec);
            Params.Input[4].Optional = true;
            pManager.AddVectorParameter(
                String.Format(Resources._Cr0, froceper_rad_conv.unitB),
                Resources._Cr,
                String.Format(Resources._RotationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge, froceper_rad_conv.unitB),
                GH_ParamAccess.item, default_cvec);
            Params.Input[5].Optional = true;
            // Dofs indexes must lie between 0 and 5; SolveInstance stops with an error on any
            // other value.
            pManager.AddIntegerParameter(
                Resources._Dofs,
                Resources._Dofs,
                Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe,
                GH_ParamAccess.list);
            Params.Input[6].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.RegisterParam(
                new Param_Joint(),
                Resources._Joint,
                Resources._Joint,
                Resources._DefinitionOfAJoint);
        }
        #endregion

        #region solve overrides

        protected override void OnComponentLoaded() {
            // Restores the flag list from the group's stored pattern after loading, so saved
            // button states take effect before the first solve.
            _joint = _group.GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr) {
            // Starts with six false flags, meaning no DOF is released until a button is activated.
            _joint = new List<bool>();
            for (int i = 0; i < 6; i++) {
                _joint.Add( false );
            }
            // MinActive 0 and MaxActive 6 allow any combination of buttons, from none to all six.
            _group =
              new MenuRadioButtonGroup(7, "radiogrp_conditions")
              {
                  Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
                  MaxActive = 6,
                  MinActive = 0
              };
            _group.ValueChanged += _group__valueChanged;
            MenuPanel panel = new MenuPanel(0, "panel_condition") {    Name = "JointSettings",    Header = "Setup for joints"};
            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_condition") {    Name = "Joint definition"};
            menu.Expand();
            string[] Names = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            // Button i maps to flag i, so button order must match the DOF indexes 0 to 5 used in
            // SolveInstance.
            for (int i = 0; i < 6; i++) {
                var button = new MenuRadioButton(i, "radio_" + i.ToString(), Names[i], MenuRadioButton.Alignment.Vertical)
                {
                    Name = Names[i]
                };
                _group.AddButton(button);
            }
            panel.AddControl(_group);
            menu.AddControl(panel);
            attr.AddMenu(menu);
        }
        protected override void BeforeSolveInstance() {
            var names = new List<string>() { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            // Passes input index 6 and the six DOF names in checklist mode, matching the order of
            // the menu buttons.
            ValueListUtils.updateValueLists(this, 6, names, null, GH_ValueListMode.CheckList);
        }
        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu) {
            base.AppendAdditionalComponentMenuItems(menu);
            GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }
        protected override void SolveInstance(IGH_DataAccess DA) {
            string warnings = string.Empty;
            string errors = string.Empty;

            var GooEleIds = new List<IGH_Goo>();
            // GetDataList fills GooEleIds, and its success flag is passed along with the list to
            // GetElementIds.
            var (ElementIds, BeamIds) = ComponentUtilities.GetElementIds(
                DA.GetDataList(
                    0,
                    GooEleIds),
                DefaultID,
                GooEleIds);
            var joint_ids = ElementIds;
            var beam_ids = BeamIds;

            //: Joint definitions
            var  to_elemids = new List<GH_String>();
            DA.GetDataList(1, to_elemids);
            var  to_nodeids = new List<GH_Integer>();
            DA.GetDataList(2, to_nodeids);

            // vicinity definitions
            var to_geom = new List<IGH_Goo>();
            DA.GetDataList(3, to_geom);
            var pts = new List<Point3d>();
            var cus = new List<Curve>();
            var lns = new List<Line>();
            var pns = new List<Plane>();
            var bps = new List<Brep>();
            var sus = new List<Surface>();
            var ms = new List<Mesh>();
            // Items are matched by exact runtime type, so a subclass of one of these goo types
            // falls through to the error message. An invalid GH_Plane is rejected the same way.
            foreach (IGH_Goo subject in to_geom) {
                if( subject.GetType() == typeof(GH_Point) ) {
                    pts.Add(((GH_Point)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Curve)) {
                    cus.Add(((GH_Curve)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Line)) {
                    lns.Add(((GH_Line)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Plane) && ((GH_Plane)subject).IsValid) {
                    pns.Add(((GH_Plane)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Brep)) {
                    bps.Add(((GH_Brep)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Surface)) {
                    // A GH_Surface value is added to the Brep list.
                    bps.Add(((GH_Surface)subject).Value);
                    continue;
                }
                if (subject.GetType() == typeof(GH_Mesh)) {
                    ms.Add(((GH_Mesh)subject).Value);
                    continue;
                }
                // Unsupported items are collected rather than stopping the solve; they are
                // reported as a single error after the joint is built, and the output is still
                // set.
                errors +=
                    $"Cannot deal with input-geometry of type {subject.GetType()?.ToString()} to check for vicinity.\n";
            }

            var unitfac = UnitsConversionFactory.Conv();
            var trans_stiff_conv = unitfac.kN_m();
            var rot_stiff_conv = unitfac.kNm_rad();

            // translational and rotational stiffness
            Double?[] stiffness = new Double?[6];
            GH_Vector gh_vec = null;

            // ind runs across both vector inputs: input 4 (Ct) fills slots 0 to 2 and input 5 (Cr)
            // fills slots 3 to 5. For example, Ct=(10,20,30) and Cr=(1,2,3) give six entries, each
            // converted to base units.
            int ind = 0;
            for (int i = 4; i < 6; i++) {
                // If a vector cannot be read, its three slots stay null and ind still advances by
                // three, so the Cr values always land at indexes 3 to 5.
                if (!DA.GetData(i, ref gh_vec)) {
                    for (int j = 0; j < 3; j++) {
                        stiffness[ind++] = null;
                    }
                    continue;
                 }
                Vector3 vec;
                // ind is 0 while Ct is being processed and 3 for Cr, which selects kN/m conversion
                // for translations and kNm/rad conversion for rotations.
                if (ind < 3) {
                    vec = trans_stiff_conv.toBase(
                        ToSynoRo.Convert(gh_vec.Value));
                } else {
                    vec = rot_stiff_conv.toBase(
                        ToSynoRo.Convert(gh_vec.Value));
                }
                for (int j = 0; j < 3; j++) {
                    stiffness[ind++] = vec[j];
                }
            }

            // The copy keeps the Dofs input from changing the menu-backed _joint list.
            var isHinge = new List<bool>(this._joint);
            var hids = new List<int>();
            if (DA.GetDataList(6, hids)) {
                foreach (int hid in hids) {
                    // An out-of-range index stops the solve with an error, and no joint is output.
                    if (hid < 0 || hid > 5) {
                        this.AddRuntimeMessage(
                            GH_RuntimeMessageLevel.Error,
                            $"Input-plug Dofs: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {hid}.");
                        return;
                    }
                    // Dofs indexes only add releases on top of the menu. For example, Tx toggled
                    // in the menu plus Dofs {2,4} gives the mask [T,F,T,F,T,F].
                    isHinge[hid] = true;
                }
            }

            // Stiffness only applies to released DOFs. For each fixed DOF, a warning is added
            // unless its value is exactly 0.0, and the entry is then set to null. In the mask
            // example, entries 1, 3 and 5 become null.
            for (int i = 0; i < 6; i++) {
                if (!isHinge[i]) {
                    if( stiffness[i] != 0.0) {
                        warnings
                            += $"Stiffness without joint degree of freedom at DOF {Quadaria.Nodes.Node.dofIndToString(i)}.\n";
                    }
                    stiffness[i] = null;
                }
            }

            Vicinity vicinity = null;
            // A Vicinity is created only if at least one of the checked geometry lists holds an
            // item; otherwise null is passed to the JointAgent.
            if (
                pts.Count + cus.Count + lns.Count + pns.Count + bps.Count + ms.Count > 0) {
                vicinity = new Vicinity(pts, cus, lns, pns, bps, sus, ms);
            }

            // The stiffness array has been filtered by the hinge mask before it reaches the
            // JointAgent.
            var jAgent = new JointAgent( 
                stiffness,
                joint_ids,
                beam_ids,
                FromGH.Values(to_elemids),
                FromGH.Values(to_nodeids),
                vicinity);
            // Warnings are collected in one string and reported together as a single runtime
            // message.
            if (warnings != string.Empty) {
                this.AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Warning,
                    warnings);
            }
            if (errors != string.Empty) {
                this.AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    errors);
            }
            DA.SetData(0, new GH_Joint(jAgent));
        }
        #endregion

        #region callbacks
        void _group__valueChanged(object sender, EventArgs e) {
            // Reads the pattern from the sender, stores it in _joint and expires the solution so
            // the new DOF mask is used right away.
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            _joint = group.GetPattern();
            this.ExpireSolution(true);
        }
        void ExpandValueLists(object sender, EventArgs e) {
            // Passes the same input index 6 and checklist mode as BeforeSolveInstance, then
            // re-solves.
            ValueListUtils.ExpandValueList(
                this,
                6,
                GH_ValueListMode.CheckList,
                null
            );
            ExpireSolution(true);
        }
        #endregion

    }
}
