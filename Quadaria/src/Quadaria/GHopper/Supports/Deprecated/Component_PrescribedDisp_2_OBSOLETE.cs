/*
 * Builds a support that prescribes translations and rotations at one node, picked by node index or
 * by coordinates, for a single load case. The six degrees of freedom come from two sources that
 * are combined with OR. One is the Tx..Rz toggle group built in Setup and cached in degOfFreedom.
 * The other is the Dofs input, whose indices switch on extra entries in a per-solve copy of that
 * list. SolveInstance reads the inputs, converts units and angles, and emits one GH_Support per
 * iteration, or none if any input fails validation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Quadaria.Properties;

namespace Quadaria.GHopper.Supports.Deprecated
{
    public class Component_PrescribedDisp_2_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Used both as the registered default of the load-case input and as the starting value
        /// before GetData, so an unset input resolves to the same name either way.
        /// </summary>
        private const string DefaultLoadCase = "LC0";
        /// <summary>
        /// Six flags ordered Tx, Ty, Tz, Rx, Ry, Rz, matching the Dofs index convention 0..5; kept
        /// in sync with the toggle group by OnComponentLoaded and the ValueChanged handler.
        /// </summary>
        private List<bool> degOfFreedom;
        private MenuRadioButtonGroup _group;

        public Component_PrescribedDisp_2_OBSOLETE()
            : base(
              Properties.Resources._PrescribedDisplacement_Quadaria3D_,
              Properties.Resources._PreDisp,
              Properties.Resources._PrescribesDisplacementsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesSelectTranslations_or_,
              CategoryName.name(),
              SubCategoryName.load()
            )
        {
            this.Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("F77FFF68-5E8B-40FA-809E-46B729020EBA");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.PrescribedDisplacement;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitConversion unit = Quadaria.Utilities.UnitsConversionFactory.Conv().m();
            pManager.AddGenericParameter(Properties.Resources._Position_or_Node_minus_Index, Properties.Resources._Pos_or_Ind, Properties.Resources._IndexesOrCoordinatesOfNodes, GH_ParamAccess.item);
            pManager.AddPlaneParameter(Quadaria.Properties.Resources._Plane, Quadaria.Properties.Resources._Plane, Quadaria.Properties.Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem,
              GH_ParamAccess.item);
            // Inputs 1 to 5 are optional, so a bare position or index is enough; each optional
            // input then falls back to the default set before its GetData call.
            Params.Input[1].Optional = true;
            pManager.AddTextParameter(Properties.Resources._Load_minus_Case, Properties.Resources._LCase, Properties.Resources._NameOfLoad_minus_CaseOnWhichTheDisplacementBoundaryConditionApplies_minus_1MeansForAllLoadCases,
              GH_ParamAccess.item, DefaultLoadCase);
            Params.Input[2].Optional = true;
            pManager.AddVectorParameter(String.Format(Properties.Resources._Translation0, unit.unitB), Properties.Resources._Trans, String.Format(Properties.Resources._PrescribesTranslationOfPoint0, unit.unitB),
              GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            pManager.AddVectorParameter(Properties.Resources._RotationDeg, Properties.Resources._Rot, Properties.Resources._PrescribedRotationAboutSpecifiedAxisDeg,
              GH_ParamAccess.item);
            Params.Input[4].Optional = true;
            pManager.AddIntegerParameter(Quadaria.Properties.Resources._Dofs, Quadaria.Properties.Resources._Dofs, Properties.Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box,
              GH_ParamAccess.list);
            Params.Input[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Support(), Properties.Resources._Support, Properties.Resources._Supp, Properties.Resources._OutputSupport_S_);
        }


        /// <summary>
        /// Needs Setup to have run first, since _group is only created there; it reloads the cached
        /// flags from the restored toggle state.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            degOfFreedom = _group.GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Starts with all six flags false, so until the user toggles something only the Dofs
            // input can switch degrees of freedom on.
            degOfFreedom = new List<bool>();
            for (int i = 0; i < 6; i++)
            {
                degOfFreedom.Add(false);
            }

            GH_ExtendableMenu menu_conditions = new GH_ExtendableMenu(0, @"menu_conditions")
            { Name = @"Conditions" };
            menu_conditions.Expand();

            MenuPanel panel_conditions = new MenuPanel(0, @"panel_conditions")
            { Name = "SupportSettings", Header = "Setup for support" };

            _group = new MenuRadioButtonGroup(7, @"radiogrp_conditions")
            { Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal };
            _group.ValueChanged += this._group__valueChanged;
            // With MinActive 0 and MaxActive 6, any combination of the six buttons, from none to
            // all, is allowed.
            _group.MaxActive = 6;
            _group.MinActive = 0;

            // The button indices 0..5 follow the same order as the Dofs indices and degOfFreedom,
            // so pattern position d and Dofs value d mean the same axis.
            MenuRadioButton tx = new MenuRadioButton(0, @"radio_tx", "Tx", MenuRadioButton.Alignment.Vertical)
            { Name = @"Translational support in X-direction" };
            MenuRadioButton ty = new MenuRadioButton(1, @"radio_ty", "Ty", MenuRadioButton.Alignment.Vertical)
            { Name = @"Translational support in Y-direction" };
            MenuRadioButton tz = new MenuRadioButton(2, @"radio_tz", "Tz", MenuRadioButton.Alignment.Vertical)
            { Name = @"Translational support in Z-direction" };
            MenuRadioButton rx = new MenuRadioButton(3, @"radio_rx", "Rx", MenuRadioButton.Alignment.Vertical)
            { Name = @"Rotational support about the X-direction" };
            MenuRadioButton ry = new MenuRadioButton(4, @"radio_ry", "Ry", MenuRadioButton.Alignment.Vertical)
            { Name = @"Rotational support about the Y-direction" };
            MenuRadioButton rz = new MenuRadioButton(5, @"radio_rz", "Rz", MenuRadioButton.Alignment.Vertical)
            { Name = @"Rotational support about the Z-direction" };

            _group.AddButton(tx);
            _group.AddButton(ty);
            _group.AddButton(tz);
            _group.AddButton(rx);
            _group.AddButton(ry);
            _group.AddButton(rz);

            panel_conditions.AddControl(_group);

            menu_conditions.AddControl(panel_conditions);

            attr.AddMenu(menu_conditions);
        }

        protected override void BeforeSolveInstance()
        {
            // Runs before each solve so the value list wired to input 5 offers exactly the six
            // labels, in checklist mode, in index order 0..5.
            ValueListUtils.updateValueLists(this, 5, new List<string>
        {
            "Tx","Ty","Tz","Rx","Ry","Rz"
        }, null, GH_ValueListMode.CheckList);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            Menu_AppendItem(menu, "Expand ValueLists", new EventHandler(ExpandValueLists));
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            IGH_Goo node = null;
            DA.GetData<IGH_Goo>(0, ref node);
            // A missing position or index ends the iteration without output or message.
            if (node == null) return;

            // GetData leaves this global-system plane in place when input 1 is empty. An invalid
            // supplied plane is swapped back to the same default with a warning.
            GH_Plane ghpln = new GH_Plane(Geometry.ToRhino.Convert(Plane3.Default));
            DA.GetData<GH_Plane>(1, ref ghpln);
            if (!ghpln.IsValid)
            {
                ghpln = new GH_Plane(Geometry.ToRhino.Convert(Plane3.Default));
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
            }

            var lcase = DefaultLoadCase;
            DA.GetData(2, ref lcase);
            string message;
            MessageLevel messageType;
            // The load-case name is validated. A warning still lets the support be built, but an
            // error stops this iteration before any output is set.
            lcase = Utils.CheckedLCInput(lcase, out message, out messageType);
            switch (messageType)
            {
                case MessageLevel.msg_warning: AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message); break;
                case MessageLevel.msg_error: AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message); return;
            }

            GH_Vector t = new GH_Vector();
            DA.GetData(3, ref t);

            GH_Vector r = new GH_Vector();
            DA.GetData(4, ref r);

            // Copies the cached flags so the Dofs entries only affect this iteration; setting them
            // on degOfFreedom itself would carry them into later iterations and solves.
            List<bool> dof = new List<bool>(degOfFreedom);
            List<int> changed_dof = new List<int>();
            // The foreach is the if's only body, so an empty or missing Dofs input leaves the copy
            // unchanged. Every index must be 0..5. The first bad one, for example 6, reports an
            // error and emits nothing. Duplicates just set the same flag again.
            if (DA.GetDataList(5, changed_dof))

                foreach (int d in changed_dof)
                {
                    if (d < 0 || d > 5)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input-plug Dofs: degree of freedom index is out of range. " +
                          $"Should be >=0 and <=5. Found index to be {d}.");
                        return;
                    }
                    dof[d] = true;
                }

            // The translation is read in the length unit shown in the input's name and converted
            // to base units before it reaches the support.
            Vector3 t_in = UnitsConversionFactory.Conv().m()
              .toBase(Geometry.ToSynoRo.Convert(t.Value));

            // a multiplikation with 1 deg should transform it to rad
            Vector3 r_in = Utils.ToRad((double)1) * Geometry.ToSynoRo.Convert(r.Value);

            // The index conversion is tried first, so input that converts to an integer is treated
            // as a node index and only other input is tried as coordinates.
            int index = 0;
            Point3 node_coord = new Point3();

            Support ghsupp = null;
            if (GHUtils.convert(node, ref index))
                ghsupp = new Support(
                  index, dof,
                  Geometry.ToSynoRo.Convert(ghpln.Value),
                  t_in, r_in, lcase);
            else if (GHUtils.convert(node, ref node_coord))
                ghsupp = new Support(
                  node_coord, dof,
                  Geometry.ToSynoRo.Convert(ghpln.Value),
                  t_in, r_in, lcase);
            else
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Support {DA.Iteration}: Input plug Index: could not convert values to integers or vectors.");
                return;
            }

            DA.SetData(0, new GH_Support(ghsupp));
        }

        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup radiogrp = (MenuRadioButtonGroup)sender;
            degOfFreedom = radiogrp.GetPattern();
            // Expiring the solution recomputes with the new toggle pattern, so the output follows
            // the menu immediately.
            ExpireSolution(true);
        }

        private void ExpandValueLists(object sender, EventArgs e)
        {
            // Expands the list wired to input 5 in checklist mode, then recomputes so the expanded
            // selection is used.
            ValueListUtils.ExpandValueList(this, 5, GH_ValueListMode.CheckList, null);
            ExpireSolution(true);
        }
    }
}
