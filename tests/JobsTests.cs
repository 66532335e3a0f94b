using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.Algorithms;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xunit;
using static Quadaria.Tests.CoreModel;
using Model = Quadaria.Models.Model;

namespace Quadaria.Tests
{
  // Jobs of the core as their components call them (behind the licence checks): principal moment
  // lines, large-deformation membranes, the calculation flow of second-order steps, the bow
  // imperfection, the buckling lengths the checks read, the displacement-target optimiser and
  // BESO on a selection without volume.
  public class JobsTests
  {
    public JobsTests() => PluginAssembly.Resolve();

    // PrincipalMomentLines.solve: a plate turned by 30 degrees about z (its element axes stay
    // global x and y) bent by opposite moments m at its short edges, held statically determinate:
    // the curvature is k along the plate and -nu k across it, without twist, so the first
    // principal curvature line from a source runs along the plate from edge to edge, the second
    // across.
    [Fact]
    public void MomentLinesFollowThePrincipalCurvaturesOfABentPlate()
    {
      const int nx = 8, ny = 4;
      double L = 4, B = 2, m = 0.1, angle = Math.PI / 6;
      Vector3 u = new Vector3(Math.Cos(angle), Math.Sin(angle), 0), v = new Vector3(-Math.Sin(angle), Math.Cos(angle), 0);
      Func<double, double, Point3> at = (s, t) => new Point3(0, 0, 0) + u * s + v * t;
      var shells = Plate(nx, ny, (s, t) => at(L * s, B * t), out _);
      var loads = new List<Load>();
      for (int j = 0; j <= ny; j++)
        foreach (var (s, sign) in new[] { (0.0, -1.0), (L, 1.0) })
          loads.Add(new PointLoad(at(s, B * j / ny), new Vector3(0, 0, 0), v * (sign * m * B / ny * (j == 0 || j == ny ? 0.5 : 1)), "LC0", false));
      var supports = new[]
      {
        Support(at(0, 0), new[] { true, true, true, false, false, false }),
        new Support(at(0, B), new[] { true, false, true, false, false, false }, new Plane3(at(0, B), u, v)),
        Support(at(L, 0), new[] { false, false, true, false, false, false }),
      };
      var model = Analyse(Assemble(shells.Cast<BuilderElement>(), supports, loads));
      var lc = model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases.First();
      var source = new List<Line3> { new Line3(at(1.3, 0.7) + new Vector3(0, 0, 1), at(1.3, 0.7) - new Vector3(0, 0, 1)) };

      PrincipalMomentLines.solve(model, lc, source, 0.1, 0.1, 500, _ => { }, CancellationToken.None, out var lines);

      Func<Point3, double> S = p => (p - new Point3(0, 0, 0)) * u, T = p => (p - new Point3(0, 0, 0)) * v;
      Func<int, List<Point3>> points = k => lines[k][0].SelectMany(path => path).SelectMany(l => new[] { l.PointAtStart, l.PointAtEnd }).ToList();
      var first = points(0);
      Assert.All(first, p => Assert.Equal(0.7, T(p), 6));
      Assert.Equal(L, first.Max(S) - first.Min(S), 6);
      var second = points(1);
      Assert.All(second, p => Assert.Equal(1.3, S(p), 6));
      Assert.Equal(B, second.Max(T) - second.Min(T), 6);
    }

    // NonlinAnalyze_NewtonRaph.solve on membranes (shells without bending, as MeshToShell makes
    // them): a strip pulled to lambda = 0.2 of its length carries the Green strain
    // E = lambda + lambda^2 / 2 and the force per width (1 + lambda) E t (lambda + lambda^2 / 2),
    // its sides free to contract.
    [Fact]
    public void MembraneStretchesByItsGreenStrain()
    {
      const int nx = 4, ny = 2;
      double L = 2, B = 1, lambda = 0.2;
      var membranes = Plate(nx, ny, (s, t) => new Point3(L * s, B * t, 0), out Mesh3 mesh, false);
      var layer = ((CroSec_Shell)membranes[0].crosec).elem_crosecs.DefaultItem.Layers[0];
      double F = B * (1 + lambda) * layer.material.E(0) * layer.height * (lambda + lambda * lambda / 2);
      var supports = mesh.Vertices.Select(p => Support(p, new[] { p.X == 0, p.X == 0 && p.Y == 0, true, false, false, false }));
      var loads = Enumerable.Range(0, ny + 1).Select(j => (Load)Load(new Point3(L, B * j / ny, 0), new Vector3(F / ny * (j == 0 || j == ny ? 0.5 : 1), 0, 0)));
      var model = Assemble(membranes, supports, loads);

      NonlinAnalyze_NewtonRaph.solveLicensed(model, 5, 10, 50, 1e-10, 10, 1e-3, out _, out _, out _, out _, out Model stretched);

      Assert.Equal(lambda * L, Translation(stretched, new Point3(L, B / 2, 0)).X, 6);
    }

