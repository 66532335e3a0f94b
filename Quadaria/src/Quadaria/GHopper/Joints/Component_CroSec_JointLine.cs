/*
 * Builds a line joint from a curve, optional shell identifiers, Y and Z orientation vectors, an
 * angle limit, translational and rotational spring stiffnesses and extra released DOF indexes, and
 * outputs it wrapped as a GH_Joint. Released DOFs come from two sources that are merged at solve
 * time. The first is the six radio buttons in the component's extendable menu, whose pattern is
 * held in _joint and refreshed whenever a button changes. The second is the optional integer list
 * on input 7. Stiffnesses for DOFs that end up not released are set to null, with a warning unless
 * the value was zero. A change in the menu expires the solution so the joint is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Joints
{
  public class Component_CroSec_JointLine : GH_ExtendableComponent
  {
    private static string DefaultID = string.Empty;
    /// <summary>
    /// Default for the DAlpha input; SolveInstance converts it to radians, so 45 becomes about
    /// 0.785.
    /// </summary>
    private static double default_dalpha = 45.0;    // [deg]
    private static string default_beamId = string.Empty;
    /// <summary>
    /// Zero vector used as the default for both the Ct and Cr inputs, so unconnected stiffness
    /// inputs supply zero components.
    /// </summary>
    private static Rhino.Geometry.Vector3d default_cvec = 
      new Rhino.Geometry.Vector3d(0, 0, 0);
    private static readonly double TOLERANCE = 1e-10;
    /// <summary>
    /// Per-DOF release flags in the order Tx, Ty, Tz, Rx, Ry, Rz, mirroring the radio buttons;
    /// SolveInstance works on a copy so input 7 never changes this list.
    /// </summary>
    private List<bool> _joint = new List<bool>();
    /// <summary>
    /// Placeholder group until Setup replaces it with the six-button group.
    /// </summary>
    private MenuRadioButtonGroup _group =
      new MenuRadioButtonGroup(-1, string.Empty);

    /// <summary>
    /// Hides the component's preview on the canvas.
    /// </summary>
    public Component_CroSec_JointLine()
      : base(
          Quadaria.Properties.Resources._Line_minus_Joint_Quadaria3D_,
          Quadaria.Properties.Resources._Line_minus_Joint,
          Quadaria.Properties.Resources._AddLineHingesAtShells,
          CategoryName.name(), SubCategoryName.joint())
    { Hidden = true; }

    public override Guid ComponentGuid => 
      new Guid("2AF09808-AAC0-473A-A44D-6EBADA2E21EB");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override Bitmap Icon => Properties.Resources.LineJoint;

    /// <summary>
    /// Registers eight inputs that SolveInstance reads by position: 0 curve, 1 element or id, 2 Y,
    /// 3 Z, 4 DAlpha, 5 Ct, 6 Cr, 7 DOF list; only the curve is required. The unit labels of Ct and
    /// Cr come from the same conversions used later to convert their values.
    /// </summary>
    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory f = UnitsConversionFactory.Conv();
      UnitConversion ucT = f.kN_m_m();
      UnitConversion ucR = f.kNm_m_rad();

      pManager.AddCurveParameter(
        Quadaria.Properties.Resources._Joint_minus_Curve,
        Quadaria.Properties.Resources._J_minus_Curve,
        Quadaria.Properties.Resources._CurveWhichConnectsTheNodesThatArePartOfTheLineJointFixesTheLine_minus_JointSTangentialX_minus_Direct,
        GH_ParamAccess.item);

      pManager.AddGenericParameter(
        Quadaria.Properties.Resources._Element_or_Identifier,
        Quadaria.Properties.Resources._Elem_or_Id,
        Quadaria.Properties.Resources._IdentifiersOfTheShellToAttachTheLine_minus_JointToUseRegularExpressionId1_or_Id2_or_ToSelectMultiple,
        GH_ParamAccess.item);
      Params.Input[1].Optional = true;

      pManager.AddVectorParameter(
        Quadaria.Properties.Resources._Y_minus_Orientation,
        Quadaria.Properties.Resources._Y_minus_Ori,
        Quadaria.Properties.Resources._In_minus_PlaneDirectionOfTheLine_minus_JointPointsTowardsTheShellWhereTheJointShallBeAttached,
        GH_ParamAccess.item,
        Rhino.Geometry.Vector3d.Zero);
      Params.Input[2].Optional = true;

      pManager.AddVectorParameter(
        Quadaria.Properties.Resources._Z_minus_Orientation,
        Quadaria.Properties.Resources._Z_minus_Ori,
        Quadaria.Properties.Resources._InCaseTheJointSY_minus_DirectionIs_000_OrParallelToTheJoint_minus_LineDirectionTheJointSTripodGetsCr,
        GH_ParamAccess.item,
        Rhino.Geometry.Vector3d.Zero);
      Params.Input[3].Optional = true;

      pManager.AddNumberParameter(
        Quadaria.Properties.Resources._DAlphaDeg,
        Quadaria.Properties.Resources._DAlpha,
        Quadaria.Properties.Resources._MaximumAngleDegBetweenAMesh_minus_FaceAndTheY_minus_OriForAddingALine_minus_JointToIt,
        GH_ParamAccess.item, default_dalpha);
      Params.Input[4].Optional = true;

      pManager.AddVectorParameter(
        string.Format(Quadaria.Properties.Resources._Ct0, ucT.unitB),
        Quadaria.Properties.Resources._Ct,
        string.Format(Quadaria.Properties.Resources._TranslationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDOFIsSetToHinged, ucT.unitB),
        GH_ParamAccess.item, default_cvec);
      Params.Input[5].Optional = true;

      pManager.AddVectorParameter(
        string.Format(Quadaria.Properties.Resources._Cr0, ucR.unitB),
        Quadaria.Properties.Resources._Cr,
        string.Format(Quadaria.Properties.Resources._RotationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDOFIsSetToHinge, ucR.unitB),
        GH_ParamAccess.item, default_cvec);
      Params.Input[6].Optional = true;

      pManager.AddIntegerParameter(
            Quadaria.Properties.Resources._JointDofs,
            Quadaria.Properties.Resources._Dofs,
            Quadaria.Properties.Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedInAdditionToThoseSelectedViaCheck_minus_,
            GH_ParamAccess.list);
      Params.Input[7].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(
        new Param_Joint(), 
        Quadaria.Properties.Resources._Joint,
        Quadaria.Properties.Resources._Joint, 
        Quadaria.Properties.Resources._DefinitionOfAJoint);
    }

    /// <summary>
    /// Refreshes _joint from the group's current pattern so the stored button state drives solving
    /// after loading.
    /// </summary>
    protected override void OnComponentLoaded() { _joint = _group.GetPattern(); }

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Id 8 with MinActive 0 and MaxActive 6 lets any subset of the six DOF buttons be active,
      // including none.
      MenuRadioButtonGroup pgrp =
        new MenuRadioButtonGroup(8, "radiogrp_group1")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal,
          MaxActive = 6,
          MinActive = 0
        };
      // Subscribing here keeps _joint in step with every button change.
      pgrp.ValueChanged += new ValueChangeEventHandler(_group__valueChanged);
      _group = pgrp;

      // Starts with all six DOFs fixed; the list needs six entries because SolveInstance indexes
      // it from 0 to 5.
      _joint = new List<bool>();
      for (int i = 0; i < 6; i++)
        _joint.Add(false);

      // construct the layout menu
      MenuPanel panel = new MenuPanel(0, "panel_condition")
      {
        Name = "JointSettings",
        Header = "Setup for joints"
      };

      // construct a menu that catches the layout menu
      GH_ExtendableMenu menu_condition =
        new GH_ExtendableMenu(0, "menu_condition") { Name = "Joint definition" };
      menu_condition.Expand();

      // construct buttons and items of the layout menu
      string[] names = new string[] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
      // Button i maps to DOF index i, the same order used by cs and by the Dofs input.
      for (int i = 0; i < 6; i++)
      {
        MenuRadioButton button =
          new MenuRadioButton(
            i,
            "radio_" + i.ToString(),
            names[i],
            MenuRadioButton.Alignment.Vertical)
          { Name = names[i] };
        _group.AddButton(button);
      }

      panel.AddControl(_group);
      menu_condition.AddControl(panel);
      attr.AddMenu(menu_condition);
    }

    /// <summary>
    /// Before each solve, ValueListUtils is asked to update value lists for input 7 with the six
    /// DOF names in check-list mode, in index order 0 to 5.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      List<string> names = new List<string>() { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
      ValueListUtils.updateValueLists(
        this, 
        7, names, null, 
        Grasshopper.Kernel.Special.GH_ValueListMode.CheckList);
    }

    protected override void AppendAdditionalComponentMenuItems(
      ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // Adds a context-menu entry that runs ExpandValueLists for input 7.
      Menu_AppendItem(
        menu, "Expand ValueLists", ExpandValueLists);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      string userMsg = string.Empty;

      // The license is checked before any input is read; an error state or a failed support check
      // throws and stops the solve.
      var lic = Quadaria.Licenses.License.getLicense("", "");
      if (lic.error_flg())
      {
        throw new Exception(lic.error_msg());
      }
      if (lic.supportHasExpired(2))
      {
        LicenseUtil.ThrowLicenseNeedsUpgradeFor("Line-Joint");
      }

      // get input data
      Rhino.Geometry.Curve crvBase = null;
      // Without a curve the component returns with no output.
      if (!DA.GetData(0, ref crvBase)) { return; }

      IGH_Goo idGoo = null;
      (List<string> idsBase, List<Guid> idsBaseLoc) =
      ComponentUtilities.GetElementIds(
        DA.GetData(1, ref idGoo), DefaultID,
        new List<IGH_Goo> { idGoo });

      // Y-ori and Z-ori
      List<Quadaria.Geometry.Vector3> yzsEtabs = new List<Quadaria.Geometry.Vector3>();
      // Inputs 2 (Y) and 3 (Z) each add exactly one entry: a non-zero vector is converted and
      // unitized, a missing or zero one becomes Vector3.Zero, so yzsEtabs[0] is always Y and
      // yzsEtabs[1] is always Z.
      for (int i = 2; i < 4; i++)
      {
        GH_Vector yori = null;
        DA.GetData(i, ref yori);
        if (null != yori && false == yori.Value.IsZero)
        {
          yzsEtabs.Add(ToSynoRo.Convert(yori.Value).Unitized);
        }
        else
        {
          yzsEtabs.Add(Quadaria.Geometry.Vector3.Zero);
        }
      }

      // conversion factors from SI to internal units [kN] and [m]
      UnitsConversionFactory f = UnitsConversionFactory.Conv();
      UnitConversion ucT = f.kN_m_m();
      UnitConversion ucR = f.kNm_m_rad();

      double dalpha = default_dalpha;
      DA.GetData(4, ref dalpha);

      // DAlpha arrives in degrees; the default 45 gives about 0.785 rad.
      double dalpha_rad = Utils.ToRad(dalpha);

      // #1 load spring stiffness
      double?[] cs = new double?[6];
      GH_Vector livec = null;
      int k = 0;
      for (int i = 5; i < 7; i++)
      {
        // If an input yields no data, its three entries stay null rather than zero.
        if (!DA.GetData(i, ref livec))
        {
          for (int j = 0; j < 3; j++)
            cs[k++] = null;
        }
        else
        {
          // Ct goes through the translational conversion and Cr through the rotational one, and
          // the components land in cs in x, y, z order.
          Quadaria.Geometry.Vector3 c = (5 == i)
            ? ucT.toBase(ToSynoRo.Convert(livec.Value))
            : ucR.toBase(ToSynoRo.Convert(livec.Value));

          for (int j = 0; j < 3; j++)
          {
            cs[k++] = c[j];
          }
        }
      }

      // cs DOFs having no corresponding joint DOF get removed
      List<bool> js = new List<bool>(_joint);

      // release of joint DOFs
      List<int> dofinds = new List<int>();
      // Indexes from input 7 add releases to the copy js on top of the menu pattern; a duplicate
      // index sets the same flag again. Example: menu with only Tx active plus Dofs [4] releases
      // Tx and Ry.
      if (DA.GetDataList(7, dofinds))
      {
        foreach (int ind in dofinds)
        {
          // A single out-of-range index aborts the whole solve with an error and no output.
          if (ind < 0 || 5 < ind)
          {
            AddRuntimeMessage(
              GH_RuntimeMessageLevel.Error,
              string.Format("Input-plug Dofs: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {0}.", ind));
            return;
          }
          js[ind] = true;
        }
      }

      // check the joint input
      for (int i = 0; i < 6; i++)
      {
        // A DOF that stays fixed gets a null stiffness; any value other than zero there also adds
        // a warning line, collected in userMsg and issued once after the joint is built.
        if (!js[i])
        {
          if (cs[i] != 0)
            userMsg +=
              "Stiffness without joint degree of freedom at DOF " +
              Node.dofIndToString(i) + ".\n";
          cs[i] = null;
        }
      }

      // The curve is wrapped in VicinityPullPointsToCurve; the Y and Z vectors and the angle in
      // radians follow, and cs carries null for every unreleased DOF.
      JointLine jl =
        new JointLine(
          idsBase,
          idsBaseLoc,
        new VicinityPullPointsToCurve(new List<Rhino.Geometry.Curve> { crvBase }),
        yzsEtabs[0],
        yzsEtabs[1],
        dalpha_rad,
        cs);

      // output and message handling 
      if (userMsg != string.Empty)
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, userMsg);

      DA.SetData(0, new GH_Joint(jl));
    }

    //continuous update the expiration of DOC-objects to recalculate the outcome
    private void _group__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup g = (MenuRadioButtonGroup)sender;
      _joint = g.GetPattern();
      // Expiring with recompute set to true re-runs SolveInstance with the new pattern.
      ExpireSolution(true);
    }

    /// <summary>
    /// Expands the value lists on input 7 in check-list mode, then recomputes the solution.
    /// </summary>
    private void ExpandValueLists(Object sender, EventArgs e) {
      ValueListUtils.ExpandValueList(
        this, 7, Grasshopper.Kernel.Special.GH_ValueListMode.CheckList, null);
      ExpireSolution(true);
    }
  }
}
