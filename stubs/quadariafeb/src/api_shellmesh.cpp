// Stand-in of the native finite-element engine (libquadaria): shell mesh topology, nodal results of shells and the stream and iso lines traced on them.
#include <algorithm>
#include <cmath>
#include <mutex>
#include <set>
#include <stdexcept>
#include <unordered_map>

#include "geom.h"
#include "swig.h"

using namespace swig;
using namespace geom;
using feb::Vec3;
using feb::VectIndexes;
using feb::VectReal;

namespace geom {

// ---------------------------------------------------------------- topology

void Mesh::finalize() {
  vertFaces.assign(verts.size(), VectIndexes());
  edgeFaces.clear();
  faceSets.assign(faces.size(), VertexSet());
  for (size_t f = 0; f < faces.size(); f++)
    for (int k = 0; k < 3; k++) {
      faceSets[f].verts.push_back(verts[faces[f][k]]);
      int a = faces[f][k], b = faces[f][(k + 1) % 3];
      vertFaces[a].push_back((int)f);
      edgeFaces[{std::min(a, b), std::max(a, b)}].push_back((int)f);
    }
}

const VectIndexes& Mesh::facesOfEdge(int a, int b) const {
  static const VectIndexes none;
  auto it = edgeFaces.find({std::min(a, b), std::max(a, b)});
  return it == edgeFaces.end() ? none : it->second;
}

int Mesh::neighbour(int f, int k) const {
  for (int g : facesOfEdge(faces[f][k], faces[f][(k + 1) % 3]))
    if (g != f) return g;
  return -1;
}

namespace {
// a shell mesh's topology and what it was built from
struct Topology : feb::DeepCloneable {
  std::vector<feb::TriMembrane3D*> elems;
  std::vector<int> nodes;  // the elements' nodes when the mesh was built
  Mesh mesh;
  feb::DeepCloneable* clone() const override { return new Topology(*this); }
};
std::mutex topologyLock;

std::vector<feb::TriMembrane3D*> elemsOf(feb::ShellMesh* s) {
  std::vector<feb::TriMembrane3D*> out;
  size_t n = s->pending.empty() ? s->elems.size() : s->pending.size();
  for (size_t i = 0; i < n; i++) out.push_back(s->elem((int)i));
  return out;
}
}  // namespace

Topology& topologyOf(feb::ShellMesh* s) {
  std::vector<feb::TriMembrane3D*> elems = elemsOf(s);
  std::vector<int> nodes;
  for (feb::TriMembrane3D* e : elems) nodes.insert(nodes.end(), e->nodes.begin(), e->nodes.end());
  std::lock_guard<std::mutex> lock(topologyLock);
  auto* old = dynamic_cast<Topology*>(s->topology.get());
  if (old && old->elems == elems && old->nodes == nodes) return *old;
  // a new one: a copy of the shell mesh may still use the old
  auto built = std::make_shared<Topology>();
  Topology& t = *built;
  t.elems = elems;
  t.nodes = nodes;
  t.mesh = Mesh();
  // the vertexes in the engine's order
  t.mesh.nodes = s->vertexes();
  for (int n : t.mesh.nodes) {
    t.mesh.vertOfNode[n] = (int)t.mesh.verts.size();
    t.mesh.verts.push_back(s->model ? s->model->nodes.at(n).get() : nullptr);
  }
  for (feb::TriMembrane3D* e : elems) {
    if (!e->model) throw std::invalid_argument("the shell element belongs to no model");
    std::array<int, 3> face;
    for (int k = 0; k < 3; k++) {
      face[k] = t.mesh.vertOfNode.at(e->nodes[k]);
      t.mesh.verts[face[k]] = e->node(k);
    }
    t.mesh.faces.push_back(face);
  }
  t.mesh.finalize();
  s->topology = built;
  return t;
}

Mesh& topology(feb::ShellMesh* s) { return topologyOf(s).mesh; }

// ---------------------------------------------------------------- stream lines

FlowPathPos TriStream::at(int f, const Vec3& x, bool boundary) const {
  Vec3 l = mesh.triangle(f).barycentric(x);
  FlowPathPos p;
  p.pos = x;
  for (int k = 0; k < 3; k++) p.pos_disp += l[k] * disp.at(mesh.faces[f][k]);
  p.on_boundary = boundary;
  return p;
}

// the field in the plane of face f at x
Vec3 TriStream::field(int res, int f, const Vec3& x) const {
  Triangle3d tri = mesh.triangle(f);
  Vec3 l = tri.barycentric(x), v = Vec3::Zero();
  for (int k = 0; k < 3; k++) v += l[k] * vecs.at(res).at(mesh.faces[f][k]);
  return v - v.dot(tri.normal) * tri.normal;
}

// where segment p1-p2 crosses the mesh; else the point of the mesh closest to p1
std::vector<std::pair<int, Vec3>> TriStream::seeds(const Vec3& p1, const Vec3& p2) const {
  std::vector<std::pair<int, Vec3>> out;
  Seg3d seg(p1, p2);
  for (size_t f = 0; f < mesh.faces.size(); f++) {
    Triangle3d tri = mesh.triangle((int)f);
    const Vec3* x = tri.intersect(seg);
    if (!x) continue;
    bool known = false;
    for (auto& s : out) known = known || (s.second - *x).norm() <= std::max(Ltol, 1e-12);
    if (!known) out.emplace_back((int)f, *x);
  }
  if (out.empty() && !mesh.faces.empty()) {
    double best = 1e300;
    for (size_t f = 0; f < mesh.faces.size(); f++) {
      Vec3 x = mesh.triangle((int)f).closestPoint(p1);
      if ((x - p1).norm() < best) {
        best = (x - p1).norm();
        out.assign(1, {(int)f, x});
      }
    }
  }
  return out;
}

// follows the field from x in face f, starting along prev; steps end at the edges of the faces and after secLength
// (none if <= 0); at most maxIter steps in one face (any number if <= 0), at most maxits in all
std::vector<FlowPathPos> TriStream::trace(int res, int f, Vec3 x, Vec3 prev, double secLength, int maxIter,
                                          bool inertia, double sign, bool& closed) const {
  std::vector<FlowPathPos> path{at(f, x, false)};
  const Vec3 start = x;
  double travelled = 0;
  int inFace = 0;
  closed = false;
  auto direction = [&](int face, const Vec3& at, const Vec3& before) {
    Vec3 d = sign * field(res, face, at);
    if (d.norm() < 1e-300) return Vec3(Vec3::Zero());
    d.normalize();
    // with inertia the field is taken as directions without sense: the line goes on the way it came
    if (inertia && d.dot(before) < 0) d = -d;
    return d;
  };
  for (int it = 0; it < (maxits > 0 ? maxits : 100000); it++, inFace++) {
    Vec3 d = direction(f, x, prev);
    if (d.isZero()) break;
    Triangle3d tri = mesh.triangle(f);
    // distance to the edge through which the line leaves the face
    double exit = 1e300;
    int edge = -1;
    for (int k = 0; k < 3; k++) {
      Vec3 a = tri.p[k], b = tri.p[(k + 1) % 3], c = tri.p[(k + 2) % 3];
      Vec3 m = tri.normal.cross(b - a);
      if (m.dot(c - a) < 0) m = -m;
      double md = m.dot(d);
      if (md >= 0) continue;
      double s = m.dot(x - a) / -md;
      if (s < exit) {
        exit = std::max(s, 0.0);
        edge = k;
      }
    }
    // the last step allowed in the face goes to its edge
    double step = maxIter > 0 && inFace + 1 >= maxIter ? exit : std::min(secLength > 0 ? secLength : 1e300, exit);
    // shorter steps where the direction turns by more than dAtol
    for (int h = 0; h < 8 && step < exit && step > Ltol; h++) {
      Vec3 d2 = direction(f, x + step * d, d);
      if (d2.isZero() || std::acos(std::clamp(d.dot(d2), -1.0, 1.0)) <= dAtol) break;
      step *= 0.5;
    }
    bool leaves = step >= exit;
    if (!leaves && step < exit) {
      // half a step ahead gives the direction of the whole step
      Vec3 dm = direction(f, x + 0.5 * step * d, d);
      if (!dm.isZero()) {
        d = dm;
        exit = 1e300;
        for (int k = 0; k < 3; k++) {
          Vec3 a = tri.p[k], b = tri.p[(k + 1) % 3], c = tri.p[(k + 2) % 3];
          Vec3 m = tri.normal.cross(b - a);
          if (m.dot(c - a) < 0) m = -m;
          double md = m.dot(d);
          if (md >= 0) continue;
          double s = std::max(m.dot(x - a) / -md, 0.0);
          if (s < exit) {
            exit = s;
            edge = k;
          }
        }
        leaves = step >= exit;
        step = std::min(step, exit);
      }
    }
    Vec3 next = x + step * d;
    travelled += step;
    if (leaves) {
      int g = edge < 0 ? -1 : mesh.neighbour(f, edge);
      if (g < 0) {
        path.push_back(at(f, next, true));
        break;
      }
      path.push_back(at(f, next, false));
      f = g;
      inFace = -1;
    } else {
      path.push_back(at(f, next, false));
    }
    // back at the start: a closed line
    double tol = std::max(secLength > 0 ? 0.5 * secLength : 0.0, 1e-3 * travelled / (it + 1));
    if (it > 2 && travelled > 4 * tol && (next - start).norm() <= tol) {
      path.back() = path.front();
      closed = true;
      break;
    }
    prev = d;
    x = next;
  }
  return path;
}

void TriStream::traceDirections(int res, const Vec3& p1, const Vec3& p2, double secLength, int maxIter, bool inertia) {
  if (res < 0 || res >= (int)vecs.size()) throw std::out_of_range("no nodal vectors with this index");
  paths.clear();
  for (auto& s : seeds(p1, p2)) {
    Vec3 d0 = field(res, s.first, s.second);
    if (d0.norm() < 1e-300) continue;
    d0.normalize();
    bool closed = false;
    std::vector<FlowPathPos> fwd = trace(res, s.first, s.second, d0, secLength, maxIter, inertia, 1, closed);
    if (!closed) {
      bool back = false;
      std::vector<FlowPathPos> bwd = trace(res, s.first, s.second, -d0, secLength, maxIter, inertia, -1, back);
      std::reverse(bwd.begin(), bwd.end());
      bwd.insert(bwd.end(), fwd.begin() + 1, fwd.end());
      fwd.swap(bwd);
    }
    paths.push_back(fwd);
  }
}

// iso lines: the points where the value crosses val on the edges, joined face by face
std::vector<std::vector<FlowPathPos>> TriStream::isoLines(int res, double val, int onlyFace) const {
  const std::vector<double>& s = scals.at(res);
  const Mesh& m = mesh;
  auto above = [&](int v) { return s.at(v) >= val; };
  auto crosses = [&](int f, int k) { return above(m.faces[f][k]) != above(m.faces[f][(k + 1) % 3]); };
  auto point = [&](int f, int k) {
    int a = m.faces[f][k], b = m.faces[f][(k + 1) % 3];
    double t = (val - s[a]) / (s[b] - s[a]);
    FlowPathPos p;
    p.pos = m.pos(a) + t * (m.pos(b) - m.pos(a));
    p.pos_disp = disp.at(a) + t * (disp.at(b) - disp.at(a));
    p.on_boundary = m.neighbour(f, k) < 0;
    return p;
  };
  std::vector<char> done(m.faces.size(), 0);
  std::vector<std::vector<FlowPathPos>> out;
  // walks from face f out through edge k; appends the points
  auto walk = [&](int f, int k, std::vector<FlowPathPos>& line) {
    while (true) {
      line.push_back(point(f, k));
      int g = m.neighbour(f, k);
      if (g < 0 || done[g]) {
        if (g >= 0 && !line.empty() && done[g] == 2) line.push_back(line.front());
        return;
      }
      done[g] = 1;
      int a = m.faces[f][k], b = m.faces[f][(k + 1) % 3], next = -1;
      for (int j = 0; j < 3; j++) {
        int c = m.faces[g][j], d = m.faces[g][(j + 1) % 3];
        bool same = (c == a && d == b) || (c == b && d == a);
        if (!same && crosses(g, j)) next = j;
      }
      if (next < 0) return;
      f = g;
      k = next;
    }
  };
  for (size_t f = 0; f < m.faces.size(); f++) {
    if (done[f] || (onlyFace >= 0 && (int)f != onlyFace)) continue;
    int k0 = -1, k1 = -1;
    for (int k = 0; k < 3; k++)
      if (crosses((int)f, k)) (k0 < 0 ? k0 : k1) = k;
    if (k1 < 0) continue;
    done[f] = 2;  // the first face: a line that comes back to it is closed
    std::vector<FlowPathPos> a, b;
    walk((int)f, k1, b);
    bool closed = !b.empty() && b.size() > 2 && (b.back().pos - b.front().pos).norm() == 0;
    if (closed) {
      b.insert(b.begin(), point((int)f, k0));
      b.back() = b.front();
      out.push_back(b);
      continue;
    }
    walk((int)f, k0, a);
    std::reverse(a.begin(), a.end());
    a.insert(a.end(), b.begin(), b.end());
    out.push_back(a);
  }
  return out;
}

VectReal TriStream::traceIso(int res, const Vec3& p1, const Vec3& p2) {
  if (res < 0 || res >= (int)scals.size()) throw std::out_of_range("no nodal scalars with this index");
  paths.clear();
  VectReal vals;
  for (auto& s : seeds(p1, p2)) {
    Vec3 l = mesh.triangle(s.first).barycentric(s.second);
    double val = 0;
    for (int k = 0; k < 3; k++) val += l[k] * scals[res].at(mesh.faces[s.first][k]);
    for (auto& line : isoLines(res, val, s.first)) {
      paths.push_back(line);
      vals.push_back(val);
    }
  }
  return vals;
}

VectReal TriStream::traceIso(int res, double val) {
  if (res < 0 || res >= (int)scals.size()) throw std::out_of_range("no nodal scalars with this index");
  paths = isoLines(res, val, -1);
  return VectReal(paths.size(), val);
}

// ---------------------------------------------------------------- principal directions of shells

// what a Surface3DVecEvalStrategy evaluates per element
struct VecEval {
  enum Kind { FirstStress, SecondStress, FirstKapa, SecondKapa, TransverseShear };
  Kind kind;
  int lc;
  double z;
};

}  // namespace geom

