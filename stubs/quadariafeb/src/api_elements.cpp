// Stand-in of the native finite-element engine (libquadaria): entry points of materials, cross sections, loads, supports and elements.
#include <algorithm>
#include <mutex>
#include <stdexcept>

#include "swig.h"

using namespace feb;
using swig::B;
using swig::P;

namespace {

Model* M(void* p) { return swig::ref<Model>(p, "Model"); }
Element* E(void* p) { return swig::ref<Element>(p, "Element"); }

std::shared_ptr<Material> copyOf(void* mat) {
  return mat ? std::shared_ptr<Material>(static_cast<Material*>(P<Material>(mat)->clone())) : nullptr;
}

}  // namespace

// ---------------------------------------------------------------- casts to the base classes

#define UPCAST(NAME, T, BASE) \
  API void* CSharp_##NAME##_SWIGUpcast(void* p) { return static_cast<BASE*>(P<T>(p)); }
#define DELETE(NAME, T) \
  API void CSharp_delete_##NAME(void* p) { delete P<T>(p); }

UPCAST(Material, Material, DeepCloneable)
UPCAST(IsoMaterial, Material, Material)
UPCAST(OrthoMaterial, Material, Material)
UPCAST(ElementCroSec, ElementCroSec, DeepCloneable)
UPCAST(Truss3DCroSec, Beam3DCroSec, ElementCroSec)
UPCAST(Beam3DCroSec, Beam3DCroSec, Beam3DCroSec)
UPCAST(Beam3DCroSecYZSymm, Beam3DCroSec, Beam3DCroSec)
UPCAST(Beam3DCroSecZSymm, Beam3DCroSec, Beam3DCroSec)
UPCAST(Beam3DCroSec_CHS, Beam3DCroSec, Beam3DCroSec)
UPCAST(Beam3DCroSec_RHS, Beam3DCroSec, Beam3DCroSec)
UPCAST(Beam3DCroSec_I, Beam3DCroSec, Beam3DCroSec)
UPCAST(Surface3DCroSec, Surface3DCroSec, ElementCroSec)
UPCAST(Surface3DCroSecLayer, Surface3DCroSecLayer, DeepCloneable)
UPCAST(Spring3DCroSec, Spring3DCroSec, ElementCroSec)
UPCAST(Eccentricity, Eccentricity, DeepCloneable)
UPCAST(BoundaryCondition, BoundaryCondition, DeepCloneable)
UPCAST(LoadCaseCombination, LoadCaseCombination, DeepCloneable)
UPCAST(Load, Load, DeepCloneable)
UPCAST(LoadPoint, LoadPoint, Load)
UPCAST(LoadOnLine, LoadOnLine, Load)
UPCAST(LoadUniformlyDistributed, LoadOnLine, LoadOnLine)
UPCAST(LoadTranslationalLine, LoadOnLine, LoadOnLine)
UPCAST(LoadRotationalLine, LoadOnLine, LoadOnLine)
UPCAST(LoadTranslationalPoint, LoadOnLine, LoadOnLine)
UPCAST(LoadRotationalPoint, LoadOnLine, LoadOnLine)
UPCAST(InitialStrain, LoadOnLine, LoadOnLine)
UPCAST(DispTranslationalPoint, LoadOnLine, LoadOnLine)
UPCAST(DispRotationalPoint, LoadOnLine, LoadOnLine)
UPCAST(Element, Element, DeepCloneable)
UPCAST(Element_Impl, Element, Element)
UPCAST(ElementStraightLine, ElementStraightLine, Element)
UPCAST(Truss3D, Truss3D, ElementStraightLine)
UPCAST(Beam3D, Beam3D, ElementStraightLine)
UPCAST(Spring3D, Spring3D, ElementStraightLine)
UPCAST(TriMembrane3D, TriMembrane3D, Element)
UPCAST(TriShell3D, TriShell3D, TriMembrane3D)
UPCAST(ShellMesh, ShellMesh, DeepCloneable)
UPCAST(PointState, PointState, DeepCloneable)
UPCAST(NodeState, NodeState, DeepCloneable)
UPCAST(Joint, Joint, DeepCloneable)
UPCAST(Joint0D, Joint, Joint)

DELETE(Material, Material)
DELETE(IsoMaterial, Material)
DELETE(OrthoMaterial, Material)
DELETE(ElementCroSec, ElementCroSec)
DELETE(Truss3DCroSec, Beam3DCroSec)
DELETE(Beam3DCroSec, Beam3DCroSec)
DELETE(Beam3DCroSecYZSymm, Beam3DCroSec)
DELETE(Beam3DCroSecZSymm, Beam3DCroSec)
DELETE(Beam3DCroSec_CHS, Beam3DCroSec)
DELETE(Beam3DCroSec_RHS, Beam3DCroSec)
DELETE(Beam3DCroSec_I, Beam3DCroSec)
DELETE(Surface3DCroSec, Surface3DCroSec)
DELETE(Surface3DCroSecLayer, Surface3DCroSecLayer)
DELETE(Spring3DCroSec, Spring3DCroSec)
DELETE(Eccentricity, Eccentricity)
DELETE(BoundaryCondition, BoundaryCondition)
DELETE(LoadCaseCombination, LoadCaseCombination)
DELETE(Load, Load)
DELETE(LoadPoint, LoadPoint)
DELETE(LoadOnLine, LoadOnLine)
DELETE(LoadUniformlyDistributed, LoadOnLine)
DELETE(LoadTranslationalLine, LoadOnLine)
DELETE(LoadRotationalLine, LoadOnLine)
DELETE(LoadTranslationalPoint, LoadOnLine)
DELETE(LoadRotationalPoint, LoadOnLine)
DELETE(InitialStrain, LoadOnLine)
DELETE(DispTranslationalPoint, LoadOnLine)
DELETE(DispRotationalPoint, LoadOnLine)
DELETE(Element, Element)
DELETE(Element_Impl, Element)
DELETE(ElementStraightLine, Element)
DELETE(Truss3D, Element)
DELETE(Beam3D, Element)
DELETE(Spring3D, Element)
DELETE(TriMembrane3D, Element)
DELETE(TriShell3D, Element)
DELETE(ShellMesh, ShellMesh)
DELETE(PointState, PointState)
DELETE(Surface3DResultants, Surface3DResultants)
DELETE(Joint, Joint)
DELETE(Joint0D, Joint)

// ---------------------------------------------------------------- materials

API void* CSharp_new_IsoMaterial__SWIG_2(double E, double Gip, double Gtr, double gamma, double ft, double fc, int crit,
                                          double eps, double alphaT) {
  Material* m = new Material();
  m->E[0] = m->E[1] = E;
  m->Gip = Gip;
  m->Gtr[0] = m->Gtr[1] = Gtr;
  m->gamma = gamma;
  m->ft[0] = m->ft[1] = ft;
  m->fc[0] = m->fc[1] = fc;
  m->strengthCrit = crit;
  m->eps_[0] = m->eps_[1] = eps;
  m->alphaT_[0] = m->alphaT_[1] = alphaT;
  return m;
}

