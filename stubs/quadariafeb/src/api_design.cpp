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
