// Stand-in of the native finite-element engine (libquadaria): entry points of the calculation, the point tree and the licence check.
#include <algorithm>
#include <stdexcept>

#include "swig.h"

using namespace feb;
using swig::B;
using swig::P;

namespace {
Model* M(void* p) { return swig::ref<Model>(p, "Model"); }
}  // namespace

// ---------------------------------------------------------------- calculation context and steps

API void* CSharp_new_CalculationContext__SWIG_0(void* model) {
  CalculationContext* c = new CalculationContext();
  c->model = M(model);
  return c;
}
API void CSharp_delete_CalculationContext(void* p) { delete P<CalculationContext>(p); }
API void* CSharp_CalculationContext_model(void* p) { return P<CalculationContext>(p)->model; }
API void CSharp_CalculationContext_touch(void* p) { P<CalculationContext>(p)->model->touch(); }

API void* CSharp_new_DeformThIStep(void* lccs, unsigned useInitialNII, int nSamples) {
  DeformThIStep* s = new DeformThIStep();
  s->lccInds = *P<VectIndexes>(lccs);
  s->useInitialNII = useInitialNII != 0;
  s->nSamples = std::max(nSamples, 1);
  return s;
}
API void* CSharp_new_CalculationFlow() { return new CalculationFlow(); }
API void* CSharp_DeformThIStep_SWIGUpcast(void* p) { return static_cast<CalculationStep*>(P<DeformThIStep>(p)); }
API void* CSharp_CalculationFlow_SWIGUpcast(void* p) { return static_cast<CalculationStep*>(P<CalculationFlow>(p)); }
API void CSharp_delete_CalculationStep(void* p) { delete P<CalculationStep>(p); }
API void CSharp_delete_DeformThIStep(void* p) { delete P<CalculationStep>(p); }
API void CSharp_delete_CalculationFlow(void* p) { delete P<CalculationStep>(p); }

#define STEP_MEMBERS(C)                                                                                           \
  API unsigned CSharp_##C##_try_merge(void* p, void* o) { return B(P<CalculationStep>(p)->tryMerge(P<CalculationStep>(o))); } \
  API unsigned CSharp_##C##_try_execute(void* p, void* ctx, void* projectors) {                                  \
    GUARD(std::vector<Vec3dProjector*> none;                                                                      \
          return B(P<CalculationStep>(p)->tryExecute(swig::ref<CalculationContext>(ctx, "CalculationContext"),     \
                                                     projectors ? *P<std::vector<Vec3dProjector*>>(projectors) : none)), \
          0)                                                                                                      \
  }                                                                                                               \
  API void* CSharp_##C##_message_info(void* p) { return new VectIndexes(P<CalculationStep>(p)->messages); }      \
  API void* CSharp_##C##_load_case_inds(void* p, void* m) { return new VectIndexes(P<CalculationStep>(p)->loadCaseInds(*M(m))); } \
  API void* CSharp_##C##_resultant_forces(void* p) { return new std::vector<Vec3>(P<CalculationStep>(p)->resultants); } \
  API void* CSharp_##C##_compliances(void* p) { return new VectReal(P<CalculationStep>(p)->compliances); }        \
  API void* CSharp_##C##_max_displacements(void* p) { return new std::vector<VectReal>(P<CalculationStep>(p)->maxDisp); }
STEP_MEMBERS(CalculationStep)
STEP_MEMBERS(DeformThIStep)
STEP_MEMBERS(CalculationFlow)

// ---------------------------------------------------------------- first order analysis of a whole model

API void* CSharp_new_Deform__SWIG_0(void* model) {
  Deform* d = new Deform();
  d->model = M(model);
  return d;
}
API void* CSharp_new_Deform__SWIG_1(void* ctx) {
  Deform* d = new Deform();
  d->model = P<CalculationContext>(ctx)->model;
  return d;
}
API void CSharp_delete_Deform(void* p) { delete P<Deform>(p); }
static int analyzeAll(Deform* d) { return d->analyze(-1); }
API int CSharp_Deform_analyze__SWIG_2(void* p) { GUARD(return analyzeAll(P<Deform>(p)), 1) }
API int CSharp_Deform_nKinematicModes(void* p) { return P<Deform>(p)->model->kinematicModes; }
API double CSharp_Deform_compliance__SWIG_1(void* p, int lc) {
  GUARD(return P<Deform>(p)->model->results.at(lc).compliance, 0.0)
}
API double CSharp_Deform_deadWeight__SWIG_1(void* p, int lc) {
  GUARD(return P<Deform>(p)->model->results.at(lc).deadWeight, 0.0)
}
API void* CSharp_Deform_resultant_force__SWIG_1(void* p, int lc) {
  GUARD(return new Vec3(P<Deform>(p)->model->results.at(lc).resultant), nullptr)
}
API void CSharp_Deform_touch(void* p) { P<Deform>(p)->model->touch(); }

