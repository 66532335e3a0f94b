/*
 * Builds a cantilever through the Grasshopper document API, then checks the model that the
 * assembly component emits, and checks that the analysis downstream gives an error and no beam
 * forces. Add places each component, and AddSource wires one component's output to the next one's
 * input. A single NewSolution call then computes all of them, after which the test reads their
 * volatile data and runtime messages.
 */
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Algorithms.Deprecated;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Results;
using Quadaria.GHopper.Supports;
using Rhino.Geometry;
using Xunit;

namespace Quadaria.Tests
{
  // The start's definition, wired in a document of the stand-in host: line → beam, clamped support,
  // point load at the tip, assemble, analyse, beam forces. The host solves the wired components in
  // order; the analysis stops at the licence check and reports its refusal.
  public class CantileverDefinitionTests
  {
    public CantileverDefinitionTests() => PluginAssembly.Resolve();

    static T Add<T>(GH_Document doc, T component) where T : GH_Component
    {
      component.CreateAttributes();
      doc.AddObject(component, false);
      return component;
    }

    [Fact]
    public void WiredCantileverIsAssembledAndItsAnalysisReportsTheLicenceRefusal()
    {
      var doc = new GH_Document();
      var beam = Add(doc, new Component_CreateLineElement());
      ((GH_PersistentParam<GH_Curve>)beam.Params.Input[0]).SetPersistentData(new GH_Curve(new LineCurve(new Point3d(0, 0, 0), new Point3d(5, 0, 0))));
      var support = Add(doc, new Component_Support());
      ((GH_PersistentParam<IGH_Goo>)support.Params.Input[0]).SetPersistentData(new GH_Point(new Point3d(0, 0, 0)));
      ((GH_PersistentParam<GH_Integer>)support.Params.Input[4]).SetPersistentData(Enumerable.Range(0, 6).Select(i => new GH_Integer(i)));
      var load = Add(doc, new Component_Load());
      load.SwitchUnit("Point", false, false);
      ((GH_PersistentParam<GH_Vector>)load.Params.Input[0]).SetPersistentData(new GH_Vector(new Vector3d(0, 0, -10)));
      ((GH_PersistentParam<IGH_Goo>)load.Params.Input[3]).SetPersistentData(new GH_Point(new Point3d(5, 0, 0)));
      var assemble = Add(doc, new Component_AssembleModel());
      assemble.Params.Input[0].AddSource(beam.Params.Output[0]);
      assemble.Params.Input[1].AddSource(support.Params.Output[0]);
      assemble.Params.Input[2].AddSource(load.Params.Output[0]);
      var analyze = Add(doc, new Component_AnalyzeThI_1_OBSOLETE());
      analyze.Params.Input[0].AddSource(assemble.Params.Output[0]);
      var forces = Add(doc, new Component_BeamForces());
      forces.Params.Input[0].AddSource(analyze.Params.Output[0]);

      // Passing true expires every object first, so each component computes afresh rather than
      // keeping older data.
      doc.NewSolution(true);

      // AllData(true) skips null items, and Single fails the test unless exactly one model came
      // out.
      var model = ((GH_Model)assemble.Params.Output[0].VolatileData.AllData(true).Single()).Value;
      // The line's two end points give the two nodes, and the single line gives one element.
      Assert.Equal(2, model.nodes.Count);
      Assert.Single(model.elems);
      Assert.Single(model.supports);
      Assert.Single(model.ploads);
      Assert.Contains(analyze.RuntimeMessages(GH_RuntimeMessageLevel.Error), m => m.Contains("licence"));
      // The forces component's second output stays empty once the analysis has refused to run.
      Assert.Empty(forces.Params.Output[1].VolatileData.AllData(true));
    }
  }
}