namespace {

using feb::Surface3DResultants;
using feb::TriMembrane3D;

feb::Model* M(void* p) { return ref<feb::Model>(p, "Model"); }
feb::ShellMesh* S(void* p) { return ref<feb::ShellMesh>(p, "ShellMesh"); }

void needResults(const feb::Model* m, int lc) {
  if (lc < 0 || lc >= (int)m->results.size() || !m->results[lc].ready)
    throw std::invalid_argument("there are no results of this load case");
}

// the resultants of an element, summed over the load cases with their factors
Surface3DResultants resultants(const feb::Model* m, TriMembrane3D* e, const VectReal& lcFac) {
  Surface3DResultants sum;
  bool first = true;
  for (size_t lc = 0; lc < lcFac.size(); lc++) {
    if (lcFac[lc] == 0) continue;
    needResults(m, (int)lc);
    Surface3DResultants r = e->resultants((int)lc);
    if (first) {
      sum = r;
      for (int k = 0; k < 3; k++) sum.n[k] = sum.m[k] = 0;
      sum.v[0] = sum.v[1] = 0;
      first = false;
    }
    for (int k = 0; k < 3; k++) {
      sum.n[k] += lcFac[lc] * r.n[k];
      sum.m[k] += lcFac[lc] * r.m[k];
    }
    sum.v[0] += lcFac[lc] * r.v[0];
    sum.v[1] += lcFac[lc] * r.v[1];
  }
  if (first) {
    Eigen::Matrix3d ax = e->axes();
    sum.ex = ax.row(0);
    sum.ey = ax.row(1);
    sum.ez = ax.row(2);
  }
  return sum;
}

VectReal oneLC(int lc, double fac) {
  VectReal f(std::max(lc + 1, 0), 0.0);
  if (lc >= 0) f[lc] = fac;
  return f;
}

// stresses (sxx, syy, sxy) at the relative height z (-1 bottom, 1 top) of an element
Vec3 stresses(TriMembrane3D* e, const Surface3DResultants& r, double z) {
  double t = e->surfcs() ? e->surfcs()->thickness() : 0;
  if (t <= 0) return Vec3::Zero();
  double za = 0.5 * z * t;
  return Vec3(r.n[0], r.n[1], r.n[2]) / t + Vec3(r.m[0], r.m[1], r.m[2]) * 12 * za / (t * t * t);
}

// curvatures (kxx, kyy, kxy) from the moments and the bending stiffness; the stiffness gives the
// engineering twist 2 kxy
Vec3 curvatures(TriMembrane3D* e, const Surface3DResultants& r) {
  if (!e->surfcs()) return Vec3::Zero();
  feb::Mat3 A, D;
  e->surfcs()->stiffness(0, A, D);
  Eigen::FullPivLU<feb::Mat3> lu(D);
  if (lu.rank() < 3) return Vec3::Zero();
  return lu.solve(Vec3(r.m[0], r.m[1], r.m[2])).cwiseProduct(Vec3(1, 1, 0.5));
}

// the first (larger) or second principal direction (global, unit) of a symmetric tensor (xx, yy, xy) in the element
// axes
Vec3 principal(const Vec3& t, const Surface3DResultants& r, bool first) {
  double a = 0.5 * std::atan2(2 * t[2], t[0] - t[1]);
  return first ? Vec3(std::cos(a) * r.ex + std::sin(a) * r.ey) : Vec3(-std::sin(a) * r.ex + std::cos(a) * r.ey);
}

Vec3 evaluate(const VecEval& ev, const feb::Model* m, TriMembrane3D* e, const VectReal& lcFac) {
  Surface3DResultants r = resultants(m, e, lcFac);
  switch (ev.kind) {
    case VecEval::FirstStress: return principal(stresses(e, r, ev.z), r, true);
    case VecEval::SecondStress: return principal(stresses(e, r, ev.z), r, false);
    case VecEval::FirstKapa: return principal(curvatures(e, r), r, true);
    case VecEval::SecondKapa: return principal(curvatures(e, r), r, false);
    default: return r.v[0] * r.ex + r.v[1] * r.ey;
  }
}

// element vectors averaged at the vertices (weighted by area); axes (lines without sense) are turned to agree
std::vector<Vec3> nodal(const Mesh& mesh, const std::vector<TriMembrane3D*>& elems, const std::vector<Vec3>& ev,
                        bool axes) {
  std::vector<Vec3> out(mesh.verts.size(), Vec3::Zero());
  for (size_t v = 0; v < mesh.verts.size(); v++) {
    Vec3 ref = Vec3::Zero();
    double w = 0;
    for (int f : mesh.vertFaces[v]) {
      Vec3 x = ev[f];
      if (axes && ref.isZero()) ref = x;
      if (axes && x.dot(ref) < 0) x = -x;
      double a = elems[f]->area();
      out[v] += a * x;
      w += a;
    }
    if (w > 0) out[v] /= w;
  }
  return out;
}

std::vector<Vec3>* principalResult(void* p, void* model, void* strat, const VectReal& lcFac) {
  feb::ShellMesh* s = S(p);
  Mesh& mesh = topology(s);
  std::vector<TriMembrane3D*> elems = elemsOf(s);
  VecEval& ev = *ref<VecEval>(strat, "Surface3DVecEvalStrategy");
  std::vector<Vec3> evs;
  for (TriMembrane3D* e : elems) evs.push_back(evaluate(ev, M(model), e, lcFac));
  return new std::vector<Vec3>(nodal(mesh, elems, evs, ev.kind != VecEval::TransverseShear));
}

// the force flow: the stresses acting on cuts normal to the given direction (the one given nearest to the element),
// turned by theta about the element's normal
std::vector<Vec3>* flowDirResult(void* p, void* model, const std::vector<Vec3>& dirs, const std::vector<Vec3>& dirPos,
                                 double z, const VectReal& lcFac, double theta) {
  if (dirs.empty()) throw std::invalid_argument("no flow direction");
  feb::ShellMesh* s = S(p);
  Mesh& mesh = topology(s);
  std::vector<TriMembrane3D*> elems = elemsOf(s);
  std::vector<Vec3> evs;
  for (size_t f = 0; f < elems.size(); f++) {
    Vec3 c = mesh.triangle((int)f).centroid();
    size_t best = 0;
    for (size_t i = 1; i < std::min(dirs.size(), dirPos.size()); i++)
      if ((dirPos[i] - c).norm() < (dirPos[best] - c).norm()) best = i;
    Surface3DResultants r = resultants(M(model), elems[f], lcFac);
    Vec3 sig = stresses(elems[f], r, z);
    Eigen::Vector2d d(dirs[best].dot(r.ex), dirs[best].dot(r.ey));
    Eigen::Matrix2d T;
    T << sig[0], sig[2], sig[2], sig[1];
    Eigen::Vector2d t = Eigen::Rotation2Dd(theta) * (T * d);
    evs.push_back(t[0] * r.ex + t[1] * r.ey);
  }
  return new std::vector<Vec3>(nodal(mesh, elems, evs, false));
}

// displacements (or displaced positions) of the vertices
std::vector<Vec3>* vectorResult(void* p, void* model, int tag, const VectReal& lcFac) {
  enum { disp = 7, displaced_position = 15 };
  if (tag != disp && tag != displaced_position) throw std::invalid_argument("no nodal vector result of this kind");
  feb::Model* m = M(model);
  Mesh& mesh = topology(S(p));
  auto* out = new std::vector<Vec3>();
  for (size_t v = 0; v < mesh.verts.size(); v++) {
    int node = mesh.nodes[v];
    Vec3 u = Vec3::Zero();
    for (size_t lc = 0; lc < lcFac.size(); lc++) {
      if (lcFac[lc] == 0) continue;
      needResults(m, (int)lc);
      u += lcFac[lc] * m->results[lc].u.segment<3>(6 * node);
    }
    out->push_back(tag == disp ? u : Vec3(mesh.pos((int)v) + u));
  }
  return out;
}

using Vecs = std::vector<Vec3>;

}  // namespace