    // Analyze.solve with two second-order combinations of the same options beside a first-order
    // one (as the ThII analysis option makes them): the flow keeps the second-order steps apart,
    // so each cantilever's foot moment grows with its own compression, H tan(kL) / k; the maximum
    // displacements come back in the order of the combinations.
    [Fact]
    public void SecondOrderStepsOfAFlowKeepTheirOwnNormalForces()
    {
      double L = 3, H = 1;
      var tip = new Point3(L, 0, 0);
      var elems = Beams(new Point3(0, 0, 0), tip, 10);
      var cs = Section(Assemble(elems, new[] { Support(new Point3(0, 0, 0), Fixed) }, new Load[0]));
      double EI = cs.material.E(0) * cs.Iyy, ncr = Math.PI * Math.PI * EI / (4 * L * L);
      var shares = new[] { 0.0, 0.2, 0.5 };
      var loads = new List<Load>();
      for (int i = 0; i < 3; i++)
        loads.Add(Load(tip, new Vector3(-shares[i] * ncr, 0, -H), "LC" + i));
      loads.Add(new BuilderLoadCaseOptions("LC1", false, true, false, false, 1e-10, 100));
      loads.Add(new BuilderLoadCaseOptions("LC2", false, true, false, false, 1e-10, 100));
      var model = Assemble(elems, new[] { Support(new Point3(0, 0, 0), Fixed) }, loads);

      Quadaria.Algorithms.Analyze.solveLicensed(model, new[] { "LC0", "LC1", "LC2" }, out var maxDisp, out _, out _, out Model analysed, out _);

      for (int i = 0; i < 3; i++)
      {
        BeamForces.solve(analysed, new List<string> { "B" }, new List<Guid>(), "LC" + i, new List<double> { 0 },
          out _, out var moments, out _, out _, out List<int?> _);
        double k = Math.Sqrt(shares[i] * ncr / EI), expected = i == 0 ? H * L : H * Math.Tan(k * L) / k;
        Assert.InRange(Math.Abs(moments[0][0][0].Y) / expected, 0.99, 1.01);
        Assert.Equal(Translation(analysed, tip, "LC" + i).Length, maxDisp[i], 9);
      }
    }

    // An imperfection load (as the beam load component's imperfection unit makes it) with the bow
    // e0 = L / 300 of a pinned column, kappa0 = 8 e0 / L^2, under second order: the bow acts as
    // the lateral load q = 8 N e0 / L^2, and the moment at midspan is q / k^2 (sec(kL/2) - 1); the
    // beams' own moments include the share of that load between their ends.
    [Fact]
    public void BowImperfectionActsAsItsEquivalentLoad()
    {
      double L = 4, e0 = L / 300;
      var end = new Point3(L, 0, 0);
      var elems = Beams(new Point3(0, 0, 0), end, 8);
      var supports = new[] { Support(new Point3(0, 0, 0), new[] { true, true, true, true, false, false }),
        Support(end, new[] { false, true, true, false, false, false }) };
      var cs = Section(Assemble(elems, supports, new Load[0]));
      double EI = cs.material.E(0) * cs.Iyy, N = 0.3 * Math.PI * Math.PI * EI / (L * L), kappa = 8 * e0 / (L * L);
      var model = Analyse(Assemble(elems, supports, new Load[]
      {
        Load(end, new Vector3(-N, 0, 0)),
        new Imperfection(new List<string> { "B" }, new List<Guid>(), new Vector3(0, 0, 0), new Vector3(0, kappa, 0), "LC0"),
        new BuilderLoadCaseOptions("LC0", false, true, false, false, 1e-10, 100)
      }));

      BeamForces.solve(model, new List<string> { "B" }, new List<Guid>(), "LC0", new List<double> { 0 },
        out _, out var moments, out _, out _, out List<int?> _);
      double k = Math.Sqrt(N / EI), q = 8 * N * e0 / (L * L);
      Assert.InRange(moments.Max(m => Math.Abs(m[0][0].Y)) / (q / (k * k) * (1 / Math.Cos(k * L / 2) - 1)), 0.995, 1.005);  // the shear adds 0.2 %
    }

