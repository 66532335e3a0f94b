// Stand-in of the native finite-element engine (libquadaria): entry points of second order theory, buckling, eigenmodes, natural vibrations and nonlinear analyses.
#include <algorithm>
#include <cstdint>

#include "dyn.h"
#include "swig.h"

using namespace feb;
using swig::B;
using swig::P;

namespace {

Model* M(void* p) { return swig::ref<Model>(p, "Model"); }
Model* ctxModel(void* p) { return swig::ref<CalculationContext>(p, "CalculationContext")->model; }

template <class T> T* make(Model* m) {
  T* d = new T();
  d->model = m;
  return d;
}

template <class T> T* nonLin(Model* m, double tol, int maxIter, int maxInc) {
  T* d = make<T>(m);
  d->equiTol = tol;
  d->maxEquiIter = maxIter;
  d->maxLoadInc = maxInc;
  return d;
}

void setNII(NIIFilter& f, bool lt0, double lt0Limit, bool gt0, double gt0Limit) {
  f.lt0 = lt0;
  f.lt0Limit = lt0Limit;
  f.gt0 = gt0;
  f.gt0Limit = gt0Limit;
}

DeformThII* thII(Model* m, int lc, double tol, int maxIter, bool lt0, double lt0Limit, bool gt0, double gt0Limit) {
  DeformThII* d = nonLin<DeformThII>(m, tol, maxIter, 1);
  d->lcThII = lc;
  setNII(d->nii, lt0, lt0Limit, gt0, gt0Limit);
  return d;
}

template <class T> T* eigen(Model* m, int il, int iu, int maxIter, double eps, int sign, double fac, const VectIndexes& lccs,
                            bool withInitial, bool lt0, double lt0Limit, bool gt0, double gt0Limit) {
  T* d = make<T>(m);
  d->il = il;
  d->iu = iu;
  d->maxIter = maxIter;
  d->eps = eps;
  d->sign = sign;
  d->eigenFac = fac;
  d->niiLccs = lccs;
  d->useInitialNII = withInitial;
  setNII(d->nii, lt0, lt0Limit, gt0, gt0Limit);
  return d;
}

VectIndexes lccsOf(void* v) { return v ? *P<VectIndexes>(v) : VectIndexes(); }
VectIndexes lccOf(int i) { return i >= 0 ? VectIndexes{i} : VectIndexes(); }

}  // namespace

// ---------------------------------------------------------------- analyses of load case combinations

API int CSharp_Deform_analyze__SWIG_0(void* p, int lcc, unsigned) { GUARD(return P<Deform>(p)->analyze(lcc), 1) }
API int CSharp_Deform_analyze__SWIG_1(void* p, int lcc) { GUARD(return P<Deform>(p)->analyze(lcc), 1) }
API int CSharp_Response_update__SWIG_0(void* p, int lcc) { GUARD(return P<Response>(p)->deform->analyze(lcc), 1) }

#define ANALYZE(C)                                                                                           \
  API int CSharp_##C##_analyze__SWIG_0(void* p, int lcc, unsigned) { GUARD(return P<C>(p)->analyze(lcc), 1) } \
  API int CSharp_##C##_analyze__SWIG_1(void* p, int lcc) { GUARD(return P<C>(p)->analyze(lcc), 1) }           \
  API int CSharp_##C##_analyze__SWIG_2(void* p) { GUARD(return P<C>(p)->analyze(-1), 1) }                     \
  API void CSharp_delete_##C(void* p) { delete P<C>(p); }

// ---------------------------------------------------------------- nonlinear analyses

