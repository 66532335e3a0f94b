/*
 * Grasshopper component that builds a beam joint definition from beam identifiers, target nodes or
 * geometry, spring stiffnesses and released degrees of freedom. Setup draws six radio buttons (Tx
 * to Rz). Whenever one changes, its on/off pattern is copied into _joint and the solution is
 * expired. SolveInstance adds any indices from the Dofs input to a copy of that pattern and
 * converts the Ct and Cr vectors to base units. It keeps a stiffness only for released DOFs, then
 * passes everything to CroSec_JointAgent and outputs the result wrapped as a cross section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Utilities.UIWidgets;
using System.Drawing;
using Quadaria.Utilities;

namespace Quadaria.CrossSections.GUI {
  public class Component_CroSec_JointAgent : GH_ExtendableComponent {

    /// <summary>
    /// One flag per degree of freedom, in the order tx, ty, tz, rx, ry, rz; true means the DOF is
    /// released.
    /// </summary>
    List<bool> _joint = new List<bool> ();
    /// <summary>
    /// Holds the six radio buttons; its pattern is the source that _joint is copied from.
    /// </summary>
    MenuRadioButtonGroup _group = new MenuRadioButtonGroup ();
    private static string default_beamId = "";
    private static Vector3d default_cvec = new Vector3d (0, 0, 0);

    public Component_CroSec_JointAgent()
      : base("Beam-Joint-Agent (quadaria)", "Joint-Agent",
      "Sets a hinge at the connection of a beam to another element or node.",
      "Quadaria", "Cross Section") {
      this.Hidden = true; // sets the initial state of the component to hidden
      }

    public override Guid ComponentGuid {
      get { return new Guid ("{465643A3-8BDC-4786-8D3E-1A7ACA0EF160}"); }
      }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.secondary; }
      }

    protected override Bitmap Icon {
      get { return Properties.Resources.BeamJointAgent; }
      }

    protected override void RegisterInputParams (GH_Component.GH_InputParamManager pManager) {

      // The conversions are used here only for their unit labels in parameter names; SolveInstance
      // uses the same kinds to scale the values.
      UnitsConversionFactory conv = UnitsConversionFactories.Conv ();
      UnitConversion u_m = conv.kN_m (); UnitConversion u_r = conv.kNm_rad ();

      pManager.AddTextParameter ("At element identifiers", "AtElemIds",
        "List of identifiers of beams at which a joint shall be placed.",
        GH_ParamAccess.list, default_beamId);

      pManager.AddTextParameter ("To element identifiers", "ToElemIds",
        "List of identifiers of beams to which the joint shall connect.",
        GH_ParamAccess.list);
      // Input indices are fixed by registration order, and SolveInstance reads them by number, so
      // reordering parameters here breaks it.
      this.Params.Input [1].Optional = true;

      pManager.AddIntegerParameter ("To node index", "ToNodeInd",
        "List of indexes of nodes to which the joint shall connect.",
        GH_ParamAccess.list);
      this.Params.Input [2].Optional = true;

      pManager.AddGenericParameter ("To geometry", "ToGeom",
        "List of geometric items (points, curves, planes, breps or meshes) " +
        "to which the joint shall connect.", GH_ParamAccess.list);
      this.Params.Input [3].Optional = true;

      // With the default zero vector, translational stiffnesses are zero unless the user connects
      // a value.
      pManager.AddVectorParameter ("Ct " + u_m.unitB, "Ct",
        "Translational spring stiffness " + u_m.unitB +
        " of the joint.Values take effect if corresponding DOF is " +
        "set to hinge.",
        GH_ParamAccess.item, default_cvec);
      this.Params.Input [4].Optional = true;

      pManager.AddVectorParameter ("Cr " + u_r.unitB, "Cr",
        "Rotational spring stiffness " + u_r.unitB +
        " of the joint.Values take effect if corresponding DOF is set " +
        "to hinge.", GH_ParamAccess.item, default_cvec);
      this.Params.Input [5].Optional = true;

      pManager.AddIntegerParameter ("Dofs", "Dofs",
        "List of degree of freedom indexes " +
        "(0:tx, 1:ty, 2:tz, 3:rx, 4:ry, 5:rz) to be released at starting-node " +
        "in addition to those selected via check-boxes.", GH_ParamAccess.list);
      this.Params.Input [6].Optional = true;
      }


    protected override void RegisterOutputParams (GH_Component.GH_OutputParamManager pManager) {
      pManager.RegisterParam (new Param_CrossSection (), "Joint", "Joint", "Definition of a joint.");
      }

    /// <summary>
    /// Rebuilds _joint from the button group after loading, so the saved checkbox state drives the
    /// next solution.
    /// </summary>
    protected override void OnComponentLoaded () {
      _joint = _group.GetPattern ();
      }


    protected override void Setup (GH_ExtendableComponentAttributes attr) {
      // Layout sizes in pixels; the panel sits below the name bubble at y = 13 + 5 = 18 and is 15
      // + 15 + 2·5 = 40 high.
      int bub_name = 13; int bub_radius = 15; int bub_pose = 15; int dist = 5;
      int x_spacing = 17;
      attr.MinWidth = 112;


      _joint = new List<bool> ();
      for (int i = 0; i < 6; i++) _joint.Add (false);
      _group = new MenuRadioButtonGroup ();
      // Any combination of zero to six buttons may be active, so buttons act as independent
      // checkboxes.
      _group.MaxActive = 6; _group.MinActive = 0;
      _group._valueChanged += _group__valueChanged;

      GH_MenuPanel settingsPanel = new GH_MenuPanel ();
      settingsPanel.Pivot = new System.Drawing.PointF (3, bub_name + dist);
      settingsPanel.Height = bub_radius + bub_pose + 2 * dist;
      settingsPanel.AdjustWidth = true;
      settingsPanel.Name = "JointSettings";
      settingsPanel.Header = "Setup for joints";

      GH_ExtendableMenu jointAppearanceItem2 = new GH_ExtendableMenu ();
      jointAppearanceItem2.Name = "Joint definition";
      // Menu height 40 + 10 − 2 = 48 leaves a margin around the panel.
      jointAppearanceItem2.Height = settingsPanel.Height + 2 * dist - 2;
      jointAppearanceItem2.Expand ();

      int posX = 9;
      String[] joint_names = new String[]{"Tx", "Ty", "Tz", "Rx", "Ry", "Rz"};
      // Label i sits at x = 9 + 17·i and its button 3 px further right and 15 px lower. Example:
      // Ry (i = 4) has its label at x = 77, y = 5 and its button at x = 80, y = 20.
      for (int i = 0; i < 6; i++) {
        MenuStaticText name = new MenuStaticText();
        name.Text = joint_names[i];
        name.Pivot = new PointF(posX + i * x_spacing,dist);
        MenuRadioButton rad = new MenuRadioButton(10,10);
        rad.Name = joint_names[i];
        rad.Pivot = new PointF(3 + posX + i*x_spacing,dist + bub_pose);
        // Buttons are added to the group in DOF order, so pattern index i matches DOF i; the group
        // itself, not each button, is added to the panel.
        this._group.AddButton(rad);
        settingsPanel.AddControl(name);
      }

      settingsPanel.AddControl(this._group);
      jointAppearanceItem2.AddControl(settingsPanel);
      attr.AddMenu (jointAppearanceItem2);
      }

    private void _group__valueChanged (object sender, EventArgs e) {
      MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
      _joint = group.GetPattern ();
      // Recomputes the output so the new release pattern takes effect at once.
      this.ExpireSolution (true);
      }

    protected override void SolveInstance (IGH_DataAccess DA)
    {
        List<GH_String> gh_id_beams0 = new List<GH_String>();
        // The beam identifiers are the only required input; without them no joint is output.
        if (!DA.GetDataList(0, gh_id_beams0)) {
            return;
        }

        List<GH_String> gh_id_beams1 = new List<GH_String>();
        DA.GetDataList(1, gh_id_beams1);

        List<GH_Integer> gh_ni_nodes1 = new List<GH_Integer>();
        DA.GetDataList(2, gh_ni_nodes1);

        List<IGH_Goo> gh_vals2 = new List<IGH_Goo>();
        DA.GetDataList(3, gh_vals2);

        List<Point3d> elcoords2 = new List<Point3d>();
        List<Curve> elcurves2 = new List<Curve>();
        List<Plane> elplanes2 = new List<Plane>();
        List<Brep> elbreps2 = new List<Brep>();
        List<Mesh> elmeshes2 = new List<Mesh>();
        // Sorts each geometry item by its exact runtime type; items of any other type go into no
        // list.
        foreach (IGH_Goo gh_val in gh_vals2) {
            if (gh_val.GetType() == typeof(GH_Point)) {
                elcoords2.Add(((GH_Point)gh_val).Value);
            }
            else if (gh_val.GetType() == typeof(GH_Curve)) {
                elcurves2.Add(((GH_Curve)gh_val).Value);
            }
            else if (gh_val.GetType() == typeof(GH_Plane)) {
                elplanes2.Add(((GH_Plane)gh_val).Value);
            }
            else if (gh_val.GetType() == typeof(GH_Brep)) {
                elbreps2.Add(((GH_Brep)gh_val).Value);
            }
            else if (gh_val.GetType() == typeof(GH_Mesh)) {
                elmeshes2.Add(((GH_Mesh)gh_val).Value);
            }
        }

        UnitsConversionFactory conv = UnitsConversionFactories.Conv();
        UnitConversion u_m = conv.kN_m();
        UnitConversion u_r = conv.kNm_rad();

        // Slots 0–2 hold the translational and 3–5 the rotational stiffnesses in base units; null
        // means no value.
        Double?[] dofs_toSwitch = new Double?[6];
        {
            GH_Vector ghvec = null;
            int ind = 0;
            // ind runs across both vectors, so Ct fills slots 0–2 and Cr fills slots 3–5.
            for (int ivec = 4; ivec < 6; ivec++) {
                if (!DA.GetData(ivec, ref ghvec)) {
                    for (int j = 0; j < 3; j++) dofs_toSwitch[ind++] = null;
                    continue;
                }
                Vector3d vec;
                if (ivec == 4) vec = u_m.toBase(ghvec.Value);
                else vec = u_r.toBase(ghvec.Value);

                for (int j = 0; j < 3; j++) dofs_toSwitch[ind++] = vec[j];
            }
        }

        // A copy is taken so that Dofs input indices do not change the checkbox state kept in
        // _joint.
        List<bool> tmp = new List<bool>(_joint);
        List<int> ghdofs = new List<int>();
        if (DA.GetDataList(6, ghdofs)) {
            foreach (int i in ghdofs) {
                // An index outside 0..5 aborts the solution with no output; repeated indices just
                // set the same flag again.
                if (i < 0 || i > 5) {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                        "Input-plug Dofs: degree of freedom index is out of range. " +
                        "Should be >=0 and <=5. Found index to be " +
                        String.Concat(i) + ".");
                    return;
                }
                tmp[i] = true;
            }
        }
        // Stiffness survives only for released DOFs. Example: Tz checked, Dofs = [4], Ct = (100,
        // 0, 50) gives slots [null, null, 50, null, Cr.y, null].
        for (int i = 0; i < 6; i++) {
            if (!tmp[i]) {
                dofs_toSwitch[i] = null;
            }
        }

        CroSec_JointAgent jo = new CroSec_JointAgent(
            dofs_toSwitch, Quadaria.Utilities.FromGH.Values(gh_id_beams0),
            Quadaria.Utilities.FromGH.Values(gh_id_beams1), Quadaria.Utilities.FromGH.Values(gh_ni_nodes1),
            elcoords2, elcurves2, elplanes2, elbreps2, elmeshes2);
        DA.SetData(0, new GH_CrossSection(jo));
    }
}
}
