// Stand-in of the native finite-element engine (libquadaria): point search trees, intersections, AABB trees and collisions.
#include <algorithm>
#include <numeric>
#include <stdexcept>

#include "geom.h"
#include "swig.h"

using namespace swig;
using geom::KdIndex;
using feb::Vec3;
using feb::VectIndexes;

namespace geom {

// ---------------------------------------------------------------- kd-tree

void KdIndex::build() {
  perm_.resize(size());
  std::iota(perm_.begin(), perm_.end(), 0);
  build(0, (int)perm_.size(), 0);
  built = true;
}

void KdIndex::build(int lo, int hi, int depth) {
  if (hi - lo <= 1) return;
  int mid = (lo + hi) / 2, ax = depth % dim;
  std::nth_element(perm_.begin() + lo, perm_.begin() + mid, perm_.begin() + hi,
                   [&](int a, int b) { return x[a * dim + ax] < x[b * dim + ax]; });
  build(lo, mid, depth + 1);
  build(mid + 1, hi, depth + 1);
}

double KdIndex::dist2(const double* q, int i) const {
  double d = 0;
  for (int k = 0; k < dim; k++) d += (q[k] - x[i * dim + k]) * (q[k] - x[i * dim + k]);
  return d;
}

// visits the points of perm_[lo, hi) that may lie within sqrt(bound); visit may lower bound
template <class Visit>
void KdIndex::search(const double* q, int lo, int hi, int depth, double& bound, Visit& visit) const {
  if (hi <= lo) return;
  int mid = (lo + hi) / 2, ax = depth % dim, i = perm_[mid];
  visit(i, dist2(q, i), bound);
  double d = q[ax] - x[i * dim + ax];
  if (d < 0) {
    search(q, lo, mid, depth + 1, bound, visit);
    if (d * d <= bound) search(q, mid + 1, hi, depth + 1, bound, visit);
  } else {
    search(q, mid + 1, hi, depth + 1, bound, visit);
    if (d * d <= bound) search(q, lo, mid, depth + 1, bound, visit);
  }
}

VectIndexes KdIndex::nearest(const double* q, int n) const {
  if (!built) throw std::logic_error("the search tree is not ordered");
  std::vector<std::pair<double, int>> best;  // a max-heap of the n closest
  double bound = 1e300;
  auto visit = [&](int i, double d, double& b) {
    if ((int)best.size() < n) {
      best.emplace_back(d, i);
      std::push_heap(best.begin(), best.end());
    } else if (d < best.front().first) {
      std::pop_heap(best.begin(), best.end());
      best.back() = {d, i};
      std::push_heap(best.begin(), best.end());
    }
    if ((int)best.size() == n) b = best.front().first;
  };
  if (n > 0) search(q, 0, (int)perm_.size(), 0, bound, visit);
  std::sort_heap(best.begin(), best.end());
  VectIndexes out;
  for (auto& b : best) out.push_back(b.second);
  return out;
}

VectIndexes KdIndex::within(const double* q, double r) const {
  if (!built) throw std::logic_error("the search tree is not ordered");
  std::vector<std::pair<double, int>> found;
  double bound = r * r;
  auto visit = [&](int i, double d, double& b) {
    if (d <= b) found.emplace_back(d, i);
  };
  search(q, 0, (int)perm_.size(), 0, bound, visit);
  std::sort(found.begin(), found.end());
  VectIndexes out;
  for (auto& f : found) out.push_back(f.second);
  return out;
}

// ---------------------------------------------------------------- primitives

AABox Line3d::aaBox() const {
  AABox b;
  b.min = Vec3::Constant(-1e300);
  b.max = Vec3::Constant(1e300);
  return b;
}

AABox Seg3d::aaBox() const {
  AABox b;
  b.add(orig);
  b.add(end());
  return b;
}

AABox Plane3d::aaBox() const { return Line3d(orig, normal).aaBox(); }

AABox Triangle3d::aaBox() const {
  AABox b;
  for (const Vec3& x : p) b.add(x);
  return b;
}

AABox Point3d::aaBox() const {
  AABox b;
  b.add(pos - Vec3::Constant(tol));
  b.add(pos + Vec3::Constant(tol));
  return b;
}

const Vec3* Plane3d::intersect(const Line3d& line) {
  double den = normal.dot(line.dir);
  if (std::abs(den) < 1e-300) return nullptr;
  double t = normal.dot(orig - line.orig) / den;
  if (line.bounded() && (t < 0 || t > 1)) return nullptr;
  poi = line.orig + t * line.dir;
  return &poi;
}

Vec3 Triangle3d::barycentric(const Vec3& x) const {
  Vec3 e0 = p[1] - p[0], e1 = p[2] - p[0], d = x - p[0];
  double a = e0.dot(e0), b = e0.dot(e1), c = e1.dot(e1), u = d.dot(e0), v = d.dot(e1), det = a * c - b * b;
  if (det <= 0) return Vec3(-1, -1, -1);
  double l1 = (c * u - b * v) / det, l2 = (a * v - b * u) / det;
  return Vec3(1 - l1 - l2, l1, l2);
}

bool Triangle3d::isInside(const Vec3& x, double tol) const { return barycentric(x).minCoeff() >= -tol; }

const Vec3* Triangle3d::intersect(const Line3d& line) {
  const Vec3* hit = Plane3d::intersect(line);
  return hit && isInside(*hit) ? hit : nullptr;
}

Vec3 Triangle3d::closestPoint(const Vec3& x) const {
  Vec3 q = x - normal.dot(x - orig) * normal;
  if (isInside(q, 0)) return q;
  Vec3 best = p[0];
  for (int k = 0; k < 3; k++) {
    Vec3 a = p[k], e = p[(k + 1) % 3] - a;
    double t = e.squaredNorm() > 0 ? std::clamp(e.dot(x - a) / e.squaredNorm(), 0.0, 1.0) : 0.0;
    if ((a + t * e - x).squaredNorm() < (best - x).squaredNorm()) best = a + t * e;
  }
  return best;
}

const Vec3* Triangle3d::intersect(const Point3d& pt) {
  poi = closestPoint(pt.pos);
  return (poi - pt.pos).norm() <= pt.tol ? &poi : nullptr;
}

// ---------------------------------------------------------------- AABB tree

void AABBTree::build() {
  nodes.clear();
  order.resize(items.size());
  std::iota(order.begin(), order.end(), 0);
  if (!items.empty()) build(0, (int)items.size());
}

int AABBTree::build(int first, int count) {
  int id = (int)nodes.size();
  nodes.emplace_back();
  AABox box, cbox;
  for (int i = first; i < first + count; i++) {
    box.add(items[order[i]]->aaBox());
    cbox.add(items[order[i]]->centroid());
  }
  nodes[id].box = box;
  if (count <= 4) {
    nodes[id].first = first;
    nodes[id].count = count;
    return id;
  }
  int ax;
  (cbox.max - cbox.min).maxCoeff(&ax);
  int mid = first + count / 2;
  std::nth_element(order.begin() + first, order.begin() + mid, order.begin() + first + count,
                   [&](int a, int b) { return items[a]->centroid()[ax] < items[b]->centroid()[ax]; });
  int l = build(first, mid - first);
  int r = build(mid, first + count - mid);
  nodes[id].left = l;
  nodes[id].right = r;
  return id;
}

}  // namespace geom

