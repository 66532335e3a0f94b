/*
 * Provides the mesh-load variant of a switcher component, which turns a surface load on a mesh
 * into a MeshLoad. IsConstant selects between one required load vector and an optional list of
 * vectors, and it also selects the names. Setup builds two menus whose radio-button patterns are
 * copied into loadOrientation_ and loadGeneration_; a change in either menu re-expires the
 * solution. SolveInstance reads the inputs by the indices fixed in registerEvaluationUnits and
 * converts units. It reuses per-solve caches for meshes and unit loads, and hands the orientation
 * and generation flags to MeshLoad.InitUnitLoads. The MeshLoad is emitted as a GH_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using KGUtils = Quadaria.GHopper.Utilities.ComponentUtilities;
using SysDrawing = System.Drawing;

namespace Quadaria.GHopper.Loads.Deprecated
{
  /// <summary>
  /// Quadaria3D component for specifying the load, which a normal surface load applied on a mesh.
  /// </summary>
  public class SubComponent_MeshLoad_Deprecated_6 : SubComponent
  {
    /// <summary>
    /// Used both as the default of the ElemIds input and as the default handed to GetElementIds, so
    /// the two agree.
    /// </summary>
    private static readonly string DefaultElemId = string.Empty;
    /// <summary>
    /// Default and fallback for the "Loads/Elem" input, which caps the number of line-load segments
    /// per 1D element.
    /// </summary>
    private static int DefaultLineloadsPerElem1D = 5;
    /// <summary>
    /// Passed to the MeshLoad constructor as its third argument; SolveInstance reads no input that
    /// overrides it.
    /// </summary>
    private static double DefaultMinLineLoadLength = 0.5;
    private const string DefaultLoadCase = "LC0";

    /// <summary>
    /// Decides whether input 0 is a single required vector or an optional list, and which names the
    /// unit shows.
    /// </summary>
    protected bool IsConstant;

    /// <summary>
    /// Maps each Rhino mesh to its converted Mesh3, so a mesh repeated across iterations of one
    /// solve is converted only once.
    /// </summary>
    private Dictionary<Mesh, Quadaria.Geometry.Mesh3> _meshCache = new Dictionary<Mesh, Quadaria.Geometry.Mesh3>();
    /// <summary>
    /// Unit-load cache passed to InitUnitLoads; like the mesh cache, it is recreated on iteration 0
    /// of every solve.
    /// </summary>
    private Dictionary<MeshUnitLoad, MeshUnitLoad> _meshUnitLoadsCache = new Dictionary<MeshUnitLoad, MeshUnitLoad>();

    /// <summary>
    /// Three flags in button order: local, global, global projected.
    /// </summary>
    private List<bool> loadOrientation_;
    private MenuRadioButtonGroup _loadOrientGroup;

    /// <summary>
    /// Two flags in button order: generate point loads, generate line loads.
    /// </summary>
    private List<bool> loadGeneration_;
    private MenuRadioButtonGroup _loadGenerateGroup;

    public SubComponent_MeshLoad_Deprecated_6(GH_SwitcherComponent component, bool is_constant)
      : base(component)
    {
      this.IsConstant = is_constant;
    }

    /// <summary>
    /// Subcomponent name.
    /// </summary>
    public override string name()
    {
      if (!this.IsConstant)
        return "MeshLoad -Variable";
      else
        return "MeshLoad -Const.";
    }

    public override string display_name()
    {
      if (!this.IsConstant)
        return Quadaria.Properties.Resources._MeshLoadVar;
      else
        return Quadaria.Properties.Resources._MeshLoadConst;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // The unit carries name() as its name, so the constant and variable variants register under
      // different names.
      var u = new EvaluationUnit(name(),
                                 display_name(),
                                 Quadaria.Properties.Resources._CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh)
      { Icon = Quadaria.Properties.Resources.MeshLoad };
      mngr.RegisterUnit(u);
      var cf = Quadaria.Utilities.UnitsConversionFactory.Conv();
      var uc = cf.kN_m2();
      var lc = cf.m();
      // The constant variant takes one vector item; the variable variant takes a list, with one
      // vector per mesh face according to its description.
      if (this.IsConstant)
      {
        u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), Quadaria.Properties.Resources._Vector, Quadaria.Properties.Resources._Vec, string.Format(Quadaria.Properties.Resources._InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad, uc.unitB), GH_ParamAccess.item);
      }
      else
      {
        u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), Quadaria.Properties.Resources._Vectors, Quadaria.Properties.Resources._Vecs, string.Format(Quadaria.Properties.Resources._InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber, uc.unitB), GH_ParamAccess.list);
      }
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Mesh(), Quadaria.Properties.Resources._Mesh, Quadaria.Properties.Resources._Mesh, Quadaria.Properties.Resources._InputMeshWhereSurfaceLoadActs, GH_ParamAccess.item);
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), Quadaria.Properties.Resources._ElementIdentifiers, Quadaria.Properties.Resources._ElemIds, Quadaria.Properties.Resources._IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded, GH_ParamAccess.list, new GH_String(DefaultElemId));
      // Input indices here must match the indices SolveInstance reads: 0 vector(s), 1 mesh, 2
      // element ids, 3 additional positions, 4 load case, 5 loads per element.
      u.Inputs[2].Parameter.Optional = true;
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Point(), Quadaria.Properties.Resources._AddPos, Quadaria.Properties.Resources._AddPos, Quadaria.Properties.Resources._ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefinedViaElementI, GH_ParamAccess.list);
      u.Inputs[3].Parameter.Optional = true;
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._NameOfLoad_minus_Case, GH_ParamAccess.item, new GH_String(DefaultLoadCase));
      u.Inputs[4].Parameter.Optional = true;
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Integer(), "LineLoads per Element", "Loads/Elem",
                           "Maximum number of line-load segments per 1D-element.", GH_ParamAccess.item, new GH_Number(DefaultLineloadsPerElem1D));
      u.Inputs[5].Parameter.Optional = true;
      // Setup runs after all inputs exist, because it attaches the generation menu to
      // unit.Inputs[5].
      Setup(u);
    }

    public override void OnComponentLoaded()
    {
      // Copies the groups' current button patterns into the flag lists, so SolveInstance uses the
      // menus' state rather than the defaults written in Setup.
      this.loadOrientation_ = _loadOrientGroup.GetPattern();
      this.loadGeneration_ = _loadGenerateGroup.GetPattern();
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Blank;
      var uc = Quadaria.Utilities.UnitsConversionFactory.Conv().kN_m2();
      var lc = Quadaria.Utilities.UnitsConversionFactory.Conv().base_length;
      var loadVectorsGH = new List<GH_Vector>();
      var loadVectorGH = new GH_Vector();
      // set load vector/s
      if (this.IsConstant)
      {
        loadVectorGH = new GH_Vector();
        if (!DA.GetData(0, ref loadVectorGH)) return;
        loadVectorsGH.Add(loadVectorGH);
      }
      else
      {
        // load_vectors are optional
        DA.GetDataList(0, loadVectorsGH);
      }
      var inMesh = new GH_Mesh();
      // A mesh is required; without one no load is produced.
      if (!DA.GetData(1, ref inMesh)) return;
      var inLc = DefaultLoadCase;
      DA.GetData(4, ref inLc);
      {
        string checkedLc = Quadaria.Utilities.Utils.CheckedLCInput(inLc, out string msgCheckLc, out Quadaria.Utilities.MessageLevel levelCheckLc);
        switch (levelCheckLc)
        {
          // Error is treated as fatal: an error is shown and no load is produced. Warning
          // shows the message but still uses the checked name.
          case Quadaria.Utilities.MessageLevel.Error:
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgCheckLc);
            return;
          case Quadaria.Utilities.MessageLevel.Warning:
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msgCheckLc);
            break;
        }
        // Reached only for levels other than Error, so the checked name always replaces the raw
        // input here.
        inLc = checkedLc;
      }

      var inLineloadsPerElem1D = DefaultLineloadsPerElem1D;
      // If the input is empty, GetData leaves the default of 5 in place.
      DA.GetData(5, ref inLineloadsPerElem1D);
      var inMinLoadLineLength = DefaultMinLineLoadLength;
      // get input vectors of positions/indices
      var inProps = new List<IGH_Goo>();
      // The bool returned by GetDataList goes to GetElementIds together with the raw goo.
      // GetElementIds splits the identifiers into name strings and Guids.
      var elemIdInputs = DA.GetDataList(2, inProps);
      (List<string> ids, List<System.Guid> guids) = KGUtils.GetElementIds(elemIdInputs, DefaultElemId, inProps);
      var elemIdStrs = ids;
      var elemIdGuids = guids;
      var inAddPosgoo = new List<GH_Point>();
      DA.GetDataList(3, inAddPosgoo);
      // Each additional point is converted from the display length unit to base length before it
      // reaches InitUnitLoads.
      var inAddPos = new List<Point3>(inAddPosgoo.Count);
      foreach (var pt in inAddPosgoo)
        inAddPos.Add(lc.toBase(ToSynoRo.Convert(pt.Value)));

      // Recreating both caches at the start of each solve keeps entries from an earlier solve from
      // being reused. Later iterations of the same solve share the caches.
      if (DA.Iteration == 0)
      {
        _meshUnitLoadsCache = new Dictionary<MeshUnitLoad, MeshUnitLoad>();
        _meshCache = new Dictionary<Mesh, Quadaria.Geometry.Mesh3>();
      }
      // check whether the mesh is the same as in the last iteration
      // and use the cached version, instead
      Quadaria.Geometry.Mesh3 mesh3 = ToSynoRo.Convert(inMesh.Value, _meshCache, lc);

      // Converts the load vectors from kN/m² to base units; these become the MeshLoad's scaling
      // factors.
      var scalingFactors = uc.toBase(FromGH.Values(loadVectorsGH));

      // Index 1 selects global and index 2 selects projected; otherwise the load is local. For
      // example, the pattern [false, true, false] gives global, and [true, false, false] falls
      // through to local.
      LoadOrientation orient;
      if (loadOrientation_[1])
        orient = LoadOrientation.global;
      else if (loadOrientation_[2])
        orient = LoadOrientation.proj;
      else
        orient = LoadOrientation.local;
      var out_ml = new MeshLoad(
        scalingFactors,
        inLineloadsPerElem1D,
        inMinLoadLineLength,
        inLc);

      // The generation flags, extra positions, element names and Guids, and the unit-load cache
      // all go to InitUnitLoads, which creates the unit loads on mesh3.
      out_ml.InitUnitLoads(
        mesh3,
        orient,
        this.loadGeneration_,
        inAddPos,
        elemIdStrs,
        elemIdGuids,
        this._meshUnitLoadsCache);

      DA.SetData(0, new Quadaria.GHopper.Loads.GH_Load(out_ml));
    }

    protected override void Setup(EvaluationUnit unit)
    {
      // These initial flags mirror the buttons' Active settings below: local orientation is on,
      // and both point and line loads are on.
      this.loadOrientation_ = new List<bool>(3);
      for (int i = 0; i < 3; i++)
        this.loadOrientation_.Add(false);
      this.loadOrientation_[0] = true;

      this.loadGeneration_ = new List<bool>(2);
      for (int i = 0; i < 2; i++)
        this.loadGeneration_.Add(true);

      var panelDashes = new MenuPanel(0, "panel_orientation")
      {
        Name = "Orientation",
        Header =
          "Set orientation of load with respect to mesh or global coordinate system."
      };
      var menuOrientation = new GH_ExtendableMenu(0, "menu_orientation") { Name = "Orientation" };
      menuOrientation.Expand();

      var panelGenerate = new MenuPanel(0, "panel_generation")
      {
        Name = "Generation",
        Header = "Set whether to generate point- or line-loads or both."
      };
      var menuGenerate = new GH_ExtendableMenu(1, "menu_generation") { Name = "Generation" };
      menuGenerate.Expand();

      // radio buttons for mesh or global coordinate system
      this._loadOrientGroup = new MenuRadioButtonGroup(4, "radiogrp_orientation");
      this._loadOrientGroup.ValueChanged += _load_orient_group__valueChanged;
      this._loadOrientGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
      // With MaxActive and MinActive both set to 1, the orientation group is set up to keep
      // exactly one choice active.
      this._loadOrientGroup.MaxActive = 1;
      this._loadOrientGroup.MinActive = 1;
      var buttonLocal = new MenuRadioButton(
        0, "radio_orientlocal",
        "Local to mesh",
        MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Load acts in local coordinate system directions",
        Header = "Load acts in local coordinate system directions.",
        Active = true
      };
      var buttonGlobal = new MenuRadioButton(
        1, "radio_orientglobal",
        "Global",
        MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Load acts in global coordinate system directions",
        Header = "Load acts in global coordinate system directions"
      };
      var buttonGlobalProjected = new MenuRadioButton(
        2, "radio_orientglobalproj",
        "Global proj.",
        MenuRadioButton.Alignment.Horizontal)
      {
        Name = "globalProjectedLoad",
        Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
        Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
      };
      this._loadOrientGroup.AddButton(buttonLocal);
      this._loadOrientGroup.AddButton(buttonGlobal);
      this._loadOrientGroup.AddButton(buttonGlobalProjected);
      panelDashes.AddControl(_loadOrientGroup);
      menuOrientation.AddControl(panelDashes);

      // radio buttons to generate either point-loads, line-loads or both
      _loadGenerateGroup = new MenuRadioButtonGroup(3, "radiogrp_generation");
      _loadGenerateGroup.ValueChanged += _load_generate_group__valueChanged;
      // The generation group allows one or both kinds of load but not none, so InitUnitLoads
      // always receives at least one true flag from the menu.
      _loadGenerateGroup.MaxActive = 2;
      _loadGenerateGroup.MinActive = 1;
      var buttonPtLoads = new MenuRadioButton(
        0, "radio_generationptloads",
        "PointLoads",
        MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Point loads are generated.",
        Header = "Point loads are generated.",
        Active = true
      };
      var buttonLineLoads = new MenuRadioButton(
        1, "radio_generationlineloads",
        "LineLoads",
        MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Line-loads are generated",
        Header = "Line-loads are generated",
        Active = true
      };
      _loadGenerateGroup.AddButton(buttonPtLoads);
      _loadGenerateGroup.AddButton(buttonLineLoads);
      panelGenerate.AddControl(_loadGenerateGroup);

      menuGenerate.AddControl(panelGenerate);
      // Links the "Loads/Elem" input to the generation menu.
      menuGenerate.RegisterInputPlug(unit.Inputs[5]);

      unit.AddMenu(menuOrientation);
      unit.AddMenu(menuGenerate);
    }

    private void _load_orient_group__valueChanged(object sender, EventArgs e)
    {
      // get pattern
      MenuRadioButtonGroup radgrp = (MenuRadioButtonGroup)sender;
      // Stores the new pattern, then expires the solution so SolveInstance recomputes with the new
      // orientation.
      loadOrientation_ = radgrp.GetPattern();
      BaseComponent.ExpireSolution(true);
    }

    private void _load_generate_group__valueChanged(object sender, EventArgs e)
    {
      // get pattern
      MenuRadioButtonGroup radgrp = (MenuRadioButtonGroup)sender;
      // Same as the orientation handler: the generation flags are stored first, then the solution
      // is recomputed.
      loadGeneration_ = radgrp.GetPattern();
      BaseComponent.ExpireSolution(true);
    }
  }
}
