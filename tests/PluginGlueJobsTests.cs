using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.Algorithms;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.Models;
using Quadaria.Materials;
using Quadaria.Utilities;
using Xunit;
using static Quadaria.Tests.CoreModel;
using Model = Quadaria.Models.Model;

namespace Quadaria.Tests
{
  // The plug-in's glue as the host reaches it: the optimiser's arguments, the length unit of the
  // toolbar menu, values internalised in a saved definition, the reaction view's default selection
  // and the line-mesh intersection.
  public class PluginGlueJobsTests
  {
    public PluginGlueJobsTests() => PluginAssembly.Resolve();

    static T InDocument<T>(T component) where T : GH_Component
    {
      var doc = new GH_Document();
      component.CreateAttributes();
      doc.AddObject(component, false);
      return component;
    }

    // Optimise cross section (OptiCroSec 9) with ULSIter 5, DispIter 0 and NSamples 3 on the
    // cantilever loaded by 30 kN, from tubes of 10, 20 and 40 cm (t = 0.5 cm, steel 23.5 kN/cm2):
    // the root beam (M = 60 kNm) needs T40 (W = 605 cm3; T20 has 146 cm3, 41 kN/cm2), the tip beam
    // (M = 30 kNm) T20 (21 kN/cm2). The component stops at its licence check; behind it the core
    // gets the inputs in the order the component passes them (samples, ULS iterations, displacement
    // iterations and increments).
    [Fact]
    public void OptimiserPicksT40AtTheRootAndT20AtTheTip()
    {
      var tubes = new[] { 10.0, 20.0, 40.0 }
        .Select(d => (CroSec)new CroSec_Circle("T", "T" + d, "", null, FemMaterial.defaultSteel(), d, 0.5)).ToList();
      var model = Cantilever(30, tubes[0]);
      var opti = InDocument(new GHopper.Algorithms.Deprecated.Component_OptiCroSec_9_OBSOLETE());
      ((GH_PersistentParam<GH_Model>)opti.Params.Input[0]).SetPersistentData(new GH_Model(model));
      ((GH_PersistentParam<GHopper.CrossSections.GH_CrossSection>)opti.Params.Input[3]).SetPersistentData(tubes.Select(cs => new GHopper.CrossSections.GH_CrossSection(cs)));
      opti.OnPingDocument().NewSolution(true);
      Assert.Contains(opti.RuntimeMessages(GH_RuntimeMessageLevel.Error), m => m.Contains("licence"));

      int ulsIter = 5, dispIter = 0, nSamples = 3;
      OptiCroSec.solveLicensed(model, nSamples, true, new[] { "LC0" }, new List<string>(), new List<string>(), ulsIter, dispIter, dispIter,
        -1, 0.02, new List<Vector3>(), new List<Vector3>(), 1, 1, new List<string> { "" }, new List<string>(), tubes,
        1.0, 1.0, true, out _, out _, new MessageLogger(), out _, out _, out _, out Model optimised);

      Assert.Equal(new[] { "T40", "T20" }, optimised.elems.OrderBy(e => e.node_inds.Min(i => optimised.nodes[i].pos.X)).Select(e => e.crosec.name));
    }

    // The toolbar's length unit "Default" (stored as the item's text, as its click does, after
    // centimetres were chosen): the base length goes back to the unit system's, m under SI, and
    // the menu checks the item whose normalised name is empty.
    [Fact]
    public void DefaultLengthUnitOfTheToolbarIsTheUnitSystemsOwn()
    {
      var ini = IniConfigData.IniConfig;
      var before = ini["UnitLength"].Value;
      try
      {
        ini.SetValue("UnitLength", "cm", true);
        GHopper.Utilities.GHUtils.ClearAllSingletons();
        Assert.Equal("cm", UnitsConversionFactory.Conv().base_length.unit);

        ini.SetValue("UnitLength", "Default", true);
        GHopper.Utilities.GHUtils.ClearAllSingletons();
        Assert.Equal("m", UnitsConversionFactory.Conv().base_length.unit);
        var name = "Default";
        Assert.Equal(ini.UnitLengthUnresolved, StringUtil.WhenEmpty(StringUtil.NormalizeUnit(ref name, true), "auto", true));
      }
      finally
      {
        ini.SetValue("UnitLength", before, true);
        GHopper.Utilities.GHUtils.ClearAllSingletons();
      }
    }