using namespace geom;

// ---------------------------------------------------------------- constants of the engine (read once when the C#
// class quadariafeb is first used)

API double CSharp_M_PI_get() { return 3.14159265358979323846; }
API int CSharp_N_DIMS_get() { return 3; }
API double CSharp_K_LIMIT_BJ_REAL_get() { return SMALL_NUM; }
API double CSharp_VERY_SMALL_NUM_get() { return VERY_SMALL_NUM; }
API double CSharp_SMALL_NUM_get() { return SMALL_NUM; }
API double CSharp_SMALL_NUM3_get() { return SMALL_NUM3; }
API double CSharp_DEFAULT_SPLIT_TOLERANCE_get() { return DEFAULT_SPLIT_TOLERANCE; }
API double CSharp_ABS_BEAM_LENGTH_LIMIT_get() { return ABS_BEAM_LENGTH_LIMIT; }
API double CSharp_REL_BEAM_LENGTH_LIMIT_get() { return REL_BEAM_LENGTH_LIMIT; }
// no trial allowance: the stand-in grants no licence of any kind
API int CSharp_TRIALVERSION_MAX_BEAMS_get() { return 0; }
API int CSharp_TRIALVERSION_MAX_SHELLS_get() { return 0; }

// ---------------------------------------------------------------- point trees (the queries that the engine's
// NKDTree entry points leave out)