API void* CSharp_new_Response__SWIG_1(void* deform) {
  Response* r = new Response();
  r->deform = P<Deform>(deform);
  return r;
}
API void CSharp_delete_Response(void* p) { delete P<Response>(p); }
API void* CSharp_Response_analysis(void* p) { return P<Response>(p)->deform; }
API void* CSharp_Response_model(void* p) { return P<Response>(p)->deform->model; }
API int CSharp_Response_update__SWIG_1(void* p) { GUARD(return analyzeAll(P<Response>(p)->deform), 1) }
API double CSharp_Response_maxLoadCaseDisplacement(void* p, int lc, int n) {
  GUARD(return P<Response>(p)->deform->model->maxDisplacement(lc, n), 0.0)
}
API double CSharp_Response_maxDisplacement(void* p, int n) {
  GUARD(double m = 0; Model* model = P<Response>(p)->deform->model;
        for (int lc = 0; lc < model->numLC; lc++) m = std::max(m, model->maxDisplacement(lc, n)); return m, 0.0)
}
API double CSharp_Response_deadWeight(void* p, int lc) { return CSharp_Deform_deadWeight__SWIG_1(P<Response>(p)->deform, lc); }
API void CSharp_Response_touch(void* p) { P<Response>(p)->deform->model->touch(); }

// ---------------------------------------------------------------- point trees

API void* CSharp_NKDTree_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<NKDTree>(p)); }
API void* CSharp_NKDTreeDupli_SWIGUpcast(void* p) { return static_cast<NKDTree*>(P<NKDTreeDupli>(p)); }
API void* CSharp_new_NKDTree__SWIG_0(int n) {
  NKDTree* t = new NKDTree();
  t->pts.reserve(std::max(n, 0));
  return t;
}
API void* CSharp_new_NKDTree__SWIG_1() { return new NKDTree(); }
API void* CSharp_new_NKDTreeDupli__SWIG_0(int n) {
  NKDTreeDupli* t = new NKDTreeDupli();
  t->pts.reserve(std::max(n, 0));
  return t;
}
API void* CSharp_new_NKDTreeDupli__SWIG_1() { return new NKDTreeDupli(); }
API void CSharp_delete_NKDTree(void* p) { delete P<NKDTree>(p); }
API void CSharp_delete_NKDTreeDupli(void* p) { delete P<NKDTree>(p); }
API void CSharp_NKDTree_insert(void* p, double x, double y, double z) { P<NKDTree>(p)->pts.emplace_back(x, y, z); }
API int CSharp_NKDTree_numberOfPoints(void* p) { return (int)P<NKDTree>(p)->pts.size(); }
API unsigned CSharp_NKDTree_containsNoElements(void* p) { return B(P<NKDTree>(p)->pts.empty()); }
API double CSharp_NKDTree_limitDist(void* p) { return P<NKDTree>(p)->limit; }
API void* CSharp_NKDTree_point(void* p, int i) { GUARD(return new Vec3(P<NKDTree>(p)->pts.at(i)), nullptr) }
API int CSharp_NKDTree_snapIndex(void* p, int i) { GUARD(return P<NKDTree>(p)->snap.at(i), -1) }
API void* CSharp_NKDTree_order__SWIG_1(void* p, double limit, int n) { return new VectIndexes(P<NKDTree>(p)->order(limit, n)); }
API void* CSharp_NKDTree_order__SWIG_2(void* p, double limit) { return new VectIndexes(P<NKDTree>(p)->order(limit, 0)); }
API void CSharp_NKDTree_order__SWIG_0(void* p) { P<NKDTree>(p)->order(0, 0); }
API void* CSharp_NKDTreeDupli_order__SWIG_1(void* p, double limit, int n) { return CSharp_NKDTree_order__SWIG_1(p, limit, n); }
API void* CSharp_NKDTreeDupli_order__SWIG_2(void* p, double limit) { return CSharp_NKDTree_order__SWIG_2(p, limit); }
API void CSharp_NKDTreeDupli_order__SWIG_0(void* p) { CSharp_NKDTree_order__SWIG_0(p); }
API void CSharp_NKDTreeDupli_initConnectionCount(void* p) {
  auto& c = P<NKDTreeDupli>(p)->connections;
  std::fill(c.begin(), c.end(), 0);
}
API int CSharp_NKDTreeDupli_snapIndex_minConnect__SWIG_0(void* p, double x, double y, double z, double limit) {
  return P<NKDTreeDupli>(p)->snapMinConnect(Vec3(x, y, z), limit);
}
API int CSharp_NKDTreeDupli_snapIndex_minConnect__SWIG_1(void* p, double x, double y, double z) {
  NKDTreeDupli* t = P<NKDTreeDupli>(p);
  int i = t->snapMinConnect(Vec3(x, y, z), t->limit);
  return i >= 0 ? i : t->snapMinConnect(Vec3(x, y, z), 1e300);
}
API int CSharp_NKDTree_snapIndex_isNear(void* p, double x, double y, double z, double sqLimit) {
  double d;
  int i = P<NKDTree>(p)->nearestNode(Vec3(x, y, z), &d);
  return i >= 0 && d * d <= sqLimit ? i : -1;
}
API int CSharp_NKDTree_snapIndex_nearest(void* p, double x, double y, double z) {
  return P<NKDTree>(p)->nearestNode(Vec3(x, y, z), nullptr);
}
API void* CSharp_NKDTree_nNearest(void* p, double x, double y, double z, int n) {
  NKDTree* t = P<NKDTree>(p);
  std::vector<std::pair<double, int>> d;
  for (size_t i = 0; i < t->pts.size(); i++) d.emplace_back((t->pts[i] - Vec3(x, y, z)).squaredNorm(), (int)i);
  std::sort(d.begin(), d.end());
  auto* out = new VectIndexes();
  for (int i = 0; i < n && i < (int)d.size(); i++) out->push_back(d[i].second);
  return out;
}

