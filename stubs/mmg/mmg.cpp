// Stand-in for the mmg mesher library (mmg.dll) and its SWIG C# module mmgwrapper: the CSharp_* entry points that Mmg.mmgwrapperPINVOKE declares and the jobs reach.
#include "mesh2d.h"

#include <CGAL/Surface_mesh.h>
#include <CGAL/Polygon_mesh_processing/remesh.h>
#include <CGAL/Polygon_mesh_processing/tangential_relaxation.h>
#include <CGAL/Polygon_mesh_processing/repair.h>
#include <CGAL/Polygon_mesh_processing/orient_polygon_soup.h>
#include <CGAL/Polygon_mesh_processing/polygon_soup_to_polygon_mesh.h>

#include <CGAL/Search_traits_3.h>
#include <CGAL/Search_traits_adapter.h>
#include <CGAL/Orthogonal_k_neighbor_search.h>

#include <array>
#include <cstdint>

#define SWIGEXPORT extern "C" __attribute__((visibility("default")))

typedef void (*SWIG_CSharpExceptionCallback_t)(const char*);
typedef void (*SWIG_CSharpExceptionArgumentCallback_t)(const char*, const char*);

static SWIG_CSharpExceptionCallback_t applicationCallback;
static SWIG_CSharpExceptionArgumentCallback_t argumentCallback, argumentNullCallback, argumentOutOfRangeCallback;

SWIGEXPORT void SWIGRegisterExceptionCallbacks_mmgwrapper(SWIG_CSharpExceptionCallback_t application) {
  applicationCallback = application;
}

SWIGEXPORT void SWIGRegisterExceptionArgumentCallbacks_mmgwrapper(
    SWIG_CSharpExceptionArgumentCallback_t argument, SWIG_CSharpExceptionArgumentCallback_t argumentNull,
    SWIG_CSharpExceptionArgumentCallback_t argumentOutOfRange) {
  argumentCallback = argument;
  argumentNullCallback = argumentNull;
  argumentOutOfRangeCallback = argumentOutOfRange;
}

// ---- std::vector<double> (Mmg.VectDouble) and std::vector<int> (Mmg.VectInt) ----

template <class T> static bool inRange(const std::vector<T>* v, int index) {
  if (index >= 0 && index < (int)v->size()) return true;
  argumentOutOfRangeCallback("index", "index");
  return false;
}

template <class T> static std::vector<T>* copyOf(const std::vector<T>* other, const char* type) {
  if (!other) {
    argumentNullCallback(type, 0);
    return 0;
  }
  return new std::vector<T>(*other);
}

#define VECTOR_ENTRIES(NAME, T)                                                                     \
  SWIGEXPORT void* CSharp_new_##NAME##__SWIG_0() { return new std::vector<T>(); }                   \
  SWIGEXPORT void* CSharp_new_##NAME##__SWIG_1(void* other) {                                       \
    return copyOf((std::vector<T>*)other, "std::vector< " #T " > const & type is null");           \
  }                                                                                                 \
  SWIGEXPORT void CSharp_delete_##NAME(void* self) { delete (std::vector<T>*)self; }              \
  SWIGEXPORT void CSharp_##NAME##_Add(void* self, T x) { ((std::vector<T>*)self)->push_back(x); }  \
  SWIGEXPORT unsigned int CSharp_##NAME##_size(void* self) {                                        \
    return (unsigned int)((std::vector<T>*)self)->size();                                           \
  }                                                                                                 \
  SWIGEXPORT T CSharp_##NAME##_getitem(void* self, int index) {                                     \
    std::vector<T>* v = (std::vector<T>*)self;                                                      \
    return inRange(v, index) ? (*v)[index] : T();                                                   \
  }                                                                                                 \
  SWIGEXPORT void CSharp_##NAME##_setitem(void* self, int index, T x) {                             \
    std::vector<T>* v = (std::vector<T>*)self;                                                      \
    if (inRange(v, index)) (*v)[index] = x;                                                         \
  }                                                                                                 \
  SWIGEXPORT void CSharp_##NAME##_RemoveAt(void* self, int index) {                                 \
    std::vector<T>* v = (std::vector<T>*)self;                                                      \
    if (inRange(v, index)) v->erase(v->begin() + index);                                            \
  }

