// Stand-in for the two Windows kernel32 calls that TriangulationFCsharp makes before its first native call: SetDllDirectory and LoadLibrary (dlopen from the directory set last).
#include <dlfcn.h>
#include <string>

static std::string directory;

extern "C" __attribute__((visibility("default"))) int SetDllDirectory(const char* path) {
  directory = path ? path : "";
  return 1;
}

/// Loads "name", or for "x.dll" the shared object libx.so / x.so; returns 0 when none loads.
extern "C" __attribute__((visibility("default"))) void* LoadLibrary(const char* name) {
  std::string file(name), base = file;
  if (base.size() > 4 && base.compare(base.size() - 4, 4, ".dll") == 0) base.resize(base.size() - 4);
  for (const std::string& candidate : {file, "lib" + base + ".so", base + ".so"}) {
    std::string path = directory.empty() ? candidate : directory + "/" + candidate;
    if (void* handle = dlopen(path.c_str(), RTLD_NOW | RTLD_GLOBAL)) return handle;
  }
  return 0;
}
