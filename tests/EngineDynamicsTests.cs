using System;
using System.Linq;
using feb;
using Xunit;

namespace Quadaria.Tests
{
  // The engine's analyses beyond first order as the core's Buckling, EigenModes, NaturalVibes,
  // AnalyzeThII, CalculationFlow, NonlinAnalyze_* and LargeDeform reach them, through the feb
  // wrappers (those core classes don't compile yet), against closed-form results.
  public class EngineDynamicsTests
  {
    const double E = 2.1e8, A = 0.01, Iyy = 2e-5, Izz = 5e-6, Gamma = 78.5, G = 9.81;

    // a straight line of beams (or trusses) from 'from' to 'to' in n elements; supports
    // (dof lists per node index, -1 for the last node) are fixed
    static Model Line(int nLC, double[] from, double[] to, int n, bool truss = false)
    {
      var model = new Model(nLC);
      var mat = new IsoMaterial(E, E / 2.6, E / 2.6, Gamma, 235e3, 235e3, Material.StrengthCriteria.mises, 1, 1.2e-5);
      model.add(new Beam3DCroSec(mat, A, Iyy, Izz, 0, Iyy + Izz, 0, 0, 0, 0, 0, 0) { swigCMemOwn = false });
      for (int i = 0; i <= n; i++)
      {
        double s = (double)i / n;
        model.add(new Node(from[0] + s * (to[0] - from[0]), from[1] + s * (to[1] - from[1]), from[2] + s * (to[2] - from[2])) { swigCMemOwn = false });
      }
      for (int i = 0; i < n; i++)
      {
        Element e = truss
          ? (Element)new Truss3D(model, model.node(i), model.node(i + 1), 0, 0, nLC, 0, 0, 0)
          : new Beam3D(model, model.node(i), model.node(i + 1), 0, 0, nLC, null, null, 0, 0, 0);
        e.swigCMemOwn = false;
        model.add(e);
      }
      return model;
    }

    static void Fix(Model model, int node, params Node.DOF[] dofs)
    {
      foreach (var d in dofs)
        model.add(new BoundaryCondition(node, d, BoundaryCondition.BCType.disp, 0) { swigCMemOwn = false });
    }

    static readonly Node.DOF[] All = { Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t, Node.DOF.x_r, Node.DOF.y_r, Node.DOF.z_r };

    static void Load(Model model, int node, double fx, double fy, double fz, int lc = 0) =>
      model.node(node).add(new LoadPoint(new Vec3d(fx, fy, fz)) { swigCMemOwn = false }, lc);

    static double[] Disp(Model model, int node, int lc)
    {
      var d = model.node(node).nodeState(model, lc).disp_trans_global();
      return new[] { d.x(), d.y(), d.z() };
    }

    // Buckling.solve: the factors of the axial load on a pinned column, weak axis first, and the
    // first mode as the displacements of the buckling load case combination.
    [Fact]
    public void PinnedColumnBucklesAtEulersLoad()
    {
      const double L = 5;
      var model = Line(3, new[] { 0.0, 0, 0 }, new[] { L, 0, 0 }, 10);
      Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t, Node.DOF.x_r);
      Fix(model, 10, Node.DOF.y_t, Node.DOF.z_t);
      Load(model, 10, -1, 0, 0);
      int work = model.add(new LoadCaseCombination(0, 1) { swigCMemOwn = false });
      int modes = model.add(new LoadCaseCombination(1, 3) { swigCMemOwn = false });

      var buck = new Buckling(model, 1, 2, 100, 1e-8, 1, 1.0, work);
      var response = new Response(buck);
      Assert.Equal(0, response.update(modes));
      var factors = buck.loadFactors().ToList();

      double euler = Math.PI * Math.PI * E * Izz / (L * L);
      Assert.Equal(2, factors.Count);
      Assert.InRange(factors[0] / euler, 0.999, 1.005);
      Assert.InRange(factors[1] / (4 * euler), 0.999, 1.01);
      var mid = Disp(model, 5, 1);
      Assert.InRange(Math.Abs(mid[1]), 0.999, 1.001);
      Assert.InRange(Math.Abs(mid[2]), 0, 1e-6);
      GC.KeepAlive(response);
    }

