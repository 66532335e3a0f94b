// Stand-in of the native finite-element engine (libquadaria): mappings of the model's geometry (shapes, stitches) and the intersection of line elements (felting).
#include <algorithm>
#include <cmath>
#include <stdexcept>

#include "geom.h"
#include "swig.h"

using namespace swig;
using feb::ElementStraightLine;
using feb::Model;
using feb::Vec3;
using feb::VectIndexes;
using feb::VectReal;

namespace geom {

namespace {

// the loads of a line element that fall on its piece from a to b (lengths from node 0), moved to the piece
std::vector<feb::AppliedLoad> loadsOfPiece(const std::vector<feb::AppliedLoad>& loads, double a, double b, bool last) {
  std::vector<feb::AppliedLoad> out;
  for (const feb::AppliedLoad& al : loads) {
    auto* l = dynamic_cast<const feb::LoadOnLine*>(al.load.get());
    if (!l || l->kind == feb::LoadOnLine::Strain) {
      out.push_back(al);
      continue;
    }
    auto* c = new feb::LoadOnLine(*l);
    if (l->kind == feb::LoadOnLine::TransPoint || l->kind == feb::LoadOnLine::RotPoint || l->kind == feb::LoadOnLine::TransGap ||
        l->kind == feb::LoadOnLine::RotGap) {
      if (l->pos < a || l->pos > b || (l->pos == b && !last)) {
        delete c;
        continue;
      }
      c->pos = l->pos - a;
    } else {
      if (l->pos >= b) {
        delete c;
        continue;
      }
      // the intensity sum v_k (x - pos)^k around the piece's start
      double d = a - l->pos;
      if (d > 0) {
        c->vals.assign(l->vals.size(), 0.0);
        for (size_t k = 0; k < l->vals.size(); k++) {
          double binom = 1;
          for (size_t j = 0; j <= k; j++) {
            c->vals[j] += l->vals[k] * binom * std::pow(d, (double)(k - j));
            binom = binom * (k - j) / (j + 1);
          }
        }
      }
      c->pos = std::max(l->pos - a, 0.0);
    }
    out.push_back({std::shared_ptr<feb::Load>(c), al.lc, al.fac});
  }
  return out;
}

}  // namespace

// splits line element ei at the new node n; returns the index of the element that runs from n to the old end
int splitLine(Model& m, int ei, int n) {
  auto* e = dynamic_cast<ElementStraightLine*>(m.elems.at(ei).get());
  if (!e) throw std::invalid_argument("only line elements can be split");
  double L = (e->pos(1) - e->pos(0)).norm(), a = (m.nodes.at(n)->p - e->pos(0)).norm();
  auto* b = static_cast<ElementStraightLine*>(e->clone());
  b->nodes = {n, e->nodes[1]};
  b->ecc[0] = 0;
  // the released dofs of the old end go with the piece that keeps it
  b->releases.clear();
  for (auto d : e->releases)
    if (d.dof >= 6) b->releases.push_back(d);
  b->loads = loadsOfPiece(e->loads, a, L, true);
  for (auto& al : b->loads)
    if (auto* l = dynamic_cast<feb::LoadOnLine*>(al.load.get())) l->pos = std::max(l->pos, 0.0);
  std::vector<feb::AppliedLoad> first = loadsOfPiece(e->loads, 0, a, false);
  e->loads = first;
  e->nodes[1] = n;
  e->ecc[1] = 0;
  e->releases.erase(std::remove_if(e->releases.begin(), e->releases.end(), [](auto& d) { return d.dof >= 6; }),
                    e->releases.end());
  // the pieces form a chain from the element on: e, b, then the piece that came after e before
  e->splitNext = m.add(b);
  return e->splitNext;
}

int addNode(Model& m, const Vec3& x) {
  auto* n = new feb::Node();
  n->p = x;
  return m.add(n);
}

// a new element like the prototype between nodes a and b
int addLike(Model& m, const ElementStraightLine& proto, int a, int b) {
  auto* e = static_cast<ElementStraightLine*>(proto.clone());
  e->nodes = {a, b};
  e->loads.clear();
  return m.add(e);
}

// parameters (s, t in [0, 1]) of the closest points of segments p0-p1 and q0-q1
void closestParams(const Vec3& p0, const Vec3& p1, const Vec3& q0, const Vec3& q1, double& s, double& t) {
  Vec3 d1 = p1 - p0, d2 = q1 - q0, r = p0 - q0;
  double a = d1.dot(d1), e = d2.dot(d2), f = d2.dot(r);
  if (a <= 1e-300 && e <= 1e-300) {
    s = t = 0;
    return;
  }
  if (a <= 1e-300) {
    s = 0;
    t = std::clamp(f / e, 0.0, 1.0);
    return;
  }
  double c = d1.dot(r);
  if (e <= 1e-300) {
    t = 0;
    s = std::clamp(-c / a, 0.0, 1.0);
    return;
  }
  double b = d1.dot(d2), den = a * e - b * b;
  s = den > 1e-14 * a * e ? std::clamp((b * f - c * e) / den, 0.0, 1.0) : 0.0;
  t = (b * s + f) / e;
  if (t < 0) {
    t = 0;
    s = std::clamp(-c / a, 0.0, 1.0);
  } else if (t > 1) {
    t = 1;
    s = std::clamp((b - c) / a, 0.0, 1.0);
  }
}

// ---------------------------------------------------------------- chains of line elements

// line elements joined end to end; parameters run from 0 to 1 along the whole chain
class PolyElement : public feb::DeepCloneable {
public:
  std::vector<int> elems;
  double minSplit = 0;
  feb::DeepCloneable* clone() const override { return new PolyElement(*this); }

