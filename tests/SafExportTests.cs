using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Quadaria.Exporters;
using Quadaria.Elements;
using Quadaria.Exporters.SAF;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using SAF.Bootstrappers.SimpleInjector5;
using SAF.DataAccess.Contracts;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Interfaces;
using Xunit;

namespace Quadaria.Tests
{
  // The SAF export as SAFExporter.ExportModel runs it behind its support-expiry check (an analysed
  // model and a result selection): every part exports, their objects go into one ExcelModel, and
  // the SAF export service writes the workbook, which is read back here with EPPlus.
  public class SafExportTests
  {
    public SafExportTests() => PluginAssembly.Resolve();

    static Dictionary<string, List<Dictionary<string, object>>> ExportAndRead(Models.Model model, params string[] resultSelection)
    {
      var version = new Version(2, 3, 0);
      var exporter = new SAFExporter(model, out var logger, version);
      var parts = new object[] { exporter.LoadCaseAndCombinations, exporter.Supports, exporter.Materials,
        new SAFResults(exporter, logger, resultSelection.ToList()), exporter.Elements1D, exporter.Elements2D, exporter.Joints,
        exporter.CrossSections, exporter.Loads, exporter.Nodes }.Cast<IExportElements<IExcelModuleObject>>().ToList();
      parts.ForEach(p => p.Export());
      var excelModel = new ExcelModel(parts.SelectMany(p => p.GetResult()).ToList(), new List<ExcelValidationResult>(),
        Utilities.IniConfigData.IniConfig.UnitSystem);

      var path = Path.Combine(Path.GetTempPath(), "quadaria-saf.xlsx");
      var scope = new SimpleInjectorBootstrapper().CreateScope();
      var log = new List<string>();
      using (scope.GetService<SAF.Infrastructure.Events.IEventService>().Subscribe<SAF.Infrastructure.Events.LogEvent>(e => log.Add(e.Message)))
      using (var stream = File.Create(path))
        Assert.True(scope.GetService<IExcelExportService>().Export(stream, excelModel, version).IsSuccess, string.Join("\n", log));

      return Read(path);
    }

    // the workbook's sheets, each a list of rows by column name
    internal static Dictionary<string, List<Dictionary<string, object>>> Read(string path)
    {
      var sheets = new Dictionary<string, List<Dictionary<string, object>>>();
      using (var package = new ExcelPackage(new FileInfo(path)))
        foreach (var sheet in package.Workbook.Worksheets)
        {
          var header = Enumerable.Range(1, sheet.Dimension.Columns).Select(c => sheet.Cells[1, c].Text.Split(' ')[0]).ToList();
          sheets[sheet.Name] = Enumerable.Range(2, sheet.Dimension.Rows - 1)
            .Select(r => header.Select((h, c) => (h, sheet.Cells[r, c + 1].Value)).ToDictionary(x => x.h, x => x.Value)).ToList();
        }
      return sheets;
    }

    [Fact]
    public void WorkbookHoldsTheModelItsCombinationsAndTheInternalForcesOfTheSelectedLoadCase()
    {
      var model = CoreModel.Analyse(SpeckleConnectorTests.SmallModel(), "LC1", "CO1");
      var sheets = ExportAndRead(model, "LC1");

      var nodes = sheets["StructuralPointConnection"];
      Assert.Equal(model.nodes.Count, nodes.Count);
      foreach (var node in model.nodes)
        Assert.Contains(nodes, n => Math.Abs(Convert.ToDouble(n["X"]) - node.pos.X) < 1e-9
          && Math.Abs(Convert.ToDouble(n["Y"]) - node.pos.Y) < 1e-9 && Math.Abs(Convert.ToDouble(n["Z"]) - node.pos.Z) < 1e-9);
      var nodeNames = nodes.Select(n => (string)n["Name"]).ToList();

      var members = sheets["StructuralCurveMember"];
      Assert.Equal(2, members.Count);
      var surfaces = sheets["StructuralSurfaceMember"];
      Assert.Equal(2, surfaces.Count); // the shell has no brep: one member per mesh face
      Assert.All(members.Concat(surfaces), m => Assert.All(((string)m["Nodes"]).Split(';'), name => Assert.Contains(name, nodeNames)));
      Assert.Equal(2, sheets["StructuralPointSupport"].Count);
      Assert.Contains(sheets["StructuralPointAction"], a => (string)a["LoadCase"] == "LC1");
      var combination = Assert.Single(sheets["StructuralLoadCombination"]);
      Assert.Equal(("CO1/0", "LC1;LC2", "1.35;1.5"), ((string)combination["Name"], (string)combination["LoadCases"], (string)combination["LoadFactors"]));
      var crossSections = sheets["StructuralCrossSection"].Select(c => (string)c["Name"]).ToList();
      Assert.All(members, m => Assert.Contains((string)m["CrossSection"], crossSections));
      var materials = sheets["StructuralMaterial"].Select(c => (string)c["Name"]).ToList();
      Assert.All(sheets["StructuralCrossSection"], c => Assert.Contains((string)c["Material"], materials));

      // the internal forces of the selected load case along every member, from its start to its end
      var forces = sheets["ResultInternalForce1D"];
      Assert.All(forces, f => Assert.Equal("LC1", f["LoadCase"]));
      foreach (var member in members)
        Assert.Contains(forces, f => (string)f["Member"] == (string)member["Name"]
          && Math.Abs(Convert.ToDouble(f["Section"]) - Convert.ToDouble(member["Length"])) < 1e-9);
    }