    // EigenModes.solve: the eigenmodes of the stiffness show a mechanism first: a beam whose
    // supports leave its twist free turns about its axis without resistance.
    [Fact]
    public void StiffnessEigenmodesShowAMechanismFirst()
    {
      var model = Line(2, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, 4);
      Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
      Fix(model, 4, Node.DOF.y_t, Node.DOF.z_t);
      int modes = model.add(new LoadCaseCombination(0, 2) { swigCMemOwn = false });

      var eigen = new Eigenform(model, 1, 2, 100, 1e-8, 1, 1.0);
      Assert.Equal(0, new Response(eigen).update(modes));
      var values = eigen.eigenvalues().ToList();
      Assert.Equal(2, values.Count);
      Assert.InRange(Math.Abs(values[0]), 0, 1e-9 * values[1]);
      var twist = Enumerable.Range(0, 5).Select(i => model.node(i).nodeState(model, 0).disp_rotat_global().x()).ToList();
      Assert.All(twist, r => Assert.Equal(twist[0], r, 9));
      Assert.True(Math.Abs(twist[0]) > 0.1);
    }

    // NaturalVibes.solve: masses from the material's weight and the force to mass factor; the
    // first bending frequency of a cantilever.
    [Fact]
    public void CantileverVibratesAtItsFirstBendingFrequency()
    {
      const double L = 4;
      var model = Line(2, new[] { 0.0, 0, 0 }, new[] { L, 0, 0 }, 20);
      model.force_to_mass_conversion_factor(1 / G);
      Fix(model, 0, All);
      int modes = model.add(new LoadCaseCombination(0, 2) { swigCMemOwn = false });

      var vibe = new NaturalVibe(model, 1, 2, 100, 1e-8, 1, 1.0);
      var response = new Response(vibe);
      Assert.Equal(0, response.update(modes));
      var f = vibe.naturalFrequencies().ToList();

      double m = Gamma * A / G;
      double f1 = 1.875104 * 1.875104 * Math.Sqrt(E * Izz / (m * Math.Pow(L, 4))) / (2 * Math.PI);
      Assert.Equal(2, f.Count);
      Assert.InRange(f[0] / f1, 0.99, 1.01);
      Assert.InRange(f[1] / (f1 * Math.Sqrt(Iyy / Izz)), 0.99, 1.01);
      // the first mode bends about the weak axis: its tip moves along y
      Assert.InRange(Math.Abs(Disp(model, 20, 0)[1]), 0.999, 1.001);
      GC.KeepAlive(response);
    }

    // AnalyzeThII.solve: a cantilever under compression and a lateral tip load; the moment at its
    // foot grows from H L to H tan(kL) / k, about 1 / (1 - N / N_cr) times the first order one.
    // Past the critical load the iteration reports the structure's negative eigenvalues.
    [Fact]
    public void SecondOrderTheoryAmplifiesTheMomentOfACompressedCantilever()
    {
      const double L = 3, H = 1;
      double ncr = Math.PI * Math.PI * E * Izz / (4 * L * L);
      Func<double, Tuple<double, DeformThII>> footMoment = n =>
      {
        var model = Line(1, new[] { 0.0, 0, 0 }, new[] { L, 0, 0 }, 10);
        Fix(model, 0, All);
        Load(model, 10, -n, H, 0);
        var deform = new DeformThII(model, 0, 1e-12, 100);
        Assert.Equal(0, new Response(deform).update());
        double reaction = Math.Abs(model.boundaryCondition(5).reaction(0));
        // the section forces at the foot hold the reaction
        Assert.Equal(reaction, Math.Abs(model.element(0).interiorState(model, 0, 0).force_pri(5)), 6);
        return Tuple.Create(reaction, deform);
      };

      double n1 = 0.3 * ncr, k = Math.Sqrt(n1 / (E * Izz));
      var first = footMoment(0);
      var second = footMoment(n1);
      Assert.Equal(H * L, first.Item1, 6);
      Assert.True(second.Item2.converged());
      Assert.Equal(0, second.Item2.nNegEigenvalues());
      Assert.InRange(second.Item1 / (H * Math.Tan(k * L) / k), 0.995, 1.005);
      Assert.InRange(second.Item1 / first.Item1, 1.3, 1 / (1 - 0.3));

      var beyond = footMoment(1.5 * ncr).Item2;
      Assert.True(beyond.nNegEigenvalues() > 0);
    }

