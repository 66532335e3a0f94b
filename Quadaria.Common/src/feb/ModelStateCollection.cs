/*
 * Wraps a native collection of model states using the same ownership and disposal scheme as the
 * single state wrapper: a native handle, an ownership flag, and pending-exception checks that
 * rethrow native errors after calls. The collection is filled either by init, from a context plus
 * a state count or a load case combination, or by push_back, and it is emptied by clear. The clone
 * variants return non-owning wrappers. Displacement queries take a node index with load case
 * factors, optionally a projector, and return either a Vec3d the caller owns or a double.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ModelStateCollection : DeepCloneable {
  /// <summary>
  /// Pointer to the native collection, held in a HandleRef so this wrapper stays reachable during
  /// each native call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the upcast pointer while swigCPtr keeps the original; cMemoryOwn controls
  /// whether Dispose deletes the native collection.
  /// </summary>
  internal ModelStateCollection(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ModelStateCollection_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle, which native code receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ModelStateCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives up ownership: the flag is cleared before Dispose so nothing is deleted, and the saved
  /// handle is returned; throws if this wrapper does not own the collection.
  /// </summary>
  internal static HandleRef swigRelease(ModelStateCollection obj) {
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
  /// Deletes the native collection at most once, under the lock, and only when owned; the zeroed
  /// handle makes repeated calls harmless.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ModelStateCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Allocates an empty native collection owned by this wrapper.
  /// </summary>
  public ModelStateCollection() : this(quadariafebPINVOKE.new_ModelStateCollection__SWIG_0(), true) {
  }

  /// <summary>
  /// Copy constructor that also hands mapDict to native code; both arguments pass through getCPtr,
  /// so null becomes a null pointer.
  /// </summary>
  public ModelStateCollection(ModelStateCollection arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_ModelStateCollection__SWIG_1(ModelStateCollection.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelStateCollection(ModelStateCollection arg) : this(quadariafebPINVOKE.new_ModelStateCollection__SWIG_2(ModelStateCollection.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelStateCollection assign(ModelStateCollection arg) {
    // Returns a non-owning wrapper around the native result; disposing it frees nothing.
    ModelStateCollection ret = new ModelStateCollection(quadariafebPINVOKE.ModelStateCollection_assign(swigCPtr, ModelStateCollection.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Clone overloads and deepclone map a zero native pointer to null and otherwise wrap the result
  /// with ownership false.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.ModelStateCollection_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ModelStateCollection(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.ModelStateCollection_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ModelStateCollection(cPtr, false);
  }

  public override DeepCloneable deepclone() {
    IntPtr cPtr = quadariafebPINVOKE.ModelStateCollection_deepclone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ModelStateCollection(cPtr, false);
  }

  /// <summary>
  /// Unlike the overrides above, this returns the concrete collection type, so no cast is needed.
  /// </summary>
  public ModelStateCollection shallow_clone() {
    IntPtr cPtr = quadariafebPINVOKE.ModelStateCollection_shallow_clone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ModelStateCollection(cPtr, false);
  }

  /// <summary>
  /// Copies orig into this native collection; the mapDict overload forwards the map as well, and
  /// any native error is rethrown afterwards.
  /// </summary>
  public virtual void copy(ModelStateCollection orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.ModelStateCollection_copy__SWIG_0(swigCPtr, ModelStateCollection.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(ModelStateCollection orig) {
    quadariafebPINVOKE.ModelStateCollection_copy__SWIG_1(swigCPtr, ModelStateCollection.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the count from native code on every call; nothing is cached on the managed side.
  /// </summary>
  public int size() {
    int ret = quadariafebPINVOKE.ModelStateCollection_size(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the native integer result after rethrowing any pending native error; the overload
  /// below builds the collection from a load case combination instead of a count.
  /// </summary>
  public int init(CalculationContext context, int nstates) {
    int ret = quadariafebPINVOKE.ModelStateCollection_init__SWIG_0(swigCPtr, CalculationContext.getCPtr(context), nstates);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int init(CalculationContext context, LoadCaseCombination lc_combination) {
    int ret = quadariafebPINVOKE.ModelStateCollection_init__SWIG_1(swigCPtr, CalculationContext.getCPtr(context), LoadCaseCombination.getCPtr(lc_combination));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the handle of state is passed; the managed wrapper's ownership flag is left unchanged.
  /// </summary>
  public void push_back(ModelState state) {
    quadariafebPINVOKE.ModelStateCollection_push_back(swigCPtr, ModelState.getCPtr(state));
  }

  public void clear() {
    quadariafebPINVOKE.ModelStateCollection_clear(swigCPtr);
  }

  /// <summary>
  /// Returns a non-owning view of the native shared-pointer vector of states.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t model_states() {
    SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t ret = new SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t(quadariafebPINVOKE.ModelStateCollection_model_states(swigCPtr), false);
    return ret;
  }

  public Vec3d nodalDisplacement(int node_ind, VectReal lc_fac) {
    // The Vec3d is wrapped with ownership true, unlike the accessors above, so the caller owns it
    // and disposing it frees the native vector.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.ModelStateCollection_nodalDisplacement__SWIG_0(swigCPtr, node_ind, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same query with a projector applied on the native side.
  /// </summary>
  public Vec3d nodalDisplacement(int node_ind, VectReal lc_fac, Vec3dProjector projector) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.ModelStateCollection_nodalDisplacement__SWIG_1(swigCPtr, node_ind, VectReal.getCPtr(lc_fac), Vec3dProjector.getCPtr(projector)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a single load case index and factor instead of a factor vector.
  /// </summary>
  public Vec3d nodalDisplacement(int node_ind, int lc, double lc_fac, Vec3dProjector projector) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.ModelStateCollection_nodalDisplacement__SWIG_2(swigCPtr, node_ind, lc, lc_fac, Vec3dProjector.getCPtr(projector)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a plain double, so no native memory is handed to the caller; the overloads mirror
  /// those of nodalDisplacement.
  /// </summary>
  public double squaredNodalDisplacement(int node_ind, VectReal lc_fac) {
    double ret = quadariafebPINVOKE.ModelStateCollection_squaredNodalDisplacement__SWIG_0(swigCPtr, node_ind, VectReal.getCPtr(lc_fac));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double squaredNodalDisplacement(int node_ind, VectReal lc_fac, Vec3dProjector projector) {
    double ret = quadariafebPINVOKE.ModelStateCollection_squaredNodalDisplacement__SWIG_1(swigCPtr, node_ind, VectReal.getCPtr(lc_fac), Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double squaredNodalDisplacement(int node_ind, int lc, double lc_fac, Vec3dProjector projector) {
    double ret = quadariafebPINVOKE.ModelStateCollection_squaredNodalDisplacement__SWIG_2(swigCPtr, node_ind, lc, lc_fac, Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int numberOfElementStates() {
    int ret = quadariafebPINVOKE.ModelStateCollection_numberOfElementStates(swigCPtr);
    return ret;
  }

  public int numberOfNodeStates() {
    int ret = quadariafebPINVOKE.ModelStateCollection_numberOfNodeStates(swigCPtr);
    return ret;
  }

  public void clearNII() {
    quadariafebPINVOKE.ModelStateCollection_clearNII(swigCPtr);
  }

  public void copyNII(ModelStateCollection other) {
    quadariafebPINVOKE.ModelStateCollection_copyNII(swigCPtr, ModelStateCollection.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The parameterless overload clears without a combination and skips the pending-exception check;
  /// the overload with lc_combination checks for and rethrows native errors.
  /// </summary>
  public void clearFintFextIteBoundaryStates() {
    quadariafebPINVOKE.ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_0(swigCPtr);
  }

  public void clearFintFextIteBoundaryStates(LoadCaseCombination lc_combination) {
    quadariafebPINVOKE.ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_1(swigCPtr, LoadCaseCombination.getCPtr(lc_combination));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
