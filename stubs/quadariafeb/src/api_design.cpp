// Stand-in of the native finite-element engine (libquadaria): entry points of design and optimisation (BESO).
#include "design.h"
#include "swig.h"

using namespace feb;
using swig::B;
using swig::P;

namespace {
Model* M(void* p) { return swig::ref<Model>(p, "Model"); }
}  // namespace

// ---------------------------------------------------------------- soft kill

API double CSharp_Model_softKillFactor__SWIG_0(void* m) { GUARD(return M(m)->softKill, 0.0) }
API double CSharp_Model_softKillFactor__SWIG_1(void* m, double f) { GUARD(return M(m)->softKill = f, 0.0) }

// ---------------------------------------------------------------- BESO

API void* CSharp_new_BESOElem(void* e) { GUARD(return new BESOElem(swig::ref<Element>(e, "Element")), nullptr) }
API void CSharp_delete_BESOElem(void* p) { delete P<BESOElem>(p); }

API void* CSharp_new_BESOGroup() { return new BESOGroup(); }
API void CSharp_delete_BESOGroup(void* p) {
  BESOGroup* g = P<BESOGroup>(p);
  if (g)
    for (auto* m : g->members) delete m;
  delete g;
}
// the group owns the elements added to it
API void CSharp_BESOGroup_add(void* p, void* e) {
  GUARD(P<BESOGroup>(p)->members.push_back(swig::ref<BESOElem>(e, "BESOElem")), )
}

API void* CSharp_new_BESODesigner(void* model, void* response, void* lcs, double ten, double com, double she,
                                  double mom, double massRatio, int nMassIter, int nMaxIter) {
  GUARD(BESODesigner* d = new BESODesigner(); d->model = M(model);
        d->response = P<Response>(response); d->lcs = *swig::ref<VectIndexes>(lcs, "VectIndexes");
        d->ten = ten; d->com = com; d->she = she; d->mom = mom; d->massRatio = massRatio;
        d->nMassIter = std::max(1, nMassIter); d->nMaxIter = std::max(0, nMaxIter); return d, nullptr)
}
API void CSharp_delete_BESODesigner(void* p) { delete P<BESODesigner>(p); }
// the designer owns the groups added to it
API void CSharp_BESODesigner_add(void* p, void* g) {
  GUARD(P<BESODesigner>(p)->groups.push_back(swig::ref<BESOGroup>(g, "BESOGroup")), )
}
API double CSharp_BESODesigner_pilgrimStepFactor(void* p, double f) { return P<BESODesigner>(p)->stepFac = f; }
API double CSharp_BESODesigner_minElemDistance(void* p, double d) { return P<BESODesigner>(p)->minDist = d; }
API double CSharp_BESODesigner_minElemWeightRatio(void* p, double r) { return P<BESODesigner>(p)->cutRate = r; }
API int CSharp_BESODesigner_optimize(void* p) { GUARD(return P<BESODesigner>(p)->optimize(), 1) }
API double CSharp_BESODesigner_maxDisplacement(void* p) { return P<BESODesigner>(p)->maxDisp; }
API int CSharp_BESODesigner_numberOfHistories(void* p) { return (int)P<BESODesigner>(p)->histories.size(); }
API void* CSharp_BESODesigner_history(void* p, int i) {
  GUARD(return new std::vector<bool>(P<BESODesigner>(p)->histories.at(i)), nullptr)
}
API void* CSharp_BESODesigner_weightsDitribution(void* p) { return new VectReal(P<BESODesigner>(p)->weights); }

// ---------------------------------------------------------------- EC3 checks
// The checkers (UtilChecker, UtilChecker_EC3_Simple_Elastic, _Elastic, _Plastic) are one class, as are
// the visitors; the upcasts keep the pointer.

