/*
 * Sub-component of a switchable Grasshopper component that registers the IsoLines evaluation unit.
 * It defines the unit's inputs (layer, sources, segment length, smoothing), its outputs (curves
 * and values) and a menu of seven radio buttons that choose the plotted property. The buttons are
 * created in Setup, which registerEvaluationUnits calls, and their state is mirrored into seven
 * bool fields. Those fields are refreshed from the buttons when the component loads and from the
 * group's pattern whenever the selection changes. After a change, the owning component's solution
 * is expired so it recomputes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Utilities.UIWidgets;
using Quadaria.GHopper.Models;
using Quadaria.Results.Forceflow;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry.Intersect;
using Quadaria.GHopper.Geometry;
using Core.ConvexHull;
using Quadaria.Results.Contour;

namespace Quadaria.Results.GUI
{
  public class SubComponent_IsoLines : SubComponent
  {
		#region input
    /// <summary>
    /// The owning switcher component is kept so that a change of property selection can expire its
    /// solution.
    /// </summary>
    protected GH_SwitcherComponent component_;
    /// <summary>
    /// The default layer of -1 selects the lower shell side, per the Layer input description. The
    /// default segment length is in the m unit shown on the Seg-L input.
    /// </summary>
    static int default_layer_pos = -1;
    static double default_seg_len = 0.025;
    static bool default_smooth = true;
    #endregion

    #region widget results data
    /// <summary>
    /// The buttons are created in Setup, and OnComponentLoaded reads them, so Setup must have run
    /// first.
    /// </summary>
    MenuRadioButton _sig1Check;
    MenuRadioButton _sig2Check;
    MenuRadioButton _utilCheck;
    MenuRadioButton _dispCheck;
    MenuRadioButton _thickCheck;
    MenuRadioButton _m1Check;
    MenuRadioButton _m2Check;

    /// <summary>
    /// The fields mirror the buttons' state. _disp starts true, so displacement is the initial
    /// selection, which also meets the group's rule of exactly one active button.
    /// </summary>
    bool _sig1;
    bool _sig2;
    bool _util;
    bool _disp = true;
    bool _thick;
    bool _m1;
    bool _m2;
    #endregion

    public SubComponent_IsoLines(GH_SwitcherComponent component)
    {
      this.component_ = component;
    }

    public override string name()
    {
      return "IsoLines";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit unit = new EvaluationUnit(
        name(),
        "IsoLines",
        "Returns iso-lines of scalar values (e.g. principal stress, displacement, utilization) on the shells of the model. The considered loadcase is that set at the nearest upstream ModelView-component.",
        null);
      unit.Icon = Properties.Resources.QuadariaIcon_ShellIsoLines;
      mngr.RegisterUnit(unit);

      UnitsConversionFactory UCF = UnitsConversionFactories.Conv();

      // m is used here only for the unit label in the Seg-L name and description.
      UnitConversion m = UCF.m();

			// data for calculation:
			unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
                                "Layer",
                                "Layer",
                                "Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.",
                                GH_ParamAccess.item, new GH_Number(default_layer_pos));
      // Layer is marked optional in addition to carrying the default -1.
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(),
                 "List of sources of force flow lines (Lines|Points)",
                 "Sources",
                 "List of lines that intersect the shell or points close to it that define the source of a force flow line.",
                 GH_ParamAccess.list);
  

			unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
                                "Segment Length " + m.unitB,
                                "Seg-L",
                                "Approximate length of the segments of the iso-lines " + m.unitB + ".",
                                GH_ParamAccess.item, new GH_Number(default_seg_len));

      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Boolean(),
                                "Smoothing",
                                "Smooth",
                                "If 'true' force flow lines output are splines otherwise lists of straight lines.",               
                                GH_ParamAccess.item, new GH_Boolean(default_smooth));


      unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Curve(),
                                    "L",
                                    "Lines",
                                    "Iso-lines: There are two halves per line which meet at the intersection point.");


      unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
                                    "V",
                                    "Value",
                                    "Value of the selected property at the corresponding iso-line. There are two values per iso-line in order to match the structure of the iso-line output.");

      // Setup creates the radio buttons that OnComponentLoaded and the value-changed handler
      // depend on, and attaches their menu to this unit.
      Setup(unit);
    }

    public override void OnComponentLoaded()
    {
      // The base call runs first; then the bools are refreshed from the buttons' Active flags, so
      // the button state after loading replaces the field defaults.
      base.OnComponentLoaded();
      _sig1 = _sig1Check.Active;
      _sig2 = _sig2Check.Active;
      _util = _utilCheck.Active;
      _disp = _dispCheck.Active;
      _thick = _thickCheck.Active;
      _m1 = _m1Check.Active;
      _m2 = _m2Check.Active;
    }

    protected void Setup(EvaluationUnit unit)
    {
      UnitsConversionFactory UCF = UnitsConversionFactories.Conv();
      UnitConversion m = UCF.m();
      UnitConversion kN_cm2 = UCF.kN_cm2();
      UnitConversion kN = UCF.kN();

      // menu layout parameters
      const int menu_top_edge = 13;
      // Rows are 15 units tall and sit at y = 5, 20, 35, 50 and 65 inside the panel. Sig1/Sig2
      // share the first row and m1/m2 the second, followed by Util, Disp and Thick.
      const int row_feights = 15;
      const int menu_top_offset = 5; 
      const int menu_bottom_offset = 3; 
      // Labels start at x = 2 or 2 + 55 = 57. Each button sits 33 to the right of its label (x =
      // 35 or 90) and one unit lower.
      const int first_logo_pos = 33;
      const int first_name_pos = 2; 
      const int second_name_pos = 55;


      //-----------------------------------------------
      // menu for selecting output stress type:
      GH_MenuPanel propertyMenu = new GH_MenuPanel();

      // The panel top is at 13 + 5 = 18. Its height is 5 * 15 + 5 + 3 = 83, which fits the five
      // rows plus the top and bottom margins.
      propertyMenu.Pivot = new PointF(3, menu_top_edge + menu_top_offset);
      propertyMenu.Height = 5 * row_feights + menu_top_offset + menu_bottom_offset;
      propertyMenu.AdjustWidth = true;
      propertyMenu.Name = "property selection";
      propertyMenu.Header = "Widgets to select property for iso-plots";

      GH_ExtendableMenu propertyMenuContainer
          = new GH_ExtendableMenu();
      propertyMenuContainer.Name = "property";
      propertyMenuContainer.Header = "Widgets to select property for iso-plots";
      // The container is 83 + 2 * 5 - 2 = 91 high, so the panel and its offsets fit inside it.
      propertyMenuContainer.Height = propertyMenu.Height + 2 * menu_top_offset - 2;

      // Sig1 ----------------
      MenuStaticText sig1Text = new MenuStaticText();
      sig1Text.Pivot = new PointF(first_name_pos, menu_top_offset);
      sig1Text.Text = "Sig1";
      _sig1Check = new MenuRadioButton(10, 10);
      _sig1Check.Pivot = new PointF(sig1Text.Pivot.X + first_logo_pos, sig1Text.Pivot.Y + 1);
      _sig1Check.Name = "first principal stress";
      _sig1Check.Header = "display first principal stress as iso-line " + kN_cm2.unitB + ".";
      // Each button's Active state is taken from its bool field, so a rebuilt menu shows the
      // current selection.
      _sig1Check.Active = _sig1;

      MenuStaticText sig2Text = new MenuStaticText();
      sig2Text.Pivot = new PointF(sig1Text.Pivot.X + second_name_pos, sig1Text.Pivot.Y);
      sig2Text.Text = "Sig2";
      _sig2Check = new MenuRadioButton(10, 10);
      _sig2Check.Pivot = new PointF(sig2Text.Pivot.X + first_logo_pos, sig2Text.Pivot.Y + 1);
      _sig2Check.Name = "second principal stress";
      _sig2Check.Header = "display second principal stress as iso-line " + kN_cm2.unitB + ".";
      _sig2Check.Active = _sig2;

      // m1 -- moment -----------   
      MenuStaticText m1Text = new MenuStaticText();
      m1Text.Pivot = new PointF(first_name_pos, sig1Text.Pivot.Y + row_feights);
      m1Text.Text = "m1";
      _m1Check = new MenuRadioButton(10, 10);
      _m1Check.Pivot = new PointF(m1Text.Pivot.X + first_logo_pos, m1Text.Pivot.Y + 1);
      _m1Check.Name = "first principal stress";
      _m1Check.Header = "display first principal moment as iso-line " + kN.unitB + ".";
      _m1Check.Active = _m1;

      MenuStaticText m2Text = new MenuStaticText();
      m2Text.Pivot = new PointF(m1Text.Pivot.X + second_name_pos, m1Text.Pivot.Y);
      m2Text.Text = "m2";
      _m2Check = new MenuRadioButton(10, 10);
      _m2Check.Pivot = new PointF(m2Text.Pivot.X + first_logo_pos, m2Text.Pivot.Y + 1);
      _m2Check.Name = "second principal stress";
      _m2Check.Header = "display second principal moment as iso-line " + kN.unitB + ".";
      _m2Check.Active = _m2;

      //Utilization
      MenuStaticText utilText = new MenuStaticText();
      utilText.Pivot = new PointF(first_name_pos, m1Text.Pivot.Y + row_feights);
      utilText.Text = "Util";
      _utilCheck = new MenuRadioButton(10, 10);
      _utilCheck.Pivot = new PointF(utilText.Pivot.X + first_logo_pos, utilText.Pivot.Y + 1);
      _utilCheck.Name = "utilization";
      _utilCheck.Header = "display of utilization as iso-line.";
      _utilCheck.Active = _util;

      // Displacement
      MenuStaticText dispText = new MenuStaticText();
      dispText.Pivot = new PointF(first_name_pos, utilText.Pivot.Y + row_feights);
      dispText.Text = "Disp";
      _dispCheck = new MenuRadioButton(10, 10);
      _dispCheck.Pivot = new PointF(dispText.Pivot.X + first_logo_pos, dispText.Pivot.Y + 1);
      _dispCheck.Name = "resultant displacements";
      _dispCheck.Header = "display first resultant displacements as iso-line " + m.unitB + ".";
      _dispCheck.Active = _disp;

      // Thickness
      MenuStaticText thickText = new MenuStaticText();
      thickText.Pivot = new PointF(first_name_pos, dispText.Pivot.Y + row_feights);
      thickText.Text = "Thick";
      _thickCheck = new MenuRadioButton(10, 10);
      _thickCheck.Pivot = new PointF(thickText.Pivot.X + first_logo_pos, thickText.Pivot.Y + 1);
      _thickCheck.Name = "thickness";
      _thickCheck.Header = "display of shell thicknesses as iso-line.";
      _thickCheck.Active = _thick;


      // Defining a button group with the options:
      MenuRadioButtonGroup _propertyPlotGrp
          = new MenuRadioButtonGroup();
      // The handler is attached before the buttons are added. Setting MaxActive and MinActive both
      // to 1 makes the group an exactly-one-of-seven choice.
      _propertyPlotGrp._valueChanged += new ValueChangeEventHandler(_propertyPlotGrp__valueChanged);
      _propertyPlotGrp.MaxActive = 1;
      _propertyPlotGrp.MinActive = 1;

      // The AddButton order fixes the pattern indices read in _propertyPlotGrp__valueChanged: 0
      // Sig1, 1 Sig2, 2 Util, 3 Disp, 4 Thick, 5 m1, 6 m2. This differs from the on-screen row
      // order, so adding or moving a button here requires updating those indices.
      _propertyPlotGrp.AddButton(_sig1Check);
      _propertyPlotGrp.AddButton(_sig2Check);
      _propertyPlotGrp.AddButton(_utilCheck);
      _propertyPlotGrp.AddButton(_dispCheck);
      _propertyPlotGrp.AddButton(_thickCheck);
      _propertyPlotGrp.AddButton(_m1Check);
      _propertyPlotGrp.AddButton(_m2Check);

      // The group is added before the labels. The labels are static text and take no part in
      // selection.
      propertyMenu.AddControl(_propertyPlotGrp);
      // now adding all the other texts:
      propertyMenu.AddControl(sig1Text);
      propertyMenu.AddControl(sig2Text);
      propertyMenu.AddControl(utilText);
      propertyMenu.AddControl(dispText);
      propertyMenu.AddControl(thickText);
      propertyMenu.AddControl(m1Text);
      propertyMenu.AddControl(m2Text);

      propertyMenuContainer.AddControl(propertyMenu);

      unit.AddMenu(propertyMenuContainer);
    }

    void _propertyPlotGrp__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup senderGrp = (MenuRadioButtonGroup)sender;
      // pattern holds one bool per button in AddButton order. E.g. clicking Disp yields false,
      // false, false, true, false, false, false, which sets only _disp.
      var pattern = senderGrp.GetPattern();
      _sig1 = pattern[0];
      _sig2 = pattern[1];
      _util = pattern[2];
      _disp = pattern[3];
      _thick = pattern[4];
      _m1 = pattern[5];
      _m2 = pattern[6];
  
      // Passing true makes Grasshopper recompute the solution, so the new property takes effect at
      // once.
      component_.ExpireSolution(true);

    }
  }
}
