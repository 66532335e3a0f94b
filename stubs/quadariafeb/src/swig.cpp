// Stand-in of the native finite-element engine (libquadaria): SWIG callback registration and the std::vector wrappers.
#include "swig.h"
#include "dyn.h"

#include <algorithm>
#include <stdexcept>

typedef void (*ExceptionCallback)(const char*);
typedef void (*ExceptionArgumentCallback)(const char*, const char*);
typedef char* (*StringCallback)(const char*);

static ExceptionCallback exceptionCallbacks[11] = {};
static ExceptionArgumentCallback argumentCallbacks[3] = {};
static StringCallback stringCallback = nullptr;

namespace swig {

void raise(Code code, const char* msg) {
  ExceptionCallback cb = exceptionCallbacks[code] ? exceptionCallbacks[code] : exceptionCallbacks[Application];
  if (cb) cb(msg);
}

void raiseArg(ArgCode code, const char* msg, const char* param) {
  if (argumentCallbacks[code]) argumentCallbacks[code](msg, param);
}

char* str(const std::string& s) { return stringCallback ? stringCallback(s.c_str()) : nullptr; }

}  // namespace swig

API void SWIGRegisterExceptionCallbacks_quadaria(ExceptionCallback application, ExceptionCallback arithmetic,
                                                 ExceptionCallback divideByZero, ExceptionCallback indexOutOfRange,
                                                 ExceptionCallback invalidCast, ExceptionCallback invalidOperation,
                                                 ExceptionCallback io, ExceptionCallback nullReference,
                                                 ExceptionCallback outOfMemory, ExceptionCallback overflow,
                                                 ExceptionCallback system) {
  ExceptionCallback all[11] = {application, arithmetic, divideByZero, indexOutOfRange, invalidCast, invalidOperation,
                               io, nullReference, outOfMemory, overflow, system};
  std::copy(all, all + 11, exceptionCallbacks);
}

API void SWIGRegisterExceptionArgumentCallbacks_quadaria(ExceptionArgumentCallback argument,
                                                         ExceptionArgumentCallback argumentNull,
                                                         ExceptionArgumentCallback argumentOutOfRange) {
  argumentCallbacks[0] = argument;
  argumentCallbacks[1] = argumentNull;
  argumentCallbacks[2] = argumentOutOfRange;
}

API void SWIGRegisterStringCallback_quadaria(StringCallback cb) { stringCallback = cb; }

// ---------------------------------------------------------------- std::vector wrappers
// IN converts the C argument to an element, OUT an element to the C result, OUTREF gives the
// result of getitem (a reference for class elements).