  // the chain's nodes in order
  std::vector<int> chain(const Model& m) const {
    std::map<int, std::vector<int>> at;  // node -> elements
    for (int e : elems)
      for (int n : m.elems.at(e)->nodes) at[n].push_back(e);
    if (elems.empty()) return {};
    int start = m.elems.at(elems[0])->nodes[0];
    for (auto& a : at)
      if (a.second.size() == 1) {
        start = a.first;
        break;
      }
    std::vector<int> nodes{start};
    std::set<int> used;
    while (true) {
      int next = -1;
      for (int e : at[nodes.back()])
        if (!used.count(e)) {
          used.insert(e);
          const auto& en = m.elems.at(e)->nodes;
          next = en[0] == nodes.back() ? en[1] : en[0];
          break;
        }
      if (next < 0) break;
      nodes.push_back(next);
    }
    return nodes;
  }

  double length(const Model& m) const {
    std::vector<int> n = chain(m);
    double L = 0;
    for (size_t i = 1; i < n.size(); i++) L += (m.nodes[n[i]]->p - m.nodes[n[i - 1]]->p).norm();
    return L;
  }

  Vec3 pointAt(const Model& m, double t) const {
    std::vector<int> n = chain(m);
    if (n.empty()) throw std::invalid_argument("the element chain is empty");
    double s = std::clamp(t, 0.0, 1.0) * length(m);
    for (size_t i = 1; i < n.size(); i++) {
      Vec3 a = m.nodes[n[i - 1]]->p, b = m.nodes[n[i]]->p;
      double l = (b - a).norm();
      if (s <= l || i + 1 == n.size()) return l > 0 ? Vec3(a + std::min(s / l, 1.0) * (b - a)) : a;
      s -= l;
    }
    return m.nodes[n[0]]->p;
  }

  // the arc length of the chain's point closest to x
  double project(const Model& m, const Vec3& x) const {
    std::vector<int> n = chain(m);
    double best = 1e300, at = 0, s = 0;
    for (size_t i = 1; i < n.size(); i++) {
      Vec3 a = m.nodes[n[i - 1]]->p, b = m.nodes[n[i]]->p;
      double l = (b - a).norm(), u = l > 0 ? std::clamp((x - a).dot(b - a) / (l * l), 0.0, 1.0) : 0.0;
      double d = (a + u * (b - a) - x).norm();
      if (d < best) {
        best = d;
        at = s + u * l;
      }
      s += l;
    }
    return at;
  }