namespace {
// the inserted points within r of x, closest first
VectIndexes pointsWithin(void* p, const Vec3& x, double r) {
  std::vector<std::pair<double, int>> found;
  const auto& pts = ref<feb::NKDTree>(p, "NKDTree")->pts;
  for (size_t i = 0; i < pts.size(); i++) {
    double d = (pts[i] - x).squaredNorm();
    if (d <= r * r) found.emplace_back(d, (int)i);
  }
  std::sort(found.begin(), found.end());
  VectIndexes out;
  for (auto& f : found) out.push_back(f.second);
  return out;
}
}  // namespace

API int CSharp_NKDTree_nearest__SWIG_0(void* p, double x, double y, double z) {
  GUARD(VectIndexes n = pointsWithin(p, Vec3(x, y, z), 1e150); return n.empty() ? -1 : n[0], -1)
}
// the nearest point and its ties, whatever the distance: the points within r of the nearest distance
API void* CSharp_NKDTree_nearest__SWIG_1(void* p, double x, double y, double z, double r) {
  GUARD(const auto& pts = ref<feb::NKDTree>(p, "NKDTree")->pts; Vec3 c(x, y, z); double d = 1e300;
        for (const Vec3& q : pts) d = std::min(d, (q - c).norm());
        return new VectIndexes(pts.empty() ? VectIndexes() : pointsWithin(p, c, d + std::abs(r))), nullptr)
}
API void* CSharp_NKDTree_rNearest(void* p, double x, double y, double z, double r) {
  GUARD(return new VectIndexes(pointsWithin(p, Vec3(x, y, z), r)), nullptr)
}
API int CSharp_NKDTree_isNear(void* p, double x, double y, double z, double limit2) {
  GUARD(VectIndexes n = pointsWithin(p, Vec3(x, y, z), std::sqrt(limit2)); return n.empty() ? -1 : n[0], -1)
}

// points of any dimension
API void* CSharp_new_KDTreeMultiDim() { return new KdIndex(); }
API void CSharp_delete_KDTreeMultiDim(void* p) { delete P<KdIndex>(p); }
API void CSharp_KDTreeMultiDim_insert(void* p, void* point) {
  GUARD(KdIndex* t = P<KdIndex>(p); auto& v = *ref<feb::VectReal>(point, "VectReal");
        if (t->size() == 0) t->dim = (int)v.size();
        if ((int)v.size() != t->dim || v.empty()) throw std::invalid_argument("the point has another dimension");
        t->add(v.data()), )
}
API void* CSharp_KDTreeMultiDim_nNearest(void* p, void* point, int n) {
  GUARD(KdIndex* t = P<KdIndex>(p); auto& v = *ref<feb::VectReal>(point, "VectReal");
        if ((int)v.size() != t->dim) throw std::invalid_argument("the point has another dimension");
        return new VectIndexes(t->nearest(v.data(), n)), nullptr)
}
API void CSharp_KDTreeMultiDim_order(void* p) { P<KdIndex>(p)->build(); }

