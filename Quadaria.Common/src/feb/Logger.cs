/*
 * Routes messages, numbers and vectors to a native logger, switches it on and off, and increments,
 * lists and resets named counters. Apart from construction and disposal, all of its members are
 * static and need no instance. The string and Vec3d overloads, and incCounter, check for a pending
 * native error and rethrow it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Logger : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public ownership flag; unlike the load wrappers, this class declares it itself.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Internal only, so instances come only from code that already has a native pointer.
  /// </summary>
  internal Logger(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Logger obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Logger() {
    Dispose(false);
  }

  /// <summary>
  /// If Dispose(true) throws, SuppressFinalize is never reached, so the finalizer still runs later.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// An owned wrapper cannot delete the native object, so disposal throws. Because the flag is
  /// cleared before the throw, a later Dispose or the finalizer only zeroes the handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static void log(string msg) {
    quadariafebPINVOKE.Logger_log__SWIG_0(msg);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void log(double num) {
    quadariafebPINVOKE.Logger_log__SWIG_1(num);
  }

  public static void log(int num) {
    quadariafebPINVOKE.Logger_log__SWIG_2(num);
  }

  public static void log(Vec3d vec) {
    quadariafebPINVOKE.Logger_log__SWIG_4(Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void activate() {
    quadariafebPINVOKE.Logger_activate();
  }

  public static void deactivate() {
    quadariafebPINVOKE.Logger_deactivate();
  }

  public static void incCounter(string arg0) {
    quadariafebPINVOKE.Logger_incCounter(arg0);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void listCounters() {
    quadariafebPINVOKE.Logger_listCounters();
  }

  public static void resetCounters() {
    quadariafebPINVOKE.Logger_resetCounters();
  }

}

}