  // the node at parameter t: a node of the chain within the split length, else a new one that splits an element
  int nodeAt(Model& m, double t) {
    std::vector<int> n = chain(m);
    if (n.empty()) throw std::invalid_argument("the element chain is empty");
    double L = length(m), s = std::clamp(t, 0.0, 1.0) * L, acc = 0;
    for (size_t i = 1; i < n.size(); i++) {
      Vec3 a = m.nodes[n[i - 1]]->p, b = m.nodes[n[i]]->p;
      double l = (b - a).norm();
      if (s <= acc + l || i + 1 == n.size()) {
        double u = s - acc;
        if (u <= std::max(minSplit, 1e-12 * L)) return n[i - 1];
        if (l - u <= std::max(minSplit, 1e-12 * L)) return n[i];
        int e = -1;
        for (int k : elems) {
          const auto& en = m.elems[k]->nodes;
          if ((en[0] == n[i - 1] && en[1] == n[i]) || (en[0] == n[i] && en[1] == n[i - 1])) e = k;
        }
        int node = addNode(m, a + (u / l) * (b - a));
        elems.push_back(splitLine(m, e, node));
        return node;
      }
      acc += l;
    }
    return n.back();
  }
};

// ---------------------------------------------------------------- mappings

// a copy of a model that the mappings change
class GeModel : public feb::DeepCloneable {
public:
  std::unique_ptr<Model> model;
  explicit GeModel(const Model& m) : model(new Model(m)) {}
  GeModel(const GeModel& o) : model(o.model ? new Model(*o.model) : nullptr) {}
  feb::DeepCloneable* clone() const override { return new GeModel(*this); }
  Model& fe() {
    if (!model) throw std::logic_error("the model was handed over");
    return *model;
  }
};

class GeMapping {
public:
  virtual ~GeMapping() = default;
  virtual int numberOfParameters() const = 0;
  virtual int parametersPerConnection() const { return numberOfParameters(); }
  virtual void map(Model& m, const double* p) = 0;
};

// node positions interpolated between the model's own and those of shapes (models with the same nodes): one
// parameter per shape
class InterShape : public GeMapping {
public:
  std::vector<const Model*> shapes;
  int numberOfParameters() const override { return (int)shapes.size(); }
  void map(Model& m, const double* p) override {
    std::vector<Vec3> x0;
    for (auto& n : m.nodes) x0.push_back(n->p);
    for (size_t s = 0; s < shapes.size(); s++) {
      if (shapes[s]->nodes.size() < m.nodes.size()) throw std::invalid_argument("the shape has fewer nodes than the model");
      for (size_t i = 0; i < m.nodes.size(); i++) m.nodes[i]->p += p[s] * (shapes[s]->nodes[i]->p - x0[i]);
    }
  }
};

// connections (copies of a prototype element) between chains of line elements (edges): each connection runs from
// edge to edge at one parameter per edge
class Stitch : public GeMapping {
public:
  int n;
  std::unique_ptr<ElementStraightLine> proto;
  std::vector<PolyElement> edges;
  Stitch(int n_, const ElementStraightLine& e) : n(n_), proto(static_cast<ElementStraightLine*>(e.clone())) {}
  Stitch(const Stitch& o) : n(o.n), proto(static_cast<ElementStraightLine*>(o.proto->clone())), edges(o.edges) {}
  int parametersPerConnection() const override { return (int)edges.size(); }
  int numberOfParameters() const override { return n * (int)edges.size(); }
  // the positions on the edges (parameters) of connection i
  virtual std::vector<double> positions(Model& m, const double* p, int i) {
    return std::vector<double>(p + i * edges.size(), p + (i + 1) * edges.size());
  }
  void map(Model& m, const double* p) override {
    if (edges.size() < 2) return;
    std::vector<std::vector<double>> pos;
    for (int i = 0; i < n; i++) pos.push_back(positions(m, p, i));
    order(pos);
    std::vector<PolyElement> work = edges;
    for (int i = 0; i < n; i++) {
      int prev = -1;
      for (size_t e = 0; e < work.size(); e++) {
        int node = work[e].nodeAt(m, pos[i][e]);
        if (prev >= 0 && prev != node) addLike(m, *proto, prev, node);
        prev = node;
      }
    }
    m.clearResults();
  }
  virtual void order(std::vector<std::vector<double>>&) {}
};

// connections that do not cross: on every edge the connections take the positions in ascending order
class StackedStitch : public Stitch {
public:
  using Stitch::Stitch;
  void order(std::vector<std::vector<double>>& pos) override {
    for (size_t e = 0; e < edges.size(); e++) {
      std::vector<double> col;
      for (auto& p : pos) col.push_back(p[e]);
      std::sort(col.begin(), col.end());
      for (size_t i = 0; i < pos.size(); i++) pos[i][e] = col[i];
    }
  }
};

// connections whose inclination is bounded: beyond the first edge, a connection lands at an offset (between min and
// max, lengths along the edge) from the point closest to where it left the previous edge
class ProxyStitch : public Stitch {
public:
  double minOffset = 0, maxOffset = 0;
  ProxyStitch(int n_, const ElementStraightLine& e, double mn, double mx) : Stitch(n_, e), minOffset(mn), maxOffset(mx) {}
  std::vector<double> positions(Model& m, const double* p, int i) override {
    std::vector<double> t = Stitch::positions(m, p, i);
    for (size_t e = 1; e < edges.size(); e++) {
      Vec3 prev = edges[e - 1].pointAt(m, t[e - 1]);
      double L = edges[e].length(m);
      double s = edges[e].project(m, prev) + minOffset + std::clamp(t[e], 0.0, 1.0) * (maxOffset - minOffset);
      t[e] = L > 0 ? std::clamp(s / L, 0.0, 1.0) : 0.0;
    }
    return t;
  }
};

class GeMapper {
public:
  std::vector<std::unique_ptr<GeMapping>> mappings;
  int numberOfParameters() const {
    int n = 0;
    for (auto& m : mappings) n += m->numberOfParameters();
    return n;
  }
  void map(GeModel& g, const VectReal& p) {
    if ((int)p.size() < numberOfParameters()) throw std::invalid_argument("too few parameters for the mappings");
    const double* at = p.data();
    for (auto& m : mappings) {
      m->map(g.fe(), at);
      at += m->numberOfParameters();
    }
  }
};

// ---------------------------------------------------------------- intersections of line elements

class IntersectionAnalysis {
public:
  std::unique_ptr<ElementStraightLine> proto;
  IntersectionAnalysis() = default;
  explicit IntersectionAnalysis(const ElementStraightLine& e) : proto(static_cast<ElementStraightLine*>(e.clone())) {}
  IntersectionAnalysis(const IntersectionAnalysis& o)
      : proto(o.proto ? static_cast<ElementStraightLine*>(o.proto->clone()) : nullptr) {}

