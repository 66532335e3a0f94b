/*
 * Wraps a native item pairing an ElementCroSec with an int uid. Both are exposed as properties
 * whose getters and setters call into native code on every access. The public constructor owns the
 * new native item.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSFamilyItem : System.IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CSFamilyItem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSFamilyItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSFamilyItem() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSFamilyItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CSFamilyItem(ElementCroSec crosec_, int uid_) : this(quadariafebPINVOKE.new_CSFamilyItem(ElementCroSec.getCPtr(crosec_), uid_), true) {
  }

  public ElementCroSec crosec { 
    get {
      IntPtr cPtr = quadariafebPINVOKE.CSFamilyItem_crosec_get(swigCPtr);
      // Each read builds a fresh non-owning ElementCroSec wrapper, so two reads give distinct
      // managed objects over the same pointer; a zero pointer gives null.
      return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    } 
    set {
      // Assigning null passes a zero handle through getCPtr.
      quadariafebPINVOKE.CSFamilyItem_crosec_set(swigCPtr, ElementCroSec.getCPtr(value));
    } 
  }

  public int uid { 
    set {
      quadariafebPINVOKE.CSFamilyItem_uid_set(swigCPtr, value);
    } 
    get {
      int ret = quadariafebPINVOKE.CSFamilyItem_uid_get(swigCPtr);
      return ret;
    } 
  }

}
}
