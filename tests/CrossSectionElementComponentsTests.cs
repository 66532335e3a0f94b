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

    static CroSec Circle(string name) =>
      new CroSec_Circle("Tubes", name, string.Empty, null, Materials.Material_Default.Instance().steel, 20.0, 1.0);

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

    // A table in each of two branches: the name is looked up in the table of its own branch.
    [Fact]
    public void SelectionByNameLooksInTheTableOfItsOwnBranch()
    {
      var tables = new Grasshopper.Kernel.Data.GH_Structure<GH_CrossSection>();
      tables.AppendRange(new[] { Circle("RO 100"), Circle("RO 200") }.Select(cs => new GH_CrossSection(cs)), new Grasshopper.Kernel.Data.GH_Path(0));
      tables.AppendRange(new[] { Circle("RO 200"), Circle("RO 300") }.Select(cs => new GH_CrossSection(cs)), new Grasshopper.Kernel.Data.GH_Path(1));
      var select = new Component_CroSec_Select();
      ((GH_PersistentParam<GH_CrossSection>)select.Params.Input[0]).SetPersistentData(tables);
      ((GH_PersistentParam<IGH_Goo>)select.Params.Input[1]).SetPersistentData(new GH_String("RO 200"));
      Solve(select);
      Assert.Equal(new[] { "RO 200", "RO 200" }, Output<GH_CrossSection>(select, 0).Select(gh => gh.Value.name));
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
