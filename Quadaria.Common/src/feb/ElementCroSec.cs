/*
 * Wraps a native element cross-section so C# code can clone, copy, compare and query it, and
 * convert vectors, coordinate systems and value arrays between local and principal axes. Each
 * member passes the stored pointer to a quadariafebPINVOKE entry point. Calls whose native side
 * can fail then check the pending-exception slot and rethrow, so a native error surfaces as a
 * managed exception right after the call. Each returned wrapper is marked owning or non-owning,
 * which decides whether disposing it deletes native memory. The DeepCloneable base holds its own
 * upcast pointer to the same native object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementCroSec : DeepCloneable {
    /// <summary>
    /// Pointer to the native object as this class sees it; the base keeps the upcast pointer handed
    /// to it by the constructor.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// The base gets the pointer converted to its DeepCloneable part, while this class keeps the
    /// original. Both refer to one native object, and cMemoryOwn, stored by the base, decides
    /// whether Dispose deletes it.
    /// </summary>
    internal ElementCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElementCroSec_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    /// managed exception being thrown here.
    /// </summary>
    internal static HandleRef getCPtr(ElementCroSec obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Hands the native object to the caller. The ownership flag is cleared before Dispose, so
    /// Dispose only zeroes the handle and deletes nothing. The pointer is read first because
    /// Dispose resets swigCPtr. A non-owning wrapper throws, since it has nothing to give away;
    /// null yields a zero handle.
    /// </summary>
    internal static HandleRef swigRelease(ElementCroSec obj) {
      if (obj != null) {
        if (!obj.swigCMemOwn)
          throw new ApplicationException("Cannot release ownership as memory is not owned");
        HandleRef ptr = obj.swigCPtr;
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        return new HandleRef(null, IntPtr.Zero);
      }
    }

    /// <summary>
    /// Locking the instance keeps two disposals from both deleting. The flag is cleared before
    /// delete_ElementCroSec and the handle is zeroed after it. A second call therefore finds a zero
    /// handle and only passes through to base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_ElementCroSec(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The result is wrapped without ownership, so disposing it never deletes the native object it
    /// refers to.
    /// </summary>
    public ElementCroSec assign(ElementCroSec arg) {
      ElementCroSec ret = new ElementCroSec(quadariafebPINVOKE.ElementCroSec_assign(swigCPtr, ElementCroSec.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns null when the native clone gives a zero pointer. Otherwise the copy is wrapped as
    /// non-owning, so disposing this wrapper does not delete it. mapDict reaches native code
    /// unchanged.
    /// </summary>
    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariafebPINVOKE.ElementCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariafebPINVOKE.ElementCroSec_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    }

    public virtual void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      quadariafebPINVOKE.ElementCroSec_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void copy(ElementCroSec orig) {
      quadariafebPINVOKE.ElementCroSec_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The comparison runs natively; if it records an exception, that is thrown here instead of a
    /// value being returned.
    /// </summary>
    public virtual bool strongerThan(ElementCroSec other) {
      bool ret = quadariafebPINVOKE.ElementCroSec_strongerThan(swigCPtr, ElementCroSec.getCPtr(other));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Wrapped as owning, so the returned id is its own native value, deleted when that wrapper is
    /// disposed.
    /// </summary>
    public SWIGTYPE_p_boost__uuids__uuid id() {
      return new SWIGTYPE_p_boost__uuids__uuid(quadariafebPINVOKE.ElementCroSec_id(swigCPtr), true);
    }

    public int family() {
      return quadariafebPINVOKE.ElementCroSec_family(swigCPtr);
    }

    public int setFamilyIndex(int family) {
      return quadariafebPINVOKE.ElementCroSec_setFamilyIndex(swigCPtr, family);
    }

    public int ind(int new_ind) {
      return quadariafebPINVOKE.ElementCroSec_ind__SWIG_0(swigCPtr, new_ind);
    }

    public int ind() {
      return quadariafebPINVOKE.ElementCroSec_ind__SWIG_1(swigCPtr);
    }

    /// <summary>
    /// Both overloads return an owning Vec3d, a separate native vector deleted when the returned
    /// wrapper is disposed. Only the one-argument form checks for a native exception.
    /// </summary>
    public Vec3d eccentricity() {
      return new Vec3d(quadariafebPINVOKE.ElementCroSec_eccentricity__SWIG_0(swigCPtr), true);
    }

    public Vec3d eccentricity(Vec3d ecc) {
      Vec3d ret = new Vec3d(quadariafebPINVOKE.ElementCroSec_eccentricity__SWIG_1(swigCPtr, Vec3d.getCPtr(ecc)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void accept(CroSecVisitor v) {
      quadariafebPINVOKE.ElementCroSec_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns the native double for element e and forces arg2; null arguments reach native code as
    /// null pointers through getCPtr.
    /// </summary>
    public virtual double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection arg2) {
      double ret = quadariafebPINVOKE.ElementCroSec_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(arg2));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Non-owning: disposing the returned Material deletes nothing on the native side.
    /// </summary>
    public virtual Material material() {
      return new Material(quadariafebPINVOKE.ElementCroSec_material(swigCPtr), false);
    }

    /// <summary>
    /// Null when the native call returns a zero pointer, so callers must check before use; a
    /// non-null result is non-owning.
    /// </summary>
    public Surface3DCroSec asSurface3DCroSec() {
      IntPtr cPtr = quadariafebPINVOKE.ElementCroSec_asSurface3DCroSec(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSec(cPtr, false);
    }

    /// <summary>
    /// The Vec3d and CooSys overloads return new owning objects. The VecReal6, VecReal8, VecReal
    /// and VecVecReal overloads return nothing, so any result can only come back through the object
    /// passed in.
    /// </summary>
    public virtual Vec3d loc_to_pri(Vec3d v) {
      Vec3d ret = new Vec3d(quadariafebPINVOKE.ElementCroSec_loc_to_pri__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual Vec3d pri_to_loc(Vec3d v) {
      Vec3d ret = new Vec3d(quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual CooSys loc_to_pri(CooSys coosys_loc) {
      CooSys ret = new CooSys(quadariafebPINVOKE.ElementCroSec_loc_to_pri__SWIG_1(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual CooSys pri_to_loc(CooSys coosys_loc) {
      CooSys ret = new CooSys(quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_1(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void pri_to_loc(SWIGTYPE_p_VecReal6 vec) {
      quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void loc_to_pri(SWIGTYPE_p_VecReal6 vec) {
      quadariafebPINVOKE.ElementCroSec_loc_to_pri__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void pri_to_loc(SWIGTYPE_p_VecReal8 vec) {
      quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal8.getCPtr(vec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void loc_to_pri(SWIGTYPE_p_VecReal vec) {
      quadariafebPINVOKE.ElementCroSec_loc_to_pri__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void pri_to_loc(SWIGTYPE_p_VecReal vec) {
      quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_4(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void loc_to_pri(SWIGTYPE_p_VecVecReal vecs) {
      quadariafebPINVOKE.ElementCroSec_loc_to_pri__SWIG_4(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void pri_to_loc(SWIGTYPE_p_VecVecReal vecs) {
      quadariafebPINVOKE.ElementCroSec_pri_to_loc__SWIG_5(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns the native double directly, with no pending-exception check.
    /// </summary>
    public virtual double phi_x_pri_to_loc() {
      return quadariafebPINVOKE.ElementCroSec_phi_x_pri_to_loc(swigCPtr);
    }

  }

}
