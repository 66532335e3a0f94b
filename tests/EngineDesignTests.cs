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

    // a cantilever (or, pinned, a column) along x of n beams with a symmetric section
    static Model Column(double L, int n, bool pinned, double Fx, double Fz)
    {
      var model = new Model(1);
      var mat = new IsoMaterial(E, E / 2.6, E / 2.6, 78.5, Fy, Fy, Material.StrengthCriteria.mises, 1, 1.2e-5);
      // A, Iyy, Izz, Ipp, .., Wel_y (both sides), iy, Wel_z, iz, alpha_y, alpha_z, Wpl_y, Wpl_z, Wt, Ay, Az, Cw
      model.add(new Beam3DCroSecZSymm(mat, A, 1e-4, 2e-5, 1e-6, 1, 1, 0, -5e-4, 5e-4, 0.1, 2e-4, 0.045, 0.21, 0.34,
        6e-4, 3e-4, 1e-5, 0.004, 0.006, 0, 0.34, 0) { swigCMemOwn = false });
      for (int i = 0; i <= n; i++) model.add(new Node(L * i / n, 0, 0) { swigCMemOwn = false });
      for (int i = 0; i < n; i++)
        model.add(new Beam3D(model, model.node(i), model.node(i + 1), 0, 0, 1, null, null, 0, 0, 0) { swigCMemOwn = false });
      var fixedDofs = pinned
        ? new[] { (0, Node.DOF.x_t), (0, Node.DOF.y_t), (0, Node.DOF.z_t), (0, Node.DOF.x_r), (n, Node.DOF.y_t), (n, Node.DOF.z_t) }
        : new[] { Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t, Node.DOF.x_r, Node.DOF.y_r, Node.DOF.z_r }.Select(d => (0, d)).ToArray();
      foreach (var (node, dof) in fixedDofs)
        model.add(new BoundaryCondition(node, dof, BoundaryCondition.BCType.disp, 0) { swigCMemOwn = false });
      model.node(n).add(new LoadPoint(new Vec3d(Fx, 0, Fz)) { swigCMemOwn = false }, 0);
      Assert.Equal(0, new Response(new Deform(model)).update());
      return model;
    }

    // the utilisation of an element of the model as Utilization_Beam asks for it
    static UtilCheckerVisitor_EC3 Check(Model model, int elem, UtilChecker checker)
    {
      var forces = new CSForceCollection(model, new VectIndexes { 0 }, 5);
      forces.update();
      var element = model.element(elem);
      checker.visitForUtilization(element, element.crosec(), forces);
      var visitor = new UtilCheckerVisitor_EC3();
      checker.accept(visitor);
      return visitor;
    }

    // Utilization_Beam.solve: at the root of a cantilever under tension and a tip load, the
    // elastic utilisation is sigma/f_y = (N/A + M/W_el)/f_y; the plastic one takes W_pl.
    [Fact]
    public void BeamUtilisationIsStressOverYield()
    {
      var model = Column(2, 4, false, 100, -10);
      double sigN = 100 / A, sigM = 10 * 2 / 5e-4;
      var elastic = Check(model, 0, new UtilChecker_EC3_Elastic(null, 1.0, 1.0, true, false));
      Assert.Equal((sigN + sigM) / Fy, elastic.util.util(), 6);
      Assert.Equal(sigN / Fy, elastic.util.bending_Y.fac_N, 6);
      Assert.Equal(sigM / Fy, elastic.util.bending_Y.fac_My, 6);
      Assert.Equal(sigN + sigM, elastic.util.stresses.sig_xx_max, 3);
      Assert.Equal(sigN - sigM, elastic.util.stresses.sig_xx_min, 3);
      Assert.Equal(10 / (0.006 * Fy / Math.Sqrt(3)), elastic.util.shear.fac_Vz, 6);

      var plastic = Check(model, 0, new UtilChecker_EC3_Plastic(null, 1.1, 1.0, true, false));
      Assert.Equal((100 / (A * Fy) + 20 / (6e-4 * Fy)) * 1.1, plastic.util.util(), 6);
    }

    // Utilization_Beam.solve with buckling lengths: a pinned column in compression buckles about
    // its weak axis (curve b), chi from EN 1993-1-1 6.3.1.2 by hand.
    [Fact]
    public void CompressedColumnBucklesAboutTheWeakAxis()
    {
      const double L = 5, N = 200;
      var model = Column(L, 4, true, -N, 0);
      var visitor = Check(model, 1, new UtilChecker_EC3_Elastic(new BucklingLength(model), 1.0, 1.0, true, false));
      double lambda = Math.Sqrt(A * Fy / (Math.PI * Math.PI * E * 2e-5 / (L * L)));
      double phi = 0.5 * (1 + 0.34 * (lambda - 0.2) + lambda * lambda);
      double chi = 1 / (phi + Math.Sqrt(phi * phi - lambda * lambda));
      Assert.Equal(N / (chi * A * Fy), visitor.util.util(), 6);
      Assert.Equal(chi, visitor.calc.chi_z, 6);
      Assert.True(visitor.util.bending_Z.util() > visitor.util.bending_Y.util());
    }

    // OptiCroSec.solve: a cantilever's sections come from a family of three (areas and moduli
    // scaled by 1, 2, 4); the optimiser takes the lightest one that carries the tip load within the
    // target utilisation, and a larger one when the load grows.
    [Theory]
    [InlineData(5.0, 0)]    // sigma = 5*2/(5e-4 s) / f_y: s = 1 gives 0.085
    [InlineData(100.0, 1)]  // s = 1: 1.70, s = 2: 0.85
    [InlineData(300.0, 2)]  // s = 2: 2.55, s = 4: 1.28 (too weak, the largest)
    public void OptimiserPicksALargerSectionForALargerLoad(double load, int expected)
    {
      var model = Column(2, 2, false, 0, -load);
      model.add(new LoadCaseCombination(0, 1) { swigCMemOwn = false });
      var opti = OptiElement(model);
      var uls = new CalculationFlow();
      var step = new DeformThIStep(new VectIndexes { 0 }, false, 2);
      step.swigCMemOwn = !uls.try_merge(step);
      var optiModel = new CSOptiModelLCC(model, uls, new CalculationFlow(), new CalculationFlow(), 2, 5, 0, 0, 0, 0,
        new VectVec3d(), new VectVec3d(), new VectReal { 0 });
      optiModel.add(opti);

      int tooWeak = optiModel.optimize();

      Assert.Equal(new[] { 1, 2, 4 }[expected], opti.optiCrosecUid());
      Assert.Equal(expected == 2 ? 1 : 0, tooWeak);
      Assert.Equal(tooWeak, optiModel.insufficientULSCroSecElems().Count);
      // the model carries the chosen section: the tip deflects by F L^3 / 3 E I (and a little shear)
      double bending = load * 8 / (3 * E * 1e-4 * new[] { 1, 2, 4 }[expected]);
      Assert.InRange(TipDeflection(model) / bending, 1.0, 1.05);
    }

    // Utilization_Shell.solve: a membrane strip stretched by a prescribed end displacement carries
    // sigma_x = E u / L alone; its von Mises stress over f_y is the utilisation of both triangles.
    [Fact]
    public void ShellUtilisationIsVonMisesOverYield()
    {
      const double u = 5e-4, t = 0.002;
      var model = new Model(1);
      var mat = new IsoMaterial(E, E / 2.6, E / 2.6, 78.5, Fy, Fy, Material.StrengthCriteria.mises, 1, 1.2e-5);
      var cs = new Surface3DCroSec { swigCMemOwn = false };
      cs.addLayer(new Surface3DCroSecLayer(mat, t, false, 0, 0) { swigCMemOwn = false });
      model.add(cs);
      foreach (var p in new[] { new[] { 0.0, 0 }, new[] { 1.0, 0 }, new[] { 1.0, 0.5 }, new[] { 0.0, 0.5 } })
        model.add(new Node(p[0], p[1], 0) { swigCMemOwn = false });
      model.add(new TriMembrane3D(model, model.node(0), model.node(1), model.node(2), 0, new Vec3d(1, 0, 0)) { swigCMemOwn = false });
      model.add(new TriMembrane3D(model, model.node(0), model.node(2), model.node(3), 0, new Vec3d(1, 0, 0)) { swigCMemOwn = false });
      foreach (var (node, dof, v) in new[] { (0, Node.DOF.x_t, 0.0), (0, Node.DOF.y_t, 0.0), (3, Node.DOF.x_t, 0.0),
        (1, Node.DOF.x_t, u), (2, Node.DOF.x_t, u), (0, Node.DOF.z_t, 0.0), (1, Node.DOF.z_t, 0.0), (2, Node.DOF.z_t, 0.0), (3, Node.DOF.z_t, 0.0) })
        model.add(new BoundaryCondition(node, dof, BoundaryCondition.BCType.disp, v) { swigCMemOwn = false });
      Assert.Equal(0, new Response(new Deform(model)).update());

      var forces = new CSForceCollection(model, new VectIndexes { 0 }, 0);
      var checker = new UtilChecker_EC3_Simple_Elastic(null, false);
      for (int i = 0; i < 2; i++)
        Assert.Equal(E * u / Fy, checker.visitForUtilization(model.element(i), model.element(i).crosec(), forces), 6);
    }

    // the optimisation element of a cantilever's two beams with a family of three sections (areas
    // and moduli scaled by 1, 2, 4; their uids)
    static CSOptiElementBeam OptiElement(Model model)
    {
      var mat = model.element(0).crosec().material();
      var family = new Beam3D_CSFamily();
      foreach (int k in new[] { 4, 1, 2 })
        family.add(new Beam3DCroSecZSymm(mat, A * k, 1e-4 * k, 2e-5 * k, 1e-6, 1, 1, 0, -5e-4 * k, 5e-4 * k, 0.1, 2e-4 * k,
          0.045, 0.21, 0.34, 6e-4 * k, 3e-4 * k, 1e-5, 0.004 * k, 0.006 * k, 0, 0.34, 0) { swigCMemOwn = false }, k);
      var lines = new VectElemStraightLine();
      for (int i = 0; i < 2; i++) lines.Add(model.element(i).asElementStraightLine());
      var checker = new UtilChecker_EC3_Elastic(new BucklingLength(model), 1.0, 1.0, true);
      return new CSOptiElementBeam(lines, family, checker, 1.0) { swigCMemOwn = false };
    }

    static double TipDeflection(Model model)
    {
      Assert.Equal(0, new Response(new Deform(model)).update());
      return -model.node(2).nodeState(model, 0).disp_trans_global().z();
    }

    // OptiCroSecEC3.solve: the load needs the smallest section only, but the displacement target
    // (below the smallest section's 6.4e-4, above the next one's 3.2e-4) takes the next one.
    [Fact]
    public void OptimiserGrowsSectionsToTheDisplacementTarget()
    {
      var model = Column(2, 2, false, 0, -5);
      var opti = OptiElement(model);
      var deform = new DeformThII(model, 0, 0.001, 1, false);
      var forces = new CSForceCollection(model, new VectIndexes { 0 }, 2);
      var optiModel = new CSOptiModel(model, new Response(deform), forces, 5, 5, 4e-4);
      optiModel.add(opti);

      Assert.Equal(0, optiModel.optimize());

      Assert.Equal(2, opti.optiCrosecUid());
      Assert.InRange(TipDeflection(model), 3e-4, 4e-4);
    }
  

    // TenComEliminator.solve, one round: of the two diagonals of a braced panel under a horizontal
    // load, the one in compression is switched off as a tension-only member, the model is touched
    // and analysed again; the other diagonal then carries the whole shear, H*sqrt(2).
    [Fact]
    public void CompressedTensionOnlyDiagonalIsSwitchedOff()
    {
      const double H = 10;
      // supports 0, 1; posts 0-2, 1-3, beam 2-3, diagonals 0-3 and 1-2
      var model = Truss(
        new[] { new[] { 0.0, 0, 0 }, new[] { 1.0, 0, 0 }, new[] { 0.0, 0, 1 }, new[] { 1.0, 0, 1 } },
        new[] { new[] { 0, 2 }, new[] { 1, 3 }, new[] { 2, 3 }, new[] { 0, 3 }, new[] { 1, 2 } },
        new[] { 0, 1 });
      model.node(2).add(new LoadPoint(new Vec3d(H, 0, 0)) { swigCMemOwn = false }, 0);
      double N(int e) => model.element(e).interiorState(model, 0, 0.5, false).force_loc_vect()[0];

      Assert.Equal(0, new Response(new Deform(model)).update());
      int compressed = new[] { 3, 4 }.Single(e => N(e) < 0);
      Assert.Equal(4, compressed);
      model.element(compressed).activate(false);
      model.touch();
      Assert.Equal(0, new Response(new Deform(model)).update());

      Assert.Equal(H * Math.Sqrt(2), N(3), 6);
      Assert.Equal(-H, N(1), 6);
    }
  }
}
