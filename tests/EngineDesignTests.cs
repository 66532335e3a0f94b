using System;
using System.Collections.Generic;
using System.Linq;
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
  }
}
