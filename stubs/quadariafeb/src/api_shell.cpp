// Stand-in of the native finite-element engine (libquadaria): entry points of the results of shell meshes.
#include <algorithm>
#include <stdexcept>

#include "swig.h"

using namespace feb;
using swig::P;

namespace {

// the tags of SurfaceResultTag that the stand-in computes
enum Tag { eps1, eps2, sig1, sig2, sigV, epsPrinc, sigPrinc, disp, util, m1, m2, thickness, nRes, mRes, vRes,
           displaced_position, sigV_signed, util_signed,
           // the names the iso lines component selects by: principal stresses, utilisation,
           // displacement and principal moments as above
           stress_cauchy_max, stress_cauchy_min_abs, resistance_verification, displacement_abs, stress_moment_max,
           stress_moment_min };

// principal values of a plane tensor (xx, yy, xy)
std::pair<double, double> principal(double a, double b, double c) {
  double m = (a + b) / 2, r = std::sqrt((a - b) * (a - b) / 4 + c * c);
  return {m + r, m - r};
}

double mises(const Vec3& s) {
  auto p = principal(s.x(), s.y(), s.z());
  return std::sqrt(p.first * p.first - p.first * p.second + p.second * p.second);
}

double elementValue(const TriMembrane3D& e, int tag, double zRel, int lc, double fac) {
  Surface3DCroSec* cs = e.surfcs();
  double t = cs ? cs->thickness() : 0;
  Vec3 eps, sig;
  e.sigEps(lc, zRel * t / 2, eps, sig);
  eps *= fac;
  sig *= fac;
  Surface3DResultants r = e.resultants(lc);
  double ft = cs && cs->mat && cs->mat->ft[0] > 0 ? cs->mat->ft[0] : 1;
  auto pe = principal(eps.x(), eps.y(), eps.z() / 2);
  auto ps = principal(sig.x(), sig.y(), sig.z());
  auto pm = principal(r.m[0], r.m[1], r.m[2]);
  auto pn = principal(r.n[0], r.n[1], r.n[2]);
  double sign = std::abs(ps.first) >= std::abs(ps.second) ? (ps.first >= 0 ? 1 : -1) : (ps.second >= 0 ? 1 : -1);
  switch (tag) {
    case eps1: return pe.first;
    case eps2: return pe.second;
    case sig1: case stress_cauchy_max: return ps.first;
    case sig2: case stress_cauchy_min_abs: return ps.second;
    case sigV: return mises(sig);
    case sigV_signed: return sign * mises(sig);
    case util: case resistance_verification: return mises(sig) / ft;
    case util_signed: return sign * mises(sig) / ft;
    case m1: case stress_moment_max: return fac * pm.first;
    case m2: case stress_moment_min: return fac * pm.second;
    case thickness: return t;
    case nRes: return fac * std::max(std::abs(pn.first), std::abs(pn.second));
    case mRes: return fac * std::max(std::abs(pm.first), std::abs(pm.second));
    case vRes: return fac * std::hypot(r.v[0], r.v[1]);
    case disp: case displacement_abs: {
      double d = 0;
      for (int n : e.nodes) d += e.model->results[lc].ready ? e.model->results[lc].u.segment<3>(6 * n).norm() : 0;
      return fac * d / e.nodes.size();
    }
    default: throw std::invalid_argument("result tag not available");
  }
}

// element i of the mesh, as the element of the given model (whose results are read)
TriMembrane3D* elemIn(ShellMesh* s, int i, void* model) {
  Model* m = P<Model>(model);
  TriMembrane3D* e = s->elem(i);
  return m && m != e->model && e->ind_ >= 0 && e->ind_ < (int)m->elems.size()
             ? static_cast<TriMembrane3D*>(m->elems[e->ind_].get())
             : e;
}

VectReal* elementValues(void* p, void* model, int tag, double z, int lc, double fac) {
  ShellMesh* s = P<ShellMesh>(p);
  auto* out = new VectReal();
  for (int i = 0; i < (int)s->elems.size(); i++) out->push_back(elementValue(*elemIn(s, i, model), tag, z, lc, fac));
  return out;
}

// element values averaged at the vertexes
VectReal* nodalValues(void* p, void* model, int tag, double z, int lc, double fac) {
  ShellMesh* s = P<ShellMesh>(p);
  std::vector<int> v = s->vertexes();
  std::map<int, std::pair<double, int>> sum;
  std::unique_ptr<VectReal> ev(elementValues(p, model, tag, z, lc, fac));
  for (int i = 0; i < (int)s->elems.size(); i++)
    for (int n : s->elem(i)->nodes) {
      sum[n].first += (*ev)[i];
      sum[n].second++;
    }
  auto* out = new VectReal();
  for (int n : v) out->push_back(sum[n].first / std::max(sum[n].second, 1));
  return out;
}

}  // namespace