// ---------------------------------------------------------------- shell meshes

API int CSharp_ShellMesh_add__SWIG_1(void* p, void* o) {
  GUARD(feb::ShellMesh* s = S(p); for (auto* e : elemsOf(S(o))) s->pending.push_back(e);
        return (int)s->pending.size() - 1, -1)
}
API void* CSharp_Mesh_SWIGUpcast(void* p) { return static_cast<feb::DeepCloneable*>(P<Mesh>(p)); }
API void CSharp_delete_Mesh(void* p) { delete P<Mesh>(p); }
namespace {
Mesh* ME(void* p) { return ref<Mesh>(p, "Mesh"); }
}  // namespace
API int CSharp_Mesh_numberOfFaces(void* p) { return (int)ME(p)->faces.size(); }
API int CSharp_Mesh_numberOfVertexes(void* p) { return (int)ME(p)->verts.size(); }
API void* CSharp_Mesh_vertex__SWIG_0(void* p, int i) { GUARD(return ME(p)->verts.at(i), nullptr) }
API void* CSharp_Mesh_face__SWIG_0(void* p, int f) { GUARD(return &ME(p)->faceSets.at(f), nullptr) }
API void* CSharp_Mesh_vertexIndexesOfFace(void* p, int f) {
  GUARD(auto& face = ME(p)->faces.at(f); return new VectIndexes(face.begin(), face.end()), nullptr)
}
API void* CSharp_Mesh_facesOfVertex(void* p, int v) { GUARD(return &ME(p)->vertFaces.at(v), nullptr) }
API void* CSharp_Mesh_facesOfEdge(void* p, int a, int b) { GUARD(return new VectIndexes(ME(p)->facesOfEdge(a, b)), nullptr) }
API int CSharp_Mesh_meshInd__SWIG_1(void* p, int node) {
  auto& m = ME(p)->vertOfNode;
  auto it = m.find(node);
  return it == m.end() ? -1 : it->second;
}
API void* CSharp_VertexSet_vertex__SWIG_0(void* p, int i) { GUARD(return ref<VertexSet>(p, "VertexSet")->verts.at(i), nullptr) }
API void* CSharp_ShellMesh_mesh__SWIG_0(void* p) { GUARD(return &topology(S(p)), nullptr) }
// the elements in the order of the faces
API void* CSharp_ShellMesh_elems__SWIG_0(void* p) { GUARD(return &topologyOf(S(p)).elems, nullptr) }
using Elems = std::vector<feb::TriMembrane3D*>;
API unsigned CSharp_VectTriMembrane3D_size(void* p) { return (unsigned)P<Elems>(p)->size(); }
API void* CSharp_VectTriMembrane3D_getitem(void* p, int i) { GUARD(return P<Elems>(p)->at(i), nullptr) }
API void* CSharp_VectTriMembrane3D_getitemcopy(void* p, int i) { GUARD(return P<Elems>(p)->at(i), nullptr) }
API void* CSharp_ShellMesh_facesOfVertex(void* p, int v) { GUARD(return &topology(S(p)).vertFaces.at(v), nullptr) }
API void* CSharp_ShellMesh_facesOfEdge(void* p, int a, int b) {
  GUARD(return new VectIndexes(topology(S(p)).facesOfEdge(a, b)), nullptr)
}
API int CSharp_ShellMesh_meshInd__SWIG_0(void* p, void* v) {
  GUARD(auto& verts = topology(S(p)).verts; auto it = std::find(verts.begin(), verts.end(), ref<feb::Vertex>(v, "Vertex"));
        return it == verts.end() ? -1 : (int)(it - verts.begin()), -1)
}
API void* CSharp_ShellMesh_nodalVectorResult__SWIG_0(void* p, void* model, int tag, void* lcFac) {
  GUARD(return vectorResult(p, model, tag, *ref<VectReal>(lcFac, "VectReal")), nullptr)
}
API void* CSharp_ShellMesh_nodalPrincipalResult__SWIG_0(void* p, void* model, void* strat, int lc, double fac) {
  GUARD(return principalResult(p, model, strat, oneLC(lc, fac)), nullptr)
}
API void* CSharp_ShellMesh_nodalPrincipalResult__SWIG_1(void* p, void* model, void* strat, void* lcFac) {
  GUARD(return principalResult(p, model, strat, *ref<VectReal>(lcFac, "VectReal")), nullptr)
}
API void* CSharp_ShellMesh_nodalPrincipalResult__SWIG_2(void* p, void* model, void* strat, double fac) {
  GUARD(return principalResult(p, model, strat, oneLC(ref<VecEval>(strat, "Surface3DVecEvalStrategy")->lc, fac)), nullptr)
}
API void* CSharp_ShellMesh_nodalFlowDirResult__SWIG_0(void* p, void* model, void* dir, double z, int lc, double fac,
                                                      double theta) {
  GUARD(Vecs d{*ref<Vec3>(dir, "Vec3d")}; return flowDirResult(p, model, d, Vecs{Vec3::Zero()}, z, oneLC(lc, fac), theta),
        nullptr)
}
API void* CSharp_ShellMesh_nodalFlowDirResult__SWIG_1(void* p, void* model, void* dir, double z, int lc, double fac) {
  return CSharp_ShellMesh_nodalFlowDirResult__SWIG_0(p, model, dir, z, lc, fac, 0);
}
API void* CSharp_ShellMesh_nodalFlowDirResult__SWIG_4(void* p, void* model, void* dirs, void* pos, double z, int lc,
                                                      double fac, double theta) {
  GUARD(return flowDirResult(p, model, *ref<Vecs>(dirs, "VectVec3d"), *ref<Vecs>(pos, "VectVec3d"), z, oneLC(lc, fac), theta),
        nullptr)
}
API void* CSharp_ShellMesh_nodalFlowDirResult__SWIG_5(void* p, void* model, void* dirs, void* pos, double z, int lc,
                                                      double fac) {
  return CSharp_ShellMesh_nodalFlowDirResult__SWIG_4(p, model, dirs, pos, z, lc, fac, 0);
}

