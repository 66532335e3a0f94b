using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Loads;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;
using Rhino.Geometry;
using Xunit;
using Point3 = Quadaria.Geometry.Point3;

namespace Quadaria.Tests
{
  // A surface load on a mesh: the load component's mesh-load unit makes it, the core assembles it
  // onto a frame, and Disassemble Mesh-Load gives the point loads of the mesh loads whose load case
  // its expression matches; the others pass through unchanged.
  public class PluginLoadsTests
  {
    public PluginLoadsTests() => PluginAssembly.Resolve();

    [Fact]
    public void MeshLoadIsAssembledOntoTheFrameAndDisassembledByLoadCaseExpression()
    {
      var corners = new[] { new Point3d(0, 0, 0), new Point3d(2, 0, 0), new Point3d(2, 2, 0), new Point3d(0, 2, 0) };
      var doc = new GH_Document();
      var component = new Component_Load();
      component.CreateAttributes();
      doc.AddObject(component, false);
      component.SwitchUnit("MeshLoad -Const.", false, false);
      ((GH_PersistentParam<GH_Vector>)component.Params.Input[0]).SetPersistentData(new GH_Vector(new Vector3d(0, 0, -1)));
      var mesh = new Mesh();
      foreach (var c in corners) mesh.Vertices.Add(c);
      mesh.Faces.AddFace(0, 1, 2, 3);
      ((GH_PersistentParam<GH_Mesh>)component.Params.Input[1]).SetPersistentData(new GH_Mesh(mesh));
      ((GH_PersistentParam<GH_Point>)component.Params.Input[3]).SetPersistentData(corners.Select(c => new GH_Point(c)));
      doc.NewSolution(true);
      var meshLoad = component.Params.Output[0].VolatileData.AllData(true).OfType<GH_Load>().Single().Value;

      var frame = Enumerable.Range(0, 4).SelectMany(i => CoreModel.Beams(
        new Point3(corners[i].X, corners[i].Y, 0), new Point3(corners[(i + 1) % 4].X, corners[(i + 1) % 4].Y, 0), 1)).ToList();
      var model = CoreModel.Assemble(frame, new List<Support>(), new List<Load> { meshLoad });

      GH_Component Disassemble(string loadCases)
      {
        var dis = new Component_DisassembleMeshLoad();
        dis.CreateAttributes();
        doc.AddObject(dis, false);
        ((GH_PersistentParam<GH_Load>)dis.Params.Input[0]).SetPersistentData(new GH_Load(model.mloads[0]));
        ((GH_PersistentParam<GH_String>)dis.Params.Input[1]).SetPersistentData(new GH_String(loadCases));
        doc.NewSolution(true);
        return dis;
      }
      List<Load> Output(GH_Component dis, int i) =>
        dis.Params.Output[i].VolatileData.AllData(true).OfType<GH_Load>().Select(g => g.Value).ToList();

      var matched = Disassemble("/^LC[0-9]$/");
      var pointLoads = Output(matched, 0).Cast<PointLoad>().ToList();
      Assert.Equal(4, pointLoads.Count);
      Assert.All(pointLoads, p => Assert.Equal(UnitsConversionFactory.Conv().PointLoad().toBase(-1.0), p.force.Z, 9));
      // the largest absolute load of the downward mesh load is that of its point loads
      Assert.Equal(pointLoads.Max(p => p.force.Length), model.mloads[0].MaxAbsLoad(), 9);
      Assert.Empty(Output(matched, 3));

      var other = Disassemble("LC1");
      Assert.Empty(Output(other, 0));
      Assert.Same(model.mloads[0], Output(other, 3).Single());
    }

    // Runs a job in a document whose lengths are in cm, the length unit set back after it.
    static void InCentimetres(System.Action job)
    {
      var ini = IniConfigData.IniConfig;
      var before = ini["UnitLength"].Value;
      try
      {
        ini.SetValue("UnitLength", "cm", true);
        GHopper.Utilities.GHUtils.ClearAllSingletons();
        job();
      }
      finally
      {
        ini.SetValue("UnitLength", before, true);
        GHopper.Utilities.GHUtils.ClearAllSingletons();
      }
    }