  // Line elements from start on (no longer than maxLength, if that is > 0) that come closer than limDist are
  // joined: at a common node in the middle, or, with a prototype, by a copy of it between their closest points.
  // Pieces shorter than limLength are not made (the ends are used instead); at most nMax joints (0: any number),
  // the closest first.
  void intersect(Model& m, int start, double limDist, double limLength, int nMax, double maxLength) {
    struct Joint {
      double d;
      int e[2];
      double t[2];
    };
    std::vector<int> lines;
    for (size_t i = std::max(start, 0); i < m.elems.size(); i++) {
      auto* e = dynamic_cast<ElementStraightLine*>(m.elems[i].get());
      if (e && e->counts() && (maxLength <= 0 || e->length() <= maxLength)) lines.push_back((int)i);
    }
    std::vector<Joint> joints;
    for (size_t a = 0; a < lines.size(); a++)
      for (size_t b = a + 1; b < lines.size(); b++) {
        const auto& ea = *m.elems[lines[a]];
        const auto& eb = *m.elems[lines[b]];
        if (std::find(ea.nodes.begin(), ea.nodes.end(), eb.nodes[0]) != ea.nodes.end() ||
            std::find(ea.nodes.begin(), ea.nodes.end(), eb.nodes[1]) != ea.nodes.end())
          continue;
        double s, t;
        closestParams(ea.pos(0), ea.pos(1), eb.pos(0), eb.pos(1), s, t);
        double d = (ea.pos(0) + s * (ea.pos(1) - ea.pos(0)) - eb.pos(0) - t * (eb.pos(1) - eb.pos(0))).norm();
        if (d <= limDist) joints.push_back({d, {lines[a], lines[b]}, {s, t}});
      }
    std::sort(joints.begin(), joints.end(), [](const Joint& x, const Joint& y) { return x.d < y.d; });
    if (nMax > 0 && (int)joints.size() > nMax) joints.resize(nMax);
    // the node of element e at parameter t: an end or a cut within limLength, else -1
    struct Cut {
      double t;
      int node;
    };
    std::map<int, std::vector<Cut>> cuts;
    auto existing = [&](int e, double t) {
      const auto& el = *m.elems[e];
      double L = (el.pos(1) - el.pos(0)).norm();
      if (t * L <= limLength) return el.nodes[0];
      if ((1 - t) * L <= limLength) return el.nodes[1];
      for (const Cut& c : cuts[e])
        if (std::abs(c.t - t) * L <= limLength) return c.node;
      return -1;
    };
    for (const Joint& j : joints) {
      Vec3 x[2];
      int n[2];
      for (int k = 0; k < 2; k++) {
        const auto& el = *m.elems[j.e[k]];
        x[k] = el.pos(0) + j.t[k] * (el.pos(1) - el.pos(0));
        n[k] = existing(j.e[k], j.t[k]);
      }
      if (proto && j.d > limLength) {
        // a connecting element between the closest points
        for (int k = 0; k < 2; k++)
          if (n[k] < 0) {
            n[k] = addNode(m, x[k]);
            cuts[j.e[k]].push_back({j.t[k], n[k]});
          }
        if (n[0] != n[1]) addLike(m, *proto, n[0], n[1]);
      } else if (n[0] < 0 || n[1] < 0) {
        // one node where they meet: the end of one of them, else the middle
        int node = n[0] >= 0 ? n[0] : n[1] >= 0 ? n[1] : addNode(m, 0.5 * (x[0] + x[1]));
        for (int k = 0; k < 2; k++)
          if (n[k] < 0) cuts[j.e[k]].push_back({j.t[k], node});
      }
    }
    // split each element at its cuts, from its end backwards, so the element keeps its first piece
    for (auto& c : cuts) {
      std::sort(c.second.begin(), c.second.end(), [](const Cut& x, const Cut& y) { return x.t > y.t; });
      for (const Cut& cut : c.second) splitLine(m, c.first, cut.node);
    }
    m.clearResults();
  }
};

// ---------------------------------------------------------------- line joints of shells

// Hinges along a line of nodes in a shell mesh: the elements on one side of the line (the side that y points to)
// get new nodes there, joined to the old ones by springs whose axes are the line (x), y and z. The joint's dofs
// (local, 0..5) get their stiffness per length times the length that the node stands for; the other dofs stay
// rigid.
class JointGeneratorLine {
public:
  std::vector<feb::TriMembrane3D*> elems;
  explicit JointGeneratorLine(feb::ShellMesh* s) {
    size_t n = s->pending.empty() ? s->elems.size() : s->pending.size();
    for (size_t i = 0; i < n; i++) elems.push_back(s->elem((int)i));
    if (elems.empty() || !elems[0]->model) throw std::invalid_argument("the shell mesh belongs to no model");
  }