API void* CSharp_new_OrthoMaterial__SWIG_2(double E1, double E2, double Gip, double nue, double Gtr1, double Gtr2,
                                            double gamma, double ft1, double ft2, double fc1, double fc2, double t12,
                                            double f12, int crit, double eps1, double eps2, double alphaT1,
                                            double alphaT2) {
  Material* m = new Material();
  m->ortho = true;
  m->E[0] = E1;
  m->E[1] = E2;
  m->Gip = Gip;
  m->nue = nue;
  m->Gtr[0] = Gtr1;
  m->Gtr[1] = Gtr2;
  m->gamma = gamma;
  m->ft[0] = ft1;
  m->ft[1] = ft2;
  m->fc[0] = fc1;
  m->fc[1] = fc2;
  m->t12 = t12;
  m->f12 = f12;
  m->strengthCrit = crit;
  m->eps_[0] = eps1;
  m->eps_[1] = eps2;
  m->alphaT_[0] = alphaT1;
  m->alphaT_[1] = alphaT2;
  return m;
}

// getters of the material values, by direction (0 or 1) or of direction 0
#define MATERIAL_GETTERS(C)                                                                          \
  API double CSharp_##C##_E__SWIG_0(void* p, int d) { return P<Material>(p)->E[d & 1]; }              \
  API double CSharp_##C##_E__SWIG_1(void* p) { return P<Material>(p)->E[0]; }                         \
  API double CSharp_##C##_alphaT__SWIG_0(void* p, int d) { return P<Material>(p)->alphaT_[d & 1]; }   \
  API double CSharp_##C##_alphaT__SWIG_1(void* p) { return P<Material>(p)->alphaT_[0]; }              \
  API double CSharp_##C##_ft__SWIG_0(void* p, int d) { return P<Material>(p)->ft[d & 1]; }            \
  API double CSharp_##C##_ft__SWIG_1(void* p) { return P<Material>(p)->ft[0]; }                       \
  API double CSharp_##C##_fc__SWIG_0(void* p, int d) { return P<Material>(p)->fc[d & 1]; }            \
  API double CSharp_##C##_fc__SWIG_1(void* p) { return P<Material>(p)->fc[0]; }                       \
  API double CSharp_##C##_eps__SWIG_0(void* p, int d) { return P<Material>(p)->eps_[d & 1]; }         \
  API double CSharp_##C##_eps__SWIG_1(void* p) { return P<Material>(p)->eps_[0]; }                    \
  API double CSharp_##C##_gamma(void* p) { return P<Material>(p)->gamma; }                            \
  API double CSharp_##C##_t12(void* p) { return P<Material>(p)->t12; }                                \
  API double CSharp_##C##_f12(void* p) { return P<Material>(p)->f12; }
MATERIAL_GETTERS(Material)
MATERIAL_GETTERS(IsoMaterial)
MATERIAL_GETTERS(OrthoMaterial)
API int CSharp_Material_ind__SWIG_0(void* p, int i) { return P<Material>(p)->ind = i; }
API int CSharp_Material_ind__SWIG_1(void* p) { return P<Material>(p)->ind; }

// ---------------------------------------------------------------- cross sections

static void* beamSection(void* mat, double A, double Iyy, double Izz, double Iyz, double Ipp, double Ay, double Az,
                         double Cw, int family) {
  Beam3DCroSec* c = new Beam3DCroSec();
  c->mat = copyOf(mat);
  c->A = A;
  c->Iyy = Iyy;
  c->Izz = Izz;
  c->Iyz = Iyz;
  c->Ipp = Ipp;
  c->Ay = Ay;
  c->Az = Az;
  c->Cw = Cw;
  c->family = family;
  return c;
}

// keeps the section moduli (the smaller of two signed ones) and buckling curves of the design (design.cpp)
static void* designValues(void* p, double Wy0, double Wy1, double Wz, double Wply, double Wplz, double ay, double az) {
  Beam3DCroSec* c = static_cast<Beam3DCroSec*>(p);
  c->Wely = std::min(std::abs(Wy0), std::abs(Wy1));
  c->Welz = std::abs(Wz);
  c->Wply = Wply;
  c->Wplz = Wplz;
  c->alphaY = ay;
  c->alphaZ = az;
  return c;
}
API void* CSharp_new_Beam3DCroSec__SWIG_1(void* mat, double A, double Iyy, double Izz, double Iyz, double Ipp, double,
                                          double, int family, double A1, double A2, double Cw) {
  return beamSection(mat, A, Iyy, Izz, Iyz, Ipp, A1, A2, Cw, family);
}
API void* CSharp_new_Beam3DCroSec_CHS__SWIG_2(void* mat, double, double, double A, double Iyy, double Izz, double Ipp,
                                              double, double, int family, double Wy, double, double Wz, double, double ay,
                                              double az, double Wply, double Wplz, double, double Ay, double Az, double Cw, double) {
  return designValues(beamSection(mat, A, Iyy, Izz, 0, Ipp, Ay, Az, Cw, family), Wy, Wy, Wz, Wply, Wplz, ay, az);
}
API void* CSharp_new_Beam3DCroSec_RHS__SWIG_1(void* mat, double, double, double, double, double, double, double, double,
                                              double A, double Iyy, double Izz, double Ipp, double, double, int family,
                                              double Wy0, double Wy1, double, double Wz, double, double ay, double az,
                                              double Wply, double Wplz, double, double Ay, double Az, double Cw, double) {
  return designValues(beamSection(mat, A, Iyy, Izz, 0, Ipp, Ay, Az, Cw, family), Wy0, Wy1, Wz, Wply, Wplz, ay, az);
}
API void* CSharp_new_Beam3DCroSec_I__SWIG_2(void* mat, double, double, double, double, double, double, double, double,
                                            double A, double Iyy, double Izz, double Ipp, double, double, int family,
                                            double Wy0, double Wy1, double, double Wz, double, double ay, double az,
                                            double Wply, double Wplz, double, double Ay, double Az, double Cw, double) {
  return designValues(beamSection(mat, A, Iyy, Izz, 0, Ipp, Ay, Az, Cw, family), Wy0, Wy1, Wz, Wply, Wplz, ay, az);
}
API void* CSharp_new_Beam3DCroSecZSymm__SWIG_1(void* mat, double A, double Iyy, double Izz, double Ipp, double, double,
                                               int family, double Wy0, double Wy1, double, double Wz, double, double ay,
                                               double az, double Wply, double Wplz, double, double Ay, double Az, double Cw,
                                               double, double) {
  return designValues(beamSection(mat, A, Iyy, Izz, 0, Ipp, Ay, Az, Cw, family), Wy0, Wy1, Wz, Wply, Wplz, ay, az);
}

#define CROSEC_GETTERS(C)                                                                                 \
  API void* CSharp_##C##_material__SWIG_0(void* p) { return P<ElementCroSec>(p)->material(); }
