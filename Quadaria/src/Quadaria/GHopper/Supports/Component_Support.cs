using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using System.Drawing;
using System.Windows.Forms;
using Quadaria.Utilities;
using Quadaria.Supports;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Supports
{
  /// <summary>
  /// Grasshopper component that builds one support per solve, either at a node index or at a point,
  /// with fixed degrees of freedom taken from the check boxes plus the Dofs input.
  /// </summary>
  public class Component_Support : GH_ExtendableComponent
  {
    // The default condition vector values
    private static readonly Rhino.Geometry.Vector3d DefaultCvec = new Rhino.Geometry.Vector3d(0,0,0);

    #region constructor

    /// <summary>
    /// Constructor.
    /// </summary>
    public Component_Support() 
      : base(Resources._Support_Quadaria3D_, 
        Resources._Supp,
        Resources._CreatesSupportsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesLetsYouSelectTranslations_or_,
        CategoryName.name(),
        SubCategoryName.support())
    {
      // The component is hidden from the toolbar but still loads in existing definitions.
      Hidden = true;
    }

    #endregion

    #region properties of GH_Component

    /// <summary>
    /// This GUID identifies the component in saved definitions, so changing it breaks files that
    /// already contain it.
    /// </summary>
    public override Guid ComponentGuid => new Guid("CA9EAB02-E4EA-4126-9755-1C24B6E74176");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override Bitmap Icon => Resources.Support;

    #endregion

    #region overrides GH_Component

    /// <summary>
    /// Provides an Icon for every parameter, adds it to the parameter pool.
    /// </summary>
    /// <param name="pManager">The parameter pool.</param>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      // The unit conversions are created here only to put unit names into the Ct and Cr input
      // labels.
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion uN_m = ucf.kN_m();
      UnitConversion uNm_rad = ucf.kNm_rad();
      pManager.AddGenericParameter(
        Resources._Pos_or_Ind,
        Resources._Pos_or_Ind,
        Resources._InputIndexesOrCoordinates,
        GH_ParamAccess.item);
      pManager.AddPlaneParameter(
        Resources._PlaneOfReference,
        Resources._Plane,
        Resources._PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem,
        GH_ParamAccess.item);
      // Optional is set by position, so it has to follow the registration of the matching input
      // and the input order must not change.
      Params.Input[1].Optional = true;
      pManager.AddVectorParameter(
        String.Format(Resources._Ct0,uN_m.unitB),
        Resources._Ct,
        String.Format(Resources.TranslationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined, uN_m.unitB),
        GH_ParamAccess.item,
        DefaultCvec);
      Params.Input[2].Optional = true;
      pManager.AddVectorParameter(
        String.Format(Resources._Cr0,uNm_rad.unitB),
        Resources._Cr,
        String.Format(Resources.RotationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined, uNm_rad.unitB),
        GH_ParamAccess.item,
        DefaultCvec);
      Params.Input[3].Optional = true;
      pManager.AddIntegerParameter(
        Resources._Dofs,
        Resources._Dofs,
        Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box,
        GH_ParamAccess.list);
      // If Dofs is not connected, only the check-box pattern is used.
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Provides an Icon for the output parameters.
    /// </summary>
    /// <param name="pManager">The parameter pool to which shall be addressed.</param>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Support(),
        Resources._Support,
        Resources._Supp,
        Resources._OutputSupport_S_);
    }

    /// <summary>
    /// This function is called when a Component is loaded.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      // The menu controls restore their state when the component is loaded, so the pattern is read
      // back from them here. Setup alone would leave all six entries false.
      degOfFreedom = _group.GetPattern();
    }

    #endregion

    #region overrides GH_ExtendableComponent

    protected override void Setup(GH_ExtendableComponentAttributes attr) 
    {
      // Six entries are always created, one per degree of freedom in Tx, Ty, Tz, Rx, Ry, Rz order.
      // The Dofs loop indexes into this list by 0 to 5.
      degOfFreedom = new List<bool>();
      for (int i = 0; i < 6; i++)
      {
        degOfFreedom.Add(false);
      }

      GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_conditions") 
        {
          Name = "Conditions"
        };
      menu.Expand();
        MenuPanel panel = new MenuPanel(0, "panel_conditions")
        {
          Name = "SupportSettings",
          Header = "Setup for support"
        };
          _group = new MenuRadioButtonGroup(7, "radiogrp_conditions");
          _group.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;
          _group.ValueChanged += _group__valueChanged;
          // MaxActive of 6 and MinActive of 0 let any combination be selected, from fully free to
          // fully fixed.
          _group.MaxActive = 6;
          _group.MinActive = 0;
          MenuRadioButton buttonTx = new MenuRadioButton(0, "radio_tx", "Tx", MenuRadioButton.Alignment.Vertical)
          { Name = "Translational support in X-direction" };
          MenuRadioButton buttonTy = new MenuRadioButton(1, "radio_ty", "Ty", MenuRadioButton.Alignment.Vertical)
          { Name = "Translational support in Y-direction" };
          MenuRadioButton buttonTz = new MenuRadioButton(2, "radio_tz", "Tz", MenuRadioButton.Alignment.Vertical)
          { Name = "Translational support in Z-direction" };
          MenuRadioButton buttonRx = new MenuRadioButton(3, "radio_rx", "Rx", MenuRadioButton.Alignment.Vertical)
          { Name = "Rotational support about the X-direction" };
          MenuRadioButton buttonRy = new MenuRadioButton(4, "radio_ry", "Ry", MenuRadioButton.Alignment.Vertical)
          { Name = "Rotational support about the Y-direction" };
          MenuRadioButton buttonRz = new MenuRadioButton(5, "radio_rz", "Rz", MenuRadioButton.Alignment.Vertical)
          { Name = "Rotational support about the Z-direction" };
          // The buttons are added in index order so that the pattern lines up with degree of
          // freedom indexes 0 to 5.
          _group.AddButton(buttonTx);
          _group.AddButton(buttonTy);
          _group.AddButton(buttonTz);
          _group.AddButton(buttonRx);
          _group.AddButton(buttonRy);
          _group.AddButton(buttonRz);
          _group.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;
        panel.AddControl(_group);
        menu.AddControl(panel);
      attr.AddMenu(menu);
    }

    #endregion

    #region overrides GH_Component

    /// <summary>
    /// Updates the sensitivity of the connected value-lists with the current
    /// number of inputs. This method is called before the solution is evaluated.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      string[] inputs = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
      // The value 4 is the index of the Dofs input, so it has to be updated if the inputs are
      // reordered. Connected value lists become check lists offering the six names.
      ValueListUtils.updateValueLists(
        this,
        4,
        new List<string>(inputs),
        null,
        GH_ValueListMode.CheckList);
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      GH_DocumentObject.Menu_AppendItem(
        menu, "Expand ValueLists",
        new EventHandler(this.ExpandValueLists));
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Dealing with a unit conversion
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion uN_m = ucf.kN_m();
      UnitConversion uNm_rad = ucf.kNm_rad();

      // Deal with input-plug 0.
      IGH_Goo pos_or_ind = null;
      DA.GetData(0, ref pos_or_ind);
      // If there is no position or index, the solve ends without an output or a message.
      if (pos_or_ind == null)
        return;

      // Deal with input-plug 1 which is optional.
      GH_Plane pln = new GH_Plane(Geometry.ToRhino.Convert(Plane3.Default));

      // ReSharper disable once RedundantAssignment
      DA.GetData(1, ref pln);
      // An invalid plane falls back to the global plane with a warning, so the solve is not
      // stopped.
      if (!pln.IsValid)
      {
        pln = new GH_Plane(Geometry.ToRhino.Convert(Plane3.Default));
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning,
          "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
      }

      // Deal with input-plug 2 which is optional.
      GH_Vector Ct_vec = new GH_Vector(DefaultCvec);
      DA.GetData(2, ref Ct_vec);
      // The user enters the value in the displayed unit and it is converted to the base unit
      // before it reaches the support. The default of zero stays zero in any unit.
      Vector3 Ct_kNm = uN_m.toBase(ToSynoRo.Convert(Ct_vec.Value));

      // Deal with input-plug 3 which is optional.
      GH_Vector Cr_vec = new GH_Vector(DefaultCvec);
      DA.GetData(3, ref Cr_vec);
      Vector3 Cr_kNm_rad = uNm_rad.toBase(ToSynoRo.Convert(Cr_vec.Value));

      // Deal with input-plug 4 which is optinal.
      List<bool> degs = new List<bool>(degOfFreedom);
      List<int> indices = new List<int>();
      if (DA.GetDataList(4, indices))
      {
        foreach (int ind in indices)
        {
          // The first index outside 0 to 5 aborts the solve with an error and no output. Duplicate
          // indexes are harmless because they set the same entry to true again.
          if (ind < 0 || ind > 5)
          {
            AddRuntimeMessage(
              GH_RuntimeMessageLevel.Error,
              $"Input-plug Dofs: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {ind}.");
            return;
          }

          degs[ind] = true;
        }
      }

      Support support;

      // Input-plug 0 may specify an integer as the index of the node or
      // a point as a position in the 3D space.
      // Determine the case given here.
      int index = 0;
      Point3 position = default(Point3);
      // The integer conversion is tried first, so an input that converts to both an integer and a
      // point is treated as a node index.
      if (GHUtils.convert(pos_or_ind, ref index))
      {
        support = new Support(
          index,
          degs,
          ToSynoRo.Convert(pln.Value),
          Ct_kNm,
          Cr_kNm_rad);
      }
      else if (GHUtils.convert(pos_or_ind, ref position))
      {
        support = new Support(
          position,
          degs,
          ToSynoRo.Convert(pln.Value),
          Ct_kNm,
          Cr_kNm_rad);
      }
      else
      {
        // DA.Iteration appears in the message to point to the item that failed when the component
        // runs over a list.
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Error,
          $"Support {DA.Iteration}: Input plug 'Pos|Ind': could not convert values to an integer or point.");
        return;
      }

      // Finally we need to broadast it.
      DA.SetData(0, new GH_Support(support));
    }

    #endregion

    #region members

    /// <summary>
    /// Degree of freedom setting in the context menu.
    /// </summary>
    private List<bool> degOfFreedom;

    /// <summary>
    /// The group of radio buttons composing the support choice.
    /// </summary>
    private MenuRadioButtonGroup _group;

    #endregion

    #region events raised by GUI-controls

    /// <summary>
    /// Called when another radio button is chosen.
    /// </summary>
    /// <param name="sender">The radio button group.</param>
    /// <param name="e">The event argument.</param>
    private void _group__valueChanged(object sender, EventArgs e)
    {
      var grp = (MenuRadioButtonGroup)sender;
      degOfFreedom = grp.GetPattern();
      // Expiring the solution makes the new pattern take effect right away.
      ExpireSolution(true);
    }

    /// <summary>
    /// Call this to expand any connected valuelists for input switches.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void ExpandValueLists(object sender, EventArgs e)
    {
      // The value 4 must match the Dofs input index used in BeforeSolveInstance.
      ValueListUtils.ExpandValueList(this, 4, GH_ValueListMode.CheckList, null);
      ExpireSolution(true);
    }

    #endregion
  }
}