  std::vector<feb::Joint*> addJoints(const VertexSet& line, const std::vector<feb::JointDOF>& dofs, Vec3 ydir, Vec3 zdir,
                                     double dalpha, VectIndexes& refNodes) {
    (void)dalpha;
    Model& m = *elems[0]->model;
    std::vector<int> ln;
    for (feb::Vertex* v : line.verts) ln.push_back(v->ind);
    std::vector<feb::Joint*> out;
    if (ln.size() < 2) return out;
    // a rigid spring: far stiffer than the shells around, yet not so far that the bending of thin
    // shells looks like a mechanism to the solver (its pivots span at most 1e11)
    double rigid = 0;
    for (feb::TriMembrane3D* e : elems) {
      auto* cs = e->surfcs();
      if (cs && cs->material()) rigid = std::max(rigid, cs->material()->young() * std::max(cs->thickness(), 1e-3));
    }
    rigid = 1e3 * std::max(rigid, 1.0);
    std::vector<int> dup(ln.size());
    std::vector<Vec3> side(ln.size());
    for (size_t i = 0; i < ln.size(); i++) {
      const Vec3 x = m.nodes[ln[i]]->p;
      Vec3 t = m.nodes[ln[std::min(i + 1, ln.size() - 1)]]->p - m.nodes[ln[i > 0 ? i - 1 : 0]]->p;
      t.normalize();
      // without a given z (the default 0, 0, 0) the normal of the shells at the node
      Vec3 zi = zdir;
      if (zi.norm() == 0)
        for (feb::TriMembrane3D* e : elems)
          if (std::find(e->nodes.begin(), e->nodes.end(), ln[i]) != e->nodes.end()) zi += e->axes().row(2).transpose();
      Vec3 z = zi - zi.dot(t) * t;
      if (z.norm() < 1e-12) z = t.unitOrthogonal();
      z.normalize();
      Vec3 y = z.cross(t);
      if (ydir.norm() > 0 && y.dot(ydir) < 0) {
        y = -y;
        z = -z;
      }
      side[i] = y;
      double trib = 0;
      if (i > 0) trib += 0.5 * (x - m.nodes[ln[i - 1]]->p).norm();
      if (i + 1 < ln.size()) trib += 0.5 * (m.nodes[ln[i + 1]]->p - x).norm();
      dup[i] = addNode(m, x);
      refNodes.push_back(dup[i]);
      // the spring between the old node and the new one
      auto* cs = new feb::Spring3DCroSec();
      for (int k = 0; k < 6; k++) cs->c[k] = rigid;
      for (const feb::JointDOF& d : dofs)
        if (d.dof >= 0 && d.dof < 6) cs->c[d.dof] = d.c * trib;
      cs->ind = (int)m.crosecs.size();
      m.crosecs.emplace_back(cs);
      auto* sp = new feb::Spring3D();
      sp->nodes = {ln[i], dup[i]};
      sp->cs = cs->ind;
      sp->xdir = t;
      // theta turns the reference axes of the line (feb::lineAxes) onto y
      Vec3 z0 = std::abs(t.z()) < 1 - 1e-9 ? Vec3((Vec3::UnitZ() - t.z() * t).normalized()) : Vec3(Vec3::UnitX());
      Vec3 y0 = z0.cross(t);
      sp->theta = std::atan2(y.dot(z0), y.dot(y0));
      m.add(sp);
      auto* j = new feb::Joint();
      j->node = dup[i];
      j->dofs = dofs;
      out.push_back(j);
    }
    // the elements beside the line on the side of y take the new nodes
    for (feb::TriMembrane3D* e : elems) {
      Vec3 c = (e->pos(0) + e->pos(1) + e->pos(2)) / 3;
      for (int& n : e->nodes) {
        auto it = std::find(ln.begin(), ln.end(), n);
        if (it == ln.end()) continue;
        size_t i = it - ln.begin();
        if ((c - m.nodes[ln[i]]->p).dot(side[i]) > 0) n = dup[i];
      }
    }
    m.clearResults();
    return out;
  }
};

}  // namespace geom