CROSEC_GETTERS(Truss3DCroSec)
CROSEC_GETTERS(Spring3DCroSec)
CROSEC_GETTERS(Surface3DCroSec)
API void* CSharp_ElementCroSec_material(void* p) { return P<ElementCroSec>(p)->material(); }
API void* CSharp_ElementCroSec_eccentricity__SWIG_0(void* p) { return new Vec3(P<ElementCroSec>(p)->ecc); }
API void* CSharp_ElementCroSec_eccentricity__SWIG_1(void* p, void* v) {
  P<ElementCroSec>(p)->ecc = *P<Vec3>(v);
  return new Vec3(P<ElementCroSec>(p)->ecc);
}
API int CSharp_ElementCroSec_setFamilyIndex(void* p, int f) { return P<ElementCroSec>(p)->family = f; }
API int CSharp_ElementCroSec_ind__SWIG_0(void* p, int i) { return P<ElementCroSec>(p)->ind = i; }
API int CSharp_ElementCroSec_ind__SWIG_1(void* p) { return P<ElementCroSec>(p)->ind; }
API double CSharp_ElementCroSec_phi_x_pri_to_loc(void*) { return 0; }
API double CSharp_Beam3DCroSec_phi_x_pri_to_loc(void*) { return 0; }
API void* CSharp_ElementCroSec_asSurface3DCroSec(void* p) { return dynamic_cast<Surface3DCroSec*>(P<ElementCroSec>(p)); }

API void* CSharp_new_Surface3DCroSec__SWIG_0() { return new Surface3DCroSec(); }
API void CSharp_Surface3DCroSec_addLayer(void* p, void* layer) {
  // the section takes over the layer
  std::unique_ptr<Surface3DCroSecLayer> l(P<Surface3DCroSecLayer>(layer));
  P<Surface3DCroSec>(p)->layers.push_back(l->layer);
  if (!P<Surface3DCroSec>(p)->mat) P<Surface3DCroSec>(p)->mat = l->layer.mat;
}
API int CSharp_Surface3DCroSec_numberOfLayers(void* p) { return (int)P<Surface3DCroSec>(p)->layers.size(); }
API void* CSharp_Surface3DCroSec_material__SWIG_1(void* p, int i) {
  GUARD(return P<Surface3DCroSec>(p)->layers.at(i).mat.get(), nullptr)
}
API void* CSharp_new_Surface3DCroSecLayer__SWIG_0(void* mat, double h, unsigned bending, double ecc, double direct) {
  Surface3DCroSecLayer* l = new Surface3DCroSecLayer();
  l->layer.mat = copyOf(mat);
  l->layer.height = h;
  l->layer.bending = bending != 0;
  l->layer.eccent = ecc;
  l->layer.direct = direct;
  return l;
}
API double CSharp_Surface3DCroSecLayer_height__SWIG_0(void* p) { return P<Surface3DCroSecLayer>(p)->layer.height; }
API double CSharp_Surface3DCroSecLayer_eccent(void* p) { return P<Surface3DCroSecLayer>(p)->layer.eccent; }
API void* CSharp_Surface3DCroSecLayer_material(void* p) { return P<Surface3DCroSecLayer>(p)->layer.mat.get(); }

API void* CSharp_new_Spring3DCroSec__SWIG_3(double c0, double c1, double c2, double c3, double c4, double c5) {
  Spring3DCroSec* s = new Spring3DCroSec();
  double c[6] = {c0, c1, c2, c3, c4, c5};
  std::copy(c, c + 6, s->c);
  return s;
}
API void* CSharp_new_Spring3DCroSec__SWIG_1(void* v) {
  Spring3DCroSec* s = new Spring3DCroSec();
  auto& c = *P<VectReal>(v);
  for (size_t i = 0; i < 6 && i < c.size(); i++) s->c[i] = c[i];
  return s;
}

// ---------------------------------------------------------------- coordinate systems

UPCAST(CooSys, CooSys, DeepCloneable)
DELETE(CooSys, CooSys)
API void* CSharp_new_CooSys__SWIG_0() { return new CooSys(); }
API void* CSharp_new_CooSys__SWIG_2(void* v0, void* v1) {
  CooSys* c = new CooSys();
  Vec3 x = P<Vec3>(v0)->normalized();
  Vec3 y = (*P<Vec3>(v1) - P<Vec3>(v1)->dot(x) * x).normalized();
  c->R.row(0) = x;
  c->R.row(1) = y;
  c->R.row(2) = x.cross(y);
  return c;
}
// axes through three points: x towards the second, y in their plane towards the third
API void* CSharp_new_CooSys__SWIG_3(void* p0, void* p1, void* p2) {
  GUARD(Vec3 x = *swig::ref<Vec3>(p1, "Vec3d") - *swig::ref<Vec3>(p0, "Vec3d"); Vec3 y = *swig::ref<Vec3>(p2, "Vec3d") - *P<Vec3>(p0);
        return CSharp_new_CooSys__SWIG_2(&x, &y), nullptr)
}
API void* CSharp_CooSys_rotated__SWIG_0(void* p, void* rotLocal) {
  CooSys* c = new CooSys(*P<CooSys>(p));
  Vec3 r = c->R.transpose() * *P<Vec3>(rotLocal);
  if (r.norm() > 0) c->R = c->R * Eigen::AngleAxisd(r.norm(), r.normalized()).toRotationMatrix().transpose();
  return c;
}
API void* CSharp_CooSys_axis(void* p, int i) { GUARD(if (i < 0 || i > 2) throw std::out_of_range("axis"); return new Vec3(P<CooSys>(p)->R.row(i).transpose()), nullptr) }
API void* CSharp_Vertex_coosys__SWIG_0(void* p) { return &P<Vertex>(p)->cs; }
API void CSharp_Vertex_coosys__SWIG_1(void* p, void* cs) {
  // the node takes over the coordinate system
  std::unique_ptr<CooSys> c(P<CooSys>(cs));
  P<Vertex>(p)->cs = *c;
  P<Vertex>(p)->hasCs = true;
}

UPCAST(VertexSet, DeepCloneable, DeepCloneable)
UPCAST(Edge, Edge, DeepCloneable)
DELETE(Edge, Edge)
API void* CSharp_new_Edge__SWIG_1(void* v0, void* v1, double theta) {
  Edge* e = new Edge();
  e->a = P<Vertex>(v0)->p;
  e->b = P<Vertex>(v1)->p;
  e->theta = theta;
  e->cs.R = lineAxes(e->a, e->b, Vec3::Zero(), theta);
  return e;
}
API void CSharp_Edge_updateCooSys__SWIG_0(void* p) {
  Edge* e = P<Edge>(p);
  e->cs.R = lineAxes(e->a, e->b, Vec3::Zero(), e->theta);
}
API void* CSharp_Edge_coosys(void* p) { return &P<Edge>(p)->cs; }

static void* localAxes(void* p) {
  // the results classes ask from several threads
  static std::mutex lock;
  std::lock_guard<std::mutex> guard(lock);
  Element* e = E(p);
  if (auto* l = dynamic_cast<ElementStraightLine*>(e)) e->csLoc.R = l->axes();
  else if (auto* t = dynamic_cast<TriMembrane3D*>(e)) e->csLoc.R = t->axes();
  return &e->csLoc;
}
API void* CSharp_Element_coosys_loc(void* p) { GUARD(return localAxes(p), nullptr) }
API void* CSharp_ElementStraightLine_coosys_loc(void* p) { GUARD(return localAxes(p), nullptr) }
API void* CSharp_TriMembrane3D_coosys_loc(void* p) { GUARD(return localAxes(p), nullptr) }

