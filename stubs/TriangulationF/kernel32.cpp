// Stand-in for the Windows kernel32 calls the program makes: SetDllDirectory and LoadLibrary (dlopen from the directory set last), which TriangulationFCsharp makes before its first native call, and GetModuleHandle and GetModuleFileName, with which the plug-in's compatibility checks look for a library already loaded.
#include <dlfcn.h>
#include <link.h>
#include <algorithm>
#include <cstring>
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

/// The handle of "name" (or of libx.so / x.so for "x.dll") if it is loaded already, else 0.
extern "C" __attribute__((visibility("default"))) void* GetModuleHandle(const char* name) {
  std::string file(name), base = file;
  if (base.size() > 4 && base.compare(base.size() - 4, 4, ".dll") == 0) base.resize(base.size() - 4);
  for (const std::string& candidate : {file, "lib" + base + ".so", base + ".so"})
    if (void* handle = dlopen(candidate.c_str(), RTLD_LAZY | RTLD_NOLOAD)) {
      dlclose(handle);
      return handle;
    }
  return 0;
}

/// The path of a loaded module, cut to size characters; its length, or 0 when the handle is unknown.
extern "C" __attribute__((visibility("default"))) int GetModuleFileName(void* handle, char* buffer, int size) {
  struct link_map* map = 0;
  if (!handle || dlinfo(handle, RTLD_DI_LINKMAP, &map) != 0 || !map || !map->l_name || size <= 0) return 0;
  int length = (int)std::min<size_t>(std::strlen(map->l_name), (size_t)size - 1);
  std::memcpy(buffer, map->l_name, length);
  buffer[length] = 0;
  return length;
}
