// Stand-in of the native finite-element engine (libquadaria): read access to a byte vector (the licence user name).
#include <vector>

#include "swig.h"

using swig::P;

API unsigned CSharp_vecbytes_size(void* p) {
  return static_cast<unsigned>(swig::ref<std::vector<unsigned char>>(p, "vecbytes")->size());
}

API unsigned char CSharp_vecbytes_getitemcopy(void* p, int index) {
  GUARD(return swig::ref<std::vector<unsigned char>>(p, "vecbytes")->at(static_cast<size_t>(index)), 0)
}