// strategies of principal results
#define VEC_EVAL(NAME, KIND, ARGS, LC, Z)                                                                  \
  API void* CSharp_new_##NAME ARGS { return new VecEval{VecEval::KIND, LC, Z}; }                        \
  API void CSharp_delete_##NAME(void* p) { delete P<VecEval>(p); }                                        \
  API void* CSharp_##NAME##_SWIGUpcast(void* p) { return p; }
VEC_EVAL(Surface3dFirstPrincipalStress, FirstStress, (int lc, double z), lc, z)
VEC_EVAL(Surface3dSecondPrincipalStress, SecondStress, (int lc, double z), lc, z)
VEC_EVAL(Surface3dFirstPrincipalKapa, FirstKapa, (int lc), lc, 0)
VEC_EVAL(Surface3dSecondPrincipalKapa, SecondKapa, (int lc), lc, 0)
VEC_EVAL(Surface3dTransverseShear, TransverseShear, (int lc), lc, 0)
API void CSharp_delete_Surface3DVecEvalStrategy(void* p) { delete P<VecEval>(p); }

// ---------------------------------------------------------------- stream lines

namespace {
TriStream* newStream(void* mesh, void* disp, int maxits, double Ltol, double dAtol) {
  Mesh* m = ref<Mesh>(mesh, "Mesh");
  Vecs& d = *ref<Vecs>(disp, "VectVec3d");
  if (d.size() != m->verts.size()) throw std::invalid_argument("one displaced position per vertex is needed");
  auto* s = new TriStream(*m, d);
  s->maxits = maxits;
  s->Ltol = Ltol;
  s->dAtol = dAtol;
  return s;
}
TriStream* TS(void* p) { return ref<TriStream>(p, "TriStream"); }
}  // namespace

