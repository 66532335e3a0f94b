using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;

namespace Quadaria.Tests
{
  // Jobs of the meshing and curve components solved in a host document: meshes to shells, a
  // polyline split by a line, breps meshed by the mesh-breps components and a 2D mesh of curves.
  public class MeshingAndCurveJobsTests
  {
    public MeshingAndCurveJobsTests() => PluginAssembly.Resolve();

    static GH_Document Document(GH_Component component)
    {
      var doc = new GH_Document();
      doc.AddObject(component, false);
      return doc;
    }

    static void Set<T>(GH_Component component, int input, params T[] values) where T : class, IGH_Goo
    {
      var p = (GH_PersistentParam<T>)component.Params.Input[input];
      p.PersistentData.Clear();
      foreach (var v in values) p.PersistentData.Append(v);
    }

    static Polyline Loop(params Point3d[] corners) => new Polyline(corners.Concat(new[] { corners[0] }));

    static double Area(GH_Component component) => component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Mesh>()
      .Sum(m => m.Value.Faces.Sum(f => Vector3d.CrossProduct(m.Value.Vertices[f.B] - m.Value.Vertices[f.A],
        m.Value.Vertices[f.C] - m.Value.Vertices[f.A]).Length / 2));

    // The 4 x 2 plate in the plane z = 0.
    static readonly Polyline Plate = Loop(new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 2, 0), new Point3d(0, 2, 0));

    // Two unit squares side by side, given as one list of meshes: one shell for each mesh.
    [Fact]
    public void MeshToShellMakesOneShellForEachMesh()
    {
      var component = new GHopper.Elements.Component_MeshToShell();
      var doc = Document(component);
      GH_Mesh Square(double x)
      {
        var m = new Mesh();
        m.Vertices.Add(x, 0, 0); m.Vertices.Add(x + 1, 0, 0); m.Vertices.Add(x + 1, 1, 0); m.Vertices.Add(x, 1, 0);
        m.Faces.AddFace(0, 1, 2, 3);
        return new GH_Mesh(m);
      }
      Set(component, 0, Square(0), Square(1));
      doc.NewSolution(true);

      Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.Equal(2, component.Params.Output[0].VolatileData.AllData(true).Count());

      // With two points at two corners, the list of meshes and the list of points go in at once:
      // the two shells share their edge, so the nodes are the 6 vertices, the points first.
      var points = (GH_PersistentParam<GH_Point>)component.Params.Input.Single(p => p.NickName == Properties.Resources._Pts);
      points.SetPersistentData(new GH_Point(new Point3d(2, 1, 0)), new GH_Point(new Point3d(0, 0, 0)));
      component.ExpireSolution(true);

      Assert.Equal(2, component.Params.Output[0].VolatileData.AllData(true).Count());
      var nodes = component.Params.Output[1].VolatileData.AllData(true).Cast<GH_Point>().Select(p => p.Value).ToList();
      Assert.Equal(6, nodes.Count);
      Assert.Equal(new[] { new Point3d(2, 1, 0), new Point3d(0, 0, 0) }, nodes.Take(2));
    }

    // The polyline (0,2)-(4,2)-(4,6) cut by the line x = 2: split at (2,2), it comes out as the
    // polyline (0,2), (2,2), (4,2), (4,6), which keeps the corner. Scaled down to members 2 cm
    // long, the lines still cross and the polyline is split the same way.
    [Theory]
    [InlineData(1.0)]
    [InlineData(0.005)]
    public void CurveIntersectionSplitsAPolylineAndKeepsItsCorner(double s)
    {
      var component = new GHopper.Utilities.Component_CurveCurveIntersection();
      var doc = Document(component);
      Set(component, 0, new GH_Curve(new PolylineCurve(new[] { new Point3d(0, 2 * s, 0), new Point3d(4 * s, 2 * s, 0), new Point3d(4 * s, 6 * s, 0) })));
      ((GH_PersistentParam<IGH_GeometricGoo>)component.Params.Input[1]).PersistentData.Append(new GH_Curve(new LineCurve(new Point3d(2 * s, 0, 0), new Point3d(2 * s, 4 * s, 0))));
      doc.NewSolution(true);

      var split = component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Curve>().Single().Value;
      Assert.True(split.TryGetPolyline(out Polyline points));
      Assert.Equal(new[] { new Point3d(0, 2, 0), new Point3d(2, 2, 0), new Point3d(4, 2, 0), new Point3d(4, 6, 0) },
        points.Select(p => new Point3d(System.Math.Round(p.X / s, 6), System.Math.Round(p.Y / s, 6), System.Math.Round(p.Z / s, 6))));
    }

    // The 4 x 2 plate with a 1 x 0.5 hole meshed by the older mesh-breps component, which sets the
    // face domains to 0..1: the mesh covers 8 - 0.5 = 7.5.
    [Fact]
    public void MeshBrepsNorderenPlusCoversAPlateLessItsHole()
    {
      var component = new GHopper.Utilities.Deprecated.Component_MeshBreps_NorderenPlus();
      var doc = Document(component);
      var hole = Loop(new Point3d(1.5, 0.75, 0), new Point3d(2.5, 0.75, 0), new Point3d(2.5, 1.25, 0), new Point3d(1.5, 1.25, 0));
      var brep = Brep.CreatePlanarBreps(new Curve[] { new PolylineCurve(Plate), new PolylineCurve(hole) }, 1e-6)[0];
      Set(component, 0, new GH_Brep(brep));
      Set(component, 2, new GH_Number(0.25));
      doc.NewSolution(true);

      Assert.Equal(7.5, Area(component), 3);
    }

