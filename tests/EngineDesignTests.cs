using System;
using System.Linq;
using feb;
using Xunit;

namespace Quadaria.Tests
{
  // The engine's design and optimisation as the core's BESOBeam, Utilization_Beam and
  // TenComEliminator reach them, through the feb wrappers (those core classes don't compile yet).
  public class EngineDesignTests
  {
    const double E = 2.1e8, A = 0.01, Fy = 235e3;

    // a plane truss (x-z) of the given nodes and members, the nodes 'fixed' held in x, y and z
    static Model Truss(double[][] nodes, int[][] members, int[] fixedNodes)
    {
      var model = new Model(1);
      var mat = new IsoMaterial(E, E / 2.6, E / 2.6, 78.5, Fy, Fy, Material.StrengthCriteria.mises, 1, 1.2e-5);
      model.add(new Beam3DCroSec(mat, A, 1e-5, 1e-5, 0, 2e-5, 0, 0, 0, 0, 0, 0) { swigCMemOwn = false });
      foreach (var p in nodes) model.add(new Node(p[0], p[1], p[2]) { swigCMemOwn = false });
      foreach (var m in members)
        model.add(new Truss3D(model, model.node(m[0]), model.node(m[1]), 0, 0, 1, 0, 0, 0) { swigCMemOwn = false });
      foreach (int n in fixedNodes)
        foreach (var d in new[] { Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t })
          model.add(new BoundaryCondition(n, d, BoundaryCondition.BCType.disp, 0) { swigCMemOwn = false });
      return model;
    }

    // BESOBeam.solve: on a square with both diagonals between two supports and a tip load, the
    // designer keeps the direct load path (the chord and the diagonal to the load) and stops at
    // the target share of the volume; the history and the final displacement come with it.
    [Fact]
    public void BesoKeepsTheLoadPathAtTheTargetMass()
    {
      // supports A(0,0,0), B(0,0,1); C(1,0,0) carries the load, D(1,0,1) only a detour
      var model = Truss(
        new[] { new[] { 0.0, 0, 0 }, new[] { 0.0, 0, 1 }, new[] { 1.0, 0, 0 }, new[] { 1.0, 0, 1 } },
        new[] { new[] { 0, 2 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 2, 3 }, new[] { 0, 3 } },
        new[] { 0, 1 });
      model.node(2).add(new LoadPoint(new Vec3d(0, 0, -10)) { swigCMemOwn = false }, 0);
      model.softKillFactor(1e-4);
      var deform = new Deform(model);
      var response = new Response(deform);
      var beso = new BESODesigner(model, response, new VectIndexes { 0 }, 1, 1, 1, 1, 0.45, 3, 10);
      for (int i = 0; i < 5; i++)
      {
        var group = new BESOGroup() { swigCMemOwn = false };
        group.add(new BESOElem(model.element(i)) { swigCMemOwn = false });
        beso.add(group);
      }

      Assert.Equal(0, beso.optimize());

      var active = Enumerable.Range(0, 5).Select(i => !model.element(i).softKilled()).ToArray();
      Assert.Equal(new[] { true, true, false, false, false }, active);
      Assert.InRange(beso.numberOfHistories(), 3, 10);
      // the first iteration already takes a step towards the target, the last is the final design
      Assert.Contains(false, beso.history(0));
      Assert.Equal(active, beso.history(beso.numberOfHistories() - 1).ToArray());
      // the statically determinate rest: the chord A-C in compression 10 kN, the diagonal B-C in
      // tension 10*sqrt(2) kN; C moves by the chord's shortening and, down, by virtual work
      double ux = 10 / (E * A), uz = (10 + 20 * Math.Sqrt(2)) / (E * A);
      Assert.InRange(beso.maxDisplacement() / Math.Sqrt(ux * ux + uz * uz), 0.9999, 1.0001);
      Assert.Equal(5, beso.weightsDitribution().Count);
      GC.KeepAlive(response);
    }

    // BESOBeam.solve: groups without volume can't reach a target ratio (error 51).
    [Fact]
    public void BesoWithoutVolumeFails()
    {
      var model = Truss(new[] { new[] { 0.0, 0, 0 }, new[] { 1.0, 0, 0 } }, new[] { new[] { 0, 1 } }, new[] { 0 });
      var beso = new BESODesigner(model, new Response(new Deform(model)), new VectIndexes { 0 }, 1, 1, 1, 1, 0.5, 1, 1);
      Assert.Equal(51, beso.optimize());
    }
  }
}
