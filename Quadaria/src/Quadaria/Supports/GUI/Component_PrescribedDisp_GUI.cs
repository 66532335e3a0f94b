/*
 * Grasshopper component that builds a support with prescribed displacements, either at a node
 * index or at a point. Setup builds a menu with six toggle buttons (Tx, Ty, Tz, Rx, Ry, Rz), and
 * the buttons' pattern is copied into degOfFreedom. OnComponentLoaded and every button change
 * refresh that list, and a button change also expires the solution. SolveInstance reads the
 * location, plane, load case, translation and rotation. It converts translation to base units and
 * rotation from degrees by multiplying with π/180. It then passes everything with degOfFreedom to
 * Component_PrescribedDisp.solve.
 */
using System;
using System.Collections.Generic;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Supports;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Supports.GUI;
using System.Drawing;

namespace Quadaria.Supports.GUI
{
  public class Component_PrescribedDisp_GUI : GH_ExtendableComponent
  {
    #region members
    /// <summary>
    /// One flag per degree of freedom, in the order the buttons are added to _group: Tx, Ty, Tz,
    /// Rx, Ry, Rz. Setup fills it with six false entries until the group reports its pattern.
    /// </summary>
    List<bool> degOfFreedom;
    /// <summary>
    /// The input description gives -1 as the value for all load cases, so by default the support
    /// applies to every load case.
    /// </summary>
    static int default_loadcase = -1;

    /// <summary>
    /// Created in Setup. OnComponentLoaded reads it, so Setup must have run before that call.
    /// </summary>
    MenuRadioButtonGroup _group;
    #endregion

    #region methods
    /// <summary>
    /// Initializes a new instance of the Component_PrescribedDisp_GUI class.
    /// </summary>
    public Component_PrescribedDisp_GUI() : base("Prescribed Displacement (quadaria)", "PreDisp",
        "Prescribes displacements at nodes of given node-indexes or node-coordinates. Select translations/rotations " + 
        "which should be prescribed. For load-cases with no displacements prescribed this will create a support.", 
        "Quadaria", "Load")
    {
      Hidden = true;
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // The conversion object is used here only to put its unit label (unitB) into the name and
      // description of the translation input.
      Quadaria.Utilities.UnitsConversionFactory UCfac= Quadaria.Utilities.UnitsConversionFactories.Conv();
      Quadaria.Utilities.UnitConversion UC = UCfac.m();

      // The trailing numbers are the input indices that SolveInstance reads with DA.GetData. The
      // order must stay the same in both places.
      pManager.AddGenericParameter("Position|Node-index", "Pos|Ind", "Indexes or coordinates of nodes", GH_ParamAccess.item); // 0
      pManager.AddPlaneParameter("Plane", "Plane", "Plane for orienting the support. By default supports are defined using the global coordinate system", GH_ParamAccess.item); //1 
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter("Load-case", "LCase", "Load case on which the displacement boundary condition applies. '-1' means for all load cases ", GH_ParamAccess.item, default_loadcase); // 2
      Params.Input[2].Optional = true;
      pManager.AddVectorParameter("Translation "+UC.unitB, "Trans", "Prescribes translation of point "+ UC.unitB, GH_ParamAccess.item); // 3
      Params.Input[3].Optional = true;
      pManager.AddVectorParameter("Rotation [deg]", "Rot", "Prescribed rotation about specified axis [deg]", GH_ParamAccess.item); // 4
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Support(), "Support", "Supp", "Output support(s)");
    }

