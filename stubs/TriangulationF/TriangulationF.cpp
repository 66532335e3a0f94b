// Stand-in for the TriangulationF mesher library (TriangulationF.dll): the entry points TriangulationFCsharp declares and the program's meshers call.
#include "mesh2d.h"

#define EXPORT extern "C" __attribute__((visibility("default")))

/// One triangulation: the polygons and required points it was given, the 2D mesh, and the 3D
/// positions and normals of its vertices once promoted to a surface.
struct TriangulationF {
  mesh2d::Input input;
  std::vector<int> required;
  double desiredDistance = -1, hausdorff = -1, gradation = -1;
  mesh2d::Output mesh;
  bool promoted = false;
  std::vector<double> xyz, normals;
};

/// Adds a closed polygon; crossing its sides enters or leaves the domain.
static void addLoop(TriangulationF* t, int npoints, const double* data, const int* ids) {
  int first = (int)t->input.points.size();
  for (int i = 0; i < npoints; i++) {
    t->input.points.push_back(mesh2d::Point(data[2 * i], data[2 * i + 1]));
    t->input.ids.push_back(ids ? ids[i] : -1);
  }
  for (int i = 0; i < npoints; i++) {
    t->input.segments.push_back(std::make_pair(first + i, first + (i + 1) % npoints));
    t->input.bounding.push_back(true);
  }
}

/// A vertex made on a polygon side takes the id of the side's first point.
static void idsOnSides(TriangulationF* t) {
  double tolerance = 1e-9 * std::max(1.0, mesh2d::extent(t->input.points));
  for (size_t v = 0; v < t->mesh.ids.size(); v++) {
    if (t->mesh.ids[v] >= 0) continue;
    mesh2d::Point p(t->mesh.xy[2 * v], t->mesh.xy[2 * v + 1]);
    for (auto& s : t->input.segments) {
      mesh2d::K::Segment_2 side(t->input.points[s.first], t->input.points[s.second]);
      if (CGAL::squared_distance(p, side) <= tolerance * tolerance) {
        t->mesh.ids[v] = t->input.ids[s.first];
        break;
      }
    }
  }
}

/// Vertex normals of the 3D mesh, from the areas of the triangles around each vertex.
static std::vector<double> areaNormals(const TriangulationF* t) {
  std::vector<double> n(t->xyz.size(), 0.0);
  const std::vector<double>& p = t->xyz;
  for (size_t f = 0; f + 2 < t->mesh.triangles.size(); f += 3) {
    int a = t->mesh.triangles[f], b = t->mesh.triangles[f + 1], c = t->mesh.triangles[f + 2];
    double u[3], w[3];
    for (int k = 0; k < 3; k++) { u[k] = p[3 * b + k] - p[3 * a + k]; w[k] = p[3 * c + k] - p[3 * a + k]; }
    double cross[3] = {u[1] * w[2] - u[2] * w[1], u[2] * w[0] - u[0] * w[2], u[0] * w[1] - u[1] * w[0]};
    for (int v : {a, b, c})
      for (int k = 0; k < 3; k++) n[3 * v + k] += cross[k];
  }
  for (size_t v = 0; v + 2 < n.size(); v += 3) {
    double length = std::sqrt(n[v] * n[v] + n[v + 1] * n[v + 1] + n[v + 2] * n[v + 2]);
    if (length > 0)
      for (int k = 0; k < 3; k++) n[v + k] /= length;
  }
  return n;
}

EXPORT void createtriangulationF(TriangulationF** a) { *a = new TriangulationF(); }
EXPORT void deletetriangulationF(TriangulationF* a) { delete a; }

EXPORT void setboundarytriangulationF(TriangulationF* a, int npoints, const double* data, const int* vertexids) {
  addLoop(a, npoints, data, vertexids);
}

EXPORT void addHoletriangulationF(TriangulationF* a, int npoints, const double* data, const int* ids) {
  addLoop(a, npoints, data, ids);
}

EXPORT int requirevertextriangulationF(TriangulationF* a, double x, double y, int id) {
  a->required.push_back((int)a->input.points.size());
  a->input.points.push_back(mesh2d::Point(x, y));
  a->input.ids.push_back(id);
  return 0;
}

EXPORT void sethausdtriangulationF(TriangulationF* a, double hausd) { a->hausdorff = hausd; }
EXPORT void setGradationtriangulationF(TriangulationF* a, double grad) { a->gradation = grad; }

/// Divides the polygon sides into pieces of at most desiredDistance and meshes the domain (inside
/// the boundary, outside the holes) to edges of at most that length; a negative distance keeps the
/// sides and refines for shape only. 101: the domain came out empty.
EXPORT int triangulatetriangulationF(TriangulationF* a, double desiredDistance) {
  a->desiredDistance = desiredDistance;
  a->promoted = false;
  mesh2d::SizeField size;
  if (desiredDistance > 0) size = [desiredDistance](double, double) { return desiredDistance; };
  try {
    a->mesh = mesh2d::mesh(a->input, desiredDistance, size);
  } catch (const std::exception&) {
    return 1;
  }
  idsOnSides(a);
  return a->mesh.triangles.empty() ? 101 : 0;
}