API void* CSharp_DeformNonLin_SWIGUpcast(void* p) { return static_cast<Deform*>(P<DeformNonLin>(p)); }
API void* CSharp_new_DeformNonLin__SWIG_0(void* m) { return make<DeformNonLin>(M(m)); }
API void* CSharp_new_DeformNonLin__SWIG_1(void* m, double tol, int it, int inc) { return nonLin<DeformNonLin>(M(m), tol, it, inc); }
API void* CSharp_new_DeformNonLin__SWIG_2(void* m, double tol, int it) { return nonLin<DeformNonLin>(M(m), tol, it, 10); }
API void* CSharp_new_DeformNonLin__SWIG_3(void* c, double tol, int it, int inc) { return nonLin<DeformNonLin>(ctxModel(c), tol, it, inc); }
API void* CSharp_new_DeformNonLin__SWIG_4(void* c, double tol, int it) { return nonLin<DeformNonLin>(ctxModel(c), tol, it, 10); }
API void CSharp_delete_DeformNonLin(void* p) { delete P<DeformNonLin>(p); }
API unsigned CSharp_DeformNonLin_converged(void* p) { return B(P<DeformNonLin>(p)->converged_); }
API double CSharp_DeformNonLin_equiError(void* p) { return P<DeformNonLin>(p)->equiError_; }
API double CSharp_DeformNonLin_equiTol(void* p) { return P<DeformNonLin>(p)->equiTol; }
API int CSharp_DeformNonLin_maxEquiIter(void* p) { return P<DeformNonLin>(p)->maxEquiIter; }
API int CSharp_DeformNonLin_maxLoadInc(void* p) { return P<DeformNonLin>(p)->maxLoadInc; }
API int CSharp_DeformNonLin_nNegEigenvalues(void* p) { return P<DeformNonLin>(p)->nNeg; }
API void CSharp_DeformNonLin_returnAtIter(void* p, int it) { P<DeformNonLin>(p)->returnAt = it; }

// ---------------------------------------------------------------- second order theory