API void* CSharp_new_CSForceCollection__SWIG_6(void* m, void* lcs, int n, double fac) {
  GUARD(CSForceCollection* c = new CSForceCollection(); c->model = M(m);
        c->lcs = *swig::ref<VectIndexes>(lcs, "VectIndexes"); c->nSamples = n; c->fac = fac; return c, nullptr)
}
API void* CSharp_new_CSForceCollection__SWIG_7(void* m, void* lcs, int n) {
  return CSharp_new_CSForceCollection__SWIG_6(m, lcs, n, 1.0);
}
API void CSharp_delete_CSForceCollection(void* p) { delete P<CSForceCollection>(p); }
// the forces are read from the model's results when a checker visits
API void CSharp_CSForceCollection_update(void* p) {
  GUARD(CSForceCollection* c = P<CSForceCollection>(p); if (!c->model->displacementsReady() || c->model->results[0].touched) c->model->solve(c->lcs), )
}

static void* checker(void* bkl, double g0, double g1, bool sway, bool unsignedValues, bool plastic) {
  UtilCheckerEC3* c = new UtilCheckerEC3();
  c->bkl = P<BucklingLength>(bkl);
  c->gammaM0 = g0;
  c->gammaM1 = g1;
  c->sway = sway;
  c->unsignedValues = unsignedValues;
  c->plastic = plastic;
  return c;
}
API void* CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_0(void* bkl, unsigned uns) {
  return checker(bkl, 1, 1, true, uns, false);
}
API void* CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_1(void* bkl) { return checker(bkl, 1, 1, true, false, false); }
API void* CSharp_new_UtilChecker_EC3_Elastic__SWIG_1(void* bkl, double g0, double g1, unsigned sway, unsigned uns) {
  return checker(bkl, g0, g1, sway, uns, false);
}
API void* CSharp_new_UtilChecker_EC3_Elastic__SWIG_2(void* bkl, double g0, double g1, unsigned sway) {
  return checker(bkl, g0, g1, sway, false, false);
}
API void* CSharp_new_UtilChecker_EC3_Plastic__SWIG_0(void* bkl, double g0, double g1, unsigned sway, unsigned uns) {
  return checker(bkl, g0, g1, sway, uns, true);
}
API void* CSharp_new_UtilChecker_EC3_Plastic__SWIG_1(void* bkl, double g0, double g1, unsigned sway) {
  return checker(bkl, g0, g1, sway, false, true);
}
API void* CSharp_UtilChecker_SWIGUpcast(void* p) { return p; }
API void* CSharp_UtilChecker_EC3_Simple_Elastic_SWIGUpcast(void* p) { return p; }
API void* CSharp_UtilChecker_EC3_Elastic_SWIGUpcast(void* p) { return p; }
API void* CSharp_UtilChecker_EC3_Plastic_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_UtilChecker(void* p) { delete P<UtilCheckerEC3>(p); }
API void CSharp_delete_UtilChecker_EC3_Simple_Elastic(void* p) { delete P<UtilCheckerEC3>(p); }
API void CSharp_delete_UtilChecker_EC3_Elastic(void* p) { delete P<UtilCheckerEC3>(p); }
API void CSharp_delete_UtilChecker_EC3_Plastic(void* p) { delete P<UtilCheckerEC3>(p); }
API void CSharp_delete_CroSecVisitor_Utilization(void* p) { delete P<UtilCheckerEC3>(p); }
API double CSharp_UtilChecker_visitForUtilization__SWIG_0(void* p, void* e, void* cs, void* forces) {
  GUARD(return P<UtilCheckerEC3>(p)->visit(*swig::ref<Element>(e, "Element"), *swig::ref<ElementCroSec>(cs, "ElementCroSec"),
                                           *swig::ref<CSForceCollection>(forces, "CSForceCollection")),
        0.0)
}
API double CSharp_UtilChecker_utilization(void* p) { return P<UtilCheckerEC3>(p)->utilization; }
API double CSharp_UtilChecker_utilization_signed(void* p) {
  UtilCheckerEC3* c = P<UtilCheckerEC3>(p);
  return c->compressive && !c->unsignedValues ? -c->utilization : c->utilization;
}
API unsigned CSharp_UtilChecker_compressive(void* p) { return B(P<UtilCheckerEC3>(p)->compressive); }
// hands the details of the last visit to the visitor
static void accept(void* p, void* v) {
  UtilCheckerEC3* c = P<UtilCheckerEC3>(p);
  UtilCheckerVisitorEC3* u = swig::ref<UtilCheckerVisitorEC3>(v, "UtilCheckerVisitor");
  u->util = c->util;
  u->calc = c->calc;
}
API void CSharp_UtilChecker_accept(void* p, void* v) { GUARD(accept(p, v), ) }
API void CSharp_UtilChecker_EC3_Simple_Elastic_accept(void* p, void* v) { GUARD(accept(p, v), ) }
API void CSharp_UtilChecker_EC3_Elastic_accept(void* p, void* v) { GUARD(accept(p, v), ) }
API void CSharp_UtilChecker_EC3_Plastic_accept(void* p, void* v) { GUARD(accept(p, v), ) }

