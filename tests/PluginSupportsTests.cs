using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Supports;
using Quadaria.Joints;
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

    // Two joints on one truss: the second one's axial spring at the end node stays after the
    // merge, so the end moves by more than F/k = 10/1000.
    [Fact]
    public void TwoJointsOnATrussKeepTheSpringAtItsEndNode()
    {
      var atStart = new double?[12];
      atStart[1] = 1e3;
      var atEnd = new double?[12];
      atEnd[6] = 1e3;
      var tip = new Point3(3, 0, 0);
      var model = CoreModel.Analyse(CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), tip, 1, "T", truss: true),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed), CoreModel.Support(tip, new[] { false, true, true, true, true, true }) },
        new[] { CoreModel.Load(tip, new Quadaria.Geometry.Vector3(10, 0, 0)) },
        joints: new[] { new Joint(atStart, new List<string> { "T" }, new List<System.Guid>()), new Joint(atEnd, new List<string> { "T" }, new List<System.Guid>()) }));

      Assert.True(CoreModel.Translation(model, tip).X > 10 / 1e3);
    }

    // The host moves a model: its supports and loads are drawn at the nodes' deformed positions,
    // which move with it.
    [Fact]
    public void MovingAModelMovesTheDeformedPositionsOfItsNodes()
    {
      var model = CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), new Point3(3, 0, 0), 1),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new List<Load>());
      var moved = (GH_Model)new GH_Model(model).Transform(Transform.Translation(new Vector3d(0, 0, 5)));

      Assert.Equal(new[] { 5.0, 5.0 }, moved.Value.nodes.Select(n => n.pos_disp.Z));
    }

    // A prescribed displacement given the bare number 3 as its load case: it goes to load case
    // 'LC3', and the component says so.
    [Fact]
    public void PrescribedDisplacementTellsOfTheLoadCaseItReadsANumberAs()
    {
      var disp = new Component_PrescribedDisp();
      disp.CreateAttributes();
      new GH_Document().AddObject(disp, false);
      Set(disp.Params.Input[0], (IGH_Goo)new GH_Point(new Point3d(0, 0, 0)));
      Set(disp.Params.Input[2], new GH_String("3"));
      disp.OnPingDocument().NewSolution(true);

      Assert.NotEmpty(disp.Params.Output[0].VolatileData.AllData(true));
      Assert.Contains(disp.RuntimeMessages(GH_RuntimeMessageLevel.Remark), m => m.Contains("'LC3'"));
    }
  }
}