API void* CSharp_DeformThII_SWIGUpcast(void* p) { return static_cast<DeformNonLin*>(P<DeformThII>(p)); }
API void* CSharp_new_DeformThII__SWIG_0(void* m, int lc, double tol, int it, unsigned lt0, double lt0l, unsigned gt0, double gt0l) {
  return thII(M(m), lc, tol, it, lt0, lt0l, gt0, gt0l);
}
API void* CSharp_new_DeformThII__SWIG_1(void* m, int lc, double tol, int it, unsigned lt0, double lt0l, unsigned gt0) {
  return thII(M(m), lc, tol, it, lt0, lt0l, gt0, 0);
}
API void* CSharp_new_DeformThII__SWIG_2(void* m, int lc, double tol, int it, unsigned lt0, double lt0l) {
  return thII(M(m), lc, tol, it, lt0, lt0l, false, 0);
}
API void* CSharp_new_DeformThII__SWIG_3(void* m, int lc, double tol, int it, unsigned lt0) { return thII(M(m), lc, tol, it, lt0, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_4(void* m, int lc, double tol, int it) { return thII(M(m), lc, tol, it, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_5(void* m, int lc, double tol) { return thII(M(m), lc, tol, 50, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_6(void* m, int lc) { return thII(M(m), lc, 1e-7, 50, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_7(void* m) { return thII(M(m), -1, 1e-7, 50, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_8(void* c, int lc, double tol, int it, unsigned lt0, double lt0l, unsigned gt0, double gt0l) {
  return thII(ctxModel(c), lc, tol, it, lt0, lt0l, gt0, gt0l);
}
API void* CSharp_new_DeformThII__SWIG_9(void* c, int lc, double tol, int it, unsigned lt0, double lt0l, unsigned gt0) {
  return thII(ctxModel(c), lc, tol, it, lt0, lt0l, gt0, 0);
}
API void* CSharp_new_DeformThII__SWIG_10(void* c, int lc, double tol, int it, unsigned lt0, double lt0l) {
  return thII(ctxModel(c), lc, tol, it, lt0, lt0l, false, 0);
}
API void* CSharp_new_DeformThII__SWIG_11(void* c, int lc, double tol, int it, unsigned lt0) { return thII(ctxModel(c), lc, tol, it, lt0, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_12(void* c, int lc, double tol, int it) { return thII(ctxModel(c), lc, tol, it, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_13(void* c, int lc, double tol) { return thII(ctxModel(c), lc, tol, 50, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_14(void* c, int lc) { return thII(ctxModel(c), lc, 1e-7, 50, false, 0, false, 0); }
API void* CSharp_new_DeformThII__SWIG_15(void* c) { return thII(ctxModel(c), -1, 1e-7, 50, false, 0, false, 0); }
ANALYZE(DeformThII)
// bit 0: the iterations did not converge; bit 1: the structure buckles (negative pivots)
API void* CSharp_DeformThII_error_flags(void* p) {
  DeformThII* d = P<DeformThII>(p);
  return new VectIndexes{(d->converged_ ? 0 : 1) | (d->nNeg > 0 ? 2 : 0)};
}

API void* CSharp_new_DeformThIIStep(int lcc, unsigned initial, unsigned lt0, double lt0l, unsigned gt0, double gt0l, double tol,
                                    int maxIter, int nSamples) {
  DeformThIIStep* s = new DeformThIIStep();
  s->lccInds = {lcc};
  s->useInitialNII = initial != 0;
  setNII(s->nii, lt0, lt0l, gt0, gt0l);
  s->tol = tol;
  s->maxIter = maxIter;
  s->nSamples = std::max(nSamples, 1);
  return s;
}
API void* CSharp_DeformThIIStep_SWIGUpcast(void* p) { return static_cast<DeformThIStep*>(P<DeformThIIStep>(p)); }
API void CSharp_delete_DeformThIIStep(void* p) { delete P<CalculationStep>(p); }
API unsigned CSharp_DeformThIIStep_try_merge(void* p, void* o) { return B(P<DeformThIIStep>(p)->tryMerge(P<CalculationStep>(o))); }
API unsigned CSharp_DeformThIIStep_try_execute(void* p, void* ctx, void* projectors) {
  GUARD(std::vector<Vec3dProjector*> none;
        return B(P<DeformThIIStep>(p)->tryExecute(swig::ref<CalculationContext>(ctx, "CalculationContext"),
                                                  projectors ? *P<std::vector<Vec3dProjector*>>(projectors) : none)),
        0)
}

// ---------------------------------------------------------------- eigen problems
// Two families of constructors: the normal forces of a list of load case combinations (VectIndexes)
// or of one (int); trailing arguments left out take their defaults.

#define EIGEN_CTORS(C, N0)                                                                                                 \
  API void* CSharp_new_##C##__SWIG_0(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned,  \
                                     unsigned ini, unsigned lt0, double lt0l, unsigned gt0, double gt0l) {                 \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), ini, lt0, lt0l, gt0, gt0l);                                 \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_1(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned,  \
                                     unsigned ini, unsigned lt0, double lt0l, unsigned gt0) {                              \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), ini, lt0, lt0l, gt0, 0);                                    \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_2(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned,  \
                                     unsigned ini, unsigned lt0, double lt0l) {                                            \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), ini, lt0, lt0l, false, 0);                                  \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_3(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned,  \
                                     unsigned ini, unsigned lt0) {                                                         \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), ini, lt0, 0, false, 0);                                     \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_4(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned,  \
                                     unsigned ini) {                                                                       \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), ini, false, 0, false, 0);                                   \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_5(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned) { \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), false, false, 0, false, 0);                                 \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_6(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l) {          \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccsOf(l), false, false, 0, false, 0);                                 \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_7(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned,    \
                                     unsigned ini, unsigned lt0, double lt0l, unsigned gt0, double gt0l) {                 \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), ini, lt0, lt0l, gt0, gt0l);                                  \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_8(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned,    \
                                     unsigned ini, unsigned lt0, double lt0l, unsigned gt0) {                              \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), ini, lt0, lt0l, gt0, 0);                                     \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_9(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned,    \
                                     unsigned ini, unsigned lt0, double lt0l) {                                            \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), ini, lt0, lt0l, false, 0);                                   \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_10(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned,   \
                                      unsigned ini, unsigned lt0) {                                                        \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), ini, lt0, 0, false, 0);                                      \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_11(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned,   \
                                      unsigned ini) {                                                                      \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), ini, false, 0, false, 0);                                    \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_12(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned) { \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), false, false, 0, false, 0);                                  \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_13(void* m, int il, int iu, int it, double eps, int sg, double fac, int l) {           \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, lccOf(l), false, false, 0, false, 0);                                  \
  }                                                                                                                        \
  API void* CSharp_new_##C##__SWIG_##N0(void* m, int il, int iu, int it, double eps, int sg, double fac) {                \
    return eigen<C>(M(m), il, iu, it, eps, sg, fac, VectIndexes(), false, false, 0, false, 0);                            \
  }

EIGEN_CTORS(Eigenform, 14)
EIGEN_CTORS(NaturalVibe, 14)
API void* CSharp_Eigenform_SWIGUpcast(void* p) { return static_cast<DeformThII*>(P<Eigenform>(p)); }
ANALYZE(Eigenform)
API void* CSharp_Eigenform_eigenvalues(void* p) { return new VectReal(P<Eigenform>(p)->values); }
API int64_t CSharp_Eigenform_nPerformedIter(void* p) { return P<Eigenform>(p)->nIter; }
API void CSharp_Eigenform_setResultScaling(void* p, int s) { P<Eigenform>(p)->scaling = s; }

// Buckling: (model, il, iu, maxIter, eps, sign, eigenFac, normal forces of lccs, nii_lt0, lt0 limit, nii_gt0, gt0 limit)
static Buckling* buckling(Model* m, int il, int iu, int it, double eps, int sg, double fac, const VectIndexes& l, bool lt0,
                          double lt0l, bool gt0, double gt0l) {
  return eigen<Buckling>(m, il, iu, it, eps, sg, fac, l, false, lt0, lt0l, gt0, gt0l);
}
API void* CSharp_new_Buckling__SWIG_0(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned lt0,
                                      double lt0l, unsigned gt0, double gt0l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccsOf(l), lt0, lt0l, gt0, gt0l);
}
API void* CSharp_new_Buckling__SWIG_1(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned lt0,
                                      double lt0l, unsigned gt0) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccsOf(l), lt0, lt0l, gt0, 0);
}
API void* CSharp_new_Buckling__SWIG_2(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned lt0,
                                      double lt0l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccsOf(l), lt0, lt0l, false, 0);
}
API void* CSharp_new_Buckling__SWIG_3(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l, unsigned lt0) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccsOf(l), lt0, 0, false, 0);
}
API void* CSharp_new_Buckling__SWIG_4(void* m, int il, int iu, int it, double eps, int sg, double fac, void* l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccsOf(l), false, 0, false, 0);
}
API void* CSharp_new_Buckling__SWIG_5(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned lt0,
                                      double lt0l, unsigned gt0, double gt0l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccOf(l), lt0, lt0l, gt0, gt0l);
}
API void* CSharp_new_Buckling__SWIG_6(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned lt0,
                                      double lt0l, unsigned gt0) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccOf(l), lt0, lt0l, gt0, 0);
}
API void* CSharp_new_Buckling__SWIG_7(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned lt0,
                                      double lt0l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccOf(l), lt0, lt0l, false, 0);
}
API void* CSharp_new_Buckling__SWIG_8(void* m, int il, int iu, int it, double eps, int sg, double fac, int l, unsigned lt0) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccOf(l), lt0, 0, false, 0);
}
API void* CSharp_new_Buckling__SWIG_9(void* m, int il, int iu, int it, double eps, int sg, double fac, int l) {
  return buckling(M(m), il, iu, it, eps, sg, fac, lccOf(l), false, 0, false, 0);
}
API void* CSharp_new_Buckling__SWIG_10(void* m, int il, int iu, int it, double eps, int sg, double fac) {
  return buckling(M(m), il, iu, it, eps, sg, fac, VectIndexes(), false, 0, false, 0);
}
API void* CSharp_Buckling_SWIGUpcast(void* p) { return static_cast<Eigenform*>(P<Buckling>(p)); }
ANALYZE(Buckling)
API void* CSharp_Buckling_loadFactors(void* p) { return new VectReal(P<Buckling>(p)->values); }

