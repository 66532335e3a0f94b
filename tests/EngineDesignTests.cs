using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.Algorithms;
using Quadaria.Algorithms.CroSecOpti;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Xunit;
using static Quadaria.Tests.CoreModel;

namespace Quadaria.Tests
{
  // Design and optimisation as their components reach them: the EC3 checker of the utilisation,
  // the cross-section optimisation, BESO and the tension/compression eliminator.
  public class EngineDesignTests
  {
    // The utilisation component's check (UtilChecker with the EC3 beam checker): at the foot of
    // a cantilever under tension N and a tip load P, sigma / f_y = (N / A + P L / W_el) / f_y.
    [Fact]
    public void BeamUtilisationIsStressOverYield()
    {
      double L = 2, N = 50, P = 2;
      var tip = new Point3(L, 0, 0);
      var model = Analyse(Assemble(Beams(new Point3(0, 0, 0), tip, 1),
        new[] { Support(new Point3(0, 0, 0), Fixed) }, new[] { Load(tip, new Vector3(N, 0, -P)) }));
      model.fe2model();

      var checker = new EC3_Beam_CheckerBuilder(3, 1.0, "LC0", null, null, null, true, 1.0, 1.0, 1.0, true, true, false, false);
      Quadaria.CroSecChecker.UtilChecker.Check1DElements(model, new List<CheckerBuilder> { checker }, new List<string> { "B" }, new List<Guid>(),
        false, out List<List<UtilizationResults_Item>> util, out _);

      var cs = Section(model);
      double sigma = N / cs.A + P * L / Math.Min(Math.Abs(cs.Wely_z_pos), Math.Abs(cs.Wely_z_neg));
      Assert.Equal(sigma / cs.material.ft(), util[0].Max(u => u.Utilization), 6);
    }
    // The EC3 shear resistance Vpl,Rd = Av (fy / sqrt 3) / gammaM0 (EN 1993-1-1 6.2.6): a cantilever
    // of the default tube and of a box under a lateral tip load shows a Vy utilisation 1.1 times as
    // large with gammaM0 1.1 as with 1.0.
    [Fact]
    public void ShearUtilisationTakesGammaM0()
    {
      var tip = new Point3(1, 0, 0);
      var box = new CroSec_Box("RHS", "RHS 200x100", "", null, null, 20, 10, 10, 0.8, 0.8, 0.8, 0);
      foreach (var crosec in new CroSec[] { null, box })
      {
        var beams = Beams(new Point3(0, 0, 0), tip, 1);
        if (crosec != null)
          ((BuilderBeam)beams[0]).crosec = crosec;
        var model = Analyse(Assemble(beams, new[] { Support(new Point3(0, 0, 0), Fixed) }, new[] { Load(tip, new Vector3(0, 10, 0)) }));
        model.fe2model();
        Func<double, double> utilVy = gammaM0 =>
        {
          var checker = new EC3_Beam_CheckerBuilder(3, 1.0, "LC0", null, null, null, true, gammaM0, 1.0, 1.0, true, true, false, false);
          Quadaria.CroSecChecker.UtilChecker.Check1DElements(model, new List<CheckerBuilder> { checker }, new List<string> { "B" }, new List<Guid>(),
            false, out List<List<UtilizationResults_Item>> util, out _);
          return util[0].Max(u => u.util_Vy);
        };
        Assert.Equal(1.1 * utilVy(1.0), utilVy(1.1), 9);
      }
    }
    // The shell utilisation component's check (UtilChecker with the default 2D stress checker): a
    // plate pulled along its length carries sigma = F / (t B) alone, von Mises over f_y in every
    // face.
    [Fact]
    public void ShellUtilisationIsVonMisesOverYield()
    {
      var model = EngineGeometryTests.PulledPlate();
      model.fe2model();

      Quadaria.CroSecChecker.UtilChecker.Check2DElements(model, new List<CheckerBuilder> { new Stress_Elem2D_CheckerBuilder("LC0", null, null, null, false, true) },
        new List<string> { "" }, new List<Guid>(), false, out List<List<UtilizationResults_Item>> util, out _);

      var layer = ((CroSec_Shell)model.elems[0].crosec).elem_crosecs.DefaultItem.Layers[0];
      double expected = 1 / (layer.height * 2) / layer.material.ft();
      var faces = Assert.Single(util);
      Assert.Equal(64, faces.Count);
      Assert.All(faces, face => Assert.InRange(face.Utilization / expected, 0.999, 1.001));
    }

    // CroSecOpti_Utilisation.solve (the optimisation component's path): a cantilever's section
    // comes from a family of three tubes; the optimiser takes the lightest one within the target
    // utilisation, and a larger one for a larger load.
    [Theory]
    [InlineData(1.0, "T10")]
    [InlineData(10.0, "T20")]
    public void OptimiserPicksALargerSectionForALargerLoad(double P, string expected)
    {
      var tubes = new[] { 10.0, 20.0, 40.0 }
        .Select(d => (CroSec)new CroSec_Circle("T", "T" + d, "", null, FemMaterial.defaultSteel(), d, 0.5)).ToList();
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(2, 0, 0)) { id = "B", crosec = tubes[0] };
      var model = Assemble(new[] { beam }, new[] { Support(new Point3(0, 0, 0), Fixed) },
        new[] { Load(new Point3(2, 0, 0), new Vector3(0, 0, -P)) });

      var checker = new EC3_Beam_CheckerBuilder(3, 1.0, "LC0", null, null, null, true, 1.0, 1.0, 1.0, true, true, false, false);
      CroSecOpti_Utilisation.solve(model, new[] { checker }, new[] { "B" }, tubes, 1.0, 5, 0.1,
        out _, out _, out _, new MessageLogger(), out Model optimised);