    // A 6 x 3 plate from (1,1) at z = 2 with a 1 x 1 square hole and a triangular hole of 0.5: its
    // trims are laid onto the flat copy in the face's parameters, so the mesh covers 18 - 1 - 0.5 = 16.5
    // and no face lies in a hole.
    [Fact]
    public void MeshBrepsNorderenPlusMeshesAPlateAwayFromTheOrigin()
    {
      var component = new GHopper.Utilities.Deprecated.Component_MeshBreps_NorderenPlus();
      var doc = Document(component);
      var brep = Brep.CreatePlanarBreps(new Curve[] {
        new PolylineCurve(Loop(new Point3d(1, 1, 2), new Point3d(7, 1, 2), new Point3d(7, 4, 2), new Point3d(1, 4, 2))),
        new PolylineCurve(Loop(new Point3d(2, 2, 2), new Point3d(3, 2, 2), new Point3d(3, 3, 2), new Point3d(2, 3, 2))),
        new PolylineCurve(Loop(new Point3d(5, 2, 2), new Point3d(6, 2, 2), new Point3d(5, 3, 2))) }, 1e-6)[0];
      Set(component, 0, new GH_Brep(brep));
      Set(component, 2, new GH_Number(0.5));
      doc.NewSolution(true);

      Assert.Equal(16.5, Area(component), 3);
      Assert.All(component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Mesh>().SelectMany(m => m.Value.Faces.Select(f =>
        (new Point3d(m.Value.Vertices[f.A]) + m.Value.Vertices[f.B] + m.Value.Vertices[f.C]) / 3)), c => Assert.Equal(0, brep.ClosestPoint(c).DistanceTo(c), 6));
    }

    // The bilinear surface through (0,0,0), (2,0,0), (2,2,1), (0,2,0), z = x y / 4: its area,
    // the integral of sqrt(1 + (x^2 + y^2) / 16) over the 2 x 2 square, is 4.3161.
    [Fact]
    public void MeshBrepsCoversACurvedSurface()
    {
      var component = new GHopper.Utilities.Component_MeshBreps();
      var doc = Document(component);
      var brep = Brep.CreateFromCornerPoints(new Point3d(0, 0, 0), new Point3d(2, 0, 0), new Point3d(2, 2, 1), new Point3d(0, 2, 0), 0.001);
      Set(component, 0, new GH_Brep(brep));
      Set(component, 3, new GH_Number(0.25));
      doc.NewSolution(true);

      Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
      Assert.Equal(4.3161, Area(component), 2);
    }

    // The 4 x 2 plate with a 1 x 0.5 hole and a closed 1 x 1 curve inside it: the hole bounds the
    // mesh, the curve becomes mesh edges, and the mesh covers 8 - 0.5 = 7.5.
    [Fact]
    public void MeshBrepsFollowsAClosedCurveInsideAPlate()
    {
      var component = new GHopper.Utilities.Component_MeshBreps();
      var doc = Document(component);
      var hole = Loop(new Point3d(2.5, 0.75, 0), new Point3d(3.5, 0.75, 0), new Point3d(3.5, 1.25, 0), new Point3d(2.5, 1.25, 0));
      var inner = Loop(new Point3d(0.5, 0.5, 0), new Point3d(1.5, 0.5, 0), new Point3d(1.5, 1.5, 0), new Point3d(0.5, 1.5, 0));
      Set(component, 0, new GH_Brep(Brep.CreatePlanarBreps(new Curve[] { new PolylineCurve(Plate), new PolylineCurve(hole) }, 1e-6)[0]));
      Set(component, 1, new GH_Curve(new PolylineCurve(inner)));
      Set(component, 3, new GH_Number(0.5));
      doc.NewSolution(true);

      Assert.Equal(7.5, Area(component), 3);
      var mesh = component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Mesh>().Single().Value;
      Assert.All(inner, c => Assert.Contains(mesh.Vertices.ToPoint3dArray(), p => p.DistanceTo(c) < 1e-6));
    }

    // The UV preparation of the 6 x 3 plate at z = 2: the plate comes out as it is, and its flat
    // copy in the plane z = 0 as the UV brep.
    [Fact]
    public void MesherUVGivesTheBrepAndItsUVBrep()
    {
      var component = new GHopper.Utilities.Component_MesherUV();
      var doc = Document(component);
      var brep = Brep.CreatePlanarBreps(new Curve[] { new PolylineCurve(Loop(new Point3d(1, 1, 2), new Point3d(7, 1, 2), new Point3d(7, 4, 2), new Point3d(1, 4, 2))) }, 1e-6)[0];
      Set(component, 0, new GH_Brep(brep));
      doc.NewSolution(true);

      Assert.Equal(2, component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Brep>().Single().Value.GetBoundingBox(false).Min.Z);
      Assert.Equal(0, component.Params.Output[1].VolatileData.AllData(true).Cast<GH_Brep>().Single().Value.GetBoundingBox(false).Max.Z);
    }

    // An open polyline of two points encloses nothing: the 2D mesh is empty (no faces), and the
    // log tells of the initial mesh with 2 vertices, 1 edge and 0 faces.
    [Fact]
    public void Mesh2DOfAnOpenPolylineIsEmpty()
    {
      var component = new GHopper.Utilities.Component_Mesh2D();
      var doc = Document(component);
      Set(component, 0, new GH_Curve(new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(3, 1, 0) })));
      doc.NewSolution(true);

      Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.Equal(0, component.Params.Output[0].VolatileData.AllData(true).Cast<GH_Mesh>().Single().Value.Faces.Count);
      Assert.Contains("initial mesh with 2/1/0 VEF", component.Params.Output[1].VolatileData.AllData(true).Single().ToString());
    }
  }
}
