/*
 * Wraps native triangle-face objects and their per-face data behind managed classes that hold a
 * raw pointer plus an ownership flag. Every method forwards its arguments as HandleRefs to a
 * native entry point on quadariafebPINVOKE; after most calls that can fail, a pending native
 * exception is collected and rethrown in managed code. TriFace builds on VertexSet and shares that
 * base's ownership flag, while TriFaceInfo holds its own flag and is passed into edgeAlphas and
 * addInfo.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

public class TriFace : VertexSet {
  /// <summary>
  /// Pointer to the native TriFace itself, kept apart from the upcast pointer handed to VertexSet.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own native type, while this class keeps the
  /// original for TriFace-specific calls.
  /// </summary>
  internal TriFace(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriFace_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so passing null reaches native code as a null argument
  /// rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(TriFace obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller: the flag is cleared before Dispose, so disposal only
  /// drops the pointer and the object stays alive. Releasing a non-owning wrapper throws, and null
  /// yields a zero pointer.
  /// </summary>
  internal static HandleRef swigRelease(TriFace obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      // Once the pointer is zero, later calls skip deletion, so repeated Dispose calls free the
      // object at most once.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a re-entrant or later dispose cannot delete
          // the same object twice.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriFace(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class runs after this class has zeroed its pointer, so it releases its own state
      // last.
      base.Dispose(disposing);
    }
  }

  public TriFace(TriFace other, double alpha) : this(quadariafebPINVOKE.new_TriFace__SWIG_1(TriFace.getCPtr(other), alpha), true) {
    // Native failures are recorded rather than thrown across the boundary; this check turns them
    // into a managed exception once construction returns.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriFace(Vertex node_1, Vertex node_2, Vertex node_3) : this(quadariafebPINVOKE.new_TriFace__SWIG_2(Vertex.getCPtr(node_1), Vertex.getCPtr(node_2), Vertex.getCPtr(node_3)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriFace(Vertex node_1, Vertex node_2, Vertex node_3, double alpha) : this(quadariafebPINVOKE.new_TriFace__SWIG_3(Vertex.getCPtr(node_1), Vertex.getCPtr(node_2), Vertex.getCPtr(node_3), alpha), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The map argument is passed through to native code as an opaque pointer, and this wrapper never
  /// reads it.
  /// </summary>
  public TriFace(TriFace arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_TriFace__SWIG_4(TriFace.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriFace(TriFace arg) : this(quadariafebPINVOKE.new_TriFace__SWIG_5(TriFace.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(TriFace orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.TriFace_copy__SWIG_0(swigCPtr, TriFace.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(TriFace orig) {
    quadariafebPINVOKE.TriFace_copy__SWIG_1(swigCPtr, TriFace.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The clone is wrapped without ownership, so disposing the returned object never deletes the
  /// native copy; a zero result becomes null.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.TriFace_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.TriFace_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
  }

  /// <summary>
  /// The result wraps whatever pointer native assignment returns and does not own it, so disposing
  /// it leaves the native object in place.
  /// </summary>
  public TriFace assign(TriFace arg) {
    TriFace ret = new TriFace(quadariafebPINVOKE.TriFace_assign(swigCPtr, TriFace.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This getter and the two after it skip the pending-exception check, so any native error they
  /// record is not surfaced here.
  /// </summary>
  public virtual double characteristicLength() {
    double ret = quadariafebPINVOKE.TriFace_characteristicLength(swigCPtr);
    return ret;
  }

  public virtual double area() {
    double ret = quadariafebPINVOKE.TriFace_area(swigCPtr);
    return ret;
  }

  public virtual double alpha() {
    double ret = quadariafebPINVOKE.TriFace_alpha(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The returned vector owns its native storage, unlike the non-owning property values of
  /// TriFaceInfo.
  /// </summary>
  public virtual Vec3d edgeAlphas(TriFaceInfo info) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.TriFace_edgeAlphas(swigCPtr, TriFaceInfo.getCPtr(info)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped without ownership, so disposing the returned CooSys leaves the native system in place.
  /// </summary>
  public virtual CooSys coosys() {
    return new CooSys(quadariafebPINVOKE.TriFace_coosys(swigCPtr), false);
  }

  /// <summary>
  /// Unlike coosys, this result owns its native object, so disposing it frees that object.
  /// </summary>
  public virtual CooSys edgeCoosys(int n) {
    return new CooSys(quadariafebPINVOKE.TriFace_edgeCoosys(swigCPtr, n), true);
  }

  public virtual void addInfo(TriFaceInfo info) {
    quadariafebPINVOKE.TriFace_addInfo(swigCPtr, TriFaceInfo.getCPtr(info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__vectorT_Vec2d_t localVertexCoordinates() {
    SWIGTYPE_p_std__vectorT_Vec2d_t ret = new SWIGTYPE_p_std__vectorT_Vec2d_t(quadariafebPINVOKE.TriFace_localVertexCoordinates(swigCPtr), true);
    return ret;
  }

  public Vec3d global2barycentric(Vec3d x0) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.TriFace_global2barycentric(swigCPtr, Vec3d.getCPtr(x0)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void flipZAxis() {
    quadariafebPINVOKE.TriFace_flipZAxis(swigCPtr);
  }

  public virtual void updateCooSys() {
    quadariafebPINVOKE.TriFace_updateCooSys(swigCPtr);
  }

}

/// <summary>
/// Managed handle to a native block of per-face data, with its own ownership flag because it has no
/// wrapper base class.
/// </summary>
public class TriFaceInfo : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal TriFaceInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriFaceInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, and disposal still frees native memory when the object owns it.
  /// </summary>
  ~TriFaceInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Explicit disposal has already freed or dropped the pointer, so the finalizer is suppressed.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriFaceInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The getter returns a non-owning view, so disposing it leaves the native field intact; the
  /// setter passes the value to native code, and a null value is passed as a zero pointer.
  /// </summary>
  public VectVec3d localPos {
    set {
      quadariafebPINVOKE.TriFaceInfo_localPos_set(swigCPtr, VectVec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriFaceInfo_localPos_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new VectVec3d(cPtr, false);
    } 
  }

  public VectVec3d edgeVec {
    set {
      quadariafebPINVOKE.TriFaceInfo_edgeVec_set(swigCPtr, VectVec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriFaceInfo_edgeVec_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new VectVec3d(cPtr, false);
    } 
  }

  public VectVec3d edgeUnitVec {
    set {
      quadariafebPINVOKE.TriFaceInfo_edgeUnitVec_set(swigCPtr, VectVec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriFaceInfo_edgeUnitVec_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new VectVec3d(cPtr, false);
    } 
  }

  public VectReal edgeLength {
    set {
      quadariafebPINVOKE.TriFaceInfo_edgeLength_set(swigCPtr, VectReal.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriFaceInfo_edgeLength_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new VectReal(cPtr, false);
    } 
  }

  /// <summary>
  /// Unlike the vector-valued properties, a plain double that crosses the boundary by value.
  /// </summary>
  public double area {
    set {
      quadariafebPINVOKE.TriFaceInfo_area_set(swigCPtr, value);
    } 
    get {
      double ret = quadariafebPINVOKE.TriFaceInfo_area_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A new object's native memory is allocated here and owned by the wrapper, so Dispose or the
  /// finalizer deletes it.
  /// </summary>
  public TriFaceInfo() : this(quadariafebPINVOKE.new_TriFaceInfo(), true) {
  }

}

}