API void* CSharp_NaturalVibe_SWIGUpcast(void* p) { return static_cast<Eigenform*>(P<NaturalVibe>(p)); }
ANALYZE(NaturalVibe)
API void* CSharp_NaturalVibe_naturalFrequencies(void* p) { return new VectReal(P<NaturalVibe>(p)->frequencies); }
API void* CSharp_NaturalVibe_modalMass(void* p) { return &P<NaturalVibe>(p)->modalMasses; }
API void* CSharp_NaturalVibe_partCoeff(void* p) { return &P<NaturalVibe>(p)->partCoeffs; }
API void CSharp_NaturalVibe_set_R(void* p, void* r) { GUARD(P<NaturalVibe>(p)->R = *swig::ref<VectReal>(r, "VectReal"), ) }
API void* CSharp_NaturalVibe_partCoeff_R(void* p) { return &P<NaturalVibe>(p)->partR; }
API void* CSharp_NaturalVibe_nodalLumpedTranslationalMass(void* p) { return new std::vector<Vec3>(P<NaturalVibe>(p)->lumped); }

// ---------------------------------------------------------------- load stepping
// load factors and step states are views of the analysis' own (the wrappers don't own them)

static void bisecOptions(DeformBisec* d, int steps, int maxInc, double limitTol, int maxLimitIter, bool withThII) {
  d->nLoadSteps = std::max(steps, 1);
  d->maxLoadInc = maxInc;
  d->limitTol = limitTol;
  d->maxLimitIter = maxLimitIter;
  d->withThII = withThII;
}
static DeformBisec* bisec(Model* m, int steps, double tol, int it, int inc, double ltol, int lit, bool thII) {
  DeformBisec* d = nonLin<DeformBisec>(m, tol, it, inc);
  bisecOptions(d, steps, inc, ltol, lit, thII);
  return d;
}
API void* CSharp_new_DeformBisec__SWIG_0(void* m, int s, double tol, int it, int inc, double lt, int li, unsigned th, unsigned) {
  return bisec(M(m), s, tol, it, inc, lt, li, th);
}
API void* CSharp_new_DeformBisec__SWIG_1(void* m, int s, double tol, int it, int inc, double lt, int li, unsigned th) {
  return bisec(M(m), s, tol, it, inc, lt, li, th);
}
API void* CSharp_new_DeformBisec__SWIG_2(void* m, int s, double tol, int it, int inc, double lt, int li) { return bisec(M(m), s, tol, it, inc, lt, li, true); }
API void* CSharp_new_DeformBisec__SWIG_3(void* m, int s, double tol, int it, int inc, double lt) { return bisec(M(m), s, tol, it, inc, lt, 10, true); }
API void* CSharp_new_DeformBisec__SWIG_4(void* m, int s, double tol, int it, int inc) { return bisec(M(m), s, tol, it, inc, 1e-3, 10, true); }
API void* CSharp_new_DeformBisec__SWIG_5(void* m, int s, double tol, int it) { return bisec(M(m), s, tol, it, 10, 1e-3, 10, true); }
API void* CSharp_new_DeformBisec__SWIG_6(void* m, int s, double tol) { return bisec(M(m), s, tol, 50, 10, 1e-3, 10, true); }
API void* CSharp_new_DeformBisec__SWIG_7(void* m, int s) { return bisec(M(m), s, 1e-7, 50, 10, 1e-3, 10, true); }
API void* CSharp_new_DeformBisec__SWIG_8(void* m) { return bisec(M(m), 10, 1e-7, 50, 10, 1e-3, 10, true); }
API void* CSharp_DeformBisec_SWIGUpcast(void* p) { return static_cast<DeformNonLin*>(P<DeformBisec>(p)); }
ANALYZE(DeformBisec)
API int CSharp_DeformBisec_nLoadSteps__SWIG_0(void* p) { return P<DeformBisec>(p)->nLoadSteps; }
API void CSharp_DeformBisec_nLoadSteps__SWIG_1(void* p, int n) { P<DeformBisec>(p)->nLoadSteps = std::max(n, 1); }
API double CSharp_DeformBisec_loadFactorTolerance__SWIG_0(void* p) { return P<DeformBisec>(p)->limitTol; }
API void CSharp_DeformBisec_loadFactorTolerance__SWIG_1(void* p, double t) { P<DeformBisec>(p)->limitTol = t; }
API int CSharp_DeformBisec_maxLimitIter__SWIG_0(void* p) { return P<DeformBisec>(p)->maxLimitIter; }
API void CSharp_DeformBisec_maxLimitIter__SWIG_1(void* p, int n) { P<DeformBisec>(p)->maxLimitIter = n; }
API void* CSharp_DeformBisec_loadFactors(void* p) { return &P<DeformNonLin>(p)->loadFacs; }
API void* CSharp_DeformBisec_solutionInfo(void* p) { return &P<DeformNonLin>(p)->infos; }