    // A box with unequal flanges keeps its height, both flange widths, the web and both flange
    // thicknesses in the order its shape names them; a support displacement prescribed in a turned
    // support plane is written along the global direction it takes.
    [Fact]
    public void BoxSectionsAndSupportDisplacementsKeepTheirValues()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0) };
      var beam = new BuilderBeam(p[0], p[1]) { id = "B1", crosec = new CrossSections.CroSec_Box("RHS", "BOX", "", null, null, 40, 30, 20, 2, 3, 1, 0) };
      var fixedAll = new[] { true, true, true, true, true, true };
      var turned = new Plane3(p[0], new Vector3(0, 1, 0), new Vector3(-1, 0, 0));
      Models.AssembleModel.solve(p, new List<BuilderElement> { beam },
        new List<Support> { new Support(p[0], fixedAll, turned, new Vector3(0.01, 0, 0), new Vector3(0, 0, 0), "LC1") },
        new List<Load> { new PointLoad(p[1], new Vector3(0, 0, -10), new Vector3(0, 0, 0), "LC1", false) },
        new List<CrossSections.CroSec>(), new List<Materials.FemMaterial>(), new List<ElemSet>(), new List<Joints.Joint>(), 0.005,
        out Models.Model model, out string info, out double mass, out Point3 cog, out string msg, out bool warning);
      var sheets = ExportAndRead(CoreModel.Analyse(model, "LC1"));

      var box = Assert.Single(sheets["StructuralCrossSection"], c => (string)c["Name"] == "BOX");
      var parameters = ((string)box["Parameters"]).Split(';').Select(v => double.Parse(v.Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture)).ToList();
      Assert.Equal(new[] { 40.0, 30, 20, 1, 2, 3 }, parameters.Select(v => Math.Round(v / parameters[0] * 40, 9)));
      var deformation = Assert.Single(sheets["StructuralPointSupportDeformati"]); // the sheet name keeps 31 characters
      Assert.Equal("Y", deformation["Direction"]);
    }

    // A temperature change on a shell is written against the shell's surface member, not a beam name.
    [Fact]
    public void ShellTemperatureLoadNamesItsSurfaceMember()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var model = CoreModel.Assemble(new[] { new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })) { id = "S1" } },
        new[] { CoreModel.Support(p[0], CoreModel.Fixed), CoreModel.Support(p[3], CoreModel.Fixed) },
        new[] { new TemperatureLoad(new List<string> { "S1" }, 20, new Vector3(0, 0, 0), "LC1") });
      var sheets = ExportAndRead(CoreModel.Analyse(model, "LC1"));

      var thermal = Assert.Single(sheets["StructuralSurfaceActionThermal"]);
      Assert.All(sheets["StructuralSurfaceMember"], s => Assert.StartsWith((string)thermal["Member2D"] + ":", (string)s["Name"]));
    }

    // A membrane (a shell without bending stiffness) of the default isotropic material is written
    // as a membrane, not as a member that also bends.
    [Fact]
    public void IsotropicMembraneKeepsMembraneBehaviour()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var model = CoreModel.Assemble(new[] { new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })) { id = "M1", bending_stiff = false } },
        new[] { CoreModel.Support(p[0], CoreModel.Fixed), CoreModel.Support(p[3], CoreModel.Fixed) },
        new[] { CoreModel.Load(p[2], new Vector3(10, 0, 0), "LC1") });
      var sheets = ExportAndRead(CoreModel.Analyse(model, "LC1"));

      Assert.Equal(new[] { "Membrane", "Membrane" }, sheets["StructuralSurfaceMember"].Select(s => s["Behaviour"]));
    }

    // A shell on a planar surface whose outline runs from (4,3) over (2,4) to (0,3) on a quadratic
    // spline: the spline is written as a line, so the corner (0,3) stays a node of the member and
    // the closed outline has one node more than edge shapes.
    [Fact]
    public void SurfaceOutlineWithAQuadraticSplineKeepsEveryCorner()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var outline = Rhino.Geometry.Curve.JoinCurves(new Rhino.Geometry.Curve[] {
        new Rhino.Geometry.PolylineCurve(new[] { new Rhino.Geometry.Point3d(0, 0, 0), new Rhino.Geometry.Point3d(4, 0, 0),
          new Rhino.Geometry.Point3d(4, 3, 0) }),
        Rhino.Geometry.NurbsCurve.CreateControlPointCurve(new[] { new Rhino.Geometry.Point3d(4, 3, 0),
          new Rhino.Geometry.Point3d(2, 4, 0), new Rhino.Geometry.Point3d(0, 3, 0) }, 2),
        new Rhino.Geometry.LineCurve(new Rhino.Geometry.Point3d(0, 3, 0), new Rhino.Geometry.Point3d(0, 0, 0)) });
      var brep = Rhino.Geometry.Brep.CreatePlanarBreps(outline, 1e-6)[0];
      var mesh = new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) }) { UnderlyingBrep = new GHopper.Geometry.RhinoBrep(brep) };
      var model = CoreModel.Assemble(new[] { new BuilderShell(mesh) { id = "S1" } },
        new[] { CoreModel.Support(p[0], CoreModel.Fixed), CoreModel.Support(p[1], CoreModel.Fixed) },
        new[] { CoreModel.Load(p[2], new Vector3(0, 0, -10), "LC1") });
      var sheets = ExportAndRead(CoreModel.Analyse(model, "LC1"));

      var surface = Assert.Single(sheets["StructuralSurfaceMember"]);
      var corner = Assert.Single(sheets["StructuralPointConnection"], n => Math.Abs(Convert.ToDouble(n["X"])) < 1e-9
        && Math.Abs(Convert.ToDouble(n["Y"]) - 3) < 1e-9);
      Assert.Contains((string)corner["Name"], ((string)surface["Nodes"]).Split(';'));
      Assert.Equal(((string)surface["EdgeShapes"]).Split(';').Length + 1, ((string)surface["Nodes"]).Split(';').Length);
    }
  }
}
