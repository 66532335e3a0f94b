/*
 * Builds a beam-joint cross section from element identifiers, four spring-stiffness vectors and
 * two sets of six hinge toggles drawn on the component. Setup creates one radio-button group per
 * beam end, and joints holds each group's on/off pattern. The change handlers refresh that pattern
 * and expire the solution, so SolveInstance reads the current toggles. SolveInstance converts the
 * stiffness inputs to base units and lays them out as twelve nullable values. It then sets every
 * degree of freedom whose toggle is off to null and wraps the result, with the identifiers, into
 * one CroSec_Joint output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Utilities.UIWidgets;


namespace Quadaria.CrossSections.Deprecated
{
    /// <summary>
    /// Quadaria CroSec
    /// </summary>
    public class Component_CroSec_Joint_1_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Defaults for the optional inputs: an empty identifier and zero stiffness in every
        /// direction.
        /// </summary>
        private static string default_beamId = "";
        private static Vector3d default_cvec = new Vector3d(0, 0, 0);
        /// <summary>
        /// Hinge flags per beam end: index 0 is the starting node and 1 the end node. Each list
        /// holds six flags ordered Tx, Ty, Tz, Rx, Ry, Rz, matching the button order built in
        /// Setup.
        /// </summary>
        List<bool>[] joints = new List<bool>[2];
        /// <summary>
        /// Radio-button groups that feed joints; grs[i] is read into joints[i].
        /// </summary>
        Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup[] grs = new Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup[2];

        public Component_CroSec_Joint_1_OBSOLETE()
            : base(
              "Beam-Joints Deprecated (quadaria)",
              "Beam-Joints Depr.",
              "Deprecated: Adds hinges at the end-points of beams.",
              "Quadaria",
              "Cross Section")
        {
        }

        /// Registers all the input parameters for this component.
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The conversions are fetched here only for their unit labels, which become part of
            // the parameter names and descriptions.
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion uc_kN_m = conv.kN_m();
            UnitConversion uc_kNm_rad = conv.kNm_rad();

            pManager.AddTextParameter(
              "Element Identifiers",
              "ElemIds",
              "List of identifiers of beams to attach joint to",
              GH_ParamAccess.list,
              default_beamId);
            Params.Input[0].Optional = true;
            pManager.AddVectorParameter(
              "Ct " + uc_kN_m.unitB + " at starting-node",
              "Ct-start",
              "Translational spring stiffness " + uc_kN_m.unitB + " at starting-node of beam." +
              "Values take effect if corresponding DOF is set to hinge.",
              GH_ParamAccess.item, default_cvec);
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter(
              "Cr " + uc_kNm_rad.unitB + " at starting-node",
              "Cr-start",
              "Rotational spring stiffness " + uc_kNm_rad.unitB + " at starting-node of beam." +
              "Values take effect if corresponding DOF is set to hinge.",
              GH_ParamAccess.item, default_cvec);
            Params.Input[2].Optional = true;
            pManager.AddVectorParameter(
              "Ct " + uc_kN_m.unitB + " at end-node",
              "Ct-end",
              "Translational spring stiffness " + uc_kN_m.unitB + " at end-node of beam." +
              "Values take effect if corresponding DOF is set to hinge.",
              GH_ParamAccess.item, default_cvec);
            Params.Input[3].Optional = true;
            pManager.AddVectorParameter(
              "Cr " + uc_kNm_rad.unitB + " at end-node",
              "Cr-end",
              "Rotational spring stiffness " + uc_kNm_rad.unitB + " at end-node of beam." +
              "Values take effect if corresponding DOF is set to hinge.",
              GH_ParamAccess.item, default_cvec);
            Params.Input[4].Optional = true;
        }

        /// Registers all the output parameters for this component.
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(),
                                  "Cross section", "CroSec",
                                  "Cross section with joint-definition");
        }

        protected override void OnComponentLoaded()
        {
            // Reloads the flags from the groups, so joints reflects the groups' current state
            // rather than the all-false lists Setup created.
            joints[0] = grs[0].GetPattern();
            joints[1] = grs[1].GetPattern();
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            int margin = 13;
            int max_height = 15;
            int min_height = 15;
            int vmargin = 5;
            int but_d = 17;

            attr.MinWidth = 112;
            // For each end, every degree of freedom starts unhinged (false), and any number of
            // buttons, from zero to six, may be on at once.
            for (int i = 0; i < 2; i++)
            {
                this.joints[i] = new List<bool>();
                for (int j = 0; j < 6; j++)
                    this.joints[i].Add(false);
                this.grs[i] = new MenuRadioButtonGroup();

                this.grs[i].MaxActive = 6;
                this.grs[i].MinActive = 0;
            }

            this.grs[0]._valueChanged += this._group_0__valueChanged;
            this.grs[1]._valueChanged += this._group_1__valueChanged;

            GH_MenuPanel mp = new GH_MenuPanel();
            mp.Name = "JointSettings";
            mp.Pivot = new PointF(3, margin + vmargin);
            // The panel height is 4*15 + 2*15 + 2*5 = 100, which covers a caption, a label row and
            // a button row for each end. The menu adds 2*5 - 2, giving 108.
            mp.Height = 4 * max_height + 2 * min_height + 2 * vmargin;
            mp.AdjustWidth = true;
            mp.Header = "Setup for joints";

            GH_ExtendableMenu me = new GH_ExtendableMenu();
            me.Name = "Joints";
            me.Height = mp.Height + 2 * vmargin - 2;
            me.Expand();

            int localX = 9;
            string[] spring_names = new string[]{
              "Tx", "Ty", "Tz", "Rx", "Ry", "Rz"
            };
            string[] sides = new string[]{
              "Starting node", "End node"
            };
            for (int j = 0; j < sides.Length; j++)
            {
                Quadaria.Utilities.UIWidgets.MenuStaticText cl_lb =
                  new Quadaria.Utilities.UIWidgets.MenuStaticText();

                cl_lb.Text = sides[j];
                // Each end occupies a 45-unit band (2*15 + 15). The end caption sits at y = 5 or
                // 50, the spring labels 15 lower, and the buttons another 15 lower, at y = 35 or
                // 80.
                cl_lb.Pivot = new PointF(localX, vmargin + j * (2 * max_height + min_height));
                mp.AddControl(cl_lb);

                for (int k = 0; k < 6; k++)
                {
                    Quadaria.Utilities.UIWidgets.MenuStaticText lb =
                      new Quadaria.Utilities.UIWidgets.MenuStaticText();
                    lb.Text = spring_names[k];
                    // Columns are 17 units apart starting at x = 9; buttons are shifted 3 to the
                    // right of their labels.
                    lb.Pivot = new PointF(localX + k * but_d, max_height + vmargin + j * (2 * max_height + min_height));
                    Quadaria.Utilities.UIWidgets.MenuRadioButton b =
                      new Quadaria.Utilities.UIWidgets.MenuRadioButton(10, 10);
                    b.Name = spring_names[k];
                    b.Pivot = new PointF(3 + localX + k * but_d,
                      max_height + vmargin + min_height + j * (2 * max_height + min_height));

                    // The order in which buttons are added defines the flag order returned by
                    // GetPattern, and SolveInstance's slot mapping depends on that order.
                    this.grs[j].AddButton(b);
                    mp.AddControl(lb);
                }

                mp.AddControl(grs[j]);
            }

            me.AddControl(mp);
            attr.AddMenu(me);
        }

        /// <summary>
        /// Each handler copies its group's pattern into the matching joints slot and expires the
        /// solution, so the output is rebuilt with the new hinges.
        /// </summary>
        void _group_0__valueChanged(object sender, EventArgs e)
        {
            Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup gr =
              (Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup)sender;
            joints[0] = gr.GetPattern();
            ExpireSolution(true);
        }
        void _group_1__valueChanged(object sender, EventArgs e)
        {
            Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup gr =
              (Quadaria.Utilities.UIWidgets.MenuRadioButtonGroup)sender;
            joints[1] = gr.GetPattern();
            ExpireSolution(true);
        }

        /// This is the method that actually does the work.
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input
            List<GH_String> elemIds = new List<GH_String>();
            if (!DA.GetDataList<GH_String>(0, elemIds)) return;

            // Twelve slots: 0-2 hold translational and 3-5 rotational stiffness at the start node,
            // and 6-8 and 9-11 hold the same at the end node, in input order.
            double?[] springs = new double?[12];
            GH_Vector vec = null;
            int si = 0;
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion uc_kN_m = conv.kN_m();
            UnitConversion uc_kNm_rad = conv.kNm_rad();

            for (int i = 1; i <= 4; i++)
            {
                // When a vector is missing, si still advances by three nulls, so later inputs land
                // in their own slots.
                if (!DA.GetData(i, ref vec))
                {
                    for (int j = 0; j < 3; j++)
                        springs[si++] = null;

                    continue;
                }

                Vector3d vraw;
                // Inputs 1 and 3 are translational (kN/m) and 2 and 4 are rotational (kNm/rad);
                // each is converted from its displayed unit to base units.
                if (i == 1 || i == 3)
                    vraw = uc_kN_m.toBase(vec.Value);
                else
                    vraw = uc_kNm_rad.toBase(vec.Value);

                for (int j = 0; j < 3; j++)
                    springs[si++] = vraw[j];
            }

            // Second pass: flag k of end i maps to slot 6*i + k, and a slot keeps its stiffness
            // only if that DOF is a hinge. Example: with only Ry ticked at the start, springs[4]
            // keeps the start Cr y-value and the other eleven slots are null.
            si = 0;
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 6; j++)
                    if (!joints[i][j])
                        springs[si++] = null;
                    else
                        si++;

            // One joint carries all identifiers, so every listed beam gets the same springs and
            // hinges.
            CroSec_Joint joint = new CroSec_Joint(springs);
            for (int i = 0; i < elemIds.Count; i++)
                joint.AddElemId(elemIds[i].Value);

            DA.SetData(0, new GH_CrossSection(joint));
        }

        /// Provides an Icon for every component that will be visible in the User Interface.
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_BeamJoint;
            }
        }
        public override Guid ComponentGuid
        {
            // Fixed GUID by which Grasshopper identifies this component in saved definitions;
            // changing it stops existing files from finding it.
            get { return new Guid("{96EFA565-874C-4565-A0D5-408DE73EF8B7}"); }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden keeps the component off the toolbar, while definitions that already
                // contain it can still use it.
                return GH_Exposure.hidden;
            }
        }
    }
}