    // A definition saved and opened (GH_Archive as XML): the cantilever model and an EC3 checker
    // builder (5 samples, 0.4 m apart at most) internalised in their parameters come back equal,
    // with their nodes, sections and checker settings.
    [Fact]
    public void InternalisedModelAndCheckerComeBackFromASavedDefinition()
    {
      var model = Cantilever(10);
      var checker = new EC3_Beam_CheckerBuilder(5, 0.4, "LC0", null, null, null, true, 1.0, 1.1, 1.25, true, true, true, false);
      var modelParam = new Param_Model();
      modelParam.SetPersistentData(new GH_Model(model));
      var checkerParam = new Param_CheckerBuilder();
      checkerParam.SetPersistentData(new GH_CheckerBuiler(checker));
      var saved = new GH_Archive();
      saved.AppendObject(modelParam, "Model");
      saved.AppendObject(checkerParam, "Checker");

      var opened = new GH_Archive();
      Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
      var modelRead = new Param_Model();
      var checkerRead = new Param_CheckerBuilder();
      Assert.True(opened.ExtractObject(modelRead, "Model"));
      Assert.True(opened.ExtractObject(checkerRead, "Checker"));

      var m = modelRead.PersistentData.AllData(true).Cast<GH_Model>().Single().Value;
      Assert.Equal(model, m);
      Assert.Equal(model.nodes.Select(n => n.pos), m.nodes.Select(n => n.pos));
      Assert.Equal(model.elems.Select(e => e.crosec.name), m.elems.Select(e => e.crosec.name));
      Assert.Equal(Translation(Analyse(model), new Point3(2, 0, 0)), Translation(Analyse(m), new Point3(2, 0, 0)));
      var c = (CheckerBuilderElement1D)checkerRead.PersistentData.AllData(true).Cast<GH_CheckerBuiler>().Single().Value;
      Assert.Equal(checker, c);
      Assert.Equal(5, c.NSamples);
      Assert.Equal(checker.MaxDistance, c.MaxDistance, 12);
    }

    // A saved definition with an internalised stitch (3 stitches of prototype P between sets A and B)
    // comes back with it.
    [Fact]
    public void InternalisedStitchComesBackFromASavedDefinition()
    {
      var param = new GHopper.Utilities.Mappings.Param_Mapping();
      param.SetPersistentData(new GHopper.Utilities.Mappings.GH_Mapping(
        new Quadaria.Utilities.Mappings.SimpleStitch(3, new List<ElemSet> { new ElemSet("A"), new ElemSet("B") }, "P")));
      var saved = new GH_Archive();
      saved.AppendObject(param, "Stitch");

      var opened = new GH_Archive();
      Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
      var read = new GHopper.Utilities.Mappings.Param_Mapping();
      Assert.True(opened.ExtractObject(read, "Stitch"));
      var stitch = (Quadaria.Utilities.Mappings.SimpleStitch)read.PersistentData.AllData(true).Cast<GHopper.Utilities.Mappings.GH_Mapping>().Single().Value;
      Assert.Equal(6, stitch.numberOfParameters());
    }

    // A saved definition with two internalised cross sections, one carrying a web address (System.Uri,
    // a type of no stored data of the program) in its user data: opened, that one is not read, the
    // other comes back.
    [Fact]
    public void InternalisedSectionHoldingAnotherTypeIsNotReadFromASavedDefinition()
    {
      var linked = new CroSec_Circle("T", "T20", "", null, FemMaterial.defaultSteel(), 20, 0.5);
      linked.UserData["link"] = new Uri("http://example.com/T20");
      var param = new GHopper.CrossSections.Param_CrossSection();
      param.SetPersistentData(new GHopper.CrossSections.GH_CrossSection(new CroSec_Circle("T", "T10", "", null, FemMaterial.defaultSteel(), 10, 0.5)),
        new GHopper.CrossSections.GH_CrossSection(linked));
      var saved = new GH_Archive();
      saved.AppendObject(param, "CroSecs");

      var opened = new GH_Archive();
      Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
      var read = new GHopper.CrossSections.Param_CrossSection();
      Assert.True(opened.ExtractObject(read, "CroSecs"));
      Assert.Equal(new[] { "T10", null }, read.PersistentData.AllData(false).Select(g => ((GHopper.CrossSections.GH_CrossSection)g)?.Value?.name));
    }