    // Beam Loads (0), unit Uniform Load, in a document whose lengths are in cm: 5 kN/m down on a
    // cantilever of 400 cm (one beam) is held by a support reaction of 5 kN/m * 4 m = 20 kN.
    [Fact]
    public void ObsoleteUniformLoadIsAForcePerLengthInACentimetreDocument()
    {
      InCentimetres(() =>
      {
        var doc = new GH_Document();
        var component = new GHopper.Loads.Beam.Deprecated.Component_BeamLoads_0_OBSOLETE();
        component.CreateAttributes();
        doc.AddObject(component, false);
        component.SwitchUnit("UniformLoad", false, false);
        ((GH_PersistentParam<GH_Vector>)component.Params.Input[1]).SetPersistentData(new GH_Vector(new Vector3d(0, 0, -1)));
        ((GH_PersistentParam<GH_Number>)component.Params.Input[2]).SetPersistentData(new GH_Number(5));
        ((GH_PersistentParam<GH_String>)component.Params.Input[6]).SetPersistentData(new GH_String("LC0"));
        doc.NewSolution(true);
        var load = component.Params.Output[0].VolatileData.AllData(true).OfType<GH_Load>().Single().Value;

        var model = CoreModel.Analyse(CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), new Point3(400, 0, 0), 1),
          new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new[] { load }));
        Quadaria.Results.Reaction.solve(model, "LC0", new List<int>(), out _, out _, out _, out var sumForces, out _, out _, out _);
        Assert.Equal(20, sumForces[0].Length, 6);
      });
    }

    // The mesh-load unit (current and version 10) in a document whose lengths are in cm: the
    // minimum line-load length is labelled in m, so 0.5 is 50 cm.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MeshLoadMinimumLineLoadLengthIsInMetresInACentimetreDocument(bool obsolete)
    {
      InCentimetres(() =>
      {
        var doc = new GH_Document();
        var component = obsolete ? new GHopper.Loads.Deprecated.Component_Load_10_OBSO()
          : (GHopper.Utilities.UIWidgets.GH_SwitcherComponent)new Component_Load();
        component.CreateAttributes();
        doc.AddObject(component, false);
        component.SwitchUnit("MeshLoad -Const.", false, false);
        ((GH_PersistentParam<GH_Vector>)component.Params.Input[0]).SetPersistentData(new GH_Vector(new Vector3d(0, 0, -1)));
        var mesh = new Mesh();
        foreach (var c in new[] { new Point3d(0, 0, 0), new Point3d(200, 0, 0), new Point3d(200, 200, 0), new Point3d(0, 200, 0) })
          mesh.Vertices.Add(c);
        mesh.Faces.AddFace(0, 1, 2, 3);
        ((GH_PersistentParam<GH_Mesh>)component.Params.Input[1]).SetPersistentData(new GH_Mesh(mesh));
        ((GH_PersistentParam<GH_Number>)component.Params.Input[6]).SetPersistentData(new GH_Number(0.5));
        doc.NewSolution(true);

        var meshLoad = (MeshLoad)component.Params.Output[0].VolatileData.AllData(true).OfType<GH_Load>().Single().Value;
        Assert.Equal(50, meshLoad.MinLineLoadLength, 9);
      });
    }

    // The gravity unit of the load component: a plain load-case name is kept, a bare number is
    // read as that load case.
    [Theory]
    [InlineData("LC2", "LC2")]
    [InlineData("3", "LC3")]
    public void GravityUnitMakesAGravityLoadOfTheCheckedLoadCase(string loadCase, string expected)
    {
      var doc = new GH_Document();
      var component = new Component_Load();
      component.CreateAttributes();
      doc.AddObject(component, false);
      component.SwitchUnit("Gravity", false, false);
      ((GH_PersistentParam<GH_String>)component.Params.Input[1]).SetPersistentData(new GH_String(loadCase));
      doc.NewSolution(true);
      var gravity = (GravityLoad)component.Params.Output[0].VolatileData.AllData(true).OfType<GH_Load>().Single().Value;
      Assert.Equal(expected, gravity.LcName);
      Assert.Equal(-1, gravity.force.Z, 9);
    }

    // The initial-strain unit under imperial units, where strains are given in µstrain: 500
    // µstrain is an axial strain of 5e-4.
    [Fact]
    public void StrainUnitReadsMicrostrainUnderImperialUnits()
    {
      var ini = IniConfigData.IniConfig;
      var before = ini.UnitSystem;
      try
      {
        ini.UnitSystem = UnitSystem.imperial;
        GHopper.Utilities.GHUtils.ClearAllSingletons();
        var doc = new GH_Document();
        var component = new Component_Load();
        component.CreateAttributes();
        doc.AddObject(component, false);
        component.SwitchUnit("InitialStrain", false, false);
        ((GH_PersistentParam<IGH_Goo>)component.Params.Input[0]).SetPersistentData(new GH_Number(500));
        doc.NewSolution(true);
        var strain = (StrainLoad)component.Params.Output[0].VolatileData.AllData(true).OfType<GH_Load>().Single().Value;
        Assert.Equal(5e-4, strain.Eps0.X, 12);
      }
      finally
      {
        ini.UnitSystem = before;
        GHopper.Utilities.GHUtils.ClearAllSingletons();
      }
    }
  }
}