using namespace geom;

// ---------------------------------------------------------------- entry points

API void* CSharp_new_PolyElement__SWIG_0(double minSplit) {
  auto* p = new PolyElement();
  p->minSplit = minSplit;
  return p;
}
API void* CSharp_new_PolyElement__SWIG_1() { return new PolyElement(); }
API void* CSharp_new_PolyElement__SWIG_2(void* inds, double minSplit) {
  GUARD(auto* p = new PolyElement(); p->elems = *ref<VectIndexes>(inds, "VectIndexes"); p->minSplit = minSplit; return p,
        nullptr)
}
API void* CSharp_new_PolyElement__SWIG_3(void* inds) { return CSharp_new_PolyElement__SWIG_2(inds, 0); }
API void CSharp_delete_PolyElement(void* p) { delete P<PolyElement>(p); }
API void* CSharp_PolyElement_SWIGUpcast(void* p) { return static_cast<feb::DeepCloneable*>(P<PolyElement>(p)); }
API void CSharp_PolyElement_AddElem(void* p, int e) { P<PolyElement>(p)->elems.push_back(e); }
API int CSharp_PolyElement_node_ind_at(void* p, void* m, double t) {
  GUARD(return P<PolyElement>(p)->nodeAt(*ref<Model>(m, "Model"), t), -1)
}
API void* CSharp_PolyElement_pointAt(void* p, void* m, double t) {
  GUARD(return new Vec3(P<PolyElement>(p)->pointAt(*ref<Model>(m, "Model"), t)), nullptr)
}
API double CSharp_PolyElement_minSplitLength(void* p) { return P<PolyElement>(p)->minSplit; }

