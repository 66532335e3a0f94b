using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xunit;
using static Quadaria.Tests.CoreModel;
using Model = Quadaria.Models.Model;

namespace Quadaria.Tests
{
  // The nonlinear analyses that the analysis components' other procedures call (behind the licence
  // check), and the form finding of the large-deformation component.
  public class AlgorithmsTests
  {
    public AlgorithmsTests() => PluginAssembly.Resolve();

    // NonlinAnalyze_DynamicRelax and NonlinAnalyze_ArcLength: a shallow cable of two bars pulled
    // down at its middle ends, by either procedure, at the full load in the sag of equilibrium of
    // the displaced geometry, P = 2 N h / l.
    [Fact]
    public void DynamicRelaxationAndArcLengthReachTheCablesSag()
    {
      double a = 1, h0 = 0.02, P = 50;
      Point3 left = new Point3(-a, 0, 0), mid = new Point3(0, 0, -h0), right = new Point3(a, 0, 0);
      var model = Assemble(Beams(left, mid, 1, truss: true).Concat(Beams(mid, right, 1, truss: true)),
        new[] { Support(left, Pinned), Support(right, Pinned),
          Support(mid, new[] { false, true, false, false, false, false }) },
        new[] { Load(mid, new Vector3(0, 0, -P)) });
      var cs = Section(model);
      double EA = cs.material.E(0) * cs.A, L0 = Math.Sqrt(a * a + h0 * h0), lo = h0, hi = 1;
      while (hi - lo > 1e-14)
      {
        double h = (lo + hi) / 2, l = Math.Sqrt(a * a + h * h);
        if (2 * EA * (l - L0) / L0 * h / l < P) lo = h; else hi = h;
      }

      NonlinAnalyze_DynamicRelax.solveLicensed(model, 4, 10, 50, 1e-10, 10, 1e-3, 0.2,
        out _, out _, out List<double> relaxed, out _, out Model byRelaxation);
      NonlinAnalyze_ArcLength.solveLicensed(model, 100, 0.1, 50, 5, 1e-10, 10,
        out _, out _, out List<double> arcs, out _, out Model byArcLength);

      Assert.Equal(new[] { 0.25, 0.5, 0.75, 1.0 }, relaxed.Select(f => Math.Round(f, 12)));
      Assert.Equal(1.0, arcs.Last(), 9);
      Assert.Equal(-(lo - h0), Translation(byRelaxation, mid).Z, 7);
      Assert.Equal(-(lo - h0), Translation(byArcLength, mid).Z, 7);
    }

    // LargeDeform (the old Component_LargeDeform): in one increment the cantilever's nodes move
    // along its deflection, scaled so that the largest one is the target; the input model keeps
    // its geometry.
    [Fact]
    public void FormFindingMovesTheNodesToTheTargetDeflection()
    {
      double L = 3, target = 0.05;
      var tip = new Point3(L, 0, 0);
      var model = Assemble(Beams(new Point3(0, 0, 0), tip, 6), new[] { Support(new Point3(0, 0, 0), Fixed) },
        new[] { Load(tip, new Vector3(0, 0, -1)) });

      LargeDeform.solve(model, target, 1, out double maxDisp, out Model formed);

      Assert.Equal(target, maxDisp, 12);
      Assert.Equal(0, formed.nodes[Node(model, tip)].pos.DistanceTo(new Point3(L, 0, -target)), 12);
      Assert.Equal(tip, model.nodes[Node(model, tip)].pos);
    }

    // BESOShell.solve (the shell BESO component's path): a plate held along one edge and loaded in
    // its plane at the other keeps the target share of its volume, the faces at the load among
    // them; the history shows each step's faces, fewer from step to step.
    [Fact]
    public void ShellBesoKeepsTheTargetVolumeAndTheLoadedFaces()
    {
      const int nx = 8, ny = 4;
      double L = 2, B = 1;
      var shells = Plate(nx, ny, (s, t) => new Point3(L * s, B * t, 0), out Mesh3 mesh);
      var supports = mesh.Vertices.Select(v => Support(v, v.X == 0 ? Fixed : new[] { false, false, true, false, false, false }));
      var tip = new Point3(L, B / 2, 0);
      var model = Assemble(shells.Cast<BuilderElement>(), supports, new[] { Load(tip, new Vector3(0, -1, 0)) });

      string info = string.Empty;
      BESOShell.solve(model, new List<string> { "" }, 30, 0.5, 0.05, 0.02, 3, 1e-4, -1, 1, 1e-4,
        new List<string>(), ref info, _ => { }, CancellationToken.None,
        out Model designed, out List<Model> history, out _, out List<double> volumes);

      var kept = ((ModelMembrane)designed.elems[0]).visibleSubelementIds.ToList();
      Assert.InRange(kept.Count, nx * ny * 2 / 2 - 1, nx * ny * 2 / 2 + 1);
      Assert.InRange(volumes.Last() / volumes.First(), 0.45, 0.55);
      Assert.Contains(kept, f => new[] { mesh.Faces[f].A, mesh.Faces[f].B, mesh.Faces[f].C }.Any(v => mesh.Vertices[v].DistanceTo(tip) < 1e-9));
      Assert.True(((ModelMembrane)history.First().elems[0]).visibleSubelementIds.Count() > kept.Count);
    }
  }
}
