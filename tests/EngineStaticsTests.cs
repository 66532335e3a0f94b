using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xunit;
using static Quadaria.Tests.CoreModel;

namespace Quadaria.Tests
{
  // Linear-elastic statics as Analyze.solve runs them behind its licence check: the model
  // assembled by the core (AssembleModel), analysed, the results read back through the core's
  // result classes, against hand formulas.
  public class EngineStaticsTests
  {
    static Vector3 Translation(Model model, int node)
    {
      NodeDisplacements.solve(model, "LC0", new List<int> { node }, out var trans, out _, out _, out _, out _);
      return trans[0][0];
    }

    // A cantilever under a tip load: deflection P L^3/(3 E I) (plus P L/(G Az) of shear), moment
    // P L at the clamped end, and a reaction that balances the load.
    [Fact]
    public void CantileverDeflectsAndBendsAsBeamTheorySays()
    {
      double L = 4, P = 10;
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(L, 0, 0));
      var model = Analyse(Assemble(new List<BuilderElement> { beam },
        new List<Support> { Support(new Point3(0, 0, 0), Fixed) },
        new List<Load> { Load(new Point3(L, 0, 0), new Vector3(0, 0, -P)) }));

      var cs = (CroSec_Beam)model.elems[0].crosec;
      double E = cs.material.E(0), G = cs.material.G12();
      double expected = P * L * L * L / (3 * E * cs.Iyy) + (cs.Az > 0 ? P * L / (G * cs.Az) : 0);
      int tip = model.nodes.FindIndex(n => n.pos.DistanceTo(new Point3(L, 0, 0)) < 1e-9);
      Assert.Equal(-expected, Translation(model, tip).Z, 6);

      var lcs = model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases;
      var root = new StateElement1D(model, lcs, (ModelElementStraightLine)model.elems[0], 0.0, true);
      Assert.Equal(P * L, Math.Abs(root.GetResult(Element1DOption.My, out _).First()), 6);

      Reaction.solve(model, "LC0", new List<int>(), out _, out _, out _, out var sumForces, out _, out _, out _);
      Assert.Equal(P, sumForces[0].Z, 6);
    }

    // A two-bar truss under a load at its apex: each bar carries P/(2 sin 45°) in compression.
    [Fact]
    public void TrussBarsCarryTheLoadByStatics()
    {
      double P = 10;
      var left = new BuilderBeam(new Point3(0, 0, 0), new Point3(1, 0, 1)) { bending_stiff = false };
      var right = new BuilderBeam(new Point3(2, 0, 0), new Point3(1, 0, 1)) { bending_stiff = false };
      var model = Analyse(Assemble(new List<BuilderElement> { left, right },
        new List<Support>
        {
          Support(new Point3(0, 0, 0), Pinned), Support(new Point3(2, 0, 0), Pinned),
          Support(new Point3(1, 0, 1), new[] { false, true, false, false, false, false })
        },
        new List<Load> { Load(new Point3(1, 0, 1), new Vector3(0, 0, -P)) }));

      var lcs = model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases;
      foreach (var bar in model.elems.Cast<ModelElementStraightLine>())
      {
        var mid = new StateElement1D(model, lcs, bar, 0.5, true);
        Assert.Equal(-P / (2 * Math.Sin(Math.PI / 4)), mid.GetResult(Element1DOption.Nx, out _).First(), 6);
      }
    }

    // A simply supported square plate (side a, thickness t) under a uniform load q, applied as
    // nodal loads: the centre deflects 0.00406 q a^4 / D (Kirchhoff plate, nu = 0.3).
    [Fact]
    public void SquarePlateDeflectsAsKirchhoffTheorySays()
    {
      int n = 12;
      double a = 4, q = 5, h = a / n;
      var mesh = new Mesh3();
      for (int j = 0; j <= n; j++)
        for (int i = 0; i <= n; i++)
          mesh.AddVertex(new Point3(i * h, j * h, 0));
      for (int j = 0; j < n; j++)
        for (int i = 0; i < n; i++)
        {
          int v = j * (n + 1) + i;
          mesh.AddFace(new Face3(v, v + 1, v + n + 2));
          mesh.AddFace(new Face3(v, v + n + 2, v + n + 1));
        }
      MeshToShell.solve(new List<Point3>(), new List<Mesh3> { mesh }, 0.005, new List<string>(), new List<System.Drawing.Color>(),
        new List<CroSec>(), true, new GuidGenerator(1), out _, out List<BuilderShell> shells, out _);

      var supports = new List<Support>();
      var loads = new List<Load>();
      for (int j = 0; j <= n; j++)
        for (int i = 0; i <= n; i++)
        {
          var p = new Point3(i * h, j * h, 0);
          bool edgeI = i == 0 || i == n, edgeJ = j == 0 || j == n;
          if (edgeI || edgeJ)
            supports.Add(Support(p, new[] { true, true, true, false, false, i == 0 && j == 0 }));
          else
            loads.Add(Load(p, new Vector3(0, 0, -q * h * h)));
        }
      var model = Analyse(Assemble(shells.Cast<BuilderElement>().ToList(), supports, loads));

      var layer = ((CroSec_Shell)model.elems[0].crosec).elem_crosecs.DefaultItem.Layers[0];
      double E = layer.material.E(0), nu = E / (2 * layer.material.G12()) - 1, t = layer.height;
      double D = E * t * t * t / (12 * (1 - nu * nu));
      int centre = model.nodes.FindIndex(node => node.pos.DistanceTo(new Point3(a / 2, a / 2, 0)) < 1e-9);
      double expected = 0.00406 * q * a * a * a * a / D;
      Assert.InRange(-Translation(model, centre).Z / expected, 0.97, 1.03);
    }