// ---------------------------------------------------------------- primitives and intersections

API void* CSharp_new_Line3d(void* o, void* d) { return new Line3d(*ref<Vec3>(o, "Vec3d"), *ref<Vec3>(d, "Vec3d")); }
API void* CSharp_new_Seg3d(void* a, void* b) { return new Seg3d(*ref<Vec3>(a, "Vec3d"), *ref<Vec3>(b, "Vec3d")); }
API void* CSharp_new_Plane3d__SWIG_1(void* o, void* n) {
  return new Plane3d(*ref<Vec3>(o, "Vec3d"), *ref<Vec3>(n, "Vec3d"));
}
API void* CSharp_new_Triangle3d(void* a, void* b, void* c) {
  return new Triangle3d(*ref<Vec3>(a, "Vec3d"), *ref<Vec3>(b, "Vec3d"), *ref<Vec3>(c, "Vec3d"));
}
API void* CSharp_new_Point3d__SWIG_0(void* x, double tol) { return new Point3d(*ref<Vec3>(x, "Vec3d"), tol); }
API void* CSharp_new_Point3d__SWIG_1(void* x) { return new Point3d(*ref<Vec3>(x, "Vec3d"), 0); }
API void CSharp_delete_aabbItem(void* p) { delete P<aabbItem>(p); }
API void CSharp_delete_Line3d(void* p) { delete P<Line3d>(p); }
API void CSharp_delete_Seg3d(void* p) { delete P<Seg3d>(p); }
API void CSharp_delete_Plane3d(void* p) { delete P<Plane3d>(p); }
API void CSharp_delete_Triangle3d(void* p) { delete P<Triangle3d>(p); }
API void CSharp_delete_Point3d(void* p) { delete P<Point3d>(p); }
API void* CSharp_Line3d_SWIGUpcast(void* p) { return static_cast<aabbItem*>(P<Line3d>(p)); }
API void* CSharp_Seg3d_SWIGUpcast(void* p) { return static_cast<Line3d*>(P<Seg3d>(p)); }
API void* CSharp_Plane3d_SWIGUpcast(void* p) { return static_cast<aabbItem*>(P<Plane3d>(p)); }
API void* CSharp_Triangle3d_SWIGUpcast(void* p) { return static_cast<Plane3d*>(P<Triangle3d>(p)); }
API void* CSharp_Point3d_SWIGUpcast(void* p) { return static_cast<aabbItem*>(P<Point3d>(p)); }
API int CSharp_aabbItem_ind(void* p) { return P<aabbItem>(p)->ind_; }

