/*
 * Builds one support either at a node index or at a point. Its fixed degrees of freedom come from
 * six toggle buttons Tx to Rz in a custom menu plus an optional list of DOF indices. The menu
 * state lives in degOfFreedom, which is seeded in Setup, refreshed from the button group after
 * loading and on every toggle, and copied in each solve. An optional plane orients the support and
 * defaults to Plane3.Default. AdjustNewComponent and SetNewGuid hand this component's wiring and
 * identity over to Component_Support.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities;
using Rhino.Geometry;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using System.Drawing;
using Quadaria.Geometry;
using Quadaria.Supports;
using System.Windows.Forms;
using static Quadaria.GHopper.Utilities.GHUtils;
using static Quadaria.GHopper.Utilities.UIWidgets.ValueListUtils;
using static Quadaria.GHopper.Geometry.ToRhino;
using static Quadaria.GHopper.Geometry.ToSynoRo;
using Quadaria.GHopper.Geometry;
using Quadaria.Properties;
using Quadaria.Utilities;


namespace Quadaria.GHopper.Supports.Deprecated
{
  public class Component_Support_1_OBSOLETE
    : GH_ExtendableComponent,
      IObsoleteComponent
  {
    /// <summary>
    /// Six flags in Tx, Ty, Tz, Rx, Ry, Rz order, true meaning fixed; this is the state the toggle
    /// buttons edit.
    /// </summary>
    List<bool> degOfFreedom = null;
    MenuRadioButtonGroup _group = null;

    Guid _guid = new Guid("4D81DB91-5B86-466B-9A45-2D7E5C6E18EC");

    public Component_Support_1_OBSOLETE()
      : base(Resources._Support_Quadaria3D_, Resources._Supp,
             Resources._CreatesSupportsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesLetsYouSelectTranslations_or_,
             CategoryName.name(), SubCategoryName.model())
    {
      base.Hidden = true;
    }

    /// <summary>
    /// Moves the wires feeding this component's input 2 (Dofs) onto input 4 of newComponent,
    /// clearing input 4 first so no earlier sources remain, then strips newComponent's input 2 of
    /// its sources.
    /// </summary>
    public void AdjustNewComponent
        (GH_Component oldComponent, GH_Component newComponent) {

      newComponent.Params.Input[4].RemoveAllSources();
      foreach (IGH_Param source in oldComponent.Params.Input[2].Sources)
        newComponent.Params.Input[4].AddSource(source);

      newComponent.Params.Input[2].RemoveAllSources();
    }

    public void SetNewGuid()
    {
      // After this call ComponentGuid reports Component_Support's GUID instead of the one from
      // _guid's initializer.
      _guid = new Component_Support().ComponentGuid;
    }

    public override Guid ComponentGuid
    {
      get { return _guid; }
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
    protected override System.Drawing.Bitmap Icon { get { return Resources.Support; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGenericParameter(Resources._Pos_or_Ind, Resources._Pos_or_Ind, Resources._InputIndexesOrCoordinates, GH_ParamAccess.item);
      pManager.AddPlaneParameter(Resources._PlaneOfReference, Resources._Plane, Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem, GH_ParamAccess.item);
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter(Resources._Dofs,
                                   Resources._Dofs,
                                   Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box,
                                   GH_ParamAccess.list);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Support(), 
                             Resources._Support, Resources._Supp, Resources._OutputSupport_S_);
    }

    protected override void OnComponentLoaded()
    {
      // Re-reads the button pattern so degOfFreedom matches the state the group holds once loading
      // finishes, rather than Setup's six false values.
      degOfFreedom = _group.GetPattern();
    }

    protected override void
    Setup(GH_ExtendableComponentAttributes attr) {
      degOfFreedom = new List<bool>();
      // Starts with nothing fixed; the six entries line up with button ids 0 to 5.
      for (int i = 0; i < 6; i++) degOfFreedom.Add(false);

      var menu = new GH_ExtendableMenu(0, "menu_conditions")
                    { Name = "Conditions" };
      menu.Expand();

      var panel = 
        new MenuPanel(0, "panel_conditions") 
          { Name = "SupportSettings", 
            Header = "Setup for support"};

      _group = new MenuRadioButtonGroup(7, "radiogrp_conditions");
      _group.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;
      _group.ValueChanged += _group__valueChanged;
      // MinActive 0 and MaxActive 6 allow any combination of the six buttons, from none to all,
      // unlike a one-of-many radio group.
      _group.MaxActive = 6;
      _group.MinActive = 0;
      var radio_tx = 
        new MenuRadioButton
              (0, "radio_tx", "Tx",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Translational support in X-direction" };
      var radio_ty = 
        new MenuRadioButton
              (1, "radio_ty", "Ty",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Translational support in Y-direction" };
      var radio_tz = 
        new MenuRadioButton
              (2, "radio_tz", "Tz",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Translational support in Z-direction" };
      var radio_rx = 
        new MenuRadioButton
              (3, "radio_rx", "Rx",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Rotational support about the X-direction" };
      var radio_ry = 
        new MenuRadioButton
              (4, "radio_ry", "Ry",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Rotational support about the Y-direction" };
      var radio_rz = 
        new MenuRadioButton
              (5, "radio_rz", "Rz",
               MenuRadioButton.Alignment.Vertical) 
          { Name = "Rotational support about the Z-direction" };
      
      _group.AddButton(radio_tx);
      _group.AddButton(radio_ty);
      _group.AddButton(radio_tz);
      _group.AddButton(radio_rx);
      _group.AddButton(radio_ry);
      _group.AddButton(radio_rz);

      _group.Direction =
        MenuRadioButtonGroup.LayoutDirection.Horizontal;

      panel.AddControl(_group);
      menu.AddControl(panel);
      attr.AddMenu(menu);
    }

    protected override void
    BeforeSolveInstance() {
      // Input 2 gets the labels in index order, so Tx corresponds to index 0 and Rz to index 5,
      // the same numbering that SolveInstance checks.
      updateValueLists(this, 2,
        new List<string>() {"Tx", "Ty", "Tz", "Rx", "Ry", "Rz"});
    }

    protected override void
    AppendAdditionalComponentMenuItems(ToolStripDropDown menu) {
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists",
                      new EventHandler(ExpandValueLists));
    }

    protected override void
    SolveInstance(IGH_DataAccess DA) {

      IGH_Goo pos_goo = null;
      DA.GetData(0, ref pos_goo);
      if (pos_goo == null) return;

      GH_Plane ghpln = 
        new GH_Plane(Quadaria.GHopper.Geometry
                            .ToRhino.Convert(Plane3.Default));
      // When input 1 is empty, ghpln keeps the global default set above.
      DA.GetData(1, ref ghpln);
      if (!ghpln.IsValid) {
        ghpln = 
          new GH_Plane(Quadaria.GHopper.Geometry
                              .ToRhino.Convert(Plane3.Default));
        string msg = "Invalid plane input encountered." +
                     " Replaced it with the global coordinate system plane.";
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
      }

      // Copying keeps the Dofs input from altering the menu's own state, and entries from input 2
      // can only add fixed directions, never release one chosen by a button. Example: Tx toggled
      // and Dofs [3, 5] give conditions [true, false, false, true, false, true].
      List<bool> conditions = new List<bool>(degOfFreedom);
      List<int> dofs = new List<int>();
      if (DA.GetDataList(2, dofs))
        for (int i = 0; i < dofs.Count; i++) {
          int dof = dofs[i];
          // Any index outside 0 to 5 aborts the whole solve with an error and discards indices
          // already applied, because conditions has exactly six slots.
          if (dof < 0 || dof > 5) {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
              $"Input-plug Dofs: degree of freedom index is out of range."+
              $" Should be >=0 and <=5. Found index to be {dof}.");
            return;
          }
          conditions[dof] = true;
        }

      IGH_Goo pos = pos_goo;
      Support support;
      int ind = 0;
      Quadaria.Geometry.Point3 pt = new Quadaria.Geometry.Point3();

      // The integer conversion is tried before the point conversion, so input that converts to
      // both is treated as a node index.
      if (convert(pos, ref ind)) 
        support = new Support(ind, conditions, 
                              ToSynoRo.Convert(ghpln.Value)); 
      else if (convert(pos, ref pt)) 
        support = new Support(pt, conditions, 
                              ToSynoRo.Convert(ghpln.Value));
      else {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
          $"Support {DA.Iteration}: Input plug 'Pos|Ind':"+
          " could not convert values to an integer or point.");
        return;
      }

      DA.SetData(0, new GH_Support(support));

    }

    private void _group__valueChanged(object sender, EventArgs e)
    {
      // Each toggle recomputes the six flags from the group and expires the solution, so the
      // support is rebuilt at once.
      MenuRadioButtonGroup sndr = (MenuRadioButtonGroup)sender;
      degOfFreedom = sndr.GetPattern();
      ExpireSolution(true);
    }

    private void
    ExpandValueLists(object sender, EventArgs e) {
      // Backs the "Expand ValueLists" context menu item added above; it calls ExpandValueList for
      // input 2 in drop-down mode and then re-solves.
      ExpandValueList(this, 2, GH_ValueListMode.DropDown);
      ExpireSolution(true);
    }

  }
  class NamespaceDoc
  {
  }
}
