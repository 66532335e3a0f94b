/*
 * Shows a configuration panel for the joints at a beam's two ends but computes nothing:
 * SolveInstance only posts an error and sets no output. Setup builds two radio-button groups, one
 * for the starting node and one for the end node, each with six buttons captioned Tx, Ty, Tz, Rx,
 * Ry, Rz. Whenever a group changes, its pattern is copied into _joints and the solution is
 * expired. OnComponentLoaded reads both patterns again, so it relies on Setup having created the
 * groups first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Nodes;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Properties;
using System.Drawing;
using Rhino.Geometry;

namespace Quadaria.CrossSections.Deprecated
{
    public class Component_Beam_Joint_0_OBSOLETE: Quadaria.Utilities.UIWidgets.GH_ExtendableComponent
    {

        public Component_Beam_Joint_0_OBSOLETE()
            : base(
          "Beam-joint depricated! (quadaria)",
          "Beam-joint",
          "Adds joints to the ends of a beam.",
          "Quadaria", "Cross Section")
        {
        }
    
    /// <summary>
    /// One list of six flags per beam end: index 0 is the starting node and index 1 the end node.
    /// The flags follow the button order Tx to Rz.
    /// </summary>
    private List<bool>[] _joints = new List<bool>[2];
    private MenuRadioButtonGroup[] _groups = new MenuRadioButtonGroup[2];
        // register input parameters
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Quadaria.Elements.Param_Element(), "Beam", "Beam",
          "Beam to add joints to.", GH_ParamAccess.list);
    }// register output parameters
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Quadaria.Elements.Param_Element(), "Beam", "Beam", "Beam with joints");
    }
    
    /// <summary>
    /// The _groups entries are only created in Setup, so they are null if this runs before Setup.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      _joints[0] = _groups[0].GetPattern();
      _joints[1] = _groups[1].GetPattern();
    }
    
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Each node block is 2*h+g = 45 units tall. The station caption sits at b+i*45 (2 or 47),
      // the Tx..Rz captions 15 lower (17, 62) and the buttons another 15 lower (32, 77).
      int y = 13;
      int h = 15;
      int g = 15;
      int b = 2;
      int dx = 17;

      attr.MinWidth = 112;

      for (int i = 0; i < 2; i++)
      {
        _joints[i] = new List<bool>();
        for (int j = 0; j < 6; j++)
          _joints[i].Add(false);

        _groups[i] = new MenuRadioButtonGroup();
        // With MinActive 0 and MaxActive 6, any subset of the six buttons may be on, from none to
        // all.
        _groups[i].MaxActive = 6;
        _groups[i].MinActive = 0;
      }
      _groups[0]._valueChanged += new ValueChangeEventHandler(_group_0__valueChanged);
      _groups[1]._valueChanged += new ValueChangeEventHandler(_group_1__valueChanged);

      GH_MenuPanel panel = new GH_MenuPanel();
      panel.Pivot = new PointF(3.0f, (float)(y + b));
      // 4*15 + 2*15 + 2*2 - 2 = 92 units, which holds both node blocks.
      panel.Height = 4 * h + 2 * g + 2 * b - 2;
      panel.AdjustWidth = true;
      panel.Name = "JointSettings";
      panel.Header = "Setup for joints";

      GH_ExtendableMenu member = new GH_ExtendableMenu();
      member.Name = "Joints";
      member.Height = panel.Height + b - 2;
      member.Expand();

      int X = 2;
      string[] labels = { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
      string[] station = { "Starting node", "End node" };
      for (int i = 0; i < 2; i++)
      {
        MenuStaticText _label1 = new MenuStaticText();
        _label1.Text = station[i];
        _label1.Pivot = new PointF(X, b + i * (2 * h + g));
        panel.AddControl(_label1);
        for (int j = 0; j < 6; j++)
        {
          MenuStaticText _label2 = new MenuStaticText();
          _label2.Text = labels[j];
          _label2.Pivot = new PointF(X + j * dx, h + b + i * (2 * h + g));

          MenuRadioButton button;
          button = new MenuRadioButton(10, 10);
          button.Name = labels[j];
          // Each button sits 3 units right of its caption, and columns step by dx = 17, so button
          // x runs 5, 22, 39, 56, 73, 90.
          button.Pivot = new PointF(3 + X + j * dx, h + b + g + i * (2 * h + g));
          _groups[i].AddButton(button);

          panel.AddControl(_label2);
        }
        panel.AddControl(_groups[i]);
      }

      member.AddControl(panel);
      attr.AddMenu(member);
    }

    /// <summary>
    /// Copies the sender's current pattern into the matching _joints slot and expires the solution
    /// so the component recomputes.
    /// </summary>
    private void _group_0__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
      _joints[0] = group.GetPattern();
      ExpireSolution(true);
    }

    private void _group_1__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
      _joints[1] = group.GetPattern();
      ExpireSolution(true);
    }
    
    /// <summary>
    /// Ignores the beam input and the joint settings.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{DE26AF4A-7CC1-48E6-990B-6625D6524814}"); }
    }

    public override GH_Exposure Exposure
    {
      // Hidden keeps the component off the toolbar.
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Resources.QuadariaIcon_BeamJoint;
      }
    }
  }
}
