/*
 * A Grasshopper component that turns a surface load on a mesh into a MeshLoad for one load case,
 * from which approximately equivalent point or line loads are derived. Two menus built in Setup
 * choose the load orientation and whether point loads, line loads or both are generated. Their
 * button patterns live in loadOrientation_ and loadGeneration_, and any change re-runs the
 * solution. SolveInstance converts inputs to base units, builds a MeshUnitLoad, and reuses an
 * equal one already computed in the same solution before wrapping the result in a GH_Load.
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
  /// <summary>
  /// The Obsolete attribute makes compiling code that uses this class draw a warning, and Exposure
  /// below keeps it off the toolbar.
  /// </summary>
  [Obsolete]
  public class Component_MeshLoad_0_OBSOLETE : GH_ExtendableComponent
  {
    
    /// <summary>
    /// The last two strings place the component under the tab Quadaria and the panel Load.
    /// </summary>
    public Component_MeshLoad_0_OBSOLETE()
      : base("Mesh-Load (quadaria)",
          "MLoad",
          "Creates approximately equivalent loads on points" +
            " or elements from a surface load on a mesh.",
          "Quadaria",
          "Load")
    {
    }

    /// <summary>
    /// Defaults for the LCase and BeamIds inputs. The empty string is the BeamIds default, which
    /// the input description says stands for all beams.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beamId = "";

    /// <summary>
    /// Inputs are indexed 0 Vector, 1 Mesh, 2 Pos, 3 BeamIds and 4 LCase. SolveInstance and the
    /// Optional flags below refer to them by these indices, so the registration order must stay as
    /// it is.
    /// </summary>
    protected override void RegisterInputParams(
      GH.Kernel.GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory cFactory = UnitsConversionFactories.Conv();

      // This converter only supplies the unit label shown in the Vector description, while
      // SolveInstance converts the value with its own instance from the same factory.
      UnitConversion surfaceloadConverter = cFactory.kN_m2();


      pManager.AddVectorParameter("Vector",
        "Vec",
        "Input point-load vector " + surfaceloadConverter.unitB,
        GH.Kernel.GH_ParamAccess.item);

      pManager.AddMeshParameter("Mesh",
        "Mesh",
        "Input mesh where surface load acts",
        GH.Kernel.GH_ParamAccess.item);

      pManager.AddPointParameter("Pos",
        "Pos",
        "List of coordinates of points" +
          " where to apply approximately equivalent loads.",
        GH.Kernel.GH_ParamAccess.list);
      // Pos, BeamIds and LCase may be left unconnected, while SolveInstance returns early without
      // Vector or Mesh.
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Beam Identifiers",
        "BeamIds",
        "Identifiers of beams on which to generate" +
          " approximately equivalent uniformly distributed loads." +
          " By default all beams are included.",
        GH.Kernel.GH_ParamAccess.list,
        default_beamId);
      Params.Input[3].Optional = true;

      pManager.AddIntegerParameter("LCase",
        "LCase",
        "Number of loadcase",
        GH.Kernel.GH_ParamAccess.item,
        default_loadcase);
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// The single output at index 0 receives the GH_Load set in SolveInstance.
    /// </summary>
    protected override void RegisterOutputParams(
      GH.Kernel.GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Load(),
        "MeshLoad",
        "MLoad",
        "Mesh-loads");
    }


    // extensions


    override protected void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Writes the default patterns before any button event can fire: orientation [true, false,
      // false], meaning local to mesh, and generation [true, true], meaning both load types. It
      // then builds the two menus and attaches them to attr.
      attr.MinWidth = 112;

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
      // The panel fits three radio rows: 3*15 + 2*5 - 2 = 53, and the menu adds 2*5 - 2 to reach
      // 61.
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
      // This panel has two rows: 2*15 + 10 - 2 = 38, so the generation menu is 46 high.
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
      // Each button sits 2 below its label, and the next label sits 15 below that button, giving Y
      // values of 3, 5, 20, 22, 37 and 39 down the panel.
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

      // SolveInstance reads pattern entry 1 as global and entry 2 as projected, and falls back to
      // local otherwise. The buttons are added in that matching order: local, global, projected.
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
      // MinActive 1 and MaxActive 2 allow point loads, line loads or both to be chosen.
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
      // Both generation buttons start active, matching the two true entries written into
      // loadGeneration_ above.
      load_generate_menu_rb2.Active = true;

      load_generate_group_.AddButton(load_generate_menu_rb1);
      load_generate_group_.AddButton(load_generate_menu_rb2);

      generation_panel.AddControl(load_generate_menu_st1);
      generation_panel.AddControl(load_generate_menu_st2);

      generation_panel.AddControl(load_generate_group_);
      generation_menu.AddControl(generation_panel);

      attr.AddMenu(orientation_menu);
      attr.AddMenu(generation_menu);
    }
    /// <summary>
    /// Pattern of the three orientation buttons, which SolveInstance tests at indices 1 and 2.
    /// </summary>
    private List<bool> loadOrientation_;
    MenuRadioButtonGroup load_orient_group_;

    /// <summary>
    /// Stores the group's new pattern and expires the solution with a recompute, so the mesh load
    /// is rebuilt with the new orientation.
    /// </summary>
    private void _load_orient_group__valueChanged(
      object sender,
      EventArgs e)
    {
      MenuRadioButtonGroup group =
        (MenuRadioButtonGroup)sender;
      loadOrientation_ = group.GetPattern();

      this.ExpireSolution(true);
    }

    /// <summary>
    /// Pattern of the point and line buttons, passed unchanged into each MeshUnitLoad.
    /// </summary>
    private List<bool> loadGeneration_;
    MenuRadioButtonGroup load_generate_group_;

    /// <summary>
    /// Same as the orientation handler, but for the generation pattern.
    /// </summary>
    private void _load_generate_group__valueChanged(
      object sender,
      EventArgs e)
    {
      MenuRadioButtonGroup group =
        (MenuRadioButtonGroup)sender;
      loadGeneration_ = group.GetPattern();

      this.ExpireSolution(true);
    }

    /// <summary>
    /// Once the component is loaded, both patterns are read from the button groups, replacing the
    /// defaults written in Setup.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      loadOrientation_ = load_orient_group_.GetPattern();
      loadGeneration_ = load_generate_group_.GetPattern();
    }

    // end extensions

    private Dictionary<MeshUnitLoad, MeshUnitLoad> mesh_unit_loads;

    /// <summary>
    /// Without Vector or Mesh the method returns without setting output. An unconnected LCase keeps
    /// 0, and unconnected Pos and BeamIds leave empty lists. Points and the mesh go through the
    /// length converter and the load vector through the surface-load converter before use.
    /// </summary>
    protected override void SolveInstance(
      GH.Kernel.IGH_DataAccess DA)
    {
      UnitsConversionFactory cFactory = UnitsConversionFactories.Conv();

      UnitConversion surfaceloadConverter = cFactory.kN_m2();

      UnitConversion lengthConv = cFactory.m();

      // retrieve all inputs
      GH.Kernel.Types.GH_Vector ghv = null;
      GH.Kernel.Types.GH_Mesh ghm = null;
      List<GH.Kernel.Types.GH_Point> ghpts =
              new List<GH.Kernel.Types.GH_Point>();
      List<GH.Kernel.Types.GH_String> ghids =
      new List<GH.Kernel.Types.GH_String>();
      GH.Kernel.Types.GH_Integer lcase = new GH.Kernel.Types.GH_Integer(default_loadcase);

      if (!DA.GetData<GH.Kernel.Types.GH_Vector>(0, ref ghv)) return;
      if (!DA.GetData<GH.Kernel.Types.GH_Mesh>(1, ref ghm)) return;

      DA.GetData<GH.Kernel.Types.GH_Integer>(4, ref lcase);
      DA.GetDataList<GH.Kernel.Types.GH_Point>(2, ghpts);

      List<Point3d> pts = new List<Point3d>(ghpts.Count);

      // Each position is converted to base length units before it is handed to MeshLoad.
      for (int i = 0; i < ghpts.Count; i++)
        pts.Add(lengthConv.toBase(ghpts[i].Value));

      DA.GetDataList<GH.Kernel.Types.GH_String>(3, ghids);

      List<string> ids = FromGH.Values(ghids);

      // calculate loadpoints and loads
      // hash also points and loads with respect to mesh

      if (DA.Iteration == 0)
      {
        // The cache is recreated on the first iteration of each solution, so computed unit loads
        // are shared only among the iterations of one solve.
        mesh_unit_loads = new Dictionary<MeshUnitLoad, MeshUnitLoad>();
      
      }

      // find load equivalent to given load
      Mesh mesh = lengthConv.toBase(ghm.Value);
      Vector3d distributedLoad = surfaceloadConverter.toBase(ghv.Value);

      LoadOrientation orientationOfLoad;
      // Entry 1 takes precedence over entry 2, and if neither is set the load is treated as local.
      if (loadOrientation_[1] == true)
        orientationOfLoad = LoadOrientation.global;
      else if (loadOrientation_[2] == true)
        orientationOfLoad = LoadOrientation.proj;
      else
      {
        orientationOfLoad = LoadOrientation.local;
        // For local loading the vector is reordered: x becomes minus the old z, z becomes the old
        // x, and y stays. For example, (1, 0, -5) becomes (5, 0, 1).
        double tmp_down = -distributedLoad[2];
        double tmp_across = distributedLoad[0];
        distributedLoad[0] = tmp_down;
        distributedLoad[2] = tmp_across; 
      }

      // The lookup relies on MeshUnitLoad's own equality. On a miss, the vertex loads are computed
      // once and the new instance is stored. On a hit, the stored instance with its already
      // computed loads is used instead.
      MeshUnitLoad meshUnitLoad =
        new MeshUnitLoad(mesh, orientationOfLoad, distributedLoad, loadGeneration_);

      MeshUnitLoad meshUnitLoadExisting;
      if (!mesh_unit_loads.TryGetValue(meshUnitLoad, out meshUnitLoadExisting))
      {
        meshUnitLoad.calculateMeshVertexLoads();
        mesh_unit_loads[meshUnitLoad] = meshUnitLoad;
        meshUnitLoadExisting = meshUnitLoad;
      }

      // The MeshLoad pairs the shared unit load with this iteration's load vector, positions, beam
      // ids and load case.
      MeshLoad meshLoad = new MeshLoad(meshUnitLoadExisting, distributedLoad, pts, ids, lcase.Value);

      DA.SetData(0, new GH_Load(meshLoad));
    }

    public override System.Guid ComponentGuid
    {
      // This fixed GUID identifies the component type in saved definitions, so changing it would
      // break files that refer to it.
      get { return new System.Guid("{564436B0-EFE7-4DF2-AA93-64C96BF07D55}"); }
    }

    public override GH.Kernel.GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar.
      get { return GH.Kernel.GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.meshLoad;
      }
    }
  }
}
