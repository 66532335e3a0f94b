/*
 * Collects element identifiers, two geometry lists, a plane, spring stiffnesses, degree-of-freedom
 * flags and a limit distance, and packs them into one SupportAgent that it outputs as a
 * GH_Support. The six flags start from the radio-button group built in Setup, kept in conditions_
 * by the ValueChanged handler and on load, and SolveInstance copies them and sets extra flags from
 * the Dofs input. Each of the two geometry lists is sorted by CreateVicinity into a Vicinity, or
 * null when nothing in it is recognised. BeforeSolveInstance and the "Expand ValueLists" menu item
 * keep check-list value lists on the Dofs input labelled with DofText.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using Quadaria.Supports;

namespace Quadaria.GHopper.Supports
{
  public class Component_SupportAgent : GH_ExtendableComponent
  {
    #region constructor & properties

    /// <summary>
    /// The description argument is empty, so the component carries no descriptive text.
    /// </summary>
    public Component_SupportAgent()
      : base("Support Agent (Quadaria3D)",
        "Support Agent (Quadaria3D)",
        string.Empty,
        CategoryName.name(),
        SubCategoryName.support())
    {
        // Turns off viewport preview for this component's output.
        Hidden = true;
    }

    public override Guid ComponentGuid => new Guid("A9ED43BA-7520-41DD-86F9-930F423361BB");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override Bitmap Icon => Resources.SupportAgent;

    #endregion

    #region overrides

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // Adds one context-menu entry whose handler expands value lists wired into the Dofs input.
      GH_DocumentObject.Menu_AppendItem(
        menu, "Expand ValueLists",
        new EventHandler(this.ExpandValueLists));
    }

    /// <summary>
    /// Updates the sensitivity of the connected value-lists with the current
    /// number of inputs. This method is called before the solution is evaluated.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      // Runs before every solve so that check-list value lists connected to the Dofs input show
      // the six labels Tx to Rz, in the order that matches the indices 0 to 5.
      ValueListUtils.updateValueLists(
          this,
          DofsInputIndex,
          DofText.ToList(),
          null,
          GH_ValueListMode.CheckList);
    }

    protected override void OnComponentLoaded()
    {
      // conditions_ starts out all false, so after loading it is refilled from the restored button
      // pattern; without this a reloaded component would ignore its saved selection until a button
      // is clicked.
      conditions_ = radio_buttons_.GetPattern().ToArray();
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Incremented after each registration, so every input ends up optional; SolveInstance reads
      // the inputs back in the same order with its own counter.
      int paramCount = 0;

      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion uN_m = ucf.kN_m();
      UnitConversion uNm_rad = ucf.kNm_rad();
      UnitConversion uLen = ucf.m();

      pManager.AddTextParameter(
        Resources._ToElementIdentifiers,
        Resources._ToElemIds,
        Resources._ListOfIdentifiersOfBeamsToWhichTheJointShallConnect, 
        GH_ParamAccess.list);

      Params.Input[paramCount++].Optional = true;

      pManager.AddGenericParameter(
        Resources._ToGeometry,
        Resources._ToGeom,
        "List of geometric items (points, planes, curves, meshes, breps) at which supports shall be created.",
        GH_ParamAccess.list);

      Params.Input[paramCount++].Optional = true;

      // This third list becomes the second Vicinity, passed to SupportAgent right after the one
      // built from ToGeom.
      pManager.AddGenericParameter(
        "In Geometry",
        "InGeo",
        "List of (closed) geometric items (curves, meshes, breps) in which supports shall be created.",
        GH_ParamAccess.list);

      Params.Input[paramCount++].Optional = true;

      pManager.AddPlaneParameter(
        Resources._PlaneOfReference,
        Resources._Plane,
        Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem,
        GH_ParamAccess.item);

      Params.Input[paramCount++].Optional = true;

      pManager.AddVectorParameter(
        String.Format(Resources._Ct0, uN_m.unitB),
        Resources._Ct,
        String.Format(Resources._TranslationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge, uN_m.unitB),
        GH_ParamAccess.item,
        Default_Stiffness);

      Params.Input[paramCount++].Optional = true;

      pManager.AddVectorParameter(
        String.Format(Resources._Cr0, uNm_rad.unitB),
        Resources._Cr,
        String.Format(Resources._RotationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge, uNm_rad.unitB),
        GH_ParamAccess.item,
        Default_Stiffness);

      Params.Input[paramCount++].Optional = true;

      pManager.AddIntegerParameter(
        Resources._Dofs,
        Resources._Dofs,
        Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe,
        GH_ParamAccess.list);

      // This is index 6, the same value as DofsInputIndex; moving inputs around means updating
      // that constant too.
      Params.Input[paramCount++].Optional = true;

      // Read from config file define default for limit distance
      double ldef = Quadaria.Utilities.IniConfigData.IniConfig.LimitDist;
      // The default limit distance comes from the config value, not from a constant in this
      // component.
      pManager.AddNumberParameter(
        String.Format(Resources._LimitDistance0, uLen.unitB),
        Resources._LDist,
        String.Format(Resources._LimitDistance0ForCoincidentPoints, uLen.unitB),
        GH_ParamAccess.item, ldef);

      Params.Input[paramCount++].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Support(),
        Resources._Support, 
        Resources._Supp, 
        Resources._OutputSupport_S_);
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Up to six buttons may be on at once and none is required, so any mix of the six degrees of
      // freedom can be chosen.
      radio_buttons_ = new MenuRadioButtonGroup(8, "radio_buttons_cond"){
        Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal, 
        MaxActive = DofText.Length, 
        MinActive = 0
      };
      radio_buttons_.ValueChanged += RadioButtonConditions_ValueChanged;

      var panel = new MenuPanel(0, "panel_conditions"){
        Name = "Conditions",
        Header = "Setup for Supports"
      };

      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_condition"){
        Name = "Support definition"
      };
      menu.Expand();

        // Button i gets label DofText[i], so the position of a flag in GetPattern matches the Dofs
        // index convention 0=Tx … 5=Rz.
        for (int i = 0; i < DofText.Length; i++)
        {
          MenuRadioButton menu_button = new MenuRadioButton(
            i,
            "radio_"+ i,
            DofText[i],
            MenuRadioButton.Alignment.Vertical)
          { Name = DofText[i] };

          radio_buttons_.AddButton(menu_button);
        }
      panel.AddControl(radio_buttons_);
      menu.AddControl(panel);

      attr.AddMenu(menu);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // The reads below must follow the registration order exactly, because each index comes from
      // incrementing this counter.
      int paramCount = 0;

      string runtimeMessages = string.Empty;
      string errorRuntimeMessages = string.Empty;

      List<GH_String> joints = new List<GH_String>();
      DA.GetDataList(paramCount++, joints);

      List<IGH_Goo> support = new List<IGH_Goo>();
      DA.GetDataList(paramCount++, support);
      // Messages about unsupported geometry from both lists are collected and reported together as
      // one error after the agent is built.
      Vicinity supportVicinity = CreateVicinity(support, out string msg);
      errorRuntimeMessages += msg;

      List<IGH_Goo> excludeGeo = new List<IGH_Goo>();
      DA.GetDataList(paramCount++, excludeGeo);
      var excludeVicinity = CreateVicinity(excludeGeo, out msg);
      errorRuntimeMessages += msg;

      GH_Plane pln = new GH_Plane(ToRhino.Convert(Quadaria.Geometry.Plane3.Default));
      DA.GetData(paramCount++, ref pln);
      // A non-valid plane is swapped for the global default and flagged with a warning instead of
      // stopping the solve.
      if (!pln.IsValid)
      {
        pln = new GH_Plane(ToRhino.Convert(Quadaria.Geometry.Plane3.Default));
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
          "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
      }

      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion N_m = ucf.kN_m();
      UnitConversion Nm_rad = ucf.kNm_rad();

      GH_Vector ct_kN_m = new GH_Vector(Default_Stiffness);
      DA.GetData(paramCount++, ref ct_kN_m);
      // Stiffness vectors are converted from the displayed unit into base units before they reach
      // the agent; with the default zero vector the result stays zero.
      var Ct_kNm = N_m.toBase(ToSynoRo.Convert(ct_kN_m.Value));

      GH_Vector cr_kN_m_rad = new GH_Vector(Default_Stiffness);
      DA.GetData(paramCount++, ref cr_kN_m_rad);
      var Cr_kNm_rad = Nm_rad.toBase(ToSynoRo.Convert(cr_kN_m_rad.Value));

      // Works on a copy so that indices from the Dofs input set flags for this solve only and
      // never change the stored menu state.
      List<bool> conditions = new List<bool>(conditions_);
      List<int> indices = new List<int>();
      if (DA.GetDataList(paramCount++, indices))
      {
        foreach (int ind in indices)
        {
          // A single out-of-range index, such as 6 or -1, stops the solve with an error and no
          // output, even when the other indices are valid.
          if (ind < 0 || ind > 5) {
            AddRuntimeMessage(
              GH_RuntimeMessageLevel.Error,
              $"Input-plug Dofs: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {ind}.");
            return;
          }
          // Indices only switch flags on; a duplicate like [2, 2] simply sets Tz twice.
          conditions[ind] = true;
        }
      }

      UnitConversion uLen= Quadaria.Utilities.UnitsConversionFactory.Conv().m();
      double ldist = Quadaria.Utilities.IniConfigData.IniConfig.LimitDist;
      // When data is read, negative distances clamp to zero before the unit conversion, e.g. -0.5
      // becomes 0 and 1.2 is converted to base units.
      if (DA.GetData(paramCount++, ref ldist))
        ldist = uLen.toBase((ldist < 0) ? 0 : ldist);

      SupportAgent supportAgent = new SupportAgent(
        ToSynoRo.Convert(pln.Value),
        conditions,
        Ct_kNm,
        Cr_kNm_rad,
        FromGH.Values(joints),
        supportVicinity,
        excludeVicinity,
        ldist);

      if (runtimeMessages != string.Empty)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, runtimeMessages);

      // Geometry errors are reported, yet the agent is still output, built from whatever geometry
      // was recognised.
      if (errorRuntimeMessages != string.Empty)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errorRuntimeMessages);

      // 3. assign output parameter(s)
      DA.SetData(0, new GH_Support(supportAgent));
    }

    #endregion

    /// <summary>
    /// The degrees of freedom naming.
    /// </summary>
    private static readonly string[] DofText = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };

    /// <summary>
    /// Index of the input-plug holding the degree of freedom indexes.
    /// </summary>
    private const int DofsInputIndex = 6;

    /// <summary>
    /// The given default identifier.
    /// </summary>
    private static string DefaultID = String.Empty;

    /// <summary>
    /// Crate a vicinity, which is a composition of geometrical objects defining the sourrounding of elements.
    /// This vicinity is used to retrieve supports within this area of interes.
    /// </summary>
    /// <param name="geometry"></param>
    /// <param name="errorMessage"></param>
    /// <returns></returns>
    private Vicinity CreateVicinity(IEnumerable<IGH_Goo> geometry, out string errorMessage)
    {
      // Surfaces are added to the Brep list, so srfs always stays empty and is left out of the
      // count check below.
      errorMessage = string.Empty;

      List<Point3d> pts = new List<Point3d>();
      List<Curve> crvs = new List<Curve>();
      List<Line> lns = new List<Line>();
      List<Plane> pls = new List<Plane>();
      List<Brep> bps = new List<Brep>();
      List<Surface> srfs = new List<Surface>();
      List<Mesh> msh = new List<Mesh>();

      foreach (IGH_Goo g in geometry)
      {
        // Each item is matched against the types in this order; a plane that is not valid falls
        // through to the error branch like any other unsupported type.
        if (g is GH_Point)
          pts.Add(((GH_Point)g).Value);
        else if (g is GH_Curve)
          crvs.Add(((GH_Curve)g).Value);
        else if (g is GH_Line)
          lns.Add(((GH_Line)g).Value);
        else if (g is GH_Plane && ((GH_Plane)g).IsValid)
          pls.Add(((GH_Plane)g).Value);
        else if (g is GH_Brep)
          bps.Add(((GH_Brep) g).Value);
        else if (g is GH_Surface)
          bps.Add(((GH_Surface)g).Value);
        else if (g is GH_Mesh)
          msh.Add(((GH_Mesh)g).Value);
        else
        {
          // One line per unsupported item, so two unknown items give two lines in the message.
          errorMessage += "Cannot deal with input-geometry of type " 
            + g.GetType() + " to check for vicinity.\n";
        }
      }

      Vicinity vic = null;
      // Returns null rather than an empty Vicinity when nothing usable was supplied, e.g. an empty
      // list or only unsupported items.
      if (pts.Count + crvs.Count + lns.Count + pls.Count + bps.Count + msh.Count != 0)
        vic = new Vicinity(pts, crvs, lns, pls, bps, srfs, msh);

      return vic;
    }

    /// <summary>
    /// Call this to expand any connected valuelists for input switches.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void ExpandValueLists(object sender, EventArgs e)
    {
      // Expands value lists connected to the Dofs input into check lists, then triggers a new
      // solve so the expanded lists take effect.
      ValueListUtils.ExpandValueList(this, DofsInputIndex, GH_ValueListMode.CheckList, null);
      ExpireSolution(true);
    }

    #region Events triggered by radio selection and conditions

    private void RadioButtonConditions_ValueChanged(object sender, EventArgs e)
    {
      var grp = (MenuRadioButtonGroup)sender;
      // Stores the new button pattern and re-solves right away, so a click in the menu changes the
      // output at once.
      conditions_ = grp.GetPattern().ToArray();

      ExpireSolution(true);
    }

    #endregion

    /// <summary>
    /// Default zero vector used both as the registered default and as the fallback before reading
    /// the Ct and Cr inputs.
    /// </summary>
    private static Vector3d Default_Stiffness = new Vector3d(0, 0, 0);

    /// <summary>
    /// Six flags indexed Tx, Ty, Tz, Rx, Ry, Rz; the Dofs input check and the button indices rely
    /// on this length and order.
    /// </summary>
    private bool[] conditions_ = new[] { false, false, false, false, false, false };
    /// <summary>
    /// Placeholder group that Setup replaces with the real group holding the six buttons.
    /// </summary>
    private MenuRadioButtonGroup radio_buttons_ = new MenuRadioButtonGroup(-1, String.Empty);
  }
}
