using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Supports;
using Quadaria.Loads;
using Quadaria.Supports;
using Rhino.Geometry;
using Xunit;
using Point3 = Quadaria.Geometry.Point3;

namespace Quadaria.Tests
{
  // Supports placed by rule: the support agent component's output, assembled by the core, gives
  // supports at the nodes near its "to" geometry and inside its "in" geometry.
  public class PluginSupportsTests
  {
    public PluginSupportsTests() => PluginAssembly.Resolve();

    static void Set<T>(IGH_Param param, T value) where T : class, IGH_Goo =>
      ((GH_PersistentParam<T>)param).SetPersistentData(value);

    [Fact]
    public void SupportAgentSupportsTheNodesNearItsCurveAndInsideItsClosedMesh()
    {
      var doc = new GH_Document();
      var agent = new Component_SupportAgent();
      agent.CreateAttributes();
      doc.AddObject(agent, false);
      ((GH_PersistentParam<IGH_Goo>)agent.Params.Input[1]).SetPersistentData(new GH_Line(new Line(new Point3d(0, -1, 0), new Point3d(0, 1, 0))));
      var box = Mesh.CreateFromBox(new BoundingBox(new Point3d(5, -1, -1), new Point3d(7, 1, 1)), 1, 1, 1);
      ((GH_PersistentParam<IGH_Goo>)agent.Params.Input[2]).SetPersistentData(new GH_Mesh(box));
      Set(agent.Params.Input[6], new GH_Integer(2));
      doc.NewSolution(true);
      var support = agent.Params.Output[0].VolatileData.AllData(true).OfType<GH_Support>().Single().Value;

      var model = CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), new Point3(6, 0, 0), 2),
        new List<Support> { support }, new List<Load>());

      var supported = model.supports.Select(s => model.nodes[s.node_ind].pos.X).OrderBy(x => x).ToList();
      Assert.Equal(new List<double> { 0, 6 }, supported);
      Assert.All(model.supports, s => Assert.True(s.Condition[2] && !s.Condition[0]));
    }
  }
}