VECTOR_ENTRIES(VectDouble, double)
VECTOR_ENTRIES(VectInt, int)

SWIGEXPORT double CSharp_VectDouble_getitemcopy(void* self, int index) { return CSharp_VectDouble_getitem(self, index); }

SWIGEXPORT void CSharp_VectDouble_Clear(void* self) { ((std::vector<double>*)self)->clear(); }

// ---- the meshers ----

/// Runs a meshing step; a failure inside it (CGAL raises exceptions) reaches the caller as an
/// ApplicationException, and the step returns -1.
template <class F> static int guarded(F step) {
  try {
    return step();
  } catch (const std::exception& e) {
    applicationCallback(e.what());
    return -1;
  }
}

/// Result arrays of the last meshing call, in mmg's numbering: vertex, edge and face indices are 1-based.
struct SurfaceMesher {
  std::vector<double> vertices;
  std::vector<int> edges, faces, verticesRequired, edgesRequired;
};

/// Argument check in the wrapper's manner: a null vector raises ArgumentNullException.
static bool given(std::initializer_list<const void*> args) {
  for (const void* a : args)
    if (!a) {
      argumentNullCallback("vector argument is null", 0);
      return false;
    }
  return true;
}

/// Stores a 2D mesh: every constrained edge is kept as a required edge, and the input points that
/// the mesh holds as required vertices.
static int store(SurfaceMesher* self, const mesh2d::Output& out, const std::vector<int>& required) {
  self->vertices = out.xy;
  self->faces.clear();
  for (int v : out.triangles) self->faces.push_back(v + 1);
  self->edges.clear();
  self->edgesRequired.clear();
  for (size_t e = 0; e < out.edges.size(); e += 2) {
    self->edges.push_back(out.edges[e] + 1);
    self->edges.push_back(out.edges[e + 1] + 1);
    self->edgesRequired.push_back((int)e / 2 + 1);
  }
  self->verticesRequired.clear();
  for (int i : required)
    if (i >= 0 && i < (int)out.inputVertex.size() && out.inputVertex[i] >= 0)
      self->verticesRequired.push_back(out.inputVertex[i] + 1);
  return 0;
}

/// Points of a flat x, y array.
static mesh2d::Input points2D(const std::vector<double>& xy) {
  mesh2d::Input in;
  for (size_t i = 0; i + 1 < xy.size(); i += 2) {
    in.points.push_back(mesh2d::Point(xy[i], xy[i + 1]));
    in.ids.push_back((int)i / 2);
  }
  return in;
}

/// Adds the 1-based edges that reference existing points as segments.
static void addSegments(mesh2d::Input& in, const std::vector<int>& edges, bool bounding) {
  for (size_t e = 0; e + 1 < edges.size(); e += 2) {
    int a = edges[e] - 1, b = edges[e + 1] - 1;
    if (a < 0 || b < 0 || a >= (int)in.points.size() || b >= (int)in.points.size() || a == b) continue;
    in.segments.push_back(std::make_pair(a, b));
    in.bounding.push_back(bounding);
  }
}

SWIGEXPORT void* CSharp_new_SurfaceMesher2D() { return new SurfaceMesher(); }
SWIGEXPORT void CSharp_delete_SurfaceMesher2D(void* self) { delete (SurfaceMesher*)self; }