#define SWIG_VECTOR(NAME, ELEM, CTYPE, IN, OUT, OUTREF)                                                           \
  using NAME##_t = std::vector<ELEM>;                                                                                \
  using NAME##_c = CTYPE;                                                                                            \
  static NAME##_t& NAME##_self(void* p) { return *static_cast<NAME##_t*>(p); }                                     \
  static void NAME##_check(const NAME##_t& v, int i, bool insert) {                                                \
    if (i < 0 || i > (int)v.size() || (!insert && i == (int)v.size())) throw std::out_of_range("index");           \
  }                                                                                                                \
  static void NAME##_range(const NAME##_t& v, int i, int n) {                                                      \
    if (i < 0 || n < 0) throw std::out_of_range("index");                                                          \
    if (i + n > (int)v.size()) throw std::invalid_argument("invalid range");                                        \
  }                                                                                                                \
  API void* CSharp_new_##NAME##__SWIG_0() { return new NAME##_t(); }                                               \
  API void* CSharp_new_##NAME##__SWIG_1(void* o) { return new NAME##_t(NAME##_self(o)); }                          \
  API void* CSharp_new_##NAME##__SWIG_2(int capacity) {                                                            \
    GUARD(if (capacity < 0) throw std::out_of_range("capacity"); auto* v = new NAME##_t(); v->reserve(capacity);  \
          return v, nullptr)                                                                                       \
  }                                                                                                                \
  API void CSharp_delete_##NAME(void* p) { delete static_cast<NAME##_t*>(p); }                                     \
  API void CSharp_##NAME##_Clear(void* p) { NAME##_self(p).clear(); }                                              \
  API void CSharp_##NAME##_Add(void* p, CTYPE x) { NAME##_self(p).push_back(IN(x)); }                              \
  API unsigned CSharp_##NAME##_size(void* p) { return (unsigned)NAME##_self(p).size(); }                           \
  API unsigned CSharp_##NAME##_capacity(void* p) { return (unsigned)NAME##_self(p).capacity(); }                   \
  API void CSharp_##NAME##_reserve(void* p, unsigned n) { NAME##_self(p).reserve(n); }                             \
  API CTYPE CSharp_##NAME##_getitemcopy(void* p, int i) {                                                          \
    GUARD(NAME##_check(NAME##_self(p), i, false); return OUT(NAME##_self(p)[i]), NAME##_c{})                          \
  }                                                                                                                \
  API CTYPE CSharp_##NAME##_getitem(void* p, int i) {                                                              \
    GUARD(NAME##_check(NAME##_self(p), i, false); return OUTREF(NAME##_self(p)[i]), NAME##_c{})                       \
  }                                                                                                                \
  API void CSharp_##NAME##_setitem(void* p, int i, CTYPE x) {                                                      \
    GUARD(NAME##_check(NAME##_self(p), i, false); NAME##_self(p)[i] = IN(x), )                                     \
  }                                                                                                                \
  API void CSharp_##NAME##_AddRange(void* p, void* o) {                                                            \
    NAME##_t& v = NAME##_self(p);                                                                                  \
    NAME##_t w = NAME##_self(o);                                                                                   \
    v.insert(v.end(), w.begin(), w.end());                                                                         \
  }                                                                                                                \
  API void* CSharp_##NAME##_GetRange(void* p, int i, int n) {                                                      \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_range(v, i, n); return new NAME##_t(v.begin() + i, v.begin() + i + n), \
          nullptr)                                                                                                 \
  }                                                                                                                \
  API void CSharp_##NAME##_Insert(void* p, int i, CTYPE x) {                                                       \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_check(v, i, true); v.insert(v.begin() + i, IN(x)), )                \
  }                                                                                                                \
  API void CSharp_##NAME##_InsertRange(void* p, int i, void* o) {                                                  \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_check(v, i, true); NAME##_t w = NAME##_self(o);                     \
          v.insert(v.begin() + i, w.begin(), w.end()), )                                                           \
  }                                                                                                                \
  API void CSharp_##NAME##_RemoveAt(void* p, int i) {                                                              \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_check(v, i, false); v.erase(v.begin() + i), )                       \
  }                                                                                                                \
  API void CSharp_##NAME##_RemoveRange(void* p, int i, int n) {                                                    \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_range(v, i, n); v.erase(v.begin() + i, v.begin() + i + n), )        \
  }                                                                                                                \
  API void* CSharp_##NAME##_Repeat(CTYPE x, int n) {                                                               \
    GUARD(if (n < 0) throw std::out_of_range("count"); return new NAME##_t(n, IN(x)), nullptr)                     \
  }                                                                                                                \
  API void CSharp_##NAME##_Reverse__SWIG_0(void* p) { std::reverse(NAME##_self(p).begin(), NAME##_self(p).end()); } \
  API void CSharp_##NAME##_Reverse__SWIG_1(void* p, int i, int n) {                                                \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_range(v, i, n); std::reverse(v.begin() + i, v.begin() + i + n), )   \
  }                                                                                                                \
  API void CSharp_##NAME##_SetRange(void* p, int i, void* o) {                                                     \
    GUARD(NAME##_t& v = NAME##_self(p); NAME##_t w = NAME##_self(o); NAME##_range(v, i, (int)w.size());           \
          std::copy(w.begin(), w.end(), v.begin() + i), )                                                          \
  }

