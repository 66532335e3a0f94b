/*
 * Computes iso-lines for one selected shell result (principal stress, principal moment,
 * utilization, displacement or thickness), together with source lines taken from lines and points,
 * as one selectable unit of a switcher component. registerEvaluationUnits declares the parameters
 * and then calls Setup, which builds a radio-button menu whose buttons back seven private flags;
 * both the group's change handler and OnComponentLoaded copy button state into those flags.
 * SolveInstance reads the flags to choose one result tag and its unit conversion, converts the
 * inputs to base units, calls IsoLines.Solve and maps the nested result into data trees,
 * converting values back to display units.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// The flags _sig1 to _m2 mirror the seven radio buttons; exactly one is expected to be true,
    /// and SolveInstance tests them in a fixed order.
    /// </summary>
    public class SubComponent_IsoLines_GUI_3_OBSOLETE : SubComponent
    {
        public SubComponent_IsoLines_GUI_3_OBSOLETE(GH_SwitcherComponent component)
            : base(component)
        {
        }

        public override string name()
        {
            return "IsoLines";
        }
        public override string display_name()
        {
            return "IsoLines";
        }

        /// <summary>
        /// Registers one unit with four inputs and two outputs, then calls Setup so the property
        /// menu is attached to that same unit. The help texts embed the unitB strings of the
        /// conversion factory, so they show whatever display units are configured.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                name(),
                display_name(),
                "Returns iso-lines of scalar values (e.g. principal stress, " +
                    "displacement, utilization) on the shells of the model. The considered loadcase is that " +
                    "set at the nearest upstream ModelView-component.",
                null)
            { Icon = Properties.Resources.ShellIsoLines };
            mngr.RegisterUnit(unit);
            UnitsConversionFactory fact = UnitsConversionFactory.Conv();

            UnitConversion m = fact.m();
            UnitConversion cm = fact.cm();
            UnitConversion kN_cm2 = fact.kN_cm2();
            UnitConversion kNm_m = fact.kNm_m();
            UnitConversion percent = fact.percent();

            unit.RegisterInputParam(new Param_Number(),
                "Layer Position", "LayerPos",
                "Position on layer '0' for which stresses/strains shall be calculated. " +
                    "-1 designates the lower, +1 the upper side of the shell.",
                GH_ParamAccess.item, new GH_Number(default_layer_pos));
            // Only the layer position is marked optional; when it is empty, SolveInstance keeps
            // default_layer_pos.
            unit.Inputs[0].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_GenericObject(),
                "List of iso-values (Values) or sources of force flow lines (Lines|Points)",
                "Values|Pts|Lines",
                "List of iso-values, lines that intersect the shell or points close to it. that define the source of a force flow line. For the iso-values use the following physical units:\n" +
                    " - Sig1, Sig2: " + kN_cm2.unitB + "\n" +
                    " - m1, m2: " + kNm_m.unitB + "\n" +
                    " - Util: " + percent.unitB + "\n" +
                    " - Disp: " + cm.unitB + "\n" +
                    " - Thick: " + cm.unitB,
               GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Number(),
                "Segment Length " + m.unitB, "Seg-L",
                "Approximate length of the segments of the iso-lines " + m.unitB +
                ". A negative value means that only INT(-'Seg-L') segments are drawn.",
                GH_ParamAccess.item, new GH_Number(default_seg_len));
            unit.RegisterInputParam(new Param_Boolean(),
                "Smoothing", "Smooth",
                "If 'true' force flow lines output are splines otherwise lists of straight lines.",
                GH_ParamAccess.item, new GH_Boolean(default_smooth));
            unit.RegisterOutputParam(new Param_Curve(), "L", "Lines", "Iso-lines: There are two halves per line which meet at the intersection point.");
            unit.RegisterOutputParam(new Param_Number(), "V", "Value", "Value of the selected property at the corresponding iso-line. There are two values per iso-line in order to match the structure of the iso-line output.");
            Setup(unit);
        }

        /// <summary>
        /// Copies each radio button's Active state into its flag. SolveInstance calls this at the
        /// start of every solution, so the buttons, not the flags, decide the property; the button
        /// fields must already be set by Setup, or this throws a NullReferenceException.
        /// </summary>
        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            _sig1 = _sig1Check.Active;
            _sig2 = _sig2Check.Active;
            _util = _utilCheck.Active;
            _disp = _dispCheck.Active;
            _thick = _thickCheck.Active;
            _m1 = _m1Check.Active;
            _m2 = _m2Check.Active;
        }

        /// <summary>
        /// Data indices are shifted by one against the unit's registration: index 0 is read as the
        /// model, then 1 layer position, 2 sources or iso-values, 3 segment length and 4 smoothing;
        /// outputs likewise put the model at 0, curves at 1 and values at 2.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Remark;
            UnitsConversionFactory fact = UnitsConversionFactory.Conv();
            UnitConversion m = fact.m();
            UnitConversion cm = fact.cm();
            UnitConversion kN_cm2 = fact.kN_cm2();
            UnitConversion kN = fact.kN();
            UnitConversion kNm_m = fact.kNm_m();
            UnitConversion percent = fact.percent();
            UnitConversion unit = fact.unit();

            OnComponentLoaded();

            GH_Model mod = null;
            DA.GetData(0, ref mod);
            // Without a model nothing is computed, all outputs stay empty and msg stays empty with
            // level Remark.
            if (mod == null) return;

            List<IGH_Goo> spec = new List<IGH_Goo>();
            // A missing or empty source list also ends the solve without a message.
            if (!DA.GetDataList(2, spec)) return;

            List<Line3> ln = new List<Line3>();
            List<double> isoValues = new List<double>();
            VicinityMesh vicmesh = new VicinityMesh(mod.Value);
            // Each item is tried as a line, then as a point, then as a number, so anything
            // convertible to a line is never treated as a point. Lines and iso-values may be mixed
            // in one list and both go to the solver.
            foreach (IGH_Goo val in spec)
            {
                Point3 pt = new Point3();
                Line3 l = new Line3();
                double iso = 0.0;
                if (GHUtils.convert(val, ref l))
                {
                    ln.Add(l);
                }
                else if (GHUtils.convert(val, ref pt))
                {
                    // A point becomes a line through the model's vicinity mesh; if no such line is
                    // found the point is dropped without any message.
                    if (vicmesh.IntersectionLine(pt, out l)) ln.Add(l);
                }
                else if (GHUtils.convert(val, ref iso))
                {
                    isoValues.Add(iso);
                }
                else
                {
                    // One item that fits none of the three types aborts the whole solve; the
                    // message names DA.Iteration, the solution iteration, not the item's position
                    // in the list.
                    msg = "Value " + DA.Iteration + ": Input plug Source: could not convert value to iso-value, point or line.";
                    level = GH_RuntimeMessageLevel.Error;
                    return;
                }
            }

            double segL = default_seg_len;
            DA.GetData(3, ref segL);
            // Segment length is entered in the m display unit and converted to base units before
            // solving.
            segL = m.toBase(segL);

            GH_Boolean smoothing = new GH_Boolean(default_smooth);
            DA.GetData(4, ref smoothing);
            bool bSmooth = smoothing.Value;

            double layerPos = default_layer_pos;
            DA.GetData(1, ref layerPos);

            // Picks the first set flag in the order Sig1, Sig2, Util, Disp, Thick, m1, m2 and
            // pairs its result tag with the unit the iso-values are entered in. With the group's
            // MinActive and MaxActive both 1 only one flag is set; if none were, resultTags would
            // stay empty and the plain unit conversion would apply.
            UnitConversion unitBeingUsed = unit;
            List<feb.SurfaceResultTag> resultTags = new List<feb.SurfaceResultTag>();
            if (_sig1)
            {
                resultTags.Add(feb.SurfaceResultTag.stress_cauchy_max);
                unitBeingUsed = kN_cm2;
            }
            else if (_sig2)
            {
                resultTags.Add(feb.SurfaceResultTag.stress_cauchy_min_abs);
                unitBeingUsed = kN_cm2;
            }
            else if (_util)
            {
                resultTags.Add(feb.SurfaceResultTag.resistance_verification);
                unitBeingUsed = percent;
            }
            else if (_disp)
            {
                resultTags.Add(feb.SurfaceResultTag.displacement_abs);
                unitBeingUsed = cm;
            }
            else if (_thick)
            {
                resultTags.Add(feb.SurfaceResultTag.thickness);
                unitBeingUsed = cm;
            }
            else if (_m1)
            {
                resultTags.Add(feb.SurfaceResultTag.stress_moment_max);
                // The m1/m2 values convert with kNm_m, the unit the input description and button
                // headers show.
                unitBeingUsed = kNm_m;
            }
            else if (_m2)
            {
                resultTags.Add(feb.SurfaceResultTag.stress_moment_min);
                unitBeingUsed = kNm_m;
            }
            // Iso-values arrive in the display unit of the selected property, e.g. with Sig1 a
            // value given in kN_cm2 is converted here to the base stress unit; the same
            // unitBeingUsed converts the solver's values back for output.
            isoValues = unitBeingUsed.toBase(isoValues);

            List<List<List<List<PolyLine3>>>> isoLines;
            List<List<List<double>>> isoLineValues;
            try
            {
                // The progress callback discards its reports and CancellationToken.None means the
                // solve cannot be cancelled from here. The load case comes from the model's
                // 2D-element state selector, not from an input.
                IsoLines.Solve(
                     mod.Value,
                     layerPos,
                     resultTags,
                     ln,
                     isoValues,
                     segL,
                     bSmooth,
                     mod.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                     (progress) => { }, //  resulting_fractional_progress
                     CancellationToken.None,
                     out isoLines,
                     out isoLineValues);
            }
            catch (Exception ex)
            {
                // Any solver exception becomes an error message and leaves all outputs unset.
                msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Convert to output
            DataTree<GH_Curve> crvl = new DataTree<GH_Curve>();
            // Only isoLines[0] and isoLineValues[0] are read, matching the single entry in
            // resultTags. Each branch path is the target path of output 0 extended by i and j;
            // every polyline k of that branch is added under it, followed by one value converted
            // back to the display unit.
            DataTree<double> iso_val = new DataTree<double>();
            GH_Path iso_path = DA.ParameterTargetPath(0);
            for (int i = 0; i < isoLines[0].Count; i++)
            {
                GH_Path ii = iso_path.AppendElement(i);
                for (int j = 0; j < isoLines[0][i].Count; j++)
                {
                    GH_Path jj = ii.AppendElement(j);
                    for (int k = 0; k < isoLines[0][i][j].Count; k++)
                    {
                        crvl.Add(new GH_Curve(ToRhino.Convert(isoLines[0][i][j][k])), jj);
                    }

                    iso_val.Add(unitBeingUsed.toUnit(isoLineValues[0][i][j]), jj);
                }
            }

            // The model is passed through, wrapped in a new GH_Model around the same Value.
            DA.SetData(0, new GH_Model(mod.Value));
            DA.SetDataTree(1, crvl);
            DA.SetDataTree(2, iso_val);
        }

        /// <summary>
        /// Builds the property menu: seven radio buttons in one vertical group, inside a panel
        /// inside an extendable menu attached to the unit. Each button starts with its flag's
        /// current value, so the initial selection is Disp.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            UnitsConversionFactory fact = UnitsConversionFactory.Conv();
            UnitConversion kN_cm2 = fact.kN_cm2();
            UnitConversion kNm_m = fact.kNm_m();
            UnitConversion cm = fact.cm();

            MenuPanel panel_propselection = new MenuPanel(0,
                "panel_propselection")
            {
                Name = "property selection",
                Header = "Widgets to select property for iso-plots"
            };

            var menu = new GH_ExtendableMenu(0, "menu_propselection")
            {
                Name = "Properties",
                Header = "Widgets to select property for iso-plots"
            };

            _sig1Check = new MenuRadioButton(0, "radio_sig1", "Sig1",
            MenuRadioButton.Alignment.Horizontal)
            {
                Name = "first principal stress",
                Header = "display first principal stress as iso-line " + kN_cm2.unitB + ".",
                Active = _sig1
            };

            _sig2Check = new MenuRadioButton(1, "radio_sig2", "Sig2",
            MenuRadioButton.Alignment.Horizontal)
            {
                Name = "second principal stress",
                Header = "display second principal stress as iso-line " + kN_cm2.unitB + ".",
                Active = _sig2
            };

            _m1Check = new MenuRadioButton(5, "radio_m1", "m1",
            MenuRadioButton.Alignment.Horizontal)
            {
                Name = "first principal stress",
                Header = "display first principal moment as iso-line " + kNm_m.unitB + ".",
                Active = _m1
            };

            _m2Check = new MenuRadioButton(6, "radio_m2", "m2",
            MenuRadioButton.Alignment.Horizontal)
            {
                Name = "second principal stress",
                Header = "display second principal moment as iso-line " + kNm_m.unitB + ".",
                Active = _m2
            };

            _utilCheck = new MenuRadioButton(2, "radio_util", "Util",
           MenuRadioButton.Alignment.Horizontal)
            {
                Name = "utilization",
                Header = "display of utilization as iso-line.",
                Active = _util
            };

            _dispCheck = new MenuRadioButton(3, "radio_disp", "Disp",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "resultant displacements",
                Header = "display first resultant displacements as iso-line " + cm.unitB + ".",
                Active = _disp
            };

            _thickCheck = new MenuRadioButton(4, "radio_thick", "Thick",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "thickness",
                Header = "display of shell thicknesses as iso-line " + cm.unitB + ".",
                Active = _thick
            };

            // MaxActive and MinActive of 1 make the buttons mutually exclusive with one always
            // selected.
            var groupbox_propertyPlot = new MenuRadioButtonGroup(1, "radiogrp_plot")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            groupbox_propertyPlot.ValueChanged += _propertyPlotGrp__valueChanged;
            groupbox_propertyPlot.MaxActive = 1;
            groupbox_propertyPlot.MinActive = 1;
            // The order of the AddButton calls sets the positions in GetPattern: sig1 0, sig2 1,
            // util 2, disp 3, thick 4, m1 5, m2 6. _propertyPlotGrp__valueChanged reads the
            // pattern by these positions, so reordering here requires changing it too.
            groupbox_propertyPlot.AddButton(_sig1Check);
            groupbox_propertyPlot.AddButton(_sig2Check);
            groupbox_propertyPlot.AddButton(_utilCheck);
            groupbox_propertyPlot.AddButton(_dispCheck);
            groupbox_propertyPlot.AddButton(_thickCheck);
            groupbox_propertyPlot.AddButton(_m1Check);
            groupbox_propertyPlot.AddButton(_m2Check);

            panel_propselection.AddControl(groupbox_propertyPlot);
            menu.AddControl(panel_propselection);
            unit.AddMenu(menu);
        }

        /// <summary>
        /// Copies the group's pattern into the flags and expires the solution with true so the
        /// component recomputes with the new property.
        /// </summary>
        private void _propertyPlotGrp__valueChanged(object sender, EventArgs e)
        {
            List<bool> pattern = ((MenuRadioButtonGroup)sender).GetPattern();
            _sig1 = pattern[0];
            _sig2 = pattern[1];
            _util = pattern[2];
            _disp = pattern[3];
            _thick = pattern[4];
            _m1 = pattern[5];
            _m2 = pattern[6];
            BaseComponent.ExpireSolution(true);
        }

        /// <summary>
        /// Never assigned, so these keep their type defaults: layer position 0, segment length 0.0
        /// and smoothing false; they seed both the registered input defaults and the fallbacks in
        /// SolveInstance.
        /// </summary>
        private static readonly int default_layer_pos;
        private static readonly double default_seg_len;
        private static readonly bool default_smooth;

        /// <summary>
        /// Created in Setup; OnComponentLoaded reads them, so they must not be null when it runs.
        /// </summary>
        MenuRadioButton _sig1Check;
        MenuRadioButton _sig2Check;
        MenuRadioButton _utilCheck;
        MenuRadioButton _dispCheck;
        MenuRadioButton _thickCheck;
        MenuRadioButton _m1Check;
        MenuRadioButton _m2Check;

        /// <summary>
        /// One selection flag per button; _disp starts true, which makes Disp the initial choice
        /// when Setup builds the buttons.
        /// </summary>
        private bool _sig1;
        private bool _sig2;
        private bool _util;
        private bool _disp = true;
        private bool _thick;
        private bool _m1 = false;
        private bool _m2 = false;
    }
}