/// Meshes the region enclosed by the edges: the outline and the holes, which run against it; a
/// loop running with the one around it (a user curve) only gives edges. All edges are kept and
/// none is longer than density.
SWIGEXPORT int CSharp_SurfaceMesher2D_InitialMesh2D__SWIG_0(void* self, std::vector<double>* vertices, std::vector<int>* edges, double density) {
  if (!given({vertices, edges})) return -1;
  mesh2d::Input in = points2D(*vertices);
  addSegments(in, *edges, true);
  in.winding = true;
  std::vector<int> all(in.points.size());
  for (size_t i = 0; i < all.size(); i++) all[i] = (int)i;
  return guarded([&] { return store((SurfaceMesher*)self, mesh2d::mesh(in, density, [density](double, double) { return density; }), all); });
}

/// Meshes the convex hull of the points, all points kept, no edge longer than density.
SWIGEXPORT int CSharp_SurfaceMesher2D_InitialMeshFlexible2D__SWIG_0(void* self, std::vector<double>* vertices, double density) {
  if (!given({vertices})) return -1;
  mesh2d::Input in = points2D(*vertices);
  in.hull = true;
  std::vector<int> all(in.points.size());
  for (size_t i = 0; i < all.size(); i++) all[i] = (int)i;
  return guarded([&] { return store((SurfaceMesher*)self, mesh2d::mesh(in, 0, [density](double, double) { return density; }), all); });
}

/// Remeshes the region covered by the faces to the metric tensors (xx, xy, yy per vertex): the
/// domain's border, the edges and the required vertices stay, the rest is meshed anew.
SWIGEXPORT int CSharp_SurfaceMesher2D_ConstrainedTensorRemesh2D(void* self, std::vector<double>* vertices, std::vector<double>* tensors,
                                                                std::vector<int>* edges, std::vector<int>* faces,
                                                                std::vector<int>* requiredVertices, std::vector<int>* requiredEdges) {
  if (!given({vertices, tensors, edges, faces, requiredVertices, requiredEdges})) return -1;
  mesh2d::Input in = points2D(*vertices);
  size_t n = in.points.size();
  if (tensors->size() < 3 * n) {
    argumentCallback("one tensor (xx, xy, yy) per vertex expected", "inTensors");
    return -1;
  }
  std::vector<double> sizes(n);
  for (size_t i = 0; i < n; i++) sizes[i] = mesh2d::metricSize((*tensors)[3 * i], (*tensors)[3 * i + 1], (*tensors)[3 * i + 2]);
  auto zeroBased = [](const std::vector<int>& v) {
    std::vector<int> r;
    for (int i : v) r.push_back(i - 1);
    return r;
  };
  std::vector<int> required = zeroBased(*requiredVertices);
  return guarded([&] {
    return store((SurfaceMesher*)self,
                 mesh2d::remesh(*vertices, in.ids, zeroBased(*faces), zeroBased(*edges), required, mesh2d::nearest(in.points, sizes)),
                 required);
  });
}

SWIGEXPORT void* CSharp_SurfaceMesher2D_GetVertices(void* self) { return &((SurfaceMesher*)self)->vertices; }
SWIGEXPORT void* CSharp_SurfaceMesher2D_GetEdges(void* self) { return &((SurfaceMesher*)self)->edges; }
SWIGEXPORT void* CSharp_SurfaceMesher2D_GetFaces(void* self) { return &((SurfaceMesher*)self)->faces; }
SWIGEXPORT void* CSharp_SurfaceMesher2D_GetVerticesRequired(void* self) { return &((SurfaceMesher*)self)->verticesRequired; }
SWIGEXPORT void* CSharp_SurfaceMesher2D_GetEdgesRequired(void* self) { return &((SurfaceMesher*)self)->edgesRequired; }

// ---- surface remeshing in 3D ----

typedef CGAL::Surface_mesh<mesh2d::K::Point_3> Surface;
namespace PMP = CGAL::Polygon_mesh_processing;