// comparisons for vectors of plain values
#define SWIG_VECTOR_SEARCH(NAME, CTYPE)                                                                  \
  API unsigned CSharp_##NAME##_Contains(void* p, CTYPE x) {                                             \
    auto& v = NAME##_self(p);                                                                           \
    return std::find(v.begin(), v.end(), x) != v.end();                                                 \
  }                                                                                                     \
  API int CSharp_##NAME##_IndexOf(void* p, CTYPE x) {                                                   \
    auto& v = NAME##_self(p);                                                                           \
    auto it = std::find(v.begin(), v.end(), x);                                                         \
    return it == v.end() ? -1 : (int)(it - v.begin());                                                  \
  }                                                                                                     \
  API int CSharp_##NAME##_LastIndexOf(void* p, CTYPE x) {                                               \
    auto& v = NAME##_self(p);                                                                           \
    auto it = std::find(v.rbegin(), v.rend(), x);                                                       \
    return it == v.rend() ? -1 : (int)(v.rend() - it - 1);                                              \
  }                                                                                                     \
  API unsigned CSharp_##NAME##_Remove(void* p, CTYPE x) {                                               \
    auto& v = NAME##_self(p);                                                                           \
    auto it = std::find(v.begin(), v.end(), x);                                                         \
    if (it == v.end()) return 0;                                                                        \
    v.erase(it);                                                                                        \
    return 1;                                                                                           \
  }

#define ID(x) (x)
#define PTR_IN(T) [](void* x) { return static_cast<T*>(x); }
#define OBJ_IN(T) [](void* x) { return *static_cast<T*>(x); }
#define OBJ_COPY(T) [](const T& x) -> void* { return new T(x); }
#define OBJ_REF(T) [](T& x) -> void* { return &x; }
#define PTR_OUT [](auto* x) -> void* { return x; }

using namespace feb;

SWIG_VECTOR(VectReal, double, double, ID, ID, ID)
SWIG_VECTOR_SEARCH(VectReal, double)
SWIG_VECTOR(VectIndexes, int, int, ID, ID, ID)
SWIG_VECTOR_SEARCH(VectIndexes, int)
SWIG_VECTOR(VectLong, int, int, ID, ID, ID)
SWIG_VECTOR_SEARCH(VectLong, int)
SWIG_VECTOR(VectNode, Node*, void*, PTR_IN(Node), PTR_OUT, PTR_OUT)
SWIG_VECTOR(VectElem, Element*, void*, PTR_IN(Element), PTR_OUT, PTR_OUT)
SWIG_VECTOR(VectJoint, Joint*, void*, PTR_IN(Joint), PTR_OUT, PTR_OUT)
SWIG_VECTOR(VectPointState, PointState*, void*, PTR_IN(PointState), PTR_OUT, PTR_OUT)
SWIG_VECTOR(VectVec3d, Vec3, void*, OBJ_IN(Vec3), OBJ_COPY(Vec3), OBJ_REF(Vec3))
SWIG_VECTOR(VectSurface3DResultants, Surface3DResultants, void*, OBJ_IN(Surface3DResultants),
            OBJ_COPY(Surface3DResultants), OBJ_REF(Surface3DResultants))
SWIG_VECTOR(VectVec3dProjector, Vec3dProjector*, void*, PTR_IN(Vec3dProjector), PTR_OUT, PTR_OUT)
SWIG_VECTOR_SEARCH(VectVec3dProjector, void*)
SWIG_VECTOR(VectJointDof, JointDOF, void*, OBJ_IN(JointDOF), OBJ_COPY(JointDOF), OBJ_REF(JointDOF))
SWIG_VECTOR(VectStrain, CroSecStrain, void*, OBJ_IN(CroSecStrain), OBJ_COPY(CroSecStrain), OBJ_REF(CroSecStrain))
SWIG_VECTOR(VectSurface3DSigEps, Surface3DSigEps, void*, OBJ_IN(Surface3DSigEps), OBJ_COPY(Surface3DSigEps),
            OBJ_REF(Surface3DSigEps))
SWIG_VECTOR(VectElemStraightLine, ElementStraightLine*, void*, PTR_IN(ElementStraightLine), PTR_OUT, PTR_OUT)  // api_design.cpp
SWIG_VECTOR(VectBool, bool, unsigned, ID, ID, ID)  // BESO histories (api_design.cpp)
SWIG_VECTOR_SEARCH(VectBool, unsigned)
SWIG_VECTOR(VectSolutionInfo, SolutionInfo, void*, OBJ_IN(SolutionInfo), OBJ_COPY(SolutionInfo), OBJ_REF(SolutionInfo))
