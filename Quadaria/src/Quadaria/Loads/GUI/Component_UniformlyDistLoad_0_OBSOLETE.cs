/*
 * Grasshopper component that builds a uniformly distributed line load from a vector input, an
 * optional beam identifier and an optional load-case index, and outputs it wrapped in a GH_Load.
 * The vector is entered in the units of the kN/m conversion and turned into base units before the
 * load is built. The load's orientation comes from a three-button radio menu. The shared _load_ori
 * flags are set to defaults in Setup, replaced by the group's pattern on load and on every button
 * change, and read in SolveInstance to pick local, global or projected orientation.
 */
using System;
using System.Collections.Generic;
using Quadaria.Utilities;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Quadaria.Utilities.UIWidgets;
using Rhino.Geometry;

namespace Quadaria.Loads.GUI
{
  public class Component_UniformlyDistLoad_0_OBSOLETE : GH_ExtendableComponent
  {
    public override Guid ComponentGuid
        { get { return new Guid("{856CEEF5-FCE8-4BFC-831B-079982712159}"); } }

    /// <summary>
    /// Component exposure.
    /// Any value from the <see cref="GH_Exposure" /> enumeration.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    public Component_UniformlyDistLoad_0_OBSOLETE()
      : base(
          "Line-Load on Element (quadaria)",
          "LLoad",
          "Creates a uniformly distributed load on an element.",
          "Quadaria",
          "Load")
    { }
    
    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory unitconv_factory = UnitsConversionFactories.Conv();
      UnitConversion unitconv = unitconv_factory.kN_m();

      pManager.AddVectorParameter(
        "Vector", "Vec",
        "Vector of uniformly distributed line load " + unitconv.unitB, 
        GH_ParamAccess.item);
      pManager.AddTextParameter(
        "Beam Identifier", "BeamId",
        "Identifier of beams on which the load is to be applied.",
        GH_ParamAccess.item);
      // Input[1] is the beam identifier just registered, so this line must stay directly after
      // that registration or it marks the wrong parameter optional.
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter(
        "LCase", "LCase",
        "Index of loadcase",
        GH_ParamAccess.item, default_loadcase);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Load(),
        "Line load", "LLoad",
        "Uniformly distributed element load");
    }

    /// <summary>
    /// Both defaults pre-fill the wrappers in SolveInstance, so an unconnected optional input gives
    /// load case 0 and an empty beam identifier.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beam_id = "";

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      attr.MinWidth = 112;
      // Three flags, one per radio button in the order they are added to the group; index 0
      // (local) starts true to match radio1.Active.
      _load_ori = new List<bool>(3);
      for (int i = 0; i < 3; ++i) _load_ori.Add(false);
      _load_ori[0] = true;

      int item_height = 15;
      int menu_border = 5;

      var main_panel = new GH_MenuPanel();
      main_panel.Pivot = new System.Drawing.PointF(3, 18);
      // Room for three rows plus borders: 3*15 + 2*5 - 2 = 53.
      main_panel.Height = 3 * item_height + 2 * menu_border - 2;
      main_panel.AdjustWidth = true;
      main_panel.Name = "Orientation";
      main_panel.Header = "Set orientation of load with respect to element or global coordinate system.";

      var submenu = new GH_ExtendableMenu();
      submenu.Name = "Orientation";
      // The submenu adds the border again around the panel: 53 + 10 - 2 = 61.
      submenu.Height = main_panel.Height + 2 * menu_border - 2;
      submenu.Expand();

      _load_type_group = new MenuRadioButtonGroup();
      _load_type_group._valueChanged += _group__valueChanged;
      // With both limits at 1, exactly one orientation is selected at any time.
      _load_type_group.MaxActive = 1;
      _load_type_group.MinActive = 1;

      var static1 = new MenuStaticText();
      static1.Text = "local to element";
      // Text labels sit at x=15 and radios at x=3; each row moves down by item_height and each
      // radio sits 2 below its label, giving label/radio Y of 3/5, 20/22 and 37/39.
      static1.Pivot = new System.Drawing.PointF(15, 3);
      var radio1 = new MenuRadioButton(10, 10);
      radio1.Name = "Load acts in local coordinate system directions";
      radio1.Pivot = new System.Drawing.PointF(3, static1.Pivot.Y + 2);
      radio1.Active = true;


      var static2 = new MenuStaticText();
      static2.Text = "global";
      static2.Pivot = new System.Drawing.PointF(15, radio1.Pivot.Y + item_height);
      var radio2 = new MenuRadioButton(10, 10);
      radio2.Name = "Load acts in global coordinate system directions";
      radio2.Pivot = new System.Drawing.PointF(3, static2.Pivot.Y + 2);

      var static3 = new MenuStaticText();
      static3.Text = "global proj.";
      static3.Pivot = new System.Drawing.PointF(15, radio2.Pivot.Y + item_height);
      static3.Desciption = @"Load acts in global coordinate system directions on element "
        + @"projected to global coordinate system planes.";
      var radio3 = new MenuRadioButton(10, 10);
      radio3.Name = "globalProjectedLoad";
      radio3.Pivot = new System.Drawing.PointF(3, static3.Pivot.Y + 2);
      radio3.Desciption = static3.Desciption;

      _load_type_group.AddButton(radio1);
      _load_type_group.AddButton(radio2);
      _load_type_group.AddButton(radio3);


      main_panel.AddControl(static1);
      main_panel.AddControl(static2);
      main_panel.AddControl(static3);
      main_panel.AddControl(_load_type_group);

      submenu.AddControl(main_panel);

      attr.AddMenu(submenu);
    }

    void _group__valueChanged(object sender, EventArgs e)
    {
      var sender_group = (MenuRadioButtonGroup)sender;
      _load_ori = sender_group.GetPattern();
      // Recomputes the component so the output load uses the new orientation.
      ExpireSolution(true);
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Replaces the flags set in Setup with the group's current pattern, so they match the
      // buttons on the loaded component.
      _load_ori = _load_type_group.GetPattern();
    }

    protected override
      void SolveInstance(IGH_DataAccess DA)
    {
      UnitsConversionFactory unitconv_factory
        = UnitsConversionFactories.Conv();
      UnitConversion unitconv = unitconv_factory.kN_m();
      
      GH_Vector vector_gh = null;
      DA.GetData(0, ref vector_gh);
      // With no vector supplied, no load is output for this iteration.
      if (vector_gh == null) return;
      Vector3d vector
        = unitconv.toBase(vector_gh.Value);

      var ident_gh = new GH_String(default_beam_id);
      DA.GetData(1, ref ident_gh);
      var loadcase_gh = new GH_Integer(default_loadcase);
      DA.GetData(2, ref loadcase_gh);

      // Index 1 wins over index 2, and local is the fallback; for example the pattern {false,
      // false, true} yields proj.
      LoadOrientation ori
        = _load_ori[1] ? LoadOrientation.@global
        : _load_ori[2] ? LoadOrientation.proj
        : LoadOrientation.local;

      // The vector is already in base units here, while the identifier and load case hold either
      // the inputs or the defaults.
      var load = new UniformlyDistLoad(ident_gh.Value, vector, ori, loadcase_gh.Value);

      DA.SetData(0, new GH_Load(load));
    }

    List<bool> _load_ori;
    MenuRadioButtonGroup _load_type_group;

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_LineLoad;
      }
    }
  }
}