/// Builds a surface from flat x, y, z vertices and 1-based triangles.
static bool surfaceOf(const std::vector<double>& xyz, const std::vector<int>& faces, Surface& mesh) {
  std::vector<mesh2d::K::Point_3> points;
  for (size_t i = 0; i + 2 < xyz.size(); i += 3) points.push_back(mesh2d::K::Point_3(xyz[i], xyz[i + 1], xyz[i + 2]));
  std::vector<std::array<std::size_t, 3>> triangles;
  for (size_t f = 0; f + 2 < faces.size(); f += 3) {
    std::array<std::size_t, 3> t;
    for (int k = 0; k < 3; k++) {
      int v = faces[f + k] - 1;
      if (v < 0 || v >= (int)points.size()) return false;
      t[k] = (std::size_t)v;
    }
    triangles.push_back(t);
  }
  PMP::orient_polygon_soup(points, triangles);
  PMP::polygon_soup_to_polygon_mesh(points, triangles, mesh);
  PMP::remove_isolated_vertices(mesh);
  mesh.collect_garbage();
  return !faces.empty();
}

/// Remeshes the surface towards the size asked for at each point: first uniformly to the largest
/// size, then splitting every edge longer than 4/3 of the size at its ends. The border is kept.
static int remesh3D(SurfaceMesher* self, const std::vector<double>& xyz, const std::vector<int>& faces,
                    const std::function<double(const mesh2d::K::Point_3&)>& size) {
  Surface mesh;
  if (!surfaceOf(xyz, faces, mesh)) return -1;
  auto fixed = mesh.add_property_map<Surface::Vertex_index, bool>("v:fixed", false).first;
  for (Surface::Halfedge_index h : mesh.halfedges())
    if (mesh.is_border(h)) fixed[mesh.target(h)] = true;
  double largest = 0;
  for (Surface::Vertex_index v : mesh.vertices()) largest = std::max(largest, size(mesh.point(v)));
  PMP::isotropic_remeshing(CGAL::faces(mesh), largest, mesh,
                           PMP::parameters::number_of_iterations(3).vertex_is_constrained_map(fixed));
  for (bool split = true; split;) {
    split = false;
    std::vector<Surface::Edge_index> edges(mesh.edges().begin(), mesh.edges().end());
    for (Surface::Edge_index e : edges) {
      Surface::Halfedge_index h = mesh.halfedge(e);
      auto a = mesh.point(mesh.source(h)), b = mesh.point(mesh.target(h));
      double target = std::max((size(a) + size(b)) / 2, largest * 1e-3);
      if (std::sqrt(CGAL::squared_distance(a, b)) <= 4.0 / 3.0 * target) continue;
      Surface::Halfedge_index hnew = CGAL::Euler::split_edge(h, mesh);
      mesh.point(mesh.target(hnew)) = CGAL::midpoint(a, b);
      for (Surface::Halfedge_index side : {hnew, mesh.opposite(h)})
        if (!mesh.is_border(side)) CGAL::Euler::split_face(side, mesh.next(mesh.next(side)), mesh);
      split = true;
    }
  }
  // Flips every inner edge whose opposite angles add up to more than pi (the Delaunay condition).
  auto angle = [&](Surface::Vertex_index at, Surface::Vertex_index p, Surface::Vertex_index q) {
    return CGAL::approximate_angle(mesh.point(p), mesh.point(at), mesh.point(q)) * CGAL_PI / 180;
  };
  for (int pass = 0, flipped = 1; flipped && pass < 10; pass++) {
    flipped = 0;
    for (Surface::Edge_index e : mesh.edges()) {
      Surface::Halfedge_index h = mesh.halfedge(e), o = mesh.opposite(h);
      if (mesh.is_border(h) || mesh.is_border(o)) continue;
      Surface::Vertex_index a = mesh.source(h), b = mesh.target(h), c = mesh.target(mesh.next(h)), d = mesh.target(mesh.next(o));
      if (mesh.halfedge(c, d) != Surface::null_halfedge() || angle(c, a, b) + angle(d, a, b) <= CGAL_PI + 1e-9) continue;
      CGAL::Euler::flip_edge(h, mesh);
      flipped++;
    }
  }
  for (Surface::Halfedge_index h : mesh.halfedges())
    if (mesh.is_border(h)) fixed[mesh.target(h)] = true;
  PMP::tangential_relaxation(mesh.vertices(), mesh, PMP::parameters::number_of_iterations(3).vertex_is_constrained_map(fixed));
  std::map<Surface::Vertex_index, int> index;
  self->vertices.clear();
  for (Surface::Vertex_index v : mesh.vertices()) {
    index[v] = (int)index.size() + 1;
    auto p = mesh.point(v);
    self->vertices.insert(self->vertices.end(), {p.x(), p.y(), p.z()});
  }
  self->faces.clear();
  for (Surface::Face_index f : mesh.faces())
    for (Surface::Vertex_index v : vertices_around_face(mesh.halfedge(f), mesh)) self->faces.push_back(index[v]);
  self->edges.clear();
  for (Surface::Halfedge_index h : mesh.halfedges())
    if (mesh.is_border(h)) { self->edges.push_back(index[mesh.source(h)]); self->edges.push_back(index[mesh.target(h)]); }
  self->verticesRequired.clear();
  self->edgesRequired.clear();
  return 0;
}

