/*
 * Wraps a native spring element so .NET code can create it, copy it, and query its results through
 * the ElementStraightLine hierarchy. Each wrapper holds a HandleRef to the native object, plus the
 * inherited swigCMemOwn flag that decides whether Dispose deletes that object. Constructors always
 * create owning wrappers. The wrappers returned by assign, clone, crosec, dofInfo, interiorState
 * and the state-pointer methods are non-owning. Many methods pass swigCPtr to a quadariafebPINVOKE
 * entry point and then check SWIGPendingException, which rethrows in .NET any exception the native
 * side recorded. Dispose deletes the native object at most once and zeroes the handle.
 */
namespace feb {

public class Spring3D : ElementStraightLine {
  /// <summary>
  /// Typed handle to the native Spring3D object, kept apart from the base class's upcast pointer.
  /// HandleRef keeps this wrapper reachable until a P/Invoke call that receives it has returned, so
  /// the wrapper cannot be finalized and the object deleted mid-call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by Spring3D_SWIGUpcast, so base members use the
  /// ElementStraightLine view while this class keeps the raw Spring3D pointer. cMemoryOwn is stored
  /// in the base and read by Dispose and swigRelease.
  /// </summary>
  internal Spring3D(global::System.IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Spring3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native side receives a null pointer instead of a
  /// NullReferenceException being thrown here.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Spring3D obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller. It throws ApplicationException if this
  /// wrapper does not own the object. Otherwise it saves the handle and clears swigCMemOwn before
  /// calling Dispose, so Dispose only zeroes the handle and does not delete; the saved handle still
  /// points at the live object. A null argument yields a zero handle.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef swigRelease(Spring3D obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock serializes concurrent Dispose calls on the same wrapper. The zero-handle test makes a
  /// second call a no-op for the native side. The ownership flag is cleared before delete_Spring3D
  /// runs, so no later path can delete the object again. base.Dispose runs on every call, even when
  /// the handle was already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Spring3D(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each overload calls its own numbered native constructor, and the resulting wrapper owns the
  /// object. Trailing arguments drop off right to left across this group: ecce_k, then ecce_i,
  /// lc_num and theta, down to the three-argument form below. The pending-exception check runs
  /// after the wrapper exists, so if the native constructor failed, the exception surfaces here.
  /// </summary>
  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Spring3D__SWIG_1(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Spring3D__SWIG_2(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double theta, int lc_num) : this(quadariafebPINVOKE.new_Spring3D__SWIG_3(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double theta) : this(quadariafebPINVOKE.new_Spring3D__SWIG_4(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props) : this(quadariafebPINVOKE.new_Spring3D__SWIG_5(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same reduction sequence as the first group, but with an explicit Vec3d dir after props; the
  /// shortest form in this group ends at dir.
  /// </summary>
  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, Vec3d dir, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Spring3D__SWIG_6(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, Vec3d dir, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Spring3D__SWIG_7(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, Vec3d dir, double theta, int lc_num) : this(quadariafebPINVOKE.new_Spring3D__SWIG_8(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, Vec3d dir, double theta) : this(quadariafebPINVOKE.new_Spring3D__SWIG_9(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), Vec3d.getCPtr(dir), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, Vec3d dir) : this(quadariafebPINVOKE.new_Spring3D__SWIG_10(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), Vec3d.getCPtr(dir)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same sequence with the direction given as three scalar components; here theta is the last
  /// argument that can be dropped, so the shortest form still requires it.
  /// </summary>
  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Spring3D__SWIG_11(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Spring3D__SWIG_12(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double dir_x, double dir_y, double dir_z, double theta, int lc_num) : this(quadariafebPINVOKE.new_Spring3D__SWIG_13(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Node node_i, Node node_k, Spring3DCroSec props, double dir_x, double dir_y, double dir_z, double theta) : this(quadariafebPINVOKE.new_Spring3D__SWIG_14(Node.getCPtr(node_i), Node.getCPtr(node_k), Spring3DCroSec.getCPtr(props), dir_x, dir_y, dir_z, theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the cross-section as props_ind, looked up through model, rather than as a Spring3DCroSec
  /// object. Arguments drop off right to left down to theta, which every overload in this group
  /// requires.
  /// </summary>
  public Spring3D(Model model, Node node_i, Node node_k, int props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Spring3D__SWIG_15(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Model model, Node node_i, Node node_k, int props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Spring3D__SWIG_16(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Model model, Node node_i, Node node_k, int props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num) : this(quadariafebPINVOKE.new_Spring3D__SWIG_17(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, dir_x, dir_y, dir_z, theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Model model, Node node_i, Node node_k, int props_ind, double dir_x, double dir_y, double dir_z, double theta) : this(quadariafebPINVOKE.new_Spring3D__SWIG_18(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, dir_x, dir_y, dir_z, theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy constructor that also receives mapDict, the map of pointers passed to the clone
  /// and copy variants as well.
  /// </summary>
  public Spring3D(Spring3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Spring3D__SWIG_19(Spring3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Plain native copy of arg; the new wrapper owns the copy.
  /// </summary>
  public Spring3D(Spring3D arg) : this(quadariafebPINVOKE.new_Spring3D__SWIG_20(Spring3D.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Performs native assignment of arg into this object. The returned wrapper is non-owning, so
  /// disposing it never deletes the native object it points to.
  /// </summary>
  public Spring3D assign(Spring3D arg) {
    Spring3D ret = new Spring3D(quadariafebPINVOKE.Spring3D_assign(swigCPtr, Spring3D.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone becomes null. Otherwise the clone is wrapped with
  /// ownership false, so disposing the returned wrapper does not delete the clone. Unlike copy,
  /// this method does not check for a pending exception.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == global::System.IntPtr.Zero) ? null : new Spring3D(cPtr, false);
  }

  /// <summary>
  /// Same as the mapDict overload but calls the native clone that takes no map.
  /// </summary>
  public override DeepCloneable clone() {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_clone__SWIG_1(swigCPtr);
    return (cPtr == global::System.IntPtr.Zero) ? null : new Spring3D(cPtr, false);
  }

  /// <summary>
  /// Copies native state from orig into this object. orig is passed through the Element handle, so
  /// any Element wrapper is accepted at this level, and any type mismatch is left to the native
  /// code.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Spring3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Variant without mapDict; like the overload above, it checks for a pending exception after the
  /// native call.
  /// </summary>
  public override void copy(Element orig) {
    quadariafebPINVOKE.Spring3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This and the next two count queries return the native integer directly, with no
  /// pending-exception check.
  /// </summary>
  public virtual int nDofsGlobalPerNode() {
    return quadariafebPINVOKE.Spring3D_nDofsGlobalPerNode(swigCPtr);
  }

  public virtual int nDofsLocalPerNode() {
    return quadariafebPINVOKE.Spring3D_nDofsLocalPerNode(swigCPtr);
  }

  public virtual int nTranslationalDofsPerNode() {
    return quadariafebPINVOKE.Spring3D_nTranslationalDofsPerNode(swigCPtr);
  }

  /// <summary>
  /// Wraps an opaque DofInfoElem pointer without taking ownership; the data stays owned on the
  /// native side.
  /// </summary>
  public override SWIGTYPE_p_DofInfoElem dofInfo() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.Spring3D_dofInfo(swigCPtr), false);
  }

  /// <summary>
  /// volume and weight below forward straight to native code, with no exception check.
  /// </summary>
  public override double volume() {
    return quadariafebPINVOKE.Spring3D_volume(swigCPtr);
  }

  public override double weight() {
    return quadariafebPINVOKE.Spring3D_weight(swigCPtr);
  }

  /// <summary>
  /// pos is the location along the element and lc selects the load case. A zero pointer becomes
  /// null. The PointState wrapper is non-owning, and it is built before the exception check, so it
  /// is discarded if the native call recorded an error.
  /// </summary>
  public override PointState interiorState(Model model, int lc, double pos, bool with_eccentricity) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_interiorState__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == global::System.IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as above with with_eccentricity omitted, so the native default for that flag applies.
  /// </summary>
  public override PointState interiorState(Model model, int lc, double pos) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_interiorState__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == global::System.IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike interiorState, the returned vector wrapper owns its native storage, so disposing it
  /// frees the vector. lc and pos are handed over as native vectors, and how they pair up is
  /// decided on the native side.
  /// </summary>
  public override VectPointState interiorStates(Model model, VectIndexes lc, VectReal pos, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Spring3D_interiorStates__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc), VectReal.getCPtr(pos), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload without with_eccentricity; the result is likewise owning.
  /// </summary>
  public override VectPointState interiorStates(Model model, VectIndexes lc, VectReal pos) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Spring3D_interiorStates__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning vector of global deflections, one Vec3d per entry produced natively for the
  /// positions in pos under load case lc.
  /// </summary>
  public override VectVec3d deflection_global(Model model, VectReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Spring3D_deflection_global__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as above without lc, leaving the load case to the native default.
  /// </summary>
  public override VectVec3d deflection_global(Model model, VectReal pos) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Spring3D_deflection_global__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// With a position vector, the result is a per-position VectStrain; without pos, the next two
  /// overloads return a single CroSecStrain. Every result here is owning.
  /// </summary>
  public override VectStrain strain(Model model, VectReal pos, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Spring3D_strain__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(Model model, VectReal pos) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Spring3D_strain__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Strain for load case lc as one CroSecStrain rather than a per-position vector.
  /// </summary>
  public override CroSecStrain strain(Model model, int lc) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Spring3D_strain__SWIG_2(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Form with neither positions nor load case, so the native defaults decide both.
  /// </summary>
  public override CroSecStrain strain(Model model) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Spring3D_strain__SWIG_3(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning Vec3d for the point at pos on the element axis. with_ecce selects whether
  /// eccentricity is included. There is no exception check.
  /// </summary>
  public override Vec3d pointOnAxis(double pos, bool with_ecce) {
    return new Vec3d(quadariafebPINVOKE.Spring3D_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
  }

  /// <summary>
  /// Overload without with_ecce, so the native default for eccentricity applies.
  /// </summary>
  public override Vec3d pointOnAxis(double pos) {
    return new Vec3d(quadariafebPINVOKE.Spring3D_pointOnAxis__SWIG_1(swigCPtr, pos), true);
  }

  /// <summary>
  /// Although the declared return type is ElementCroSec, the result is always wrapped as a
  /// non-owning Spring3DCroSec, with no zero-pointer test.
  /// </summary>
  public override ElementCroSec crosec() {
    return new Spring3DCroSec(quadariafebPINVOKE.Spring3D_crosec__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// Passes p's handle to native code and wraps the returned pointer as a non-owning
  /// Spring3DCroSec. Any type mismatch in p is reported through the pending-exception check.
  /// </summary>
  public override ElementCroSec crosec(ElementCroSec p) {
    Spring3DCroSec ret = new Spring3DCroSec(quadariafebPINVOKE.Spring3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Visitor dispatch happens entirely in native code; any exception raised by v there is rethrown
  /// here.
  /// </summary>
  public override void accept(ElementVisitor v) {
    quadariafebPINVOKE.Spring3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards to native code to get an integer type identifier for this object.
  /// </summary>
  public override int SWIG_typeid() {
    return quadariafebPINVOKE.Spring3D_SWIG_typeid(swigCPtr);
  }

  /// <summary>
  /// Looks up this element's state inside model_state. A zero pointer becomes null. Otherwise the
  /// Spring3DState wrapper is non-owning, so the state's lifetime follows model_state on the native
  /// side.
  /// </summary>
  public override ElementState state_pointer(ModelState model_state) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    Spring3DState ret = (cPtr == global::System.IntPtr.Zero) ? null : new Spring3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same lookup as state_pointer through the native const accessor; the null and ownership
  /// handling are identical.
  /// </summary>
  public override ElementState const_state_pointer(ModelState model_state) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.Spring3D_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    Spring3DState ret = (cPtr == global::System.IntPtr.Zero) ? null : new Spring3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