API void* CSharp_new_TriStream__SWIG_0(void* mesh, void* disp, int maxits, double Ltol, double dAtol) {
  GUARD(return newStream(mesh, disp, maxits, Ltol, dAtol), nullptr)
}
API void* CSharp_new_TriStream__SWIG_1(void* mesh, void* disp, int maxits, double Ltol) {
  GUARD(return newStream(mesh, disp, maxits, Ltol, 0.1), nullptr)
}
API void* CSharp_new_TriStream__SWIG_2(void* mesh, void* disp, int maxits) {
  GUARD(return newStream(mesh, disp, maxits, 1e-10, 0.1), nullptr)
}
API void* CSharp_new_TriStream__SWIG_3(void* mesh, void* disp) {
  GUARD(return newStream(mesh, disp, 1000, 1e-10, 0.1), nullptr)
}
API void CSharp_delete_TriStream(void* p) { delete P<TriStream>(p); }
API int CSharp_TriStream_addNodalScals(void* p, void* v) {
  GUARD(TriStream* s = TS(p); auto& x = *ref<VectReal>(v, "VectReal");
        if (x.size() != s->mesh.verts.size()) throw std::invalid_argument("one value per vertex is needed");
        s->scals.push_back(x); return (int)s->scals.size() - 1, -1)
}
API int CSharp_TriStream_addNodalVecs(void* p, void* v) {
  GUARD(TriStream* s = TS(p); auto& x = *ref<Vecs>(v, "VectVec3d");
        if (x.size() != s->mesh.verts.size()) throw std::invalid_argument("one vector per vertex is needed");
        s->vecs.push_back(x); return (int)s->vecs.size() - 1, -1)
}
API void CSharp_TriStream_traceNodalDirections__SWIG_2(void* p, int res, void* p1, void* p2, double sec, int maxIter,
                                                       unsigned inertia) {
  GUARD(TS(p)->traceDirections(res, *ref<Vec3>(p1, "Vec3d"), *ref<Vec3>(p2, "Vec3d"), sec, maxIter, inertia), )
}
API void CSharp_TriStream_traceNodalDirections__SWIG_3(void* p, int res, void* p1, void* p2, double sec, int maxIter) {
  CSharp_TriStream_traceNodalDirections__SWIG_2(p, res, p1, p2, sec, maxIter, 1);
}
API void CSharp_TriStream_traceNodalDirections__SWIG_4(void* p, int res, void* p1, void* p2, double sec) {
  CSharp_TriStream_traceNodalDirections__SWIG_2(p, res, p1, p2, sec, 0, 1);
}
API void CSharp_TriStream_traceNodalDirections__SWIG_5(void* p, int res, void* p1, void* p2) {
  CSharp_TriStream_traceNodalDirections__SWIG_2(p, res, p1, p2, 0, 0, 1);
}
API void* CSharp_TriStream_traceIsoLine__SWIG_1(void* p, int res, void* p1, void* p2, double) {
  GUARD(return new VectReal(TS(p)->traceIso(res, *ref<Vec3>(p1, "Vec3d"), *ref<Vec3>(p2, "Vec3d"))), nullptr)
}
API void* CSharp_TriStream_traceIsoLine__SWIG_2(void* p, int res, void* p1, void* p2) {
  return CSharp_TriStream_traceIsoLine__SWIG_1(p, res, p1, p2, 0);
}
API void* CSharp_TriStream_traceIsoLine__SWIG_3(void* p, int res, double val, double) {
  try {
    return new VectReal(TS(p)->traceIso(res, val));
  } catch (const std::exception&) {
    return new VectReal();
  }
}
API void* CSharp_TriStream_traceIsoLine__SWIG_4(void* p, int res, double val) {
  return CSharp_TriStream_traceIsoLine__SWIG_3(p, res, val, 0);
}
API int CSharp_TriStream_numberOfFlowPaths(void* p) { return (int)TS(p)->paths.size(); }
API void* CSharp_TriStream_flowpath(void* p, int i) { GUARD(return &TS(p)->paths.at(i), nullptr) }

