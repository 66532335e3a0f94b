/*
 * Acts as one switchable mode of a GH_SwitcherComponent that draws iso-lines of a scalar shell
 * result, or force-flow lines from given sources. registerEvaluationUnits declares the mode's
 * inputs and outputs. Setup builds a seven-button radio group whose selection is mirrored in the
 * boolean fields, and OnComponentLoaded copies the button states back into those fields.
 * SolveInstance reads the model at input index 0 and this mode's inputs from index 1 on. It sorts
 * the sources into lines, points and iso-values, converts the iso-values from the selected
 * property's display unit to base units, and calls IsoLines.Solve for the load case stored in the
 * model's state selector. It then writes the first filter's curves and values into two data trees.
 * Failures are reported through the msg and level out-parameters instead of runtime messages.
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
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Threading;
using feb;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class SubComponent_IsoLines_1_OBSOLETE : SubComponent
  {
    public SubComponent_IsoLines_1_OBSOLETE(GH_SwitcherComponent component) : base(component)
    {
    }
    /// <summary>
    /// These defaults are the registered parameter defaults and also the fallbacks SolveInstance
    /// keeps when GetData leaves a variable unchanged.
    /// </summary>
    static readonly int default_layer_pos = 1;
    static readonly double default_seg_len = 0.5;
    static readonly bool default_smooth = true;

    #region UI
    /// <summary>
    /// Prefixes combined with a suffix to form widget identifiers, e.g. cgrp_radiobutton + "sig1"
    /// gives "radio_sig1".
    /// </summary>
    const string cgrp_panel = "panel_";

    const string cgrp_menu = "menu_";
    const string cgrp_radiobutton = "radio_";
    const string cgrp_radiogrp = "radiogrp_";

    public override string name()
    {
      return "IsoLines";
    }

    public override string display_name()
    {
      return "IsoLines";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var unit = new EvaluationUnit(name(), display_name(), @"Returns iso-lines of scalar values (e.g. principal stress, displacement, utilization) on the shells of the model. The considered loadcase is that set at the nearest upstream ModelView-component.", null) { Icon = Resources.ShellIsoLines };
      mngr.RegisterUnit(unit);

      // BEGIN outdated British units
      var uc = UnitsConversionFactory.Conv();
      var lconv = uc.m();
      var dconv = uc.cm();
      var sconv = uc.kN_cm2();
      var mconv = uc.kNm_m();
      var pconv = uc.percent();
      // END

      unit.RegisterInputParam(new Param_Number(), "Layer", "Layer",
        @"Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.",
        GH_ParamAccess.item, new GH_Number(default_layer_pos));
      // Inputs[0] is the Layer parameter registered just above.
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_GenericObject(), "List of iso-values (Vals) or sources of force flow lines (Lines|Points)",
        "Vals|Pts|Lines",
        @"List of iso-values, lines that intersect the shell or points close to it. that define the source of a force flow line. For the iso-values use the following physical units:" + "\n" +
        @" - Sig1, Sig2: " + sconv.unitB + "\n" +
        @" - m1, m2: " + mconv.unitB + "\n" +
        @" - Util: " + pconv.unitB + "\n" +
        @" - Disp: " + lconv.unitB + "\n" +
        @" - Thick: " + dconv.unitB + "",
        GH_ParamAccess.list);

      // SolveInstance passes this value through lconv.toBase whether it is a positive length or a
      // negative segment count.
      unit.RegisterInputParam(new Param_Number(), "Segment Length " + lconv.unitB, "Seg-L",
        @"Approximate length of the segments of the iso-lines " + lconv.unitB + ". A negative value means that only INT(-'Seg-L') segments are drawn.",
        GH_ParamAccess.item, new GH_Number(default_seg_len));

      unit.RegisterInputParam(new Param_Boolean(), "Smoothing", "Smooth",
        @"If 'true' force flow lines output are splines otherwise lists of straight lines.",
        GH_ParamAccess.item, new GH_Boolean(default_smooth));

      unit.RegisterOutputParam(new Param_Curve(), "L", "Lines", @"Iso-lines: There are two halves per line which meet at the intersection point.");
      unit.RegisterOutputParam(new Param_Number(), "V", "Value", @"Value of the selected property at the corresponding iso-line. There are two values per iso-line in order to match the structure of the iso-line output.");

      Setup(unit);
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // The button fields are assigned only in Setup, so this must run after Setup has built them.
      _sig1 = _sig1Check.Active;
      _sig2 = _sig2Check.Active;
      _util = _utilCheck.Active;
      _disp = _dispCheck.Active;
      _thick = _thickCheck.Active;
      _m1 = _m1Check.Active;
      _m2 = _m2Check.Active;
    }
    #endregion UI

    #region computation
    /// <summary>
    /// The returned msg and level are how this mode reports problems to its switcher component, and
    /// an empty msg with level Warning is the success state.
    /// </summary>
    public override void SolveInstance
       (
        IGH_DataAccess DA,  // data handle
        out string msg,     // error string to be shown at component
        out GH_RuntimeMessageLevel level // error notification type
        )
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      // BEGIN outdated British units
      var uc = UnitsConversionFactory.Conv();
      var lconv = uc.m();
      var dconv = uc.cm();
      var sconv = uc.kN_cm2();
      var aconv = uc.kN();
      var mconv = uc.kNm_m();
      var pconv = uc.percent();
      var fconv = uc.unit();
      // END

      // synchronize the cached UI elements with UI
      OnComponentLoaded();

      GH_Model ghmodel = null;
      DA.GetData(0, ref ghmodel);
      if (null == ghmodel) return;

      // list of selectors
      List<IGH_Goo> ghies = new List<IGH_Goo>();
      // Without sources the method returns with an empty msg and no outputs.
      if (!DA.GetDataList(2, ghies)) return;

      // B) Flow Lines ........................
      // list of lines wherefrom to start a flow line

      #region collecting supports from various sources

      List<Line3> supports = new List<Line3>();
      var waterlevels = new List<double>();
      // The vicinity mesh is built from the model so that loose points can be turned into lines
      // through the shell.
      var vmesh = new VicinityMesh(ghmodel.Value);

      // go down the list of supports
      foreach (var ghi in ghies)
      {
        Point3 ghpt = Point3.Origin;
        Line3 ln = new Line3();
        double eval = 0;
        // acceptable as a line ?   
        if (GHUtils.convert(ghi, ref ln))
        {
          supports.Add(ln);
        }

        // acceptable as a point ?
        else if (GHUtils.convert(ghi, ref ghpt))
        {
          // A point for which IntersectionLine finds no line is skipped without any message.
          if (vmesh.IntersectionLine(ghpt, out ln))
          {
            supports.Add(ln);
          }
        }
        // acceptable as an iso-value ?
        else if (GHUtils.convert(ghi, ref eval))
        {
          waterlevels.Add(eval);
        }
        else
        {
          // One unconvertible item aborts the whole solve, even if other items were valid.
          msg = @"Value " + DA.Iteration.ToString() + @": Input plug Source: could not convert value to iso-value, point or line.";
          level = GH_RuntimeMessageLevel.Error;
          return;
        }
      }

      #endregion collecting supports from various sources

      // smallest length of the segments of a flow lines taken from the gh input
      double seg_len = default_seg_len;
      DA.GetData(3, ref seg_len);
      // The user enters the length in the display unit, and the solver receives it in base units.
      seg_len = lconv.toBase(seg_len);

      // whether the output lines shall be shown as splines or straight line segments
      GH_Boolean ghsmooth = new GH_Boolean(default_smooth);
      DA.GetData(4, ref ghsmooth);
      bool smooth = ghsmooth.Value;

      double layer_pos = default_layer_pos;
      // Per the Layer description, -1 selects the lower side and +1 the upper side of the shell.
      DA.GetData(1, ref layer_pos);

      // selected property for plotting/filtering plotting
      UnitConversion munit = fconv;
      // The first true flag wins, and the radio group allows exactly one active button. If no flag
      // were set, filters would stay empty and munit would remain the unit conversion fconv.
      List<SurfaceResultTag> filters = new List<SurfaceResultTag>();
      if (_sig1)
      {
        filters.Add(SurfaceResultTag.sig1);
        munit = sconv;
      }
      else if (_sig2)
      {
        filters.Add(SurfaceResultTag.sig2);
        munit = sconv;
      }
      else if (_util)
      {
        filters.Add(SurfaceResultTag.util);
        munit = pconv;
      }
      else if (_disp)
      {
        filters.Add(SurfaceResultTag.disp);
        munit = lconv;
      }
      else if (_thick)
      {
        filters.Add(SurfaceResultTag.thickness);
        munit = dconv;
      }
      else if (_m1)
      {
        filters.Add(SurfaceResultTag.m1);
        // The moments m1 and m2 use the kNm/m unit shown in the input description.
        munit = mconv;
      }
      else if (_m2)
      {
        filters.Add(SurfaceResultTag.m2);
        munit = mconv;
      }
      // Iso-values arrive in the selected property's display unit, e.g. Util values in the percent
      // unit of pconv, and are converted to base units here. The same munit converts the results
      // back further down.
      waterlevels = munit.toBase(waterlevels);

      List<List<List<List<PolyLine3>>>> glns;
      List<List<List<double>>> vlns;
      try
      {
        // The load case is not an input but is taken from the model's element-2D state selector.
        // The progress callback does nothing, and CancellationToken.None means the solve cannot be
        // cancelled.
        IsoLines.Solve(ghmodel.Value, layer_pos, filters, supports, waterlevels, seg_len,
                smooth, ghmodel.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase, (progress) => { }, CancellationToken.None, out glns, out vlns);

      }
      catch (System.Exception e)
      {
        msg = @"Model of iteration #" + DA.Iteration.ToString() + @": " + e.Message;
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      //Data tree to save the iso-lines
      DataTree<GH_Curve> ghlines = new DataTree<GH_Curve>();
      // Data tree to save the iso-line values
      DataTree<double> ghvals = new DataTree<double>();

      GH_Path parentPath = DA.ParameterTargetPath(0);
      // Only filter index 0 is output, which covers the single filter added above. glns is indexed
      // [filter][lgi][ggi][curve] and vlns is indexed [filter][lgi][ggi].
      int fi = 0;
      {
        for (int lgi = 0; lgi < glns[fi].Count; ++lgi)
        {
          var pth = parentPath.AppendElement(lgi);
          for (int ggi = 0; ggi < glns[fi][lgi].Count; ++ggi)
          {
            // Curves share the branch parent/lgi/ggi, e.g. lgi 2 and ggi 0 under {0} give {0;2;0}.
            // The matching values go into the same branch so both outputs line up.
            var pth2 = pth.AppendElement(ggi);
            for (int ngi = 0; ngi < glns[fi][lgi][ggi].Count; ++ngi)
            {
              ghlines.Add(new GH_Curve(ToRhino.Convert(glns[fi][lgi][ggi][ngi])), pth2);
            }
            // Values are converted back from base units with the same munit that was used for the
            // iso-value inputs.
            ghvals.Add(munit.toUnit(vlns[fi][lgi][ggi]), pth2);
          } // for
        } // for
      }

      // The output wraps ghmodel.Value again in a new GH_Model rather than a clone.
      DA.SetData(0, new GH_Model(ghmodel.Value));
      DA.SetDataTree(1, ghlines);
      DA.SetDataTree(2, ghvals);
    }
    #endregion computation

    #region menu and UI
    /// <summary>
    /// Create a browser to choose distinct filters to select principal values, utilization or displacement/
    /// </summary>
    protected override void Setup(EvaluationUnit unit)
    {
      // BEGIN outdated British units
      var uc = UnitsConversionFactory.Conv();
      var lconv = uc.m();
      var sconv = uc.kN_cm2();
      var mconv = uc.kNm_m();
      // END

      // create a panel with an extendable menu on top:
      MenuPanel panel = new MenuPanel(0, cgrp_panel + "propselection");
      panel.Name = @"property selection";
      panel.Header = @"Widgets to select property for iso-plots";
      GH_ExtendableMenu mca = new GH_ExtendableMenu(0, cgrp_menu + "propselection");
      mca.Name = @"Properties";
      mca.Header = @"Widgets to select property for iso-plots";

      // Each button's Active state starts from its flag field, so the selection shown in the UI
      // matches the field defaults, with Disp selected.
      _sig1Check = new MenuRadioButton(0, cgrp_radiobutton + "sig1", @"Sig1", MenuRadioButton.Alignment.Horizontal);
      _sig1Check.Name = @"first principal stress";
      _sig1Check.Header = @"display first principal stress as iso-line " + sconv.unitB + @".";
      _sig1Check.Active = _sig1;

      _sig2Check = new MenuRadioButton(1, cgrp_radiobutton + "sig2", @"Sig2", MenuRadioButton.Alignment.Horizontal);
      _sig2Check.Name = @"second principal stress";
      _sig2Check.Header = @"display second principal stress as iso-line " + sconv.unitB + @".";
      _sig2Check.Active = _sig2;

      _m1Check = new MenuRadioButton(5, cgrp_radiobutton + "m1", @"m1", MenuRadioButton.Alignment.Horizontal);
      _m1Check.Name = @"first principal stress";
      _m1Check.Header = @"display first principal moment as iso-line " + mconv.unitB + @".";
      _m1Check.Active = _m1;

      _m2Check = new MenuRadioButton(6, cgrp_radiobutton + "m2", @"m2", MenuRadioButton.Alignment.Horizontal);
      _m2Check.Name = @"second principal stress";
      _m2Check.Header = @"display second principal moment as iso-line " + mconv.unitB + @".";
      _m2Check.Active = _m2;

      _utilCheck = new MenuRadioButton(2, cgrp_radiobutton + "util", @"Util", MenuRadioButton.Alignment.Horizontal);
      _utilCheck.Name = @"utilization";
      _utilCheck.Header = @"display of utilization as iso-line.";
      _utilCheck.Active = _util;

      _dispCheck = new MenuRadioButton(3, cgrp_radiobutton + "disp", @"Disp", MenuRadioButton.Alignment.Horizontal);
      _dispCheck.Name = @"resultant displacements";
      _dispCheck.Header = @"display first resultant displacements as iso-line " + lconv.unitB + @".";
      _dispCheck.Active = _disp;

      _thickCheck = new MenuRadioButton(4, cgrp_radiobutton + "thick", @"Thick", MenuRadioButton.Alignment.Horizontal);
      _thickCheck.Name = @"thickness";
      _thickCheck.Header = @"display of shell thicknesses as iso-line.";
      _thickCheck.Active = _thick;

      // MinActive and MaxActive of 1 keep exactly one property selected, which the if-else chain
      // in SolveInstance relies on.
      MenuRadioButtonGroup radioGrp = new MenuRadioButtonGroup(1, cgrp_radiogrp + "plot");
      radioGrp.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
      radioGrp.ValueChanged += this._propertyPlotGrp__valueChanged;
      radioGrp.MaxActive = 1;
      radioGrp.MinActive = 1;
      // The AddButton order sets the pattern positions that _propertyPlotGrp__valueChanged reads:
      // sig1, sig2, util, disp, thick, m1, m2.
      radioGrp.AddButton(_sig1Check);
      radioGrp.AddButton(_sig2Check);
      radioGrp.AddButton(_utilCheck);
      radioGrp.AddButton(_dispCheck);
      radioGrp.AddButton(_thickCheck);
      radioGrp.AddButton(_m1Check);
      radioGrp.AddButton(_m2Check);

      panel.AddControl(radioGrp);
      mca.AddControl(panel);
      unit.AddMenu(mca);
    }

    void _propertyPlotGrp__valueChanged(object sender, System.EventArgs e)
    {
      // Pattern positions follow the AddButton order rather than the indices passed to the button
      // constructors, so reordering AddButton calls would shift these assignments.
      List<bool> pattern = (sender as MenuRadioButtonGroup).GetPattern();
      _sig1 = pattern[0];
      _sig2 = pattern[1];
      _util = pattern[2];
      _disp = pattern[3];
      _thick = pattern[4];
      _m1 = pattern[5];
      _m2 = pattern[6];
      // Expiring the owning component reruns the solve with the new property.
      BaseComponent.ExpireSolution(true);
    }

    /// <summary>
    /// The button fields are assigned in Setup and read in OnComponentLoaded to refresh the flags.
    /// </summary>
    private MenuRadioButton _sig1Check;

    private MenuRadioButton _sig2Check;

    private MenuRadioButton _utilCheck;

    private MenuRadioButton _dispCheck;

    private MenuRadioButton _thickCheck;

    private MenuRadioButton _m1Check;

    private MenuRadioButton _m2Check;

    /// <summary>
    /// Only _disp starts as true, so displacement iso-lines are drawn until another property is
    /// picked.
    /// </summary>
    private bool _sig1 = false;

    private bool _sig2 = false;

    private bool _util = false;

    private bool _disp = true;

    private bool _thick = false;

    private bool _m1 = false;

    private bool _m2 = false;
    #endregion menu and UI
  } // class SubComponent_IsoLines_1_OBSOLETE
}