    // The buckling lengths that the EC3 check reads (UtilChecker, as the utilisation component
    // calls it, members that can buckle): a cantilever buckles over 2 L, a pinned column over L,
    // so a compressed cantilever of length L is used as much as a pinned column of length 2 L,
    // each in four beams, and more than by its section alone.
    [Fact]
    public void CantileverBucklesOverTwiceItsLength()
    {
      double L = 3, N = 20;
      CroSec_Beam cs = null;
      Func<bool, double> utilisation = cantilever =>
      {
        double length = cantilever ? L : 2 * L;
        var end = new Point3(length, 0, 0);
        var supports = cantilever ? new[] { Support(new Point3(0, 0, 0), Fixed) }
          : new[] { Support(new Point3(0, 0, 0), new[] { true, true, true, true, false, false }), Support(end, new[] { false, true, true, false, false, false }) };
        var model = Analyse(Assemble(Beams(new Point3(0, 0, 0), end, 4), supports, new[] { Load(end, new Vector3(-N, 0, 0)) }));
        model.fe2model();
        cs = Section(model);
        var checker = new EC3_Beam_CheckerBuilder(3, 1.0, "LC0", null, null, null, true, 1.0, 1.0, 1.0, true, true, true, false);
        Quadaria.CroSecChecker.UtilChecker.Check1DElements(model, new List<CheckerBuilder> { checker }, new List<string> { "B" }, new List<Guid>(),
          false, out List<List<UtilizationResults_Item>> util, out _);
        return util.SelectMany(u => u).Max(u => u.Utilization);
      };
      double pinned = utilisation(false);
      Assert.True(pinned > 2 * N / (cs.A * cs.material.ft()));  // buckling governs
      Assert.Equal(pinned, utilisation(true), 9);
    }

    // OptiCroSec behind its licence check, with the arguments of the displacement-target
    // optimisation (OptiCroSec_Deformation: no utilisation target): of a family of three tubes the
    // cantilever gets the lightest whose tip deflection P L^3 / (3 E I) (+ P L / (G Az)) stays
    // within the target, given as a length or as a vector along the deflection as long as the
    // target (the component's direction targets, with no length target).
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DisplacementTargetPicksTheLightestStiffEnoughTube(bool asVector)
    {
      double L = 2, P = 1;
      var tubes = new[] { 10.0, 20.0, 40.0 }
        .Select(d => (CroSec)new CroSec_Circle("T", "T" + d, "", null, FemMaterial.defaultSteel(), d, 0.5)).ToList();
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(L, 0, 0)) { id = "B", crosec = tubes[0] };
      var model = Assemble(new[] { beam }, new[] { Support(new Point3(0, 0, 0), Fixed) },
        new[] { Load(new Point3(L, 0, 0), new Vector3(0, 0, -P)) });
      var deflections = tubes.Cast<CroSec_Beam>().Select(cs => P * L * L * L / (3 * cs.material.E(0) * cs.Iyy)
        + (cs.Az > 0 ? P * L / (cs.material.G12() * cs.Az) : 0)).ToList();
      double target = Math.Sqrt(deflections[0] * deflections[1]);

      var directions = asVector ? new List<Vector3> { new Vector3(0, 0, -target) } : new List<Vector3>();
      OptiCroSec.solveLicensed(model, 3, true, new List<string>(), new[] { "LC0" }, new List<string>(), 0, 5, 2,
        asVector ? -1 : target, 0.01, directions, new List<Vector3>(), 0.0, 1.0, new List<string> { "B" }, new List<string>(), tubes,
        1.0, 1.0, false, out var maxDisp, out _, new MessageLogger(), out _, out _, out _, out Model optimised);

      Assert.Equal("T20", optimised.elems[0].crosec.name);
      Assert.Equal(deflections[1], maxDisp[0], 6);
    }

    // BESOBeam.solve on a selection of shells alone: BESO leaves membranes out, so the structure
    // it designs has no volume and it stops with that message.
    [Fact]
    public void BesoOfShellsAloneHasNoVolume()
    {
      var shells = Plate(2, 2, (s, t) => new Point3(s, t, 0), out Mesh3 mesh);
      var model = Assemble(shells, mesh.Vertices.Select(p => Support(p, Fixed)), new[] { Load(new Point3(1, 1, 0), new Vector3(0, 0, -1)) });

      var error = Assert.Throws<Exception>(() => BESOBeam.solveLicensed(model, new List<string> { "" }, new List<string>(), new List<string>(),
        0.5, 3, 10, 1, 1, 0, 0, 0, 0, 0, 0.0001, _ => { }, CancellationToken.None, out _, out _, out _, out _, out _));
      Assert.Contains("no volume", error.Message);
    }
  }
}
