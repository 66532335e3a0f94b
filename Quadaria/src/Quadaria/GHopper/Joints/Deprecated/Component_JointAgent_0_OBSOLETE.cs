/*
 * Builds a beam joint agent that places a hinge where beams meet other beams, nodes or geometry,
 * and emits it as one Joint output. Setup creates six DOF check-boxes whose pattern is kept in
 * _joint, and each change re-solves. SolveInstance reads the identifiers and node indexes, sorts
 * the connected geometry by exact Grasshopper type into separate lists, and converts both
 * stiffness vectors into one six-slot array. It then merges the Dofs input into a copy of the
 * check-box flags and drops stiffness for fixed DOFs. Finally it wraps the geometry lists in a
 * Vicinity and passes everything to JointAgent_0_depr.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Joints.Deprecated;
using System.Linq;

namespace Quadaria.GHopper.Joints.Deprecated {
  public class Component_JointAgent_0_OBSOLETE : GH_ExtendableComponent {
    /// <summary>
    /// Release flags in the order Tx, Ty, Tz, Rx, Ry, Rz; SolveInstance works on a copy.
    /// </summary>
    private List<bool> _joint = new List<bool>();
    private MenuRadioButtonGroup _group =
      new MenuRadioButtonGroup(-1, string.Empty);

    private static string default_beamId = string.Empty;
    private static Vector3d default_cvec = new Vector3d(0.0, 0.0, 0.0);
    public Component_JointAgent_0_OBSOLETE()
      : base("Beam-Joint-Agent (Quadaria3D)", "Joint-Agent",
        "Sets a hinge at the connection of a beam " +
        "to another element or node.",
        CategoryName.name(),
        SubCategoryName.crosec()){
      // With Exposure set to hidden, this keeps the component off the toolbar while saved
      // definitions can still open it.
      Hidden = true;
    }

    public override Guid ComponentGuid {
      get {
        return new Guid("{465643A3-8BDC-4786-8D3E-1A7ACA0EF160}");
      }
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.BeamJointAgent;
      }
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams
      (GH_Component.GH_InputParamManager pManager) {
      // The force-per-length and moment-per-radian conversions supply only the unit labels shown
      // in the stiffness parameter names.
      Quadaria.Utilities.UnitsConversionFactory cf =
        Quadaria.Utilities.UnitsConversionFactory.Conv();
      Quadaria.Utilities.UnitConversion cvec_cf = cf.kN_m();
      Quadaria.Utilities.UnitConversion crot_cf = cf.kNm_rad();
      // Unlike the other inputs this one is not optional, but it carries an empty-string default.
      pManager.AddTextParameter(
        "At element identifiers", "AtElemIds",
        "List of identifiers of beams at which a joint shall be placed.",
        GH_ParamAccess.list, default_beamId);
      pManager.AddTextParameter(
        "To element identifiers", "ToElemIds",
        "List of identifiers of beams to which the joint shall connect.",
        GH_ParamAccess.list);
      Params.Input[1].Optional = true;
      // Inputs 1 to 3 are optional; SolveInstance ignores their read results, so an unconnected
      // input simply gives an empty list.
      pManager.AddIntegerParameter(
        "To node index", "ToNodeInd",
        "List of indexes of nodes to which the joint shall connect.",
        GH_ParamAccess.list);
      Params.Input[2].Optional = true;
      pManager.AddGenericParameter(
        "To geometry", "ToGeom",
        "List of geometric items (points, curves, lines, planes, breps "+
        "or meshes) to which the joint shall connect.",
        GH_ParamAccess.list);
      Params.Input[3].Optional = true;
      pManager.AddVectorParameter(
        "Ct " + cvec_cf.unitB, "Ct",
        "Translational spring stiffness " + cvec_cf.unitB +
        " of the joint." +
        "Values take effect if corresponding DOF is set to hinge.",
        GH_ParamAccess.item, default_cvec);
      Params.Input[4].Optional = true;
      pManager.AddVectorParameter(
        "Cr " + crot_cf.unitB, "Cr",
        "Rotational spring stiffness " + crot_cf.unitB +
        " of the joint." +
        "Values take effect if corresponding DOF is set to hinge.",
        GH_ParamAccess.item, default_cvec);
      Params.Input[5].Optional = true;
      pManager.AddIntegerParameter(
        "Dofs", "Dofs",
        "List of degree of freedom indexes (0:tx, 1:ty, 2:tz, 3:rx, 4:ry, 5:rz) " +
        "to be released at starting-node in addition to those selected via check-boxes.",
        GH_ParamAccess.list);
      Params.Input[6].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams
      (GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Joint(),
        "Joint", "Joint", "Definition of a joint.");
    }

    protected override void OnComponentLoaded() {
      // Picks up the restored check-box pattern after loading, overriding the all-false flags set
      // in Setup.
      _joint = _group.GetPattern();
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr) {
      // Starts with six false flags, so no DOF is released until a box is ticked or Dofs supplies
      // indexes.
      _joint = new List<bool>();
      for (int i=0; i<6; ++i) { _joint.Add(false);}
      // MinActive 0 and MaxActive 6 let any subset of the six DOFs be released.
      _group = new MenuRadioButtonGroup(7, "radiogrp_conditions") {
        Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
        MaxActive = 6, MinActive = 0
      };
      _group.ValueChanged += _group__valueChanged;
      MenuPanel panel = new MenuPanel(0, "panel_condition") { Name = "JointSettings", Header = "Setup for joints" };
      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_condition") { Name = "Joint definition" };
      menu.Expand();
      string[] names = new string[6]{"Tx", "Ty", "Tz", "Rx", "Ry", "Rz"};
      for (int i=0; i<6; ++i) {
        MenuRadioButton button = new MenuRadioButton(i, "radio_"+i.ToString(),
          names[i], MenuRadioButton.Alignment.Vertical) { Name = names[i], };
        _group.AddButton(button);
      }
      panel.AddControl(_group);
      menu.AddControl(panel);
      attr.AddMenu(menu);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object is used to retrieve from inputs and store in outputs.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA) {

      List<GH_String> atInds = new List<GH_String>();
      // Without the element identifiers the solution ends with no output.
      if (!DA.GetDataList(0, atInds)) { return; }

      List<GH_String> toBeamInds = new List<GH_String>();
      DA.GetDataList(1, toBeamInds);

      List<GH_Integer> toNodeInds = new List<GH_Integer>();
      DA.GetDataList(2, toNodeInds);

      List<IGH_Goo> goos = new List<IGH_Goo>();
      DA.GetDataList(3, goos);
      List<Point3d> points = new List<Point3d>();
      List<Curve> curves = new List<Curve>();
      List<Line> lines = new List<Line>();
      List<Plane> planes = new List<Plane>();
      List<Brep> breps = new List<Brep>();
      List<Mesh> meshes = new List<Mesh>();
      // The match uses exact runtime type equality, so items of any other type, subclasses
      // included, are dropped without a message.
      foreach (var goo in goos) {
        if (typeof(GH_Point) == goo.GetType()) {
          points.Add(((GH_Point)goo).Value);
        }
        else if (typeof(GH_Curve) == goo.GetType()) {
          curves.Add(((GH_Curve)goo).Value);
        }
        else if (typeof(GH_Line) == goo.GetType()) {
          lines.Add(((GH_Line)goo).Value);
        }
        else if (typeof(GH_Plane) == goo.GetType()) {
          planes.Add(((GH_Plane)goo).Value);
        }
        else if (typeof(GH_Brep) == goo.GetType()) {
          breps.Add(((GH_Brep)goo).Value);
        }
        else if (typeof(GH_Mesh) == goo.GetType()) {
          meshes.Add(((GH_Mesh)goo).Value);
        }
      }

      Quadaria.Utilities.UnitsConversionFactory cf =
          Quadaria.Utilities.UnitsConversionFactory.Conv();

      Quadaria.Utilities.UnitConversion cf_cvec = cf.kN_m();

      Quadaria.Utilities.UnitConversion cf_crot = cf.kNm_rad();
      // Input 4 fills slots 0 to 2 and input 5 fills slots 3 to 5; a missing vector leaves its
      // three slots null.
      double?[] c = new double?[6];
      GH_Vector cvec = null;
      int ic = 0;
      for (int i = 4; i < 6; ++i){
        if (!DA.GetData(i, ref cvec)){
          for (int j = 0; j < 3; ++j){
            c[ic++] = null;
          }
        }
        else {
          // Translational values go through kN_m and rotational values through kNm_rad to reach
          // base units before they are split per axis.
          Quadaria.Geometry.Vector3 ccvec =
            4 == i
            ? cf_cvec.toBase(cvec.Value.Convert())
            : cf_crot.toBase(cvec.Value.Convert());
          for (int j = 0; j < 3; ++j){
            c[ic++] = ccvec[j];
          }
        }
      }

      // Working on a copy keeps indexes from the Dofs input from altering the check-box state.
      List<bool> joint = new List<bool>(_joint);
      List<int> dofs = new List<int>();
      if (DA.GetDataList(6, dofs)) {
        foreach (var dof in dofs) {
          // Any index outside 0..5 reports an error and returns before any joint is produced.
          if (dof<0 || dof>5) {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
              $"Input-plug Dofs: degree of freedom index is out of range. "+
              $"Should be >=0 and <=5. Found index to be {dof}.");
            return;
          }
          joint[dof] = true;
        }
      }

      // Fixed DOFs lose their stiffness so that only released DOFs carry a spring; unlike the line
      // joint, no warning is given here.
      for (int i = 0; i < 6; ++i) {
        if (!joint[i]) {
          c[i] = null;
        }
      }

      // No surfaces are collected from the input, so an empty surface list fills that slot.
      var vic = new Vicinity(points, curves, lines, planes,
        breps, new List<Surface>(), meshes);
      var ja = new JointAgent_0_depr(c, FromGH.Values(atInds),FromGH.Values(toBeamInds),
        FromGH.Values(toNodeInds), vic);
      DA.SetData(0, new GH_Joint(ja));
    }

    /// <summary>
    /// A check-box change refreshes the flags and expires the solution to rebuild the joint.
    /// </summary>
    void _group__valueChanged(object sender, EventArgs e) {
      MenuRadioButtonGroup rgs = (MenuRadioButtonGroup)sender;
      _joint = rgs.GetPattern();
      ExpireSolution(true);
    }
  }
}
