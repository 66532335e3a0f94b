// Stand-in of the native finite-element engine (libquadaria): geometry of the engine (search trees, intersections, shell mesh topology, stream lines).
#pragma once

#include <array>
#include <map>
#include <memory>
#include <vector>

#include "engine.h"

namespace geom {

using feb::Vec3;
using feb::VectIndexes;

// constants of the engine (the C# class quadariafeb reads them once)
inline constexpr double VERY_SMALL_NUM = 1e-12, SMALL_NUM = 1e-8, SMALL_NUM3 = 1e-3;
// split tolerance of intersections (relative position along an element) and limits of beam lengths
inline constexpr double DEFAULT_SPLIT_TOLERANCE = 1e-6, ABS_BEAM_LENGTH_LIMIT = 1e-8, REL_BEAM_LENGTH_LIMIT = 1e-6;

// ---------------------------------------------------------------- point search

// kd-tree over points of any dimension (stored row by row in x); build() after the last insert
class KdIndex {
public:
  int dim = 3;
  std::vector<double> x;
  size_t size() const { return dim ? x.size() / dim : 0; }
  void add(const double* p) { x.insert(x.end(), p, p + dim); built = false; }
  void build();
  // the n nearest points, closest first
  VectIndexes nearest(const double* q, int n) const;
  // the points within r, closest first
  VectIndexes within(const double* q, double r) const;
  double dist2(const double* q, int i) const;

private:
  std::vector<int> perm_;
  bool built = false;
  void build(int lo, int hi, int depth);
  template <class Visit> void search(const double* q, int lo, int hi, int depth, double& bound, Visit& visit) const;
};

// ---------------------------------------------------------------- primitives and intersections

class AABox {
public:
  Vec3 min = Vec3::Constant(1e300), max = Vec3::Constant(-1e300);
  void add(const Vec3& p) { min = min.cwiseMin(p); max = max.cwiseMax(p); }
  void add(const AABox& b) { min = min.cwiseMin(b.min); max = max.cwiseMax(b.max); }
  bool intersects(const AABox& b) const { return (min.array() <= b.max.array()).all() && (b.min.array() <= max.array()).all(); }
};

class Line3d;
class Seg3d;
class Plane3d;
class Triangle3d;
class Point3d;

// an item of an AABBTree; intersect() returns the intersection point (kept in the item) or null
class aabbItem {
public:
  int ind_ = -1;
  Vec3 poi = Vec3::Zero();
  virtual ~aabbItem() = default;
  virtual AABox aaBox() const = 0;
  virtual Vec3 centroid() const = 0;
  virtual const Vec3* intersect(const Seg3d& seg) { return nullptr; }
  virtual const Vec3* intersect(const Line3d& line) { return nullptr; }
  virtual const Vec3* intersect(const Point3d& pt) { return nullptr; }
};

class Line3d : public aabbItem {
public:
  Vec3 orig = Vec3::Zero(), dir = Vec3::UnitX();
  Line3d(const Vec3& o, const Vec3& d) : orig(o), dir(d) {}
  AABox aaBox() const override;
  Vec3 centroid() const override { return orig; }
  virtual bool bounded() const { return false; }
};

class Seg3d : public Line3d {
public:
  Seg3d(const Vec3& a, const Vec3& b) : Line3d(a, b - a) {}
  Vec3 end() const { return orig + dir; }
  AABox aaBox() const override;
  Vec3 centroid() const override { return orig + 0.5 * dir; }
  bool bounded() const override { return true; }
};

class Plane3d : public aabbItem {
public:
  Vec3 orig = Vec3::Zero(), normal = Vec3::UnitZ();
  Plane3d(const Vec3& o, const Vec3& n) : orig(o), normal(n.normalized()) {}
  AABox aaBox() const override;
  Vec3 centroid() const override { return orig; }
  const Vec3* intersect(const Line3d& line) override;
  const Vec3* intersect(const Seg3d& seg) override { return intersect(static_cast<const Line3d&>(seg)); }
};

class Triangle3d : public Plane3d {
public:
  std::array<Vec3, 3> p;
  Triangle3d(const Vec3& a, const Vec3& b, const Vec3& c) : Plane3d(a, (b - a).cross(c - a)), p{a, b, c} {}
  AABox aaBox() const override;
  Vec3 centroid() const override { return (p[0] + p[1] + p[2]) / 3; }
  // barycentric coordinates of the projection of x on the plane
  Vec3 barycentric(const Vec3& x) const;
  bool isInside(const Vec3& x, double tol = 1e-12) const;
  const Vec3* intersect(const Line3d& line) override;
  const Vec3* intersect(const Seg3d& seg) override { return intersect(static_cast<const Line3d&>(seg)); }
  const Vec3* intersect(const Point3d& pt) override;
  Vec3 closestPoint(const Vec3& x) const;
};

// a point with a tolerance: a small box
class Point3d : public aabbItem {
public:
  Vec3 pos;
  double tol;
  Point3d(const Vec3& x, double t) : pos(x), tol(t) {}
  AABox aaBox() const override;
  Vec3 centroid() const override { return pos; }
};

// bounding volume hierarchy of items
class AABBTree {
public:
  std::vector<std::unique_ptr<aabbItem>> items;
  void add(aabbItem* item) { item->ind_ = (int)items.size(); items.emplace_back(item); }
  void build();
  // the items whose box meets box, then f(item) for each
  template <class F> void query(const AABox& box, F f) const;

private:
  struct Node {
    AABox box;
    int left = -1, right = -1, first = 0, count = 0;
  };
  std::vector<Node> nodes;
  std::vector<int> order;
  int build(int first, int count);
};

template <class F> void AABBTree::query(const AABox& box, F f) const {
  if (nodes.empty()) return;
  std::vector<int> stack{0};
  while (!stack.empty()) {
    const Node& n = nodes[stack.back()];
    stack.pop_back();
    if (!n.box.intersects(box)) continue;
    if (n.left < 0) {
      for (int i = n.first; i < n.first + n.count; i++)
        if (items[order[i]]->aaBox().intersects(box)) f(items[order[i]].get());
    } else {
      stack.push_back(n.left);
      stack.push_back(n.right);
    }
  }
}

// ---------------------------------------------------------------- triangle meshes

// vertexes in order (a face, the nodes of a joint line)
class VertexSet : public feb::DeepCloneable {
public:
  std::vector<feb::Vertex*> verts;
  feb::DeepCloneable* clone() const override { return new VertexSet(*this); }
};

// topology of triangles over vertices (the vertices are the model's nodes)
class Mesh : public feb::DeepCloneable {
public:
  feb::DeepCloneable* clone() const override { return new Mesh(*this); }
  std::vector<feb::Vertex*> verts;
  std::vector<std::array<int, 3>> faces;
  std::vector<VertexSet> faceSets;  // the faces' vertexes
  std::vector<VectIndexes> vertFaces;
  std::map<std::pair<int, int>, VectIndexes> edgeFaces;
  std::vector<int> nodes;         // mesh vertex -> model node index
  std::map<int, int> vertOfNode;  // model node index -> mesh vertex
  void finalize();
  Vec3 pos(int v) const { return verts[v]->p; }
  const VectIndexes& facesOfEdge(int a, int b) const;
  // the face beside f over its edge k (from corner k to k+1), -1 on the boundary
  int neighbour(int f, int k) const;
  Triangle3d triangle(int f) const { return Triangle3d(pos(faces[f][0]), pos(faces[f][1]), pos(faces[f][2])); }
};

// the topology of a shell mesh, built from its elements when asked for and kept while they stay the same
Mesh& topology(feb::ShellMesh* s);

// ---------------------------------------------------------------- stream lines

struct FlowPathPos {
  Vec3 pos_disp = Vec3::Zero(), pos = Vec3::Zero();
  bool on_boundary = false;
};

class TriStream {
public:
  const Mesh mesh;         // a copy: the stream may outlive the shell mesh
  std::vector<Vec3> disp;  // displaced vertex positions
  int maxits = 1000;  // steps of a line at most, each way
  double Ltol = 1e-10, dAtol = 0.1;
  std::vector<std::vector<Vec3>> vecs;    // nodal vector fields
  std::vector<std::vector<double>> scals; // nodal scalar fields
  std::vector<std::vector<FlowPathPos>> paths;

  TriStream(const Mesh& m, const std::vector<Vec3>& d) : mesh(m), disp(d) {}
  // stream lines of field res through the points where segment p1-p2 meets the mesh, both ways; with inertia the
  // field gives directions without sense
  void traceDirections(int res, const Vec3& p1, const Vec3& p2, double secLength, int maxIter, bool inertia);
  // iso lines of the scalar field res through the points where segment p1-p2 meets the mesh; their values
  feb::VectReal traceIso(int res, const Vec3& p1, const Vec3& p2);
  // all iso lines of the value val
  feb::VectReal traceIso(int res, double val);

private:
  FlowPathPos at(int f, const Vec3& x, bool boundary) const;
  Vec3 field(int res, int f, const Vec3& x) const;
  std::vector<std::pair<int, Vec3>> seeds(const Vec3& p1, const Vec3& p2) const;
  std::vector<FlowPathPos> trace(int res, int f, Vec3 x, Vec3 prev, double secLength, int maxIter, bool inertia,
                                 double sign, bool& closed) const;
  std::vector<std::vector<FlowPathPos>> isoLines(int res, double val, int onlyFace) const;
};

}  // namespace geom