using Path = std::vector<FlowPathPos>;
API void CSharp_delete_FlowPathPos(void* p) { delete P<FlowPathPos>(p); }
API void* CSharp_FlowPathPos_pos_disp_get(void* p) { return &P<FlowPathPos>(p)->pos_disp; }
API void* CSharp_FlowPathPos_pos_get(void* p) { return &P<FlowPathPos>(p)->pos; }
API unsigned CSharp_FlowPathPos_on_boundary_get(void* p) { return B(P<FlowPathPos>(p)->on_boundary); }
API void CSharp_delete_VectFlowPathPos(void* p) { delete P<Path>(p); }
API unsigned CSharp_VectFlowPathPos_size(void* p) { return (unsigned)P<Path>(p)->size(); }
API void* CSharp_VectFlowPathPos_getitem(void* p, int i) { GUARD(return &P<Path>(p)->at(i), nullptr) }
API void* CSharp_VectFlowPathPos_getitemcopy(void* p, int i) { GUARD(return new FlowPathPos(P<Path>(p)->at(i)), nullptr) }

// ---------------------------------------------------------------- faces of shell elements

namespace {
// the face of a shell element: its vertexes (the element's nodes) and its local axes (rows x, y, z)
struct TriFace : VertexSet {
  feb::CooSys cs;
  feb::DeepCloneable* clone() const override { return new TriFace(*this); }
};
std::mutex faceLock;
std::unordered_map<const feb::TriMembrane3D*, std::unique_ptr<TriFace>> faces;
}  // namespace

// each element keeps one face, brought up to date when it is asked for
API void* CSharp_TriMembrane3D_face(void* p) {
  GUARD(auto* e = ref<feb::TriMembrane3D>(p, "TriMembrane3D"); std::lock_guard<std::mutex> guard(faceLock);
        auto& f = faces[e]; if (!f) f.reset(new TriFace());
        f->verts.clear();
        for (int n : e->nodes) f->verts.push_back(e->model->nodes.at(n).get());
        f->cs.R = e->axes();
        return static_cast<void*>(f.get()), nullptr)
}
API void* CSharp_TriFace_SWIGUpcast(void* p) { return static_cast<VertexSet*>(P<TriFace>(p)); }
API void* CSharp_TriFace_coosys(void* p) { return &P<TriFace>(p)->cs; }
API void* CSharp_TriFace_global2barycentric(void* p, void* x) {
  GUARD(auto& v = P<TriFace>(p)->verts;
        return new Vec3(Triangle3d(v.at(0)->p, v.at(1)->p, v.at(2)->p).barycentric(*ref<Vec3>(x, "Vec3d"))), nullptr)
}
