using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Rhino.Geometry;
using Xunit;

namespace Quadaria.Tests
{
  // Cross sections and elements made by the plug-in's components, solved in a document of the stand-in host.
  public class CrossSectionElementComponentsTests
  {
    public CrossSectionElementComponentsTests() => PluginAssembly.Resolve();

    static void Solve(GH_Component component)
    {
      var doc = new GH_Document();
      doc.AddObject(component, false);
      doc.NewSolution(true);
      Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Error));
    }

    static List<T> Output<T>(GH_Component component, int index) =>
      component.Params.Output[index].VolatileData.AllData(true).Cast<T>().ToList();

    static CroSec Circle(string name, double diameter = 20.0) =>
      new CroSec_Circle("Tubes", name, string.Empty, null, Materials.Material_Default.Instance().steel, diameter, 1.0);

    static List<CroSec> Select(List<CroSec> table, string nameOrRegex, params string[] ids)
    {
      var select = new Component_CroSec_Select();
      ((GH_PersistentParam<GH_CrossSection>)select.Params.Input[0]).SetPersistentData(table.Select(cs => new GH_CrossSection(cs)));
      ((GH_PersistentParam<IGH_Goo>)select.Params.Input[1]).SetPersistentData(new GH_String(nameOrRegex));
      ((GH_PersistentParam<IGH_Goo>)select.Params.Input[2]).SetPersistentData(ids.Select(id => (object)new GH_String(id)).ToArray());
      Solve(select);
      return Output<GH_CrossSection>(select, 0).Select(gh => gh.Value).ToList();
    }

    [Fact]
    public void SelectedSectionsAreCopiesThatCarryTheElementIds()
    {
      var table = new List<CroSec> { Circle("RO 100"), Circle("RO 200") };

      // One section and more identifiers than sections: the extra identifiers go to the last section.
      var byName = Select(table, "RO 200 # tube", "e1", "e2");
      Assert.Equal("RO 200", byName.Single().name);
      Assert.Equal(new[] { "e1", "e2" }, byName.Single().ElementIds);
      Assert.Empty(table[1].ElementIds);

      // A regular expression selects both; with one identifier it is given to each of them.
      var byRegex = Select(table, "&^RO [12]00$", "e3");
      Assert.Equal(new[] { "RO 100", "RO 200" }, byRegex.Select(cs => cs.name));
      Assert.All(byRegex, cs => Assert.Equal(new[] { "e3" }, cs.ElementIds));
    }

    // Two branches of sections, {0}: A, B and {1}: B, A, and the name B in each branch: every
    // iteration looks the name up in its own list, so both pick B (the index of the first list
    // would give A from the second).
    [Theory]
    [InlineData(typeof(Component_CroSec_Select))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_Select_4))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_Select_2_OBSOLETE))]
    public void EachBranchOfSectionsIsSearchedForItsOwnName(System.Type type)
    {
      var select = (GH_Component)System.Activator.CreateInstance(type);
      var sections = ((GH_PersistentParam<GH_CrossSection>)select.Params.Input[0]).PersistentData;
      var names = ((GH_PersistentParam<IGH_Goo>)select.Params.Input[1]).PersistentData;
      sections.Clear();
      names.Clear();
      for (int i = 0; i < 2; i++)
      {
        var path = new Grasshopper.Kernel.Data.GH_Path(i);
        sections.Append(new GH_CrossSection(Circle(i == 0 ? "A" : "B")), path);
        sections.Append(new GH_CrossSection(Circle(i == 0 ? "B" : "A")), path);
        names.Append(new GH_String("B"), path);
      }
      Solve(select);

      Assert.Equal(new[] { "B", "B" }, Output<GH_CrossSection>(select, 0).Select(gh => gh.Value.name));
    }

    // Range selection of tubes 10 and 30 cm high, at most 20 cm, for the elements e1 and e2: the
    // tube left gets both identifiers, on a copy; the tubes upstream keep none.
    [Theory]
    [InlineData(typeof(Component_CroSec_SelectRange))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_SelectRange_4))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_SelectRange_5_OBSOLETE))]
    public void RangeSelectionGivesTheIdentifiersToTheSectionsLeftOnCopies(System.Type type)
    {
      var table = new List<CroSec> { Circle("RO 100", 10), Circle("RO 300", 30) };
      var select = (GH_Component)System.Activator.CreateInstance(type);
      select.CreateAttributes();
      ((GH_PersistentParam<GH_CrossSection>)select.Params.Input[0]).SetPersistentData(table.Select(cs => new GH_CrossSection(cs)));
      ((GH_PersistentParam<GH_Number>)select.Params.Input[1]).SetPersistentData(new GH_Number(20));
      ((GH_PersistentParam<IGH_Goo>)select.Params.Input[3]).SetPersistentData(new GH_String("e1"), new GH_String("e2"));
      Solve(select);

      var left = Output<GH_CrossSection>(select, 0).Single().Value;
      Assert.Equal("RO 100", left.name);
      Assert.Equal(new[] { "e1", "e2" }, left.ElementIds);
      Assert.All(table, cs => Assert.Empty(cs.ElementIds));
    }

    // Save as text over an existing table while a section has no name: the message says so
    // (the dialogs' Save and OK pressed as they come) and the file keeps its table.
    [Fact]
    public void TableWriteLeavesTheFileAsItWasWhenASectionHasNoName()
    {
      var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".csv");
      System.IO.File.WriteAllText(file, "old table\n");
      var presser = new System.Windows.Forms.Timer { Interval = 300 };
      presser.Tick += (s, e) =>
      {
        foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
        {
          var press = Controls(form).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => new[] { "Save", "OK" }.Contains(b.Text.Replace("&", "")));
          if (press != null)
            form.BeginInvoke((System.Action)press.PerformClick);
        }
      };
      try
      {
        var write = new Component_CroSec_TableWrite();
        typeof(Component_CroSec_TableWrite).GetField("_tablePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
          .SetValue(write, file);
        ((GH_PersistentParam<GH_CrossSection>)write.Params.Input[0]).SetPersistentData(new GH_CrossSection(Circle("RO 100")), new GH_CrossSection(Circle("")));
        var doc = new GH_Document();
        doc.AddObject(write, false);
        doc.NewSolution(true);
        var menu = new System.Windows.Forms.ToolStripDropDown();
        write.AppendMenuItems(menu);
        presser.Start();
        menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Save cross section table to file").PerformClick();
        presser.Stop();

        Assert.Equal("old table\n", System.IO.File.ReadAllText(file));
      }
      finally
      {
        System.IO.File.Delete(file);
      }
    }

    static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent) =>
      parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

    // The older shell modifier gives the faces of a shell section the heights listed, in cm: a
    // two-face slab of 20 cm becomes 30 and 40 cm; the section upstream keeps its heights.
    [Fact]
    public void OldShellModifierSetsTheHeightsOfTheFaces()
    {
      var component = new GHopper.CrossSections.Deprecated.Component_CroSec_ShellModify_0_OBSOLETE();
      var slab = new CroSec_Shell("", "Slab", "", null, new List<Materials.FemMaterial> { Materials.Material_Default.Instance().concr },
        new List<double> { 0 }, new List<double> { 0.2, 0.2 });
      ((GH_PersistentParam<GH_CrossSection>)component.Params.Input[0]).SetPersistentData(new GH_CrossSection(slab));
      ((GH_PersistentParam<GH_Number>)component.Params.Input[4]).SetPersistentData(new GH_Number(30), new GH_Number(40));
      Solve(component);

      var modified = (CroSec_Shell)Output<GH_CrossSection>(component, 0).Single().Value;
      Assert.Equal(new[] { 0.3, 0.4 }, modified.elem_crosecs.Items.Select(f => System.Math.Round(f.Layers[0].height, 9)));
      Assert.All(slab.elem_crosecs.Items, f => Assert.Equal(0.2, f.Layers[0].height, 9));
    }

    // The older modify-cross-sections component on its Shell unit: a 20 cm slab given one height
    // per face, 30 and 40 cm, comes out with faces 30 and 40 cm thick.
    [Fact]
    public void OldModifyCrossSectionsGivesAShellItsNewHeight()
    {
      var component = new GHopper.CrossSections.Deprecated.Component_CroSec_Modify_0_OBSOLETE();
      component.SwitchUnit("Shell", false, false);
      var slab = new CroSec_Shell("", "Slab", "", null, new List<Materials.FemMaterial> { Materials.Material_Default.Instance().concr },
        new List<double> { 0 }, new List<double> { 0.2 });
      ((GH_PersistentParam<GH_CrossSection>)component.Params.Input[0]).SetPersistentData(new GH_CrossSection(slab));
      ((GH_PersistentParam<GH_Number>)component.Params.Input[4]).SetPersistentData(new GH_Number(30), new GH_Number(40));
      Solve(component);

      var modified = (CroSec_Shell)Output<GH_CrossSection>(component, 0).Single().Value;
      Assert.Equal(new[] { 0.3, 0.4 }, modified.elem_crosecs.Items.Select(f => System.Math.Round(f.Layers[0].height, 9)));
    }

    // The older beam modifier turns the beam about its axis by the angle given in degrees: 90
    // is a quarter turn.
    [Fact]
    public void OldBeamModifierTurnsTheBeamByTheAngleInDegrees()
    {
      var component = new GHopper.Elements.Deprecated.Component_BeamModify_0_OBSOLETE();
      ((GH_PersistentParam<GH_Element>)component.Params.Input[0]).SetPersistentData(
        new GH_Element(new BuilderBeam(new Geometry.Point3(0, 0, 0), new Geometry.Point3(3, 0, 0))));
      ((GH_PersistentParam<GH_Number>)component.Params.Input[14]).SetPersistentData(new GH_Number(90));
      Solve(component);

      Assert.Equal(System.Math.PI / 2, ((BuilderBeam)Output<GH_Element>(component, 0).Single().Value).Ori.Alpha, 9);
    }

    // The older beam modifiers keep each elastic resistance moment on the side its input names:
    // Wely+ 10, Wely- 20, Welz+ 30 and Welz- 40 cm³.
    [Theory]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_BeamModify_0_OBSOLETE))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_Modify_0_OBSOLETE))]
    [InlineData(typeof(GHopper.CrossSections.Deprecated.Component_CroSec_Modify_1_OBSOLETE))]
    public void OldBeamModifiersSetTheResistanceMomentsOfTheSideNamed(System.Type type)
    {
      var component = (GH_Component)System.Activator.CreateInstance(type);
      (component as GHopper.Utilities.UIWidgets.GH_SwitcherComponent)?.SwitchUnit("Beam", false, false);
      ((GH_PersistentParam<GH_CrossSection>)component.Params.Input[0]).SetPersistentData(new GH_CrossSection(Circle("RO 200")));
      foreach (var (nick, value) in new[] { ("Wely+", 10.0), ("Wely-", 20.0), ("Welz+", 30.0), ("Welz-", 40.0) })
        ((GH_PersistentParam<GH_Number>)component.Params.Input.Find(p => p.NickName == nick)).SetPersistentData(new GH_Number(value));
      Solve(component);

      var beam = (CroSec_Beam)Output<GH_CrossSection>(component, 0).Single().Value;
      Assert.Equal(new[] { 10.0, 20.0, 30.0, 40.0 },
        new[] { beam.Wely_z_pos, beam.Wely_z_neg, beam.Welz_y_pos, beam.Welz_y_neg }.Select(w => System.Math.Round(w * 1e6, 9)));
    }

    // A beam cast to a curve carries itself in the curve's user data, and an element parameter given
    // that curve takes it back; a beam holding a web address (System.Uri, a type of no stored data of
    // the program) in its own user data is not read.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ElementParameterTakesTheBeamBackFromItsCurve(bool linked)
    {
      var beam = new BuilderBeam(new Geometry.Point3(0, 0, 0), new Geometry.Point3(3, 0, 0)) { id = "B1" };
      if (linked)
        beam.UserData["link"] = new System.Uri("http://example.com/B1");
      GH_Curve curve = null;
      Assert.True(new GH_Element(beam).CastTo(ref curve));
      var param = new Param_Element();
      if (linked)
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => param.SetPersistentData(curve));
      else
      {
        param.SetPersistentData(curve);
        Assert.Equal("B1", param.PersistentData.AllData(true).Cast<GH_Element>().Single().Value.id);
      }
    }

    [Fact]
    public void LinesBecomeBeamsWithTheBucklingLengthsGivenOrTheirOwnLength()
    {
      var component = new Component_CreateLineElement();
      ((GH_PersistentParam<GH_Curve>)component.Params.Input[0]).SetPersistentData(
        new GH_Curve(new LineCurve(new Point3d(0, 0, 0), new Point3d(3, 0, 0))),
        new GH_Curve(new LineCurve(new Point3d(0, 5, 0), new Point3d(4, 5, 0))));
      // One buckling length about local y for both lines; none about z.
      ((GH_PersistentParam<GH_Number>)component.Params.Input[6]).SetPersistentData(new GH_Number(2.0));
      Solve(component);

      var beams = Output<GH_Element>(component, 0).Select(gh => (BuilderElementStraightLine)gh.Value).ToList();
      Assert.Equal(2, beams.Count);
      Assert.All(beams, b => Assert.Equal(2.0, b.BucklingLength(BuilderElementStraightLine.BucklingDir.bklY), 6));
      // No length given: the element's own length, marked negative.
      Assert.Equal(new[] { -3.0, -4.0 }, beams.Select(b => System.Math.Round(b.BucklingLength(BuilderElementStraightLine.BucklingDir.bklZ), 6)));
    }

    // Old Line to Beam without new nodes: a line with an end at none of the given points is left out.
    [Fact]
    public void OldLineToBeamSkipsALineThatMissesTheGivenPoints()
    {
      var component = new Quadaria.GHopper.Elements.Deprecated.Component_LineToBeam_GUI_0_OBSOLETE();
      ((GH_PersistentParam<GH_Point>)component.Params.Input[0]).SetPersistentData(
        new GH_Point(new Point3d(0, 0, 0)), new GH_Point(new Point3d(3, 0, 0)));
      ((GH_PersistentParam<GH_Curve>)component.Params.Input[1]).SetPersistentData(
        new GH_Curve(new LineCurve(new Point3d(0, 0, 0), new Point3d(3, 0, 0))),
        new GH_Curve(new LineCurve(new Point3d(3, 0, 0), new Point3d(3, 4, 0))));
      ((GH_PersistentParam<GH_Boolean>)component.Params.Input[2]).SetPersistentData(new GH_Boolean(false));
      Solve(component);

      Assert.Single(Output<GH_Element>(component, 1));
      Assert.Equal(2, Output<GH_Point>(component, 0).Count);
    }

    // Orientate Beam with a y vector along the beam, or a z vector nearly along it: the warning
    // promises the default orientation, and the model assembles with it.
    [Fact]
    public void OrientateBeamWithAnAxisAlongTheBeamKeepsTheDefaultOrientation()
    {
      var beams = new[] { (3, new Vector3d(1, 0, 0)), (4, new Vector3d(1, 1e-5, 0)) }.Select((o, i) =>
      {
        var component = new Component_OrientateElem();
        ((GH_PersistentParam<GH_Element>)component.Params.Input[0]).SetPersistentData(
          new GH_Element(new BuilderBeam(new Geometry.Point3(0, 5 * i, 0), new Geometry.Point3(3, 5 * i, 0))));
        ((GH_PersistentParam<GH_Vector>)component.Params.Input[o.Item1]).SetPersistentData(new GH_Vector(o.Item2));
        Solve(component);
        return Output<GH_Element>(component, 0).Single().Value;
      }).ToList();

      var model = CoreModel.Assemble(beams, new List<Supports.Support>(), new List<Loads.Load>());
      Assert.Equal(new[] { 0.0, 0.0 }, model.elems.Select(e => ((ModelElementStraightLine)e).res_alpha));
    }

    [Fact]
    public void ReinforcedShellSectionGivesEveryFaceFourRebarLayersPaddedWithZeroArea()
    {
      var component = new Component_CroSec_Shell();
      component.SwitchUnit("Shell RC Standard - Variable", false, false);
      int heights = component.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Heights);
      int areas = component.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Areas);
      ((GH_PersistentParam<GH_Number>)component.Params.Input[heights]).SetPersistentData(new GH_Number(20), new GH_Number(30));
      // One branch of two areas, shared by both faces; the two missing layers get no area.
      ((GH_PersistentParam<GH_Number>)component.Params.Input[areas]).SetPersistentData(new GH_Number(5), new GH_Number(6));
      Solve(component);

      var shell = (CroSec_Shell)Output<GH_CrossSection>(component, 0).Single().Value;
      Assert.Equal(2, shell.elem_crosecs.Items.Count);
      foreach (var face in shell.elem_crosecs.Items)
      {
        var rebar = face.Layers.Skip(1).Select(l => l.height).ToList();
        Assert.Equal(4, rebar.Count);
        Assert.Equal(6.0 / 5.0, rebar[1] / rebar[0], 6);
        Assert.Equal(new[] { 0.0, 0.0 }, rebar.Skip(2));
      }
      Assert.Equal(1.5, shell.elem_crosecs.Items[1].Layers[0].height / shell.elem_crosecs.Items[0].Layers[0].height, 6);
    }
  }
}
