/*
 * Declares SWIG opaque-pointer wrappers. Each class holds only a HandleRef to a native object that
 * has no managed proxy, so the binding can pass such values between native calls without exposing
 * any members. Every class repeats the same four members: an internal constructor that wraps a
 * pointer, a protected constructor that starts with a zero handle, and static getCPtr and
 * swigRelease, which turn an instance or null into the handle given to P/Invoke. None of them has
 * Dispose or a finalizer, so a wrapper never deletes the native object it points at.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Holds the native pointer for SWIGTYPE_p_std__vectorT_VecIndexes_t. Its members are the pattern
/// that each later class in this file repeats with only the type name changed.
/// </summary>
public class SWIGTYPE_p_std__vectorT_VecIndexes_t {
  /// <summary>
  /// Set once by a constructor and never reassigned. A HandleRef keeps this wrapper reachable while
  /// a P/Invoke call that receives it is still running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is ignored, so the wrapper behaves the same whatever is passed, and no ownership is
  /// recorded for the pointer.
  /// </summary>
  internal SWIGTYPE_p_std__vectorT_VecIndexes_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a subclass exist without a native object. The handle is zero and has no wrapper attached,
  /// so getCPtr on such an instance yields IntPtr.Zero.
  /// </summary>
  protected SWIGTYPE_p_std__vectorT_VecIndexes_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  /// <summary>
  /// A null argument becomes a zero handle instead of throwing, so native functions receive a null
  /// pointer for a missing value.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecIndexes_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Returns exactly what getCPtr returns. The handle is not cleared and nothing is released, so
  /// the wrapper stays usable after this call.
  /// </summary>
  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_VecIndexes_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same four members for SWIGTYPE_p_std__vectorT_VecReal12_t: it wraps the pointer and never frees
/// it.
/// </summary>
public class SWIGTYPE_p_std__vectorT_VecReal12_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_VecReal12_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_VecReal12_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecReal12_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_VecReal12_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_std__vectorT_VecReal3_t. A null instance maps to a zero handle.
/// </summary>
public class SWIGTYPE_p_std__vectorT_VecReal3_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_VecReal3_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_VecReal3_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecReal3_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_VecReal3_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_std__vectorT_VecReal6_t, with no ownership tracking.
/// </summary>
public class SWIGTYPE_p_std__vectorT_VecReal6_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_VecReal6_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_VecReal6_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecReal6_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_VecReal6_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_std__vectorT_VecReal_t. swigRelease leaves the handle in place.
/// </summary>
public class SWIGTYPE_p_std__vectorT_VecReal_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_VecReal_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_VecReal_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecReal_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_VecReal_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_time_t, an opaque handle passed to and from native calls.
/// </summary>
public class SWIGTYPE_p_time_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_time_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_time_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_time_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_time_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_ublas__matrix_columnT_MatReal_t. The wrapper carries no data beyond
/// the pointer.
/// </summary>
public class SWIGTYPE_p_ublas__matrix_columnT_MatReal_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ublas__matrix_columnT_MatReal_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ublas__matrix_columnT_MatReal_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ublas__matrix_columnT_MatReal_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_ublas__matrix_columnT_MatReal_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_UniqueVecConstraint, with nothing disposed on collection.
/// </summary>
public class SWIGTYPE_p_UniqueVecConstraint {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_UniqueVecConstraint(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_UniqueVecConstraint() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_UniqueVecConstraint obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_UniqueVecConstraint obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_Vec2d. futureUse is again ignored.
/// </summary>
public class SWIGTYPE_p_Vec2d {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Vec2d(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Vec2d() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Vec2d obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_Vec2d obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecBoundaryState.
/// </summary>
public class SWIGTYPE_p_VecBoundaryState {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecBoundaryState(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecBoundaryState() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecBoundaryState obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecBoundaryState obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecIndexes, distinct from the std__vectorT_VecIndexes_t wrapper
/// above, so the two are not interchangeable in C#.
/// </summary>
public class SWIGTYPE_p_VecIndexes {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecIndexes(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecIndexes() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecIndexes obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecIndexes obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecReal.
/// </summary>
public class SWIGTYPE_p_VecReal {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecReal(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecReal() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecReal obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecReal obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecReal12.
/// </summary>
public class SWIGTYPE_p_VecReal12 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecReal12(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecReal12() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecReal12 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecReal12 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecReal3.
/// </summary>
public class SWIGTYPE_p_VecReal3 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecReal3(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecReal3() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecReal3 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecReal3 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecReal6.
/// </summary>
public class SWIGTYPE_p_VecReal6 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecReal6(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecReal6() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecReal6 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecReal6 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecReal8.
/// </summary>
public class SWIGTYPE_p_VecReal8 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecReal8(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecReal8() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecReal8 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecReal8 obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t. The handle is only
/// passed back to native code and is never stepped from C#.
/// </summary>
public class SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same pattern for SWIGTYPE_p_VecVecReal, the last wrapper here. It likewise never frees what it
/// points at.
/// </summary>
public class SWIGTYPE_p_VecVecReal {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecVecReal(System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecVecReal() {
    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecVecReal obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_VecVecReal obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
