// Shared 2D meshing core of the mesher stand-ins (stubs/mmg, stubs/TriangulationF): CGAL constrained Delaunay triangulation refined to a size field.
#pragma once

#include <CGAL/Exact_predicates_inexact_constructions_kernel.h>
#include <CGAL/Constrained_Delaunay_triangulation_2.h>
#include <CGAL/Delaunay_triangulation_2.h>
#include <CGAL/Triangulation_vertex_base_with_info_2.h>
#include <CGAL/Delaunay_mesh_face_base_2.h>
#include <CGAL/Delaunay_mesh_size_criteria_2.h>
#include <CGAL/Delaunay_mesher_2.h>

#include <algorithm>
#include <cmath>
#include <functional>
#include <list>
#include <map>
#include <set>
#include <utility>
#include <vector>

namespace mesh2d {

typedef CGAL::Exact_predicates_inexact_constructions_kernel K;
typedef K::Point_2 Point;

/// Id carried by each vertex: the id of the input point or segment it came from, -1 for inner points.
struct Id { int v = -1; };

typedef CGAL::Triangulation_vertex_base_with_info_2<Id, K> Vb;
typedef CGAL::Delaunay_mesh_face_base_2<K> Fb;
typedef CGAL::Triangulation_data_structure_2<Vb, Fb> Tds;
typedef CGAL::Constrained_Delaunay_triangulation_2<K, Tds, CGAL::Exact_predicates_tag> CDT;
typedef CDT::Vertex_handle Vertex_handle;
typedef CDT::Face_handle Face_handle;
typedef std::function<double(double, double)> SizeField;

/// Size criteria whose bound on the longest edge of a triangle is read from a size field at its centroid.
class Sized_criteria : public CGAL::Delaunay_mesh_size_criteria_2<CDT> {
  typedef CGAL::Delaunay_mesh_size_criteria_2<CDT> Base;
  SizeField size;
public:
  Sized_criteria(const SizeField& s) : Base(0.125, 1.0), size(s) {}

  class Is_bad : public Base::Is_bad {
    SizeField size;
    double aspect;
  public:
    Is_bad(double aspect_bound, const SizeField& s, const Geom_traits& traits)
      : Base::Is_bad(aspect_bound, 1.0, traits), size(s), aspect(aspect_bound) {}
    using Base::Is_bad::operator();
    CGAL::Mesh_2::Face_badness operator()(const Face_handle& fh, Quality& q) const {
      const Point& a = fh->vertex(0)->point();
      const Point& b = fh->vertex(1)->point();
      const Point& c = fh->vertex(2)->point();
      double h = size((a.x() + b.x() + c.x()) / 3, (a.y() + b.y() + c.y()) / 3);
      return typename Base::Is_bad(aspect, h, this->traits)(fh, q);
    }
  };

