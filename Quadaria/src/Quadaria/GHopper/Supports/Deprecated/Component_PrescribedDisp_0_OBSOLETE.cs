/*
 * Builds a list of supports from a list of node indexes or coordinates. Each entry is paired with
 * a load case, a prescribed translation and a prescribed rotation taken from parallel input lists.
 * Setup creates a group of six toggle buttons inside an expandable menu. The group's pattern is
 * copied into degOfFreedom when the component loads and again whenever a toggle changes, and
 * SolveInstance hands that one list to every Support it builds. Every solve also adds a warning
 * that asks users to switch to another component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Quadaria.Geometry;
using Grasshopper.GUI.HTML;
using Quadaria.Utilities;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.Properties;
using Rhino.Geometry;

namespace Quadaria.GHopper.Supports.Deprecated
{
  /// <summary>
  /// This component defines boundary conditions for nodes.
  /// </summary>
  public class Component_PrescribedDisp_0_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Used as the LCase input default and also as the fallback when that input yields nothing; it
    /// reaches each Support as the text "-1".
    /// </summary>
    static int default_loadcase = -1;
    /// <summary>
    /// Holds six flags that Setup first fills with false; afterwards the group's current pattern
    /// replaces the whole list.
    /// </summary>
    List<bool> degOfFreedom;
    MenuRadioButtonGroup _group;

    /// <summary>
    /// Initializes a new instance of the component.
    /// </summary>
    public Component_PrescribedDisp_0_OBSOLETE()
        : base("Prescribed Displacement", "PreDisp",
              "Prescribes displacements at nodes of given node-indexes" +
              " or node-coordinates. Select translations/rotations" +
              " which should be prescribed. For load-cases with no" +
              " displacements prescribed this will create a support.",
              CategoryName.name(),
              SubCategoryName.model())
    { }


    /// <summary>
    /// Grasshopper matches saved definitions to the component by this GUID, so changing it would
    /// stop existing files from finding this component.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{e609f4d6-84f4-49a2-a82b-515c2222de07}"); } }
    public override GH_Exposure Exposure
    { get { return GH_Exposure.hidden; } }


    /// <summary>
    /// Gets icon with 24x24 pixels for component.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    { get { return Properties.Resources.PrescribedDisplacement; } }


    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      // The input is generic so that each item can be either an integer node index or a point;
      // SolveInstance decides which one per item.
      pManager.AddGenericParameter("Pos|Ind", "Pos|Ind",
        "Input indexes or coordinates", GH_ParamAccess.list);

      pManager.AddIntegerParameter("LCase", "LCase",
        "Input LoadCase(s)", GH_ParamAccess.list, default_loadcase);
      Params.Input[1].Optional = true;

      pManager.AddVectorParameter("Translation", "Trans",
        "Prescribes translation of point [m]", GH_ParamAccess.list);
      Params.Input[2].Optional = true;

      pManager.AddVectorParameter("Rotation", "Rot",
        "Prescribed rotation about specified axis [deg]", GH_ParamAccess.list);
      Params.Input[3].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(
        new Param_Support(),
        "Support", "Supp", "Output support(s)");
    }

    protected override void OnComponentLoaded() {
      // Relies on Setup having created _group, and brings degOfFreedom in line with the group's
      // current button states instead of the six false values from Setup.
      degOfFreedom = _group.GetPattern();
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr) {
      degOfFreedom = new List<bool>();
      for (int i = 0; i < 6; i++) {
        degOfFreedom.Add(false);
      }

      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_conditions") {
        Name = "Conditions"
      };
      menu.Expand();


      var panel = new MenuPanel(0, "panel_support") {
        Name = "SupportSettings",
        Header = "Setup for support"
      };

      _group = new MenuRadioButtonGroup(1, "radiogrp_conditions") {
        Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal
      };
      _group.ValueChanged += _group__valueChanged;
      // Allows anywhere from zero to all six buttons to be active at the same time.
      _group.MaxActive = 6;
      _group.MinActive = 0;

      MenuRadioButton btntx = new MenuRadioButton(
        0, "radio_tx", "Tx",
        MenuRadioButton.Alignment.Vertical) { Name = "Tx" };

      MenuRadioButton btnty = new MenuRadioButton(
        0, "radio_ty", "Ty",
        MenuRadioButton.Alignment.Vertical) { Name = "Ty" };

      MenuRadioButton btntz = new MenuRadioButton(
        0, "radio_tz", "Tz",
        MenuRadioButton.Alignment.Vertical) { Name = "Tz" };
      MenuRadioButton btnrx = new MenuRadioButton(
        0, "radio_rx", "Rx",
        MenuRadioButton.Alignment.Vertical) { Name = "Rx" };

      MenuRadioButton btnry = new MenuRadioButton(
        0, "radio_ry", "Ry",
        MenuRadioButton.Alignment.Vertical) { Name = "Ry" };

      MenuRadioButton btnrz = new MenuRadioButton(
        0, "radio_rz", "Rz",
        MenuRadioButton.Alignment.Vertical) { Name = "Rz" };

      _group.AddButton(btntx);
      _group.AddButton(btnty);
      _group.AddButton(btntz);
      _group.AddButton(btnrx);
      _group.AddButton(btnry);
      _group.AddButton(btnrz);

      panel.AddControl(_group);
      menu.AddControl(panel);
      attr.AddMenu(menu);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">DA object is used to retrieve from inputs and store in outputs.</param>
    protected override void SolveInstance(IGH_DataAccess DA) {
      // We need to get input paramters and we are given DataAccess to retrieve them, but first
      // as always lets define local variables to store data in:

      string rml =
        "For this component a newer version is available. Please use that." +
        " Outdated Quadaria-components may show strange behavior.";
      // The warning is added before any input is read, so it appears even when the solve exits
      // early.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, rml);

      // node indices or coordinates

      List<IGH_Goo> input_indexorpoints = new List<IGH_Goo>();
      // Without positions there is nothing to build, so the solve stops and the output stays
      // empty.
      if (!DA.GetDataList(0, input_indexorpoints))
        return;

      // load cases

      var load_cases = new List<GH_Integer>();
      // An unconnected or empty LCase input falls back to a single default entry.
      if (!DA.GetDataList(1, load_cases))
        load_cases.Add(new GH_Integer(default_loadcase));

      // The loop below reads load_cases[i] for every position, so this call is relied on to give
      // the list at least as many entries as there are positions.
      Utils.blowUp(load_cases, input_indexorpoints.Count);

      // translations

      List<GH_Vector> input_translation = new List<GH_Vector>();
      if (!DA.GetDataList(2, input_translation)) {
        // Missing translations fall back to one zero vector, which is stretched to the position
        // count in the same way as the load cases.
        input_translation.Add(new GH_Vector());
      }

      Utils.blowUp(input_translation, input_indexorpoints.Count);

      // rotations

      List<GH_Vector> input_rotation = new List<GH_Vector>();
      if (!DA.GetDataList(3, input_rotation)) {
        input_rotation.Add(new GH_Vector());
      }

      Utils.blowUp(input_rotation, input_indexorpoints.Count);
      List<GH_Support> loadList = new List<GH_Support>();

      // Entries are matched by position: entry i uses load_cases[i], input_translation[i] and
      // input_rotation[i], and the translation is passed on without unit conversion.
      for (int i = 0; i < input_indexorpoints.Count; i++) {
        IGH_Goo inputIOP = input_indexorpoints[i];
        int index = 0;
        Point3 point = new Point3();
        Support support;

        Vector3 v3Trans = ToSynoRo.Convert(input_translation[i].Value);
        // The rotation input is in degrees; multiplying by the radian factor for one degree turns,
        // for example, (0, 0, 90) into about (0, 0, 1.571).
        Vector3 v3Rot = Utils.ToRad(1.0) * ToSynoRo.Convert(input_rotation[i].Value);

        // Integer conversion is tried first, so an item that converts to an index is never treated
        // as a point.
        if (GHUtils.convert(inputIOP, ref index))
          support = new Support(
            index,
            degOfFreedom,
            Plane3.Default,
            v3Trans,
            v3Rot,
            load_cases[i].Value.ToString());
        else if (GHUtils.convert(inputIOP, ref point))
          support = new Support(
            point,
            degOfFreedom,
            Plane3.Default,
            v3Trans,
            v3Rot,
            load_cases[i].Value.ToString());
        else {
          // One item that can't be converted ends the whole solve before SetDataList, so no
          // supports are output, not even for items that converted earlier.
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Error,
            "Input plug Index: could not convert values to integers or vectors.");
          return;
        }

        loadList.Add(new GH_Support(support));
      }

      DA.SetDataList(0, loadList);
    }

    /// <summary>
    /// Copies the new button pattern and expires the solution, so SolveInstance runs again with the
    /// changed flags.
    /// </summary>
    private void _group__valueChanged(object sender, EventArgs e) {
      MenuRadioButtonGroup grp = (MenuRadioButtonGroup)sender;
      degOfFreedom = grp.GetPattern();
      ExpireSolution(true);
    }
  }
}