    // A simply supported beam under a uniform element load q: midspan moment q L^2/8, deflection
    // 5 q L^4/(384 E I) (plus q L^2/(8 G Az) of shear).
    [Fact]
    public void UniformElementLoadOnASimplySupportedBeam()
    {
      double L = 4, q = 2;
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(L, 0, 0)) { id = "B" };
      var load = new DistributedForce(new List<string> { "B" }, new List<Guid>(), "LC0", LoadOrientation.global,
        new Vector3(0, 0, -1), new List<double> { 0, 1 }, new List<double> { q, q });
      var model = Analyse(Assemble(new List<BuilderElement> { beam },
        new List<Support>
        {
          Support(new Point3(0, 0, 0), new[] { true, true, true, true, false, false }),
          Support(new Point3(L, 0, 0), new[] { false, true, true, false, false, false })
        },
        new List<Load> { load }));

      var cs = (CroSec_Beam)model.elems[0].crosec;
      double E = cs.material.E(0), G = cs.material.G12();
      var lcs = model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases;
      var mid = new StateElement1D(model, lcs, (ModelElementStraightLine)model.elems[0], 0.5, true);
      Assert.Equal(q * L * L / 8, Math.Abs(mid.GetResult(Element1DOption.My, out _).First()), 6);
      double w = 5 * q * L * L * L * L / (384 * E * cs.Iyy) + (cs.Az > 0 ? q * L * L / (8 * G * cs.Az) : 0);
      Assert.Equal(-w, mid.GetResult(Element1DOption.TransZ, out _).First(), 6);
    }
    // A concentrated load on two beams by their guids, one of them not in the model: the
    // model assembles and the cantilever in it carries the load at its tip.
    [Fact]
    public void ConcentratedLoadOnABeamOutsideTheModelLoadsTheOther()
    {
      double L = 4, P = 10;
      var beam = new BuilderBeam(Guid.NewGuid(), new Point3(0, 0, 0), new Point3(L, 0, 0));
      var load = new ConcentratedForce(new List<string>(), new List<Guid> { Guid.NewGuid(), beam.guid }, "LC0", 1.0,
        new Vector3(0, 0, -P), LoadOrientation.global);
      var model = Analyse(Assemble(new List<BuilderElement> { beam },
        new List<Support> { Support(new Point3(0, 0, 0), Fixed) }, new List<Load> { load }));

      Reaction.solve(model, "LC0", new List<int>(), out _, out _, out _, out var sumForces, out _, out _, out _);
      Assert.Equal(P, sumForces[0].Z, 6);
    }
    // A line joint of shells (as the line joint component makes it, built by ModelBuilderFEB): a
    // cantilever plate (2 x 1) with a hinge across it at x = 1 whose rotation about the line has
    // the stiffness c per length; the tip deflects F a / (c B) more (lever arm a = 1, width B = 1).
    [Fact]
    public void LineJointOfAShellRotatesWithItsStiffness()
    {
      Func<Joint, double> tip = joint =>
      {
        int nx = 4, ny = 2;
        var mesh = new Mesh3();
        for (int i = 0; i <= nx; i++)
          for (int j = 0; j <= ny; j++)
            mesh.AddVertex(new Point3(2.0 * i / nx, 1.0 * j / ny, 0));
        for (int i = 0; i < nx; i++)
          for (int j = 0; j < ny; j++)
          {
            int k = i * (ny + 1) + j;
            mesh.AddFace(new Face3(k, k + ny + 1, k + ny + 2));
            mesh.AddFace(new Face3(k, k + ny + 2, k + 1));
          }
        MeshToShell.solve(new List<Point3>(), new List<Mesh3> { mesh }, 0.005, new List<string> { "P" }, new List<System.Drawing.Color>(),
          new List<CroSec>(), true, new GuidGenerator(1), out _, out List<BuilderShell> shells, out _);
        var supports = Enumerable.Range(0, ny + 1).Select(j => Support(new Point3(0, 1.0 * j / ny, 0), Fixed));
        var loads = Enumerable.Range(0, ny + 1).Select(j => (Load)Load(new Point3(2, 1.0 * j / ny, 0), new Vector3(0, 0, j == 0 || j == ny ? -0.5 / ny : -1.0 / ny)));
        var model = Analyse(Assemble(shells, supports, loads, joints: joint == null ? null : new[] { joint }));
        return Translation(model, Node(model, new Point3(2, 0.5, 0))).Z;
      };
      double plain = tip(null);
      var hinge = new JointLine(new List<string> { "P" }, new List<Guid>(), new PolyLine3(new Point3(1, 0, 0), new Point3(1, 0.5, 0), new Point3(1, 1, 0)),
        new Vector3(1, 0, 0), new Vector3(0, 0, 1), 0.1, new double?[] { null, null, null, 2.0, null, null });
      Assert.Equal(plain - 1 / 2.0, tip(hinge), 3);
    }
  }
}