// ---------------------------------------------------------------- stresses and strains of elements


namespace {

// principal values and the angle of the first principal direction from the local x axis
Vec3 principalWithAngle(double a, double b, double c) {
  auto p = principal(a, b, c);
  return Vec3(p.first, p.second, 0.5 * std::atan2(2 * c, a - b));
}

double signOfLarger(const Vec3& s) {
  auto p = principal(s.x(), s.y(), s.z());
  double v = std::abs(p.first) >= std::abs(p.second) ? p.first : p.second;
  return v >= 0 ? 1 : -1;
}

std::vector<Surface3DSigEps>* sigEps(void* p, void* model, double zRel, int lc, double fac) {
  ShellMesh* s = P<ShellMesh>(p);
  auto* out = new std::vector<Surface3DSigEps>();
  for (int i = 0; i < (int)s->elems.size(); i++) {
    TriMembrane3D* e = elemIn(s, i, model);
    Surface3DCroSec* cs = e->surfcs();
    Surface3DSigEps r;
    e->sigEps(lc, zRel * (cs ? cs->thickness() : 0) / 2, r.eps, r.sig);
    r.eps *= fac;
    r.sig *= fac;
    if (cs && cs->mat && cs->mat->ft[0] > 0) r.ft = cs->mat->ft[0];
    out->push_back(r);
  }
  return out;
}

}  // namespace

