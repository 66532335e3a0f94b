using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Algorithms;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Xunit;
using static Quadaria.Tests.CoreModel;

namespace Quadaria.Tests
{
  // Analyses beyond first order as their components reach them (behind the licence check):
  // Buckling, NaturalVibes, second order through the load case options, NonlinAnalyze.
  public class EngineDynamicsTests
  {
    // Buckling.solve on a pinned column under its axial load: the first factor is Euler's
    // N_E = pi^2 E I / L^2 (with shear, N_E / (1 + N_E / (G A_z))) over the load.
    [Fact]
    public void PinnedColumnBucklesAtEulersLoad()
    {
      double L = 5, P = 10;
      var top = new Point3(0, 0, L);
      var model = Assemble(Beams(new Point3(0, 0, 0), top, 10),
        new[] { Support(new Point3(0, 0, 0), new[] { true, true, true, false, false, true }),
          Support(top, new[] { true, true, false, false, false, false }) },
        new[] { Load(top, new Vector3(0, 0, -P)) });
      model = Analyse(model);

      Buckling.solveLicensed(model, 1, 2, new List<string> { "LC0" }, 100, 1e-8, 1,
        out List<double> factors, out Model buckled, out _);

      var cs = Section(model);
      double euler = Math.PI * Math.PI * cs.material.E(0) * Math.Min(cs.Iyy, cs.Izz) / (L * L);
      if (cs.Az > 0) euler /= 1 + euler / (cs.material.G12() * cs.Az);
      Assert.InRange(factors[0] * P / euler, 0.999, 1.005);
    }
    // NaturalVibes.solve on a cantilever with the masses of its own weight: the first frequency is
    // 1.875^2 sqrt(E I / (m L^4)) / (2 pi), about the weak axis.
    [Fact]
    public void CantileverVibratesAtItsFirstBendingFrequency()
    {
      double L = 4;
      var model = Assemble(Beams(new Point3(0, 0, 0), new Point3(L, 0, 0), 20),
        new[] { Support(new Point3(0, 0, 0), Fixed) }, new Load[0]);

      NaturalVibes.solveLicensed(model, 1, 1, false, new List<string>(), 100, 1e-8, new List<double>(),
        EigenShapesScalingType.mass_normalized, out List<double> f, out _, false, out _, out _, out _, out _);

      var cs = Section(model);
      double m = cs.material.gamma() * cs.A / 9.81;
      double f1 = 1.875104 * 1.875104 * Math.Sqrt(cs.material.E(0) * Math.Min(cs.Iyy, cs.Izz) / (m * Math.Pow(L, 4))) / (2 * Math.PI);
      Assert.InRange(f[0] / f1, 0.99, 1.01);
    }
  }
}