// ---------------------------------------------------------------- licence
// The stand-in has no licence mechanism: it accepts no licence file and no key, and every query
// answers as for a missing licence.

namespace feb {
class LicenseInfo {};
class LicenseValidation {
public:
  LicenseInfo info;
};
}  // namespace feb

static const char* const NO_LICENCE = "No valid licence: this build of the engine accepts no licence.";
static LicenseValidation licenceValidation;

API void* CSharp_LicenseValidation_instance() { return &licenceValidation; }
API void CSharp_delete_LicenseValidation(void*) {}
API void CSharp_LicenseValidation_validate_license(void*, const char*, const char*) {}
API unsigned CSharp_LicenseValidation_error_flg(void*) { return 1; }
API char* CSharp_LicenseValidation_error_msg(void*) { return swig::str(NO_LICENCE); }
API char* CSharp_LicenseValidation_test_withErrorMsg(void*, void*) { return swig::str(NO_LICENCE); }
API void CSharp_LicenseValidation_unload(void*) {}
API void* CSharp_LicenseValidation_license_info(void* p) { return &P<LicenseValidation>(p)->info; }
API unsigned CSharp_LicenseValidation_supportHasExpired(void*, int) { return 1; }
API void CSharp_delete_LicenseInfo(void*) {}
API unsigned CSharp_LicenseInfo_error_flg(void*) { return 1; }
API char* CSharp_LicenseInfo_error_msg(void*) { return swig::str(NO_LICENCE); }
API int CSharp_LicenseInfo_license_type(void*) { return 1; }
API char* CSharp_LicenseInfo_license_type_as_string(int) { return swig::str("none"); }
API int CSharp_LicenseInfo_license_mechanism(void*) { return 0; }
API unsigned CSharp_LicenseInfo_has_expired(void*) { return 1; }
API unsigned CSharp_LicenseInfo_has_issue_date(void*) { return 0; }
API unsigned CSharp_LicenseInfo_has_expiration_date(void*) { return 0; }
API unsigned CSharp_LicenseInfo_for_commercial_use(void*) { return 0; }
API char* CSharp_LicenseInfo_user_name(void*) { return swig::str(""); }
API char* CSharp_LicenseInfo_user_email(void*) { return swig::str(""); }
API char* CSharp_LicenseInfo_issue_date_as_string(void*) { return swig::str(""); }
API char* CSharp_LicenseInfo_expir_date_as_string(void*) { return swig::str(""); }
API void* CSharp_LicenseInfo_bluser_name(void*) { return new std::vector<unsigned char>(); }
API void CSharp_delete_vecbytes(void* p) { delete P<std::vector<unsigned char>>(p); }