API void* CSharp_new_UtilCheckerVisitor_EC3() { return new UtilCheckerVisitorEC3(); }
API void* CSharp_UtilCheckerVisitor_EC3_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_UtilCheckerVisitor_EC3(void* p) { delete P<UtilCheckerVisitorEC3>(p); }
API void CSharp_delete_UtilCheckerVisitor(void* p) { delete P<UtilCheckerVisitorEC3>(p); }
API void* CSharp_UtilCheckerVisitor_EC3_util_get(void* p) { return &P<UtilCheckerVisitorEC3>(p)->util; }
API void* CSharp_UtilCheckerVisitor_EC3_calc_get(void* p) { return &P<UtilCheckerVisitorEC3>(p)->calc; }

API double CSharp_UtilDetailsEC3_util(void* p) { return P<UtilDetailsEC3>(p)->util(); }
API void* CSharp_UtilDetailsEC3_bending_Y_get(void* p) { return &P<UtilDetailsEC3>(p)->bending_Y; }
API void* CSharp_UtilDetailsEC3_bending_Z_get(void* p) { return &P<UtilDetailsEC3>(p)->bending_Z; }
API void* CSharp_UtilDetailsEC3_shear_get(void* p) { return &P<UtilDetailsEC3>(p)->shear; }
API void* CSharp_UtilDetailsEC3_stresses_get(void* p) { return &P<UtilDetailsEC3>(p)->stresses; }
API void CSharp_delete_UtilDetailsEC3(void* p) { delete P<UtilDetailsEC3>(p); }
API double CSharp_UtilBendingBeam_util(void* p) { return P<UtilBendingBeam>(p)->util(); }
API double CSharp_UtilShearBeam_util(void* p) { return P<UtilShearBeam>(p)->util(); }
API void CSharp_delete_UtilBendingBeam(void* p) { delete P<UtilBendingBeam>(p); }
API void CSharp_delete_UtilShearBeam(void* p) { delete P<UtilShearBeam>(p); }
API void CSharp_delete_StressesBeam(void* p) { delete P<StressesBeam>(p); }
API void CSharp_delete_CalcDetailsEC3(void* p) { delete P<CalcDetailsEC3>(p); }

#define GET(C, F, T) \
  API T CSharp_##C##_##F##_get(void* p) { return P<C>(p)->F; }
