/*
 * Builds a small model of beams, a shell, supports, point loads, a beam load and a combination. It
 * sends that model to the Speckle structural model, through SpeckleExport or the ExportSpeckle
 * builder chain, and reads it back with ImportSpeckle, then compares counts, coordinates, loads,
 * combination factors and sections. SmallModel is internal, so other test classes can build the
 * same model, and Combination reads back the factors of one named combination. The round-trip test
 * needs a cross-section catalogue file during import; it writes one only if none exists and
 * removes it afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Xunit;
using SpeckleModel = Objects.Structural.Analysis.Model;
using SpeckleNode = Objects.Structural.Geometry.Node;

namespace Quadaria.Tests
{
  // The Speckle connector (QuadariaSpeckle.gha) turns an assembled model into a Speckle structural
  // model and back: its converters SpeckleExport and ExportSpeckle/ImportSpeckle.
  public class SpeckleConnectorTests
  {
    /// <summary>
    /// xUnit creates a new instance for each test, so this call runs before every test in the
    /// class.
    /// </summary>
    public SpeckleConnectorTests() => PluginAssembly.Resolve();

    /// <summary>
    /// Builds a 4 by 3 rectangle in the XY plane. B1 runs from (0,0) to (4,0) and B2 from (4,0) to
    /// (4,3), and a shell of two triangles covers the rectangle. The corners (0,0) and (0,3) are
    /// fully fixed.
    /// </summary>
    internal static Models.Model SmallModel()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var elements = new List<BuilderElement>
      {
        new BuilderBeam(p[0], p[1]) { id = "B1" },
        new BuilderBeam(p[1], p[2]) { id = "B2" },
        new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })),
      };
      var fixedAll = new[] { true, true, true, true, true, true };
      var supports = new List<Support> { new Support(p[0], fixedAll, Plane3.WorldXY), new Support(p[3], fixedAll, Plane3.WorldXY) };
      // In LC1 the corner (4,3) takes 10 downward and B1 takes 2 per metre over its whole length,
      // 18 in total. In LC2 the same corner takes 5, and CO1 factors the two cases 1.35 and 1.5.
      var loads = new List<Load>
      {
        new PointLoad(p[2], new Vector3(0, 0, -10), new Vector3(0, 0, 0), "LC1", false),
        new PointLoad(p[2], new Vector3(0, 0, -5), new Vector3(0, 0, 0), "LC2", false),
        new BuilderLoadCaseCombination(new List<string> { "CO1 = 1.35*LC1 + 1.5*LC2" }),
        new Loads.Beam.DistributedForce(new List<string> { "B1" }, new List<System.Guid>(), "LC1", LoadOrientation.global,
          new Vector3(0, 0, -1), new List<double> { 0, 1 }, new List<double> { 2, 2 }),
      };
      // The cross-section, material, set and joint lists are empty, so the solver fills in its own
      // defaults. Only the model is kept from the outputs.
      Models.AssembleModel.solve(p, elements, supports, loads, new List<CrossSections.CroSec>(), new List<Materials.FemMaterial>(),
        new List<ElemSet>(), new List<Joints.Joint>(), 0.005, out Models.Model model, out string info, out double mass, out Point3 cog,
        out string msg, out bool warning);
      return model;
    }

    /// <summary>
    /// The named combination must match exactly one entry holding exactly one load-case entry, or
    /// Single throws. Its factors are sorted by load-case name so the comparisons do not depend on
    /// dictionary order; for CO1 this gives (LC1, 1.35) and (LC2, 1.5).
    /// </summary>
    internal static IEnumerable<(string, double)> Combination(Models.Model model, string name) =>
      model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { name }).Single().LoadCases.Single().factors.Select(f => (f.Key, f.Value)).OrderBy(f => f.Item1);

    [Fact]
    public void ExportCarriesNodesElementsSupportsLoadsCrossSectionsAndMaterials()
    {
      var model = SmallModel();
      // Process has to run before Model is read, because the export fills the Speckle model there.
      var export = new Exporters.SpeckleExport(model, null);
      export.Process();
      SpeckleModel speckle = export.Model;

      Assert.Equal(model.nodes.Count, speckle.nodes.Count);
      var coordinates = speckle.nodes.Cast<SpeckleNode>().Select(n => (n.basePoint.x, n.basePoint.y, n.basePoint.z)).ToList();
      foreach (var node in model.nodes)
        Assert.Contains((node.pos.X, node.pos.Y, node.pos.Z), coordinates);
      Assert.Equal(2, speckle.elements.OfType<Objects.Structural.Geometry.Element1D>().Count());
      Assert.NotEmpty(speckle.elements.OfType<Objects.Structural.Geometry.Element2D>());
      Assert.Equal(2, speckle.restraints.Count);
      // Both point loads act on the same node and only along Z, one in LC1 and one in LC2, so
      // there are two node loads in direction Z.
      Assert.Equal(2, speckle.loads.OfType<Objects.Structural.Loading.LoadNode>().Count(l => l.direction == Objects.Structural.Loading.LoadDirection.Z));
      Assert.NotEmpty(speckle.properties);
      Assert.NotEmpty(speckle.materials);
    }

    // A point load with parts in two directions travels as one node load a direction, which
    // ImportSpeckle adds up again; a combination of plain load cases and a 2D element without a
    // property, as other programs send them, are read as well.
    [Fact]
    public void NodeLoadsOfOneNodeAddUpAndCombinationsOfPlainLoadCasesAreRead()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var fixedAll = new[] { true, true, true, true, true, true };
      // A shell-only model with one point load that has both an X part (3) and a Z part (-10).
      Models.AssembleModel.solve(p, new List<BuilderElement> { new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })) },
        new List<Support> { new Support(p[0], fixedAll, Plane3.WorldXY), new Support(p[3], fixedAll, Plane3.WorldXY) },
        new List<Load> { new PointLoad(p[2], new Vector3(3, 0, -10), new Vector3(0, 0, 0), "LC1", false) },
        new List<CrossSections.CroSec>(), new List<Materials.FemMaterial>(), new List<ElemSet>(), new List<Joints.Joint>(), 0.005,
        out Models.Model model, out string info, out double mass, out Point3 cog, out string msg, out bool warning);
      var export = new Exporters.Speckle.ExportSpeckle();
      export.AddNodes(model).AddSupports(model).AddMaterials(model).AddCrossSections(model).AddElements(model).AddLoads(model);
      var sent = export.AddModelInfo(null).Convert();
      // Adds a combination that names a plain LoadCase object with factor 2.0, added after
      // conversion instead of built by the exporter.
      sent.loads.Add(new Objects.Structural.Loading.LoadCombination("CO2", new List<Speckle.Core.Models.Base> { new Objects.Structural.Loading.LoadCase("LC1", default) },
        new List<double> { 2.0 }, default));
      // Removes the property of one 2D element, so the importer has to read an element that has
      // none.
      sent.elements.OfType<Objects.Structural.Geometry.Element2D>().First().property = null;

      var back = new Exporters.Speckle.ImportSpeckle().AddNodes(sent).AddSupports(sent).AddElements(sent).AddLoads(sent).Convert();

      // The X and Z node loads at the corner come back as one point load carrying the full vector.
      Assert.Equal(new Vector3(3, 0, -10), back.ploads.Single().force);
      Assert.Equal(new[] { ("LC1", 2.0) }, Combination(back, "CO2"));
      Assert.Equal(model.elems.Count, back.elems.Count);
    }

    // The connector's round trip as Component_QuadariaToSpeckle and Component_SpeckleToQuadaria run
    // it behind their support-expiry check: ExportSpeckle converts the analysed model with its
    // results, the transport keeps and returns it, ImportSpeckle builds the model again.
    [Fact]
    public void ModelSentAndReceivedComesBackWithItsCountsAndCoordinates()
    {
      // Analysing for LC1 and CO1 gives AddResults something to attach to the model before
      // sending.
      var model = CoreModel.Analyse(SmallModel(), "LC1", "CO1");
      var export = new Exporters.Speckle.ExportSpeckle();
      export.AddNodes(model).AddSupports(model).AddMaterials(model).AddCrossSections(model).AddElements(model).AddLoads(model).AddResults(model);
      var sent = export.AddModelInfo(null).Convert();

      // Send stores the object in a folder under the temp path and returns its id, which Receive
      // uses to read it back from the same transport.
      var transport = new Speckle.Core.Transports.DiskTransport(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quadaria-speckle"));
      var received = (SpeckleModel)Speckle.Core.Api.Operations.Receive(Speckle.Core.Api.Operations.Send(sent, transport), transport);

      // the supports carry their reactions, which balance the loads (10 at a node, 2 along 4 m)
      var reactionsZ = received.restraints.Select(r => (List<double>)((Speckle.Core.Models.Base)r["ReactionsForces"])["ForcesZ"]);
      // Each support reports one Z reaction, and their sum must equal the 18 of LC1 to six decimal
      // places.
      Assert.Equal(18, reactionsZ.Sum(f => f.Single()), 6);

      // the importer looks each beam section up in the plug-in's cross-section catalogue, a data file
      // the repository does not hold: one with the model's beam section stands in for it meanwhile
      var catalogue = Utilities.PathUtil.CrossSectionValuesFile();
      // The flag is set only when no catalogue exists, so an existing file is never overwritten,
      // and only the file written here is deleted later.
      bool written = !System.IO.File.Exists(catalogue);
      if (written)
      {
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(catalogue));
        using (var writer = new System.IO.BinaryWriter(System.IO.File.Create(catalogue)))
          CrossSections.CroSecReaderWriter.write(model.crosecs.OfType<CrossSections.CroSec_Beam>().Cast<CrossSections.CroSec>().ToList(), writer);
      }
      Models.Model back;
      var import = new Exporters.Speckle.ImportSpeckle();
      try
      {
        back = import.AddNodes(received).AddSupports(received).AddElements(received).AddLoads(received).Convert();
      }
      finally
      {
        if (written) System.IO.File.Delete(catalogue);
        // This runs in the same finally block as the delete, so the singleton is cleared even when
        // the import throws.
        GHopper.CrossSections.Default_CroSec_Table.ClearSingleton();
      }

      Assert.Equal(model.nodes.Count, back.nodes.Count);
      foreach (var node in model.nodes)
        Assert.Contains(back.nodes, n => n.pos.DistanceTo(node.pos) < 1e-9);
      Assert.Equal(model.elems.Select(e => e.GetType()), back.elems.Select(e => e.GetType()));
      Assert.Equal(model.supports.Select(s => s.position), back.supports.Select(s => s.position));
      // Point loads are matched by load case, Z force and node position rather than raw node
      // index, so the check does not depend on how the importer numbers nodes.
      Assert.Equal(model.ploads.Select(l => (l.LcName, l.force.Z, model.nodes[l.node_ind].pos)),
        back.ploads.Select(l => (l.LcName, l.force.Z, back.nodes[l.node_ind].pos)));
      Assert.Equal(model.elems.Select(e => e.Elem_loads.Count), back.elems.Select(e => e.Elem_loads.Count));
      Assert.Equal(new[] { ("LC1", 1.35), ("LC2", 1.5) }, Combination(back, "CO1"));
      // Each element must come back with the same section name and material name, in the same
      // order.
      Assert.Equal(model.elems.Select(e => (e.crosec.name, e.crosec.material.name)), back.elems.Select(e => (e.crosec.name, e.crosec.material.name)));
    }
  }
}
