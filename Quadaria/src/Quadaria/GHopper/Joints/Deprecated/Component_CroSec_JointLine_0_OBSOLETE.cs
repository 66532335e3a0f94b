/*
 * Builds a line-joint definition for shells from a curve, two orientation vectors, spring
 * stiffnesses and a set of released degrees of freedom, and emits it as a single Joint output.
 * Setup creates six check-boxes (Tx to Rz) whose pattern is mirrored in _joint, and every change
 * re-runs the solution. SolveInstance checks the license, reads the element identifiers, curve and
 * vectors, and converts both stiffness vectors into one six-slot array. It then merges the Dofs
 * input into a copy of the check-box pattern and clears stiffness for DOFs that stay fixed.
 * Finally it passes everything, with the curve wrapped as a vicinity, to a JointLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Geometry;
using Quadaria.Licenses;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Joints;
using Quadaria.Utilities;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Joints.Deprecated {

  public class Component_CroSec_JointLine_0_OBSOLETE : GH_ExtendableComponent {
    /// <summary>
    /// One flag per DOF in the order Tx, Ty, Tz, Rx, Ry, Rz, where true means released;
    /// SolveInstance only reads a copy of it.
    /// </summary>
    private List<bool> _joint = new List<bool>();
    /// <summary>
    /// Placeholder until Setup replaces it with the real button group, so OnComponentLoaded and the
    /// event handler always have an object to work with.
    /// </summary>
    private MenuRadioButtonGroup _group =
      new MenuRadioButtonGroup(-1, string.Empty);
    private static string default_beamId = string.Empty;
    private static Vector3d default_cvec = new Vector3d(0.0, 0.0, 0.0);

    public Component_CroSec_JointLine_0_OBSOLETE()
      : base(
          "Line-Joint (Quadaria3D)", "Line-Joint",
          "Add line hinges at shells.",
          CategoryName.name(),
          SubCategoryName.joint()){
      // Together with Exposure below, this keeps the component out of the toolbar while existing
      // definitions can still load it.
      Hidden = true;
    }

    public override Guid ComponentGuid {
      get {
        return new Guid("CC48B082-F66B-4DB5-BB1A-9863FF989EF9");
      }
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.LineJoint;
      }
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams
      (GH_Component.GH_InputParamManager pManager) {

      // Here the conversions only supply the unit labels (unitB) shown in the stiffness parameter
      // names.
      Quadaria.Utilities.UnitsConversionFactory cf
        = Quadaria.Utilities.UnitsConversionFactory.Conv();

      Quadaria.Utilities.UnitConversion cvec_cf
        = cf.kN_m_m();

      Quadaria.Utilities.UnitConversion crot_cf
        = cf.kNm_m_rad();

      // Optional with an empty-string default, so the list is never empty and SolveInstance gets
      // past its first read even when nothing is connected.
      pManager.AddTextParameter("At element identifiers", "AtElemIds",
        "List of identifiers of shells to attach line-joint to",
        GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      pManager.AddCurveParameter("Curve", "C",
        "Curve which connects the nodes that are part of the line joint. " +
        "Fixes the line-joint's X-direction.",
        GH_ParamAccess.item);

      pManager.AddVectorParameter("Z-Orientation", "Z-Ori",
        "Z-orientation of the line-joint. " +
        "Together with the X-direction it defines the Y-axis. " +
        "The joint gets attached to those elements which lie on the negative side " +
         "of the joints Y-axis.", GH_ParamAccess.item, Vector3d.ZAxis);
      Params.Input[2].Optional = true;

      pManager.AddVectorParameter("Y-Orientation", "Y-Ori",
        "In case the Z-direction is parallel to the joint-line direction, the " +
        "joint's tripod gets created via the polyline's X-direction and the " +
        "Y-orientation.", GH_ParamAccess.item, Vector3d.YAxis);
      Params.Input[3].Optional = true;

      pManager.AddVectorParameter("Ct " + cvec_cf.unitB, "Ct",
        "Translational spring stiffness " + cvec_cf.unitB +
        " of the line-joint." +
        "Values take effect if corresponding DOF is set to hinge.",
        GH_ParamAccess.item, default_cvec);
      Params.Input[4].Optional = true;

      pManager.AddVectorParameter("Cr " + crot_cf.unitB, "Cr",
        "Rotational spring stiffness " + crot_cf.unitB +
        " of the line-joint." +
        "Values take effect if corresponding DOF is set to hinge.",
        GH_ParamAccess.item, default_cvec);
      Params.Input[5].Optional = true;

      pManager.AddIntegerParameter("Joint Dofs", "Dofs",
        "List of degree of freedom indexes (0:tx, 1:ty, 2:tz, 3:rx, 4:ry, 5:rz) " +
        "to be released in addition to those selected via check-boxes.",
        GH_ParamAccess.list);
      Params.Input[6].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams
                          (GH_Component.GH_OutputParamManager pManager){
      pManager.RegisterParam(new Param_Joint(), "Joint", "Joint",
                  "Definition of a joint.");
    }

    protected override void OnComponentLoaded()
    {
      // Re-reads the button pattern after loading so the DOF flags match the restored check-boxes
      // rather than the defaults set in Setup.
      _joint = _group.GetPattern();
    }
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // MinActive 0 and MaxActive 6 allow any subset of the six DOFs, including none, to be
      // released.
      MenuRadioButtonGroup group = new MenuRadioButtonGroup(8, "radiogrp_group1")
      {
        Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
        MaxActive = 6,
        MinActive = 0
      };
      group.ValueChanged += _group__valueChanged;
      _group = group;
      // Resets the flags to six false entries, so that before any click no DOF is released.
      _joint = new List<bool>();
      for (int i = 0; i < 6; ++i) { _joint.Add(false); }
      MenuPanel panel = new MenuPanel(0, "panel_condition") { Name = "JointSettings", Header = "Setup for joints" };
      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_condition") { Name = "Joint definition" };
      menu.Expand();
      string[] names = new string[6] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
      for (int i = 0; i < 6; ++i)
      {
        MenuRadioButton button = new MenuRadioButton(i, "radio_" + i.ToString(),
          names[i], MenuRadioButton.Alignment.Vertical){Name = names[i],};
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
    protected override void SolveInstance(IGH_DataAccess DA){
      // Collects warnings during solving; they are reported only after the joint has been built.
      string msg = string.Empty;

      var lv = License.getLicense("", "");
      // A license error aborts with an exception, and an expired support period blocks the
      // component through the upgrade exception.
      if (lv.error_flg())
        throw new Exception(lv.error_msg());
      else if (lv.supportHasExpired(2)) {
        Quadaria.Utilities.LicenseUtil.ThrowLicenseNeedsUpgradeFor("Line-Joint");
      }

      List<GH_String> atInds = new List<GH_String>();
      if (!DA.GetDataList(0, atInds))
        return;
      List<string> atElemInds = FromGH.Values(atInds);

      Curve curve = null;
      if (!DA.GetData(1, ref curve)) {
        return;
      }

      // Reads inputs 2 (Z) and 3 (Y); a missing or zero vector becomes null, any other vector is
      // unitized, so yzAxis[0] is Z and yzAxis[1] is Y.
      var yzAxis = new[] {2, 3}
        .Select(_ => {
          GH_Vector vec = null;
          DA.GetData(_, ref vec);
          return vec == null || vec.Value.IsZero
            ? null
            : new Vector3?(vec.Value.Convert().Unitized);
        })
        .ToList();

      Quadaria.Utilities.UnitsConversionFactory cf
        = Quadaria.Utilities.UnitsConversionFactory.Conv();

      Quadaria.Utilities.UnitConversion cf_cvec
        = cf.kN_m_m();

      Quadaria.Utilities.UnitConversion cf_crot
        = cf.kNm_m_rad();

      // Six stiffness slots filled in DOF order: input 4 fills slots 0 to 2 and input 5 fills
      // slots 3 to 5, with ic running from 0 to 6.
      double?[] c = new double?[6];
      GH_Vector cvec = null;
      int ic = 0;
      for (int i = 4; i < 6; ++i)
      {
        if (!DA.GetData(i, ref cvec))
        {
          for (int j = 0; j < 3; ++j)
          {
            c[ic++] = null;
          }
        }
        else {
          // Translations use kN_m_m and rotations kNm_m_rad to reach base units; if Ct is missing,
          // slots 0 to 2 stay null while Cr still fills slots 3 to 5.
          Quadaria.Geometry.Vector3 ccvec = (4 == i) ? cf_cvec.toBase(cvec.Value.Convert())
            : cf_crot.toBase(cvec.Value.Convert());
          for (int j = 0; j < 3; ++j)
          {
            c[ic++] = ccvec[j];
          }
        }
      }

      // Copying keeps the Dofs input from changing the check-box state held in _joint.
      List<bool> joint = new List<bool>(_joint);
      List<int> dofs = new List<int>();
      if (DA.GetDataList(6, dofs)) {
        foreach (var dof in dofs) {
          // A single index outside 0..5 stops the solution with an error and no output, even if
          // earlier indexes were valid.
          if (dof<0 || dof>5) {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
              $"Input-plug Dofs: degree of freedom index is out of range. "+
            $"Should be >=0 and <=5. Found index to be {dof}.");
            return;
          }
          // Indexes only ever add releases; duplicates simply set the same flag again.
          joint[dof] = true;
        }
      }

      for (int i = 0; i < 6; ++i) {
        // A stiffness set on a fixed DOF makes no sense, so a warning is added unless the value
        // equals 0.0, and the slot is then cleared so that only released DOFs carry a spring.
        if (!joint[i]){
          if (c[i]!=0.0)
            msg += "Stiffness without joint degree of freedom at DOF "+
              Quadaria.Nodes.Node.dofIndToString(i)+".\n";
          c[i] = null;
        }
      }
      
      List<string> assignedElems = atElemInds;
      var hingeNodes = new List<Guid>();
      var vicinity = new VicinityPullPointsToCurve(new List<Curve>() { curve });
      // No hinge nodes are given up front; the vicinity pulls points onto the curve. Both axes are
      // negated, Y passed before Z (null stays null), and an angle of π/4 is passed as well.
      var jl = new JointLine(assignedElems, hingeNodes, vicinity, 
        -yzAxis[1],
        -yzAxis[0],
        Math.PI * 0.25, c);
      if (msg != string.Empty)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
      DA.SetData(0, new GH_Joint(jl));
    }

    /// <summary>
    /// Any check-box change refreshes the DOF flags and expires the solution so the output joint is
    /// rebuilt.
    /// </summary>
    void _group__valueChanged(object sender, EventArgs e){
      MenuRadioButtonGroup rgs = (MenuRadioButtonGroup)sender;
      _joint = rgs.GetPattern();
      ExpireSolution(true);
    }
  }
}