      Assert.Equal(expected, optimised.elems[0].crosec.name);
    }
    // The optimiser's section families (CroSecFamilyFactory.Add): a family gives the engine
    // material of the steel its tubes are made of.
    [Fact]
    public void SectionFamilyGivesTheMaterialOfItsSections()
    {
      var steel = FemMaterial.defaultSteel();
      var factory = new CroSecFamilyFactory();
      factory.Add(new[] { new CroSec_Circle("T", "T10", "", null, steel, 10, 0.5) });
      Assert.Equal(steel.E(0), factory.Crosec1DFamilies["T"].GetMaterial(steel).E(), 6);
    }

    // A checker made by its plugin from parameters that leave out the sampling settings (a
    // plugin's set not built on PluginParametersElement1D) takes the builder's fallback of 3.
    [Fact]
    public void CheckerWithoutSamplingParametersTakesTheFallback()
    {
      var checker = new EC3_Beam_CheckerPlugin().CreateBuilder(new CheckerBuilder_Params("LC0"), new PluginParameters());
      Assert.Equal(3, ((CheckerBuilderElement1D)checker).NSamples);
    }
    // BESOBeam.solve (the BESO component's path): on a square with both diagonals between two
    // supports and a load at a free corner, the designer keeps the direct load path (the chord and
    // the diagonal to the load), stops at the target share of the mass and weighs the active groups.
    [Fact]
    public void BesoKeepsTheLoadPathAtTheTargetMass()
    {
      Point3 a = new Point3(0, 0, 0), b = new Point3(0, 0, 1), c = new Point3(1, 0, 0), d = new Point3(1, 0, 1);
      var bars = new[] { new[] { a, c }, new[] { b, c }, new[] { b, d }, new[] { c, d }, new[] { a, d } }
        .Select(p => (BuilderElement)new BuilderBeam(p[0], p[1]) { id = "T", bending_stiff = false }).ToList();
      var inPlane = new[] { false, true, false, false, false, false };
      var model = Assemble(bars,
        new[] { Support(a, Pinned), Support(b, Pinned), Support(c, inPlane), Support(d, inPlane) },
        new[] { Load(c, new Vector3(0, 0, -10)) });

      BESOBeam.solveLicensed(model, new List<string> { "T" }, new List<string>(), new List<string>(), 0.45, 3, 10,
        1, 1, 0, 0, 0, 0, 0, 0.0001, _ => { }, CancellationToken.None,
        out List<List<bool>> history, out List<bool> active, out List<double> weights, out _, out Model designed);

      var kept = designed.elems.Where(e => e.IsActive).Select(e => designed.elems.IndexOf(e)).ToList();
      Assert.Equal(new[] { 0, 1 }, kept);
      // the chord and the diagonal are (1 + sqrt 2) / (3 + 2 sqrt 2) = 0.41 of the mass
      Func<ModelElement, double> length = e => designed.nodes[e.node_inds[0]].pos.DistanceTo(designed.nodes[e.node_inds[1]].pos);
      Assert.InRange(designed.elems.Where(e => e.IsActive).Sum(length) / designed.elems.Sum(length), 0.40, 0.45);
      Assert.InRange(history.Count, 3, 10);
      Assert.Equal(active, history.Last());
      // Weights: the weight of each active group (here each bar), in descending order
      Assert.Equal(2, weights.Count);
      Assert.All(weights, w => Assert.True(w > 0));
      Assert.Equal(weights.OrderByDescending(w => w), weights);
    }
    // TenComEliminator.solve (the component's path): of the two diagonals of a braced panel under
    // a horizontal load, the one in compression is switched off as a tension-only member (or, with
    // compression surviving, the one in tension); the other then carries the whole shear, H sqrt 2.
    // The members' normal forces come from ModelElementStraightLine.resultantCroSecForces.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DiagonalLoadedTheUnwantedWayIsSwitchedOff(bool compressionSurvives)
    {
      double H = 10;
      Point3 a = new Point3(0, 0, 0), b = new Point3(0, 0, 1), c = new Point3(1, 0, 0), d = new Point3(1, 0, 1);
      var bars = new[] { new[] { a, b }, new[] { c, d }, new[] { b, d }, new[] { a, d }, new[] { b, c } }
        .Select((p, i) => (BuilderElement)new BuilderBeam(p[0], p[1]) { id = i < 3 ? "F" : "D" + i, bending_stiff = false }).ToList();
      var inPlane = new[] { false, true, false, false, false, false };
      var model = Analyse(Assemble(bars,
        new[] { Support(a, Pinned), Support(c, Pinned), Support(b, inPlane), Support(d, inPlane) },
        new[] { Load(b, new Vector3(H, 0, 0)) }));

      TenComEliminator.solveLicensed(model, 5, new List<string> { "D3", "D4" }, "LC0", compressionSurvives, _ => { },
        CancellationToken.None, out _, out List<bool> active, out Model eliminated);

      // A-D pulls, B-C pushes
      Assert.Equal(new[] { true, true, true, compressionSurvives == false, compressionSurvives }, active);
      string left = compressionSurvives ? "D4" : "D3";
      BeamForces.solve(eliminated, new List<string> { left }, new List<Guid>(), "LC0", new List<double> { 0.5 },
        out var forces, out _, out _, out _, out List<int?> _);
      double expected = (compressionSurvives ? -1 : 1) * H * Math.Sqrt(2);
      Assert.InRange(forces[0][0][0].X / expected, 0.999, 1.001);  // the last analysis is of second order
    }
  }
}
