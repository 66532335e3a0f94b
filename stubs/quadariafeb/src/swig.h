// Stand-in of the native finite-element engine (libquadaria): helpers of the C entry points that the P/Invoke class calls.
#pragma once

#include <stdexcept>
#include <string>

#include "engine.h"

#define API extern "C" __attribute__((visibility("default")))

namespace swig {

// the exception kinds in the order of SWIGRegisterExceptionCallbacks_quadaria
enum Code { Application, Arithmetic, DivideByZero, IndexOutOfRange, InvalidCast, InvalidOperation, IO, NullReference,
            OutOfMemory, Overflow, System };
enum ArgCode { Argument, ArgumentNull, ArgumentOutOfRange };

void raise(Code code, const char* msg);
void raiseArg(ArgCode code, const char* msg, const char* param);
// a managed string made by the registered string callback
char* str(const std::string& s);

template <class T> T* P(void* p) { return static_cast<T*>(p); }
inline unsigned B(bool b) { return b ? 1u : 0u; }

// pointers that C# handed in must not be null
template <class T> T* ref(void* p, const char* what) {
  if (!p) raiseArg(ArgumentNull, (std::string(what) + " null reference").c_str(), "");
  return static_cast<T*>(p);
}

}  // namespace swig

// runs body; C++ exceptions become pending managed exceptions
#define GUARD(body, fail)                                           \
  try {                                                             \
    body;                                                           \
  } catch (const std::out_of_range& e) {                            \
    swig::raiseArg(swig::ArgumentOutOfRange, e.what(), "index");    \
  } catch (const std::exception& e) {                               \
    swig::raise(swig::Application, e.what());                       \
  }                                                                 \
  return fail;