    // A saved definition holding the obsolete Mesh-Load (2) opens: the component reads back.
    [Fact]
    public void SavedObsoleteMeshLoadOpens()
    {
      var saved = new GH_Archive();
      saved.AppendObject(InDocument(new GHopper.Loads.Deprecated.Component_MeshLoad_2_OBSOLETE()), "MeshLoad");
      var opened = new GH_Archive();
      Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
      var meshLoad = InDocument(new GHopper.Loads.Deprecated.Component_MeshLoad_2_OBSOLETE());
      Assert.True(opened.ExtractObject(meshLoad, "MeshLoad"));
    }

    // The reaction view (pUI) with nothing wired to its index input: its default stands for all six
    // components, so the cantilever loaded by 10 kN at 2 m shows its fixed-end moment of 20 kNm.
    [Fact]
    public void ReactionViewWithItsDefaultSelectionShowsTheFixedEndMoment()
    {
      var view = InDocument(new GHopper.UIParametric.Component_ReactionView_pUI());
      ((GH_PersistentParam<GH_Model>)view.Params.Input[0]).SetPersistentData(new GH_Model(Analyse(Cantilever(10))));
      view.OnPingDocument().NewSolution(true);

      Assert.Empty(view.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      var values = view.Params.Output[2].VolatileData.AllData(true)
        .Select(s => double.TryParse(s.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : double.NaN)
        .Where(v => !double.IsNaN(v)).ToList();
      Assert.Equal(20.0, values.Max(v => Math.Abs(v)), 6);
    }

    // The reaction view (pUI) with both its positive and its negative values switched off shows no
    // reaction: it runs without error and gives an empty legend.
    [Fact]
    public void ReactionViewWithNoValuesShownGivesAnEmptyLegend()
    {
      var view = InDocument(new GHopper.UIParametric.Component_ReactionView_pUI());
      ((GH_PersistentParam<GH_Model>)view.Params.Input[0]).SetPersistentData(new GH_Model(Analyse(Cantilever(10))));
      ((GH_PersistentParam<GH_Boolean>)view.Params.Input[3]).SetPersistentData(new GH_Boolean(false));
      ((GH_PersistentParam<GH_Boolean>)view.Params.Input[4]).SetPersistentData(new GH_Boolean(false));
      view.OnPingDocument().NewSolution(true);

      Assert.Empty(view.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.Single(view.Params.Output[0].VolatileData.AllData(true));
      Assert.Empty(view.Params.Output[1].VolatileData.AllData(true));
    }

    // The rendered view (pUI) with joints shown, of a cantilever of two beams hinged about z at
    // their starts and braced by a truss: a symbol at each end of each hinged beam, the truss
    // passed over.
    [Fact]
    public void RenderedViewShowsTheJointsOfABeamModelWithATruss()
    {
      var elems = Beams(new Point3(0, 0, 0), new Point3(2, 0, 0), 2).Concat(Beams(new Point3(0, 0, 0), new Point3(2, 0, 0), 1, "T", true));
      var hinge = new Quadaria.Joints.Joint(new double?[] { null, null, null, null, null, 0, null, null, null, null, null, null }, new List<string> { "B" }, new List<Guid>());
      var model = Analyse(Assemble(elems, new[] { Support(new Point3(0, 0, 0), Fixed) }, new[] { Load(new Point3(2, 0, 0), new Vector3(0, 0, -10)) }, joints: new[] { hinge }));
      var view = InDocument(new GHopper.UIParametric.Component_RenderedView_pUI());
      ((GH_PersistentParam<GH_Model>)view.Params.Input[0]).SetPersistentData(new GH_Model(model));
      ((GH_PersistentParam<GH_Boolean>)view.Params.Input[8]).SetPersistentData(new GH_Boolean(true));
      view.OnPingDocument().NewSolution(true);

      Assert.Empty(view.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.Equal(4, view.Params.Output[4].VolatileData.PathCount);
    }

    // The line-mesh intersection: a grid of 2 x 2 squares of two triangles each, lines across it
    // from z = 1 to z = -1, meet it where they cross z = 0: (0.5, 1.4, 0) and (1.25, 0.3, 0).
    [Fact]
    public void LinesAcrossATriangulatedGridMeetItInTheirCrossingPoints()
    {
      var mesh = new Rhino.Geometry.Mesh();
      for (int i = 0; i <= 2; i++)
        for (int j = 0; j <= 2; j++)
          mesh.Vertices.Add(i, j, 0);
      for (int i = 0; i < 2; i++)
        for (int j = 0; j < 2; j++)
        {
          int k = i * 3 + j;
          mesh.Faces.AddFace(k, k + 3, k + 4);
          mesh.Faces.AddFace(k, k + 4, k + 1);
        }
      var aabb = InDocument(new Quadaria.Utilities.GUI.Component_AABBTree());
      ((GH_PersistentParam<GH_Mesh>)aabb.Params.Input[0]).SetPersistentData(new GH_Mesh(mesh));
      ((GH_PersistentParam<GH_Line>)aabb.Params.Input[1]).SetPersistentData(
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0.5, 1.4, 1), new Rhino.Geometry.Point3d(0.5, 1.4, -1))),
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(1, 0, 1), new Rhino.Geometry.Point3d(1.5, 0.6, -1))));
      aabb.OnPingDocument().NewSolution(true);