SWIGEXPORT void* CSharp_new_SurfaceMesher3D() { return new SurfaceMesher(); }
SWIGEXPORT void CSharp_delete_SurfaceMesher3D(void* self) { delete (SurfaceMesher*)self; }

SWIGEXPORT int CSharp_SurfaceMesher3D_Remesh3D__SWIG_0(void* self, std::vector<double>* vertices, std::vector<int>* faces, double density) {
  if (!given({vertices, faces})) return -1;
  return guarded([&] { return remesh3D((SurfaceMesher*)self, *vertices, *faces, [density](const mesh2d::K::Point_3&) { return density; }); });
}

/// One size per input vertex; a point takes the size of the nearest input vertex.
SWIGEXPORT int CSharp_SurfaceMesher3D_ScalarRemesh3D(void* self, std::vector<double>* vertices, std::vector<int>* faces, std::vector<double>* scalars) {
  if (!given({vertices, faces, scalars})) return -1;
  size_t n = vertices->size() / 3;
  if (scalars->size() < n) {
    argumentCallback("one scalar per vertex expected", "solutionScalars");
    return -1;
  }
  typedef CGAL::Search_traits_adapter<std::size_t, const mesh2d::K::Point_3*, CGAL::Search_traits_3<mesh2d::K>> Traits;
  typedef CGAL::Orthogonal_k_neighbor_search<Traits> Search;
  std::vector<mesh2d::K::Point_3> points;
  for (size_t i = 0; i < n; i++) points.push_back(mesh2d::K::Point_3((*vertices)[3 * i], (*vertices)[3 * i + 1], (*vertices)[3 * i + 2]));
  std::vector<std::size_t> indices(n);
  for (size_t i = 0; i < n; i++) indices[i] = i;
  Search::Tree tree(indices.begin(), indices.end(), Search::Splitter(), Traits(points.data()));
  Search::Distance distance(points.data());
  auto size = [&](const mesh2d::K::Point_3& p) {
    Search search(tree, p, 1, 0, true, distance);
    return (*scalars)[search.begin()->first];
  };
  return guarded([&] { return remesh3D((SurfaceMesher*)self, *vertices, *faces, size); });
}

SWIGEXPORT void* CSharp_SurfaceMesher3D_GetVertices(void* self) { return &((SurfaceMesher*)self)->vertices; }
SWIGEXPORT void* CSharp_SurfaceMesher3D_GetEdges(void* self) { return &((SurfaceMesher*)self)->edges; }
SWIGEXPORT void* CSharp_SurfaceMesher3D_GetFaces(void* self) { return &((SurfaceMesher*)self)->faces; }
SWIGEXPORT void* CSharp_SurfaceMesher3D_GetVerticesRequired(void* self) { return &((SurfaceMesher*)self)->verticesRequired; }
SWIGEXPORT void* CSharp_SurfaceMesher3D_GetEdgesRequired(void* self) { return &((SurfaceMesher*)self)->edgesRequired; }