GET(UtilBendingBeam, fac_N, double)
GET(UtilBendingBeam, fac_My, double)
GET(UtilBendingBeam, fac_Mz, double)
GET(UtilShearBeam, fac_Vy, double)
GET(UtilShearBeam, fac_Vz, double)
GET(UtilShearBeam, fac_Mt, double)
GET(StressesBeam, sig_xx_max, double)
GET(StressesBeam, sig_xx_min, double)
GET(StressesBeam, tau_max, double)
GET(CalcDetailsEC3, crosec_class, int)
GET(CalcDetailsEC3, sample_point_ind, int)
GET(CalcDetailsEC3, N_Rd, double)
GET(CalcDetailsEC3, Vy_Rd, double)
GET(CalcDetailsEC3, Vz_Rd, double)
GET(CalcDetailsEC3, Mt_Rd, double)
GET(CalcDetailsEC3, My_Rd, double)
GET(CalcDetailsEC3, Mz_Rd, double)
GET(CalcDetailsEC3, Mcr, double)
GET(CalcDetailsEC3, Ncr_y, double)
GET(CalcDetailsEC3, Ncr_z, double)
GET(CalcDetailsEC3, psi_y, double)
GET(CalcDetailsEC3, Cmy, double)
GET(CalcDetailsEC3, Cmz, double)
GET(CalcDetailsEC3, CmLT, double)
GET(CalcDetailsEC3, chi_y, double)
GET(CalcDetailsEC3, chi_z, double)
GET(CalcDetailsEC3, chi_LT_mod, double)
GET(CalcDetailsEC3, kyy, double)
GET(CalcDetailsEC3, kzz, double)
GET(CalcDetailsEC3, kyz, double)
GET(CalcDetailsEC3, kzy, double)

// ---------------------------------------------------------------- cross-section optimisation

API void* CSharp_new_Beam3D_CSFamily() { return new CSFamily(); }
API void* CSharp_new_TriShell3D_CSFamily() { return new CSFamily(); }
API void* CSharp_Beam3D_CSFamily_SWIGUpcast(void* p) { return p; }
API void* CSharp_TriShell3D_CSFamily_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_Beam3D_CSFamily(void* p) { delete P<CSFamily>(p); }
API void CSharp_delete_TriShell3D_CSFamily(void* p) { delete P<CSFamily>(p); }
API void CSharp_delete_CSFamily(void* p) { delete P<CSFamily>(p); }
API void CSharp_Beam3D_CSFamily_add__SWIG_0(void* p, void* cs, int uid) {
  GUARD(P<CSFamily>(p)->add(swig::ref<ElementCroSec>(cs, "ElementCroSec"), uid), )
}
API void CSharp_TriShell3D_CSFamily_add__SWIG_0(void* p, void* cs, int uid) { CSharp_Beam3D_CSFamily_add__SWIG_0(p, cs, uid); }
API void CSharp_CSFamily_add__SWIG_0(void* p, void* cs, int uid) { CSharp_Beam3D_CSFamily_add__SWIG_0(p, cs, uid); }
API int CSharp_CSFamily_size(void* p) { return (int)P<CSFamily>(p)->items.size(); }

static int nextUid = 0;
API void* CSharp_new_CSOptiElementBeam__SWIG_0(void* lines, void* family, void* checker, double target) {
  GUARD(CSOptiElement* e = new CSOptiElement();
        for (auto* l : *swig::ref<std::vector<ElementStraightLine*>>(lines, "VectElemStraightLine")) e->elems.push_back(l);
        e->family = swig::ref<CSFamily>(family, "CSFamily"); e->checker = swig::ref<UtilCheckerEC3>(checker, "UtilChecker");
        e->target = target; e->uid = nextUid++; return e, nullptr)
}
API void* CSharp_CSOptiElementBeam_SWIGUpcast(void* p) { return p; }
API void* CSharp_CSOptiElement_FamilyBased_SWIGUpcast(void* p) { return p; }
API void* CSharp_DeformOptiElement_FamilyBased_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_DeformOptiElement_FamilyBased(void* p) { delete P<CSOptiElement>(p); }
API void CSharp_delete_CSOptiElementBeam(void* p) { delete P<CSOptiElement>(p); }
API void CSharp_delete_CSOptiElement_FamilyBased(void* p) { delete P<CSOptiElement>(p); }
API void CSharp_delete_CSOptiElement(void* p) { delete P<CSOptiElement>(p); }
API int CSharp_CSOptiElement_Uid(void* p) { return P<CSOptiElement>(p)->uid; }
// uid of the chosen member of the family (-1 before the optimisation)
API int CSharp_CSOptiElement_optiCrosecUid(void* p) {
  CSOptiElement* e = P<CSOptiElement>(p);
  return e->chosen < 0 ? -1 : e->family->items[e->chosen].second;
}
API int CSharp_DeformOptiElement_FamilyBased_optiCrosecUid(void* p) { return CSharp_CSOptiElement_optiCrosecUid(p); }
API unsigned CSharp_CSOptiElement_crosecHasChanged(void* p) { return B(P<CSOptiElement>(p)->changed); }