    /// <summary>
    /// On component is loaded an special properties can be initialised.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      // Replaces the all-false list from Setup with the group's current pattern, so degOfFreedom
      // matches what the buttons show.
      degOfFreedom = _group.GetPattern();  // set up some default values
    }

    protected override void Setup(Quadaria.Utilities.UIWidgets.GH_ExtendableComponentAttributes attr)
    {
      // The last button sits at x = 90 and is 10 wide, so it ends at 100. A minimum width of 112
      // keeps the whole row inside the component.
      attr.MinWidth = 112;

      degOfFreedom = new List<bool>();
      for (int i = 0; i < 6; i++)
      {
        degOfFreedom.Add(false);
      }

      // The menu is expanded right away, so the condition buttons are visible without the user
      // opening it.
      GH_ExtendableMenu menu = new GH_ExtendableMenu();
      menu.Name = "Conditions";
      menu.Height = 42;
      menu.Expand();

      GH_MenuPanel setttingPanel = new GH_MenuPanel();
      setttingPanel.Pivot = new System.Drawing.PointF(3, 18);
      setttingPanel.Height = 35;
      setttingPanel.AdjustWidth = true;
      setttingPanel.Name = "SupportSettings";
      setttingPanel.Header = "Setup for support";

      _group = new MenuRadioButtonGroup();
      // Subscribing here makes every toggle update degOfFreedom and recompute the component.
      _group._valueChanged += _group__valueChanged;
      // MinActive 0 and MaxActive 6 allow any combination, from no button to all six.
      _group.MaxActive = 6;
      _group.MinActive = 0;

      // Each label sits at y = 3 and its button at y = 19, two units to the right. Pairs are
      // spaced 17 units apart in x (3, 20, 37, 54, 71, 88), so each label sits above its button.
      MenuStaticText txt = new MenuStaticText();
      txt.Text = "Tx";
      txt.Pivot = new PointF(3, 3);

      MenuRadioButton txR = new MenuRadioButton(10, 10);
      txR.Name = "Tx";
      txR.Pivot = new PointF(5, 19);

      MenuStaticText tyt = new MenuStaticText();
      tyt.Text = "Ty";
      tyt.Pivot = new PointF(20, 3);

      MenuRadioButton tyR = new MenuRadioButton(10, 10);
      tyR.Name = "Ty";
      tyR.Pivot = new PointF(22, 19);

      MenuStaticText tzt = new MenuStaticText();
      tzt.Text = "Tz";
      tzt.Pivot = new PointF(37, 3);

      MenuRadioButton tzR = new MenuRadioButton(10, 10);
      tzR.Name = "Tz";
      tzR.Pivot = new PointF(39, 19);

      MenuStaticText rxt = new MenuStaticText();
      rxt.Text = "Rx";
      rxt.Pivot = new PointF(54, 3);

      MenuRadioButton rxR = new MenuRadioButton(10, 10);
      rxR.Name = "Rx";
      rxR.Pivot = new PointF(56, 19);

      MenuStaticText ryt = new MenuStaticText();
      ryt.Text = "Ry";
      ryt.Pivot = new PointF(71, 3);

      MenuRadioButton ryR = new MenuRadioButton(10, 10);
      ryR.Name = "Ry";
      ryR.Pivot = new PointF(73, 19);

      MenuStaticText rzt = new MenuStaticText();
      rzt.Text = "Rz";
      rzt.Pivot = new PointF(88, 3);

      MenuRadioButton rzR = new MenuRadioButton(10, 10);
      rzR.Name = "Rz";
      rzR.Pivot = new PointF(90, 19);

      // The order of AddButton calls sets the order of entries in the group's pattern, which
      // degOfFreedom copies.
      _group.AddButton(txR);
      _group.AddButton(tyR);
      _group.AddButton(tzR);
      _group.AddButton(rxR);
      _group.AddButton(ryR);
      _group.AddButton(rzR);

      setttingPanel.AddControl(txt);
      setttingPanel.AddControl(tyt);
      setttingPanel.AddControl(tzt);
      setttingPanel.AddControl(rxt);
      setttingPanel.AddControl(ryt);
      setttingPanel.AddControl(rzt);
      setttingPanel.AddControl(_group);
      menu.AddControl(setttingPanel);

      attr.AddMenu(menu);
    }

    void _group__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup buttonGroup = (MenuRadioButtonGroup)sender;
      degOfFreedom = buttonGroup.GetPattern();
      // ExpireSolution(true) asks Grasshopper to solve again, so the output support reflects the
      // new button selection at once.
      this.ExpireSolution(true);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      IGH_Goo id = null;
      DA.GetData(0, ref id);
      // Without a location the method returns before SetData, and no support is output for this
      // iteration.
      if (id == null) return;

      // These defaults are used when the optional plane or load-case inputs are not connected,
      // because GetData then leaves the variable as it is.
      GH_Plane plane = new GH_Plane(Support.default_plane);
      DA.GetData(1, ref plane);
      GH_Integer load_case = new GH_Integer(default_loadcase);
      DA.GetData(2, ref load_case);

      // When the optional translation or rotation input is unconnected, GetData leaves these as
      // default-constructed vectors.
      GH_Vector trans = new GH_Vector();
      DA.GetData(3, ref trans);

      GH_Vector rot = new GH_Vector();
      DA.GetData(4, ref rot);

      UnitsConversionFactory UCfac =
        Quadaria.Utilities.UnitsConversionFactories.Conv();
      Quadaria.Utilities.UnitConversion UC = UCfac.m();

      // The user enters translations in the unit shown in the input name. toBase converts them to
      // the model's base unit.
      Vector3d prescribedTans = UC.toBase(trans.Value);

      // Multiplying by π/180 turns degrees into radians. For example, 90 degrees becomes about
      // 1.5708.
      double rad2Deg = Math.PI / 180.0;
      Vector3d prescribedRots = rad2Deg * rot.Value;

      int ind = 0;
      Point3d pos = new Point3d();
      Support supp;
      // An integer conversion is tried first, so input that converts to an integer is used as a
      // node index. Only when that fails is the input tried as a point coordinate.
      if (Utils.convert(id, ref ind))
        Component_PrescribedDisp.solve(ind, degOfFreedom, plane.Value, prescribedTans, prescribedRots,  load_case.Value, out supp);
      else if (Utils.convert(id, ref pos))
        Component_PrescribedDisp.solve(pos, degOfFreedom, plane.Value, prescribedTans, prescribedRots, load_case.Value, out supp);
      else
      {
        // DA.Iteration names which item in the input list failed, so the user can find the bad
        // entry.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, 
          "Support "+DA.Iteration + ": Input plug Index: could not convert values to integers or vectors.");
        return;
      }
      DA.SetData(0, new GH_Support(supp));
    }

    #endregion

    #region properties
    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon {
      get {
        return Quadaria.Properties.Resources.QuadariaIcon_PrescribedDisplacement;
      }
    }
    

    /// <summary>
    /// Each component must have a unique Guid to identify it. 
    /// It is vital this Guid doesn't change otherwise old ghx files 
    /// that use the old ID will partially fail during loading.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{64F41F74-8CB0-47B8-990E-D01124460F54}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }
    #endregion
  }
}