// DynamicRelax: (model, steps, increments, maxEquiIter, equiTol, maxLimitIter, limitTol, withThII, alpha: time step, beta: mass factor, stiffness scaling)
static DynamicRelax* relax(Model* m, int s, int inc, int it, double tol, int li, double lt, bool th, double a, double b) {
  DynamicRelax* d = nonLin<DynamicRelax>(m, tol, it, inc);
  bisecOptions(d, s, inc, lt, li, th);
  d->timeStep = a;
  d->massFac = b;
  return d;
}
API void* CSharp_new_DynamicRelax__SWIG_0(void* m, int s, int inc, int it, double tol, int li, double lt, unsigned th, double a, double b, unsigned) {
  return relax(M(m), s, inc, it, tol, li, lt, th, a, b);
}
API void* CSharp_new_DynamicRelax__SWIG_1(void* m, int s, int inc, int it, double tol, int li, double lt, unsigned th, double a, double b) {
  return relax(M(m), s, inc, it, tol, li, lt, th, a, b);
}
API void* CSharp_new_DynamicRelax__SWIG_2(void* m, int s, int inc, int it, double tol, int li, double lt, unsigned th, double a) {
  return relax(M(m), s, inc, it, tol, li, lt, th, a, 1);
}
API void* CSharp_new_DynamicRelax__SWIG_3(void* m, int s, int inc, int it, double tol, int li, double lt, unsigned th) {
  return relax(M(m), s, inc, it, tol, li, lt, th, 1, 1);
}
API void* CSharp_new_DynamicRelax__SWIG_4(void* m, int s, int inc, int it, double tol, int li, double lt) { return relax(M(m), s, inc, it, tol, li, lt, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_5(void* m, int s, int inc, int it, double tol, int li) { return relax(M(m), s, inc, it, tol, li, 1e-3, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_6(void* m, int s, int inc, int it, double tol) { return relax(M(m), s, inc, it, tol, 10, 1e-3, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_7(void* m, int s, int inc, int it) { return relax(M(m), s, inc, it, 1e-7, 10, 1e-3, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_8(void* m, int s, int inc) { return relax(M(m), s, inc, 50, 1e-7, 10, 1e-3, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_9(void* m, int s) { return relax(M(m), s, 10, 50, 1e-7, 10, 1e-3, true, 1, 1); }
API void* CSharp_new_DynamicRelax__SWIG_10(void* m) { return relax(M(m), 10, 10, 50, 1e-7, 10, 1e-3, true, 1, 1); }
API void* CSharp_DynamicRelax_SWIGUpcast(void* p) { return static_cast<DeformBisec*>(P<DynamicRelax>(p)); }
API void CSharp_delete_DynamicRelax(void* p) { delete P<DynamicRelax>(p); }

// ArcLength: (model, steps, equiTol, maxEquiIter, targetEquiIter, maxLoadInc, initLoadFac, withThII)
static ArcLength* arc(Model* m, int s, double tol, int it, int target, int inc, double init, bool th) {
  ArcLength* d = nonLin<ArcLength>(m, tol, it, inc);
  bisecOptions(d, s, inc, 1e-3, 10, th);
  d->targetEquiIter = target;
  d->initLoadFac = init;
  return d;
}
API void* CSharp_new_ArcLength__SWIG_0(void* m, int s, double tol, int it, int t, int inc, double f, unsigned th) { return arc(M(m), s, tol, it, t, inc, f, th); }
API void* CSharp_new_ArcLength__SWIG_1(void* m, int s, double tol, int it, int t, int inc, double f) { return arc(M(m), s, tol, it, t, inc, f, true); }
API void* CSharp_new_ArcLength__SWIG_2(void* m, int s, double tol, int it, int t, int inc) { return arc(M(m), s, tol, it, t, inc, 0.1, true); }
API void* CSharp_new_ArcLength__SWIG_3(void* m, int s, double tol, int it, int t) { return arc(M(m), s, tol, it, t, 10, 0.1, true); }
API void* CSharp_new_ArcLength__SWIG_4(void* m, int s, double tol, int it) { return arc(M(m), s, tol, it, 5, 10, 0.1, true); }
API void* CSharp_new_ArcLength__SWIG_5(void* m, int s, double tol) { return arc(M(m), s, tol, 50, 5, 10, 0.1, true); }
API void* CSharp_new_ArcLength__SWIG_6(void* m, int s) { return arc(M(m), s, 1e-7, 50, 5, 10, 0.1, true); }
API void* CSharp_new_ArcLength__SWIG_7(void* m) { return arc(M(m), 100, 1e-7, 50, 5, 10, 0.1, true); }
API void* CSharp_ArcLength_SWIGUpcast(void* p) { return static_cast<DeformNonLin*>(P<ArcLength>(p)); }
ANALYZE(ArcLength)
API void* CSharp_ArcLength_loadFactors(void* p) { return &P<ArcLength>(p)->loadFacs; }
API void* CSharp_ArcLength_solutionInfo(void* p) { return &P<ArcLength>(p)->infos; }
API double CSharp_ArcLength_initLoadFac(void* p) { return P<ArcLength>(p)->initLoadFac; }
API int CSharp_ArcLength_target_equi_iter(void* p) { return P<ArcLength>(p)->targetEquiIter; }

// ---------------------------------------------------------------- state of a step

API void* CSharp_new_SolutionInfo() { return new SolutionInfo(); }
API void CSharp_delete_SolutionInfo(void* p) { delete P<SolutionInfo>(p); }
#define SI_MEMBER(T, F)                                                          \
  API void CSharp_SolutionInfo_##F##_set(void* p, T v) { P<SolutionInfo>(p)->F = v; } \
  API T CSharp_SolutionInfo_##F##_get(void* p) { return P<SolutionInfo>(p)->F; }
SI_MEMBER(double, load_fac)
SI_MEMBER(int, n_iter)
SI_MEMBER(double, overall_err)
SI_MEMBER(double, conv_rate)
SI_MEMBER(int, load_step_ind)
SI_MEMBER(double, force_abs)
SI_MEMBER(double, force_err)
SI_MEMBER(double, force_err_rel)
SI_MEMBER(double, disp_abs)
SI_MEMBER(double, disp_err)
SI_MEMBER(double, disp_err_rel)

// ---------------------------------------------------------------- buckling lengths

API void* CSharp_new_BucklingLength__SWIG_1(void* m) { GUARD(return new BucklingLength(*M(m)), nullptr) }
API void CSharp_delete_BucklingLength(void* p) { delete P<BucklingLength>(p); }
API void* CSharp_BucklingLength_bklLengthY__SWIG_0(void* p) { return &P<BucklingLength>(p)->y; }
API void* CSharp_BucklingLength_bklLengthZ__SWIG_0(void* p) { return &P<BucklingLength>(p)->z; }
API void* CSharp_BucklingLength_bklLengthLT__SWIG_0(void* p) { return &P<BucklingLength>(p)->lt; }
API double CSharp_BucklingLength_bklLengthY__SWIG_1(void* p, int i) { GUARD(return P<BucklingLength>(p)->y.at(i), 0.0) }
API double CSharp_BucklingLength_bklLengthZ__SWIG_1(void* p, int i) { GUARD(return P<BucklingLength>(p)->z.at(i), 0.0) }
API double CSharp_BucklingLength_bklLengthLT__SWIG_1(void* p, int i) { GUARD(return P<BucklingLength>(p)->lt.at(i), 0.0) }
API void CSharp_BucklingLength_zeroElementBucklingLength(void* p, int i) {
  GUARD(BucklingLength* b = P<BucklingLength>(p); b->y.at(i) = b->z.at(i) = b->lt.at(i) = 0, )
}

// ---------------------------------------------------------------- geometric imperfections
// a LoadOnLine of kind Imperfection: inclination psi0 in eps0, bow curvature in kapa0 (about local y, z)

static LoadOnLine* imperfection(const Vec3& psi0, const Vec3& kapa0) {
  LoadOnLine* l = new LoadOnLine();
  l->kind = LoadOnLine::Imperfection;
  l->orient = LocalOri;
  l->eps0 = psi0;
  l->kapa0 = kapa0;
  return l;
}
API void* CSharp_new_GeometricImperfection__SWIG_1(double psiY, double psiZ, double kapY, double kapZ) {
  return imperfection(Vec3(0, psiY, psiZ), Vec3(0, kapY, kapZ));
}
API void* CSharp_new_GeometricImperfection__SWIG_2(void* psi0, void* kapa0) {
  GUARD(return imperfection(*swig::ref<Vec3>(psi0, "Vec3d"), *swig::ref<Vec3>(kapa0, "Vec3d")), nullptr)
}
API void* CSharp_new_GeometricImperfection__SWIG_3(void* o) { GUARD(return new LoadOnLine(*swig::ref<LoadOnLine>(o, "GeometricImperfection")), nullptr) }
API void* CSharp_GeometricImperfection_SWIGUpcast(void* p) { return p; }
API void CSharp_delete_GeometricImperfection(void* p) { delete P<LoadOnLine>(p); }
API void* CSharp_GeometricImperfection_assign(void* p, void* o) {
  GUARD(*P<LoadOnLine>(p) = *swig::ref<LoadOnLine>(o, "GeometricImperfection"); return p, nullptr)
}
API void* CSharp_GeometricImperfection_clone__SWIG_0(void* p, void*) { return P<LoadOnLine>(p)->clone(); }
API void* CSharp_GeometricImperfection_clone__SWIG_1(void* p) { return P<LoadOnLine>(p)->clone(); }
API void CSharp_GeometricImperfection_copy(void* p, void* o) {
  GUARD(auto* l = dynamic_cast<LoadOnLine*>(swig::ref<Load>(o, "Load")); if (l) *P<LoadOnLine>(p) = *l, )
}
API void CSharp_GeometricImperfection_update(void*, void*) {}
API void* CSharp_GeometricImperfection_psi0(void* p) { return &P<LoadOnLine>(p)->eps0; }
API void* CSharp_GeometricImperfection_kapa0(void* p) { return &P<LoadOnLine>(p)->kapa0; }
API void CSharp_GeometricImperfection_scale(void* p, double f) {
  P<LoadOnLine>(p)->eps0 *= f;
  P<LoadOnLine>(p)->kapa0 *= f;
}

// ---------------------------------------------------------------- form finding

API void* CSharp_new_FormFinder__SWIG_0(void* m, int n) {
  FormFinder* f = new FormFinder();
  f->model = M(m);
  f->nInc = std::max(n, 1);
  return f;
}
API void* CSharp_new_FormFinder__SWIG_1(void* m) { return CSharp_new_FormFinder__SWIG_0(m, 1); }
API void CSharp_delete_FormFinder(void* p) { delete P<FormFinder>(p); }
API void CSharp_FormFinder_targetDeflection(void* p, double d) { P<FormFinder>(p)->target = d; }
API void* CSharp_FormFinder_findForm(void* p) { GUARD(return P<FormFinder>(p)->findForm(), nullptr) }
API double CSharp_FormFinder_maxTotDeflection(void* p) { return P<FormFinder>(p)->maxTot; }
// a vector in the axes of node i of the model, in global axes
API void* CSharp_FormFinder_transformToGlobal(void*, void* m, int i, double x, double y, double z) {
  GUARD(const Node& n = *M(m)->nodes.at(i); return new Vec3(n.hasCs ? Vec3(n.cs.R.transpose() * Vec3(x, y, z)) : Vec3(x, y, z)), nullptr)
}
