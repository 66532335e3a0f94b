using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Tests
{
  // Models as the plug-in's components make them: elements, supports and loads assembled by the
  // core (AssembleModel), analysed by Analyze behind its licence check, results read back by the
  // core's result classes.
  static class CoreModel
  {
    public static readonly bool[] Fixed = { true, true, true, true, true, true };
    public static readonly bool[] Pinned = { true, true, true, false, false, false };

    public static Model Assemble(IEnumerable<BuilderElement> elems, IEnumerable<Support> supports,
      IEnumerable<Load> loads, IEnumerable<CroSec> crosecs = null, IEnumerable<ElemSet> sets = null,
      IEnumerable<Joint> joints = null)
    {
      AssembleModel.solve(new List<Point3>(), elems, supports, loads, crosecs ?? new List<CroSec>(),
        new List<FemMaterial>(), sets ?? new List<ElemSet>(), joints ?? new List<Joint>(), 0.005,
        out Model model, out _, out _, out _, out MessageLogger _);
      return model;
    }

    public static Model Analyse(Model model, params string[] combinations)
    {
      Quadaria.Algorithms.Analyze.solveLicensed(model, combinations.Length > 0 ? combinations : new[] { "LC0" },
        out _, out _, out _, out Model outModel, out _);
      return outModel;
    }

    // a straight line from a to b in n beams (or trusses) of the given id
    public static List<BuilderElement> Beams(Point3 a, Point3 b, int n, string id = "B", bool truss = false)
    {
      return Enumerable.Range(0, n).Select(i => (BuilderElement)new BuilderBeam(
          a + (b - a) * ((double)i / n), a + (b - a) * ((double)(i + 1) / n))
        { id = id, bending_stiff = !truss }).ToList();
    }

    public static Support Support(Point3 p, bool[] conditions) => new Support(p, conditions, Plane3.WorldXY);

    public static PointLoad Load(Point3 p, Vector3 f, string lc = "LC0") => new PointLoad(p, f, new Vector3(0, 0, 0), lc, false);

    public static int Node(Model model, Point3 p) => model.nodes.FindIndex(n => n.pos.DistanceTo(p) < 1e-9);

    public static Vector3 Translation(Model model, Point3 p, string lc = "LC0")
    {
      NodeDisplacements.solve(model, lc, new List<int> { Node(model, p) }, out var trans, out _, out _, out _, out _);
      return trans[0][0];
    }

    public static CroSec_Beam Section(Model model) => (CroSec_Beam)model.elems[0].crosec;

    // a plate of nx by ny squares, each of two triangles, at(s, t) for s, t in [0, 1], as MeshToShell
    // turns a mesh into shells (membranes without bending)
    public static List<BuilderShell> Plate(int nx, int ny, System.Func<double, double, Point3> at, out Mesh3 mesh, bool bending = true)
    {
      mesh = new Mesh3();
      for (int i = 0; i <= nx; i++)
        for (int j = 0; j <= ny; j++)
          mesh.AddVertex(at((double)i / nx, (double)j / ny));
      for (int i = 0; i < nx; i++)
        for (int j = 0; j < ny; j++)
        {
          int k = i * (ny + 1) + j;
          mesh.AddFace(new Face3(k, k + ny + 1, k + ny + 2));
          mesh.AddFace(new Face3(k, k + ny + 2, k + 1));
        }
      MeshToShell.solve(new List<Point3>(), new List<Mesh3> { mesh }, 0.005, new List<string>(), new List<System.Drawing.Color>(),
        new List<CroSec>(), bending, new GuidGenerator(1), out _, out List<BuilderShell> shells, out _);
      return shells;
    }
  }
}
