// Stand-in for the Windows user32 call the program makes: GetKeyState, with which the plug-in's key listener polls Shift and the function keys; the state comes from the X display (libX11, loaded when first asked), and no key is down where there is none.
#include <dlfcn.h>
#include <cstdlib>

typedef void* (*OpenDisplay)(const char*);
typedef int (*QueryKeymap)(void*, char[32]);
typedef unsigned char (*KeysymToKeycode)(void*, unsigned long);

static void* display = 0;
static QueryKeymap queryKeymap = 0;
static KeysymToKeycode keysymToKeycode = 0;

static bool connect() {
  static bool tried = false;
  if (tried) return display != 0;
  tried = true;
  if (!std::getenv("DISPLAY")) return false;
  void* x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
  if (!x11) return false;
  OpenDisplay openDisplay = (OpenDisplay)dlsym(x11, "XOpenDisplay");
  queryKeymap = (QueryKeymap)dlsym(x11, "XQueryKeymap");
  keysymToKeycode = (KeysymToKeycode)dlsym(x11, "XKeysymToKeycode");
  if (openDisplay && queryKeymap && keysymToKeycode) display = openDisplay(0);
  return display != 0;
}

static bool down(const char keys[32], unsigned long keysym) {
  unsigned char code = keysymToKeycode(display, keysym);
  return code && (keys[code / 8] & (1 << (code % 8)));
}

/// Bit 15 set while the key of the virtual key code is down (Shift: 0x10, F1..F24: 0x70..0x87,
/// digits and letters: their characters); 0 for other codes.
extern "C" __attribute__((visibility("default"))) short GetKeyState(int keyCode) {
  if (!connect()) return 0;
  char keys[32];
  queryKeymap(display, keys);
  bool isDown = false;
  if (keyCode == 0x10) isDown = down(keys, 0xffe1) || down(keys, 0xffe2);        // Shift_L, Shift_R
  else if (keyCode >= 0x70 && keyCode <= 0x87) isDown = down(keys, 0xffbe + (keyCode - 0x70)); // F1..
  else if ((keyCode >= '0' && keyCode <= '9') || (keyCode >= 'A' && keyCode <= 'Z')) isDown = down(keys, keyCode | 0x20);
  return isDown ? (short)0x8000 : 0;
}