  Is_bad is_bad_object() const { return Is_bad(this->bound(), size, this->traits); }
};

/// What to triangulate: points (with ids), segments between them that become mesh edges, and
/// which segments bound the domain (crossing one of those toggles inside/outside).
struct Input {
  std::vector<Point> points;
  std::vector<int> ids;
  std::vector<std::pair<int, int>> segments;
  std::vector<bool> bounding;
  /// true: the domain is the convex hull of the points (no bounding segments)
  bool hull = false;
  /// true: the domain is where the bounding segments wind around (a loop running against the loop
  /// around it, as the CAD program's inner trims do, is a hole; one running with it is edges only)
  bool winding = false;
};

/// The triangulated domain: 2D vertices, triangles (0-based, counterclockwise), the constrained
/// edges on or inside the domain, the id of each vertex, and for each input point its vertex or -1.
struct Output {
  std::vector<double> xy;
  std::vector<int> triangles;
  std::vector<int> edges;
  std::vector<int> ids;
  std::vector<int> inputVertex;
};

/// Longest side of the bounding box of the points.
inline double extent(const std::vector<Point>& pts) {
  if (pts.empty()) return 0;
  double x0 = pts[0].x(), x1 = x0, y0 = pts[0].y(), y1 = y0;
  for (const Point& p : pts) {
    x0 = std::min(x0, p.x()); x1 = std::max(x1, p.x());
    y0 = std::min(y0, p.y()); y1 = std::max(y1, p.y());
  }
  return std::max(x1 - x0, y1 - y0);
}

/// Inserts the points and segments; a segment longer than split is first divided into equal
/// pieces no longer than split, its inner points taking the id of the segment's first point.
inline std::vector<Vertex_handle> insert(CDT& cdt, const Input& in, double split,
                                         std::set<std::pair<Vertex_handle, Vertex_handle>>& bounding) {
  std::vector<Vertex_handle> vh(in.points.size());
  for (size_t i = 0; i < in.points.size(); i++) {
    vh[i] = cdt.insert(in.points[i]);
    vh[i]->info().v = in.ids[i];
  }
  for (size_t s = 0; s < in.segments.size(); s++) {
    Vertex_handle a = vh[in.segments[s].first], b = vh[in.segments[s].second];
    if (a == b) continue;
    double length = std::sqrt(CGAL::squared_distance(a->point(), b->point()));
    int n = split > 0 ? std::max(1, (int)std::ceil(length / split - 1e-9)) : 1;
    Vertex_handle prev = a;
    for (int k = 1; k <= n; k++) {
      Vertex_handle next = b;
      if (k < n) {
        double t = (double)k / n;
        next = cdt.insert(Point(a->point().x() + t * (b->point().x() - a->point().x()),
                                a->point().y() + t * (b->point().y() - a->point().y())));
        if (next->info().v < 0) next->info().v = a->info().v;
      }
      cdt.insert_constraint(prev, next);
      if (in.bounding[s]) bounding.insert(std::make_pair(prev, next));
      prev = next;
    }
  }
  return vh;
}

/// Marks the faces inside the domain: flooding from the infinite face, each crossing of a
/// bounding segment (or of the hull, for a hull domain) adds one nesting level; odd levels are in.
/// With winding, a crossing into a loop's left side adds one, into its right side takes one off,
/// and levels other than 0 are in.
inline void mark(CDT& cdt, const std::set<std::pair<Vertex_handle, Vertex_handle>>& bounding, bool hull, bool winding) {
  std::map<Face_handle, int> level;
  auto toggles = [&](Face_handle f, int i) {
    Face_handle n = f->neighbor(i);
    if (hull) return cdt.is_infinite(f) != cdt.is_infinite(n) ? 1 : 0;
    if (!f->is_constrained(i)) return 0;
    Vertex_handle a = f->vertex(CDT::cw(i)), b = f->vertex(CDT::ccw(i));
    int left = bounding.count(std::make_pair(a, b)) > 0, right = bounding.count(std::make_pair(b, a)) > 0;
    return winding ? left - right : (left || right ? 1 : 0);
  };
  std::list<std::pair<Face_handle, int>> border;
  border.push_back(std::make_pair(cdt.infinite_face(), 0));
  while (!border.empty()) {
    std::pair<Face_handle, int> start = border.front();
    border.pop_front();
    std::list<Face_handle> queue(1, start.first);
    while (!queue.empty()) {
      Face_handle f = queue.front();
      queue.pop_front();
      if (level.count(f)) continue;
      level[f] = start.second;
      for (int i = 0; i < 3; i++) {
        Face_handle n = f->neighbor(i);
        if (level.count(n)) continue;
        if (int step = toggles(f, i)) border.push_back(std::make_pair(n, start.second + step));
        else queue.push_back(n);
      }
    }
  }
  for (CDT::All_faces_iterator f = cdt.all_faces_begin(); f != cdt.all_faces_end(); ++f)
    f->set_in_domain(!cdt.is_infinite(f) && (winding ? level[f] != 0 : level[f] % 2 == 1));
}

/// Triangulates the input and refines the domain until no triangle has an edge longer than the
/// size field asks for (no size field: quality refinement only).
inline Output mesh(const Input& in, double split, const SizeField& size) {
  CDT cdt;
  std::set<std::pair<Vertex_handle, Vertex_handle>> bounding;
  std::vector<Vertex_handle> vh = insert(cdt, in, split, bounding);
  if (in.hull && cdt.dimension() == 2) {
    // The hull becomes a constraint, so the mesher keeps to the domain marked below.
    std::vector<std::pair<Vertex_handle, Vertex_handle>> sides;
    CDT::Face_circulator f = cdt.incident_faces(cdt.infinite_vertex()), end = f;
    if (f != 0) do {
      int i = f->index(cdt.infinite_vertex());
      sides.push_back(std::make_pair(f->vertex(CDT::ccw(i)), f->vertex(CDT::cw(i))));
    } while (++f != end);
    for (auto& s : sides) cdt.insert_constraint(s.first, s.second);
  }
  // Points on one line enclose nothing: the mesh is empty.
  if (cdt.dimension() < 2) {
    Output none;
    none.inputVertex.assign(vh.size(), -1);
    return none;
  }
  mark(cdt, bounding, in.hull, in.winding);
  double smallest = extent(in.points) * 1e-3;
  if (size) {
    Sized_criteria criteria([&](double x, double y) { return std::max(size(x, y), smallest); });
    CGAL::Delaunay_mesher_2<CDT, Sized_criteria> mesher(cdt, criteria);
    mesher.init(true);
    mesher.refine_mesh();
  } else {
    CGAL::Delaunay_mesher_2<CDT, CGAL::Delaunay_mesh_size_criteria_2<CDT>> mesher(cdt);
    mesher.init(true);
    mesher.refine_mesh();
  }

  Output out;
  std::map<Vertex_handle, int> index;
  auto number = [&](Vertex_handle v) {
    auto it = index.find(v);
    if (it != index.end()) return it->second;
    int i = (int)index.size();
    index[v] = i;
    out.xy.push_back(v->point().x());
    out.xy.push_back(v->point().y());
    out.ids.push_back(v->info().v);
    return i;
  };
  for (CDT::Finite_faces_iterator f = cdt.finite_faces_begin(); f != cdt.finite_faces_end(); ++f) {
    if (!f->is_in_domain()) continue;
    for (int i = 0; i < 3; i++) out.triangles.push_back(number(f->vertex(i)));
  }
  for (CDT::Finite_edges_iterator e = cdt.finite_edges_begin(); e != cdt.finite_edges_end(); ++e) {
    Face_handle f = e->first, n = f->neighbor(e->second);
    if (!f->is_constrained(e->second) || !(f->is_in_domain() || n->is_in_domain())) continue;
    out.edges.push_back(index[f->vertex(CDT::cw(e->second))]);
    out.edges.push_back(index[f->vertex(CDT::ccw(e->second))]);
  }
  for (Vertex_handle v : vh) {
    auto it = index.find(v);
    out.inputVertex.push_back(it == index.end() ? -1 : it->second);
  }
  return out;
}

/// Meshes anew the region covered by the triangles (0-based, over the points xy): the border of that
/// region, the given edges and the required vertices stay, all other points go, and the region is
/// meshed to the size field. Output.inputVertex maps each given point to its new vertex or -1.
inline Output remesh(const std::vector<double>& xy, const std::vector<int>& ids, const std::vector<int>& triangles,
                     const std::vector<int>& edges, const std::vector<int>& required, const SizeField& size) {
  size_t n = xy.size() / 2;
  // A triangle side used once lies on the border of the covered region.
  std::map<std::pair<int, int>, int> sides;
  for (size_t f = 0; f + 2 < triangles.size(); f += 3)
    for (int k = 0; k < 3; k++) {
      int a = triangles[f + k], b = triangles[f + (k + 1) % 3];
      sides[std::make_pair(std::min(a, b), std::max(a, b))]++;
    }
  std::vector<std::pair<int, int>> segments;
  std::vector<bool> bounding;
  for (auto& s : sides)
    if (s.second == 1) { segments.push_back(s.first); bounding.push_back(true); }
  for (size_t e = 0; e + 1 < edges.size(); e += 2) {
    segments.push_back(std::make_pair(edges[e], edges[e + 1]));
    bounding.push_back(triangles.empty());
  }
  std::vector<bool> keep(n, false);
  for (auto& s : segments)
    if (s.first >= 0 && s.second >= 0 && s.first < (int)n && s.second < (int)n && s.first != s.second)
      keep[s.first] = keep[s.second] = true;
  for (int r : required)
    if (r >= 0 && r < (int)n) keep[r] = true;
  Input in;
  std::vector<int> newIndex(n, -1);
  for (size_t i = 0; i < n; i++)
    if (keep[i]) {
      newIndex[i] = (int)in.points.size();
      in.points.push_back(Point(xy[2 * i], xy[2 * i + 1]));
      in.ids.push_back(ids[i]);
    }
  for (size_t s = 0; s < segments.size(); s++) {
    int a = segments[s].first, b = segments[s].second;
    if (a < 0 || b < 0 || a >= (int)n || b >= (int)n || a == b) continue;
    in.segments.push_back(std::make_pair(newIndex[a], newIndex[b]));
    in.bounding.push_back(bounding[s]);
  }
  Output out = mesh(in, 0, size);
  std::vector<int> inputVertex(n, -1);
  for (size_t i = 0; i < n; i++)
    if (newIndex[i] >= 0) inputVertex[i] = out.inputVertex[newIndex[i]];
  out.inputVertex = inputVertex;
  return out;
}

/// Size field read from the nearest of a set of sample points.
inline SizeField nearest(const std::vector<Point>& pts, const std::vector<double>& sizes) {
  typedef CGAL::Triangulation_vertex_base_with_info_2<double, K> Vbi;
  typedef CGAL::Delaunay_triangulation_2<K, CGAL::Triangulation_data_structure_2<Vbi>> DT;
  auto dt = std::make_shared<DT>();
  for (size_t i = 0; i < pts.size(); i++) dt->insert(pts[i])->info() = sizes[i];
  return [dt](double x, double y) { return dt->nearest_vertex(Point(x, y))->info(); };
}

/// Edge length asked for by a symmetric 2x2 metric (xx, xy, yy): unit length in the metric along
/// its stiffest direction.
inline double metricSize(double xx, double xy, double yy) {
  double mean = (xx + yy) / 2, dev = std::sqrt((xx - yy) * (xx - yy) / 4 + xy * xy);
  return 1.0 / std::sqrt(std::max(mean + dev, 1e-300));
}

}  // namespace mesh2d