static CalculationStep* step(void* p) { return P<CalculationStep>(p); }
API void* CSharp_new_CSOptiModelLCC__SWIG_0(void* m, void* uls, void* sls, void* virt, int nSamples, int ulsIter,
                                           int slsIter, int slsIncs, double target, double tol, void* dirs, void* planes,
                                           void* work) {
  GUARD(CSOptiModelLCC* o = new CSOptiModelLCC(); o->model = M(m); o->uls = step(uls); o->sls = step(sls);
        o->virt = step(virt); o->nSamples = nSamples; o->ulsIter = ulsIter; o->slsIter = slsIter; o->slsIncs = slsIncs;
        o->targetDeform = target; o->tol = tol;
        if (dirs) o->dirs = *P<std::vector<Vec3>>(dirs); if (planes) o->planes = *P<std::vector<Vec3>>(planes);
        if (work) o->work = *P<VectReal>(work); return o, nullptr)
}
API void CSharp_delete_CSOptiModelLCC(void* p) { delete P<CSOptiModelLCC>(p); }
API void CSharp_CSOptiModelLCC_add(void* p, void* e) {
  GUARD(P<CSOptiModelLCC>(p)->elems.push_back(swig::ref<CSOptiElement>(e, "CSOptiElement")), )
}
API int CSharp_CSOptiModelLCC_optimize(void* p) { GUARD(return P<CSOptiModelLCC>(p)->optimize(), -1) }
API double CSharp_CSOptiModelLCC_disp_target_violation(void* p) { return P<CSOptiModelLCC>(p)->violation; }
API void* CSharp_CSOptiModelLCC_insufficientULSCroSecElems(void* p) {
  return new std::vector<const CSOptiElement*>(P<CSOptiModelLCC>(p)->insufficientULS);
}
API void* CSharp_CSOptiModelLCC_unconvergedULSCroSecElems(void* p) {
  return new std::vector<const CSOptiElement*>(P<CSOptiModelLCC>(p)->unconvergedULS);
}
API void* CSharp_CSOptiModelLCC_insufficientSLSCroSecElems(void* p) {
  return new std::vector<const CSOptiElement*>(P<CSOptiModelLCC>(p)->insufficientSLS);
}
API unsigned CSharp_VectConstCSOptiElem_size(void* p) { return (unsigned)P<std::vector<const CSOptiElement*>>(p)->size(); }
API void* CSharp_VectConstCSOptiElem_getitem(void* p, int i) {
  GUARD(return const_cast<CSOptiElement*>(P<std::vector<const CSOptiElement*>>(p)->at(i)), nullptr)
}
API void* CSharp_VectConstCSOptiElem_getitemcopy(void* p, int i) { return CSharp_VectConstCSOptiElem_getitem(p, i); }
API void CSharp_delete_VectConstCSOptiElem(void* p) { delete P<std::vector<const CSOptiElement*>>(p); }

// ---------------------------------------------------------------- shells in the cross-section optimisation

using Membranes = std::vector<TriMembrane3D*>;
API void* CSharp_new_VectTriMembrane3D__SWIG_0() { return new Membranes(); }
API void* CSharp_new_VectTriMembrane3D__SWIG_2(int capacity) {
  GUARD(if (capacity < 0) throw std::out_of_range("capacity"); auto* v = new Membranes(); v->reserve(capacity); return v,
        nullptr)
}
API void CSharp_delete_VectTriMembrane3D(void* p) { delete P<Membranes>(p); }
API void CSharp_VectTriMembrane3D_Add(void* p, void* e) { P<Membranes>(p)->push_back(P<TriMembrane3D>(e)); }