// ---------------------------------------------------------------- elastic energies of the elements

namespace feb {
class ElementVisitor {
public:
  virtual ~ElementVisitor() = default;
};
// energies of every element of a model in one load case, split into the part of the normal
// forces (membrane forces of shells) and the rest
class EnergyVisitor : public ElementVisitor {
public:
  Model* model = nullptr;
  int lc = 0;
  VectReal axial, bending;
  void visit(Model* m) {
    model = m;
    axial.assign(m->elems.size(), 0);
    bending.assign(m->elems.size(), 0);
    for (size_t i = 0; i < m->elems.size(); i++) {
      Element* e = m->elems[i].get();
      if (!e->counts()) continue;
      if (auto* l = dynamic_cast<ElementStraightLine*>(e)) l->energies(lc, axial[i], bending[i]);
      else if (auto* t = dynamic_cast<TriMembrane3D*>(e)) t->energies(lc, axial[i], bending[i]);
    }
  }
};
}  // namespace feb

static void* energyVisitor(void* model, int lc) {
  EnergyVisitor* v = new EnergyVisitor();
  v->model = M(model);
  v->lc = lc;
  return v;
}
static double energyOf(void* p, const VectReal EnergyVisitor::*part, int i) {
  const VectReal& v = P<EnergyVisitor>(p)->*part;
  if (i < 0 || i >= (int)v.size()) {
    swig::raiseArg(swig::ArgumentOutOfRange, "element index out of range", "elem_ind");
    return 0;
  }
  return v[i];
}
API void* CSharp_new_EnergyVisitor__SWIG_1(void* model, void*, int lc) { return energyVisitor(model, lc); }
API void* CSharp_new_EnergyNumericIntegrationVisitor__SWIG_1(void* model, int, void*, int lc) { return energyVisitor(model, lc); }
API void* CSharp_EnergyVisitor_SWIGUpcast(void* p) { return static_cast<ElementVisitor*>(P<EnergyVisitor>(p)); }
API void* CSharp_ParallelElementVisitor_SWIGUpcast(void* p) { return p; }
API void* CSharp_EnergyNumericIntegrationVisitor_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_EnergyVisitor(void* p) { delete P<EnergyVisitor>(p); }
API void CSharp_delete_EnergyNumericIntegrationVisitor(void* p) { delete P<EnergyVisitor>(p); }
API void CSharp_delete_ParallelElementVisitor(void* p) { delete P<ElementVisitor>(p); }
API void CSharp_delete_ElementVisitor(void* p) { delete P<ElementVisitor>(p); }
API void CSharp_EnergyVisitor_visit__SWIG_0(void* p, void* m) { GUARD(P<EnergyVisitor>(p)->visit(M(m)), ) }
API void CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_0(void* p, void* m) { GUARD(P<EnergyVisitor>(p)->visit(M(m)), ) }
API double CSharp_EnergyVisitor_axialEnergy__SWIG_0(void* p, int i) { return energyOf(p, &EnergyVisitor::axial, i); }
API double CSharp_EnergyVisitor_bendingEnergy__SWIG_0(void* p, int i) { return energyOf(p, &EnergyVisitor::bending, i); }
API double CSharp_EnergyVisitor_elasticEnergy__SWIG_0(void* p, int i) {
  return energyOf(p, &EnergyVisitor::axial, i) + energyOf(p, &EnergyVisitor::bending, i);
}
API double CSharp_EnergyVisitor_axialEnergy__SWIG_1(void* p) {
  double s = 0;
  for (double v : P<EnergyVisitor>(p)->axial) s += v;
  return s;
}
API double CSharp_EnergyVisitor_bendingEnergy__SWIG_1(void* p) {
  double s = 0;
  for (double v : P<EnergyVisitor>(p)->bending) s += v;
  return s;
}
API double CSharp_EnergyVisitor_elasticEnergy__SWIG_1(void* p) {
  return CSharp_EnergyVisitor_axialEnergy__SWIG_1(p) + CSharp_EnergyVisitor_bendingEnergy__SWIG_1(p);
}
