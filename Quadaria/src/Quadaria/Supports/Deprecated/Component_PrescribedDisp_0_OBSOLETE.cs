/*
 * Creates supports with prescribed displacements at a list of node indexes or positions. Setup
 * builds a menu of six toggle buttons for Tx, Ty, Tz, Rx, Ry and Rz. Their on/off pattern is kept
 * in degOfFreedom, refreshed when the component loads and whenever a button changes, and each
 * change also re-runs the solution. SolveInstance pads the load case, translation and rotation
 * lists to the number of nodes and builds one Support per node with the current pattern and the
 * default plane. It then writes the translations, and the rotations converted from degrees to
 * radians, into that Support's _displacement array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

using Grasshopper.Kernel.Types;
namespace Quadaria.Supports.Deprecated
{
  public class Component_PrescribedDisp_0_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Six flags in Tx, Ty, Tz, Rx, Ry, Rz button order; every Support built in SolveInstance is
    /// given this list.
    /// </summary>
    private List<bool> degOfFreedom;
    /// <summary>
    /// Created in Setup; OnComponentLoaded and the change handler both read the pattern from it, so
    /// it has to exist before either runs.
    /// </summary>
    private MenuRadioButtonGroup _group;
    /// <summary>
    /// Load case -1 is used when LCase is empty.
    /// </summary>
    private static int default_loadcase = -1;

    public Component_PrescribedDisp_0_OBSOLETE()
      : base("Prescribed Displacement", "PreDisp",
        "Prescribes displacements at nodes of given node-indexes or node-coordinates. "
        + "Select translations/rotations which should be prescribed."
        + "For load-cases with no displacements prescribed this will create a support.",
        "Quadaria", "Model")
    { }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // Pos|Ind is the only required input; the other three are optional lists.
      pManager.AddGenericParameter("Pos|Ind", "Pos|Ind", "Input indexes or coordinates", GH_ParamAccess.list);

      pManager.AddIntegerParameter("LCase", "LCase", "Input LoadCase(s)", GH_ParamAccess.list, default_loadcase);
      Params.Input[1].Optional = true;

      pManager.AddVectorParameter("Translation", "Trans", "Prescribes translation of point [m]", GH_ParamAccess.list);
      Params.Input[2].Optional = true;

      pManager.AddVectorParameter("Rotation", "Rot", "Prescribed rotation about specified axis [deg]", GH_ParamAccess.list);
      Params.Input[3].Optional = true;

    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Support(), "Support", "Supp", "Output support(s)");

    }

    /// <summary>
    /// Re-reads the pattern from the button group, so degOfFreedom follows the buttons rather than
    /// the all-false list set in Setup.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      degOfFreedom = _group.GetPattern();
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      attr.MinWidth = 112f;

      degOfFreedom = new List<bool>();
      // All six degrees of freedom start unset.
      for (int i = 0; i < 6; i++) degOfFreedom.Add(false);

      GH_ExtendableMenu menu = new GH_ExtendableMenu();
      menu.Name = "Conditions";
      menu.Height = 42f;
      menu.Expand();

      GH_MenuPanel panel = new GH_MenuPanel();
      panel.Pivot = new PointF(3f, 18f);
      panel.Height = 35;
      panel.AdjustWidth = true;
      panel.Name = "SupportSettings";
      panel.Header = "Setup for support";

      _group = new MenuRadioButtonGroup();
      _group._valueChanged += new ValueChangeEventHandler(_group__valueChanged);
      // MinActive 0 and MaxActive 6 allow any combination of the six buttons, from none to all.
      _group.MaxActive = 6;
      _group.MinActive = 0;

      // Labels sit at y = 3 and buttons at y = 19. Columns are 17 units apart (labels at x = 3,
      // 20, 37 and so on), and each button sits 2 units right of its label.
      MenuStaticText num1 = new MenuStaticText();
      num1.Text = "Tx";
      num1.Pivot = new PointF(3f, 3f);

      MenuRadioButton num2 = new MenuRadioButton(10, 10);
      num2.Name = "Tx";
      num2.Pivot = new PointF(5f, 19f);

      MenuStaticText num3 = new MenuStaticText();
      num3.Text = "Ty";
      num3.Pivot = new PointF(20f, 3f);

      MenuRadioButton num4 = new MenuRadioButton(10, 10);
      num4.Name = "Ty";
      num4.Pivot = new PointF(22f, 19f);

      MenuStaticText num5 = new MenuStaticText();
      num5.Text = "Tz";
      num5.Pivot = new PointF(37f, 3f);

      MenuRadioButton num6 = new MenuRadioButton(10, 10);
      num6.Name = "Tz";
      num6.Pivot = new PointF(39f, 19f);

      MenuStaticText num7 = new MenuStaticText();
      num7.Text = "Rx";
      num7.Pivot = new PointF(54f, 3f);

      MenuRadioButton num8 = new MenuRadioButton(10, 10);
      num8.Name = "Rx";
      num8.Pivot = new PointF(56f, 19f);

      MenuStaticText num9 = new MenuStaticText();
      num9.Text = "Ry";
      num9.Pivot = new PointF(71f, 3f);

      MenuRadioButton num10 = new MenuRadioButton(10, 10);
      num10.Name = "Ry";
      num10.Pivot = new PointF(73f, 19f);

      MenuStaticText num11 = new MenuStaticText();
      num11.Text = "Rz";
      num11.Pivot = new PointF(88f, 3f);

      MenuRadioButton num12 = new MenuRadioButton(10, 10);
      num12.Name = "Rz";
      num12.Pivot = new PointF(90f, 19f);

      // Buttons are added in the same Tx to Rz order as the _displacement slots 0 to 5 written in
      // SolveInstance.
      _group.AddButton(num2); _group.AddButton(num4);
      _group.AddButton(num6); _group.AddButton(num8);
      _group.AddButton(num10); _group.AddButton(num12);

      panel.AddControl(num1); panel.AddControl(num3);
      panel.AddControl(num5); panel.AddControl(num7);
      panel.AddControl(num9); panel.AddControl(num11);
      panel.AddControl(_group);

      menu.AddControl(panel);

      attr.AddMenu(menu);
    }

    /// <summary>
    /// Runs when a button toggles: it takes the new pattern and expires the solution, so the
    /// supports are rebuilt with it.
    /// </summary>
    void _group__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
      degOfFreedom = group.GetPattern();
      ExpireSolution(true);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
      List<IGH_Goo> indexOrPos = new List<IGH_Goo>();
      List<GH_Integer> lcases = new List<GH_Integer>();
      List<GH_Vector> trans = new List<GH_Vector>();
      List<GH_Vector> rots = new List<GH_Vector>();

      // Without node indexes or positions nothing is output.
      if (!DA.GetDataList(0, indexOrPos)) return;
      // A missing optional list gets a single default entry: load case -1 or a default GH_Vector.
      // The loop below indexes lcases, trans and rots by i, so it relies on blowUp making each
      // list at least indexOrPos.Count long.
      if (!DA.GetDataList(1, lcases)) lcases.Add(new GH_Integer(default_loadcase));
      Utils<GH_Integer>.blowUp(lcases, indexOrPos.Count);
      if (!DA.GetDataList(2, trans)) trans.Add(new GH_Vector());
      Utils<GH_Vector>.blowUp(trans, indexOrPos.Count);
      if (!DA.GetDataList(3, rots)) rots.Add(new GH_Vector());
      Utils<GH_Vector>.blowUp(rots, indexOrPos.Count);

      List<GH_Support> supps = new List<GH_Support>();
      for (int i = 0; i < indexOrPos.Count; i++)
      {
        IGH_Goo iGoo = indexOrPos[i];
        int index = 0;
        Point3d pos = new Point3d();
        Support supp;

        // Each item is tried first as a node index and then as a point; for example, 3 gives a
        // support at node 3.
        if (Utils.convert(iGoo, ref index))
          supp = new Support(index, degOfFreedom, new Plane(Support.default_plane));
        else if (Utils.convert(iGoo, ref pos))
          supp = new Support(pos, degOfFreedom, new Plane(Support.default_plane));
        else
        {
          // A single unconvertible item ends the whole solution, so no supports are output, not
          // even for items converted before it.
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input plug Index: could not convert values to integers or vectors.");
          return;
        }

        supp.loadcase = lcases[i].Value;
        supps.Add(new GH_Support(supp));
        // Slots 0 to 2 take the translation as given, with no unit conversion.
        supp._displacement[0] = trans[i].Value.X;
        supp._displacement[1] = trans[i].Value.Y;
        supp._displacement[2] = trans[i].Value.Z;
        // rad is π/180, so a rotation of 90 degrees about X is stored as about 1.5708 in slot 3.
        double rad = 0.017453292519943295;
        supp._displacement[3] = rots[i].Value.X * rad;
        supp._displacement[4] = rots[i].Value.Y * rad;
        supp._displacement[5] = rots[i].Value.Z * rad;
      }

      DA.SetDataList(0, supps);
    }

    public override Guid ComponentGuid
    {
      // Grasshopper matches saved instances of this component by this GUID, so it must stay fixed.
      get { return new Guid("{e609f4d6-84f4-49a2-a82b-515c2222de07}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Internal_Icon_24x24
    {
      get { return Properties.Resources.QuadariaIcon_PrescribedDisplacement; }
    }
  }
}
