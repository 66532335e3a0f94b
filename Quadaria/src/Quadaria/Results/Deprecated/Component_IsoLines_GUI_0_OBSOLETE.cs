/*
 * Hidden Grasshopper component that draws iso-lines of one shell result (first or second principal
 * stress, utilization or resultant displacement) through given source lines or points on an
 * analysed model. A radio-button menu built in Setup selects the property, and its change handler
 * copies the pattern into four flags and re-runs the solution. SolveInstance reads the inputs,
 * turns points into lines via the model and calls Component_IsoLines.solve. It then converts the
 * values to display units and writes curves and values into data trees keyed by source and
 * half-line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Elements;

namespace Quadaria.Results.Deprecated
{
  public class Component_IsoLines_GUI_0_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Defaults for the optional inputs; a layer of 0 lies between -1 (lower side) and +1 (upper
    /// side).
    /// </summary>
    private static int default_layer_pos = 0;
    private static double default_seg_len = 0.0;
    private static bool default_smooth = false;

    /// <summary>
    /// Selection flags mirroring the radio buttons; displacement is the selection on first
    /// creation.
    /// </summary>
    private bool _sig1 = false;
    private bool _sig2 = false;
    private bool _util = false;
    private bool _disp = true;

    /// <summary>
    /// The radio buttons are created in Setup and read back in OnComponentLoaded, which also runs
    /// at each solve.
    /// </summary>
    private MenuRadioButton _sig1Check;
    private MenuRadioButton _sig2Check;
    private MenuRadioButton _utilCheck;
    private MenuRadioButton _dispCheck;

    public Component_IsoLines_GUI_0_OBSOLETE()
      : base
    ( "Iso-lines on shells (quadaria)"
    , "IsoLines"
    , "Returns iso-lines of scalar values (e.g. principal stress, displacement, utilization) on the shells of the model."
    , "Quadaria"
    , "Results"
    )
    { }
    protected override void RegisterInputParams
    ( GH_Component.GH_InputParamManager pManager)
    {
      // Length unit conversion, used here only to label the segment length input.
      UnitsConversionFactory uf = UnitsConversionFactories.Conv();
      UnitConversion lcf = uf.m();

      pManager.AddParameter
      ( new Quadaria.Models.Param_Model()
      , "Analyzed model", "Model"
      , "Model with calculated displacements"
      , GH_ParamAccess.item
      );
      pManager.AddNumberParameter("Layer", "Layer"
        , "Layer for which stresses/strains shall be calculated. " +
          "-1 designates the lower, +1 the upper side of the shell.",
        GH_ParamAccess.item, default_layer_pos);
      // Layer is optional and falls back to default_layer_pos.
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter
      ( "List of sources of force flow lines (Lines|Points)"
      , "Sources"
      , "List of lines that intersect the shell or points close to"
      + " it that define the source of a force flow line."
      , GH_ParamAccess.list);
      pManager.AddNumberParameter
      ( "Segment Length " + lcf.unitB, "Seg-L"
      , "Approximate length of the segments of the iso-lines " + lcf.unitB + "."
      , GH_ParamAccess.item
      , default_seg_len
      );
      pManager.AddBooleanParameter
      ( "Smoothing", "Smooth"
      , "If 'true' force flow lines output are splines otherwise lists of straight lines."
      , GH_ParamAccess.item
      , default_smooth
      );
    }
    protected override void RegisterOutputParams
    ( GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam
      ( new Quadaria.Models.Param_Model()
      , "Analyzed model", "Model"
      , "Model with calculated displacements"
      );
      pManager.Register_CurveParam
      ( "L", "Lines"
      , "Iso-lines: "
      + "There are two halves per line which meet at the intersection point."
      );
      pManager.Register_DoubleParam
      ( "V", "Value"
      , "Value of the selected property at the corresponding iso-line. "
      + "There are two values per iso-line in order to match the structure "
      + "of the iso-line output."
      );
    }

    /// <summary>
    /// Copies the buttons' current state into the flags, so solving uses what the menu shows.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      _sig1 = _sig1Check.Active;
      _sig2 = _sig2Check.Active;
      _util = _utilCheck.Active;
      _disp = _dispCheck.Active;
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      UnitsConversionFactory uf = UnitsConversionFactories.Conv();
      UnitConversion lcf = uf.m();
      UnitConversion fcf = uf.kN_cm2();

      attr.MinWidth = 112f;
      int attr_hpos = 13;
      int attr_vspc = 15;
      int menu_extension = 15;
      int menu_space = 5;
      int menu_topmargin = 3;
      int dist1 = 33;
      int dist2 = 55;
      GH_MenuPanel wellP = new GH_MenuPanel();
      wellP.Pivot = new PointF
      ( 3f
      , attr_hpos + menu_space
      );
      // Height for two rows of buttons: 2*15 + 5 + 3 = 38 pixels; the menu adds 2*5 - 2, giving
      // 46.
      wellP.Height = 2 * menu_extension + menu_space + menu_topmargin;
      wellP.AdjustWidth = true;
      wellP.Name = "property selection";
      wellP.Header = "Widgets to select property for iso-plots";
      GH_ExtendableMenu mstProp = new GH_ExtendableMenu();
      mstProp.Name = "property";
      mstProp.Header = "Widgets to select property for iso-plots";
      mstProp.Height = wellP.Height + 2 * menu_space - 2;

      MenuStaticText _sig1Text = new MenuStaticText();
      _sig1Text.Pivot = new PointF(2, menu_space);
      _sig1Text.Text = "Sig1";
      _sig1Check = new MenuRadioButton(10, 10);
      // Positions trace as follows: Sig1 label at (2,5) and its button at (35,6); Sig2 label at
      // (57,5) and its button at (90,6). Util and Disp repeat this one row lower, at y 20 and 21.
      _sig1Check.Pivot = new PointF(_sig1Text.Pivot.X + dist1, _sig1Text.Pivot.Y + 1);
      _sig1Check.Name = "first principal stress";
      _sig1Check.Header = "display first principal stress as iso-line " + fcf.unitB + ".";
      // Each button starts from the current value of its flag.
      _sig1Check.Active = _sig1;


      MenuStaticText _sig2Text = new MenuStaticText();
      _sig2Text.Pivot = new PointF(_sig1Text.Pivot.X + dist2, _sig1Text.Pivot.Y);
      _sig2Text.Text = "Sig2";
      _sig2Check = new MenuRadioButton(10, 10);
      _sig2Check.Pivot = new PointF(_sig2Text.Pivot.X + dist1, _sig2Text.Pivot.Y + 1);
      _sig2Check.Name = "second principal stress";
      _sig2Check.Header = "display second principal stress as iso-line " + fcf.unitB + ".";
      _sig2Check.Active = _sig2;

      MenuStaticText _utilText = new MenuStaticText();
      _utilText.Pivot = new PointF(2, _sig1Text.Pivot.Y + attr_vspc);
      _utilText.Text = "Util";
      _utilCheck = new MenuRadioButton(10, 10);
      _utilCheck.Pivot = new PointF(_utilText.Pivot.X + dist1, _utilText.Pivot.Y + 1);
      _utilCheck.Name = "utilization";
      _utilCheck.Header = "display of utilization as iso-line.";
      _utilCheck.Active = _util;

      MenuStaticText _dispText = new MenuStaticText();
      _dispText.Pivot = new PointF(_utilText.Pivot.X + dist2, _utilText.Pivot.Y);
      _dispText.Text = "Disp";
      _dispCheck = new MenuRadioButton(10, 10);
      _dispCheck.Pivot = new PointF(_dispText.Pivot.X + dist1, _dispText.Pivot.Y + 1);
      _dispCheck.Name = "resultant displacements";
      _dispCheck.Header = "display first resultant displacements as iso-line " + lcf.unitB + ".";
      _dispCheck.Active = _disp;

      MenuRadioButtonGroup _propertyPlotGrp = new MenuRadioButtonGroup();
      // MaxActive and MinActive of 1 keep exactly one property selected; the AddButton order below
      // fixes the pattern indexes read in the handler.
      _propertyPlotGrp._valueChanged += _propertyPlotGrp__valueChanged;
      _propertyPlotGrp.MaxActive = 1;
      _propertyPlotGrp.MinActive = 1;
      _propertyPlotGrp.AddButton(_sig1Check);
      _propertyPlotGrp.AddButton(_sig2Check);
      _propertyPlotGrp.AddButton(_utilCheck);
      _propertyPlotGrp.AddButton(_dispCheck);

      wellP.AddControl(_propertyPlotGrp);
      wellP.AddControl(_sig1Text);
      wellP.AddControl(_sig2Text);
      wellP.AddControl(_utilText);
      wellP.AddControl(_dispText);

      mstProp.AddControl(wellP);
      attr.AddMenu(mstProp);
    }

    /// <summary>
    /// Pattern entries follow the AddButton order: 0 Sig1, 1 Sig2, 2 Util, 3 Disp.
    /// ExpireSolution(true) then recomputes with the new property.
    /// </summary>
    private void _propertyPlotGrp__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup sender_rb = (MenuRadioButtonGroup) sender;
      List<bool> active_radio_buttons = sender_rb.GetPattern();
      _sig1 = active_radio_buttons[0];
      _sig2 = active_radio_buttons[1];
      _util = active_radio_buttons[2];
      _disp = active_radio_buttons[3];
      ExpireSolution(true);
    }


    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory uf = UnitsConversionFactories.Conv();
      UnitConversion lcf = uf.m();
      UnitConversion fcf = uf.kN_cm2();
      UnitConversion nof = uf.unit();

      // The flags are refreshed from the buttons before every solve.
      OnComponentLoaded();

      GH_Model gh_model = null;

      DA.GetData<GH_Model>(0, ref gh_model);
      // Without a model nothing is output.
      if (gh_model == null) return;

      List<Grasshopper.Kernel.Types.IGH_Goo> input_deform_sources = new List<Grasshopper.Kernel.Types.IGH_Goo>();

      // Sources are required; without them the solve stops.
      if (!DA.GetDataList(2, input_deform_sources)) return;

      List<Line> lines = new List<Line>();
      foreach (Grasshopper.Kernel.Types.IGH_Goo gh_data
      in input_deform_sources)
      {
        Point3d pt = new Point3d();
        Line ln = new Line();
        // Each source is tried as a line first, then as a point. A point becomes a line through
        // the model's intersectionLine and is dropped without a message if that fails. Any other
        // value reports an error and stops the whole solve.
        if (Utils.convert(gh_data, ref ln))
        { lines.Add(ln); }
        else if (Utils.convert(gh_data, ref pt))
        {
          if (gh_model.Value.intersectionLine(pt, out ln))
          { lines.Add(ln); }
        }
        else
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Value " + DA.Iteration + ": Input plug Source: could not" +
            " convert value to point or line.");
          return;
        }
      }

      double segment_length = default_seg_len;
      DA.GetData(3, ref segment_length);
      // Segment length is entered in the display length unit and converted to the base unit before
      // solving.
      segment_length = lcf.toBase(segment_length);


      GH_Boolean gh_smooth = new GH_Boolean(default_smooth);
      DA.GetData(4, ref gh_smooth);
      bool smooth = gh_smooth.Value;

      double _in_layer_pos = default_layer_pos;
      DA.GetData(1, ref _in_layer_pos);

      List<feb.SurfaceResultTag> rtypes
        = new List<feb.SurfaceResultTag>();
      // Flags are checked in this order, so at most one result tag is requested: the first flag
      // that is set.
      if (_sig1)
      { rtypes.Add(feb.SurfaceResultTag.sig1); }
      else if (_sig2)
      { rtypes.Add(feb.SurfaceResultTag.sig2);}
      else if (_util)
      { rtypes.Add(feb.SurfaceResultTag.util);}
      else if (_disp)
      { rtypes.Add(feb.SurfaceResultTag.disp);}

      List<List<List<List<Curve>>> > iso_lines;
      List<List<List<double> > > iso_values;

      // Solver errors are reported with the iteration number instead of propagating.
      try {
        Component_IsoLines.solve
        ( gh_model.Value
        , _in_layer_pos
        , rtypes
        , lines
        , segment_length
        , smooth
        , gh_model.Value.superimpFacsStates
        , out iso_lines
        , out iso_values
        );
      }
      catch(Exception e)
      {
        string msg = "Model of iteration #" +
          DA.Iteration + ": " + e.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      Grasshopper.DataTree<Grasshopper.Kernel.Types.GH_Curve> out_iso_lines
      = new Grasshopper.DataTree<Grasshopper.Kernel.Types.GH_Curve>();
      Grasshopper.DataTree<double> out_iso_values
      = new Grasshopper.DataTree<double>();


      // Output paths start at the target path of input 0, so each model iteration gets its own
      // branches.
      Grasshopper.Kernel.Data.GH_Path param_path = DA.ParameterTargetPath(0);

      // Only the first requested tag, at index 0, is written out.
      int rti = 0;
      {
        // Stresses convert to kN/cm2 and displacements to the length unit; utilization keeps the
        // unit-free conversion.
        UnitConversion res_conv = nof;
        switch(rtypes[rti])
        {
          case feb.SurfaceResultTag.sig1:
          case feb.SurfaceResultTag.sig2:
            res_conv = fcf;
            break;
          case feb.SurfaceResultTag.disp:
            res_conv = lcf;
            break;
        }

        for (int i = 0; i < iso_lines[rti].Count; i++)
        {
          // Tree layout: the model path extended by source i and half-line l holds all segment
          // curves s of that half. For example, source 1, half 0 appends 1 and then 0 to the model
          // path.
          Grasshopper.Kernel.Data.GH_Path lines_path = param_path.AppendElement(i);
          for (int l = 0; l < iso_lines[rti][i].Count; l++)
          {
            Grasshopper.Kernel.Data.GH_Path segs_path = lines_path.AppendElement(l);
            for (int s = 0; s < iso_lines[rti][i][l].Count; s++)
            { out_iso_lines.Add(new Grasshopper.Kernel.Types.GH_Curve(iso_lines[rti][i][l][s])
                , segs_path);
            }

            // One value is written per half-line path, converted from the base unit to the display
            // unit.
            out_iso_values.Add(res_conv.toUnit(iso_values[rti][i][l]), segs_path);
          }
        }
      }


      // The model is passed on in a new wrapper, so further components can be chained after this
      // one.
      DA.SetData(0, new Quadaria.Models.GH_Model(gh_model.Value));
      DA.SetDataTree(1, out_iso_lines);
      DA.SetDataTree(2, out_iso_values);
    }

    public override Guid ComponentGuid
    {
      // The GUID identifies saved instances and must stay fixed.
      get { return new Guid("{0049C62B-BD8F-492B-AECF-F601E4AF0FDD}"); }
    }
    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar while older definitions keep loading.
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_ShellIsoLines;
      }
    }
  }
}