// ---------------------------------------------------------------- eccentricities, supports, load case combinations

API void* CSharp_new_Eccentricity__SWIG_0(double xg, double yg, double zg, double xl, double yl, double zl) {
  Eccentricity* e = new Eccentricity();
  e->global = Vec3(xg, yg, zg);
  e->local = Vec3(xl, yl, zl);
  return e;
}
API int CSharp_Eccentricity_ind(void* p) { return P<Eccentricity>(p)->ind; }

API void* CSharp_new_BoundaryCondition__SWIG_1(int node, int dof, int type, double val, int lc) {
  BoundaryCondition* b = new BoundaryCondition();
  b->node = node;
  b->dof = dof;
  b->type = type;
  b->val = val;
  b->lc = lc;
  return b;
}
API void* CSharp_new_BoundaryCondition__SWIG_2(int node, int dof, int type, double val) {
  return CSharp_new_BoundaryCondition__SWIG_1(node, dof, type, val, -1);
}
API double CSharp_BoundaryCondition_reaction__SWIG_0(void* p, int lc) { return P<BoundaryCondition>(p)->reaction(lc); }
API unsigned CSharp_BoundaryCondition_isActive(void*) { return 1; }
API int CSharp_BoundaryCondition_ind__SWIG_0(void* p, int i) { return P<BoundaryCondition>(p)->ind = i; }
API int CSharp_BoundaryCondition_ind__SWIG_1(void* p) { return P<BoundaryCondition>(p)->ind; }
API int CSharp_BoundaryCondition_lcNum(void* p) { return P<BoundaryCondition>(p)->lc; }
API int CSharp_BoundaryCondition_node_ind(void* p) { return P<BoundaryCondition>(p)->node; }
API double CSharp_BoundaryCondition_value(void* p) { return P<BoundaryCondition>(p)->val; }
API int CSharp_BoundaryCondition_dof(void* p) { return P<BoundaryCondition>(p)->dof; }
API int CSharp_BoundaryCondition_type(void* p) { return P<BoundaryCondition>(p)->type; }

API void* CSharp_new_LoadCaseCombination__SWIG_0(int start, int endExcl) {
  LoadCaseCombination* c = new LoadCaseCombination();
  for (int i = start; i < endExcl; i++) c->lcs.push_back(i);
  return c;
}
API void* CSharp_new_LoadCaseCombination__SWIG_1(void* v) {
  LoadCaseCombination* c = new LoadCaseCombination();
  c->lcs = *P<VectIndexes>(v);
  return c;
}
API int CSharp_LoadCaseCombination_numberOfLoadCases(void* p) { return (int)P<LoadCaseCombination>(p)->lcs.size(); }
API int CSharp_LoadCaseCombination_lc_ind(void* p, int i) { GUARD(return P<LoadCaseCombination>(p)->lcs.at(i), 0) }
API unsigned CSharp_LoadCaseCombination_isActive(void* p, int lc) {
  auto& l = P<LoadCaseCombination>(p)->lcs;
  return B(std::find(l.begin(), l.end(), lc) != l.end());
}
API void* CSharp_LoadCaseCombination_loadCaseIndexes(void* p) { return new VectIndexes(P<LoadCaseCombination>(p)->lcs); }

// ---------------------------------------------------------------- loads

API void* CSharp_new_LoadPoint__SWIG_1(void* f, void* m, int orient) {
  LoadPoint* l = new LoadPoint();
  l->f = *P<Vec3>(f);
  if (m) l->m = *P<Vec3>(m);
  l->orient = orient;
  return l;
}
API void* CSharp_new_LoadPoint__SWIG_2(void* f, void* m) { return CSharp_new_LoadPoint__SWIG_1(f, m, GlobalOri); }
API void* CSharp_new_LoadPoint__SWIG_3(void* f, int orient) { return CSharp_new_LoadPoint__SWIG_1(f, nullptr, orient); }
API void* CSharp_new_LoadPoint__SWIG_4(void* f) { return CSharp_new_LoadPoint__SWIG_1(f, nullptr, GlobalOri); }

static void* lineLoad(LoadOnLine::Kind kind, void* q, void* vals, int orient, double pos) {
  LoadOnLine* l = new LoadOnLine();
  l->kind = kind;
  l->dir = *P<Vec3>(q);
  if (vals) l->vals = *P<VectReal>(vals);
  l->orient = orient;
  l->pos = pos;
  return l;
}
API void* CSharp_new_LoadTranslationalLine__SWIG_1(void* q, void* vals, int orient, double pos) {
  return lineLoad(LoadOnLine::TransLine, q, vals, orient, pos);
}
API void* CSharp_new_LoadRotationalLine__SWIG_1(void* q, void* vals, int orient, double pos) {
  return lineLoad(LoadOnLine::RotLine, q, vals, orient, pos);
}
API void* CSharp_new_LoadTranslationalPoint__SWIG_1(void* q, int orient, double pos) {
  return lineLoad(LoadOnLine::TransPoint, q, nullptr, orient, pos);
}
API void* CSharp_new_LoadRotationalPoint__SWIG_1(void* q, int orient, double pos) {
  return lineLoad(LoadOnLine::RotPoint, q, nullptr, orient, pos);
}
API void* CSharp_new_DispTranslationalPoint__SWIG_1(void* q, int orient, double pos) {
  return lineLoad(LoadOnLine::TransGap, q, nullptr, orient, pos);
}
API void* CSharp_new_DispRotationalPoint__SWIG_1(void* q, int orient, double pos) {
  return lineLoad(LoadOnLine::RotGap, q, nullptr, orient, pos);
}
static void* strain(const Vec3& eps, const Vec3& kapa, bool scalar) {
  LoadOnLine* l = new LoadOnLine();
  l->kind = LoadOnLine::Strain;
  l->eps0 = eps;
  l->kapa0 = kapa;
  l->scalarEps = scalar;
  return l;
}
API void* CSharp_new_InitialStrain__SWIG_1(double eps) { return strain(Vec3(eps, 0, 0), Vec3::Zero(), true); }
API void* CSharp_new_InitialStrain__SWIG_2(double eps, void* kapa) { return strain(Vec3(eps, 0, 0), *P<Vec3>(kapa), true); }
API void* CSharp_new_InitialStrain__SWIG_3(void* eps, void* kapa) { return strain(*P<Vec3>(eps), *P<Vec3>(kapa), false); }
API double CSharp_LoadOnLine_pos(void* p) { return P<LoadOnLine>(p)->pos; }
API double CSharp_LoadTranslationalLine_pos(void* p) { return P<LoadOnLine>(p)->pos; }
API double CSharp_LoadTranslationalPoint_pos(void* p) { return P<LoadOnLine>(p)->pos; }

// ---------------------------------------------------------------- elements