API void* CSharp_new_GeModel__SWIG_1(void* m) { GUARD(return new GeModel(*ref<Model>(m, "Model")), nullptr) }
API void CSharp_delete_GeModel(void* p) { delete P<GeModel>(p); }
API void* CSharp_GeModel_SWIGUpcast(void* p) { return static_cast<feb::DeepCloneable*>(P<GeModel>(p)); }
API void* CSharp_GeModel_femodel(void* p) { return P<GeModel>(p)->model.get(); }
// the caller takes over the mapped model
API void* CSharp_GeModel_handOverFEModel(void* p) { return P<GeModel>(p)->model.release(); }

API void CSharp_delete_GeMapping(void* p) { delete P<GeMapping>(p); }
API int CSharp_GeMapping_numberOfParameters(void* p) { return P<GeMapping>(p)->numberOfParameters(); }
API int CSharp_GeMapping_parametersPerConnection(void* p) { return P<GeMapping>(p)->parametersPerConnection(); }

API void* CSharp_new_GeMapper__SWIG_0() { return new GeMapper(); }
API void CSharp_delete_GeMapper(void* p) { delete P<GeMapper>(p); }
// the mapper takes over the mapping
API void CSharp_GeMapper_add(void* p, void* m) { P<GeMapper>(p)->mappings.emplace_back(ref<GeMapping>(m, "GeMapping")); }
API void CSharp_GeMapper_map(void* p, void* g, void* pars) {
  GUARD(P<GeMapper>(p)->map(*ref<GeModel>(g, "GeModel"), *ref<VectReal>(pars, "VectReal")), )
}
API int CSharp_GeMapper_numberOfParameters(void* p) { return P<GeMapper>(p)->numberOfParameters(); }

API void* CSharp_new_InterShape__SWIG_0() { return new InterShape(); }
API void CSharp_delete_InterShape(void* p) { delete P<InterShape>(p); }
API void* CSharp_InterShape_SWIGUpcast(void* p) { return static_cast<GeMapping*>(P<InterShape>(p)); }
API void CSharp_InterShape_add(void* p, void* m) { P<InterShape>(p)->shapes.push_back(ref<Model>(m, "Model")); }
API int CSharp_InterShape_numberOfParameters(void* p) { return P<InterShape>(p)->numberOfParameters(); }

namespace {
const ElementStraightLine& protoOf(void* e) {
  auto* l = dynamic_cast<ElementStraightLine*>(ref<feb::Element>(e, "ElementStraightLine"));
  if (!l) throw std::invalid_argument("the prototype is no line element");
  return *l;
}
}  // namespace

API void* CSharp_new_Stitch__SWIG_1(int n, void* e) { GUARD(return new Stitch(n, protoOf(e)), nullptr) }
API void CSharp_delete_Stitch(void* p) { delete P<Stitch>(p); }
API void* CSharp_Stitch_SWIGUpcast(void* p) { return static_cast<GeMapping*>(P<Stitch>(p)); }
// the stitch takes over the edge (C# gave up its ownership)
API void CSharp_Stitch_addEdge(void* p, void* edge) {
  GUARD(std::unique_ptr<PolyElement> e(ref<PolyElement>(edge, "PolyElement")); P<Stitch>(p)->edges.push_back(*e), )
}
API int CSharp_Stitch_edgesCount(void* p) { return (int)P<Stitch>(p)->edges.size(); }
API int CSharp_Stitch_numberOfParameters(void* p) { return P<Stitch>(p)->numberOfParameters(); }
API int CSharp_Stitch_parametersPerConnection(void* p) { return P<Stitch>(p)->parametersPerConnection(); }
API void* CSharp_new_StackedStitch__SWIG_1(int n, void* e) { GUARD(return new StackedStitch(n, protoOf(e)), nullptr) }
API void CSharp_delete_StackedStitch(void* p) { delete P<StackedStitch>(p); }
API void* CSharp_StackedStitch_SWIGUpcast(void* p) { return static_cast<Stitch*>(P<StackedStitch>(p)); }
API void* CSharp_new_ProxyStitch__SWIG_1(int n, void* e, double mn, double mx) {
  GUARD(return new ProxyStitch(n, protoOf(e), mn, mx), nullptr)
}
API void* CSharp_new_ProxyStitch__SWIG_2(int n, void* e, double mn) { return CSharp_new_ProxyStitch__SWIG_1(n, e, mn, mn); }
API void* CSharp_new_ProxyStitch__SWIG_3(int n, void* e) { return CSharp_new_ProxyStitch__SWIG_1(n, e, 0, 0); }
API void CSharp_delete_ProxyStitch(void* p) { delete P<ProxyStitch>(p); }
API void* CSharp_ProxyStitch_SWIGUpcast(void* p) { return static_cast<Stitch*>(P<ProxyStitch>(p)); }