// the point where a line (or segment) meets a triangle (or plane); kept in the triangle, null if none
#define INTERSECT_LS(N, LINE, SURF)                                                                      \
  API void* CSharp_intersect__SWIG_##N(void* line, void* surf) {                                       \
    GUARD(return const_cast<Vec3*>(ref<SURF>(surf, #SURF)->intersect(*ref<LINE>(line, #LINE))), nullptr) \
  }
#define INTERSECT_SL(N, LINE, SURF)                                                                      \
  API void* CSharp_intersect__SWIG_##N(void* surf, void* line) {                                       \
    GUARD(return const_cast<Vec3*>(ref<SURF>(surf, #SURF)->intersect(*ref<LINE>(line, #LINE))), nullptr) \
  }
INTERSECT_LS(0, Line3d, Triangle3d)
INTERSECT_SL(1, Line3d, Triangle3d)
INTERSECT_LS(2, Seg3d, Triangle3d)
INTERSECT_SL(3, Seg3d, Triangle3d)
INTERSECT_LS(4, Line3d, Plane3d)
INTERSECT_SL(5, Line3d, Plane3d)
INTERSECT_LS(6, Seg3d, Plane3d)
INTERSECT_SL(7, Seg3d, Plane3d)

// vectors of points that belong to the engine's objects
using PointPtrs = std::vector<Vec3*>;
API void* CSharp_new_VectVec3dpoi__SWIG_0() { return new PointPtrs(); }
API void CSharp_delete_VectVec3dpoi(void* p) { delete P<PointPtrs>(p); }
API void CSharp_VectVec3dpoi_Clear(void* p) { P<PointPtrs>(p)->clear(); }
API unsigned CSharp_VectVec3dpoi_size(void* p) { return (unsigned)P<PointPtrs>(p)->size(); }
API void* CSharp_VectVec3dpoi_getitem(void* p, int i) { GUARD(return P<PointPtrs>(p)->at(i), nullptr) }
API void* CSharp_VectVec3dpoi_getitemcopy(void* p, int i) { GUARD(return new Vec3(*P<PointPtrs>(p)->at(i)), nullptr) }

// ---------------------------------------------------------------- AABB trees

API void* CSharp_new_AABBTree__SWIG_0(int n) {
  auto* t = new AABBTree();
  t->items.reserve(std::max(n, 0));
  return t;
}
API void* CSharp_new_AABBTree__SWIG_1() { return new AABBTree(); }
API void CSharp_delete_AABBTree(void* p) { delete P<AABBTree>(p); }
// the faces of a mesh become triangles whose ind is the face index
API void CSharp_AABBTree_add__SWIG_1(void* p, void* mesh) {
  GUARD(Mesh* m = ref<Mesh>(mesh, "Mesh"); for (size_t f = 0; f < m->faces.size(); f++) {
    P<AABBTree>(p)->add(new Triangle3d(m->triangle((int)f)));
  }, )
}
API int CSharp_AABBTree_numberOfItems(void* p) { return (int)P<AABBTree>(p)->items.size(); }
API void CSharp_AABBTree_build(void* p) { GUARD(P<AABBTree>(p)->build(), ) }

namespace {
// the items that item meets, closest to the start of a line first
void hits(AABBTree* t, aabbItem* item, PointPtrs* pois, VectIndexes* inds) {
  std::vector<std::pair<double, aabbItem*>> found;
  auto* line = dynamic_cast<Line3d*>(item);
  t->query(item->aaBox(), [&](aabbItem* it) {
    const Vec3* x = nullptr;
    if (auto* s = dynamic_cast<Seg3d*>(item)) x = it->intersect(*s);
    else if (line) x = it->intersect(*line);
    else if (auto* pt = dynamic_cast<Point3d*>(item)) x = it->intersect(*pt);
    if (x) found.emplace_back(line ? (*x - line->orig).dot(line->dir) : 0.0, it);
  });
  std::stable_sort(found.begin(), found.end(), [](auto& a, auto& b) { return a.first < b.first; });
  for (auto& f : found) {
    if (pois) pois->push_back(&f.second->poi);
    if (inds) inds->push_back(f.second->ind_);
  }
}
}  // namespace

API void CSharp_AABBTree_intersect__SWIG_0(void* p, void* seg, void* pois) {
  GUARD(hits(P<AABBTree>(p), ref<Seg3d>(seg, "Seg3d"), ref<PointPtrs>(pois, "VectVec3dpoi"), nullptr), )
}
API void CSharp_AABBTree_intersect__SWIG_1(void* p, void* seg, void* pois, void* inds) {
  GUARD(hits(P<AABBTree>(p), ref<Seg3d>(seg, "Seg3d"), ref<PointPtrs>(pois, "VectVec3dpoi"),
             ref<VectIndexes>(inds, "VectIndexes")), )
}
API void CSharp_AABBTree_intersect__SWIG_2(void* p, void* pt, void* inds) {
  GUARD(hits(P<AABBTree>(p), ref<Point3d>(pt, "Point3d"), nullptr, ref<VectIndexes>(inds, "VectIndexes")), )
}

// ---------------------------------------------------------------- collisions

namespace geom {
// triangles (a mesh given by the user) that elements of a model may collide with
struct CollisionItem {
  std::vector<Triangle3d> tris;
};

// the line elements of a model from start on, as segments, and the shell elements, as triangles
struct CollisionAnalysis {
  AABBTree tree;
  std::vector<int> elemOf;  // item -> element
  std::vector<CollisionItem> items;
  CollisionAnalysis(const feb::Model& m, int start) {
    for (size_t i = std::max(start, 0); i < m.elems.size(); i++) {
      const feb::Element* e = m.elems[i].get();
      if (!e->counts()) continue;
      if (e->isLine()) tree.add(new Seg3d(e->pos(0), e->pos(1)));
      else if (e->nodes.size() == 3) tree.add(new Triangle3d(e->pos(0), e->pos(1), e->pos(2)));
      else continue;
      elemOf.push_back((int)i);
    }
    tree.build();
  }
  // the number of elements that meet a triangle of the item
  int collisions(const CollisionItem& c) {
    std::set<int> hit;
    for (const Triangle3d& t : c.tris) {
      Triangle3d tri = t;
      tree.query(tri.aaBox(), [&](aabbItem* it) {
        if (auto* s = dynamic_cast<Seg3d*>(it)) {
          if (tri.intersect(*s)) hit.insert(it->ind_);
        } else if (auto* o = dynamic_cast<Triangle3d*>(it)) {
          // two triangles meet where an edge of one crosses the other
          for (int k = 0; k < 3 && !hit.count(it->ind_); k++) {
            Seg3d a(o->p[k], o->p[(k + 1) % 3]), b(tri.p[k], tri.p[(k + 1) % 3]);
            if (tri.intersect(a) || o->intersect(b)) hit.insert(it->ind_);
          }
        }
      });
    }
    return (int)hit.size();
  }
};
}  // namespace geom

API void* CSharp_new_CollisionItem__SWIG_0() { return new CollisionItem(); }
API void* CSharp_new_CollisionItem__SWIG_1(void* o) { return new CollisionItem(*ref<CollisionItem>(o, "CollisionItem")); }
API void CSharp_delete_CollisionItem(void* p) { delete P<CollisionItem>(p); }
API void CSharp_CollisionItem_addTriangle(void* p, double x1, double y1, double z1, double x2, double y2, double z2,
                                          double x3, double y3, double z3) {
  P<CollisionItem>(p)->tris.emplace_back(Vec3(x1, y1, z1), Vec3(x2, y2, z2), Vec3(x3, y3, z3));
}
API void* CSharp_new_CollisionAnalysis__SWIG_0(void* model, int start) {
  GUARD(return new CollisionAnalysis(*ref<feb::Model>(model, "Model"), start), nullptr)
}
API void* CSharp_new_CollisionAnalysis__SWIG_1(void* model) {
  GUARD(return new CollisionAnalysis(*ref<feb::Model>(model, "Model"), 0), nullptr)
}
API void CSharp_delete_CollisionAnalysis(void* p) { delete P<CollisionAnalysis>(p); }
API void CSharp_CollisionAnalysis_add(void* p, void* item) {
  P<CollisionAnalysis>(p)->items.push_back(*ref<CollisionItem>(item, "CollisionItem"));
}
API int CSharp_CollisionAnalysis_nCollisions__SWIG_0(void* p) {
  int n = 0;
  for (const CollisionItem& c : P<CollisionAnalysis>(p)->items) n += P<CollisionAnalysis>(p)->collisions(c);
  return n;
}
API int CSharp_CollisionAnalysis_nCollisions__SWIG_1(void* p, void* item) {
  return P<CollisionAnalysis>(p)->collisions(*ref<CollisionItem>(item, "CollisionItem"));
}
