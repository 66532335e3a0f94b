/*
 * Sets up the "Uniform Line" load option of a switcher component: it registers an evaluation unit
 * with load vector, beam identifier and load case inputs, and attaches an "Orientation" menu of
 * three radio buttons. The chosen orientation is kept in _load_ori as a pattern of three flags,
 * one per button. registerEvaluationUnits must run first, because Setup creates the button group
 * that OnComponentLoaded reads. Changing the selection expires the owning component so that it
 * solves again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Loads.GUI
{
    /// <summary>
    /// A SubComponent to create quadaria Loads.
    /// </summary>
    public class SubComponent_UniformLineLoad: SubComponent
    {
        /// <summary>
        /// Supplies the default value of the LCase input, so an unconnected LCase input means load
        /// case 0.
        /// </summary>
        private static int default_loadcase = 0;
        private static string default_beam_id = "";

        /// <summary>
        /// The owning component, which is expired whenever the orientation selection changes.
        /// </summary>
        protected GH_SwitcherComponent component_;
        /// <summary>
        /// Holds one flag per orientation button, in the order the buttons are added: local,
        /// global, global projected.
        /// </summary>
        private List<bool> _load_ori;
        private MenuRadioButtonGroup _load_type_group;

        public SubComponent_UniformLineLoad(GH_SwitcherComponent component)
        {
            component_ = component;
        }

        public override string name()
        {
            return "Uniform Line";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), "Line Load", "Creates a uniformly distributed load on a beam or truss.", null);
            unit.Icon = Quadaria.Properties.Resources.QuadariaIcon_LineLoad;
            mngr.RegisterUnit(unit);

            Quadaria.Utilities.UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            // The unit label of this conversion is appended to the Vector input description.
            var kNm = conv.kN_m();

            unit.RegisterInputParam(new Param_Vector(),
                "Vector", "Vec",
                "Vector of uniformly distributed line load " + kNm.unitB,
                GH_ParamAccess.item);

            unit.RegisterInputParam(new Param_String(),
                "Beam Identifier(s)", "Beam Id",
                "Identifier of elements to which the line load applies. By default it applies to all beams and trusses.",
                GH_ParamAccess.item);
            // Inputs[1] is the beam identifier because inputs are indexed in registration order,
            // so reordering the registrations changes which input becomes optional.
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Integer(),
                "LCase", "LCase",
                "Index of loadcase",
                GH_ParamAccess.item,
                new GH_Integer(SubComponent_UniformLineLoad.default_loadcase));
            unit.Inputs[2].Parameter.Optional = true;

            // Setup builds the menu and creates _load_type_group, so it must run before
            // OnComponentLoaded.
            this.Setup(unit);
        }

        public override void OnComponentLoaded()
        {
            // Replaces the default pattern from Setup with the button state the group holds once
            // the component has loaded.
            this._load_ori = _load_type_group.GetPattern();
        }

        protected void Setup(EvaluationUnit unit)
        {
            // set defaults
            this._load_ori = new List<bool>(3);
            // Starts with three false flags and then selects the first one, which matches cdUnder
            // being the only active button.
            for (int i = 0; i < 3; i++)
                this._load_ori.Add(false);
            this._load_ori[0] = true;

            int h = 15;
            int sep = 5;

            GH_MenuPanel p = new GH_MenuPanel();
            p.Pivot = new PointF(3, 18);
            // Fits three rows 15 high with two gaps of 5: 3*15 + 2*5 - 2 = 53.
            p.Height = 3*h + 2*sep - 2;
            p.AdjustWidth = true;
            p.Name = "Orientation";
            p.Header = "Set orientation of load with respect to element or global coordinate system.";

            GH_ExtendableMenu em = new GH_ExtendableMenu();
            em.Name = "Orientation";
            // Leaves room around the panel: 53 + 2*5 - 2 = 61.
            em.Height = p.Height + 2*sep - 2;
            em.Expand();

            _load_type_group = new MenuRadioButtonGroup();
            _load_type_group._valueChanged +=
                new ValueChangeEventHandler(this._group__valueChanged);
            // Allowing at most one and at least one active button makes the group act as a true
            // radio group, so exactly one orientation is always selected.
            _load_type_group.MaxActive = 1;
            _load_type_group.MinActive = 1;

            MenuStaticText t = new MenuStaticText();
            t.Text = "local to element";
            t.Pivot = new PointF(15, 3);

            MenuRadioButton cdUnder = new MenuRadioButton(10, 10);
            cdUnder.Name = "Load acts in local coordinate system directions";
            // Each button sits 2 below its label, and each label sits 15 below the previous
            // button, giving label and button heights of 3 and 5, then 20 and 22, then 37 and 39.
            cdUnder.Pivot = new PointF(3, t.Pivot.Y + 2);
            cdUnder.Active = true;

            MenuStaticText tb = new MenuStaticText();
            tb.Text = "global";
            tb.Pivot = new PointF(15, cdUnder.Pivot.Y + h);

            MenuRadioButton cdTrunc = new MenuRadioButton(10, 10);
            cdTrunc.Name = "Load acts in global coordinate system directions";
            cdTrunc.Pivot = new PointF(3, tb.Pivot.Y + 2);

            MenuStaticText g = new MenuStaticText();
            g.Text = "global proj.";
            g.Pivot = new PointF(15, cdTrunc.Pivot.Y + h);
            g.Desciption = "Load acts in global coordinate system directions on element projected to global coordinate system planes.";

            MenuRadioButton cdLocal = new MenuRadioButton(10, 10);
            cdLocal.Name = "globalProjectedLoad";
            cdLocal.Pivot = new PointF(3, g.Pivot.Y + 2);
            cdLocal.Desciption = g.Desciption;

            // This adding order fixes each button's index in the pattern returned by GetPattern.
            this._load_type_group.AddButton(cdUnder);
            this._load_type_group.AddButton(cdTrunc);
            this._load_type_group.AddButton(cdLocal);

            p.AddControl(t);
            p.AddControl(tb);
            p.AddControl(g);
            p.AddControl(this._load_type_group);

            em.AddControl(p);

            unit.AddMenu(em);
        }

        private void _group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup g = (MenuRadioButtonGroup) sender;
            // the order of buttons: under, trunc, project
            this._load_ori = g.GetPattern();

            // Passing true asks the component to recompute right away, so outputs reflect the new
            // orientation.
            this.component_.ExpireSolution(true);
        }
    }
}