    static Model Cable(double a, double h0, double P)
    {
      var model = Line(1, new[] { -a, 0, 0 }, new[] { a, 0, 0 }, 2, truss: true);
      model.node(1).pos(new Vec3d(0, 0, -h0));
      Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
      Fix(model, 2, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
      Fix(model, 1, Node.DOF.y_t);
      Load(model, 1, 0, 0, -P);
      return model;
    }

    // Large displacements of membranes: a strip stretched by 20 % (prescribed displacements of one
    // end) pulls with the Green strain, P = E t b (s^2 - 1) / 2 * s, not with the linear E t b (s - 1).
    [Fact]
    public void MembraneStripStretchesWithItsGreenStrain()
    {
      const double t = 0.002, b = 0.5, s = 1.2;
      var model = new Model(1);
      var mat = new IsoMaterial(E, E / 2, E / 2, 0, 1e9, 1e9, Material.StrengthCriteria.mises, 1, 0);
      var cs = new Surface3DCroSec { swigCMemOwn = false };
      cs.addLayer(new Surface3DCroSecLayer(mat, t, false, 0, 0) { swigCMemOwn = false });
      model.add(cs);
      foreach (var p in new[] { new[] { 0.0, 0 }, new[] { 1.0, 0 }, new[] { 1.0, b }, new[] { 0.0, b } })
        model.add(new Node(p[0], p[1], 0) { swigCMemOwn = false });
      model.add(new TriMembrane3D(model, model.node(0), model.node(1), model.node(2), 0, new Vec3d(1, 0, 0)) { swigCMemOwn = false });
      model.add(new TriMembrane3D(model, model.node(0), model.node(2), model.node(3), 0, new Vec3d(1, 0, 0)) { swigCMemOwn = false });
      Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
      Fix(model, 3, Node.DOF.x_t, Node.DOF.z_t);
      Fix(model, 1, Node.DOF.z_t);
      Fix(model, 2, Node.DOF.z_t);
      foreach (int node in new[] { 1, 2 })
        model.add(new BoundaryCondition(node, Node.DOF.x_t, BoundaryCondition.BCType.disp, s - 1) { swigCMemOwn = false });

      var deform = new DeformBisec(model, 4, 1e-10, 30, 10, 1e-3, 10, true, false);
      Assert.Equal(0, new Response(deform).update());
      Assert.True(deform.converged());
      double pull = Enumerable.Range(0, model.numberOfBoundaryConditions())
        .Select(i => model.boundaryCondition(i)).Where(bc => bc.node_ind() != 0 && bc.node_ind() != 3 && bc.dof() == Node.DOF.x_t)
        .Sum(bc => bc.reaction(0));
      Assert.Equal(E * t * b * (s * s - 1) / 2 * s, pull, 6);
    }

    // CalculationFlow with AnalyzeThIIStep: second order steps merge only with steps of the same
    // options; a step that leaves out compressive normal forces stays first order under compression.
    [Fact]
    public void SecondOrderStepsOfOtherOptionsStayApartInAFlow()
    {
      const double L = 3;
      double n = 0.3 * Math.PI * Math.PI * E * Izz / (4 * L * L);
      var model = Line(3, new[] { 0.0, 0, 0 }, new[] { L, 0, 0 }, 6);
      Fix(model, 0, All);
      for (int lc = 0; lc < 3; lc++)
        Load(model, 6, -n, 1, 0, lc);
      int[] lccs = Enumerable.Range(0, 3).Select(lc => model.add(new LoadCaseCombination(lc, lc + 1) { swigCMemOwn = false })).ToArray();

      var flow = new CalculationFlow { swigCMemOwn = true };
      CalculationStep[] steps =
      {
        new DeformThIIStep(lccs[0], false, false, 0, false, 0, 1e-10, 50, 1),
        new DeformThIStep(new VectIndexes(new[] { lccs[1] }), false, 1),
        new DeformThIIStep(lccs[2], false, false, 0, true, 0, 1e-10, 50, 1),
      };
      foreach (var step in steps)
        step.swigCMemOwn = !flow.try_merge(step);
      Assert.True(flow.try_execute(new CalculationContext(model), new VectVec3dProjector()));

      double[] tip = Enumerable.Range(0, 3).Select(lc => Disp(model, 6, lc)[1]).ToArray();
      Assert.Equal(tip[1], tip[2], 12);
      Assert.InRange(tip[0] / tip[1], 1.3, 1.5);
    }

    // NonlinAnalyze_NewtonRaph.solve: a sagging cable of two bars under a load at its middle, in
    // load steps; every step converges to the sag of the displaced geometry.
    [Fact]
    public void CableInLargeDisplacementsConvergesInLoadSteps()
    {
      const double a = 1, h0 = 0.01, P = 100, tol = 1e-9;
      var model = Cable(a, h0, P);

      var deform = new DeformBisec(model, 5, tol, 30, 10, 1e-3, 10, true, false);
      Assert.Equal(0, new Response(deform).update());
      var steps = deform.solutionInfo().ToList();
      Assert.Equal(5, steps.Count);
      Assert.Equal(new[] { 0.2, 0.4, 0.6, 0.8, 1.0 }, steps.Select(s => Math.Round(s.load_fac, 12)));
      Assert.All(steps, s => Assert.True(s.overall_err < tol && s.n_iter > 0));

      Assert.Equal(-(Sag(a, h0, P) - h0), Disp(model, 1, 0)[2], 8);
      Assert.True(deform.converged());

      // NonlinAnalyze_DynamicRelax.solve: a straight cable, which has no stiffness across to
      // start Newton's iterations from, finds its sag by dynamic relaxation
      var straight = new DeformBisec(Cable(a, 0, P), 5, tol, 30, 10, 1e-3, 10, true, false);
      new Response(straight).update();
      Assert.False(straight.converged());
      var relaxed = Cable(a, 0, P);
      var relax = new DynamicRelax(relaxed, 5, 10, 30, tol, 10, 1e-3, true, 1.0, 1.0, false);
      Assert.Equal(0, new Response(relax).update());
      Assert.True(relax.converged());
      Assert.Equal(5, relax.solutionInfo().Count);
      Assert.Equal(-Sag(a, 0, P), Disp(relaxed, 1, 0)[2], 6);
    }

    // the sag h of two bars of span 2 a and initial sag h0 that holds P at their joint:
    // P = 2 N h / l with N = EA (l - L0) / L0
    static double Sag(double a, double h0, double P)
    {
      double L0 = Math.Sqrt(a * a + h0 * h0), lo = h0, hi = 1;
      for (int i = 0; i < 200; i++)
      {
        double h = (lo + hi) / 2, l = Math.Sqrt(a * a + h * h);
        if (2 * E * A * (l - L0) / L0 * h / l < P) lo = h; else hi = h;
      }
      return lo;
    }
  
    // NonlinAnalyze_ArcLength.solve and _NewtonRaph: a shallow two-bar arch loaded beyond its
    // limit load. Load steps stop at the limit point and say so; the arc length follows the path
    // through the snap and ends on the inverted branch at the full load.
    [Fact]
    public void ArcLengthFollowsAShallowArchThroughItsSnap()
    {
      const double h0 = 0.1, tol = 1e-8;
      double L0 = Math.Sqrt(1 + h0 * h0);
      // load that holds the apex at height h: P = -2 N h / l
      Func<double, double> load = h => { double l = Math.Sqrt(1 + h * h); return -2 * E * A * (l - L0) / L0 * h / l; };
      double pmax = Enumerable.Range(1, 999).Select(i => load(h0 * i / 1000)).Max(), P = 1.2 * pmax;
      Func<Model> arch = () =>
      {
        var model = Line(1, new[] { -1.0, 0, 0 }, new[] { 1.0, 0, 0 }, 2, truss: true);
        model.node(1).pos(new Vec3d(0, 0, h0));
        Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
        Fix(model, 2, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t);
        Fix(model, 1, Node.DOF.y_t);
        Load(model, 1, 0, 0, -P);
        return model;
      };

      var stepped = new DeformBisec(arch(), 4, tol, 30, 10, 1e-3, 10, true, false);
      new Response(stepped).update();
      Assert.False(stepped.converged());
      Assert.True(stepped.loadFactors().Last() < pmax / P);

      var model2 = arch();
      var arc = new ArcLength(model2, 500, tol, 30, 5, 10, 0.05, true);
      Assert.Equal(0, new Response(arc).update());
      Assert.True(arc.converged());
      var factors = arc.loadFactors().ToList();
      Assert.Equal(1.0, factors.Last(), 12);
      Assert.Contains(factors, f => f < 0);
      double lo = -1, hi = -h0;
      for (int i = 0; i < 200; i++)
      {
        double h = (lo + hi) / 2;
        if (load(h) > P) lo = h; else hi = h;
      }
      Assert.Equal(lo - h0, Disp(model2, 1, 0)[2], 6);
    }

    // LargeDeform: form finding in increments of updated geometry, scaled to a target deflection;
    // the found form is a model of its own.
    [Fact]
    public void FormFinderReachesTheTargetDeflection()
    {
      var model = Line(1, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, 8);
      Fix(model, 0, All);
      Load(model, 8, 0, 0, -1);
      var finder = new FormFinder(model, 5);
      finder.targetDeflection(1.0);
      var form = finder.findForm();
      Assert.InRange(finder.maxTotDeflection(), 0.99, 1.01);
      Assert.Equal(0.0, model.node(8).z(), 12);
      Assert.True(form.node(8).z() < -0.9 && form.node(8).x() < 4);
      GC.KeepAlive(finder);
    }

    // Imperfection (Loads.Beam): a bow imperfection of a pinned column acts only in second order
    // theory, where the column bends out by about e0 N / (N_cr - N).
    [Fact]
    public void BowImperfectionBendsACompressedColumnInSecondOrderOnly()
    {
      const double L = 4, e0 = L / 300;
      double ncr = Math.PI * Math.PI * E * Izz / (L * L), n = 0.5 * ncr;
      var model = Line(1, new[] { 0.0, 0, 0 }, new[] { L, 0, 0 }, 8);
      Fix(model, 0, Node.DOF.x_t, Node.DOF.y_t, Node.DOF.z_t, Node.DOF.x_r);
      Fix(model, 8, Node.DOF.y_t, Node.DOF.z_t);
      Load(model, 8, -n, 0, 0);
      for (int i = 0; i < 8; i++)
      {
        // each element carries the curvature of a parabolic bow of the whole column (8 e0 / L^2)
        var bow = new GeometricImperfection(0, 0, 8 * e0 / (L * L), 0) { swigCMemOwn = false };
        model.element(i).add(bow, new VectIndexes(new[] { 0 }), new VectReal(new[] { 1.0 }));
      }

      new Response(new Deform(model)).update();
      Assert.Equal(0, Disp(model, 4, 0)[1], 12);
      new Response(new DeformThII(model, 0, 1e-12, 100)).update();
      Assert.InRange(Math.Abs(Disp(model, 4, 0)[1]) / (e0 * n / (ncr - n)), 0.97, 1.05);
    }

    // BucklingLength: the chain of straight elements between supports and kinks, unless the
    // element has its own.
    [Fact]
    public void BucklingLengthsSpanStraightChainsBetweenSupports()
    {
      var model = Line(1, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, 4);
      model.add(new Node(4, 0, 3) { swigCMemOwn = false });
      model.add(new Beam3D(model, model.node(4), model.node(5), 0, 0, 1, null, null, 2.5, 0, 0) { swigCMemOwn = false });
      Fix(model, 0, All);
      Fix(model, 2, Node.DOF.y_t);

      var bkl = new BucklingLength(model);
      Assert.Equal(new[] { 2.0, 2.0, 2.0, 2.0, 2.5 }, bkl.bklLengthY().Select(v => Math.Round(v, 9)));
      Assert.Equal(3.0, bkl.bklLengthZ(4), 9);
    }
  }
}
