/*
 * A sub-component of a switcher component that registers the Mesh Load evaluation unit, with its
 * five inputs and two menus for load orientation and for point and line load generation. The
 * button groups keep their patterns in loadOrientation_ and loadGeneration_, and a change updates
 * these lists and expires the owning component's solution. Setup, called from
 * registerEvaluationUnits, must run before OnComponentLoaded, because the button groups are
 * created only in Setup.
 */
using System;
using System.Collections.Generic;

using GH = Grasshopper;

using Point3d = Rhino.Geometry.Point3d;
using Vector3d = Rhino.Geometry.Vector3d;
using Mesh = Rhino.Geometry.Mesh;

using PointF = System.Drawing.PointF;
using Image = System.Drawing.Bitmap;

using GUI.Widgets;
using GH_UI = Grasshopper.GUI;
using GH_IO = GH_IO.Serialization;

using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Loads.GUI
{
  public class SubComponent_MeshLoad : SubComponent
  {
    /// <summary>
    /// The owning switcher, whose solution the menu handlers expire.
    /// </summary>
    protected GH_SwitcherComponent component_;

    public SubComponent_MeshLoad( GH_SwitcherComponent component )
    {
      component_ = component;
    }

    /// <summary>
    /// This name is also used as the name of the evaluation unit registered below.
    /// </summary>
    public override string name()
    {
      return "Mesh Load";
    }

    /// <summary>
    /// Creates the unit and registers it with the manager, then adds inputs in the order 0 Vector,
    /// 1 Mesh, 2 Pos, 3 BeamIds and 4 LCase. The Optional flags below are set by these indices and
    /// so depend on this order. Setup then attaches the menus to the unit.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit unit = new EvaluationUnit(name(), "Mesh Load",
        "Creates approximately equivalent loads on points" +  
          " or elements from a surface load on a mesh.", null);
      unit.Icon = Quadaria.Properties.Resources.meshLoad;

      mngr.RegisterUnit(unit);

      UnitsConversionFactory cFactory = UnitsConversionFactories.Conv();

      UnitConversion surfaceloadConverter = cFactory.kN_m2();

      // register inputs

      unit.RegisterInputParam(new GH.Kernel.Parameters.Param_Vector(),
          "Vector",
          "Vec",
          "Input surface-load vector " + surfaceloadConverter.unitB);
      unit.RegisterInputParam(new GH.Kernel.Parameters.Param_Mesh(),
          "Mesh",
          "Mesh",
          "Input mesh where surface load acts");
      unit.RegisterInputParam(new GH.Kernel.Parameters.Param_Point(),
          "Pos",
          "Pos",
          "List of coordinates of points where to apply approximately" +
            " equivalent loads. By default all nodes of the model are included.",
          GH.Kernel.GH_ParamAccess.list);
      
      // Pos, BeamIds and LCase can be left unconnected, while Vector and Mesh stay required.
      unit.Inputs[2].Parameter.Optional = true;
      unit.RegisterInputParam(new GH.Kernel.Parameters.Param_String(),
          "Beam Identifiers",
          "BeamIds",
          "Identifiers of beams on which to generate" +
          " approximately equivalent uniformly distributed loads." +
          " By default all beams are included.",
          GH.Kernel.GH_ParamAccess.list,
          new GH.Kernel.Types.GH_String(default_beamId));
      unit.Inputs[3].Parameter.Optional = true;
      unit.RegisterInputParam(new GH.Kernel.Parameters.Param_Integer(),
          "LCase",
          "LCase",
          "Number of loadcase",
          GH.Kernel.GH_ParamAccess.item,
          new GH.Kernel.Types.GH_Integer(default_loadcase));
      unit.Inputs[4].Parameter.Optional = true;

      Setup(unit);

    }
    
    /// <summary>
    /// Defaults for LCase and BeamIds. The empty string is the BeamIds default, which the
    /// description says includes all beams.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beamId = "";

    /// <summary>
    /// Pattern of the three orientation buttons, one entry per button.
    /// </summary>
    private List<bool> loadOrientation_;
    MenuRadioButtonGroup load_orient_group_;
        
    /// <summary>
    /// Pattern of the point and line generation buttons.
    /// </summary>
    private List<bool> loadGeneration_;
    MenuRadioButtonGroup load_generate_group_;     

    private Dictionary<MeshUnitLoad, MeshUnitLoad> mesh_unit_loads;

    /// <summary>
    /// Replaces the Setup defaults with the groups' current patterns. Setup must have run first,
    /// since the groups are created only there.
    /// </summary>
    public override void OnComponentLoaded()
    {
      loadOrientation_ = load_orient_group_.GetPattern();
      loadGeneration_ = load_generate_group_.GetPattern();
    }

    /// <summary>
    /// Writes the default patterns, [true, false, false] for local to mesh and [true, true] for
    /// both load types, then builds the Orientation and Generation menus and adds them to the unit.
    /// The orientation panel is 3*15 + 2*5 - 2 = 53 high with a menu of 61, and the generation
    /// panel is 38 high with a menu of 46.
    /// </summary>
    protected void Setup(
          EvaluationUnit unit)
      {
        // set loading orientation to 'local to mesh'
        loadOrientation_ = new List<bool>(3);

        for (int i = 0; i < 3; i++)
          loadOrientation_.Add(false);
        loadOrientation_[0] = true;

        // set loading generation type to both, point and line loads
        loadGeneration_ = new List<bool>(2);
        for (int i = 0; i < 2; i++)
          loadGeneration_.Add(true);

        // Menu definition
        int radioSpacingY = 15;
        int menuSpacingY = 5;

        GH_MenuPanel orientation_panel = new GH_MenuPanel();
        orientation_panel.Pivot = new PointF(3, 18);
        orientation_panel.Height = 3 * radioSpacingY + 2 * menuSpacingY - 2;
        orientation_panel.AdjustWidth = true;
        orientation_panel.Name = "Orientation";
        orientation_panel.Header = 
          "Set orientation of load with respect to mesh or global" +
          " coordinate system.";

        GH_ExtendableMenu orientation_menu =
          new GH_ExtendableMenu();
        orientation_menu.Name = "Orientation";
        orientation_menu.Height = orientation_panel.Height + 2 * menuSpacingY - 2;
        orientation_menu.Expand();

        GH_MenuPanel generation_panel = new GH_MenuPanel();
        generation_panel.Pivot = new PointF(3, 18);
        generation_panel.Height = 2 * radioSpacingY + 2 * menuSpacingY - 2;
        generation_panel.AdjustWidth = true;
        generation_panel.Name = "Generation";
        generation_panel.Header =
          "Set whether to generate point- or line-loads or both.";


        GH_ExtendableMenu generation_menu =
          new GH_ExtendableMenu();
        generation_menu.Name = "Generation";
        generation_menu.Height = generation_panel.Height + 2 * menuSpacingY - 2;
        generation_menu.Expand();
        // Self-vs-mesh orientation
        load_orient_group_ = new MenuRadioButtonGroup();
        load_orient_group_._valueChanged += new ValueChangeEventHandler(
          this._load_orient_group__valueChanged);
        // MaxActive and MinActive of 1 keep exactly one orientation selected.
        load_orient_group_.MaxActive = 1;
        load_orient_group_.MinActive = 1;

        MenuStaticText load_orient_menu_st1 = new MenuStaticText();
        load_orient_menu_st1.Text = "local to mesh";
        load_orient_menu_st1.Pivot = new PointF(15, 3);

        MenuRadioButton load_orient_menu_rb1 =
          new MenuRadioButton(10, 10);
        load_orient_menu_rb1.Name = "Load acts in local coordinate system" +
          " directions";
        load_orient_menu_rb1.Header = "Load acts in local coordinate system" +
          " directions.";
        // Labels and buttons are stacked with each button 2 below its label and the next label 15
        // below that button, giving Y values of 3, 5, 20, 22, 37 and 39.
        load_orient_menu_rb1.Pivot = new PointF(3,
          load_orient_menu_st1.Pivot.Y + 2);
        load_orient_menu_rb1.Active = true;


        MenuStaticText load_orient_menu_st2 = new MenuStaticText();
        load_orient_menu_st2.Text = "global";
        load_orient_menu_st2.Pivot = new PointF(15,
          load_orient_menu_rb1.Pivot.Y + radioSpacingY);

        MenuRadioButton load_orient_menu_rb2 =
          new MenuRadioButton(10, 10);
        load_orient_menu_rb2.Name = "Load acts in global coordinate system" +
          " directions";
        load_orient_menu_rb2.Header = "Load acts in global coordinate" +
          " system directions";
        load_orient_menu_rb2.Pivot = new PointF(3,
          load_orient_menu_st2.Pivot.Y + 2);

        MenuStaticText load_orient_menu_st3 = new MenuStaticText();
        load_orient_menu_st3.Text = "global proj.";
        load_orient_menu_st3.Pivot = new PointF(15,
          load_orient_menu_rb2.Pivot.Y + radioSpacingY);
        load_orient_menu_st3.Desciption =
          "Load acts in global coordinate system directions on mesh" +
            " projected to global coordinate system planes.";
        load_orient_menu_st3.Header =
          "Load acts in global coordinate system directions on mesh" +
            " projected to global coordinate system planes.";

        MenuRadioButton load_orient_menu_rb3 =
          new MenuRadioButton(10, 10);
        load_orient_menu_rb3.Name = "globalProjectedLoad";
        load_orient_menu_rb3.Pivot = new PointF(3,
          load_orient_menu_st3.Pivot.Y + 2);
        load_orient_menu_rb3.Desciption = load_orient_menu_st3.Desciption;

        // Buttons are added in the order local, global, global projected, which is the order the
        // default loadOrientation_ entries follow.
        load_orient_group_.AddButton(load_orient_menu_rb1);
        load_orient_group_.AddButton(load_orient_menu_rb2);
        load_orient_group_.AddButton(load_orient_menu_rb3);


        orientation_panel.AddControl(load_orient_menu_st1);
        orientation_panel.AddControl(load_orient_menu_st2);
        orientation_panel.AddControl(load_orient_menu_st3);


        orientation_panel.AddControl(load_orient_group_);
        orientation_menu.AddControl(orientation_panel);


        // What to generate: point loads, line loads, both

        load_generate_group_ = new MenuRadioButtonGroup();
        load_generate_group_._valueChanged += new ValueChangeEventHandler(
          this._load_generate_group__valueChanged);
        // One or two generation buttons may be active, so point loads, line loads or both can be
        // chosen.
        load_generate_group_.MaxActive = 2;
        load_generate_group_.MinActive = 1;

        MenuStaticText load_generate_menu_st1 = new MenuStaticText();
        load_generate_menu_st1.Text = "Point loads";
        load_generate_menu_st1.Pivot = new PointF(15, 3);

        MenuRadioButton load_generate_menu_rb1 =
          new MenuRadioButton(10, 10);
        load_generate_menu_rb1.Name = "Point loads are generated.";
        load_generate_menu_rb1.Header = "Point loads are generated.";
        load_generate_menu_rb1.Pivot = new PointF(3,
          load_generate_menu_st1.Pivot.Y + 2);
        load_generate_menu_rb1.Active = true;


        MenuStaticText load_generate_menu_st2 = new MenuStaticText();
        load_generate_menu_st2.Text = "Line loads";
        load_generate_menu_st2.Pivot = new PointF(15,
          load_generate_menu_rb1.Pivot.Y + radioSpacingY);

        MenuRadioButton load_generate_menu_rb2 =
          new MenuRadioButton(10, 10);
        load_generate_menu_rb2.Name = "Line loads are generated";
        load_generate_menu_rb2.Header = "Line loads are generated";
        load_generate_menu_rb2.Pivot = new PointF(3,
          load_orient_menu_st2.Pivot.Y + 2);
        // Both start active, matching the two true entries of loadGeneration_.
        load_generate_menu_rb2.Active = true;

        load_generate_group_.AddButton(load_generate_menu_rb1);
        load_generate_group_.AddButton(load_generate_menu_rb2);

        generation_panel.AddControl(load_generate_menu_st1);
        generation_panel.AddControl(load_generate_menu_st2);

        generation_panel.AddControl(load_generate_group_);
        generation_menu.AddControl(generation_panel);

        unit.AddMenu(orientation_menu);
        unit.AddMenu(generation_menu);
      }

      /// <summary>
      /// Stores the group's new pattern and expires the switcher's solution with a recompute, so
      /// the mesh load is rebuilt with the new orientation.
      /// </summary>
      private void _load_orient_group__valueChanged(
        object sender,
        EventArgs e)
      {
        MenuRadioButtonGroup group =
          (MenuRadioButtonGroup)sender;
        loadOrientation_ = group.GetPattern();

        component_.ExpireSolution(true);
      }

      /// <summary>
      /// Same as the orientation handler, but it updates loadGeneration_.
      /// </summary>
      private void _load_generate_group__valueChanged(
        object sender,
        EventArgs e)
      {
        MenuRadioButtonGroup group =
          (MenuRadioButtonGroup)sender;
        loadGeneration_ = group.GetPattern();

        component_.ExpireSolution(true);
      }

  }
}
