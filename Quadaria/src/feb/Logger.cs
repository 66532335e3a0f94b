/*
 * Forwards logging to native code through static methods: messages, numbers and vectors, on/off
 * switching, and named counters that can be raised, listed and reset. Instances only wrap a handle
 * and have no finalizer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Logger : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer; the class has no public constructor.
  /// </summary>
  internal Logger(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Logger obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If the instance owns its pointer, Dispose clears the flag and throws MethodAccessException, so
  /// the handle is not cleared and the native object is not deleted here.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;            
            throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// String messages rethrow a pending native exception; the double and int overloads below do not
  /// check.
  /// </summary>
  public static void log(string msg) {
    quadariaPINVOKE.Logger_log__SWIG_0(msg);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void log(double num) {
    quadariaPINVOKE.Logger_log__SWIG_1(num);
  }

  public static void log(int num) {
    quadariaPINVOKE.Logger_log__SWIG_2(num);
  }

  /// <summary>
  /// Passes the vector's native handle; a pending native error is rethrown.
  /// </summary>
  public static void log(Vec3d vec) {
    quadariaPINVOKE.Logger_log__SWIG_3(Vec3d.getCPtr(vec));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void activate() {
    quadariaPINVOKE.Logger_activate();
  }

  public static void deactivate() {
    quadariaPINVOKE.Logger_deactivate();
  }

  /// <summary>
  /// Raises the counter named by arg0 and checks for a pending native exception.
  /// </summary>
  public static void incCounter(string arg0) {
    quadariaPINVOKE.Logger_incCounter(arg0);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void listCounters() {
    quadariaPINVOKE.Logger_listCounters();
  }

  public static void resetCounters() {
    quadariaPINVOKE.Logger_resetCounters();
  }

}

}