API void* CSharp_new_IntersectionAnalysis__SWIG_0() { return new IntersectionAnalysis(); }
API void* CSharp_new_IntersectionAnalysis__SWIG_1(void* e) { GUARD(return new IntersectionAnalysis(protoOf(e)), nullptr) }
API void CSharp_delete_IntersectionAnalysis(void* p) { delete P<IntersectionAnalysis>(p); }
#define INTERSECT_MODEL(N, ARGS, CALL)                                                                   \
  API void CSharp_IntersectionAnalysis_intersect__SWIG_##N ARGS {                                      \
    GUARD(P<IntersectionAnalysis>(p)->intersect CALL, )                                                 \
  }
INTERSECT_MODEL(4, (void* p, void* m, int s, double d, double l, int n, double mx), (*ref<Model>(m, "Model"), s, d, l, n, mx))
INTERSECT_MODEL(5, (void* p, void* m, int s, double d, double l, int n), (*ref<Model>(m, "Model"), s, d, l, n, 0))
INTERSECT_MODEL(6, (void* p, void* m, int s, double d, double l), (*ref<Model>(m, "Model"), s, d, l, 0, 0))
INTERSECT_MODEL(7, (void* p, void* m, int s, double d), (*ref<Model>(m, "Model"), s, d, DEFAULT_SPLIT_TOLERANCE, 0, 0))
INTERSECT_MODEL(8, (void* p, void* m, int s), (*ref<Model>(m, "Model"), s, SMALL_NUM3, DEFAULT_SPLIT_TOLERANCE, 0, 0))
INTERSECT_MODEL(9, (void* p, void* m), (*ref<Model>(m, "Model"), 0, SMALL_NUM3, DEFAULT_SPLIT_TOLERANCE, 0, 0))

API void* CSharp_new_VertexSet__SWIG_0() { return new VertexSet(); }
API void CSharp_delete_VertexSet(void* p) { delete P<VertexSet>(p); }
API void CSharp_VertexSet_addVertex(void* p, void* v) { P<VertexSet>(p)->verts.push_back(ref<feb::Vertex>(v, "Vertex")); }
API int CSharp_VertexSet_nVertexes(void* p) { return (int)P<VertexSet>(p)->verts.size(); }

API void* CSharp_new_JointGeneratorLine(void* mesh) {
  GUARD(return new JointGeneratorLine(ref<feb::ShellMesh>(mesh, "ShellMesh")), nullptr)
}
API void CSharp_delete_JointGeneratorLine(void* p) { delete P<JointGeneratorLine>(p); }
API void* CSharp_JointGeneratorLine_addJoints(void* p, void* line, void* dofs, void* y, void* z, double dalpha, void* refs) {
  GUARD(return new std::vector<feb::Joint*>(P<JointGeneratorLine>(p)->addJoints(
            *ref<VertexSet>(line, "VertexSet"), *ref<std::vector<feb::JointDOF>>(dofs, "VectJointDof"), *ref<Vec3>(y, "Vec3d"),
            *ref<Vec3>(z, "Vec3d"), dalpha, *ref<VectIndexes>(refs, "VectIndexes"))),
        nullptr)
}