API void* CSharp_new_CSOptiElementShell__SWIG_0(void* shells, void* family, void* checker, double target) {
  GUARD(CSOptiElement* e = new CSOptiElement();
        for (auto* t : *swig::ref<Membranes>(shells, "VectTriMembrane3D")) e->elems.push_back(t);
        e->family = swig::ref<CSFamily>(family, "CSFamily"); e->checker = swig::ref<UtilCheckerEC3>(checker, "UtilChecker");
        e->target = target; e->uid = nextUid++; return e, nullptr)
}
API void* CSharp_CSOptiElementShell_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_CSOptiElementShell(void* p) { delete P<CSOptiElement>(p); }

API void* CSharp_new_CSOptiModel__SWIG_0(void* m, void* response, void* forces, int ulsIter, int slsIter, double target) {
  GUARD(CSOptiModel* o = new CSOptiModel(); o->model = M(m);
        o->step.deform = swig::ref<Response>(response, "Response")->deform;
        CSForceCollection* f = swig::ref<CSForceCollection>(forces, "CSForceCollection"); o->step.lcs = f->lcs;
        o->step.nSamples = o->nSamples = f->nSamples; o->uls = o->sls = &o->step; o->ulsIter = ulsIter;
        o->slsIter = slsIter; o->targetDeform = target; return o, nullptr)
}
API void* CSharp_new_CSOptiModel__SWIG_1(void* m, void* response, void* forces, int ulsIter, int slsIter) {
  return CSharp_new_CSOptiModel__SWIG_0(m, response, forces, ulsIter, slsIter, 0);
}
API void CSharp_delete_CSOptiModel(void* p) { delete P<CSOptiModel>(p); }
API void CSharp_CSOptiModel_add(void* p, void* e) { CSharp_CSOptiModelLCC_add(p, e); }
API int CSharp_CSOptiModel_optimize(void* p) { GUARD(return P<CSOptiModel>(p)->optimize(), -1) }

// ---------------------------------------------------------------- element designers (the old utilisation)
//
// ElemSLDimElastic and ElemSLDimPlastic measure an element of the model with its own section against
// the section forces of one load case: the elastic or plastic check above, with flexural buckling
// (the buckling lengths of the model's member chains) where the element can buckle.

namespace {
struct ElemSLDim {
  Model* model = nullptr;
  bool plastic = false;
};
void* elemSLDim(void* m, bool plastic) {
  ElemSLDim* d = new ElemSLDim();
  d->model = M(m);
  d->plastic = plastic;
  return d;
}
}  // namespace

API void* CSharp_new_ElemSLDimElastic__SWIG_1(void* m, void*, int, int, double) { GUARD(return elemSLDim(m, false), nullptr) }
API void* CSharp_new_ElemSLDimPlastic__SWIG_1(void* m, void*, int, int, double) { GUARD(return elemSLDim(m, true), nullptr) }
API void* CSharp_ElemSLDimElastic_SWIGUpcast(void* p) { return p; }
API void* CSharp_ElemSLDimPlastic_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_ElemSLDimElastic(void* p) { delete P<ElemSLDim>(p); }
API void CSharp_delete_ElemSLDimPlastic(void* p) { delete P<ElemSLDim>(p); }
API double CSharp_CroSecDesigner_utilization__SWIG_1(void* p, int elemInd, unsigned canBuckle, int lc) {
  GUARD(ElemSLDim* d = P<ElemSLDim>(p); const Element& e = *d->model->elems.at(elemInd);
        if (lc < 0 || lc >= (int)d->model->results.size()) throw std::out_of_range("load case index out of range");
        BucklingLength bkl(*d->model); UtilCheckerEC3 c; c.bkl = canBuckle ? &bkl : nullptr; c.plastic = d->plastic;
        CSForceCollection f; f.model = d->model; f.lcs.push_back(lc);
        return c.visit(e, *e.crosec(), f), 0.0)
}