namespace {

template <class T> T* lineElement(T* e, void* model, void* ni, void* nk, int cs, double theta) {
  e->nodes = {P<Node>(ni)->ind, P<Node>(nk)->ind};
  e->cs = cs;
  e->theta = theta;
  e->model = M(model);
  return e;
}

void* triangle(TriMembrane3D* e, void* model, void* n1, void* n2, void* n3, int cs, void* xori, void* zori) {
  e->nodes = {P<Node>(n1)->ind, P<Node>(n2)->ind, P<Node>(n3)->ind};
  e->cs = cs;
  e->model = M(model);
  if (xori) e->xori = *P<Vec3>(xori);
  if (zori) e->zori = *P<Vec3>(zori);
  return e;
}

// a shell of three nodes that belong to no model (asked for its local axes): it keeps a model of its own
// that holds copies of the nodes and of the cross section
class LooseTriShell : public TriShell3D {
public:
  std::shared_ptr<Model> own;
  DeepCloneable* clone() const override {
    auto* c = new LooseTriShell(*this);
    c->own = std::make_shared<Model>(*own);
    c->model = c->own.get();
    return c;
  }
};

void* looseTriShell(void* n1, void* n2, void* n3, void* cs, void* xori, void* zori) {
  auto* e = new LooseTriShell();
  e->own = std::make_shared<Model>();
  for (void* n : {n1, n2, n3}) {
    auto* c = static_cast<Node*>(swig::ref<Node>(n, "Node")->clone());
    c->ind = (int)e->own->nodes.size();
    e->own->nodes.emplace_back(c);
  }
  e->own->crosecs.emplace_back(cs ? static_cast<ElementCroSec*>(P<Surface3DCroSec>(cs)->clone()) : new Surface3DCroSec());
  auto& n = e->own->nodes;
  return triangle(e, e->own.get(), n[0].get(), n[1].get(), n[2].get(), 0, xori, zori);
}

}  // namespace

API void* CSharp_new_TriShell3D__SWIG_1(void* n1, void* n2, void* n3, void* cs, void* xori, void* zori) {
  GUARD(return looseTriShell(n1, n2, n3, cs, xori, zori), nullptr)
}
API void* CSharp_new_Beam3D__SWIG_9(void* model, void* ni, void* nk, int cs, double theta, int, void* ei, void* ek,
                                    double bky, double bkz, double bklt) {
  GUARD(Beam3D* b = lineElement(new Beam3D(), model, ni, nk, cs, theta);
        b->ecc[0] = ei ? P<Eccentricity>(ei)->ind : 0; b->ecc[1] = ek ? P<Eccentricity>(ek)->ind : 0;
        b->bkl[0] = bky; b->bkl[1] = bkz; b->bkl[2] = bklt; return b, nullptr)
}
API void* CSharp_new_Truss3D__SWIG_7(void* model, void* ni, void* nk, int cs, double theta, int, double bky, double bkz,
                                     double bklt) {
  GUARD(Truss3D* t = lineElement(new Truss3D(), model, ni, nk, cs, theta); t->bkl[0] = bky; t->bkl[1] = bkz;
        t->bkl[2] = bklt; return t, nullptr)
}
API void* CSharp_new_Spring3D__SWIG_18(void* model, void* ni, void* nk, int cs, double dx, double dy, double dz,
                                       double theta) {
  GUARD(Spring3D* s = lineElement(new Spring3D(), model, ni, nk, cs, theta); s->xdir = Vec3(dx, dy, dz); return s, nullptr)
}
API void* CSharp_new_TriShell3D__SWIG_4(void* model, void* n1, void* n2, void* n3, int cs, void* xori, void* zori) {
  GUARD(return triangle(new TriShell3D(), model, n1, n2, n3, cs, xori, zori), nullptr)
}
API void* CSharp_new_TriShell3D__SWIG_5(void* model, void* n1, void* n2, void* n3, int cs, void* xori) {
  GUARD(return triangle(new TriShell3D(), model, n1, n2, n3, cs, xori, nullptr), nullptr)
}
API void* CSharp_new_TriMembrane3D__SWIG_4(void* model, void* n1, void* n2, void* n3, int cs, void* xori, void* zori) {
  GUARD(return triangle(new TriMembrane3D(), model, n1, n2, n3, cs, xori, zori), nullptr)
}
API void* CSharp_new_TriMembrane3D__SWIG_5(void* model, void* n1, void* n2, void* n3, int cs, void* xori) {
  GUARD(return triangle(new TriMembrane3D(), model, n1, n2, n3, cs, xori, nullptr), nullptr)
}

namespace {

void addLoad(Element* e, void* load, const VectIndexes& lcs, const VectReal& facs) {
  // the element takes over the load (C# gave up its ownership)
  std::shared_ptr<Load> l(P<Load>(load));
  for (size_t i = 0; i < lcs.size() && i < facs.size(); i++) e->loads.push_back({l, lcs[i], facs[i]});
}

// the element of the same index in the given model (whose results are read), if it has one
Element* in(Element* e, void* model) {
  Model* m = P<Model>(model);
  return m && m != e->model && e->ind_ >= 0 && e->ind_ < (int)m->elems.size() ? m->elems[e->ind_].get() : e;
}

PointState* stateAt(Element* e, void* model, int lc, double pos, bool atT) {
  e = in(e, model);
  auto* l = dynamic_cast<ElementStraightLine*>(e);
  if (!l) {
    // triangles: the state of their center
    PointState* s = new PointState();
    Vec3 c = Vec3::Zero(), d = Vec3::Zero(), r = Vec3::Zero();
    for (size_t i = 0; i < e->nodes.size(); i++) {
      c += e->pos((int)i);
      if (lc >= 0 && lc < (int)e->model->results.size() && e->model->results[lc].ready) {
        d += e->model->results[lc].u.segment<3>(6 * e->nodes[i]);
        r += e->model->results[lc].u.segment<3>(6 * e->nodes[i] + 3);
      }
    }
    double n = (double)e->nodes.size();
    s->p = c / n;
    s->dt = d / n;
    s->dr = r / n;
    return s;
  }
  return new PointState(l->state(lc, atT ? pos * l->length() : pos));
}

std::vector<PointState*>* statesAt(Element* e, void* model, void* lcs, void* pos, bool atT) {
  auto* out = new std::vector<PointState*>();
  for (double x : *P<VectReal>(pos))
    for (int lc : *P<VectIndexes>(lcs)) out->push_back(stateAt(e, model, lc, x, atT));
  return out;
}

}  // namespace

// the members of Element under the names of the classes that override them
#define ELEMENT_MEMBERS(C)                                                                                          \
  API int CSharp_##C##_id_num__SWIG_0(void* p, int i) { return E(p)->id = i; }                                      \
  API int CSharp_##C##_id_num__SWIG_1(void* p) { return E(p)->id; }                                                 \
  API int CSharp_##C##_ind__SWIG_0(void* p, int i) { return E(p)->ind_ = i; }                                       \
  API int CSharp_##C##_ind__SWIG_1(void* p) { return E(p)->ind_; }                                                  \
  API void CSharp_##C##_softkill(void* p, unsigned k) { E(p)->softkilled = k != 0; }                                \
  API unsigned CSharp_##C##_softKilled(void* p) { return B(E(p)->softkilled); }                                     \
  API void CSharp_##C##_activate(void* p, unsigned a) { E(p)->active_ = a != 0; }                                   \
  API unsigned CSharp_##C##_isActive(void* p) { return B(E(p)->active_); }                                          \
  API void* CSharp_##C##_node(void* p, int i) { GUARD(return E(p)->node(i), nullptr) }                              \
  API void CSharp_##C##_add__SWIG_0(void* p, int lc, void* load) { addLoad(E(p), load, {lc}, {1.0}); }              \
  API void CSharp_##C##_add__SWIG_1(void* p, void* load, void* lcs, void* facs) {                                  \
    addLoad(E(p), load, *P<VectIndexes>(lcs), *P<VectReal>(facs));                                                  \
  }                                                                                                                 \
  API void CSharp_##C##_nII_initial__SWIG_0(void* p, double n) { E(p)->nII0 = {n}; }                                \
  API void CSharp_##C##_nII_initial__SWIG_1(void* p, void* v) { E(p)->nII0 = *P<VectReal>(v); }                    \
  API double CSharp_##C##_SWIG_NII_value(void* p) { return E(p)->nII; }                                                       \
  API void* CSharp_##C##_asElementStraightLine(void* p) { return dynamic_cast<ElementStraightLine*>(E(p)); }        \
  API void* CSharp_##C##_asTriMembrane3D(void* p) { return dynamic_cast<TriMembrane3D*>(E(p)); }