EXPORT int nverticestriangulationF(TriangulationF* a) { return (int)a->mesh.xy.size() / 2; }
EXPORT int ntrianglestriangulationF(TriangulationF* a) { return (int)a->mesh.triangles.size() / 3; }

EXPORT void verticestriangulationF(TriangulationF* a, double* buffer) {
  std::copy(a->mesh.xy.begin(), a->mesh.xy.end(), buffer);
}

EXPORT int trianglestriangulationF(TriangulationF* a, int* buffer) {
  std::copy(a->mesh.triangles.begin(), a->mesh.triangles.end(), buffer);
  return ntrianglestriangulationF(a);
}

EXPORT int getvertexidstriangulationF(TriangulationF* a, int* buffer) {
  std::copy(a->mesh.ids.begin(), a->mesh.ids.end(), buffer);
  return (int)a->mesh.ids.size();
}

/// Meshes the domain anew to a metric given at each vertex: dimension 3 gives (E, F, G) of the
/// first fundamental form, dimension 1 one scalar m standing for (m, 0, m). Edges come out near
/// desiredDistance measured in the metric times scalarFactor. The domain's sides and required
/// points stay. 100: no mesh or another dimension, 102: no length to aim at, 1: the remesh failed.
EXPORT int refinewithmetrictriangulationF(TriangulationF* a, const double* solution, int dimension, double scalarFactor) {
  size_t n = a->mesh.xy.size() / 2;
  if (n == 0 || (dimension != 1 && dimension != 3)) return 100;
  double h = a->desiredDistance;
  if (h <= 0) {
    double sum = 0;
    for (size_t e = 0; e + 1 < a->mesh.edges.size(); e += 2) {
      int p = a->mesh.edges[e], q = a->mesh.edges[e + 1];
      sum += std::hypot(a->mesh.xy[2 * p] - a->mesh.xy[2 * q], a->mesh.xy[2 * p + 1] - a->mesh.xy[2 * q + 1]);
    }
    if (sum == 0) return 102;
    h = sum / (a->mesh.edges.size() / 2);
  }
  double scale = (scalarFactor > 0 ? scalarFactor : 1.0) / (h * h);
  std::vector<mesh2d::Point> points;
  std::vector<double> sizes;
  for (size_t i = 0; i < n; i++) {
    const double* m = solution + dimension * i;
    double E = m[0], F = dimension == 3 ? m[1] : 0, G = dimension == 3 ? m[2] : m[0];
    points.push_back(mesh2d::Point(a->mesh.xy[2 * i], a->mesh.xy[2 * i + 1]));
    sizes.push_back(mesh2d::metricSize(E * scale, F * scale, G * scale));
  }
  std::vector<int> required;
  for (int r : a->required)
    if (a->mesh.inputVertex[r] >= 0) required.push_back(a->mesh.inputVertex[r]);
  mesh2d::Output remeshed;
  try {
    remeshed = mesh2d::remesh(a->mesh.xy, a->mesh.ids, a->mesh.triangles, a->mesh.edges, required, mesh2d::nearest(points, sizes));
  } catch (const std::exception&) {
    return 1;
  }
  for (int& v : a->mesh.inputVertex)
    if (v >= 0) v = remeshed.inputVertex[v];
  remeshed.inputVertex = a->mesh.inputVertex;
  a->mesh = remeshed;
  a->promoted = false;
  idsOnSides(a);
  return 0;
}

/// Gives each 2D vertex its position (x, y, z) on the surface; the triangles stay.
EXPORT void promoteverticestosurfacetriangulationF(TriangulationF* a, const double* coords) {
  a->xyz.assign(coords, coords + 3 * (a->mesh.xy.size() / 2));
  a->promoted = true;
  a->normals = areaNormals(a);
}

EXPORT void setnormalstriangulationF(TriangulationF* a, const double* normals) {
  a->normals.assign(normals, normals + a->xyz.size());
}

EXPORT int ispromotedto3d(TriangulationF* a) { return a->promoted ? 1 : 0; }
EXPORT int nvertices3dtriangulationF(TriangulationF* a) { return a->promoted ? (int)a->xyz.size() / 3 : 0; }
EXPORT int ntriangles3dtriangulationF(TriangulationF* a) { return a->promoted ? ntrianglestriangulationF(a) : 0; }

EXPORT int vertices3dtriangulationF(TriangulationF* a, double* buffer) {
  std::copy(a->xyz.begin(), a->xyz.end(), buffer);
  return nvertices3dtriangulationF(a);
}

EXPORT int normals3dtriangulationF(TriangulationF* a, double* buffer) {
  std::copy(a->normals.begin(), a->normals.end(), buffer);
  return nvertices3dtriangulationF(a);
}

EXPORT int triangles3dtriangulationF(TriangulationF* a, int* buffer) {
  if (a->promoted) std::copy(a->mesh.triangles.begin(), a->mesh.triangles.end(), buffer);
  return ntriangles3dtriangulationF(a);
}
