/*
 * Wraps a native license object, reached through quadariafebPINVOKE, that loads license and key
 * files and checks a Model against a minimum license type. It also reports the license's type,
 * holder, expiry and error state. Callers obtain it through Instance(), which wraps the native
 * pointer without ownership, so disposing that wrapper never deletes the native object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class License : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public ownership flag; when it is true, the first Dispose deletes the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal License(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(License obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~License() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_License(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Values pass to and from native code as ints in declaration order, from 0 for lic_not_required
  /// to 5 for lic_developer.
  /// </summary>
  public enum LicenseType {
    lic_not_required,
    lic_free,
    lic_trial,
    lic_student,
    lic_pro,
    lic_developer
  }

  /// <summary>
  /// Each call builds a new non-owning wrapper, or returns null when native code returns a zero
  /// pointer.
  /// </summary>
  public static License Instance() {
    IntPtr cPtr = quadariafebPINVOKE.License_Instance();
    License ret = (cPtr == IntPtr.Zero) ? null : new License(cPtr, false);
    return ret;
  }

  /// <summary>
  /// A native failure while loading surfaces as a rethrown pending exception, not as a return
  /// value.
  /// </summary>
  public void loadLicense(string lic_path, string key_path) {
    quadariafebPINVOKE.License_loadLicense(swigCPtr, lic_path, key_path);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool saveMachineID(string machineIDPath) {
    bool ret = quadariafebPINVOKE.License_saveMachineID(swigCPtr, machineIDPath);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string test_withErrorMsg(Model model) {
    string ret = quadariafebPINVOKE.License_test_withErrorMsg(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void test(Model model, LicenseType min_reqirement) {
    // min_reqirement is sent as its int value; the overload below takes no minimum and calls a
    // separate native entry point.
    quadariafebPINVOKE.License_test__SWIG_0(swigCPtr, Model.getCPtr(model), (int)min_reqirement);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void test(Model model) {
    quadariafebPINVOKE.License_test__SWIG_1(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public string expir_date() {
    string ret = quadariafebPINVOKE.License_expir_date(swigCPtr);
    return ret;
  }

  public LicenseType licenseType() {
    // The native int is cast straight to LicenseType. C# allows this cast even for a value outside
    // the declared members, so nothing is checked here.
    LicenseType ret = (LicenseType)quadariafebPINVOKE.License_licenseType(swigCPtr);
    return ret;
  }

  public string licenseTypeAsString(LicenseType lic) {
    string ret = quadariafebPINVOKE.License_licenseTypeAsString(swigCPtr, (int)lic);
    return ret;
  }

  public string user_name() {
    string ret = quadariafebPINVOKE.License_user_name(swigCPtr);
    return ret;
  }

  public string user_email() {
    string ret = quadariafebPINVOKE.License_user_email(swigCPtr);
    return ret;
  }

  public bool hasExpired() {
    bool ret = quadariafebPINVOKE.License_hasExpired(swigCPtr);
    return ret;
  }

  public bool forCommercialUse() {
    bool ret = quadariafebPINVOKE.License_forCommercialUse(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Unlike loadLicense, saveMachineID and the test methods, this and the other getters never check
  /// for a pending native exception.
  /// </summary>
  public bool error_flg() {
    bool ret = quadariafebPINVOKE.License_error_flg(swigCPtr);
    return ret;
  }

  public string error_msg() {
    string ret = quadariafebPINVOKE.License_error_msg(swigCPtr);
    return ret;
  }

}

}