      var points = aabb.Params.Output[0].VolatileData.AllData(true).Cast<GH_Point>().Select(p => p.Value).ToList();
      Assert.Equal(2, points.Count);
      Assert.True(points[0].DistanceTo(new Rhino.Geometry.Point3d(0.5, 1.4, 0)) < 1e-9);
      Assert.True(points[1].DistanceTo(new Rhino.Geometry.Point3d(1.25, 0.3, 0)) < 1e-9);
    }

    // a cantilever of two beams of 1 m, fixed at the origin, loaded by p kN at its tip
    static Model Cantilever(double p, CroSec crosec = null)
    {
      var beams = Beams(new Point3(0, 0, 0), new Point3(2, 0, 0), 2);
      beams.ForEach(b => { if (crosec != null) b.crosec = crosec; });
      beams[0].id = "B0";
      beams[1].id = "B1";
      return Assemble(beams, new[] { Support(new Point3(0, 0, 0), Fixed) }, new[] { Load(new Point3(2, 0, 0), new Vector3(0, 0, -p)) });
    }

    // The line-mesh intersection on a mesh of one quad (0,0,0) (1,0,0) (1,1,0) (0,1,0): a line
    // from z = 1 to z = -1 through (0.2, 0.8) meets it in the half beyond its diagonal A-C.
    [Fact]
    public void ALineAcrossAQuadMeetsItBeyondItsDiagonal()
    {
      var mesh = new Rhino.Geometry.Mesh();
      mesh.Vertices.Add(0, 0, 0);
      mesh.Vertices.Add(1, 0, 0);
      mesh.Vertices.Add(1, 1, 0);
      mesh.Vertices.Add(0, 1, 0);
      mesh.Faces.AddFace(0, 1, 2, 3);
      var aabb = InDocument(new Quadaria.Utilities.GUI.Component_AABBTree());
      ((GH_PersistentParam<GH_Mesh>)aabb.Params.Input[0]).SetPersistentData(new GH_Mesh(mesh));
      ((GH_PersistentParam<GH_Line>)aabb.Params.Input[1]).SetPersistentData(
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0.2, 0.8, 1), new Rhino.Geometry.Point3d(0.2, 0.8, -1))));
      aabb.OnPingDocument().NewSolution(true);

      var point = Assert.Single(aabb.Params.Output[0].VolatileData.AllData(true).Cast<GH_Point>()).Value;
      Assert.True(point.DistanceTo(new Rhino.Geometry.Point3d(0.2, 0.8, 0)) < 1e-9);
    }

    // Two meshes of one triangle each, at z = 0 and z = -1: a line from z = 1 to z = -2 through
    // (0.2, 0.2) meets both.
    [Fact]
    public void ALineAcrossTwoMeshesMeetsBoth()
    {
      var meshes = new[] { 0.0, -1.0 }.Select(z =>
      {
        var mesh = new Rhino.Geometry.Mesh();
        mesh.Vertices.Add(0, 0, z);
        mesh.Vertices.Add(1, 0, z);
        mesh.Vertices.Add(0, 1, z);
        mesh.Faces.AddFace(0, 1, 2);
        return new GH_Mesh(mesh);
      });
      var aabb = InDocument(new Quadaria.Utilities.GUI.Component_AABBTree());
      ((GH_PersistentParam<GH_Mesh>)aabb.Params.Input[0]).SetPersistentData(meshes);
      ((GH_PersistentParam<GH_Line>)aabb.Params.Input[1]).SetPersistentData(
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0.2, 0.2, 1), new Rhino.Geometry.Point3d(0.2, 0.2, -2))));
      aabb.OnPingDocument().NewSolution(true);

      var zs = aabb.Params.Output[0].VolatileData.AllData(true).Cast<GH_Point>().Select(p => Math.Round(p.Value.Z, 9)).OrderBy(z => z);
      Assert.Equal(new[] { -1.0, 0.0 }, zs);
    }
  }
}