ELEMENT_MEMBERS(Element)
ELEMENT_MEMBERS(Element_Impl)

API int CSharp_Element_nNodes(void* p) { return (int)E(p)->nodes.size(); }
API int CSharp_Element_splitElemInd__SWIG_0(void* p) { return E(p)->splitNext; }

#define ELEMENT_VIRTUALS(C)                                                                                       \
  API void* CSharp_##C##_crosec__SWIG_0(void* p) { GUARD(return E(p)->crosec(), nullptr) }                        \
  API double CSharp_##C##_weight(void* p) { GUARD(return E(p)->weight(), 0.0) }
ELEMENT_VIRTUALS(Element)
ELEMENT_VIRTUALS(Beam3D)
ELEMENT_VIRTUALS(Truss3D)
ELEMENT_VIRTUALS(Spring3D)
ELEMENT_VIRTUALS(TriMembrane3D)

// the element takes the given section; one the model does not hold is copied into it once
API void* CSharp_Element_crosec__SWIG_1(void* p, void* c) {
  GUARD({
    Element* e = E(p);
    Model* m = e->model;
    ElementCroSec* cs = P<ElementCroSec>(c);
    auto held = std::find_if(m->crosecs.begin(), m->crosecs.end(), [cs](const std::unique_ptr<ElementCroSec>& i) { return i.get() == cs; });
    if (held != m->crosecs.end()) e->cs = (int)(held - m->crosecs.begin());
    else {
      auto it = m->assignedCrosecs.find(cs);
      if (it == m->assignedCrosecs.end()) {
        ElementCroSec* copy = static_cast<ElementCroSec*>(cs->clone());
        copy->ind = (int)m->crosecs.size();
        m->crosecs.emplace_back(copy);
        it = m->assignedCrosecs.emplace(cs, copy->ind).first;
      }
      e->cs = it->second;
    }
    return e->crosec();
  }, nullptr)
}

#define ELEMENT_STATES(C)                                                                                            \
  API void* CSharp_##C##_interiorState__SWIG_0(void* p, void* m, int lc, double x, unsigned) {                       \
    GUARD(return stateAt(E(p), m, lc, x, false), nullptr)                                                            \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorState__SWIG_1(void* p, void* m, int lc, double x) {                                 \
    GUARD(return stateAt(E(p), m, lc, x, false), nullptr)                                                            \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorStates__SWIG_0(void* p, void* m, void* lcs, void* xs, unsigned) {                   \
    GUARD(return statesAt(E(p), m, lcs, xs, false), nullptr)                                                         \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorStates__SWIG_1(void* p, void* m, void* lcs, void* xs) {                             \
    GUARD(return statesAt(E(p), m, lcs, xs, false), nullptr)                                                         \
  }                                                                                                                  \
  API void* CSharp_##C##_pointOnAxis__SWIG_0(void* p, double x, unsigned) {                                          \
    GUARD(std::unique_ptr<PointState> s(stateAt(E(p), nullptr, -1, x, false)); return new Vec3(s->p), nullptr)                                        \
  }                                                                                                                  \
  API void* CSharp_##C##_pointOnAxis__SWIG_1(void* p, double x) {                                                    \
    GUARD(std::unique_ptr<PointState> s(stateAt(E(p), nullptr, -1, x, false)); return new Vec3(s->p), nullptr)       \
  }
#define ELEMENT_STATES_AT_T(C)                                                                                       \
  API void* CSharp_##C##_interiorStateAtT__SWIG_0(void* p, void* m, int lc, double t, unsigned) {                    \
    GUARD(return stateAt(E(p), m, lc, t, true), nullptr)                                                             \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorStateAtT__SWIG_1(void* p, void* m, int lc, double t) {                              \
    GUARD(return stateAt(E(p), m, lc, t, true), nullptr)                                                             \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorStatesAtT__SWIG_0(void* p, void* m, void* lcs, void* ts, unsigned) {                \
    GUARD(return statesAt(E(p), m, lcs, ts, true), nullptr)                                                          \
  }                                                                                                                  \
  API void* CSharp_##C##_interiorStatesAtT__SWIG_1(void* p, void* m, void* lcs, void* ts) {                          \
    GUARD(return statesAt(E(p), m, lcs, ts, true), nullptr)                                                          \
  }
ELEMENT_STATES(Element)
ELEMENT_STATES(ElementStraightLine)
ELEMENT_STATES(Spring3D)
ELEMENT_STATES(TriMembrane3D)
ELEMENT_STATES_AT_T(Element)
ELEMENT_STATES_AT_T(ElementStraightLine)
ELEMENT_STATES_AT_T(TriMembrane3D)

// the joint's released dofs become those of the element end at the joint's node
static void addJoint(void* p, void* joint) {
  auto* l = dynamic_cast<ElementStraightLine*>(E(p));
  Joint* j = P<Joint>(joint);
  if (!l) return;
  for (int end = 0; end < 2; end++)
    if (l->nodes[end] == j->node)
      for (JointDOF d : j->dofs) {
        d.dof += 6 * end;
        l->releases.push_back(d);
      }
}
API void CSharp_Element_addJoint(void* p, void* j) { GUARD(addJoint(p, j), ) }
API void CSharp_ElementStraightLine_addJoint(void* p, void* j) { GUARD(addJoint(p, j), ) }
API void CSharp_TriMembrane3D_addJoint(void*, void*) {}
API void* CSharp_new_JointDOF__SWIG_0(int dof, double c, double gap) { return new JointDOF{dof, c, gap}; }
API void* CSharp_new_JointDOF__SWIG_1(int dof, double c) { return new JointDOF{dof, c, 0}; }
API void* CSharp_new_JointDOF__SWIG_2(int dof) { return new JointDOF{dof, 0, 0}; }
API void CSharp_delete_JointDOF(void* p) { delete P<JointDOF>(p); }
API void* CSharp_new_Joint0D__SWIG_0(void* vertex, void* dofs) {
  Joint* j = new Joint();
  j->node = P<Vertex>(vertex)->ind;
  j->dofs = *P<std::vector<JointDOF>>(dofs);
  return j;
}
API double CSharp_TriMembrane3D_area(void* p) { GUARD(return P<TriMembrane3D>(p)->area(), 0.0) }

