/*
 * Builds a Grasshopper component that turns user choices into a CroSec_Joint, a cross-section
 * object that releases degrees of freedom at the start and end nodes of the listed beams and can
 * give them spring stiffnesses. The released DOFs come from two sources. One is two rows of six
 * check-boxes, built in Setup and copied into _joints by the change handlers. The other is the
 * Dofs-start and Dofs-end integer inputs. SolveInstance merges both sources into one twelve-entry
 * hinge mask, converts the four stiffness vectors to base units, keeps only the stiffnesses of
 * released DOFs and outputs the joint with the given element identifiers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Supports;
using Quadaria.Utilities.UIWidgets;
using Rhino.Geometry;

namespace Quadaria.CrossSections.GUI
{
    /// <summary>
    /// This class implements a gh component that allows a user to
    /// generate a joint specification for the given selected
    /// beams.
    /// </summary>
    public class Component_CroSec_Joint : GH_ExtendableComponent
    {
        /// <summary>
        /// Default element identifier; with nothing connected, the joint is given this single
        /// identifier.
        /// </summary>
        static string default_beamId = "";
        /// <summary>
        /// A zero default stiffness means an unconnected stiffness input still gives numbers,
        /// namely zero springs on any released DOF.
        /// </summary>
        static Vector3d default_cvec = new Vector3d( 0, 0, 0);

        /// <summary>
        /// Check-box state per node: index 0 is the start node and 1 the end node, each with six
        /// flags in the order Tx, Ty, Tz, Rx, Ry, Rz. It is filled in Setup and replaced whenever a
        /// group reports a change.
        /// </summary>
        List<bool>[] _joints = new List<bool>[2];
        /// <summary>
        /// Radio-button groups behind _joints, in the same start/end order.
        /// </summary>
        MenuRadioButtonGroup[] _groups = new MenuRadioButtonGroup[2];

        public Component_CroSec_Joint()
            : base("Beam-Joints (quadaria)", "Beam-Joints", "Add hinges at the end-points of beams.",
            "Quadaria", "Cross Section")
        {
            this.Hidden = true;
        }

        protected override void RegisterInputParams
            ( GH_Component.GH_InputParamManager pManager )
        {
            // Here the conversion objects only supply the unit labels (unitB) shown in the input
            // names; the values are converted in SolveInstance.
            Utilities.UnitsConversionFactory convFact = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion N_mmToN_m = convFact.kN_m();
            Utilities.UnitConversion Nmm_radToNm_rad = convFact.kNm_rad();

            pManager.AddTextParameter("Element Identifiers", "ElemIds",
                "List of identifiers of beams to attach joint to", GH_ParamAccess.list, default_beamId);
            Params.Input[0].Optional = true;

            // Inputs 1 to 4 are read by SolveInstance's loop j = 1..4 in this order, so this
            // registration order fixes where each vector lands in the stiffness array.
            pManager.AddVectorParameter("Ct "+ N_mmToN_m.unitB+ " at starting-node", "Ct-start",
                "Translational spring stiffness " + N_mmToN_m.unitB + " at starting-node of beam." +
                "Values take effect if corresponding DOF is set to hinge.",
                GH_ParamAccess.item, default_cvec);
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter("Cr " + Nmm_radToNm_rad.unitB + " at starting-node", "Cr-start",
                "Rotational spring stiffness " + Nmm_radToNm_rad.unitB + " at starting-node of beam." +
                "Values take effect if corresponding DOF is set to hinge.",
                GH_ParamAccess.item, default_cvec);
            Params.Input[2].Optional = true;

            pManager.AddVectorParameter("Ct " + N_mmToN_m.unitB + " at end-node", "Ct-end",
                "Translational spring stiffness " + N_mmToN_m.unitB + " at end-node of beam." +
                "Values take effect if corresponding DOF is set to hinge.",
                GH_ParamAccess.item, default_cvec);
            Params.Input[3].Optional = true;
            pManager.AddVectorParameter("Cr " + Nmm_radToNm_rad.unitB + " at end-node", "Cr-end",
                "Rotational spring stiffness " + Nmm_radToNm_rad.unitB + " at end-node of beam." +
                "Values take effect if corresponding DOF is set to hinge.",
                GH_ParamAccess.item, default_cvec);
            Params.Input[4].Optional = true;

            // Indices 0 to 5 map straight onto hinge positions 0 to 5; SolveInstance rejects any
            // index outside that range.
            pManager.AddIntegerParameter("Dofs-start", "Dofs-start",
            "List of degree of freedom indexes (0:tx, 1:ty, 2:tz, 3:rx, 4:ry, 5:rz) to be released at " +
            "starting-node in addition to those selected via check-boxes.", GH_ParamAccess.list );
            Params.Input[5].Optional = true;

            pManager.AddIntegerParameter("Dofs-end", "Dofs-end",
            "List of degree of freedom indexes (0:tx, 1:ty, 2:tz, 3:rx, 4:ry, 5:rz) to be released at " +
            "starting-node in addition to those selected via check-boxes.", GH_ParamAccess.list);
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams
            ( GH_Component.GH_OutputParamManager pManager )
        {
            pManager.RegisterParam(new Param_CrossSection(), "Joint", "Joint", "Definition of a joint.");
        }

        // copies current settings to the node just loaded from file
        protected override void OnComponentLoaded()
        {
            // Refreshes _joints from the groups so the flags used by SolveInstance match the
            // check-boxes; this relies on Setup having already created both groups.
            _joints[0] = _groups[0].GetPattern();
            _joints[1] = _groups[1].GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Layout constanst
            int yOffset = 13;
            int lineheight = 15;
            int linespace = 15;
            int topmargin = 5;
            int rightmargin = 17;

            attr.MinWidth = 112;

            for (int i = 0; i < 2; i++)
            {
                // All six flags start false, so a new component releases nothing until a box is
                // ticked or a Dofs input is given.
                _joints[i] = new List<bool>();
                for (int j = 0; j < 6; j++)
                    _joints[i].Add(false);

                _groups[i] = new MenuRadioButtonGroup();
                // With MaxActive 6 and MinActive 0, each group allows any combination of its six
                // boxes, from none to all.
                _groups[i].MaxActive = 6;
                _groups[i].MinActive = 0;
            }
            _groups[0]._valueChanged += _group_0__valueChanged;
            _groups[1]._valueChanged += _group_1__valueChanged;

            GH_MenuPanel panel = new GH_MenuPanel();

            // WARNING: These pivot offsets mimic the GH source code. Change
            // them if the structure of the extendable menus change!
            panel.Pivot = new PointF(3, yOffset + topmargin);
            // With the constants above, the panel is 4·15 + 2·15 + 2·5 = 100 units high and the
            // menu 100 + 10 − 2 = 108.
            panel.Height = 4 * lineheight + 2 * linespace + 2 * topmargin;
            panel.AdjustWidth = true;
            panel.Name = "JointSettings";
            panel.Header = "Setup for joints";

            GH_ExtendableMenu menu = new GH_ExtendableMenu();
            menu.Name = "Joint definitions";
            menu.Height = panel.Height + 2 * topmargin - 2;
            menu.Expand();

            int xOffset = 9;
            string[] labels = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
            string[] blocklabels = { "Starting node", "End node" };

            for (int i = 0; i < 2; i++)
            {
                MenuStaticText stext = new MenuStaticText();
                stext.Text = blocklabels[i];
                // Each node block sits 2·15 + 15 = 45 units below the previous one: block titles
                // at y 5 and 50, DOF labels at 20 and 65, boxes at 35 and 80.
                stext.Pivot = new PointF(xOffset, topmargin + i * (2 * lineheight + linespace));
                panel.AddControl(stext);

                for (int j = 0; j < 6; j++)
                {
                    MenuStaticText label = new MenuStaticText();
                    label.Text = labels[j];
                    // Columns are 17 units apart starting at x 9; each box sits 3 units to the
                    // right of its label.
                    label.Pivot = new PointF(xOffset + j * rightmargin, lineheight + topmargin + i * (2 * lineheight + linespace));

                    MenuRadioButton box = new MenuRadioButton(10, 10);
                    box.Name = labels[j];
                    box.Pivot = new PointF(3 + xOffset + j * rightmargin, lineheight + topmargin + linespace + i * (2 * lineheight + linespace));

                    // SolveInstance reads the group pattern by DOF index, so the order in which
                    // buttons are added here decides which flag stands for which DOF.
                    _groups[i].AddButton(box);

                    panel.AddControl(label);
                }
                panel.AddControl(_groups[i]);
            }
            menu.AddControl(panel);
            attr.AddMenu(menu);
        }

        /// <summary>
        /// Stores the new start-node pattern and expires the solution so that SolveInstance runs
        /// again with it.
        /// </summary>
        private void _group_0__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = ((MenuRadioButtonGroup)sender);
            _joints[0] = group.GetPattern();
            ExpireSolution(true);
        }

        /// <summary>
        /// Same as the start-node handler, for the end-node row.
        /// </summary>
        private void _group_1__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = ((MenuRadioButtonGroup)sender);
            _joints[1] = group.GetPattern();
            ExpireSolution(true);
        }

        protected override void SolveInstance
            ( Grasshopper.Kernel.IGH_DataAccess DA )
        {
            List<GH_String> ghids = new List<GH_String>();
            // Without element identifiers, nothing is output.
            if (!DA.GetDataList(0, ghids)) return;

            double?[] addCroDis = new double?[12];
            GH_Vector ghvec = null;
            int I = 0;

            Utilities.UnitsConversionFactory convFact =
                Utilities.UnitsConversionFactories.Conv();

            Utilities.UnitConversion N_mmToN_m = convFact.kN_m();
            Utilities.UnitConversion Nmm_radToNm_rad = convFact.kNm_rad();

            // extract stiffness data
            for (int j = 1; j < 5; j++)
            {
                if ( !DA.GetData(j, ref ghvec) )
                {
                    for (int i = 0; i < 3; i++) addCroDis[I++] = null;
                }
                else
                {
                    Vector3d stiffness;
                    // Inputs 1 and 3 are translational and use the force-per-length conversion;
                    // inputs 2 and 4 are rotational.
                    if (j == 1 || j == 3) stiffness = N_mmToN_m.toBase(ghvec.Value);
                    else stiffness = Nmm_radToNm_rad.toBase(ghvec.Value);

                    for (int i = 0; i < 3; i++)
                        addCroDis[I++] = stiffness[i];
                }
            }

            // Hinge mask from the check-boxes: entries 0–5 come from the start-node row and
            // entries 6–11 from the end-node row.
            List<bool> hinge = new List<bool>();
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 6; j++)
                    hinge.Add(_joints[i][j]);

            // extract degree of freedom data
            List<int> dofs = new List<int>();
            // Extra start-node releases are added to the mask. For example, Dofs-start = {3} sets
            // hinge[3], which releases Rx even if its box is unticked.
            if ( DA.GetDataList(5, dofs) )
                foreach (var dof in dofs)
                {
                    if (dof < 0 || dof > 5)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input-plug Dofs-start: " +
                            "degree of freedom index is out of range. Should be >=0 and <=5. " +
                            "Found index to be " + dof + ".");
                        // An out-of-range index stops the solve with an error, and no output is
                        // set.
                        return;
                    }
                    hinge[dof] = true;
                }

            if ( DA.GetDataList(6, dofs) )
                foreach (var dof in dofs)
                {
                    if (dof < 0 || dof > 5)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input-plug Dofs-end: " +
                            "degree of freedom index is out of range. Should be >=0 and <=5. " + 
                            "Found index to be "+dof);
                        return;
                    }
                    // End-node indices are offset by six, so Dofs-end = {4} sets hinge[10], the
                    // end-node Ry.
                    hinge[6 + dof] = true;
                }

            // delete stiffnesses for degrees of freedom without constraint
            for (int i = 0; i < 12; i++)
                if (!hinge[i]) addCroDis[i] = null;

            CroSec_Joint c2s = new CroSec_Joint(addCroDis);

            // add the component identifiers
            for (int i = 0; i < ghids.Count; i++)
                c2s.AddElemId(ghids[i].Value);

            // finish
            DA.SetData(0, new GH_CrossSection(c2s));
        }


        public override Guid ComponentGuid
        { get { return new Guid("{EB1B0750-C76F-4DD9-BD09-C4F86A50DA32}"); } }

        public override GH_Exposure Exposure
        { get { return GH_Exposure.secondary; } }

        protected override Bitmap Icon
        { get { return Quadaria.Properties.Resources.BeamJoint; } }
    }
}
