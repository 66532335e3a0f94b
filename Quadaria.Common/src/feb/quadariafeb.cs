/*
 * Exposes native geometry, licensing, string, date, matrix and diagnostic functions to C# as
 * static members, each forwarding its arguments to quadariafebPINVOKE. Wrapped objects cross to
 * the native side as raw handles taken from each type's getCPtr, and native results come back
 * either as plain values or as handles wrapped in new proxy objects. After most calls the method
 * checks quadariafebPINVOKE.SWIGPendingException.Pending and rethrows what the native side
 * recorded, so an error surfaces in the caller only once the native call has returned. The class
 * keeps no state apart from static readonly fields filled once when the type is initialized.
 */
namespace feb {
using System;

/// <summary>
/// Holds only static members, so it is never instantiated for its data; every method is a thin
/// call-through with no managed computation besides casts and wrapping.
/// </summary>
public class quadariafeb {
  /// <summary>
  /// A zero handle from the native call becomes null rather than an empty Vec3d, so callers must
  /// test for null before using the result. The proxy is built with false as its second argument,
  /// unlike cross or normalize; in the SWIG proxy convention that flag says whether the wrapper
  /// owns and frees the native object.
  /// </summary>
  public static Vec3d intersect(Line3d line, Triangle3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_0(Line3d.getCPtr(line), Triangle3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Swapping argument order selects a separate native entry point instead of reusing the overload
  /// above, so both orders reach native code directly; the null and ownership handling is the same.
  /// </summary>
  public static Vec3d intersect(Triangle3d tri, Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_1(Triangle3d.getCPtr(tri), Line3d.getCPtr(line));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d intersect(Seg3d seg, Triangle3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_2(Seg3d.getCPtr(seg), Triangle3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d intersect(Triangle3d tri, Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_3(Triangle3d.getCPtr(tri), Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The Plane3d overloads follow the same pattern: a zero handle yields null, and the returned
  /// Vec3d is wrapped with false for its ownership flag.
  /// </summary>
  public static Vec3d intersect(Line3d line, Plane3d plane) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_4(Line3d.getCPtr(line), Plane3d.getCPtr(plane));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d intersect(Plane3d plane, Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_5(Plane3d.getCPtr(plane), Line3d.getCPtr(line));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d intersect(Seg3d seg, Plane3d plane) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_6(Seg3d.getCPtr(seg), Plane3d.getCPtr(plane));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d intersect(Plane3d plane, Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.intersect__SWIG_7(Plane3d.getCPtr(plane), Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike intersect, the handle is wrapped without a zero check and with true as its ownership
  /// flag, so a VectVec3dpoi is always returned. lim_dist_2 and split_tol_2 reach native code
  /// unchanged; DEFAULT_SPLIT_TOLERANCE below is one value available to pass.
  /// </summary>
  public static VectVec3dpoi intersectSegments(Seg3d seg1, Seg3d seg2, double lim_dist_2, double split_tol_2) {
    VectVec3dpoi ret = new VectVec3dpoi(quadariafebPINVOKE.intersectSegments(Seg3d.getCPtr(seg1), Seg3d.getCPtr(seg2), lim_dist_2, split_tol_2), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Strings are marshalled in and out by the P/Invoke layer; any native error is rethrown only
  /// after the call returns, through the pending-exception check.
  /// </summary>
  public static string encode_base64(string source) {
    string ret = quadariafebPINVOKE.encode_base64(source);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string decode_base64(string source) {
    string ret = quadariafebPINVOKE.decode_base64(source);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native int is cast to LicenseType without validation; in C# an enum cast never fails, so
  /// if native code returned 7 and LicenseType had no member 7, ret would be (LicenseType)7 and
  /// Enum.IsDefined would report false.
  /// </summary>
  public static LicenseType license_type_from_string(string lic_type) {
    LicenseType ret = (LicenseType)quadariafebPINVOKE.license_type_from_string(lic_type);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each read of this property calls into native code again instead of caching, unlike the
  /// readonly fields at the end of the class.
  /// </summary>
  public static double minimum_lic_version {
    get {
      return quadariafebPINVOKE.minimum_lic_version_get();
    } 
  }

  /// <summary>
  /// The enum goes across as its underlying int, so an undefined value such as (LicenseMechanism)7
  /// is passed as 7. There is no pending-exception check here, so a native error recorded by this
  /// call is not rethrown by this method.
  /// </summary>
  public static string license_mechanism_to_string(LicenseMechanism mechanism) {
    string ret = quadariafebPINVOKE.license_mechanism_to_string((int)mechanism);
    return ret;
  }

  public static LicenseMechanism license_mechanism_from_string(string mechanism) {
    LicenseMechanism ret = (LicenseMechanism)quadariafebPINVOKE.license_mechanism_from_string(mechanism);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both time conversions work only with opaque handles; the C# side cannot read the date or time
  /// value itself and can only pass the wrapper back into other native calls.
  /// </summary>
  public static SWIGTYPE_p_time_t to_time_t(SWIGTYPE_p_boost__gregorian__date date) {
    SWIGTYPE_p_time_t ret = new SWIGTYPE_p_time_t(quadariafebPINVOKE.to_time_t(SWIGTYPE_p_boost__gregorian__date.getCPtr(date)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_boost__gregorian__date from_time_t(SWIGTYPE_p_time_t s) {
    SWIGTYPE_p_boost__gregorian__date ret = new SWIGTYPE_p_boost__gregorian__date(quadariafebPINVOKE.from_time_t(SWIGTYPE_p_time_t.getCPtr(s)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no input and, like the other calls without a pending-exception check, returns its
  /// wrapper with true as the ownership flag without looking for a recorded native error.
  /// </summary>
  public static SWIGTYPE_p_boost__gregorian__date compiled_at() {
    SWIGTYPE_p_boost__gregorian__date ret = new SWIGTYPE_p_boost__gregorian__date(quadariafebPINVOKE.compiled_at(), true);
    return ret;
  }

  public static string as_utf8(string ws) {
    string ret = quadariafebPINVOKE.as_utf8(ws);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike as_utf8, the result is an opaque handle rather than a C# string, so it can only be
  /// handed back to native functions.
  /// </summary>
  public static SWIGTYPE_p_std__u16string as_utf16(string ws) {
    SWIGTYPE_p_std__u16string ret = new SWIGTYPE_p_std__u16string(quadariafebPINVOKE.as_utf16(ws), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string widen_ascii(string ns) {
    string ret = quadariafebPINVOKE.widen_ascii(ns);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string wide_from_utf8(string ns) {
    string ret = quadariafebPINVOKE.wide_from_utf8(ns);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string wstring_info(string ws) {
    string ret = quadariafebPINVOKE.wstring_info(ws);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string without_nul(string ws) {
    string ret = quadariafebPINVOKE.without_nul(ws);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing, so any result exists only in the native matrices passed in; the four
  /// arguments are forwarded in the order c, a, beta, b.
  /// </summary>
  public static void csradd(MatSymCSR c, MatSymCSR a, double beta, MatSymCSR b) {
    quadariafebPINVOKE.csradd(MatSymCSR.getCPtr(c), MatSymCSR.getCPtr(a), beta, MatSymCSR.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_VecReal vec, string name, SWIGTYPE_p_std__ostream out_) {
    quadariafebPINVOKE.print__SWIG_0(SWIGTYPE_p_VecReal.getCPtr(vec), name, SWIGTYPE_p_std__ostream.getCPtr(out_));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shorter print overloads call their own native entry points rather than supplying defaults
  /// in C#, so any default name, stream, limit or column count is decided natively.
  /// </summary>
  public static void print(SWIGTYPE_p_VecReal vec, string name) {
    quadariafebPINVOKE.print__SWIG_1(SWIGTYPE_p_VecReal.getCPtr(vec), name);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_VecReal vec) {
    quadariafebPINVOKE.print__SWIG_2(SWIGTYPE_p_VecReal.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_MatReal mat, string name, SWIGTYPE_p_std__ostream out_, double limit, int col) {
    quadariafebPINVOKE.print__SWIG_3(SWIGTYPE_p_MatReal.getCPtr(mat), name, SWIGTYPE_p_std__ostream.getCPtr(out_), limit, col);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_MatReal mat, string name, SWIGTYPE_p_std__ostream out_, double limit) {
    quadariafebPINVOKE.print__SWIG_4(SWIGTYPE_p_MatReal.getCPtr(mat), name, SWIGTYPE_p_std__ostream.getCPtr(out_), limit);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_MatReal mat, string name, SWIGTYPE_p_std__ostream out_) {
    quadariafebPINVOKE.print__SWIG_5(SWIGTYPE_p_MatReal.getCPtr(mat), name, SWIGTYPE_p_std__ostream.getCPtr(out_));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_MatReal mat, string name) {
    quadariafebPINVOKE.print__SWIG_6(SWIGTYPE_p_MatReal.getCPtr(mat), name);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void print(SWIGTYPE_p_MatReal mat) {
    quadariafebPINVOKE.print__SWIG_7(SWIGTYPE_p_MatReal.getCPtr(mat));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Neither diagnostic call checks for a pending native exception, so anything they record is left
  /// for a later checked call to rethrow.
  /// </summary>
  public static void printMemoryDump() {
    quadariafebPINVOKE.printMemoryDump();
  }

  public static void memoryUsageTest() {
    quadariafebPINVOKE.memoryUsageTest();
  }

  /// <summary>
  /// int_to_guid does not check for a pending exception, while guid_to_int does; round-tripping a
  /// value through both is handled entirely in native code.
  /// </summary>
  public static SWIGTYPE_p_boost__uuids__uuid int_to_guid(int value) {
    SWIGTYPE_p_boost__uuids__uuid ret = new SWIGTYPE_p_boost__uuids__uuid(quadariafebPINVOKE.int_to_guid(value), true);
    return ret;
  }

  public static int guid_to_int(SWIGTYPE_p_boost__uuids__uuid u) {
    int ret = quadariafebPINVOKE.guid_to_int(SWIGTYPE_p_boost__uuids__uuid.getCPtr(u));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double squared_distance(Vec3d vec1, Vec3d vec2) {
    double ret = quadariafebPINVOKE.squared_distance(Vec3d.getCPtr(vec1), Vec3d.getCPtr(vec2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// dot and the norms return plain doubles, while cross and normalize wrap new Vec3d handles with
  /// true as the ownership flag, the opposite of the intersect results.
  /// </summary>
  public static double dot(Vec3d a, Vec3d b) {
    double ret = quadariafebPINVOKE.dot(Vec3d.getCPtr(a), Vec3d.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d cross(Vec3d a, Vec3d b) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.cross(Vec3d.getCPtr(a), Vec3d.getCPtr(b)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vec3d normalize(Vec3d v) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.normalize(Vec3d.getCPtr(v)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double norm1(Vec3d v) {
    double ret = quadariafebPINVOKE.norm1(Vec3d.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double norm2(Vec3d v) {
    double ret = quadariafebPINVOKE.norm2(Vec3d.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three-angle and one-angle overloads return different opaque types, Mat33_LocGlo and Mat33,
  /// so their results cannot be used interchangeably.
  /// </summary>
  public static SWIGTYPE_p_Mat33_LocGlo rotationMatrix(double phix, double phiy, double phiz) {
    SWIGTYPE_p_Mat33_LocGlo ret = new SWIGTYPE_p_Mat33_LocGlo(quadariafebPINVOKE.rotationMatrix__SWIG_0(phix, phiy, phiz), true);
    return ret;
  }

  public static SWIGTYPE_p_Mat33 rotationMatrix(double phix) {
    SWIGTYPE_p_Mat33 ret = new SWIGTYPE_p_Mat33(quadariafebPINVOKE.rotationMatrix__SWIG_1(phix), true);
    return ret;
  }

  /// <summary>
  /// These integer values are fetched from native code on every read, the same as
  /// minimum_lic_version.
  /// </summary>
  public static int all_loadcases {
    get {
      return quadariafebPINVOKE.all_loadcases_get();
    } 
  }

  public static int MAX_NUM_INTERSECTIONS {
    get {
      return quadariafebPINVOKE.MAX_NUM_INTERSECTIONS_get();
    } 
  }

  public static int NO_EXCENTRICITY {
    get {
      return quadariafebPINVOKE.NO_EXCENTRICITY_get();
    } 
  }

  /// <summary>
  /// The vector of shared pointers is passed only as an opaque handle; the returned
  /// VectVec3dProjector is wrapped with true as its ownership flag and is never null.
  /// </summary>
  public static VectVec3dProjector getProjectors(SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t disp_targets) {
    VectVec3dProjector ret = new VectVec3dProjector(quadariafebPINVOKE.getProjectors(SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t.getCPtr(disp_targets)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These fields are read once during static initialization of the class; any later change on the
  /// native side is not seen here, whereas the property getters above query native code on each
  /// access.
  /// </summary>
  public readonly static double M_PI = quadariafebPINVOKE.M_PI_get();
  public readonly static int N_DIMS = quadariafebPINVOKE.N_DIMS_get();
  public readonly static double K_LIMIT_BJ_REAL = quadariafebPINVOKE.K_LIMIT_BJ_REAL_get();
  public readonly static double VERY_SMALL_NUM = quadariafebPINVOKE.VERY_SMALL_NUM_get();
  public readonly static double SMALL_NUM = quadariafebPINVOKE.SMALL_NUM_get();
  public readonly static double SMALL_NUM3 = quadariafebPINVOKE.SMALL_NUM3_get();
  public readonly static double DEFAULT_SPLIT_TOLERANCE = quadariafebPINVOKE.DEFAULT_SPLIT_TOLERANCE_get();
  public readonly static double ABS_BEAM_LENGTH_LIMIT = quadariafebPINVOKE.ABS_BEAM_LENGTH_LIMIT_get();
  public readonly static double REL_BEAM_LENGTH_LIMIT = quadariafebPINVOKE.REL_BEAM_LENGTH_LIMIT_get();
  public readonly static int TRIALVERSION_MAX_BEAMS = quadariafebPINVOKE.TRIALVERSION_MAX_BEAMS_get();
  public readonly static int TRIALVERSION_MAX_SHELLS = quadariafebPINVOKE.TRIALVERSION_MAX_SHELLS_get();
}
}