// ---------------------------------------------------------------- shell meshes

API void* CSharp_new_ShellMesh__SWIG_0() { return new ShellMesh(); }
API int CSharp_ShellMesh_add__SWIG_0(void* p, void* e) {
  P<ShellMesh>(p)->pending.push_back(P<TriMembrane3D>(e));
  return (int)P<ShellMesh>(p)->pending.size() - 1;
}
API void CSharp_ShellMesh_finalizeConstruction(void* p) {
  ShellMesh* s = P<ShellMesh>(p);
  for (TriMembrane3D* e : s->pending)
    if (e->ind_ < 0) return;
  for (TriMembrane3D* e : s->pending) {
    s->elems.push_back(e->ind_);
    s->model = e->model;
  }
  s->pending.clear();
}
API int CSharp_ShellMesh_numberOfElems(void* p) {
  ShellMesh* s = P<ShellMesh>(p);
  return (int)(s->pending.empty() ? s->elems.size() : s->pending.size());
}
API void* CSharp_ShellMesh_elem__SWIG_0(void* p, int i) { GUARD(return P<ShellMesh>(p)->elem(i), nullptr) }
API void* CSharp_ShellMesh_elementResultants__SWIG_0(void* p, void* model, int lc, double fac) {
  GUARD(ShellMesh* s = P<ShellMesh>(p); auto* out = new std::vector<Surface3DResultants>();
        for (int i : s->elems) {
          auto* e = static_cast<TriMembrane3D*>(M(model)->elems.at(i).get());
          Surface3DResultants r = e->resultants(lc);
          for (int k = 0; k < 3; k++) {
            r.n[k] *= fac;
            r.m[k] *= fac;
          }
          r.v[0] *= fac;
          r.v[1] *= fac;
          out->push_back(r);
        } return out,
        nullptr)
}

API void* CSharp_Surface3DResultants_N(void* p) {
  auto* r = P<Surface3DResultants>(p);
  return new Vec3(r->n[0], r->n[1], r->n[2]);
}
API void* CSharp_Surface3DResultants_M(void* p) {
  auto* r = P<Surface3DResultants>(p);
  return new Vec3(r->m[0], r->m[1], r->m[2]);
}
API void* CSharp_Surface3DResultants_V(void* p) {
  auto* r = P<Surface3DResultants>(p);
  return new Vec3(r->v[0], r->v[1], 0);
}

// ---------------------------------------------------------------- point states

API void* CSharp_new_Vec3dProjector__SWIG_0() { return new Vec3dProjector(); }
API void* CSharp_new_Vec3DProjectorOnPlane__SWIG_0(void* v) {
  auto* p = new Vec3DProjectorOnPlane();
  p->n = P<Vec3>(v)->normalized();
  return p;
}
API void* CSharp_new_Vec3DProjectorOnVec3d__SWIG_0(void* v) {
  auto* p = new Vec3DProjectorOnVec3d();
  p->d = P<Vec3>(v)->normalized();
  return p;
}
API void* CSharp_Vec3DProjectorOnPlane_SWIGUpcast(void* p) { return static_cast<Vec3dProjector*>(P<Vec3DProjectorOnPlane>(p)); }
API void* CSharp_Vec3DProjectorOnVec3d_SWIGUpcast(void* p) { return static_cast<Vec3dProjector*>(P<Vec3DProjectorOnVec3d>(p)); }
API void CSharp_delete_Vec3DProjectorOnPlane(void* p) { delete P<Vec3dProjector>(p); }
API void CSharp_delete_Vec3DProjectorOnVec3d(void* p) { delete P<Vec3dProjector>(p); }
API void CSharp_delete_Vec3dProjector(void* p) { delete P<Vec3dProjector>(p); }
API void* CSharp_Vec3dProjector_dir(void* p, void* v) { return new Vec3(P<Vec3dProjector>(p)->dir(*P<Vec3>(v))); }
API double CSharp_Vec3dProjector_length(void* p, void* v) { return P<Vec3dProjector>(p)->dir(*P<Vec3>(v)).norm(); }

API void* CSharp_PointState_pos__SWIG_0(void* p) { return new Vec3(P<PointState>(p)->p); }
API void* CSharp_PointState_pos__SWIG_1(void* p, double f) { return new Vec3(P<PointState>(p)->p + f * P<PointState>(p)->dt); }
API void* CSharp_PointState_pos__SWIG_2(void* p, void* pr) {
  return new Vec3(P<PointState>(p)->p + P<Vec3dProjector>(pr)->dir(P<PointState>(p)->dt));
}
API void* CSharp_PointState_pos__SWIG_3(void* p, double f, void* pr) {
  return new Vec3(P<PointState>(p)->p + f * P<Vec3dProjector>(pr)->dir(P<PointState>(p)->dt));
}
API void* CSharp_PointState_dispTransGlobal__SWIG_0(void* p) { return new Vec3(P<PointState>(p)->dt); }
API void* CSharp_PointState_dispTransGlobal__SWIG_1(void* p, void* pr) {
  return new Vec3(P<Vec3dProjector>(pr)->dir(P<PointState>(p)->dt));
}
API void* CSharp_PointState_dispRotGlobal(void* p) { return new Vec3(P<PointState>(p)->dr); }
API double CSharp_PointState_resDispTrans__SWIG_0(void* p) { return P<PointState>(p)->dt.norm(); }
API double CSharp_PointState_resDispTrans__SWIG_1(void* p, void* pr) {
  return P<Vec3dProjector>(pr)->dir(P<PointState>(p)->dt).norm();
}
API double CSharp_PointState_force_pri__SWIG_0(void* p, int i) {
  if (i < 0 || i > 5) {
    swig::raiseArg(swig::ArgumentOutOfRange, "index out of range", "ind");
    return 0;
  }
  return P<PointState>(p)->f[i];
}
API void* CSharp_PointState_force_loc_vect(void* p) { return new VectReal(P<PointState>(p)->f, P<PointState>(p)->f + 6); }
API void* CSharp_PointState_force_pri_vect(void* p) { return new VectReal(P<PointState>(p)->f, P<PointState>(p)->f + 6); }
API double CSharp_PointState_phi_x_pri_to_loc(void*) { return 0; }
API void CSharp_PointState_scale(void* p, double f) {
  PointState* s = P<PointState>(p);
  s->dt *= f;
  s->dr *= f;
  for (double& v : s->f) v *= f;
}
API void CSharp_PointState_scaleDisp(void* p, double f) {
  P<PointState>(p)->dt *= f;
  P<PointState>(p)->dr *= f;
}
API void CSharp_PointState_add(void* p, void* o) {
  PointState *s = P<PointState>(p), *t = P<PointState>(o);
  s->dt += t->dt;
  s->dr += t->dr;
  for (int i = 0; i < 6; i++) s->f[i] += t->f[i];
}

// ---------------------------------------------------------------- strains of cross sections