API void* CSharp_ShellMesh_elementSigEps__SWIG_0(void* p, void* m, double z, int lc, double fac, int) {
  GUARD(return sigEps(p, m, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_elementSigEps__SWIG_1(void* p, void* m, double z, int lc, double fac) {
  GUARD(return sigEps(p, m, z, lc, fac), nullptr)
}
API void* CSharp_new_Surface3DSigEps__SWIG_0() { return new Surface3DSigEps(); }
API void CSharp_delete_Surface3DSigEps(void* p) { delete P<Surface3DSigEps>(p); }
API void* CSharp_Surface3DSigEps_eps(void* p) { return new Vec3(P<Surface3DSigEps>(p)->eps); }
API void* CSharp_Surface3DSigEps_sig(void* p) { return new Vec3(P<Surface3DSigEps>(p)->sig); }
API void* CSharp_Surface3DSigEps_eps_princ(void* p) {
  const Vec3& e = P<Surface3DSigEps>(p)->eps;
  return new Vec3(principalWithAngle(e.x(), e.y(), e.z() / 2));
}
API void* CSharp_Surface3DSigEps_sig_princ(void* p) {
  const Vec3& s = P<Surface3DSigEps>(p)->sig;
  return new Vec3(principalWithAngle(s.x(), s.y(), s.z()));
}
// principal values of a plane tensor held as (xx, yy, xy), with the angle of the first direction
API void* CSharp_Vec3d_princ(void* p) {
  GUARD(const Vec3& v = *swig::ref<Vec3>(p, "Vec3d"); return new Vec3(principalWithAngle(v.x(), v.y(), v.z())), nullptr)
}
API double CSharp_Surface3DSigEps_sigma_V(void* p) { return mises(P<Surface3DSigEps>(p)->sig); }
API double CSharp_Surface3DSigEps_sigma_V_signed(void* p) {
  return signOfLarger(P<Surface3DSigEps>(p)->sig) * mises(P<Surface3DSigEps>(p)->sig);
}
API double CSharp_Surface3DSigEps_utilization(void* p) { return mises(P<Surface3DSigEps>(p)->sig) / P<Surface3DSigEps>(p)->ft; }
API double CSharp_Surface3DSigEps_utilization_signed(void* p) {
  return CSharp_Surface3DSigEps_sigma_V_signed(p) / P<Surface3DSigEps>(p)->ft;
}
API void CSharp_Surface3DSigEps_add(void* p, void* o) {
  P<Surface3DSigEps>(p)->eps += P<Surface3DSigEps>(o)->eps;
  P<Surface3DSigEps>(p)->sig += P<Surface3DSigEps>(o)->sig;
}
API void CSharp_Surface3DSigEps_scale(void* p, double f) {
  P<Surface3DSigEps>(p)->eps *= f;
  P<Surface3DSigEps>(p)->sig *= f;
}

API void* CSharp_ShellMesh_elementScalarResult__SWIG_0(void* p, void* m, int tag, double z, int lc, double fac, int) {
  GUARD(return elementValues(p, m, tag, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_elementScalarResult__SWIG_1(void* p, void* m, int tag, double z, int lc, double fac) {
  GUARD(return elementValues(p, m, tag, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_nodalScalarResult__SWIG_0(void* p, void* m, int tag, double z, int lc, double fac, int, int) {
  GUARD(return nodalValues(p, m, tag, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_nodalScalarResult__SWIG_1(void* p, void* m, int tag, double z, int lc, double fac, int) {
  GUARD(return nodalValues(p, m, tag, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_nodalScalarResult__SWIG_2(void* p, void* m, int tag, double z, int lc, double fac) {
  GUARD(return nodalValues(p, m, tag, z, lc, fac), nullptr)
}
API void* CSharp_ShellMesh_nodalVectorResult__SWIG_1(void* p, void* model, int tag, int lc, double fac) {
  GUARD(Model* m = swig::ref<Model>(model, "Model"); auto* out = new std::vector<Vec3>();
        for (int n : P<ShellMesh>(p)->vertexes()) {
          Vec3 d = lc >= 0 && lc < (int)m->results.size() && m->results[lc].ready ? Vec3(m->results[lc].u.segment<3>(6 * n)) : Vec3::Zero();
          if (tag == disp) out->push_back(fac * d);
          else if (tag == displaced_position) out->push_back(m->nodes.at(n)->p + fac * d);
          else throw std::invalid_argument("result tag not available");
        } return out,
        nullptr)
}
API int CSharp_ShellMesh_numberOfVertexes(void* p) { GUARD(return (int)P<ShellMesh>(p)->vertexes().size(), 0) }
API void* CSharp_ShellMesh_vertex__SWIG_0(void* p, int i) {
  GUARD(ShellMesh* s = P<ShellMesh>(p); return static_cast<Vertex*>(s->model->nodes.at(s->vertexes().at(i)).get()), nullptr)
}
API int CSharp_ShellMesh_meshInd__SWIG_1(void* p, int node) {
  GUARD(auto v = P<ShellMesh>(p)->vertexes(); auto it = std::find(v.begin(), v.end(), node);
        return it != v.end() ? (int)(it - v.begin()) : -1, -1)
}
API void* CSharp_ShellMesh_vertexIndexesOfFace(void* p, int f) {
  GUARD(ShellMesh* s = P<ShellMesh>(p); auto v = s->vertexes(); auto* out = new VectIndexes();
        for (int n : s->elem(f)->nodes) out->push_back((int)(std::find(v.begin(), v.end(), n) - v.begin()));
        return out, nullptr)
}