// the strain of the section forces of a state under the stiffnesses EA, EIyy, EIzz, EIyz (with 1 instead of
// E: the stresses): My = EIyy kapa_y - EIyz kapa_z, Mz = EIyz kapa_y - EIzz kapa_z
static CroSecStrain strainOf(const PointState& s, double EA, double EIyy, double EIzz, double EIyz) {
  CroSecStrain c;
  c.eps.x() = EA != 0 ? s.f[0] / EA : 0;
  double det = EIyz * EIyz - EIyy * EIzz;
  if (det != 0) {
    c.kapa.y() = (EIyz * s.f[5] - EIzz * s.f[4]) / det;
    c.kapa.z() = (EIyy * s.f[5] - EIyz * s.f[4]) / det;
  }
  return c;
}
API void* CSharp_new_CroSecStrain__SWIG_2(double kapaY, double kapaZ, double epsX) {
  auto* c = new CroSecStrain();
  c->eps.x() = epsX;
  c->kapa = Vec3(0, kapaY, kapaZ);
  return c;
}
API void* CSharp_new_CroSecStrain__SWIG_3(void* s, double EA, double EIyy, double EIzz, double EIyz) {
  GUARD(return new CroSecStrain(strainOf(*swig::ref<PointState>(s, "PointState"), EA, EIyy, EIzz, EIyz)), nullptr)
}
API void* CSharp_CroSecStrain_croSecStrains(void* states, double EA, double EIyy, double EIzz, double EIyz) {
  GUARD(auto* out = new std::vector<CroSecStrain>();
        for (PointState* s : *swig::ref<std::vector<PointState*>>(states, "VectPointState"))
          out->push_back(strainOf(*s, EA, EIyy, EIzz, EIyz));
        return out, nullptr)
}
API void CSharp_delete_CroSecStrain(void* p) { delete P<CroSecStrain>(p); }
API double CSharp_CroSecStrain_strainAt__SWIG_0(void* p, double y, double z) {
  const CroSecStrain* c = P<CroSecStrain>(p);
  return c->eps.x() + c->kapa.y() * z - c->kapa.z() * y;
}
API double CSharp_CroSecStrain_eps_x(void* p) { return P<CroSecStrain>(p)->eps.x(); }
API double CSharp_CroSecStrain_kapa_y(void* p) { return P<CroSecStrain>(p)->kapa.y(); }
API double CSharp_CroSecStrain_kapa_z(void* p) { return P<CroSecStrain>(p)->kapa.z(); }

// ---------------------------------------------------------------- lengths and overridden projections

static double characteristicLength(Element* e) {
  if (auto* l = dynamic_cast<ElementStraightLine*>(e)) return l->length();
  double m = 0;
  for (size_t i = 0; i < e->nodes.size(); i++) m = std::max(m, (e->pos((int)i) - e->pos((int)((i + 1) % e->nodes.size()))).norm());
  return m;
}
API double CSharp_Element_characteristicLength(void* p) { GUARD(return characteristicLength(E(p)), 0.0) }
API double CSharp_ElementStraightLine_characteristicLength(void* p) { GUARD(return characteristicLength(E(p)), 0.0) }
API double CSharp_TriMembrane3D_characteristicLength(void* p) { GUARD(return characteristicLength(E(p)), 0.0) }
API double CSharp_ElementStraightLine_length(void* p) { GUARD(return characteristicLength(E(p)), 0.0) }
API double CSharp_Beam3DCroSecYZSymm_phi_x_pri_to_loc(void*) { return 0; }
API void* CSharp_Vec3DProjectorOnPlane_dir(void* p, void* v) { return CSharp_Vec3dProjector_dir(p, v); }
API void* CSharp_Vec3DProjectorOnVec3d_dir(void* p, void* v) { return CSharp_Vec3dProjector_dir(p, v); }
API double CSharp_Vec3DProjectorOnPlane_length(void* p, void* v) { return CSharp_Vec3dProjector_length(p, v); }
API double CSharp_Vec3DProjectorOnVec3d_length(void* p, void* v) { return CSharp_Vec3dProjector_length(p, v); }

// ---------------------------------------------------------------- axes of points, points on axes

// axes of the state, turned by fac times its rotation
static void* stateAxes(void* p, double fac) {
  PointState* s = P<PointState>(p);
  CooSys* c = new CooSys();
  Mat3 rot = Mat3::Identity();
  if (fac * s->dr.norm() > 0) rot = Eigen::AngleAxisd(fac * s->dr.norm(), s->dr.normalized()).toRotationMatrix();
  c->R.row(0) = (rot * s->ex).transpose();
  c->R.row(1) = (rot * s->ey).transpose();
  c->R.row(2) = (rot * s->ez).transpose();
  return c;
}
API void* CSharp_PointState_coosys_pri__SWIG_0(void* p) { return stateAxes(p, 0); }
API void* CSharp_PointState_coosys_pri__SWIG_1(void* p, double fac) { return stateAxes(p, fac); }
API void* CSharp_PointState_coosys_loc__SWIG_0(void* p) { return stateAxes(p, 0); }
API void* CSharp_PointState_coosys_loc__SWIG_1(void* p, double fac) { return stateAxes(p, fac); }

// n points evenly along the element's axis
static void* pointsOnAxis(void* p, int n) {
  auto* out = new std::vector<Vec3>();
  auto* l = dynamic_cast<ElementStraightLine*>(E(p));
  if (!l) {
    Element* e = E(p);
    for (size_t i = 0; i < e->nodes.size(); i++) out->push_back(e->pos((int)i));
    return out;
  }
  for (int i = 0; i < n; i++) out->push_back(l->endPos(0) + (l->endPos(1) - l->endPos(0)) * (n > 1 ? double(i) / (n - 1) : 0.5));
  return out;
}
API void* CSharp_Element_pointsOnAxis__SWIG_0(void* p, int n, unsigned) { GUARD(return pointsOnAxis(p, n), nullptr) }
API void* CSharp_Element_pointsOnAxis__SWIG_1(void* p, int n) { GUARD(return pointsOnAxis(p, n), nullptr) }
API void* CSharp_ElementStraightLine_pointsOnAxis__SWIG_0(void* p, int n, unsigned) { GUARD(return pointsOnAxis(p, n), nullptr) }
API void* CSharp_ElementStraightLine_pointsOnAxis__SWIG_1(void* p, int n) { GUARD(return pointsOnAxis(p, n), nullptr) }

// mean displacement of the element's nodes in load case lc
static void* meanDisp(void* p, void* model, int lc) {
  Element* e = E(p);
  const LCResult& r = swig::ref<Model>(model, "Model")->results.at(lc);
  Vec3 d = Vec3::Zero();
  if (r.ready)
    for (int n : e->nodes) d += r.u.segment<3>(6 * n);
  return new Vec3(d / (double)std::max<size_t>(e->nodes.size(), 1));
}
API void* CSharp_Element_meanDisp__SWIG_0(void* p, void* m, int lc) { GUARD(return meanDisp(p, m, lc), nullptr) }
API void* CSharp_Element_meanDisp__SWIG_1(void* p, void* m) { GUARD(return meanDisp(p, m, 0), nullptr) }
API void* CSharp_Element_Impl_meanDisp__SWIG_0(void* p, void* m, int lc) { GUARD(return meanDisp(p, m, lc), nullptr) }
API void* CSharp_Element_Impl_meanDisp__SWIG_1(void* p, void* m) { GUARD(return meanDisp(p, m, 0), nullptr) }
