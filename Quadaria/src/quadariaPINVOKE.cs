using System;
using System.Runtime.InteropServices;

/// <summary>
/// Raw P/Invoke entry points into the native "libquadaria" library. Every wrapper class reaches
/// native code only through the static members declared here.
/// </summary>
class quadariafebPINVOKE {

  /// <summary>
  /// Turns errors raised in native code into managed exceptions. Native code calls one of these
  /// delegates, which only stores an exception. The wrapper that made the call rethrows it once the
  /// call has returned.
  /// </summary>
  protected class SWIGExceptionHelper {

    public delegate void SWIGExceptionDelegate(string message);
    public delegate void SWIGExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Each delegate is held in a static field so the garbage collector keeps it alive while native
    /// code holds its function pointer. If these fields were locals, a later native error would
    /// call into a collected thunk.
    /// </summary>
    static SWIGExceptionDelegate applicationDelegate = new SWIGExceptionDelegate(SetPendingApplicationException);
    static SWIGExceptionDelegate arithmeticDelegate = new SWIGExceptionDelegate(SetPendingArithmeticException);
    static SWIGExceptionDelegate divideByZeroDelegate = new SWIGExceptionDelegate(SetPendingDivideByZeroException);
    static SWIGExceptionDelegate indexOutOfRangeDelegate = new SWIGExceptionDelegate(SetPendingIndexOutOfRangeException);
    static SWIGExceptionDelegate invalidCastDelegate = new SWIGExceptionDelegate(SetPendingInvalidCastException);
    static SWIGExceptionDelegate invalidOperationDelegate = new SWIGExceptionDelegate(SetPendingInvalidOperationException);
    static SWIGExceptionDelegate ioDelegate = new SWIGExceptionDelegate(SetPendingIOException);
    static SWIGExceptionDelegate nullReferenceDelegate = new SWIGExceptionDelegate(SetPendingNullReferenceException);
    static SWIGExceptionDelegate outOfMemoryDelegate = new SWIGExceptionDelegate(SetPendingOutOfMemoryException);
    static SWIGExceptionDelegate overflowDelegate = new SWIGExceptionDelegate(SetPendingOverflowException);
    static SWIGExceptionDelegate systemDelegate = new SWIGExceptionDelegate(SetPendingSystemException);

    /// <summary>
    /// Argument errors also carry the parameter name, so they go through a separate delegate type
    /// and a separate registration call.
    /// </summary>
    static SWIGExceptionArgumentDelegate argumentDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentException);
    static SWIGExceptionArgumentDelegate argumentNullDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentNullException);
    static SWIGExceptionArgumentDelegate argumentOutOfRangeDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// The position of each delegate in this call decides which native error kind maps to which
    /// managed exception type. Keep the order in step with the native registration function.
    /// </summary>
    [DllImport("libquadaria", EntryPoint="SWIGRegisterExceptionCallbacks_quadaria")]
    public static extern void SWIGRegisterExceptionCallbacks_quadaria(
      SWIGExceptionDelegate applicationDelegate,
      SWIGExceptionDelegate arithmeticDelegate,
      SWIGExceptionDelegate divideByZeroDelegate, 
      SWIGExceptionDelegate indexOutOfRangeDelegate, 
      SWIGExceptionDelegate invalidCastDelegate,
      SWIGExceptionDelegate invalidOperationDelegate,
      SWIGExceptionDelegate ioDelegate,
      SWIGExceptionDelegate nullReferenceDelegate,
      SWIGExceptionDelegate outOfMemoryDelegate, 
      SWIGExceptionDelegate overflowDelegate, 
      SWIGExceptionDelegate systemExceptionDelegate);

    /// <summary>
    /// The EntryPoint string, not the C# method name, selects the native symbol. The two differ in
    /// where "Argument" appears.
    /// </summary>
    [DllImport("libquadaria", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_quadaria")]
    public static extern void SWIGRegisterExceptionCallbacksArgument_quadaria(
      SWIGExceptionArgumentDelegate argumentDelegate,
      SWIGExceptionArgumentDelegate argumentNullDelegate,
      SWIGExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Each handler first takes any exception already pending on this thread and makes it the inner
    /// exception. Retrieve also clears that slot, so the following Set does not find a leftover and
    /// throw.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new System.ApplicationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingArithmeticException(string message) {
      SWIGPendingException.Set(new System.ArithmeticException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingDivideByZeroException(string message) {
      SWIGPendingException.Set(new System.DivideByZeroException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIndexOutOfRangeException(string message) {
      SWIGPendingException.Set(new System.IndexOutOfRangeException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidCastException(string message) {
      SWIGPendingException.Set(new System.InvalidCastException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidOperationException(string message) {
      SWIGPendingException.Set(new System.InvalidOperationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIOException(string message) {
      SWIGPendingException.Set(new System.IO.IOException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingNullReferenceException(string message) {
      SWIGPendingException.Set(new System.NullReferenceException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOutOfMemoryException(string message) {
      SWIGPendingException.Set(new System.OutOfMemoryException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOverflowException(string message) {
      SWIGPendingException.Set(new System.OverflowException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingSystemException(string message) {
      SWIGPendingException.Set(new System.SystemException(message, SWIGPendingException.Retrieve()));
    }

    /// <summary>
    /// ArgumentException has a constructor taking message, paramName and inner exception together,
    /// so the chain is kept here as a real inner exception.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new System.ArgumentException(message, paramName, SWIGPendingException.Retrieve()));
    }
    /// <summary>
    /// ArgumentNullException has no overload taking paramName, message and inner exception
    /// together. The earlier pending exception survives only as text appended to the message. Note
    /// that paramName comes first in this constructor.
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      System.Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new System.ArgumentNullException(paramName, message));
    }
    
    /// <summary>
    /// This works the same way as the null case: the previous pending exception is folded into the
    /// message text, and paramName goes first.
    /// </summary>
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      System.Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new System.ArgumentOutOfRangeException(paramName, message));
    }


    /// <summary>
    /// Runs once per AppDomain, the first time this helper type is used. It registers all handlers
    /// with the native side before any native call can report an error.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_quadaria(
        applicationDelegate,
        arithmeticDelegate,
        divideByZeroDelegate, 
        indexOutOfRangeDelegate, 
        invalidCastDelegate,
        invalidOperationDelegate,
        ioDelegate,
        nullReferenceDelegate,
        outOfMemoryDelegate, 
        overflowDelegate, 
        systemDelegate);

      SWIGRegisterExceptionCallbacksArgument_quadaria(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// This instance exists only to force the static constructor above to run when quadariafebPINVOKE is
  /// initialised.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// Holds at most one unthrown native error per thread. The exception slot is per thread
  /// ([ThreadStatic]). The counter is shared by all threads and is changed only under
  /// exceptionsLock.
  /// </summary>
  public class SWIGPendingException {
    [ThreadStatic]
    private static System.Exception pendingException = null;
    private static int numExceptionsPending = 0;
    private static readonly object exceptionsLock = new object();

    /// <summary>
    /// True only while the shared counter is positive and this thread has a stored exception.
    /// Wrappers test this right after a native call to decide whether to throw.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      } 
    }

    /// <summary>
    /// Set does not overwrite an unretrieved exception. It throws an ApplicationException instead,
    /// naming the missed exception in the message and carrying the new one as inner. That throw
    /// happens inside the native callback.
    /// </summary>
    public static void Set(System.Exception e) {
      lock(exceptionsLock) {
      if (pendingException != null)
        throw new System.ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns null when nothing is pending on this thread. Otherwise it clears the slot and
    /// decrements the counter, so a stored exception is handed out at most once.
    /// </summary>
    public static System.Exception Retrieve() {
      System.Exception e = null;
      lock(exceptionsLock) {
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          numExceptionsPending--;
        }
      }
      }
      return e;
    }
  }
  /// <summary>
  /// Lets native code build managed strings. The marshaller converts the native char buffer into a
  /// .NET string on entry to CreateString, so returning the argument unchanged is enough.
  /// </summary>
  public class SWIGStringHelper {

    public delegate string SWIGStringDelegate(string message);
    /// <summary>
    /// Kept in a static field for the same reason as the exception delegates: native code keeps the
    /// function pointer.
    /// </summary>
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [DllImport("libquadaria", EntryPoint="SWIGRegisterStringCallback_quadaria")]
    public static extern void SWIGRegisterStringCallback_quadaria(SWIGStringDelegate stringDelegate);

    static string CreateString(string cString) {
      return cString;
    }

    /// <summary>
    /// Registers the string callback once, the first time this helper type is used.
    /// </summary>
    static SWIGStringHelper() {
      SWIGRegisterStringCallback_quadaria(stringDelegate);
    }
  }

  /// <summary>
  /// This instance exists only to trigger the static constructor above during initialisation of
  /// quadariafebPINVOKE.
  /// </summary>
  static protected SWIGStringHelper swigStringHelper = new SWIGStringHelper();


  /// <summary>
  /// An explicit static constructor, even an empty one, stops the type from being marked
  /// beforefieldinit. The helper fields above are therefore initialised exactly on first use of any
  /// member of this class. That guarantees the callbacks are registered before the first native
  /// call.
  /// </summary>
  static quadariafebPINVOKE() {
  }


  /// <summary>
  /// new_* functions return a pointer to a freshly allocated native object. The wrapper that
  /// receives it must release it exactly once through the matching delete_* function. A suffix
  /// __SWIG_n marks one native overload; the suffix, not the argument count, picks the native
  /// symbol.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_FemMesh__SWIG_0")]
  public static extern IntPtr new_FemMesh__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_FemMesh__SWIG_1")]
  public static extern IntPtr new_FemMesh__SWIG_1(IntPtr jarg1);

  /// <summary>
  /// HandleRef keeps the owning wrapper reachable until the call returns, so its finalizer cannot
  /// free the native object during the call.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_delete_FemMesh")]
  public static extern void delete_FemMesh(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_assign")]
  public static extern IntPtr FemMesh_assign(HandleRef jarg1, IntPtr jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getZeroNdCt")]
  public static extern uint FemMesh_getZeroNdCt(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_addNode")]
  public static extern uint FemMesh_addNode(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_rmNode")]
  public static extern void FemMesh_rmNode(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getLinElemCount")]
  public static extern uint FemMesh_getLinElemCount(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getQuadElemCount")]
  public static extern uint FemMesh_getQuadElemCount(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemCount")]
  public static extern uint FemMesh_getElemCount(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_addBeam__SWIG_0")]
  public static extern void FemMesh_addBeam__SWIG_0(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5, IntPtr jarg6, uint jarg7, IntPtr jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_addBeam__SWIG_1")]
  public static extern void FemMesh_addBeam__SWIG_1(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5, IntPtr jarg6, uint jarg7, IntPtr jarg8, IntPtr jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_addQuad__SWIG_0")]
  public static extern void FemMesh_addQuad__SWIG_0(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5, uint jarg6, uint jarg7, IntPtr jarg8, uint jarg9, double jarg10, double jarg11, double jarg12, IntPtr jarg13, IntPtr jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_addQuad__SWIG_1")]
  public static extern void FemMesh_addQuad__SWIG_1(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5, uint jarg6, uint jarg7, IntPtr jarg8, uint jarg9, double jarg10, double jarg11, double jarg12, IntPtr jarg13, IntPtr jarg14, IntPtr jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemNds")]
  public static extern IntPtr FemMesh_getElemNds(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getIntForceRes")]
  public static extern IntPtr FemMesh_getIntForceRes(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemCoord")]
  public static extern IntPtr FemMesh_getElemCoord(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemKxx")]
  public static extern IntPtr FemMesh_getElemKxx(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemMxx__SWIG_0")]
  public static extern IntPtr FemMesh_getElemMxx__SWIG_0(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemMxx__SWIG_1")]
  public static extern IntPtr FemMesh_getElemMxx__SWIG_1(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemQs")]
  public static extern IntPtr FemMesh_getElemQs(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getCroSys")]
  public static extern IntPtr FemMesh_getCroSys(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getElemBcDiag")]
  public static extern IntPtr FemMesh_getElemBcDiag(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// After the element index come 22 doubles (jarg3 to jarg24), passed by value one by one rather
  /// than as an array. Their order must match the native signature exactly, because a swap still
  /// compiles.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_setElemKxx")]
  public static extern void FemMesh_setElemKxx(HandleRef jarg1, uint jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  /// <summary>
  /// This has the same layout as setElemKxx: an element index followed by 22 doubles in native
  /// order.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_setElemBcDiag")]
  public static extern void FemMesh_setElemBcDiag(HandleRef jarg1, uint jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNd")]
  public static extern IntPtr FemMesh_getNd(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNdPtr__SWIG_0")]
  public static extern IntPtr FemMesh_getNdPtr__SWIG_0(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNdPtr__SWIG_1")]
  public static extern IntPtr FemMesh_getNdPtr__SWIG_1(HandleRef jarg1, uint jarg2, uint jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNdPtr__SWIG_2")]
  public static extern IntPtr FemMesh_getNdPtr__SWIG_2(HandleRef jarg1, uint jarg2, uint jarg3, uint jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNd_pdm__SWIG_0")]
  public static extern IntPtr FemMesh_getNd_pdm__SWIG_0(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNd_pdm__SWIG_1")]
  public static extern IntPtr FemMesh_getNd_pdm__SWIG_1(HandleRef jarg1, uint jarg2, uint jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getNodeInd")]
  public static extern uint FemMesh_getNodeInd(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FemMesh_getMaxNodeInd")]
  public static extern uint FemMesh_getMaxNodeInd(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NodeManager__SWIG_0")]
  public static extern void delete_NodeManager__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NodeManager__SWIG_1")]
  public static extern void delete_NodeManager__SWIG_1(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NodeManager")]
  public static extern IntPtr new_NodeManager(uint jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ConstitutiveMaterial")]
  public static extern IntPtr new_ConstitutiveMaterial();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ConstitutiveMaterial")]
  public static extern void delete_ConstitutiveMaterial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ConstitutiveMaterial_getYoung")]
  public static extern double ConstitutiveMaterial_getYoung(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ConstitutiveMaterial_getShear")]
  public static extern double ConstitutiveMaterial_getShear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ConstitutiveMaterial_getRho")]
  public static extern double ConstitutiveMaterial_getRho(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCRST")]
  public static extern IntPtr new_Beam3DCRST(IntPtr jarg1, uint jarg2, uint jarg3, IntPtr jarg4, uint jarg5, IntPtr jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quad3DCRST")]
  public static extern IntPtr new_Quad3DCRST(IntPtr jarg1, uint jarg2, uint jarg3, uint jarg4, uint jarg5, double jarg6, double jarg7, IntPtr jarg8, uint jarg9, IntPtr jarg10, IntPtr jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCRST_setGlobalIndex")]
  public static extern void Beam3DCRST_setGlobalIndex(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quad3DCRST_setGlobalIndex")]
  public static extern void Quad3DCRST_setGlobalIndex(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AssemblyModule_getLoadCases")]
  public static extern IntPtr AssemblyModule_getLoadCases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AssemblyModule_setLoadCases")]
  public static extern void AssemblyModule_setLoadCases(HandleRef jarg1, IntPtr jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AssemblyModule_rmLoadCase")]
  public static extern void AssemblyModule_rmLoadCase(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AssemblyModule_incrementNodeInd")]
  public static extern void AssemblyModule_incrementNodeInd(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AssemblyModule_incrementEleInd")]
  public static extern void AssemblyModule_incrementEleInd(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Chunk bounds are 64-bit unsigned. Callers that narrow them to int must check the range first.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_NumberChunk_start_get")]
  public static extern ulong NumberChunk_start_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NumberChunk_start_set")]
  public static extern void NumberChunk_start_set(HandleRef jarg1, ulong jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NumberChunk_end_get")]
  public static extern ulong NumberChunk_end_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NumberChunk_end_set")]
  public static extern void NumberChunk_end_set(HandleRef jarg1, ulong jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NumberChunk__SWIG_0")]
  public static extern IntPtr new_NumberChunk__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_NumberChunk__SWIG_1")]
  public static extern IntPtr new_NumberChunk__SWIG_1(ulong jarg1, ulong jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NumberChunk")]
  public static extern void delete_NumberChunk(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AssemblyModule")]
  public static extern IntPtr new_AssemblyModule(ulong jarg1, ulong jarg2, IntPtr jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_AssemblyModule")]
  public static extern void delete_AssemblyModule(HandleRef jarg1);

  /// <summary>
  /// Converts a pointer to the derived native object into a pointer to its base part. With multiple
  /// inheritance the two addresses can differ, so the base wrapper must receive the converted
  /// pointer.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Beam_EC3_SWIGUpcast")]
  public static extern IntPtr CroSecStateImp_Plastic_Beam_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateImp_Plastic_Beam_EC3")]
  public static extern void delete_CroSecStateImp_Plastic_Beam_EC3(HandleRef jarg1);

  /// <summary>
  /// Overloads __SWIG_0 to __SWIG_4 each drop the last parameter of the previous one. Omitted
  /// values are supplied on the native side.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Beam_EC3__SWIG_0")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Beam_EC3__SWIG_0(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Beam_EC3__SWIG_1")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Beam_EC3__SWIG_1(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Beam_EC3__SWIG_2")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Beam_EC3__SWIG_2(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Beam_EC3__SWIG_3")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Beam_EC3__SWIG_3(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Beam_EC3__SWIG_4")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Beam_EC3__SWIG_4();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_0")]
  public static extern IntPtr CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_1")]
  public static extern IntPtr CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSec_I_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSec_I")]
  public static extern void delete_Beam3DCroSec_I(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_0();

  /// <summary>
  /// __SWIG_1 takes the material and 30 values, and each following overload drops one trailing
  /// argument, down to 11 values in __SWIG_20. jarg16 is the only int. All other values are
  /// doubles, so misordered arguments are not caught by the compiler.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28, double jarg29, double jarg30, double jarg31);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28, double jarg29, double jarg30);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28, double jarg29);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_13(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_14(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_15(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_16(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_17(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_18(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_19(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_20")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_20(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_21")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_21(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// This builds a new native object from an existing one. A zero handle is passed through to
  /// native code, which may report an error through the pending-exception mechanism.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_22")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_22(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_assign")]
  public static extern IntPtr Beam3DCroSec_I_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_I_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSec_I_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_copy")]
  public static extern void Beam3DCroSec_I_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_zj_pos")]
  public static extern double Beam3DCroSec_I_zj_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_zj_neg")]
  public static extern double Beam3DCroSec_I_zj_neg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_croSecClass")]
  public static extern int Beam3DCroSec_I_croSecClass(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  /// <summary>
  /// With default P/Invoke marshaling, a bool return is read as a 4-byte Win32 BOOL.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_isHollow")]
  public static extern bool Beam3DCroSec_I_isHollow(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_AABBTree")]
  public static extern void delete_AABBTree(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AABBTree__SWIG_0")]
  public static extern IntPtr new_AABBTree__SWIG_0(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AABBTree__SWIG_1")]
  public static extern IntPtr new_AABBTree__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_add__SWIG_0")]
  public static extern void AABBTree_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_add__SWIG_1")]
  public static extern void AABBTree_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_numberOfItems")]
  public static extern int AABBTree_numberOfItems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_item")]
  public static extern IntPtr AABBTree_item(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_getBoundingBox")]
  public static extern IntPtr AABBTree_getBoundingBox(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_build")]
  public static extern void AABBTree_build(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_intersect__SWIG_0")]
  public static extern void AABBTree_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_intersect__SWIG_1")]
  public static extern void AABBTree_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_intersect__SWIG_2")]
  public static extern void AABBTree_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_intersect__SWIG_3")]
  public static extern void AABBTree_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTree_intersect__SWIG_4")]
  public static extern void AABBTree_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_SWIGUpcast")]
  public static extern IntPtr AABBTreeLeaf_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_AABBTreeLeaf")]
  public static extern void delete_AABBTreeLeaf(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AABBTreeLeaf")]
  public static extern IntPtr new_AABBTreeLeaf(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_item")]
  public static extern IntPtr AABBTreeLeaf_item(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_intersect__SWIG_0")]
  public static extern void AABBTreeLeaf_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_intersect__SWIG_1")]
  public static extern void AABBTreeLeaf_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_intersect__SWIG_2")]
  public static extern void AABBTreeLeaf_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeLeaf_intersect__SWIG_3")]
  public static extern void AABBTreeLeaf_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_AABBTreeNode")]
  public static extern void delete_AABBTreeNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AABBTreeNode")]
  public static extern IntPtr new_AABBTreeNode();

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_intersect__SWIG_0")]
  public static extern void AABBTreeNode_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_intersect__SWIG_1")]
  public static extern void AABBTreeNode_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_intersect__SWIG_2")]
  public static extern void AABBTreeNode_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_intersect__SWIG_3")]
  public static extern void AABBTreeNode_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_box_set")]
  public static extern void AABBTreeNode_box_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_box_get")]
  public static extern IntPtr AABBTreeNode_box_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_leftChild_set")]
  public static extern void AABBTreeNode_leftChild_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_leftChild_get")]
  public static extern IntPtr AABBTreeNode_leftChild_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_rightChild_set")]
  public static extern void AABBTreeNode_rightChild_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABBTreeNode_rightChild_get")]
  public static extern IntPtr AABBTreeNode_rightChild_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_AABox")]
  public static extern void delete_AABox(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_AABox")]
  public static extern IntPtr new_AABox();

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_min_set")]
  public static extern void AABox_min_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_min_get")]
  public static extern IntPtr AABox_min_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_max_set")]
  public static extern void AABox_max_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_max_get")]
  public static extern IntPtr AABox_max_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_isInside")]
  public static extern bool AABox_isInside(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_add")]
  public static extern void AABox_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_AABox_intersects")]
  public static extern bool AABox_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_SWIGUpcast")]
  public static extern IntPtr ActionVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ActionVisitor")]
  public static extern void delete_ActionVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ActionVisitor__SWIG_0")]
  public static extern IntPtr new_ActionVisitor__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ActionVisitor__SWIG_1")]
  public static extern IntPtr new_ActionVisitor__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ActionVisitor__SWIG_2")]
  public static extern IntPtr new_ActionVisitor__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_disableForceComp__SWIG_0")]
  public static extern void ActionVisitor_disableForceComp__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_disableForceComp__SWIG_1")]
  public static extern void ActionVisitor_disableForceComp__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_disableForceComp__SWIG_2")]
  public static extern void ActionVisitor_disableForceComp__SWIG_2(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_getElementAction")]
  public static extern IntPtr ActionVisitor_getElementAction(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_0")]
  public static extern void ActionVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_1")]
  public static extern void ActionVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_2")]
  public static extern void ActionVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_3")]
  public static extern void ActionVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_4")]
  public static extern void ActionVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_5")]
  public static extern void ActionVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_6")]
  public static extern void ActionVisitor_visit__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_visit__SWIG_7")]
  public static extern void ActionVisitor_visit__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_nLoadCases")]
  public static extern int ActionVisitor_nLoadCases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_modelLoadCaseInd")]
  public static extern int ActionVisitor_modelLoadCaseInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ActionVisitor_loadCaseScalingFactors")]
  public static extern IntPtr ActionVisitor_loadCaseScalingFactors(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_SWIGUpcast")]
  public static extern IntPtr ArcLength_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ArcLength")]
  public static extern void delete_ArcLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_0")]
  public static extern IntPtr new_ArcLength__SWIG_0(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, int jarg6, double jarg7, bool jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_1")]
  public static extern IntPtr new_ArcLength__SWIG_1(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_2")]
  public static extern IntPtr new_ArcLength__SWIG_2(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_3")]
  public static extern IntPtr new_ArcLength__SWIG_3(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_4")]
  public static extern IntPtr new_ArcLength__SWIG_4(HandleRef jarg1, int jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_5")]
  public static extern IntPtr new_ArcLength__SWIG_5(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_6")]
  public static extern IntPtr new_ArcLength__SWIG_6(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ArcLength__SWIG_7")]
  public static extern IntPtr new_ArcLength__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_loadFactors")]
  public static extern IntPtr ArcLength_loadFactors(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_solutionInfo")]
  public static extern IntPtr ArcLength_solutionInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_initLoadFac")]
  public static extern double ArcLength_initLoadFac(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_target_equi_iter")]
  public static extern int ArcLength_target_equi_iter(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_analyze__SWIG_0")]
  public static extern int ArcLength_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_analyze__SWIG_1")]
  public static extern int ArcLength_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ArcLength_analyze__SWIG_2")]
  public static extern int ArcLength_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_BESODesigner")]
  public static extern void delete_BESODesigner(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BESODesigner")]
  public static extern IntPtr new_BESODesigner(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_add")]
  public static extern void BESODesigner_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_history")]
  public static extern IntPtr BESODesigner_history(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_numberOfHistories")]
  public static extern int BESODesigner_numberOfHistories(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_optimize")]
  public static extern int BESODesigner_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_maxDisplacement")]
  public static extern double BESODesigner_maxDisplacement(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_pilgrimStepFactor")]
  public static extern double BESODesigner_pilgrimStepFactor(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_minElemDistance")]
  public static extern double BESODesigner_minElemDistance(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_minElemWeightRatio")]
  public static extern double BESODesigner_minElemWeightRatio(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESODesigner_weightsDitribution")]
  public static extern IntPtr BESODesigner_weightsDitribution(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_BESOElem")]
  public static extern void delete_BESOElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BESOElem")]
  public static extern IntPtr new_BESOElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_isActive__SWIG_0")]
  public static extern bool BESOElem_isActive__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_isActive__SWIG_1")]
  public static extern void BESOElem_isActive__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_weight")]
  public static extern double BESOElem_weight(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_mass")]
  public static extern double BESOElem_mass(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_neighborChanged")]
  public static extern bool BESOElem_neighborChanged(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_markAsChanged")]
  public static extern void BESOElem_markAsChanged(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOElem_ind")]
  public static extern int BESOElem_ind(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_BESOGroup")]
  public static extern void delete_BESOGroup(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BESOGroup")]
  public static extern IntPtr new_BESOGroup();

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_add")]
  public static extern void BESOGroup_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_isActive__SWIG_0")]
  public static extern bool BESOGroup_isActive__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_isActive__SWIG_1")]
  public static extern bool BESOGroup_isActive__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_flipIsActive")]
  public static extern bool BESOGroup_flipIsActive(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_updateWeight")]
  public static extern void BESOGroup_updateWeight(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_weight")]
  public static extern double BESOGroup_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_volume")]
  public static extern double BESOGroup_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_init")]
  public static extern void BESOGroup_init(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_neighborChanged")]
  public static extern bool BESOGroup_neighborChanged(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_markAsChanged")]
  public static extern void BESOGroup_markAsChanged(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BESOGroup_members")]
  public static extern IntPtr BESOGroup_members(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_SWIGUpcast")]
  public static extern IntPtr Beam3D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3D")]
  public static extern void delete_Beam3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_1")]
  public static extern IntPtr new_Beam3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_2")]
  public static extern IntPtr new_Beam3D__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_3")]
  public static extern IntPtr new_Beam3D__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_4")]
  public static extern IntPtr new_Beam3D__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_5")]
  public static extern IntPtr new_Beam3D__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_6")]
  public static extern IntPtr new_Beam3D__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_7")]
  public static extern IntPtr new_Beam3D__SWIG_7(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_8")]
  public static extern IntPtr new_Beam3D__SWIG_8(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_9")]
  public static extern IntPtr new_Beam3D__SWIG_9(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, HandleRef jarg7, HandleRef jarg8, double jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_10")]
  public static extern IntPtr new_Beam3D__SWIG_10(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, HandleRef jarg7, HandleRef jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_11")]
  public static extern IntPtr new_Beam3D__SWIG_11(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, HandleRef jarg7, HandleRef jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_12")]
  public static extern IntPtr new_Beam3D__SWIG_12(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, HandleRef jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_13")]
  public static extern IntPtr new_Beam3D__SWIG_13(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_14")]
  public static extern IntPtr new_Beam3D__SWIG_14(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_15")]
  public static extern IntPtr new_Beam3D__SWIG_15(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_16")]
  public static extern IntPtr new_Beam3D__SWIG_16(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_17")]
  public static extern IntPtr new_Beam3D__SWIG_17(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D__SWIG_18")]
  public static extern IntPtr new_Beam3D__SWIG_18(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_assign")]
  public static extern IntPtr Beam3D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_clone__SWIG_0")]
  public static extern IntPtr Beam3D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_clone__SWIG_1")]
  public static extern IntPtr Beam3D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_copy__SWIG_0")]
  public static extern void Beam3D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_copy__SWIG_1")]
  public static extern void Beam3D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_dofInfo")]
  public static extern IntPtr Beam3D_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_volume")]
  public static extern double Beam3D_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_weight")]
  public static extern double Beam3D_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_weight_per_unit")]
  public static extern double Beam3D_weight_per_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_coosys_pri")]
  public static extern IntPtr Beam3D_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_maxInteriorDeflection")]
  public static extern IntPtr Beam3D_maxInteriorDeflection(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_deflection_global__SWIG_0")]
  public static extern IntPtr Beam3D_deflection_global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_deflection_global__SWIG_1")]
  public static extern IntPtr Beam3D_deflection_global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_strain__SWIG_0")]
  public static extern IntPtr Beam3D_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_strain__SWIG_1")]
  public static extern IntPtr Beam3D_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_strain__SWIG_2")]
  public static extern IntPtr Beam3D_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_strain__SWIG_3")]
  public static extern IntPtr Beam3D_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_crosec__SWIG_0")]
  public static extern IntPtr Beam3D_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_crosec__SWIG_1")]
  public static extern IntPtr Beam3D_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_accept")]
  public static extern void Beam3D_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_SWIG_typeid")]
  public static extern int Beam3D_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_state_pointer")]
  public static extern IntPtr Beam3D_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_const_state_pointer")]
  public static extern IntPtr Beam3D_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSec")]
  public static extern void delete_Beam3DCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_9(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_10(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_11(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_12(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_13(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_14(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_15(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_16(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_17(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSec__SWIG_18(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_assign")]
  public static extern IntPtr Beam3DCroSec_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSec_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_copy__SWIG_0")]
  public static extern void Beam3DCroSec_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_copy__SWIG_1")]
  public static extern void Beam3DCroSec_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_strongerThan")]
  public static extern bool Beam3DCroSec_strongerThan(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I1")]
  public static extern double Beam3DCroSec_I1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I2")]
  public static extern double Beam3DCroSec_I2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_i1")]
  public static extern double Beam3DCroSec_i1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_i2")]
  public static extern double Beam3DCroSec_i2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_A1")]
  public static extern double Beam3DCroSec_A1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_A2")]
  public static extern double Beam3DCroSec_A2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_phi0")]
  public static extern double Beam3DCroSec_phi0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_Ipp")]
  public static extern double Beam3DCroSec_Ipp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_Cw")]
  public static extern double Beam3DCroSec_Cw(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_k2")]
  public static extern double Beam3DCroSec_k2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_k1")]
  public static extern double Beam3DCroSec_k1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_accept__SWIG_0")]
  public static extern void Beam3DCroSec_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_accept__SWIG_1")]
  public static extern double Beam3DCroSec_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_loc_to_pri__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_pri_to_loc__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_1")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_1")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_2")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_2")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_3")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_3")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_4")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_4")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_5")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_5")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_6")]
  public static extern IntPtr Beam3DCroSec_loc_to_pri__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_6")]
  public static extern IntPtr Beam3DCroSec_pri_to_loc__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_loc_to_pri__SWIG_7")]
  public static extern void Beam3DCroSec_loc_to_pri__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_pri_to_loc__SWIG_7")]
  public static extern void Beam3DCroSec_pri_to_loc__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_phi_x_pri_to_loc")]
  public static extern double Beam3DCroSec_phi_x_pri_to_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSecSpace")]
  public static extern void delete_Beam3DCroSecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecSpace")]
  public static extern IntPtr new_Beam3DCroSecSpace();

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_add")]
  public static extern void Beam3DCroSecSpace_add(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_croSecs")]
  public static extern IntPtr Beam3DCroSecSpace_croSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_croSecIter__SWIG_0")]
  public static extern IntPtr Beam3DCroSecSpace_croSecIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_croSecIter__SWIG_1")]
  public static extern void Beam3DCroSecSpace_croSecIter__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_setLinearSearchIterator")]
  public static extern void Beam3DCroSecSpace_setLinearSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_setBisectionSearchIterator")]
  public static extern void Beam3DCroSecSpace_setBisectionSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecSpace_mapCroSecToUID")]
  public static extern void Beam3DCroSecSpace_mapCroSecToUID(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSecYZSymm_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSecYZSymm")]
  public static extern void delete_Beam3DCroSecYZSymm(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_13(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_14(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_15(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_16(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_17(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_18(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_19(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_20")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_20(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_21")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_21(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_22")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_22(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_23")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_23(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_24")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_24(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_25")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_25(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_26")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_26(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_27")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_27(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_28")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_28(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_29")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_29(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_30")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_30(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_31")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_31(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_32")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_32(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_33")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_33(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_34")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_34(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_35")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_35(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_36")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_36(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_37")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_37(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_38")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_38(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_39")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_39(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecYZSymm__SWIG_40")]
  public static extern IntPtr new_Beam3DCroSecYZSymm__SWIG_40(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_assign")]
  public static extern IntPtr Beam3DCroSecYZSymm_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSecYZSymm_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSecYZSymm_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_copy__SWIG_0")]
  public static extern void Beam3DCroSecYZSymm_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_copy__SWIG_1")]
  public static extern void Beam3DCroSecYZSymm_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_isHollow")]
  public static extern bool Beam3DCroSecYZSymm_isHollow(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_isIProfile")]
  public static extern bool Beam3DCroSecYZSymm_isIProfile(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_height")]
  public static extern double Beam3DCroSecYZSymm_height(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_iy")]
  public static extern double Beam3DCroSecYZSymm_iy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_iz")]
  public static extern double Beam3DCroSecYZSymm_iz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_alpha_y")]
  public static extern double Beam3DCroSecYZSymm_alpha_y(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_alpha_z")]
  public static extern double Beam3DCroSecYZSymm_alpha_z(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_alpha_LT")]
  public static extern double Beam3DCroSecYZSymm_alpha_LT(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_zg")]
  public static extern double Beam3DCroSecYZSymm_zg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Iyy")]
  public static extern double Beam3DCroSecYZSymm_Iyy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Izz")]
  public static extern double Beam3DCroSecYZSymm_Izz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Ay")]
  public static extern double Beam3DCroSecYZSymm_Ay(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Az")]
  public static extern double Beam3DCroSecYZSymm_Az(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Wely_min_abs")]
  public static extern double Beam3DCroSecYZSymm_Wely_min_abs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Wply")]
  public static extern double Beam3DCroSecYZSymm_Wply(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Welz_min_abs")]
  public static extern double Beam3DCroSecYZSymm_Welz_min_abs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Wplz")]
  public static extern double Beam3DCroSecYZSymm_Wplz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_Wt")]
  public static extern double Beam3DCroSecYZSymm_Wt(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_isCircular")]
  public static extern bool Beam3DCroSecYZSymm_isCircular(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_croSecClass")]
  public static extern int Beam3DCroSecYZSymm_croSecClass(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_accept__SWIG_0")]
  public static extern void Beam3DCroSecYZSymm_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_accept__SWIG_1")]
  public static extern double Beam3DCroSecYZSymm_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_min__SWIG_0")]
  public static extern double Beam3DCroSecYZSymm_sig_min__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_min__SWIG_1")]
  public static extern double Beam3DCroSecYZSymm_sig_min__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_min__SWIG_2")]
  public static extern double Beam3DCroSecYZSymm_sig_min__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_max__SWIG_0")]
  public static extern double Beam3DCroSecYZSymm_sig_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_max__SWIG_1")]
  public static extern double Beam3DCroSecYZSymm_sig_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_sig_max__SWIG_2")]
  public static extern double Beam3DCroSecYZSymm_sig_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_y_max__SWIG_0")]
  public static extern double Beam3DCroSecYZSymm_tau_y_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_y_max__SWIG_1")]
  public static extern double Beam3DCroSecYZSymm_tau_y_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_y_max__SWIG_2")]
  public static extern double Beam3DCroSecYZSymm_tau_y_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_z_max__SWIG_0")]
  public static extern double Beam3DCroSecYZSymm_tau_z_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_z_max__SWIG_1")]
  public static extern double Beam3DCroSecYZSymm_tau_z_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_tau_z_max__SWIG_2")]
  public static extern double Beam3DCroSecYZSymm_tau_z_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_0")]
  public static extern IntPtr Beam3DCroSecYZSymm_loc_to_pri__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_0")]
  public static extern IntPtr Beam3DCroSecYZSymm_pri_to_loc__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_1")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_1")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_2")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_2")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_3")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_3")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_4")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_4")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_5")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_5")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_6")]
  public static extern IntPtr Beam3DCroSecYZSymm_loc_to_pri__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_6")]
  public static extern IntPtr Beam3DCroSecYZSymm_pri_to_loc__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_loc_to_pri__SWIG_7")]
  public static extern void Beam3DCroSecYZSymm_loc_to_pri__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_pri_to_loc__SWIG_7")]
  public static extern void Beam3DCroSecYZSymm_pri_to_loc__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecYZSymm_phi_x_pri_to_loc")]
  public static extern double Beam3DCroSecYZSymm_phi_x_pri_to_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSecZSymm_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSecZSymm")]
  public static extern void delete_Beam3DCroSecZSymm(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_13(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_14(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_15(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_16(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_17(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_18(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_19(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_20")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_20(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_21")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_21(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSecZSymm__SWIG_22")]
  public static extern IntPtr new_Beam3DCroSecZSymm__SWIG_22(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_assign")]
  public static extern IntPtr Beam3DCroSecZSymm_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSecZSymm_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSecZSymm_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_copy__SWIG_0")]
  public static extern void Beam3DCroSecZSymm_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_copy__SWIG_1")]
  public static extern void Beam3DCroSecZSymm_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_Wely_min_abs")]
  public static extern double Beam3DCroSecZSymm_Wely_min_abs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_min__SWIG_0")]
  public static extern double Beam3DCroSecZSymm_sig_min__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_min__SWIG_1")]
  public static extern double Beam3DCroSecZSymm_sig_min__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_min__SWIG_2")]
  public static extern double Beam3DCroSecZSymm_sig_min__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_max__SWIG_0")]
  public static extern double Beam3DCroSecZSymm_sig_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_max__SWIG_1")]
  public static extern double Beam3DCroSecZSymm_sig_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSecZSymm_sig_max__SWIG_2")]
  public static extern double Beam3DCroSecZSymm_sig_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSec_CHS_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSec_CHS")]
  public static extern void delete_Beam3DCroSec_CHS(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_13(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_14(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_15(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_16(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_17(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_18(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_19(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_20")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_20(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_CHS__SWIG_21")]
  public static extern IntPtr new_Beam3DCroSec_CHS__SWIG_21(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_assign")]
  public static extern IntPtr Beam3DCroSec_CHS_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_CHS_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSec_CHS_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_copy__SWIG_0")]
  public static extern void Beam3DCroSec_CHS_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_copy__SWIG_1")]
  public static extern void Beam3DCroSec_CHS_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_croSecClass")]
  public static extern int Beam3DCroSec_CHS_croSecClass(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_isCircular")]
  public static extern bool Beam3DCroSec_CHS_isCircular(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_isHollow")]
  public static extern bool Beam3DCroSec_CHS_isHollow(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_isIProfile")]
  public static extern bool Beam3DCroSec_CHS_isIProfile(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_height")]
  public static extern double Beam3DCroSec_CHS_height(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_min__SWIG_0")]
  public static extern double Beam3DCroSec_CHS_sig_min__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_min__SWIG_1")]
  public static extern double Beam3DCroSec_CHS_sig_min__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_min__SWIG_2")]
  public static extern double Beam3DCroSec_CHS_sig_min__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_max__SWIG_0")]
  public static extern double Beam3DCroSec_CHS_sig_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_max__SWIG_1")]
  public static extern double Beam3DCroSec_CHS_sig_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_CHS_sig_max__SWIG_2")]
  public static extern double Beam3DCroSec_CHS_sig_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_copy__SWIG_0")]
  public static extern void Beam3DCroSec_I_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_copy__SWIG_1")]
  public static extern void Beam3DCroSec_I_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_isIProfile")]
  public static extern bool Beam3DCroSec_I_isIProfile(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_height")]
  public static extern double Beam3DCroSec_I_height(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_SWIGUpcast")]
  public static extern IntPtr Beam3DCroSec_RHS_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DCroSec_RHS")]
  public static extern void delete_Beam3DCroSec_RHS(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_0")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28, double jarg29, double jarg30);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28, double jarg29);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_5(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_6(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_7(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_8(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_13(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_14(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_15(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15, int jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_16(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_17(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_18(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_19(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_20")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_20(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_RHS__SWIG_21")]
  public static extern IntPtr new_Beam3DCroSec_RHS__SWIG_21(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_assign")]
  public static extern IntPtr Beam3DCroSec_RHS_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_clone__SWIG_0")]
  public static extern IntPtr Beam3DCroSec_RHS_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_clone__SWIG_1")]
  public static extern IntPtr Beam3DCroSec_RHS_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_copy__SWIG_0")]
  public static extern void Beam3DCroSec_RHS_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_copy__SWIG_1")]
  public static extern void Beam3DCroSec_RHS_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_croSecClass")]
  public static extern int Beam3DCroSec_RHS_croSecClass(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_isHollow")]
  public static extern bool Beam3DCroSec_RHS_isHollow(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_RHS_isIProfile")]
  public static extern bool Beam3DCroSec_RHS_isIProfile(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_SWIGUpcast")]
  public static extern IntPtr Beam3DLoadInfo_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DLoadInfo")]
  public static extern void delete_Beam3DLoadInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DLoadInfo__SWIG_0")]
  public static extern IntPtr new_Beam3DLoadInfo__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DLoadInfo__SWIG_1")]
  public static extern IntPtr new_Beam3DLoadInfo__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_bjy")]
  public static extern IntPtr Beam3DLoadInfo_bjy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_bjz")]
  public static extern IntPtr Beam3DLoadInfo_bjz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_bjConverged")]
  public static extern bool Beam3DLoadInfo_bjConverged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_invEIy")]
  public static extern double Beam3DLoadInfo_invEIy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_invGAz")]
  public static extern double Beam3DLoadInfo_invGAz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_invEIz")]
  public static extern double Beam3DLoadInfo_invEIz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_invGAy")]
  public static extern double Beam3DLoadInfo_invGAy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_setPos")]
  public static extern void Beam3DLoadInfo_setPos(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DLoadInfo_setPosAndCheckForBoundary")]
  public static extern void Beam3DLoadInfo_setPosAndCheckForBoundary(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_SWIGUpcast")]
  public static extern IntPtr Beam3DState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3DState")]
  public static extern void delete_Beam3DState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DState__SWIG_2")]
  public static extern IntPtr new_Beam3DState__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_nodes_count")]
  public static extern int Beam3DState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_dofs_nodal_count")]
  public static extern int Beam3DState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_force_nat_count")]
  public static extern int Beam3DState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_disp_nat_count")]
  public static extern int Beam3DState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DState_rigid_dofs_count")]
  public static extern int Beam3DState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_CSFamily_SWIGUpcast")]
  public static extern IntPtr Beam3D_CSFamily_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Beam3D_CSFamily")]
  public static extern void delete_Beam3D_CSFamily(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3D_CSFamily")]
  public static extern IntPtr new_Beam3D_CSFamily();

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_CSFamily_add__SWIG_0")]
  public static extern void Beam3D_CSFamily_add__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Beam3D_CSFamily_add__SWIG_1")]
  public static extern void Beam3D_CSFamily_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_SWIGUpcast")]
  public static extern IntPtr BoundaryCondition_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_BoundaryCondition")]
  public static extern void delete_BoundaryCondition(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BoundaryCondition__SWIG_1")]
  public static extern IntPtr new_BoundaryCondition__SWIG_1(int jarg1, int jarg2, int jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BoundaryCondition__SWIG_2")]
  public static extern IntPtr new_BoundaryCondition__SWIG_2(int jarg1, int jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BoundaryCondition__SWIG_3")]
  public static extern IntPtr new_BoundaryCondition__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_assign")]
  public static extern IntPtr BoundaryCondition_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_clone__SWIG_0")]
  public static extern IntPtr BoundaryCondition_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_clone__SWIG_1")]
  public static extern IntPtr BoundaryCondition_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_copy")]
  public static extern void BoundaryCondition_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_lcNum")]
  public static extern int BoundaryCondition_lcNum(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_node_ind")]
  public static extern int BoundaryCondition_node_ind(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_value")]
  public static extern double BoundaryCondition_value(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_dof")]
  public static extern int BoundaryCondition_dof(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_type")]
  public static extern int BoundaryCondition_type(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_updateReaction")]
  public static extern void BoundaryCondition_updateReaction(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_reaction__SWIG_0")]
  public static extern double BoundaryCondition_reaction__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_reaction__SWIG_1")]
  public static extern IntPtr BoundaryCondition_reaction__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_isActive")]
  public static extern bool BoundaryCondition_isActive(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_ind__SWIG_0")]
  public static extern int BoundaryCondition_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BoundaryCondition_ind__SWIG_1")]
  public static extern int BoundaryCondition_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Buckling_SWIGUpcast")]
  public static extern IntPtr Buckling_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Buckling")]
  public static extern void delete_Buckling(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_0")]
  public static extern IntPtr new_Buckling__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, double jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_1")]
  public static extern IntPtr new_Buckling__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, double jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_2")]
  public static extern IntPtr new_Buckling__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_3")]
  public static extern IntPtr new_Buckling__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_4")]
  public static extern IntPtr new_Buckling__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_5")]
  public static extern IntPtr new_Buckling__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, double jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_6")]
  public static extern IntPtr new_Buckling__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, double jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_7")]
  public static extern IntPtr new_Buckling__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_8")]
  public static extern IntPtr new_Buckling__SWIG_8(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_9")]
  public static extern IntPtr new_Buckling__SWIG_9(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Buckling__SWIG_10")]
  public static extern IntPtr new_Buckling__SWIG_10(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_Buckling_analyze__SWIG_0")]
  public static extern int Buckling_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Buckling_analyze__SWIG_1")]
  public static extern int Buckling_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Buckling_analyze__SWIG_2")]
  public static extern int Buckling_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Buckling_loadFactors")]
  public static extern IntPtr Buckling_loadFactors(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_BucklingLength")]
  public static extern void delete_BucklingLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_BucklingLength__SWIG_1")]
  public static extern IntPtr new_BucklingLength__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthZ__SWIG_0")]
  public static extern IntPtr BucklingLength_bklLengthZ__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthZ__SWIG_1")]
  public static extern double BucklingLength_bklLengthZ__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthY__SWIG_0")]
  public static extern IntPtr BucklingLength_bklLengthY__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthY__SWIG_1")]
  public static extern double BucklingLength_bklLengthY__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthLT__SWIG_0")]
  public static extern IntPtr BucklingLength_bklLengthLT__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_bklLengthLT__SWIG_1")]
  public static extern double BucklingLength_bklLengthLT__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_BucklingLength_zeroElementBucklingLength")]
  public static extern void BucklingLength_zeroElementBucklingLength(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSFamily")]
  public static extern void delete_CSFamily(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamily")]
  public static extern IntPtr new_CSFamily();

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_croSecIterLinear__SWIG_0")]
  public static extern IntPtr CSFamily_croSecIterLinear__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_croSecIterLinear__SWIG_1")]
  public static extern IntPtr CSFamily_croSecIterLinear__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_croSecIterBisec__SWIG_0")]
  public static extern IntPtr CSFamily_croSecIterBisec__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_croSecIterBisec__SWIG_1")]
  public static extern IntPtr CSFamily_croSecIterBisec__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_croSecItems")]
  public static extern IntPtr CSFamily_croSecItems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_add__SWIG_0")]
  public static extern void CSFamily_add__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_add__SWIG_1")]
  public static extern void CSFamily_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_size")]
  public static extern int CSFamily_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamily_setLowerBoundCroSec")]
  public static extern void CSFamily_setLowerBoundCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_SWIGUpcast")]
  public static extern IntPtr CSFamilyBisectionIterator_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSFamilyBisectionIterator")]
  public static extern void delete_CSFamilyBisectionIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyBisectionIterator__SWIG_0")]
  public static extern IntPtr new_CSFamilyBisectionIterator__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyBisectionIterator__SWIG_1")]
  public static extern IntPtr new_CSFamilyBisectionIterator__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_clone")]
  public static extern IntPtr CSFamilyBisectionIterator_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyBisectionIterator__SWIG_2")]
  public static extern IntPtr new_CSFamilyBisectionIterator__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_copy")]
  public static extern void CSFamilyBisectionIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_restart_iteration")]
  public static extern void CSFamilyBisectionIterator_restart_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_rebase_iteration")]
  public static extern void CSFamilyBisectionIterator_rebase_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_next__SWIG_0")]
  public static extern void CSFamilyBisectionIterator_next__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_next__SWIG_1")]
  public static extern void CSFamilyBisectionIterator_next__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_is_done")]
  public static extern bool CSFamilyBisectionIterator_is_done(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyBisectionIterator_is_insufficient")]
  public static extern bool CSFamilyBisectionIterator_is_insufficient(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSFamilyItem")]
  public static extern void delete_CSFamilyItem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyItem")]
  public static extern IntPtr new_CSFamilyItem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyItem_crosec_get")]
  public static extern IntPtr CSFamilyItem_crosec_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyItem_crosec_set")]
  public static extern void CSFamilyItem_crosec_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyItem_uid_set")]
  public static extern void CSFamilyItem_uid_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyItem_uid_get")]
  public static extern int CSFamilyItem_uid_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSFamilyIterator")]
  public static extern void delete_CSFamilyIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_copy")]
  public static extern void CSFamilyIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_restart_iteration")]
  public static extern void CSFamilyIterator_restart_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_rebase_iteration")]
  public static extern void CSFamilyIterator_rebase_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_next__SWIG_0")]
  public static extern void CSFamilyIterator_next__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_next__SWIG_1")]
  public static extern void CSFamilyIterator_next__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_is_insufficient")]
  public static extern bool CSFamilyIterator_is_insufficient(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyIterator_setCurrentItemTo")]
  public static extern bool CSFamilyIterator_setCurrentItemTo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_SWIGUpcast")]
  public static extern IntPtr CSFamilyLinearIterator_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSFamilyLinearIterator")]
  public static extern void delete_CSFamilyLinearIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyLinearIterator__SWIG_0")]
  public static extern IntPtr new_CSFamilyLinearIterator__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSFamilyLinearIterator__SWIG_1")]
  public static extern IntPtr new_CSFamilyLinearIterator__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_clone")]
  public static extern IntPtr CSFamilyLinearIterator_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_copy")]
  public static extern void CSFamilyLinearIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_restart_iteration")]
  public static extern void CSFamilyLinearIterator_restart_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_rebase_iteration")]
  public static extern void CSFamilyLinearIterator_rebase_iteration(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_next__SWIG_0")]
  public static extern void CSFamilyLinearIterator_next__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_next__SWIG_1")]
  public static extern void CSFamilyLinearIterator_next__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_is_done")]
  public static extern bool CSFamilyLinearIterator_is_done(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_currentItem")]
  public static extern IntPtr CSFamilyLinearIterator_currentItem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSFamilyLinearIterator_is_insufficient")]
  public static extern bool CSFamilyLinearIterator_is_insufficient(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSForceCollection")]
  public static extern void delete_CSForceCollection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_0")]
  public static extern IntPtr new_CSForceCollection__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_1")]
  public static extern IntPtr new_CSForceCollection__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_2")]
  public static extern IntPtr new_CSForceCollection__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_3")]
  public static extern IntPtr new_CSForceCollection__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_4")]
  public static extern IntPtr new_CSForceCollection__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_5")]
  public static extern IntPtr new_CSForceCollection__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_6")]
  public static extern IntPtr new_CSForceCollection__SWIG_6(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_7")]
  public static extern IntPtr new_CSForceCollection__SWIG_7(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_8")]
  public static extern IntPtr new_CSForceCollection__SWIG_8(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceCollection__SWIG_9")]
  public static extern IntPtr new_CSForceCollection__SWIG_9(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_update")]
  public static extern void CSForceCollection_update(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_const_csForceIteratorBegin__SWIG_0")]
  public static extern IntPtr CSForceCollection_const_csForceIteratorBegin__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_const_csForceIteratorEnd")]
  public static extern IntPtr CSForceCollection_const_csForceIteratorEnd(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_const_csForceIteratorBegin__SWIG_1")]
  public static extern IntPtr CSForceCollection_const_csForceIteratorBegin__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_const_csForceIteratorLast")]
  public static extern IntPtr CSForceCollection_const_csForceIteratorLast(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_const_csForceIteratorMiddle")]
  public static extern IntPtr CSForceCollection_const_csForceIteratorMiddle(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_numberOfLoadCases")]
  public static extern int CSForceCollection_numberOfLoadCases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_modelLoadCaseInd")]
  public static extern int CSForceCollection_modelLoadCaseInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_modelLoadCaseFac")]
  public static extern IntPtr CSForceCollection_modelLoadCaseFac(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_modelLoadCaseFacs")]
  public static extern IntPtr CSForceCollection_modelLoadCaseFacs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceCollection_nSamples")]
  public static extern int CSForceCollection_nSamples(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiModelLCC")]
  public static extern void delete_CSOptiModelLCC(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModelLCC__SWIG_0")]
  public static extern IntPtr new_CSOptiModelLCC__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, int jarg8, double jarg9, double jarg10, HandleRef jarg11, HandleRef jarg12, HandleRef jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModelLCC__SWIG_1")]
  public static extern IntPtr new_CSOptiModelLCC__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, int jarg8, double jarg9, double jarg10, HandleRef jarg11, HandleRef jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModelLCC__SWIG_2")]
  public static extern IntPtr new_CSOptiModelLCC__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, int jarg8, double jarg9, double jarg10, HandleRef jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModelLCC__SWIG_3")]
  public static extern IntPtr new_CSOptiModelLCC__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, int jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModelLCC__SWIG_4")]
  public static extern IntPtr new_CSOptiModelLCC__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, int jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_add")]
  public static extern void CSOptiModelLCC_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_csOptiElements")]
  public static extern IntPtr CSOptiModelLCC_csOptiElements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_optimize")]
  public static extern int CSOptiModelLCC_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_maxULSDesignIterations__SWIG_0")]
  public static extern int CSOptiModelLCC_maxULSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_maxULSDesignIterations__SWIG_1")]
  public static extern int CSOptiModelLCC_maxULSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_maxSLSDesignIterations__SWIG_0")]
  public static extern int CSOptiModelLCC_maxSLSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_maxSLSDesignIterations__SWIG_1")]
  public static extern int CSOptiModelLCC_maxSLSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_insufficientSLSCroSecElems")]
  public static extern IntPtr CSOptiModelLCC_insufficientSLSCroSecElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_insufficientULSCroSecElems")]
  public static extern IntPtr CSOptiModelLCC_insufficientULSCroSecElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_unconvergedULSCroSecElems")]
  public static extern IntPtr CSOptiModelLCC_unconvergedULSCroSecElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_disp_target_violation")]
  public static extern double CSOptiModelLCC_disp_target_violation(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_nInsufficientCroSecs")]
  public static extern uint CSOptiModelLCC_nInsufficientCroSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModelLCC_nUnconvergedCroSecs_ULS")]
  public static extern uint CSOptiModelLCC_nUnconvergedCroSecs_ULS(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CalcDetailsEC3")]
  public static extern void delete_CalcDetailsEC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_crosec_class_set")]
  public static extern void CalcDetailsEC3_crosec_class_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_crosec_class_get")]
  public static extern int CalcDetailsEC3_crosec_class_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_sample_point_ind_set")]
  public static extern void CalcDetailsEC3_sample_point_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_sample_point_ind_get")]
  public static extern int CalcDetailsEC3_sample_point_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_N_Rd_set")]
  public static extern void CalcDetailsEC3_N_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_N_Rd_get")]
  public static extern double CalcDetailsEC3_N_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Vy_Rd_set")]
  public static extern void CalcDetailsEC3_Vy_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Vy_Rd_get")]
  public static extern double CalcDetailsEC3_Vy_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Vz_Rd_set")]
  public static extern void CalcDetailsEC3_Vz_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Vz_Rd_get")]
  public static extern double CalcDetailsEC3_Vz_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mt_Rd_set")]
  public static extern void CalcDetailsEC3_Mt_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mt_Rd_get")]
  public static extern double CalcDetailsEC3_Mt_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_My_Rd_set")]
  public static extern void CalcDetailsEC3_My_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_My_Rd_get")]
  public static extern double CalcDetailsEC3_My_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mz_Rd_set")]
  public static extern void CalcDetailsEC3_Mz_Rd_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mz_Rd_get")]
  public static extern double CalcDetailsEC3_Mz_Rd_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mcr_set")]
  public static extern void CalcDetailsEC3_Mcr_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Mcr_get")]
  public static extern double CalcDetailsEC3_Mcr_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Ncr_y_set")]
  public static extern void CalcDetailsEC3_Ncr_y_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Ncr_y_get")]
  public static extern double CalcDetailsEC3_Ncr_y_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Ncr_z_set")]
  public static extern void CalcDetailsEC3_Ncr_z_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Ncr_z_get")]
  public static extern double CalcDetailsEC3_Ncr_z_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_psi_y_set")]
  public static extern void CalcDetailsEC3_psi_y_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_psi_y_get")]
  public static extern double CalcDetailsEC3_psi_y_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Cmy_set")]
  public static extern void CalcDetailsEC3_Cmy_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Cmy_get")]
  public static extern double CalcDetailsEC3_Cmy_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Cmz_set")]
  public static extern void CalcDetailsEC3_Cmz_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_Cmz_get")]
  public static extern double CalcDetailsEC3_Cmz_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_CmLT_set")]
  public static extern void CalcDetailsEC3_CmLT_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_CmLT_get")]
  public static extern double CalcDetailsEC3_CmLT_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_y_set")]
  public static extern void CalcDetailsEC3_chi_y_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_y_get")]
  public static extern double CalcDetailsEC3_chi_y_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_z_set")]
  public static extern void CalcDetailsEC3_chi_z_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_z_get")]
  public static extern double CalcDetailsEC3_chi_z_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_LT_mod_set")]
  public static extern void CalcDetailsEC3_chi_LT_mod_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_chi_LT_mod_get")]
  public static extern double CalcDetailsEC3_chi_LT_mod_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kyy_set")]
  public static extern void CalcDetailsEC3_kyy_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kyy_get")]
  public static extern double CalcDetailsEC3_kyy_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kzz_set")]
  public static extern void CalcDetailsEC3_kzz_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kzz_get")]
  public static extern double CalcDetailsEC3_kzz_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kyz_set")]
  public static extern void CalcDetailsEC3_kyz_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kyz_get")]
  public static extern double CalcDetailsEC3_kyz_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kzy_set")]
  public static extern void CalcDetailsEC3_kzy_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalcDetailsEC3_kzy_get")]
  public static extern double CalcDetailsEC3_kzy_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalcDetailsEC3")]
  public static extern IntPtr new_CalcDetailsEC3();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CalculationContext")]
  public static extern void delete_CalculationContext(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalculationContext__SWIG_0")]
  public static extern IntPtr new_CalculationContext__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalculationContext__SWIG_1")]
  public static extern IntPtr new_CalculationContext__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalculationContext__SWIG_2")]
  public static extern IntPtr new_CalculationContext__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalculationContext__SWIG_3")]
  public static extern IntPtr new_CalculationContext__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_model")]
  public static extern IntPtr CalculationContext_model(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_mapper")]
  public static extern IntPtr CalculationContext_mapper(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_solver")]
  public static extern IntPtr CalculationContext_solver(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_touch")]
  public static extern void CalculationContext_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_numEquations")]
  public static extern int CalculationContext_numEquations(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationContext_initState")]
  public static extern void CalculationContext_initState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_SWIGUpcast")]
  public static extern IntPtr CalculationFlow_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CalculationFlow")]
  public static extern void delete_CalculationFlow(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CalculationFlow")]
  public static extern IntPtr new_CalculationFlow();

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_steps")]
  public static extern IntPtr CalculationFlow_steps(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_max_displacements")]
  public static extern IntPtr CalculationFlow_max_displacements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_max_displacement_infos")]
  public static extern IntPtr CalculationFlow_max_displacement_infos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_resultant_forces")]
  public static extern IntPtr CalculationFlow_resultant_forces(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_compliances")]
  public static extern IntPtr CalculationFlow_compliances(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_try_merge")]
  public static extern bool CalculationFlow_try_merge(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_try_execute")]
  public static extern bool CalculationFlow_try_execute(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_message_info")]
  public static extern IntPtr CalculationFlow_message_info(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_load_case_inds")]
  public static extern IntPtr CalculationFlow_load_case_inds(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationFlow_triangulated_stiffness")]
  public static extern IntPtr CalculationFlow_triangulated_stiffness(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CalculationStep")]
  public static extern void delete_CalculationStep(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_max_displacements")]
  public static extern IntPtr CalculationStep_max_displacements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_max_displacement_infos")]
  public static extern IntPtr CalculationStep_max_displacement_infos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_resultant_forces")]
  public static extern IntPtr CalculationStep_resultant_forces(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_compliances")]
  public static extern IntPtr CalculationStep_compliances(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_try_merge")]
  public static extern bool CalculationStep_try_merge(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_try_execute")]
  public static extern bool CalculationStep_try_execute(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_message_info")]
  public static extern IntPtr CalculationStep_message_info(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_load_case_inds")]
  public static extern IntPtr CalculationStep_load_case_inds(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CalculationStep_triangulated_stiffness")]
  public static extern IntPtr CalculationStep_triangulated_stiffness(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CollisionAnalysis")]
  public static extern void delete_CollisionAnalysis(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CollisionAnalysis__SWIG_0")]
  public static extern IntPtr new_CollisionAnalysis__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CollisionAnalysis__SWIG_1")]
  public static extern IntPtr new_CollisionAnalysis__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CollisionAnalysis__SWIG_2")]
  public static extern IntPtr new_CollisionAnalysis__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_assign")]
  public static extern IntPtr CollisionAnalysis_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_clone__SWIG_0")]
  public static extern IntPtr CollisionAnalysis_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_clone__SWIG_1")]
  public static extern IntPtr CollisionAnalysis_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_copy")]
  public static extern void CollisionAnalysis_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_add")]
  public static extern void CollisionAnalysis_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_nCollisions__SWIG_0")]
  public static extern int CollisionAnalysis_nCollisions__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionAnalysis_nCollisions__SWIG_1")]
  public static extern int CollisionAnalysis_nCollisions__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CollisionItem")]
  public static extern void delete_CollisionItem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CollisionItem__SWIG_0")]
  public static extern IntPtr new_CollisionItem__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_CollisionItem__SWIG_1")]
  public static extern IntPtr new_CollisionItem__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_assign")]
  public static extern IntPtr CollisionItem_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_clone__SWIG_0")]
  public static extern IntPtr CollisionItem_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_clone__SWIG_1")]
  public static extern IntPtr CollisionItem_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_copy")]
  public static extern void CollisionItem_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_deepclone__SWIG_0")]
  public static extern IntPtr CollisionItem_deepclone__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_deepclone__SWIG_1")]
  public static extern IntPtr CollisionItem_deepclone__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_addTriangle")]
  public static extern void CollisionItem_addTriangle(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_CollisionItem_numberOfCollisions")]
  public static extern int CollisionItem_numberOfCollisions(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ConflictingConstraints")]
  public static extern void delete_ConflictingConstraints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ConflictingConstraints")]
  public static extern IntPtr new_ConflictingConstraints();

  [DllImport("libquadaria", EntryPoint="CSharp_ConstantElementDirectionStrategy_SWIGUpcast")]
  public static extern IntPtr ConstantElementDirectionStrategy_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ConstantElementDirectionStrategy")]
  public static extern void delete_ConstantElementDirectionStrategy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ConstantElementDirectionStrategy")]
  public static extern IntPtr new_ConstantElementDirectionStrategy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ConstantElementDirectionStrategy_elementDir")]
  public static extern IntPtr ConstantElementDirectionStrategy_elementDir(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_SWIGUpcast")]
  public static extern IntPtr CooSys_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CooSys")]
  public static extern void delete_CooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_0")]
  public static extern IntPtr new_CooSys__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_1")]
  public static extern IntPtr new_CooSys__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_2")]
  public static extern IntPtr new_CooSys__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_3")]
  public static extern IntPtr new_CooSys__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_4")]
  public static extern IntPtr new_CooSys__SWIG_4(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CooSys__SWIG_5")]
  public static extern IntPtr new_CooSys__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_assign")]
  public static extern IntPtr CooSys_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_clone__SWIG_0")]
  public static extern IntPtr CooSys_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_clone__SWIG_1")]
  public static extern IntPtr CooSys_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_copy")]
  public static extern void CooSys_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_rotated__SWIG_0")]
  public static extern IntPtr CooSys_rotated__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_rotated__SWIG_1")]
  public static extern IntPtr CooSys_rotated__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_rotated_about_local_x")]
  public static extern IntPtr CooSys_rotated_about_local_x(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_localRotationsTo")]
  public static extern IntPtr CooSys_localRotationsTo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_localZRotationTo__SWIG_0")]
  public static extern double CooSys_localZRotationTo__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_localZRotationTo__SWIG_1")]
  public static extern double CooSys_localZRotationTo__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_axis")]
  public static extern IntPtr CooSys_axis(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_t_l2g")]
  public static extern IntPtr CooSys_t_l2g(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_t_g2l")]
  public static extern IntPtr CooSys_t_g2l(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_axes")]
  public static extern IntPtr CooSys_axes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_init__SWIG_0")]
  public static extern void CooSys_init__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSys_init__SWIG_1")]
  public static extern void CooSys_init__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CooSysConst")]
  public static extern void delete_CooSysConst(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSysConst_getInstance")]
  public static extern IntPtr CooSysConst_getInstance();

  [DllImport("libquadaria", EntryPoint="CSharp_CooSysConst_limit_parallel_set")]
  public static extern void CooSysConst_limit_parallel_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CooSysConst_limit_parallel_get")]
  public static extern double CooSysConst_limit_parallel_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecDesigner")]
  public static extern void delete_CroSecDesigner(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_optimize")]
  public static extern int CroSecDesigner_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_design")]
  public static extern bool CroSecDesigner_design(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_0")]
  public static extern void CroSecDesigner_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_1")]
  public static extern void CroSecDesigner_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_2")]
  public static extern void CroSecDesigner_add__SWIG_2(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_3")]
  public static extern void CroSecDesigner_add__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_4")]
  public static extern void CroSecDesigner_add__SWIG_4(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_add__SWIG_5")]
  public static extern void CroSecDesigner_add__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_utilization__SWIG_0")]
  public static extern double CroSecDesigner_utilization__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_utilization__SWIG_1")]
  public static extern double CroSecDesigner_utilization__SWIG_1(HandleRef jarg1, int jarg2, bool jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_utilization__SWIG_2")]
  public static extern double CroSecDesigner_utilization__SWIG_2(HandleRef jarg1, HandleRef jarg2, bool jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_limitUtilization")]
  public static extern double CroSecDesigner_limitUtilization(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxULSDesignIterations__SWIG_0")]
  public static extern int CroSecDesigner_maxULSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxULSDesignIterations__SWIG_1")]
  public static extern int CroSecDesigner_maxULSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxSLSDesignIterations__SWIG_0")]
  public static extern int CroSecDesigner_maxSLSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxSLSDesignIterations__SWIG_1")]
  public static extern int CroSecDesigner_maxSLSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_nSamplePoints__SWIG_0")]
  public static extern int CroSecDesigner_nSamplePoints__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_nSamplePoints__SWIG_1")]
  public static extern int CroSecDesigner_nSamplePoints__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_crosecModelInd2PoolInd")]
  public static extern int CroSecDesigner_crosecModelInd2PoolInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_crosecElemInd2PoolInd")]
  public static extern int CroSecDesigner_crosecElemInd2PoolInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_globalStrengthFactor__SWIG_0")]
  public static extern double CroSecDesigner_globalStrengthFactor__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_globalStrengthFactor__SWIG_1")]
  public static extern double CroSecDesigner_globalStrengthFactor__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxDeformationTarget__SWIG_0")]
  public static extern double CroSecDesigner_maxDeformationTarget__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_maxDeformationTarget__SWIG_1")]
  public static extern double CroSecDesigner_maxDeformationTarget__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_setBeamCroSecForces__SWIG_0")]
  public static extern void CroSecDesigner_setBeamCroSecForces__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_setBeamCroSecForces__SWIG_1")]
  public static extern void CroSecDesigner_setBeamCroSecForces__SWIG_1(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecDesigner_ElemGrp")]
  public static extern void delete_CroSecDesigner_ElemGrp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_members_set")]
  public static extern void CroSecDesigner_ElemGrp_members_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_members_get")]
  public static extern IntPtr CroSecDesigner_ElemGrp_members_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_can_buckle_set")]
  public static extern void CroSecDesigner_ElemGrp_can_buckle_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_can_buckle_get")]
  public static extern bool CroSecDesigner_ElemGrp_can_buckle_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_opti_crosec_set")]
  public static extern void CroSecDesigner_ElemGrp_opti_crosec_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_opti_crosec_get")]
  public static extern IntPtr CroSecDesigner_ElemGrp_opti_crosec_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecDesigner_ElemGrp")]
  public static extern IntPtr new_CroSecDesigner_ElemGrp();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecDesigner_ElemGrp_checkedGroup")]
  public static extern IntPtr CroSecDesigner_ElemGrp_checkedGroup(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecFamily")]
  public static extern void delete_CroSecFamily(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecFamily")]
  public static extern IntPtr new_CroSecFamily();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_add")]
  public static extern void CroSecFamily_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_size")]
  public static extern int CroSecFamily_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_prop")]
  public static extern IntPtr CroSecFamily_prop(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_design")]
  public static extern void CroSecFamily_design(HandleRef jarg1, HandleRef jarg2, bool jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_largest")]
  public static extern IntPtr CroSecFamily_largest(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecFamily_members")]
  public static extern IntPtr CroSecFamily_members(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecState")]
  public static extern void delete_CroSecState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_assign")]
  public static extern IntPtr CroSecState_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_copy")]
  public static extern void CroSecState_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_utilization")]
  public static extern double CroSecState_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_isSufficient")]
  public static extern bool CroSecState_isSufficient(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_getElementCroSec")]
  public static extern IntPtr CroSecState_getElementCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_setElementCroSec")]
  public static extern void CroSecState_setElementCroSec(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_elems")]
  public static extern IntPtr CroSecState_elems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_accept")]
  public static extern void CroSecState_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecState_init")]
  public static extern void CroSecState_init(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateImp")]
  public static extern void delete_CroSecStateImp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_clone__SWIG_0")]
  public static extern IntPtr CroSecStateImp_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_clone__SWIG_1")]
  public static extern IntPtr CroSecStateImp_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_utilization")]
  public static extern double CroSecStateImp_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, bool jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_accept")]
  public static extern void CroSecStateImp_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_SWIGUpcast")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Beam_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateImp_LinearElastic_Beam_EC3")]
  public static extern void delete_CroSecStateImp_LinearElastic_Beam_EC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_0")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_0(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_1")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_1(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_2")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_2(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_3")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_3(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_4")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_4();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_0")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_1")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_accept")]
  public static extern void CroSecStateImp_LinearElastic_Beam_EC3_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_utilization")]
  public static extern double CroSecStateImp_LinearElastic_Beam_EC3_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, bool jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_utilization_details")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Beam_EC3_utilization_details(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Beam_EC3_calculation_details")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Beam_EC3_calculation_details(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Shell_SWIGUpcast")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Shell_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateImp_LinearElastic_Shell")]
  public static extern void delete_CroSecStateImp_LinearElastic_Shell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_LinearElastic_Shell")]
  public static extern IntPtr new_CroSecStateImp_LinearElastic_Shell();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Shell_clone__SWIG_0")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Shell_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Shell_clone__SWIG_1")]
  public static extern IntPtr CroSecStateImp_LinearElastic_Shell_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Shell_accept")]
  public static extern void CroSecStateImp_LinearElastic_Shell_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_LinearElastic_Shell_utilization")]
  public static extern double CroSecStateImp_LinearElastic_Shell_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, bool jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Shell_SWIGUpcast")]
  public static extern IntPtr CroSecStateImp_Plastic_Shell_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateImp_Plastic_Shell")]
  public static extern void delete_CroSecStateImp_Plastic_Shell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateImp_Plastic_Shell")]
  public static extern IntPtr new_CroSecStateImp_Plastic_Shell();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Shell_clone__SWIG_0")]
  public static extern IntPtr CroSecStateImp_Plastic_Shell_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Shell_clone__SWIG_1")]
  public static extern IntPtr CroSecStateImp_Plastic_Shell_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateImp_Plastic_Shell_accept")]
  public static extern void CroSecStateImp_Plastic_Shell_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateVisitor")]
  public static extern void delete_CroSecStateVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_0")]
  public static extern void CroSecStateVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_1")]
  public static extern void CroSecStateVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_2")]
  public static extern void CroSecStateVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_3")]
  public static extern void CroSecStateVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_4")]
  public static extern void CroSecStateVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_visit__SWIG_5")]
  public static extern void CroSecStateVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_SWIGUpcast")]
  public static extern IntPtr CroSecStateVisitor_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStateVisitor_EC3")]
  public static extern void delete_CroSecStateVisitor_EC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStateVisitor_EC3")]
  public static extern IntPtr new_CroSecStateVisitor_EC3();

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_util_set")]
  public static extern void CroSecStateVisitor_EC3_util_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_util_get")]
  public static extern IntPtr CroSecStateVisitor_EC3_util_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_calc_set")]
  public static extern void CroSecStateVisitor_EC3_calc_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_calc_get")]
  public static extern IntPtr CroSecStateVisitor_EC3_calc_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_0")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_1")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_2")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_3")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_4")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStateVisitor_EC3_visit__SWIG_5")]
  public static extern void CroSecStateVisitor_EC3_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecStrain")]
  public static extern void delete_CroSecStrain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStrain__SWIG_0")]
  public static extern IntPtr new_CroSecStrain__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStrain__SWIG_1")]
  public static extern IntPtr new_CroSecStrain__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStrain__SWIG_2")]
  public static extern IntPtr new_CroSecStrain__SWIG_2(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStrain__SWIG_3")]
  public static extern IntPtr new_CroSecStrain__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CroSecStrain__SWIG_4")]
  public static extern IntPtr new_CroSecStrain__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_croSecStrains")]
  public static extern IntPtr CroSecStrain_croSecStrains(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_strainAt__SWIG_0")]
  public static extern double CroSecStrain_strainAt__SWIG_0(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_strainAt__SWIG_1")]
  public static extern IntPtr CroSecStrain_strainAt__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_stressAt")]
  public static extern IntPtr CroSecStrain_stressAt(HandleRef jarg1, double jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_kapa_y")]
  public static extern double CroSecStrain_kapa_y(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_kapa_z")]
  public static extern double CroSecStrain_kapa_z(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_eps_x")]
  public static extern double CroSecStrain_eps_x(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecStrain_kapa")]
  public static extern IntPtr CroSecStrain_kapa(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecVisitor")]
  public static extern void delete_CroSecVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_visit__SWIG_0")]
  public static extern void CroSecVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_visit__SWIG_1")]
  public static extern void CroSecVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_visit__SWIG_2")]
  public static extern void CroSecVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_visit__SWIG_3")]
  public static extern void CroSecVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CroSecVisitor_Utilization")]
  public static extern void delete_CroSecVisitor_Utilization(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_Utilization_visit__SWIG_0")]
  public static extern double CroSecVisitor_Utilization_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_Utilization_visit__SWIG_1")]
  public static extern double CroSecVisitor_Utilization_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_Utilization_visit__SWIG_2")]
  public static extern double CroSecVisitor_Utilization_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CroSecVisitor_Utilization_visit__SWIG_3")]
  public static extern double CroSecVisitor_Utilization_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeepCloneable")]
  public static extern void delete_DeepCloneable(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeepCloneable_clone__SWIG_0")]
  public static extern IntPtr DeepCloneable_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeepCloneable_clone__SWIG_1")]
  public static extern IntPtr DeepCloneable_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeepCloneable_deepclone__SWIG_0")]
  public static extern IntPtr DeepCloneable_deepclone__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeepCloneable_deepclone__SWIG_1")]
  public static extern IntPtr DeepCloneable_deepclone__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeepCloneable")]
  public static extern IntPtr new_DeepCloneable();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Deform")]
  public static extern void delete_Deform(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Deform__SWIG_0")]
  public static extern IntPtr new_Deform__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Deform__SWIG_1")]
  public static extern IntPtr new_Deform__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_analyze__SWIG_0")]
  public static extern int Deform_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_analyze__SWIG_1")]
  public static extern int Deform_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_analyze__SWIG_2")]
  public static extern int Deform_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_compliance__SWIG_0")]
  public static extern double Deform_compliance__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_compliance__SWIG_1")]
  public static extern double Deform_compliance__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_compliances")]
  public static extern IntPtr Deform_compliances(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_resultant_force__SWIG_0")]
  public static extern IntPtr Deform_resultant_force__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_resultant_force__SWIG_1")]
  public static extern IntPtr Deform_resultant_force__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_resultant_forces")]
  public static extern IntPtr Deform_resultant_forces(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_deadWeight__SWIG_0")]
  public static extern double Deform_deadWeight__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_deadWeight__SWIG_1")]
  public static extern double Deform_deadWeight__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_deadWeights")]
  public static extern IntPtr Deform_deadWeights(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_touch")]
  public static extern void Deform_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_stiffness_numequ")]
  public static extern int Deform_stiffness_numequ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_nKinematicModes")]
  public static extern int Deform_nKinematicModes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_triangulated_stiffness")]
  public static extern IntPtr Deform_triangulated_stiffness(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_stiffness")]
  public static extern IntPtr Deform_stiffness(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_useInitialNII__SWIG_0")]
  public static extern bool Deform_useInitialNII__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_useInitialNII__SWIG_1")]
  public static extern bool Deform_useInitialNII__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Deform_context")]
  public static extern IntPtr Deform_context(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_SWIGUpcast")]
  public static extern IntPtr DeformBisec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformBisec")]
  public static extern void delete_DeformBisec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_0")]
  public static extern IntPtr new_DeformBisec__SWIG_0(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, double jarg6, int jarg7, bool jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_1")]
  public static extern IntPtr new_DeformBisec__SWIG_1(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, double jarg6, int jarg7, bool jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_2")]
  public static extern IntPtr new_DeformBisec__SWIG_2(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, double jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_3")]
  public static extern IntPtr new_DeformBisec__SWIG_3(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_4")]
  public static extern IntPtr new_DeformBisec__SWIG_4(HandleRef jarg1, int jarg2, double jarg3, int jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_5")]
  public static extern IntPtr new_DeformBisec__SWIG_5(HandleRef jarg1, int jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_6")]
  public static extern IntPtr new_DeformBisec__SWIG_6(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_7")]
  public static extern IntPtr new_DeformBisec__SWIG_7(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformBisec__SWIG_8")]
  public static extern IntPtr new_DeformBisec__SWIG_8(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_nLoadSteps__SWIG_0")]
  public static extern int DeformBisec_nLoadSteps__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_nLoadSteps__SWIG_1")]
  public static extern void DeformBisec_nLoadSteps__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_loadFactorTolerance__SWIG_0")]
  public static extern double DeformBisec_loadFactorTolerance__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_loadFactorTolerance__SWIG_1")]
  public static extern void DeformBisec_loadFactorTolerance__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_maxLimitIter__SWIG_0")]
  public static extern int DeformBisec_maxLimitIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_maxLimitIter__SWIG_1")]
  public static extern void DeformBisec_maxLimitIter__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_loadFactors")]
  public static extern IntPtr DeformBisec_loadFactors(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_solutionInfo")]
  public static extern IntPtr DeformBisec_solutionInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_analyze__SWIG_0")]
  public static extern int DeformBisec_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_analyze__SWIG_1")]
  public static extern int DeformBisec_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformBisec_analyze__SWIG_2")]
  public static extern int DeformBisec_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_SWIGUpcast")]
  public static extern IntPtr DeformNonLin_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformNonLin")]
  public static extern void delete_DeformNonLin(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformNonLin__SWIG_0")]
  public static extern IntPtr new_DeformNonLin__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformNonLin__SWIG_1")]
  public static extern IntPtr new_DeformNonLin__SWIG_1(HandleRef jarg1, double jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformNonLin__SWIG_2")]
  public static extern IntPtr new_DeformNonLin__SWIG_2(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformNonLin__SWIG_3")]
  public static extern IntPtr new_DeformNonLin__SWIG_3(HandleRef jarg1, double jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformNonLin__SWIG_4")]
  public static extern IntPtr new_DeformNonLin__SWIG_4(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_converged")]
  public static extern bool DeformNonLin_converged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_equiError")]
  public static extern double DeformNonLin_equiError(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_equiTol")]
  public static extern double DeformNonLin_equiTol(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_maxEquiIter")]
  public static extern int DeformNonLin_maxEquiIter(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_maxLoadInc")]
  public static extern int DeformNonLin_maxLoadInc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_nNegEigenvalues")]
  public static extern int DeformNonLin_nNegEigenvalues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformNonLin_returnAtIter")]
  public static extern void DeformNonLin_returnAtIter(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElementBeam_SWIGUpcast")]
  public static extern IntPtr DeformOptiElementBeam_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformOptiElementBeam")]
  public static extern void delete_DeformOptiElementBeam(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptiElementBeam")]
  public static extern IntPtr new_DeformOptiElementBeam(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElementShell_SWIGUpcast")]
  public static extern IntPtr DeformOptiElementShell_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformOptiElementShell")]
  public static extern void delete_DeformOptiElementShell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptiElementShell")]
  public static extern IntPtr new_DeformOptiElementShell(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_SWIGUpcast")]
  public static extern IntPtr DeformOptiElement_FamilyBased_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformOptiElement_FamilyBased")]
  public static extern void delete_DeformOptiElement_FamilyBased(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_cs_family")]
  public static extern IntPtr DeformOptiElement_FamilyBased_cs_family(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_getCroSecIterator")]
  public static extern IntPtr DeformOptiElement_FamilyBased_getCroSecIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_setCroSecIterator")]
  public static extern void DeformOptiElement_FamilyBased_setCroSecIterator(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_optiCrosecUid")]
  public static extern int DeformOptiElement_FamilyBased_optiCrosecUid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_0")]
  public static extern void DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_1")]
  public static extern void DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_optiCrosec")]
  public static extern IntPtr DeformOptiElement_FamilyBased_optiCrosec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_getState")]
  public static extern IntPtr DeformOptiElement_FamilyBased_getState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_updateState")]
  public static extern void DeformOptiElement_FamilyBased_updateState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_setState")]
  public static extern void DeformOptiElement_FamilyBased_setState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptiElement_FamilyBased_stateEquals")]
  public static extern bool DeformOptiElement_FamilyBased_stateEquals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformOptimizer")]
  public static extern void delete_DeformOptimizer(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_0")]
  public static extern IntPtr new_DeformOptimizer__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, double jarg8, double jarg9, double jarg10, HandleRef jarg11, HandleRef jarg12, HandleRef jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_1")]
  public static extern IntPtr new_DeformOptimizer__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8, int jarg9, int jarg10, int jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_2")]
  public static extern IntPtr new_DeformOptimizer__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8, int jarg9, int jarg10, int jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_3")]
  public static extern IntPtr new_DeformOptimizer__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8, int jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_4")]
  public static extern IntPtr new_DeformOptimizer__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, double jarg6, double jarg7, int jarg8, int jarg9, int jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_5")]
  public static extern IntPtr new_DeformOptimizer__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, double jarg6, double jarg7, int jarg8, int jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformOptimizer__SWIG_6")]
  public static extern IntPtr new_DeformOptimizer__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, double jarg6, double jarg7, int jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_optimize__SWIG_0")]
  public static extern IntPtr DeformOptimizer_optimize__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_optimize__SWIG_1")]
  public static extern IntPtr DeformOptimizer_optimize__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_optimize__SWIG_2")]
  public static extern IntPtr DeformOptimizer_optimize__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_optimizeCrossSections__SWIG_0")]
  public static extern void DeformOptimizer_optimizeCrossSections__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_optimizeCrossSections__SWIG_1")]
  public static extern void DeformOptimizer_optimizeCrossSections__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_add")]
  public static extern void DeformOptimizer_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_csOptiElements")]
  public static extern IntPtr DeformOptimizer_csOptiElements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_designIter__SWIG_0")]
  public static extern int DeformOptimizer_designIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_designIter__SWIG_1")]
  public static extern int DeformOptimizer_designIter__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_deformIncs__SWIG_0")]
  public static extern int DeformOptimizer_deformIncs__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_deformIncs__SWIG_1")]
  public static extern int DeformOptimizer_deformIncs__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_iterationExponent__SWIG_0")]
  public static extern double DeformOptimizer_iterationExponent__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_iterationExponent__SWIG_1")]
  public static extern double DeformOptimizer_iterationExponent__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_insufficientCroSecElems")]
  public static extern IntPtr DeformOptimizer_insufficientCroSecElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_target_violation")]
  public static extern double DeformOptimizer_target_violation(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformOptimizer_updateActiveObjectivesState")]
  public static extern IntPtr DeformOptimizer_updateActiveObjectivesState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformTarget")]
  public static extern void delete_DeformTarget(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformTarget_target")]
  public static extern double DeformTarget_target(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformTargetDisp_SWIGUpcast")]
  public static extern IntPtr DeformTargetDisp_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformTargetDisp")]
  public static extern void delete_DeformTargetDisp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformTargetDisp__SWIG_0")]
  public static extern IntPtr new_DeformTargetDisp__SWIG_0(double jarg1, double jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformTargetDisp__SWIG_1")]
  public static extern IntPtr new_DeformTargetDisp__SWIG_1(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformTargetDisp__SWIG_2")]
  public static extern IntPtr new_DeformTargetDisp__SWIG_2(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformTargetDisp_projector")]
  public static extern IntPtr DeformTargetDisp_projector(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformTargetDisp_target")]
  public static extern double DeformTargetDisp_target(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformTargetDisp_createObjectives")]
  public static extern IntPtr DeformTargetDisp_createObjectives(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThII_SWIGUpcast")]
  public static extern IntPtr DeformThII_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformThII")]
  public static extern void delete_DeformThII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_0")]
  public static extern IntPtr new_DeformThII__SWIG_0(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6, bool jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_1")]
  public static extern IntPtr new_DeformThII__SWIG_1(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6, bool jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_2")]
  public static extern IntPtr new_DeformThII__SWIG_2(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_3")]
  public static extern IntPtr new_DeformThII__SWIG_3(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_4")]
  public static extern IntPtr new_DeformThII__SWIG_4(HandleRef jarg1, int jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_5")]
  public static extern IntPtr new_DeformThII__SWIG_5(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_6")]
  public static extern IntPtr new_DeformThII__SWIG_6(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_7")]
  public static extern IntPtr new_DeformThII__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_8")]
  public static extern IntPtr new_DeformThII__SWIG_8(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6, bool jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_9")]
  public static extern IntPtr new_DeformThII__SWIG_9(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6, bool jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_10")]
  public static extern IntPtr new_DeformThII__SWIG_10(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_11")]
  public static extern IntPtr new_DeformThII__SWIG_11(HandleRef jarg1, int jarg2, double jarg3, int jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_12")]
  public static extern IntPtr new_DeformThII__SWIG_12(HandleRef jarg1, int jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_13")]
  public static extern IntPtr new_DeformThII__SWIG_13(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_14")]
  public static extern IntPtr new_DeformThII__SWIG_14(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThII__SWIG_15")]
  public static extern IntPtr new_DeformThII__SWIG_15(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThII_analyze__SWIG_0")]
  public static extern int DeformThII_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThII_analyze__SWIG_1")]
  public static extern int DeformThII_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThII_analyze__SWIG_2")]
  public static extern int DeformThII_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThII_error_flags")]
  public static extern IntPtr DeformThII_error_flags(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIIStep_SWIGUpcast")]
  public static extern IntPtr DeformThIIStep_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformThIIStep")]
  public static extern void delete_DeformThIIStep(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThIIStep")]
  public static extern IntPtr new_DeformThIIStep(int jarg1, bool jarg2, bool jarg3, double jarg4, bool jarg5, double jarg6, double jarg7, int jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIIStep_try_merge")]
  public static extern bool DeformThIIStep_try_merge(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIIStep_try_execute")]
  public static extern bool DeformThIIStep_try_execute(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_SWIGUpcast")]
  public static extern IntPtr DeformThIStep_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DeformThIStep")]
  public static extern void delete_DeformThIStep(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DeformThIStep")]
  public static extern IntPtr new_DeformThIStep(HandleRef jarg1, bool jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_max_displacements")]
  public static extern IntPtr DeformThIStep_max_displacements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_max_displacement_infos")]
  public static extern IntPtr DeformThIStep_max_displacement_infos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_resultant_forces")]
  public static extern IntPtr DeformThIStep_resultant_forces(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_compliances")]
  public static extern IntPtr DeformThIStep_compliances(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_try_merge")]
  public static extern bool DeformThIStep_try_merge(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_try_execute")]
  public static extern bool DeformThIStep_try_execute(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_message_info")]
  public static extern IntPtr DeformThIStep_message_info(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_load_case_inds")]
  public static extern IntPtr DeformThIStep_load_case_inds(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DeformThIStep_triangulated_stiffness")]
  public static extern IntPtr DeformThIStep_triangulated_stiffness(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DispRotationalPoint_SWIGUpcast")]
  public static extern IntPtr DispRotationalPoint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DispRotationalPoint")]
  public static extern void delete_DispRotationalPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DispRotationalPoint__SWIG_1")]
  public static extern IntPtr new_DispRotationalPoint__SWIG_1(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DispRotationalPoint__SWIG_2")]
  public static extern IntPtr new_DispRotationalPoint__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DispRotationalPoint_assign")]
  public static extern IntPtr DispRotationalPoint_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DispRotationalPoint_clone__SWIG_0")]
  public static extern IntPtr DispRotationalPoint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DispRotationalPoint_clone__SWIG_1")]
  public static extern IntPtr DispRotationalPoint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DispTranslationalPoint_SWIGUpcast")]
  public static extern IntPtr DispTranslationalPoint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DispTranslationalPoint")]
  public static extern void delete_DispTranslationalPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DispTranslationalPoint__SWIG_1")]
  public static extern IntPtr new_DispTranslationalPoint__SWIG_1(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DispTranslationalPoint__SWIG_2")]
  public static extern IntPtr new_DispTranslationalPoint__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DispTranslationalPoint_assign")]
  public static extern IntPtr DispTranslationalPoint_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DispTranslationalPoint_clone__SWIG_0")]
  public static extern IntPtr DispTranslationalPoint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DispTranslationalPoint_clone__SWIG_1")]
  public static extern IntPtr DispTranslationalPoint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DofInfoElementMatrix")]
  public static extern void delete_DofInfoElementMatrix(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrix_blocks_set")]
  public static extern void DofInfoElementMatrix_blocks_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrix_blocks_get")]
  public static extern IntPtr DofInfoElementMatrix_blocks_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrix_equ_num_sys_nodes_set")]
  public static extern void DofInfoElementMatrix_equ_num_sys_nodes_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrix_equ_num_sys_nodes_get")]
  public static extern IntPtr DofInfoElementMatrix_equ_num_sys_nodes_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DofInfoElementMatrix")]
  public static extern IntPtr new_DofInfoElementMatrix();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DofInfoElementMatrixBlock")]
  public static extern void delete_DofInfoElementMatrixBlock(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DofInfoElementMatrixBlock")]
  public static extern IntPtr new_DofInfoElementMatrixBlock(int jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_node_ind_set")]
  public static extern void DofInfoElementMatrixBlock_node_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_node_ind_get")]
  public static extern int DofInfoElementMatrixBlock_node_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_equ_num_sys_offset_set")]
  public static extern void DofInfoElementMatrixBlock_equ_num_sys_offset_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_equ_num_sys_offset_get")]
  public static extern int DofInfoElementMatrixBlock_equ_num_sys_offset_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_ndofs_set")]
  public static extern void DofInfoElementMatrixBlock_ndofs_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_DofInfoElementMatrixBlock_ndofs_get")]
  public static extern int DofInfoElementMatrixBlock_ndofs_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_DynamicRelax_SWIGUpcast")]
  public static extern IntPtr DynamicRelax_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_DynamicRelax")]
  public static extern void delete_DynamicRelax(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_0")]
  public static extern IntPtr new_DynamicRelax__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, bool jarg8, double jarg9, double jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_1")]
  public static extern IntPtr new_DynamicRelax__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, bool jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_2")]
  public static extern IntPtr new_DynamicRelax__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, bool jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_3")]
  public static extern IntPtr new_DynamicRelax__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, bool jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_4")]
  public static extern IntPtr new_DynamicRelax__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_5")]
  public static extern IntPtr new_DynamicRelax__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_6")]
  public static extern IntPtr new_DynamicRelax__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_7")]
  public static extern IntPtr new_DynamicRelax__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_8")]
  public static extern IntPtr new_DynamicRelax__SWIG_8(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_9")]
  public static extern IntPtr new_DynamicRelax__SWIG_9(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_DynamicRelax__SWIG_10")]
  public static extern IntPtr new_DynamicRelax__SWIG_10(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ESODesigner")]
  public static extern void delete_ESODesigner(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ESODesigner")]
  public static extern IntPtr new_ESODesigner(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_optimize")]
  public static extern double ESODesigner_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_maxDesignIter__SWIG_0")]
  public static extern int ESODesigner_maxDesignIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_maxDesignIter__SWIG_1")]
  public static extern int ESODesigner_maxDesignIter__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_targetRemovalRatio__SWIG_0")]
  public static extern double ESODesigner_targetRemovalRatio__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_targetRemovalRatio__SWIG_1")]
  public static extern double ESODesigner_targetRemovalRatio__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ESODesigner_add")]
  public static extern void ESODesigner_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_SWIGUpcast")]
  public static extern IntPtr Eccentricity_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Eccentricity")]
  public static extern void delete_Eccentricity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_0")]
  public static extern IntPtr new_Eccentricity__SWIG_0(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_1")]
  public static extern IntPtr new_Eccentricity__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_2")]
  public static extern IntPtr new_Eccentricity__SWIG_2(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_3")]
  public static extern IntPtr new_Eccentricity__SWIG_3(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_4")]
  public static extern IntPtr new_Eccentricity__SWIG_4(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_5")]
  public static extern IntPtr new_Eccentricity__SWIG_5(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_6")]
  public static extern IntPtr new_Eccentricity__SWIG_6();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eccentricity__SWIG_7")]
  public static extern IntPtr new_Eccentricity__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_assign")]
  public static extern IntPtr Eccentricity_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_clone__SWIG_0")]
  public static extern IntPtr Eccentricity_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_clone__SWIG_1")]
  public static extern IntPtr Eccentricity_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_copy")]
  public static extern void Eccentricity_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_ecc_global")]
  public static extern IntPtr Eccentricity_ecc_global(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_ecc_local")]
  public static extern IntPtr Eccentricity_ecc_local(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_ind")]
  public static extern int Eccentricity_ind(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eccentricity_makeStiffMatEccentric")]
  public static extern void Eccentricity_makeStiffMatEccentric(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_SWIGUpcast")]
  public static extern IntPtr Edge_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Edge")]
  public static extern void delete_Edge(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_1")]
  public static extern IntPtr new_Edge__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_2")]
  public static extern IntPtr new_Edge__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_3")]
  public static extern IntPtr new_Edge__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_4")]
  public static extern IntPtr new_Edge__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_5")]
  public static extern IntPtr new_Edge__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Edge__SWIG_6")]
  public static extern IntPtr new_Edge__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_copy__SWIG_0")]
  public static extern void Edge_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_copy__SWIG_1")]
  public static extern void Edge_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_clone__SWIG_0")]
  public static extern IntPtr Edge_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_clone__SWIG_1")]
  public static extern IntPtr Edge_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_assign")]
  public static extern IntPtr Edge_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_characteristicLength")]
  public static extern double Edge_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_length")]
  public static extern double Edge_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_segment")]
  public static extern IntPtr Edge_segment(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_nearNode")]
  public static extern IntPtr Edge_nearNode(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_coosys")]
  public static extern IntPtr Edge_coosys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_pointOnAxis")]
  public static extern IntPtr Edge_pointOnAxis(HandleRef jarg1, double jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_pointsOnAxis")]
  public static extern IntPtr Edge_pointsOnAxis(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_updateCooSys__SWIG_0")]
  public static extern void Edge_updateCooSys__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_updateCooSys__SWIG_1")]
  public static extern void Edge_updateCooSys__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_direction__SWIG_0")]
  public static extern IntPtr Edge_direction__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_direction__SWIG_1")]
  public static extern IntPtr Edge_direction__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Edge_openTopology")]
  public static extern bool Edge_openTopology(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_SWIGUpcast")]
  public static extern IntPtr Eigenform_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Eigenform")]
  public static extern void delete_Eigenform(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_0")]
  public static extern IntPtr new_Eigenform__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_1")]
  public static extern IntPtr new_Eigenform__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_2")]
  public static extern IntPtr new_Eigenform__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_3")]
  public static extern IntPtr new_Eigenform__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_4")]
  public static extern IntPtr new_Eigenform__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_5")]
  public static extern IntPtr new_Eigenform__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_6")]
  public static extern IntPtr new_Eigenform__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_7")]
  public static extern IntPtr new_Eigenform__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_8")]
  public static extern IntPtr new_Eigenform__SWIG_8(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_9")]
  public static extern IntPtr new_Eigenform__SWIG_9(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_10")]
  public static extern IntPtr new_Eigenform__SWIG_10(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_11")]
  public static extern IntPtr new_Eigenform__SWIG_11(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_12")]
  public static extern IntPtr new_Eigenform__SWIG_12(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_13")]
  public static extern IntPtr new_Eigenform__SWIG_13(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Eigenform__SWIG_14")]
  public static extern IntPtr new_Eigenform__SWIG_14(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_analyze__SWIG_0")]
  public static extern int Eigenform_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_analyze__SWIG_1")]
  public static extern int Eigenform_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_analyze__SWIG_2")]
  public static extern int Eigenform_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_eigenvalues")]
  public static extern IntPtr Eigenform_eigenvalues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_nPerformedIter")]
  public static extern long Eigenform_nPerformedIter(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Eigenform_setResultScaling")]
  public static extern void Eigenform_setResultScaling(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_SWIGUpcast")]
  public static extern IntPtr ElasticCroSecState_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElasticCroSecState_EC3")]
  public static extern void delete_ElasticCroSecState_EC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_0")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_0(bool jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_1")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_1(bool jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_2")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_2(bool jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_3")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_3(bool jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_4")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_4(bool jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_5")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_5(bool jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_6")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_6();

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_7")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_7(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_8")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_8(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_9")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_9(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_10")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_10(HandleRef jarg1, bool jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_11")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_11(HandleRef jarg1, bool jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_12")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_12(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_13")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_13(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3__SWIG_14")]
  public static extern IntPtr new_ElasticCroSecState_EC3__SWIG_14(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_assign")]
  public static extern IntPtr ElasticCroSecState_EC3_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_clone__SWIG_0")]
  public static extern IntPtr ElasticCroSecState_EC3_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_clone__SWIG_1")]
  public static extern IntPtr ElasticCroSecState_EC3_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_copy")]
  public static extern void ElasticCroSecState_EC3_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_init")]
  public static extern void ElasticCroSecState_EC3_init(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_SWIGUpcast")]
  public static extern IntPtr ElasticCroSecState_EC3_Simplified_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElasticCroSecState_EC3_Simplified")]
  public static extern void delete_ElasticCroSecState_EC3_Simplified(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_0")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_0(bool jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_1")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_1(bool jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_2")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_2();

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_3")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_3(HandleRef jarg1, bool jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_4")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_4(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_5")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElasticCroSecState_EC3_Simplified__SWIG_6")]
  public static extern IntPtr new_ElasticCroSecState_EC3_Simplified__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_assign")]
  public static extern IntPtr ElasticCroSecState_EC3_Simplified_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_clone__SWIG_0")]
  public static extern IntPtr ElasticCroSecState_EC3_Simplified_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_clone__SWIG_1")]
  public static extern IntPtr ElasticCroSecState_EC3_Simplified_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_copy")]
  public static extern void ElasticCroSecState_EC3_Simplified_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElasticCroSecState_EC3_Simplified_init")]
  public static extern void ElasticCroSecState_EC3_Simplified_init(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_SWIGUpcast")]
  public static extern IntPtr ElemSLDimElastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElemSLDimElastic")]
  public static extern void delete_ElemSLDimElastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimElastic__SWIG_0")]
  public static extern IntPtr new_ElemSLDimElastic__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimElastic__SWIG_1")]
  public static extern IntPtr new_ElemSLDimElastic__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimElastic__SWIG_2")]
  public static extern IntPtr new_ElemSLDimElastic__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimElastic__SWIG_3")]
  public static extern IntPtr new_ElemSLDimElastic__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimElastic__SWIG_4")]
  public static extern IntPtr new_ElemSLDimElastic__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_clone__SWIG_0")]
  public static extern IntPtr ElemSLDimElastic_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_clone__SWIG_1")]
  public static extern IntPtr ElemSLDimElastic_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_0")]
  public static extern void ElemSLDimElastic_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_1")]
  public static extern void ElemSLDimElastic_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_2")]
  public static extern void ElemSLDimElastic_add__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_3")]
  public static extern void ElemSLDimElastic_add__SWIG_3(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_4")]
  public static extern void ElemSLDimElastic_add__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_5")]
  public static extern void ElemSLDimElastic_add__SWIG_5(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_add__SWIG_6")]
  public static extern void ElemSLDimElastic_add__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_utilization")]
  public static extern double ElemSLDimElastic_utilization(HandleRef jarg1, HandleRef jarg2, bool jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_bucklingLengthZ")]
  public static extern double ElemSLDimElastic_bucklingLengthZ(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimElastic_bucklingLengthY")]
  public static extern double ElemSLDimElastic_bucklingLengthY(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElemSLDimPlastic_SWIGUpcast")]
  public static extern IntPtr ElemSLDimPlastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElemSLDimPlastic")]
  public static extern void delete_ElemSLDimPlastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimPlastic__SWIG_0")]
  public static extern IntPtr new_ElemSLDimPlastic__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimPlastic__SWIG_1")]
  public static extern IntPtr new_ElemSLDimPlastic__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimPlastic__SWIG_2")]
  public static extern IntPtr new_ElemSLDimPlastic__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimPlastic__SWIG_3")]
  public static extern IntPtr new_ElemSLDimPlastic__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElemSLDimPlastic__SWIG_4")]
  public static extern IntPtr new_ElemSLDimPlastic__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_SWIGUpcast")]
  public static extern IntPtr Element_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Element")]
  public static extern void delete_Element(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_assign")]
  public static extern IntPtr Element_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_clone__SWIG_0")]
  public static extern IntPtr Element_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_clone__SWIG_1")]
  public static extern IntPtr Element_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_copy__SWIG_0")]
  public static extern void Element_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_copy__SWIG_1")]
  public static extern void Element_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_asElementStraightLine")]
  public static extern IntPtr Element_asElementStraightLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_asTriShell3D")]
  public static extern IntPtr Element_asTriShell3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_asTriMembrane3D")]
  public static extern IntPtr Element_asTriMembrane3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_is_line_element")]
  public static extern bool Element_is_line_element(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_node")]
  public static extern IntPtr Element_node(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_setNode")]
  public static extern void Element_setNode(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_vertexes")]
  public static extern IntPtr Element_vertexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_vertexSet")]
  public static extern IntPtr Element_vertexSet(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nNodes")]
  public static extern int Element_nNodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_dofInfo")]
  public static extern IntPtr Element_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_characteristicLength")]
  public static extern double Element_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_volume")]
  public static extern double Element_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_weight")]
  public static extern double Element_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_weight_per_unit")]
  public static extern double Element_weight_per_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_direction__SWIG_0")]
  public static extern IntPtr Element_direction__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_direction__SWIG_1")]
  public static extern IntPtr Element_direction__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_openTopology")]
  public static extern bool Element_openTopology(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_splitAtNode__SWIG_0")]
  public static extern IntPtr Element_splitAtNode__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_splitAtNode__SWIG_1")]
  public static extern IntPtr Element_splitAtNode__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_split__SWIG_0")]
  public static extern IntPtr Element_split__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_split__SWIG_1")]
  public static extern IntPtr Element_split__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_add_split_ind")]
  public static extern void Element_add_split_ind(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_splitElemInd__SWIG_0")]
  public static extern int Element_splitElemInd__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_splitElemInd__SWIG_1")]
  public static extern int Element_splitElemInd__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_boundaryPoint")]
  public static extern IntPtr Element_boundaryPoint(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_activate")]
  public static extern void Element_activate(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_isActive")]
  public static extern bool Element_isActive(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_softkill")]
  public static extern void Element_softkill(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_softKilled")]
  public static extern bool Element_softKilled(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_meanDisp__SWIG_0")]
  public static extern IntPtr Element_meanDisp__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_meanDisp__SWIG_1")]
  public static extern IntPtr Element_meanDisp__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_centerPoint")]
  public static extern IntPtr Element_centerPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_coosys_loc")]
  public static extern IntPtr Element_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_pointOnAxis__SWIG_0")]
  public static extern IntPtr Element_pointOnAxis__SWIG_0(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_pointOnAxis__SWIG_1")]
  public static extern IntPtr Element_pointOnAxis__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_pointsOnAxis__SWIG_0")]
  public static extern IntPtr Element_pointsOnAxis__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_pointsOnAxis__SWIG_1")]
  public static extern IntPtr Element_pointsOnAxis__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_pointsOnAxis__SWIG_2")]
  public static extern IntPtr Element_pointsOnAxis__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_add__SWIG_0")]
  public static extern void Element_add__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_add__SWIG_1")]
  public static extern void Element_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_load_cases")]
  public static extern IntPtr Element_load_cases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_load_case")]
  public static extern IntPtr Element_load_case(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorState__SWIG_0")]
  public static extern IntPtr Element_interiorState__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorState__SWIG_1")]
  public static extern IntPtr Element_interiorState__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStateAtT__SWIG_0")]
  public static extern IntPtr Element_interiorStateAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStateAtT__SWIG_1")]
  public static extern IntPtr Element_interiorStateAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStates__SWIG_0")]
  public static extern IntPtr Element_interiorStates__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStates__SWIG_1")]
  public static extern IntPtr Element_interiorStates__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStatesAtT__SWIG_0")]
  public static extern IntPtr Element_interiorStatesAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorStatesAtT__SWIG_1")]
  public static extern IntPtr Element_interiorStatesAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_updateInteriorStates")]
  public static extern int Element_updateInteriorStates(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interiorSamplingPoints")]
  public static extern IntPtr Element_interiorSamplingPoints(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_axialStrain")]
  public static extern double Element_axialStrain(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_strain__SWIG_0")]
  public static extern IntPtr Element_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_strain__SWIG_1")]
  public static extern IntPtr Element_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_strain__SWIG_2")]
  public static extern IntPtr Element_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_strain__SWIG_3")]
  public static extern IntPtr Element_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_maxInteriorDeflection__SWIG_0")]
  public static extern IntPtr Element_maxInteriorDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_maxInteriorDeflection__SWIG_1")]
  public static extern IntPtr Element_maxInteriorDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_deflection_global__SWIG_0")]
  public static extern IntPtr Element_deflection_global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_deflection_global__SWIG_1")]
  public static extern IntPtr Element_deflection_global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_addDeflection__SWIG_0")]
  public static extern void Element_addDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_addDeflection__SWIG_1")]
  public static extern void Element_addDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_addJoint")]
  public static extern void Element_addJoint(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_hasJoint")]
  public static extern bool Element_hasJoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_numberOfJoints")]
  public static extern int Element_numberOfJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_numberOfJointDofs")]
  public static extern int Element_numberOfJointDofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_jointInd")]
  public static extern int Element_jointInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_joint")]
  public static extern IntPtr Element_joint(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_updatePosition")]
  public static extern void Element_updatePosition(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_updateCooSys")]
  public static extern void Element_updateCooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_strainsOnAxis")]
  public static extern IntPtr Element_strainsOnAxis(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_work__SWIG_0")]
  public static extern double Element_work__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_work__SWIG_1")]
  public static extern double Element_work__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_work__SWIG_2")]
  public static extern double Element_work__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_newState")]
  public static extern IntPtr Element_newState(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_crosec__SWIG_0")]
  public static extern IntPtr Element_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_crosec__SWIG_1")]
  public static extern IntPtr Element_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_allowIntersection__SWIG_0")]
  public static extern bool Element_allowIntersection__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_allowIntersection__SWIG_1")]
  public static extern bool Element_allowIntersection__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_is_eccentric")]
  public static extern bool Element_is_eccentric(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_eccNum__SWIG_0")]
  public static extern IntPtr Element_eccNum__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_eccNum__SWIG_1")]
  public static extern IntPtr Element_eccNum__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_ecc_local__SWIG_0")]
  public static extern IntPtr Element_ecc_local__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_ecc_local__SWIG_1")]
  public static extern IntPtr Element_ecc_local__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_ind__SWIG_0")]
  public static extern int Element_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_ind__SWIG_1")]
  public static extern int Element_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_id_num__SWIG_0")]
  public static extern int Element_id_num__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_id_num__SWIG_1")]
  public static extern int Element_id_num__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_accept")]
  public static extern void Element_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nII_initial__SWIG_0")]
  public static extern void Element_nII_initial__SWIG_0(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nII_initial__SWIG_1")]
  public static extern void Element_nII_initial__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nII_initial__SWIG_2")]
  public static extern void Element_nII_initial__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nII_initial__SWIG_3")]
  public static extern void Element_nII_initial__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_nII_initial__SWIG_4")]
  public static extern IntPtr Element_nII_initial__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_const_state")]
  public static extern IntPtr Element_const_state(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_state")]
  public static extern IntPtr Element_state(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_state_pointer")]
  public static extern IntPtr Element_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_const_state_pointer")]
  public static extern IntPtr Element_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_SWIG_localForceState")]
  public static extern IntPtr Element_SWIG_localForceState(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_SWIG_typeid")]
  public static extern int Element_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_SWIG_NII_value")]
  public static extern double Element_SWIG_NII_value(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Element_interior_deflection_info")]
  public static extern void delete_Element_interior_deflection_info(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Element_interior_deflection_info__SWIG_0")]
  public static extern IntPtr new_Element_interior_deflection_info__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Element_interior_deflection_info__SWIG_1")]
  public static extern IntPtr new_Element_interior_deflection_info__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_disp_set")]
  public static extern void Element_interior_deflection_info_disp_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_disp_get")]
  public static extern IntPtr Element_interior_deflection_info_disp_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_disp_prj_set")]
  public static extern void Element_interior_deflection_info_disp_prj_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_disp_prj_get")]
  public static extern IntPtr Element_interior_deflection_info_disp_prj_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_pos_set")]
  public static extern void Element_interior_deflection_info_pos_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_interior_deflection_info_pos_get")]
  public static extern double Element_interior_deflection_info_pos_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_SWIGUpcast")]
  public static extern IntPtr ElementCroSec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementCroSec")]
  public static extern void delete_ElementCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_assign")]
  public static extern IntPtr ElementCroSec_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_clone__SWIG_0")]
  public static extern IntPtr ElementCroSec_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_clone__SWIG_1")]
  public static extern IntPtr ElementCroSec_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_copy__SWIG_0")]
  public static extern void ElementCroSec_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_copy__SWIG_1")]
  public static extern void ElementCroSec_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_strongerThan")]
  public static extern bool ElementCroSec_strongerThan(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_id")]
  public static extern IntPtr ElementCroSec_id(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_family")]
  public static extern int ElementCroSec_family(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_setFamilyIndex")]
  public static extern int ElementCroSec_setFamilyIndex(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_ind__SWIG_0")]
  public static extern int ElementCroSec_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_ind__SWIG_1")]
  public static extern int ElementCroSec_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_eccentricity__SWIG_0")]
  public static extern IntPtr ElementCroSec_eccentricity__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_eccentricity__SWIG_1")]
  public static extern IntPtr ElementCroSec_eccentricity__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_accept__SWIG_0")]
  public static extern void ElementCroSec_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_accept__SWIG_1")]
  public static extern double ElementCroSec_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_material")]
  public static extern IntPtr ElementCroSec_material(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_asSurface3DCroSec")]
  public static extern IntPtr ElementCroSec_asSurface3DCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_loc_to_pri__SWIG_0")]
  public static extern IntPtr ElementCroSec_loc_to_pri__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_0")]
  public static extern IntPtr ElementCroSec_pri_to_loc__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_loc_to_pri__SWIG_1")]
  public static extern IntPtr ElementCroSec_loc_to_pri__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_1")]
  public static extern IntPtr ElementCroSec_pri_to_loc__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_2")]
  public static extern void ElementCroSec_pri_to_loc__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_loc_to_pri__SWIG_2")]
  public static extern void ElementCroSec_loc_to_pri__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_3")]
  public static extern void ElementCroSec_pri_to_loc__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_loc_to_pri__SWIG_3")]
  public static extern void ElementCroSec_loc_to_pri__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_4")]
  public static extern void ElementCroSec_pri_to_loc__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_loc_to_pri__SWIG_4")]
  public static extern void ElementCroSec_loc_to_pri__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_pri_to_loc__SWIG_5")]
  public static extern void ElementCroSec_pri_to_loc__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSec_phi_x_pri_to_loc")]
  public static extern double ElementCroSec_phi_x_pri_to_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementCroSecSpace")]
  public static extern void delete_ElementCroSecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementCroSecSpace")]
  public static extern IntPtr new_ElementCroSecSpace();

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_add")]
  public static extern void ElementCroSecSpace_add(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_croSecs")]
  public static extern IntPtr ElementCroSecSpace_croSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_croSecIter__SWIG_0")]
  public static extern IntPtr ElementCroSecSpace_croSecIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_croSecIter__SWIG_1")]
  public static extern void ElementCroSecSpace_croSecIter__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_setLinearSearchIterator")]
  public static extern void ElementCroSecSpace_setLinearSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_setBisectionSearchIterator")]
  public static extern void ElementCroSecSpace_setBisectionSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementCroSecSpace_mapCroSecToUID")]
  public static extern void ElementCroSecSpace_mapCroSecToUID(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementDesigner")]
  public static extern void delete_ElementDesigner(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementDesigner")]
  public static extern IntPtr new_ElementDesigner(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_optimize")]
  public static extern void ElementDesigner_optimize(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_hasChanged")]
  public static extern bool ElementDesigner_hasChanged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_crosecState")]
  public static extern IntPtr ElementDesigner_crosecState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_crosecSpace")]
  public static extern IntPtr ElementDesigner_crosecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_elems")]
  public static extern IntPtr ElementDesigner_elems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_crosec__SWIG_0")]
  public static extern IntPtr ElementDesigner_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesigner_crosec__SWIG_1")]
  public static extern void ElementDesigner_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementDesignerImp")]
  public static extern void delete_ElementDesignerImp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementDesignerImp")]
  public static extern IntPtr new_ElementDesignerImp(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_optimize")]
  public static extern void ElementDesignerImp_optimize(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_hasChanged")]
  public static extern bool ElementDesignerImp_hasChanged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_crosecState")]
  public static extern IntPtr ElementDesignerImp_crosecState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_crosecSpace")]
  public static extern IntPtr ElementDesignerImp_crosecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_elems")]
  public static extern IntPtr ElementDesignerImp_elems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_getElementCroSec")]
  public static extern IntPtr ElementDesignerImp_getElementCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDesignerImp_setElementCroSec")]
  public static extern void ElementDesignerImp_setElementCroSec(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementDirectionStrategy")]
  public static extern void delete_ElementDirectionStrategy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementDirectionStrategy_elementDir")]
  public static extern IntPtr ElementDirectionStrategy_elementDir(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementMatSym")]
  public static extern void delete_ElementMatSym(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementMatSym__SWIG_0")]
  public static extern IntPtr new_ElementMatSym__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementMatSym__SWIG_1")]
  public static extern IntPtr new_ElementMatSym__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementMatSym__SWIG_2")]
  public static extern IntPtr new_ElementMatSym__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementMatSym__SWIG_3")]
  public static extern IntPtr new_ElementMatSym__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementMatSym__SWIG_4")]
  public static extern IntPtr new_ElementMatSym__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_assign")]
  public static extern IntPtr ElementMatSym_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_copy")]
  public static extern void ElementMatSym_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_size1")]
  public static extern int ElementMatSym_size1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_size2")]
  public static extern int ElementMatSym_size2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_copyUpperRight")]
  public static extern void ElementMatSym_copyUpperRight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_copyLowerLeft")]
  public static extern void ElementMatSym_copyLowerLeft(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_mat_const")]
  public static extern IntPtr ElementMatSym_mat_const(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_mat")]
  public static extern IntPtr ElementMatSym_mat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_subMat")]
  public static extern IntPtr ElementMatSym_subMat(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_dofInfoElem")]
  public static extern IntPtr ElementMatSym_dofInfoElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_equNumSysNodes__SWIG_0")]
  public static extern IntPtr ElementMatSym_equNumSysNodes__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_equNumSysJoints__SWIG_0")]
  public static extern IntPtr ElementMatSym_equNumSysJoints__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_equNumSysNodeJoints")]
  public static extern IntPtr ElementMatSym_equNumSysNodeJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementMatSym_joints__SWIG_0")]
  public static extern IntPtr ElementMatSym_joints__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementState")]
  public static extern void delete_ElementState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_nodes_count")]
  public static extern int ElementState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_dofs_nodal_count")]
  public static extern int ElementState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_force_nat_count")]
  public static extern int ElementState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_nat_count")]
  public static extern int ElementState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_rigid_dofs_count")]
  public static extern int ElementState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_loc_ite")]
  public static extern IntPtr ElementState_disp_loc_ite(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_pri_ite")]
  public static extern IntPtr ElementState_disp_pri_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_force_residual_loc")]
  public static extern IntPtr ElementState_force_residual_loc(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_fint_loc")]
  public static extern IntPtr ElementState_fint_loc(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_force_glo")]
  public static extern IntPtr ElementState_force_glo(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_set_disp_pri_ite")]
  public static extern void ElementState_set_disp_pri_ite(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_ecc_glo")]
  public static extern IntPtr ElementState_ecc_glo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_is_eccentric")]
  public static extern bool ElementState_is_eccentric(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_scale")]
  public static extern void ElementState_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_add")]
  public static extern void ElementState_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_force_axial")]
  public static extern double ElementState_force_axial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_coosys_loc")]
  public static extern IntPtr ElementState_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_coosys_pri")]
  public static extern IntPtr ElementState_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_rotation")]
  public static extern IntPtr ElementState_rotation(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_nonconst_rotation")]
  public static extern IntPtr ElementState_nonconst_rotation(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_boundaryStates_itr_begin")]
  public static extern IntPtr ElementState_boundaryStates_itr_begin(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_boundaryStates_itr_end")]
  public static extern IntPtr ElementState_boundaryStates_itr_end(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_boundaryStates_citr_begin")]
  public static extern IntPtr ElementState_boundaryStates_citr_begin(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_boundaryStates_citr_end")]
  public static extern IntPtr ElementState_boundaryStates_citr_end(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_boundary_state")]
  public static extern IntPtr ElementState_boundary_state(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_boundary_state")]
  public static extern IntPtr ElementState_const_boundary_state(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_nat")]
  public static extern IntPtr ElementState_disp_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_disp_nat_ite")]
  public static extern IntPtr ElementState_const_disp_nat_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_nat_ite")]
  public static extern IntPtr ElementState_disp_nat_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_disp_nat_inc")]
  public static extern IntPtr ElementState_const_disp_nat_inc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_nat_inc")]
  public static extern IntPtr ElementState_disp_nat_inc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_disp_rig_ite")]
  public static extern IntPtr ElementState_const_disp_rig_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_disp_rig_ite")]
  public static extern IntPtr ElementState_disp_rig_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_fint_nat")]
  public static extern IntPtr ElementState_fint_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_fint_nat_ite")]
  public static extern IntPtr ElementState_const_fint_nat_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_fint_nat_ite")]
  public static extern IntPtr ElementState_fint_nat_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_fint_nat_inc")]
  public static extern IntPtr ElementState_const_fint_nat_inc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_fint_nat_inc")]
  public static extern IntPtr ElementState_fint_nat_inc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_const_nII")]
  public static extern IntPtr ElementState_const_nII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_nII")]
  public static extern IntPtr ElementState_nII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_nII_abs")]
  public static extern double ElementState_nII_abs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_nII_x")]
  public static extern double ElementState_nII_x(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_copy_nII")]
  public static extern void ElementState_copy_nII(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_update_nII")]
  public static extern void ElementState_update_nII(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_clear_nII")]
  public static extern void ElementState_clear_nII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_has_increment")]
  public static extern bool ElementState_has_increment(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_set_joint_state")]
  public static extern void ElementState_set_joint_state(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementState_joint_state")]
  public static extern IntPtr ElementState_joint_state(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementStateAdapter")]
  public static extern void delete_ElementStateAdapter(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_force_pri")]
  public static extern IntPtr ElementStateAdapter_force_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_disp_pri")]
  public static extern IntPtr ElementStateAdapter_disp_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_disp_nat")]
  public static extern IntPtr ElementStateAdapter_disp_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_shallow_arch_strain")]
  public static extern double ElementStateAdapter_shallow_arch_strain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_coosys_loc")]
  public static extern IntPtr ElementStateAdapter_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_coosys_pri")]
  public static extern IntPtr ElementStateAdapter_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_is_incremental")]
  public static extern bool ElementStateAdapter_is_incremental(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateAdapter_fint_nat")]
  public static extern IntPtr ElementStateAdapter_fint_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementStateData")]
  public static extern void delete_ElementStateData(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_resize")]
  public static extern void ElementStateData_resize(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_init")]
  public static extern void ElementStateData_init(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_rotation_set")]
  public static extern void ElementStateData_rotation_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_rotation_get")]
  public static extern IntPtr ElementStateData_rotation_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_nII_current_set")]
  public static extern void ElementStateData_nII_current_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_nII_current_get")]
  public static extern IntPtr ElementStateData_nII_current_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_fint_nat_inc_set")]
  public static extern void ElementStateData_fint_nat_inc_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_fint_nat_inc_get")]
  public static extern IntPtr ElementStateData_fint_nat_inc_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_fint_nat_ite_set")]
  public static extern void ElementStateData_fint_nat_ite_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_fint_nat_ite_get")]
  public static extern IntPtr ElementStateData_fint_nat_ite_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_nat_inc_set")]
  public static extern void ElementStateData_disp_nat_inc_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_nat_inc_get")]
  public static extern IntPtr ElementStateData_disp_nat_inc_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_nat_ite_set")]
  public static extern void ElementStateData_disp_nat_ite_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_nat_ite_get")]
  public static extern IntPtr ElementStateData_disp_nat_ite_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_rig_ite_set")]
  public static extern void ElementStateData_disp_rig_ite_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_disp_rig_ite_get")]
  public static extern IntPtr ElementStateData_disp_rig_ite_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_has_increment_set")]
  public static extern void ElementStateData_has_increment_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStateData_has_increment_get")]
  public static extern IntPtr ElementStateData_has_increment_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ElementStateData")]
  public static extern IntPtr new_ElementStateData();

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_SWIGUpcast")]
  public static extern IntPtr ElementStraightLine_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementStraightLine")]
  public static extern void delete_ElementStraightLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_copy__SWIG_0")]
  public static extern void ElementStraightLine_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_copy__SWIG_1")]
  public static extern void ElementStraightLine_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_clone__SWIG_0")]
  public static extern IntPtr ElementStraightLine_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_clone__SWIG_1")]
  public static extern IntPtr ElementStraightLine_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_is_line_element")]
  public static extern bool ElementStraightLine_is_line_element(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_setNode")]
  public static extern void ElementStraightLine_setNode(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_edge")]
  public static extern IntPtr ElementStraightLine_edge(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_characteristicLength")]
  public static extern double ElementStraightLine_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_length")]
  public static extern double ElementStraightLine_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_segment")]
  public static extern IntPtr ElementStraightLine_segment(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_nearNode")]
  public static extern IntPtr ElementStraightLine_nearNode(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_coosys_loc")]
  public static extern IntPtr ElementStraightLine_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_coosys_pri")]
  public static extern IntPtr ElementStraightLine_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_updateCooSys")]
  public static extern void ElementStraightLine_updateCooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_updatePosition")]
  public static extern void ElementStraightLine_updatePosition(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_pointsOnAxis__SWIG_0")]
  public static extern IntPtr ElementStraightLine_pointsOnAxis__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_pointsOnAxis__SWIG_1")]
  public static extern IntPtr ElementStraightLine_pointsOnAxis__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_pointOnAxis__SWIG_0")]
  public static extern IntPtr ElementStraightLine_pointOnAxis__SWIG_0(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_pointOnAxis__SWIG_1")]
  public static extern IntPtr ElementStraightLine_pointOnAxis__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_bucklingLengthZ")]
  public static extern double ElementStraightLine_bucklingLengthZ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_bucklingLengthY")]
  public static extern double ElementStraightLine_bucklingLengthY(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_bucklingLengthLT")]
  public static extern double ElementStraightLine_bucklingLengthLT(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_joints__SWIG_0")]
  public static extern IntPtr ElementStraightLine_joints__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_joints__SWIG_1")]
  public static extern void ElementStraightLine_joints__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_addJoint")]
  public static extern void ElementStraightLine_addJoint(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_hasJoint")]
  public static extern bool ElementStraightLine_hasJoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_numberOfJoints")]
  public static extern int ElementStraightLine_numberOfJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_numberOfJointDofs")]
  public static extern int ElementStraightLine_numberOfJointDofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_jointInd")]
  public static extern int ElementStraightLine_jointInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_joint")]
  public static extern IntPtr ElementStraightLine_joint(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_axialStrain")]
  public static extern double ElementStraightLine_axialStrain(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_splitAtNode")]
  public static extern IntPtr ElementStraightLine_splitAtNode(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_split")]
  public static extern IntPtr ElementStraightLine_split(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_addDeflection__SWIG_0")]
  public static extern void ElementStraightLine_addDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_addDeflection__SWIG_1")]
  public static extern void ElementStraightLine_addDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_strainsOnAxis")]
  public static extern IntPtr ElementStraightLine_strainsOnAxis(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorState__SWIG_0")]
  public static extern IntPtr ElementStraightLine_interiorState__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorState__SWIG_1")]
  public static extern IntPtr ElementStraightLine_interiorState__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStateAtT__SWIG_0")]
  public static extern IntPtr ElementStraightLine_interiorStateAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStateAtT__SWIG_1")]
  public static extern IntPtr ElementStraightLine_interiorStateAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStates__SWIG_0")]
  public static extern IntPtr ElementStraightLine_interiorStates__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStates__SWIG_1")]
  public static extern IntPtr ElementStraightLine_interiorStates__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStatesAtT__SWIG_0")]
  public static extern IntPtr ElementStraightLine_interiorStatesAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorStatesAtT__SWIG_1")]
  public static extern IntPtr ElementStraightLine_interiorStatesAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_updateInteriorStates")]
  public static extern int ElementStraightLine_updateInteriorStates(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_interiorSamplingPoints")]
  public static extern IntPtr ElementStraightLine_interiorSamplingPoints(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_state_pointer")]
  public static extern IntPtr ElementStraightLine_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_const_state_pointer")]
  public static extern IntPtr ElementStraightLine_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLine_load_discontinuities")]
  public static extern IntPtr ElementStraightLine_load_discontinuities(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementStraightLineLoadInfo")]
  public static extern void delete_ElementStraightLineLoadInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_maxDegAj_set")]
  public static extern void ElementStraightLineLoadInfo_maxDegAj_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_maxDegAj_get")]
  public static extern int ElementStraightLineLoadInfo_maxDegAj_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_aj")]
  public static extern IntPtr ElementStraightLineLoadInfo_aj(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_bjy")]
  public static extern IntPtr ElementStraightLineLoadInfo_bjy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_bjz")]
  public static extern IntPtr ElementStraightLineLoadInfo_bjz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_bjConverged")]
  public static extern bool ElementStraightLineLoadInfo_bjConverged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_ky")]
  public static extern double ElementStraightLineLoadInfo_ky(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_kz")]
  public static extern double ElementStraightLineLoadInfo_kz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_gammay")]
  public static extern double ElementStraightLineLoadInfo_gammay(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_gammaz")]
  public static extern double ElementStraightLineLoadInfo_gammaz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_nII")]
  public static extern double ElementStraightLineLoadInfo_nII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_setPos")]
  public static extern void ElementStraightLineLoadInfo_setPos(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_setPosAndCheckForBoundary")]
  public static extern void ElementStraightLineLoadInfo_setPosAndCheckForBoundary(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_pos")]
  public static extern double ElementStraightLineLoadInfo_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_length")]
  public static extern double ElementStraightLineLoadInfo_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_epsXX")]
  public static extern double ElementStraightLineLoadInfo_epsXX(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_relative_endpoint_distance")]
  public static extern double ElementStraightLineLoadInfo_relative_endpoint_distance(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_invEIy")]
  public static extern double ElementStraightLineLoadInfo_invEIy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_invGAz")]
  public static extern double ElementStraightLineLoadInfo_invGAz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_invEIz")]
  public static extern double ElementStraightLineLoadInfo_invEIz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_invGAy")]
  public static extern double ElementStraightLineLoadInfo_invGAy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_onBoundary")]
  public static extern bool ElementStraightLineLoadInfo_onBoundary(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineLoadInfo_onBoundaryNodeIndex")]
  public static extern int ElementStraightLineLoadInfo_onBoundaryNodeIndex(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_SWIGUpcast")]
  public static extern IntPtr ElementStraightLineState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementStraightLineState")]
  public static extern void delete_ElementStraightLineState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_force_glo")]
  public static extern IntPtr ElementStraightLineState_force_glo(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_dispItrNatural")]
  public static extern IntPtr ElementStraightLineState_dispItrNatural(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_force_axial")]
  public static extern double ElementStraightLineState_force_axial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_externalAxialNormalForce")]
  public static extern double ElementStraightLineState_externalAxialNormalForce(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementStraightLineState_currentLength")]
  public static extern double ElementStraightLineState_currentLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ElementVisitor")]
  public static extern void delete_ElementVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_0")]
  public static extern void ElementVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_1")]
  public static extern void ElementVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_2")]
  public static extern void ElementVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_3")]
  public static extern void ElementVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_4")]
  public static extern void ElementVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_5")]
  public static extern void ElementVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_6")]
  public static extern void ElementVisitor_visit__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ElementVisitor_visit__SWIG_7")]
  public static extern void ElementVisitor_visit__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_SWIGUpcast")]
  public static extern IntPtr Element_Impl_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Element_Impl")]
  public static extern void delete_Element_Impl(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_copy__SWIG_0")]
  public static extern void Element_Impl_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_copy__SWIG_1")]
  public static extern void Element_Impl_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_clone__SWIG_0")]
  public static extern IntPtr Element_Impl_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_clone__SWIG_1")]
  public static extern IntPtr Element_Impl_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_asElementStraightLine")]
  public static extern IntPtr Element_Impl_asElementStraightLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_asTriShell3D")]
  public static extern IntPtr Element_Impl_asTriShell3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_asTriMembrane3D")]
  public static extern IntPtr Element_Impl_asTriMembrane3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_node")]
  public static extern IntPtr Element_Impl_node(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_setNode")]
  public static extern void Element_Impl_setNode(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_vertexes")]
  public static extern IntPtr Element_Impl_vertexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_vertexSet")]
  public static extern IntPtr Element_Impl_vertexSet(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_weight_per_unit")]
  public static extern double Element_Impl_weight_per_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_openTopology")]
  public static extern bool Element_Impl_openTopology(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_direction__SWIG_0")]
  public static extern IntPtr Element_Impl_direction__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_direction__SWIG_1")]
  public static extern IntPtr Element_Impl_direction__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_centerPoint")]
  public static extern IntPtr Element_Impl_centerPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_meanDisp__SWIG_0")]
  public static extern IntPtr Element_Impl_meanDisp__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_meanDisp__SWIG_1")]
  public static extern IntPtr Element_Impl_meanDisp__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_add_split_ind")]
  public static extern void Element_Impl_add_split_ind(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_splitElemInd__SWIG_0")]
  public static extern int Element_Impl_splitElemInd__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_splitElemInd__SWIG_1")]
  public static extern int Element_Impl_splitElemInd__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_boundaryPoint")]
  public static extern IntPtr Element_Impl_boundaryPoint(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_ind__SWIG_0")]
  public static extern int Element_Impl_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_ind__SWIG_1")]
  public static extern int Element_Impl_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_activate")]
  public static extern void Element_Impl_activate(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_isActive")]
  public static extern bool Element_Impl_isActive(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_softkill")]
  public static extern void Element_Impl_softkill(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_softKilled")]
  public static extern bool Element_Impl_softKilled(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_add__SWIG_0")]
  public static extern void Element_Impl_add__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_add__SWIG_1")]
  public static extern void Element_Impl_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_load_cases")]
  public static extern IntPtr Element_Impl_load_cases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_load_case")]
  public static extern IntPtr Element_Impl_load_case(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_axialStrain")]
  public static extern double Element_Impl_axialStrain(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_maxInteriorDeflection__SWIG_0")]
  public static extern IntPtr Element_Impl_maxInteriorDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_maxInteriorDeflection__SWIG_1")]
  public static extern IntPtr Element_Impl_maxInteriorDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_deflection_global__SWIG_0")]
  public static extern IntPtr Element_Impl_deflection_global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_deflection_global__SWIG_1")]
  public static extern IntPtr Element_Impl_deflection_global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_updatePosition")]
  public static extern void Element_Impl_updatePosition(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_strainsOnAxis")]
  public static extern IntPtr Element_Impl_strainsOnAxis(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_work__SWIG_0")]
  public static extern double Element_Impl_work__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_work__SWIG_1")]
  public static extern double Element_Impl_work__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_work__SWIG_2")]
  public static extern double Element_Impl_work__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_is_eccentric")]
  public static extern bool Element_Impl_is_eccentric(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_eccNum__SWIG_0")]
  public static extern IntPtr Element_Impl_eccNum__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_eccNum__SWIG_1")]
  public static extern IntPtr Element_Impl_eccNum__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_ecc_local__SWIG_0")]
  public static extern IntPtr Element_Impl_ecc_local__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_ecc_local__SWIG_1")]
  public static extern IntPtr Element_Impl_ecc_local__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_allowIntersection__SWIG_0")]
  public static extern bool Element_Impl_allowIntersection__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_allowIntersection__SWIG_1")]
  public static extern bool Element_Impl_allowIntersection__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_id_num__SWIG_0")]
  public static extern int Element_Impl_id_num__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_id_num__SWIG_1")]
  public static extern int Element_Impl_id_num__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_nII_initial__SWIG_0")]
  public static extern void Element_Impl_nII_initial__SWIG_0(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_nII_initial__SWIG_1")]
  public static extern void Element_Impl_nII_initial__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_nII_initial__SWIG_2")]
  public static extern void Element_Impl_nII_initial__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_nII_initial__SWIG_3")]
  public static extern void Element_Impl_nII_initial__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_nII_initial__SWIG_4")]
  public static extern IntPtr Element_Impl_nII_initial__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_const_state")]
  public static extern IntPtr Element_Impl_const_state(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_state")]
  public static extern IntPtr Element_Impl_state(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_state_pointer")]
  public static extern IntPtr Element_Impl_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_const_state_pointer")]
  public static extern IntPtr Element_Impl_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_SWIG_localForceState")]
  public static extern IntPtr Element_Impl_SWIG_localForceState(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_SWIG_typeid")]
  public static extern int Element_Impl_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_SWIG_NII_value")]
  public static extern double Element_Impl_SWIG_NII_value(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Element_Impl_blowUpToGlobal")]
  public static extern IntPtr Element_Impl_blowUpToGlobal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_SWIGUpcast")]
  public static extern IntPtr EnergyNumericIntegrationVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_EnergyNumericIntegrationVisitor")]
  public static extern void delete_EnergyNumericIntegrationVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_EnergyNumericIntegrationVisitor__SWIG_0")]
  public static extern IntPtr new_EnergyNumericIntegrationVisitor__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_EnergyNumericIntegrationVisitor__SWIG_1")]
  public static extern IntPtr new_EnergyNumericIntegrationVisitor__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_0")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_1")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_2")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_3")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_4")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_visit__SWIG_5")]
  public static extern void EnergyNumericIntegrationVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_beamEnergy__SWIG_0")]
  public static extern double EnergyNumericIntegrationVisitor_beamEnergy__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyNumericIntegrationVisitor_beamEnergy__SWIG_1")]
  public static extern double EnergyNumericIntegrationVisitor_beamEnergy__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_SWIGUpcast")]
  public static extern IntPtr EnergyVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_EnergyVisitor")]
  public static extern void delete_EnergyVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_EnergyVisitor__SWIG_0")]
  public static extern IntPtr new_EnergyVisitor__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_EnergyVisitor__SWIG_1")]
  public static extern IntPtr new_EnergyVisitor__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_0")]
  public static extern void EnergyVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_1")]
  public static extern void EnergyVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_2")]
  public static extern void EnergyVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_3")]
  public static extern void EnergyVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_4")]
  public static extern void EnergyVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_visit__SWIG_5")]
  public static extern void EnergyVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_elasticEnergy__SWIG_0")]
  public static extern double EnergyVisitor_elasticEnergy__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_axialEnergy__SWIG_0")]
  public static extern double EnergyVisitor_axialEnergy__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_bendingEnergy__SWIG_0")]
  public static extern double EnergyVisitor_bendingEnergy__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_elasticEnergy__SWIG_1")]
  public static extern double EnergyVisitor_elasticEnergy__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_axialEnergy__SWIG_1")]
  public static extern double EnergyVisitor_axialEnergy__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_EnergyVisitor_bendingEnergy__SWIG_1")]
  public static extern double EnergyVisitor_bendingEnergy__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_SWIGUpcast")]
  public static extern IntPtr Truss3DLoadInfo_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3DLoadInfo")]
  public static extern void delete_Truss3DLoadInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DLoadInfo__SWIG_0")]
  public static extern IntPtr new_Truss3DLoadInfo__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DLoadInfo__SWIG_1")]
  public static extern IntPtr new_Truss3DLoadInfo__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_aj")]
  public static extern IntPtr Truss3DLoadInfo_aj(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_bjy")]
  public static extern IntPtr Truss3DLoadInfo_bjy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_bjz")]
  public static extern IntPtr Truss3DLoadInfo_bjz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_bjConverged")]
  public static extern bool Truss3DLoadInfo_bjConverged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_ky")]
  public static extern double Truss3DLoadInfo_ky(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_kz")]
  public static extern double Truss3DLoadInfo_kz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_gammay")]
  public static extern double Truss3DLoadInfo_gammay(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_gammaz")]
  public static extern double Truss3DLoadInfo_gammaz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_nII")]
  public static extern double Truss3DLoadInfo_nII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_setPos")]
  public static extern void Truss3DLoadInfo_setPos(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_setPosAndCheckForBoundary")]
  public static extern void Truss3DLoadInfo_setPosAndCheckForBoundary(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_length")]
  public static extern double Truss3DLoadInfo_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_epsXX")]
  public static extern double Truss3DLoadInfo_epsXX(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_invEIy")]
  public static extern double Truss3DLoadInfo_invEIy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_invGAz")]
  public static extern double Truss3DLoadInfo_invGAz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_invEIz")]
  public static extern double Truss3DLoadInfo_invEIz(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_invGAy")]
  public static extern double Truss3DLoadInfo_invGAy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_onBoundary")]
  public static extern bool Truss3DLoadInfo_onBoundary(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DLoadInfo_onBoundaryNodeIndex")]
  public static extern int Truss3DLoadInfo_onBoundaryNodeIndex(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_SWIGUpcast")]
  public static extern IntPtr Truss3DState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3DState")]
  public static extern void delete_Truss3DState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DState__SWIG_2")]
  public static extern IntPtr new_Truss3DState__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_nodes_count")]
  public static extern int Truss3DState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_dofs_nodal_count")]
  public static extern int Truss3DState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_force_nat_count")]
  public static extern int Truss3DState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_disp_nat_count")]
  public static extern int Truss3DState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_rigid_dofs_count")]
  public static extern int Truss3DState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DState_dispItrNatural")]
  public static extern IntPtr Truss3DState_dispItrNatural(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_CSFamily_SWIGUpcast")]
  public static extern IntPtr Truss3D_CSFamily_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3D_CSFamily")]
  public static extern void delete_Truss3D_CSFamily(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D_CSFamily")]
  public static extern IntPtr new_Truss3D_CSFamily();

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_CSFamily_add__SWIG_0")]
  public static extern void Truss3D_CSFamily_add__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_CSFamily_add__SWIG_1")]
  public static extern void Truss3D_CSFamily_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UnknownLoadException")]
  public static extern void delete_UnknownLoadException(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UnknownLoadException")]
  public static extern IntPtr new_UnknownLoadException();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilBendingBeam")]
  public static extern void delete_UtilBendingBeam(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilBendingBeam")]
  public static extern IntPtr new_UtilBendingBeam();

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_assign")]
  public static extern IntPtr UtilBendingBeam_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_copy")]
  public static extern void UtilBendingBeam_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_N_set")]
  public static extern void UtilBendingBeam_fac_N_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_N_get")]
  public static extern double UtilBendingBeam_fac_N_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_My_set")]
  public static extern void UtilBendingBeam_fac_My_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_My_get")]
  public static extern double UtilBendingBeam_fac_My_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_Mz_set")]
  public static extern void UtilBendingBeam_fac_Mz_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_fac_Mz_get")]
  public static extern double UtilBendingBeam_fac_Mz_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilBendingBeam_util")]
  public static extern double UtilBendingBeam_util(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_SWIGUpcast")]
  public static extern IntPtr UtilChecker_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilChecker")]
  public static extern void delete_UtilChecker(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_assign")]
  public static extern IntPtr UtilChecker_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_clone__SWIG_0")]
  public static extern IntPtr UtilChecker_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_clone__SWIG_1")]
  public static extern IntPtr UtilChecker_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_copy__SWIG_0")]
  public static extern void UtilChecker_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_copy__SWIG_1")]
  public static extern void UtilChecker_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_visitForUtilization__SWIG_0")]
  public static extern double UtilChecker_visitForUtilization__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_visitForUtilization__SWIG_1")]
  public static extern double UtilChecker_visitForUtilization__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_visitForMaximumUtilization")]
  public static extern double UtilChecker_visitForMaximumUtilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_utilization")]
  public static extern double UtilChecker_utilization(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_utilization_signed")]
  public static extern double UtilChecker_utilization_signed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_compressive")]
  public static extern bool UtilChecker_compressive(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_unsignedUtilValues")]
  public static extern bool UtilChecker_unsignedUtilValues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_accept")]
  public static extern void UtilChecker_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerEC3_Simple_Plastic_SWIGUpcast")]
  public static extern IntPtr UtilCheckerEC3_Simple_Plastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilCheckerEC3_Simple_Plastic")]
  public static extern void delete_UtilCheckerEC3_Simple_Plastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilCheckerEC3_Simple_Plastic")]
  public static extern IntPtr new_UtilCheckerEC3_Simple_Plastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerEC3_Simple_Plastic_accept")]
  public static extern void UtilCheckerEC3_Simple_Plastic_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilCheckerVisitor")]
  public static extern void delete_UtilCheckerVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_visit__SWIG_0")]
  public static extern void UtilCheckerVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_visit__SWIG_1")]
  public static extern void UtilCheckerVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_visit__SWIG_2")]
  public static extern void UtilCheckerVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_visit__SWIG_3")]
  public static extern void UtilCheckerVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_SWIGUpcast")]
  public static extern IntPtr UtilCheckerVisitor_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilCheckerVisitor_EC3")]
  public static extern void delete_UtilCheckerVisitor_EC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilCheckerVisitor_EC3")]
  public static extern IntPtr new_UtilCheckerVisitor_EC3();

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_util_set")]
  public static extern void UtilCheckerVisitor_EC3_util_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_util_get")]
  public static extern IntPtr UtilCheckerVisitor_EC3_util_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_calc_set")]
  public static extern void UtilCheckerVisitor_EC3_calc_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_calc_get")]
  public static extern IntPtr UtilCheckerVisitor_EC3_calc_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_visit__SWIG_0")]
  public static extern void UtilCheckerVisitor_EC3_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_visit__SWIG_1")]
  public static extern void UtilCheckerVisitor_EC3_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_visit__SWIG_2")]
  public static extern void UtilCheckerVisitor_EC3_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilCheckerVisitor_EC3_visit__SWIG_3")]
  public static extern void UtilCheckerVisitor_EC3_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_FlowPathPos")]
  public static extern void delete_FlowPathPos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_pos_disp_set")]
  public static extern void FlowPathPos_pos_disp_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_pos_disp_get")]
  public static extern IntPtr FlowPathPos_pos_disp_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_pos_set")]
  public static extern void FlowPathPos_pos_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_pos_get")]
  public static extern IntPtr FlowPathPos_pos_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_on_boundary_set")]
  public static extern void FlowPathPos_on_boundary_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FlowPathPos_on_boundary_get")]
  public static extern bool FlowPathPos_on_boundary_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_FlowPathPos__SWIG_0")]
  public static extern IntPtr new_FlowPathPos__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_FlowPathPos__SWIG_1")]
  public static extern IntPtr new_FlowPathPos__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_FormFinder")]
  public static extern void delete_FormFinder(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_FormFinder__SWIG_0")]
  public static extern IntPtr new_FormFinder__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_FormFinder__SWIG_1")]
  public static extern IntPtr new_FormFinder__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_assign")]
  public static extern IntPtr FormFinder_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_copy")]
  public static extern void FormFinder_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_targetDeflection")]
  public static extern void FormFinder_targetDeflection(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_findForm")]
  public static extern IntPtr FormFinder_findForm(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_maxTotDeflection")]
  public static extern double FormFinder_maxTotDeflection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_setSolver")]
  public static extern void FormFinder_setSolver(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_get_solver")]
  public static extern IntPtr FormFinder_get_solver(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_FormFinder_transformToGlobal")]
  public static extern IntPtr FormFinder_transformToGlobal(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_GeMapper")]
  public static extern void delete_GeMapper(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeMapper__SWIG_0")]
  public static extern IntPtr new_GeMapper__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeMapper__SWIG_1")]
  public static extern IntPtr new_GeMapper__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_assign")]
  public static extern IntPtr GeMapper_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_clone__SWIG_0")]
  public static extern IntPtr GeMapper_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_clone__SWIG_1")]
  public static extern IntPtr GeMapper_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_copy")]
  public static extern void GeMapper_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_map")]
  public static extern void GeMapper_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_add")]
  public static extern void GeMapper_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapper_numberOfParameters")]
  public static extern int GeMapper_numberOfParameters(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_GeMapping")]
  public static extern void delete_GeMapping(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_assign")]
  public static extern IntPtr GeMapping_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_clone__SWIG_0")]
  public static extern IntPtr GeMapping_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_clone__SWIG_1")]
  public static extern IntPtr GeMapping_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_copy")]
  public static extern void GeMapping_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_parametersPerConnection")]
  public static extern int GeMapping_parametersPerConnection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_numberOfParameters")]
  public static extern int GeMapping_numberOfParameters(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeMapping_map")]
  public static extern void GeMapping_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_SWIGUpcast")]
  public static extern IntPtr GeModel_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_GeModel")]
  public static extern void delete_GeModel(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeModel__SWIG_1")]
  public static extern IntPtr new_GeModel__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeModel__SWIG_2")]
  public static extern IntPtr new_GeModel__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_assign")]
  public static extern IntPtr GeModel_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_clone__SWIG_0")]
  public static extern IntPtr GeModel_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_clone__SWIG_1")]
  public static extern IntPtr GeModel_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_copy")]
  public static extern void GeModel_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_femodel")]
  public static extern IntPtr GeModel_femodel(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeModel_handOverFEModel")]
  public static extern IntPtr GeModel_handOverFEModel(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_SWIGUpcast")]
  public static extern IntPtr GeometricImperfection_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_GeometricImperfection")]
  public static extern void delete_GeometricImperfection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeometricImperfection__SWIG_1")]
  public static extern IntPtr new_GeometricImperfection__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeometricImperfection__SWIG_2")]
  public static extern IntPtr new_GeometricImperfection__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_GeometricImperfection__SWIG_3")]
  public static extern IntPtr new_GeometricImperfection__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_assign")]
  public static extern IntPtr GeometricImperfection_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_clone__SWIG_0")]
  public static extern IntPtr GeometricImperfection_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_clone__SWIG_1")]
  public static extern IntPtr GeometricImperfection_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_copy")]
  public static extern void GeometricImperfection_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_update")]
  public static extern void GeometricImperfection_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_psi0")]
  public static extern IntPtr GeometricImperfection_psi0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_kapa0")]
  public static extern IntPtr GeometricImperfection_kapa0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_GeometricImperfection_scale")]
  public static extern void GeometricImperfection_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_SWIGUpcast")]
  public static extern IntPtr IncrementedElementState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IncrementedElementState")]
  public static extern void delete_IncrementedElementState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IncrementedElementState")]
  public static extern IntPtr new_IncrementedElementState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_force_pri")]
  public static extern IntPtr IncrementedElementState_force_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_disp_pri")]
  public static extern IntPtr IncrementedElementState_disp_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_disp_nat")]
  public static extern IntPtr IncrementedElementState_disp_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_shallow_arch_strain")]
  public static extern double IncrementedElementState_shallow_arch_strain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_coosys_loc")]
  public static extern IntPtr IncrementedElementState_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_coosys_pri")]
  public static extern IntPtr IncrementedElementState_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_is_incremental")]
  public static extern bool IncrementedElementState_is_incremental(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedElementState_fint_nat")]
  public static extern IntPtr IncrementedElementState_fint_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedPointState_SWIGUpcast")]
  public static extern IntPtr IncrementedPointState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IncrementedPointState")]
  public static extern void delete_IncrementedPointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IncrementedPointState")]
  public static extern IntPtr new_IncrementedPointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedPointState_disp_pri")]
  public static extern IntPtr IncrementedPointState_disp_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IncrementedPointState_force_pri")]
  public static extern IntPtr IncrementedPointState_force_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_SWIGUpcast")]
  public static extern IntPtr InitialStrain_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_InitialStrain")]
  public static extern void delete_InitialStrain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_InitialStrain__SWIG_1")]
  public static extern IntPtr new_InitialStrain__SWIG_1(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_InitialStrain__SWIG_2")]
  public static extern IntPtr new_InitialStrain__SWIG_2(double jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_InitialStrain__SWIG_3")]
  public static extern IntPtr new_InitialStrain__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_InitialStrain__SWIG_4")]
  public static extern IntPtr new_InitialStrain__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_assign")]
  public static extern IntPtr InitialStrain_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_clone__SWIG_0")]
  public static extern IntPtr InitialStrain_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_clone__SWIG_1")]
  public static extern IntPtr InitialStrain_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_copy")]
  public static extern void InitialStrain_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_update")]
  public static extern void InitialStrain_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_eps0")]
  public static extern IntPtr InitialStrain_eps0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_kapa0")]
  public static extern IntPtr InitialStrain_kapa0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InitialStrain_scale")]
  public static extern void InitialStrain_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_SWIGUpcast")]
  public static extern IntPtr InterShape_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_InterShape")]
  public static extern void delete_InterShape(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_InterShape__SWIG_0")]
  public static extern IntPtr new_InterShape__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_InterShape__SWIG_1")]
  public static extern IntPtr new_InterShape__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_assign")]
  public static extern IntPtr InterShape_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_clone__SWIG_0")]
  public static extern IntPtr InterShape_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_clone__SWIG_1")]
  public static extern IntPtr InterShape_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_copy")]
  public static extern void InterShape_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_parametersPerConnection")]
  public static extern int InterShape_parametersPerConnection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_add")]
  public static extern void InterShape_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_numberOfParameters")]
  public static extern int InterShape_numberOfParameters(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_InterShape_map")]
  public static extern void InterShape_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IntersectionAnalysis")]
  public static extern void delete_IntersectionAnalysis(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IntersectionAnalysis__SWIG_0")]
  public static extern IntPtr new_IntersectionAnalysis__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_IntersectionAnalysis__SWIG_1")]
  public static extern IntPtr new_IntersectionAnalysis__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IntersectionAnalysis__SWIG_2")]
  public static extern IntPtr new_IntersectionAnalysis__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_assign")]
  public static extern IntPtr IntersectionAnalysis_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_clone__SWIG_0")]
  public static extern IntPtr IntersectionAnalysis_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_clone__SWIG_1")]
  public static extern IntPtr IntersectionAnalysis_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_copy")]
  public static extern void IntersectionAnalysis_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_0")]
  public static extern IntPtr IntersectionAnalysis_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, double jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_1")]
  public static extern IntPtr IntersectionAnalysis_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_2")]
  public static extern IntPtr IntersectionAnalysis_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_3")]
  public static extern IntPtr IntersectionAnalysis_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_4")]
  public static extern void IntersectionAnalysis_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_5")]
  public static extern void IntersectionAnalysis_intersect__SWIG_5(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_6")]
  public static extern void IntersectionAnalysis_intersect__SWIG_6(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_7")]
  public static extern void IntersectionAnalysis_intersect__SWIG_7(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_8")]
  public static extern void IntersectionAnalysis_intersect__SWIG_8(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_IntersectionAnalysis_intersect__SWIG_9")]
  public static extern void IntersectionAnalysis_intersect__SWIG_9(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_SWIGUpcast")]
  public static extern IntPtr IsoMaterial_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IsoMaterial")]
  public static extern void delete_IsoMaterial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_0")]
  public static extern IntPtr new_IsoMaterial__SWIG_0(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, int jarg7, double jarg8, double jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_1")]
  public static extern IntPtr new_IsoMaterial__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, int jarg7, double jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_2")]
  public static extern IntPtr new_IsoMaterial__SWIG_2(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, int jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_3")]
  public static extern IntPtr new_IsoMaterial__SWIG_3(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, int jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_4")]
  public static extern IntPtr new_IsoMaterial__SWIG_4(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_5")]
  public static extern IntPtr new_IsoMaterial__SWIG_5(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_6")]
  public static extern IntPtr new_IsoMaterial__SWIG_6(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_7")]
  public static extern IntPtr new_IsoMaterial__SWIG_7(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_8")]
  public static extern IntPtr new_IsoMaterial__SWIG_8(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_9")]
  public static extern IntPtr new_IsoMaterial__SWIG_9(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IsoMaterial__SWIG_10")]
  public static extern IntPtr new_IsoMaterial__SWIG_10(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_assign")]
  public static extern IntPtr IsoMaterial_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_clone__SWIG_0")]
  public static extern IntPtr IsoMaterial_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_clone__SWIG_1")]
  public static extern IntPtr IsoMaterial_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_copy__SWIG_0")]
  public static extern void IsoMaterial_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_copy__SWIG_1")]
  public static extern void IsoMaterial_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_stress")]
  public static extern IntPtr IsoMaterial_stress(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_stiff")]
  public static extern IntPtr IsoMaterial_stiff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_kapaCT__SWIG_0")]
  public static extern IntPtr IsoMaterial_kapaCT__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_kapaCT__SWIG_1")]
  public static extern IntPtr IsoMaterial_kapaCT__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_E__SWIG_0")]
  public static extern double IsoMaterial_E__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_E__SWIG_1")]
  public static extern double IsoMaterial_E__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_Gtr__SWIG_0")]
  public static extern double IsoMaterial_Gtr__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_Gtr__SWIG_1")]
  public static extern double IsoMaterial_Gtr__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_Gip__SWIG_0")]
  public static extern double IsoMaterial_Gip__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_Gip__SWIG_1")]
  public static extern double IsoMaterial_Gip__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_ft__SWIG_0")]
  public static extern double IsoMaterial_ft__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_ft__SWIG_1")]
  public static extern double IsoMaterial_ft__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_fc__SWIG_0")]
  public static extern double IsoMaterial_fc__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_fc__SWIG_1")]
  public static extern double IsoMaterial_fc__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_c")]
  public static extern double IsoMaterial_c(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_phi")]
  public static extern double IsoMaterial_phi(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_t12")]
  public static extern double IsoMaterial_t12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_f12")]
  public static extern double IsoMaterial_f12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_eps__SWIG_0")]
  public static extern double IsoMaterial_eps__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_eps__SWIG_1")]
  public static extern double IsoMaterial_eps__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_alphaT__SWIG_0")]
  public static extern double IsoMaterial_alphaT__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_alphaT__SWIG_1")]
  public static extern double IsoMaterial_alphaT__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IsoMaterial_gamma")]
  public static extern double IsoMaterial_gamma(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_SWIGUpcast")]
  public static extern IntPtr IterativeElementState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IterativeElementState")]
  public static extern void delete_IterativeElementState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IterativeElementState")]
  public static extern IntPtr new_IterativeElementState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_force_pri")]
  public static extern IntPtr IterativeElementState_force_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_disp_pri")]
  public static extern IntPtr IterativeElementState_disp_pri(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_disp_nat")]
  public static extern IntPtr IterativeElementState_disp_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_shallow_arch_strain")]
  public static extern double IterativeElementState_shallow_arch_strain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_coosys_loc")]
  public static extern IntPtr IterativeElementState_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_coosys_pri")]
  public static extern IntPtr IterativeElementState_coosys_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_is_incremental")]
  public static extern bool IterativeElementState_is_incremental(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeElementState_fint_nat")]
  public static extern IntPtr IterativeElementState_fint_nat(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativePointState_SWIGUpcast")]
  public static extern IntPtr IterativePointState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IterativePointState")]
  public static extern void delete_IterativePointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IterativePointState")]
  public static extern IntPtr new_IterativePointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativePointState_disp_pri")]
  public static extern IntPtr IterativePointState_disp_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativePointState_force_pri")]
  public static extern IntPtr IterativePointState_force_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_SWIGUpcast")]
  public static extern IntPtr IterativeSolver_RCIISS_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_IterativeSolver_RCIISS")]
  public static extern void delete_IterativeSolver_RCIISS(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IterativeSolver_RCIISS__SWIG_0")]
  public static extern IntPtr new_IterativeSolver_RCIISS__SWIG_0(int jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IterativeSolver_RCIISS__SWIG_1")]
  public static extern IntPtr new_IterativeSolver_RCIISS__SWIG_1(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_IterativeSolver_RCIISS__SWIG_2")]
  public static extern IntPtr new_IterativeSolver_RCIISS__SWIG_2();

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_clone")]
  public static extern IntPtr IterativeSolver_RCIISS_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_init")]
  public static extern void IterativeSolver_RCIISS_init(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_triangulate")]
  public static extern void IterativeSolver_RCIISS_triangulate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_initialized")]
  public static extern bool IterativeSolver_RCIISS_initialized(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_solve__SWIG_0")]
  public static extern void IterativeSolver_RCIISS_solve__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_solve__SWIG_1")]
  public static extern void IterativeSolver_RCIISS_solve__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_solve__SWIG_2")]
  public static extern void IterativeSolver_RCIISS_solve__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_solve__SWIG_3")]
  public static extern void IterativeSolver_RCIISS_solve__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_touch")]
  public static extern void IterativeSolver_RCIISS_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_nNegEigenvalues")]
  public static extern int IterativeSolver_RCIISS_nNegEigenvalues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_IterativeSolver_RCIISS_nKinematicModes")]
  public static extern int IterativeSolver_RCIISS_nKinematicModes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_SWIGUpcast")]
  public static extern IntPtr Joint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Joint")]
  public static extern void delete_Joint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_clone__SWIG_0")]
  public static extern IntPtr Joint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_clone__SWIG_1")]
  public static extern IntPtr Joint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_numberOfDOFs")]
  public static extern int Joint_numberOfDOFs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_dof")]
  public static extern IntPtr Joint_dof(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_dofs")]
  public static extern IntPtr Joint_dofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_ind__SWIG_0")]
  public static extern int Joint_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_ind__SWIG_1")]
  public static extern int Joint_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_n_applicable_dofs")]
  public static extern int Joint_n_applicable_dofs(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_reduce_to_applicable_dofs")]
  public static extern void Joint_reduce_to_applicable_dofs(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_nodeInd")]
  public static extern int Joint_nodeInd(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_dir")]
  public static extern IntPtr Joint_dir(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_opening_angle")]
  public static extern double Joint_opening_angle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint_length_eff")]
  public static extern double Joint_length_eff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_SWIGUpcast")]
  public static extern IntPtr Joint0D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Joint0D")]
  public static extern void delete_Joint0D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint0D__SWIG_0")]
  public static extern IntPtr new_Joint0D__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint0D__SWIG_1")]
  public static extern IntPtr new_Joint0D__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint0D__SWIG_2")]
  public static extern IntPtr new_Joint0D__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint0D__SWIG_3")]
  public static extern IntPtr new_Joint0D__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_assign")]
  public static extern IntPtr Joint0D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_clone__SWIG_0")]
  public static extern IntPtr Joint0D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_clone__SWIG_1")]
  public static extern IntPtr Joint0D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_copy__SWIG_0")]
  public static extern void Joint0D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_copy__SWIG_1")]
  public static extern void Joint0D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_numberOfDOFs")]
  public static extern int Joint0D_numberOfDOFs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_dof")]
  public static extern IntPtr Joint0D_dof(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_dofs")]
  public static extern IntPtr Joint0D_dofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_nodeInd")]
  public static extern int Joint0D_nodeInd(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_n_applicable_dofs")]
  public static extern int Joint0D_n_applicable_dofs(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_reduce_to_applicable_dofs")]
  public static extern void Joint0D_reduce_to_applicable_dofs(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_dir")]
  public static extern IntPtr Joint0D_dir(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_opening_angle")]
  public static extern double Joint0D_opening_angle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_length_eff")]
  public static extern double Joint0D_length_eff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint0D_convert")]
  public static extern IntPtr Joint0D_convert(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_SWIGUpcast")]
  public static extern IntPtr Joint1D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Joint1D")]
  public static extern void delete_Joint1D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint1D__SWIG_0")]
  public static extern IntPtr new_Joint1D__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint1D__SWIG_1")]
  public static extern IntPtr new_Joint1D__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint1D__SWIG_2")]
  public static extern IntPtr new_Joint1D__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Joint1D__SWIG_3")]
  public static extern IntPtr new_Joint1D__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_assign")]
  public static extern IntPtr Joint1D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_clone__SWIG_0")]
  public static extern IntPtr Joint1D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_clone__SWIG_1")]
  public static extern IntPtr Joint1D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_copy__SWIG_0")]
  public static extern void Joint1D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_copy__SWIG_1")]
  public static extern void Joint1D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_dir")]
  public static extern IntPtr Joint1D_dir(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_opening_angle")]
  public static extern double Joint1D_opening_angle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_length_eff")]
  public static extern double Joint1D_length_eff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Joint1D_convert")]
  public static extern IntPtr Joint1D_convert(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_JointDOF")]
  public static extern void delete_JointDOF(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_JointDOF__SWIG_0")]
  public static extern IntPtr new_JointDOF__SWIG_0(int jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_JointDOF__SWIG_1")]
  public static extern IntPtr new_JointDOF__SWIG_1(int jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_JointDOF__SWIG_2")]
  public static extern IntPtr new_JointDOF__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_JointDOF_dof_ind_set")]
  public static extern void JointDOF_dof_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_JointDOF_dof_ind_get")]
  public static extern int JointDOF_dof_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_JointDOF_c_set")]
  public static extern void JointDOF_c_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_JointDOF_c_get")]
  public static extern double JointDOF_c_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_JointGeneratorLine")]
  public static extern void delete_JointGeneratorLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_JointGeneratorLine")]
  public static extern IntPtr new_JointGeneratorLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_JointGeneratorLine_addJoints")]
  public static extern IntPtr JointGeneratorLine_addJoints(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, double jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_KDTree")]
  public static extern void delete_KDTree(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_KDTree")]
  public static extern IntPtr new_KDTree();

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_insert")]
  public static extern void KDTree_insert(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_nearest__SWIG_0")]
  public static extern int KDTree_nearest__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_nearest__SWIG_1")]
  public static extern IntPtr KDTree_nearest__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_isNear")]
  public static extern int KDTree_isNear(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_nNearest")]
  public static extern IntPtr KDTree_nNearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_rNearest")]
  public static extern IntPtr KDTree_rNearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_point")]
  public static extern IntPtr KDTree_point(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_snapIndex")]
  public static extern int KDTree_snapIndex(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_snapIndex_nearest")]
  public static extern int KDTree_snapIndex_nearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_snapIndex_isNear")]
  public static extern int KDTree_snapIndex_isNear(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_order__SWIG_0")]
  public static extern void KDTree_order__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_order__SWIG_1")]
  public static extern IntPtr KDTree_order__SWIG_1(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTree_order__SWIG_2")]
  public static extern IntPtr KDTree_order__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_KDTreeMultiDim")]
  public static extern void delete_KDTreeMultiDim(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_KDTreeMultiDim")]
  public static extern IntPtr new_KDTreeMultiDim();

  [DllImport("libquadaria", EntryPoint="CSharp_KDTreeMultiDim_insert")]
  public static extern void KDTreeMultiDim_insert(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTreeMultiDim_nNearest")]
  public static extern IntPtr KDTreeMultiDim_nNearest(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_KDTreeMultiDim_order")]
  public static extern void KDTreeMultiDim_order(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LicenseInfo")]
  public static extern void delete_LicenseInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_0")]
  public static extern IntPtr new_LicenseInfo__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_1")]
  public static extern IntPtr new_LicenseInfo__SWIG_1(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6, string jarg7, string jarg8, int jarg9, int jarg10, string jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_2")]
  public static extern IntPtr new_LicenseInfo__SWIG_2(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6, string jarg7, string jarg8, int jarg9, int jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_3")]
  public static extern IntPtr new_LicenseInfo__SWIG_3(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6, string jarg7, string jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_4")]
  public static extern IntPtr new_LicenseInfo__SWIG_4(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6, string jarg7, string jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_5")]
  public static extern IntPtr new_LicenseInfo__SWIG_5(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6, string jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfo__SWIG_6")]
  public static extern IntPtr new_LicenseInfo__SWIG_6(int jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, string jarg5, string jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_load_from_file")]
  public static extern bool LicenseInfo_load_from_file(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_load_from_string")]
  public static extern bool LicenseInfo_load_from_string(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_load_from_floating")]
  public static extern bool LicenseInfo_load_from_floating(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_type")]
  public static extern int LicenseInfo_license_type(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_type_as_string")]
  public static extern string LicenseInfo_license_type_as_string(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_mechanism")]
  public static extern int LicenseInfo_license_mechanism(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_user_name")]
  public static extern string LicenseInfo_user_name(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_wuser_name")]
  public static extern string LicenseInfo_wuser_name(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_u16user_name")]
  public static extern IntPtr LicenseInfo_u16user_name(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_bluser_name")]
  public static extern IntPtr LicenseInfo_bluser_name(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_user_email")]
  public static extern string LicenseInfo_user_email(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_machine_ids")]
  public static extern string LicenseInfo_machine_ids(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_error_msg")]
  public static extern string LicenseInfo_error_msg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_error_flg")]
  public static extern bool LicenseInfo_error_flg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_for_commercial_use")]
  public static extern bool LicenseInfo_for_commercial_use(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_product_id")]
  public static extern string LicenseInfo_product_id(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_validation_code")]
  public static extern string LicenseInfo_license_validation_code(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_key")]
  public static extern string LicenseInfo_license_key(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_license_title")]
  public static extern string LicenseInfo_license_title(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_issue_date")]
  public static extern IntPtr LicenseInfo_issue_date(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_issue_date_as_string")]
  public static extern string LicenseInfo_issue_date_as_string(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_has_issue_date")]
  public static extern bool LicenseInfo_has_issue_date(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_expiration_date")]
  public static extern IntPtr LicenseInfo_expiration_date(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_expir_date_as_string")]
  public static extern string LicenseInfo_expir_date_as_string(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_has_expired")]
  public static extern bool LicenseInfo_has_expired(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_has_expiration_date")]
  public static extern bool LicenseInfo_has_expiration_date(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_product_version")]
  public static extern int LicenseInfo_product_version(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_product_version_main")]
  public static extern int LicenseInfo_product_version_main(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfo_product_version_sub")]
  public static extern int LicenseInfo_product_version_sub(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LicenseInfoFloating")]
  public static extern void delete_LicenseInfoFloating(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LicenseInfoFloating")]
  public static extern IntPtr new_LicenseInfoFloating();

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_type_set")]
  public static extern void LicenseInfoFloating_type_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_type_get")]
  public static extern int LicenseInfoFloating_type_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_user_name_set")]
  public static extern void LicenseInfoFloating_user_name_set(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_user_name_get")]
  public static extern string LicenseInfoFloating_user_name_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_is_cloud_license_set")]
  public static extern void LicenseInfoFloating_is_cloud_license_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_is_cloud_license_get")]
  public static extern bool LicenseInfoFloating_is_cloud_license_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_product_version_set")]
  public static extern void LicenseInfoFloating_product_version_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_product_version_get")]
  public static extern int LicenseInfoFloating_product_version_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_license_version_set")]
  public static extern void LicenseInfoFloating_license_version_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_license_version_get")]
  public static extern int LicenseInfoFloating_license_version_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_issue_date_set")]
  public static extern void LicenseInfoFloating_issue_date_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_issue_date_get")]
  public static extern IntPtr LicenseInfoFloating_issue_date_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_expiration_date_set")]
  public static extern void LicenseInfoFloating_expiration_date_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_expiration_date_get")]
  public static extern IntPtr LicenseInfoFloating_expiration_date_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_load_from_file__SWIG_0")]
  public static extern bool LicenseInfoFloating_load_from_file__SWIG_0(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_load_from_file__SWIG_1")]
  public static extern bool LicenseInfoFloating_load_from_file__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_load_from_license_info")]
  public static extern bool LicenseInfoFloating_load_from_license_info(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_save_to_file__SWIG_0")]
  public static extern string LicenseInfoFloating_save_to_file__SWIG_0(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_save_to_file__SWIG_1")]
  public static extern string LicenseInfoFloating_save_to_file__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_remove_file")]
  public static extern bool LicenseInfoFloating_remove_file();

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_wsummary")]
  public static extern string LicenseInfoFloating_wsummary(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseInfoFloating_setIssueDate")]
  public static extern void LicenseInfoFloating_setIssueDate(HandleRef jarg1, int jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LicenseValidation")]
  public static extern void delete_LicenseValidation(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_instance")]
  public static extern IntPtr LicenseValidation_instance();

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_instance_delete")]
  public static extern void LicenseValidation_instance_delete();

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_validate_license")]
  public static extern void LicenseValidation_validate_license(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_license_info")]
  public static extern IntPtr LicenseValidation_license_info(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_save_machine_id")]
  public static extern bool LicenseValidation_save_machine_id(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_test_withErrorMsg")]
  public static extern string LicenseValidation_test_withErrorMsg(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_test__SWIG_0")]
  public static extern void LicenseValidation_test__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_test__SWIG_1")]
  public static extern void LicenseValidation_test__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_error_flg")]
  public static extern bool LicenseValidation_error_flg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_error_msg")]
  public static extern string LicenseValidation_error_msg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_unload")]
  public static extern void LicenseValidation_unload(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LicenseValidation_supportHasExpired")]
  public static extern bool LicenseValidation_supportHasExpired(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_SWIGUpcast")]
  public static extern IntPtr Line3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Line3d")]
  public static extern void delete_Line3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Line3d")]
  public static extern IntPtr new_Line3d(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_orig")]
  public static extern IntPtr Line3d_orig(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_dir")]
  public static extern IntPtr Line3d_dir(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersects")]
  public static extern bool Line3d_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersect__SWIG_0")]
  public static extern IntPtr Line3d_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersect__SWIG_1")]
  public static extern IntPtr Line3d_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersect__SWIG_2")]
  public static extern IntPtr Line3d_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersect__SWIG_3")]
  public static extern IntPtr Line3d_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Line3d_intersect__SWIG_4")]
  public static extern IntPtr Line3d_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LinearSystemSolver")]
  public static extern void delete_LinearSystemSolver(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_clone")]
  public static extern IntPtr LinearSystemSolver_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_init")]
  public static extern void LinearSystemSolver_init(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_triangulate")]
  public static extern void LinearSystemSolver_triangulate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_initialized")]
  public static extern bool LinearSystemSolver_initialized(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_solve__SWIG_0")]
  public static extern void LinearSystemSolver_solve__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_solve__SWIG_1")]
  public static extern void LinearSystemSolver_solve__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_solve__SWIG_2")]
  public static extern void LinearSystemSolver_solve__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_solve__SWIG_3")]
  public static extern void LinearSystemSolver_solve__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_touch")]
  public static extern void LinearSystemSolver_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_nNegEigenvalues")]
  public static extern int LinearSystemSolver_nNegEigenvalues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_nKinematicModes")]
  public static extern int LinearSystemSolver_nKinematicModes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_logDeterminantNumber")]
  public static extern double LinearSystemSolver_logDeterminantNumber(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LinearSystemSolver_setMatrixType")]
  public static extern void LinearSystemSolver_setMatrixType(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_SWIGUpcast")]
  public static extern IntPtr Load_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Load")]
  public static extern void delete_Load(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_clone__SWIG_0")]
  public static extern IntPtr Load_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_clone__SWIG_1")]
  public static extern IntPtr Load_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_update")]
  public static extern void Load_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_scale")]
  public static extern void Load_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Load_add_discontinuities")]
  public static extern void Load_add_discontinuities(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_SWIGUpcast")]
  public static extern IntPtr LoadCase_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCase")]
  public static extern void delete_LoadCase(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCase__SWIG_0")]
  public static extern IntPtr new_LoadCase__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCase__SWIG_1")]
  public static extern IntPtr new_LoadCase__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCase__SWIG_2")]
  public static extern IntPtr new_LoadCase__SWIG_2(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_assign")]
  public static extern IntPtr LoadCase_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_clone__SWIG_0")]
  public static extern IntPtr LoadCase_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_clone__SWIG_1")]
  public static extern IntPtr LoadCase_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_copy")]
  public static extern void LoadCase_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_Replace")]
  public static extern void LoadCase_Replace(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_Add__SWIG_0")]
  public static extern void LoadCase_Add__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCase_Add__SWIG_1")]
  public static extern void LoadCase_Add__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_SWIGUpcast")]
  public static extern IntPtr LoadCaseCombination_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCaseCombination")]
  public static extern void delete_LoadCaseCombination(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseCombination__SWIG_0")]
  public static extern IntPtr new_LoadCaseCombination__SWIG_0(int jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseCombination__SWIG_1")]
  public static extern IntPtr new_LoadCaseCombination__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseCombination__SWIG_2")]
  public static extern IntPtr new_LoadCaseCombination__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_assign")]
  public static extern IntPtr LoadCaseCombination_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_clone__SWIG_0")]
  public static extern IntPtr LoadCaseCombination_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_clone__SWIG_1")]
  public static extern IntPtr LoadCaseCombination_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_copy")]
  public static extern void LoadCaseCombination_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_lc_inds_begin")]
  public static extern IntPtr LoadCaseCombination_lc_inds_begin(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_lc_inds_end")]
  public static extern IntPtr LoadCaseCombination_lc_inds_end(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_lc_ind")]
  public static extern int LoadCaseCombination_lc_ind(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_lc_ind_max")]
  public static extern int LoadCaseCombination_lc_ind_max(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_numberOfLoadCases")]
  public static extern int LoadCaseCombination_numberOfLoadCases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_isActive")]
  public static extern bool LoadCaseCombination_isActive(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_calc_case_inds")]
  public static extern IntPtr LoadCaseCombination_calc_case_inds(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseCombination_loadCaseIndexes")]
  public static extern IntPtr LoadCaseCombination_loadCaseIndexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_SWIGUpcast")]
  public static extern IntPtr LoadCaseElement_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCaseElement")]
  public static extern void delete_LoadCaseElement(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseElement__SWIG_0")]
  public static extern IntPtr new_LoadCaseElement__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseElement__SWIG_1")]
  public static extern IntPtr new_LoadCaseElement__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_assign")]
  public static extern IntPtr LoadCaseElement_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_clone__SWIG_0")]
  public static extern IntPtr LoadCaseElement_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_clone__SWIG_1")]
  public static extern IntPtr LoadCaseElement_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_copy")]
  public static extern void LoadCaseElement_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_add")]
  public static extern void LoadCaseElement_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_loads__SWIG_0")]
  public static extern IntPtr LoadCaseElement_loads__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_load")]
  public static extern IntPtr LoadCaseElement_load(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_size")]
  public static extern int LoadCaseElement_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseElement_init")]
  public static extern void LoadCaseElement_init(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCaseHistoryEntry")]
  public static extern void delete_LoadCaseHistoryEntry(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseHistoryEntry")]
  public static extern IntPtr new_LoadCaseHistoryEntry(int jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseHistoryEntry_lc_ind_set")]
  public static extern void LoadCaseHistoryEntry_lc_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseHistoryEntry_lc_ind_get")]
  public static extern int LoadCaseHistoryEntry_lc_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseHistoryEntry_lc_fac_set")]
  public static extern void LoadCaseHistoryEntry_lc_fac_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseHistoryEntry_lc_fac_get")]
  public static extern double LoadCaseHistoryEntry_lc_fac_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_SWIGUpcast")]
  public static extern IntPtr LoadCaseModel_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCaseModel")]
  public static extern void delete_LoadCaseModel(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseModel__SWIG_0")]
  public static extern IntPtr new_LoadCaseModel__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseModel__SWIG_1")]
  public static extern IntPtr new_LoadCaseModel__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_assign")]
  public static extern IntPtr LoadCaseModel_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_clone__SWIG_0")]
  public static extern IntPtr LoadCaseModel_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_clone__SWIG_1")]
  public static extern IntPtr LoadCaseModel_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_copy")]
  public static extern void LoadCaseModel_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_gravity_global")]
  public static extern IntPtr LoadCaseModel_gravity_global(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_gravity_local")]
  public static extern IntPtr LoadCaseModel_gravity_local(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_setGravity")]
  public static extern IntPtr LoadCaseModel_setGravity(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_g_isActive__SWIG_0")]
  public static extern bool LoadCaseModel_g_isActive__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseModel_g_isActive__SWIG_1")]
  public static extern bool LoadCaseModel_g_isActive__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_SWIGUpcast")]
  public static extern IntPtr LoadCaseNode_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadCaseNode")]
  public static extern void delete_LoadCaseNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseNode__SWIG_0")]
  public static extern IntPtr new_LoadCaseNode__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadCaseNode__SWIG_1")]
  public static extern IntPtr new_LoadCaseNode__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_assign")]
  public static extern IntPtr LoadCaseNode_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_clone__SWIG_0")]
  public static extern IntPtr LoadCaseNode_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_clone__SWIG_1")]
  public static extern IntPtr LoadCaseNode_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_copy")]
  public static extern void LoadCaseNode_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_update")]
  public static extern void LoadCaseNode_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_add")]
  public static extern void LoadCaseNode_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_loads")]
  public static extern IntPtr LoadCaseNode_loads(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_load")]
  public static extern IntPtr LoadCaseNode_load(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_load_global__SWIG_0")]
  public static extern IntPtr LoadCaseNode_load_global__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_load_global__SWIG_1")]
  public static extern IntPtr LoadCaseNode_load_global__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_size")]
  public static extern int LoadCaseNode_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadCaseNode_init")]
  public static extern void LoadCaseNode_init(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadOnLine_SWIGUpcast")]
  public static extern IntPtr LoadOnLine_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadOnLine")]
  public static extern void delete_LoadOnLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadOnLine_pos")]
  public static extern double LoadOnLine_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_SWIGUpcast")]
  public static extern IntPtr LoadPoint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadPoint")]
  public static extern void delete_LoadPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadPoint__SWIG_1")]
  public static extern IntPtr new_LoadPoint__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadPoint__SWIG_2")]
  public static extern IntPtr new_LoadPoint__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadPoint__SWIG_3")]
  public static extern IntPtr new_LoadPoint__SWIG_3(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadPoint__SWIG_4")]
  public static extern IntPtr new_LoadPoint__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadPoint__SWIG_5")]
  public static extern IntPtr new_LoadPoint__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_assign")]
  public static extern IntPtr LoadPoint_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_clone__SWIG_0")]
  public static extern IntPtr LoadPoint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_clone__SWIG_1")]
  public static extern IntPtr LoadPoint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_copy")]
  public static extern void LoadPoint_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_update__SWIG_0")]
  public static extern void LoadPoint_update__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_update__SWIG_1")]
  public static extern void LoadPoint_update__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_scale")]
  public static extern void LoadPoint_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_L_global")]
  public static extern IntPtr LoadPoint_L_global(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadPoint_globalLoad")]
  public static extern IntPtr LoadPoint_globalLoad(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalLine_SWIGUpcast")]
  public static extern IntPtr LoadRotationalLine_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadRotationalLine")]
  public static extern void delete_LoadRotationalLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadRotationalLine__SWIG_1")]
  public static extern IntPtr new_LoadRotationalLine__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadRotationalLine__SWIG_2")]
  public static extern IntPtr new_LoadRotationalLine__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalLine_assign")]
  public static extern IntPtr LoadRotationalLine_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalLine_clone__SWIG_0")]
  public static extern IntPtr LoadRotationalLine_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalLine_clone__SWIG_1")]
  public static extern IntPtr LoadRotationalLine_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalLine_copy")]
  public static extern void LoadRotationalLine_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalPoint_SWIGUpcast")]
  public static extern IntPtr LoadRotationalPoint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadRotationalPoint")]
  public static extern void delete_LoadRotationalPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadRotationalPoint__SWIG_1")]
  public static extern IntPtr new_LoadRotationalPoint__SWIG_1(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadRotationalPoint__SWIG_2")]
  public static extern IntPtr new_LoadRotationalPoint__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalPoint_assign")]
  public static extern IntPtr LoadRotationalPoint_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalPoint_clone__SWIG_0")]
  public static extern IntPtr LoadRotationalPoint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalPoint_clone__SWIG_1")]
  public static extern IntPtr LoadRotationalPoint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadRotationalPoint_add_discontinuities")]
  public static extern void LoadRotationalPoint_add_discontinuities(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_SWIGUpcast")]
  public static extern IntPtr LoadTranslationalLine_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadTranslationalLine")]
  public static extern void delete_LoadTranslationalLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadTranslationalLine__SWIG_1")]
  public static extern IntPtr new_LoadTranslationalLine__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadTranslationalLine__SWIG_2")]
  public static extern IntPtr new_LoadTranslationalLine__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_assign")]
  public static extern IntPtr LoadTranslationalLine_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_clone__SWIG_0")]
  public static extern IntPtr LoadTranslationalLine_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_clone__SWIG_1")]
  public static extern IntPtr LoadTranslationalLine_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_copy")]
  public static extern void LoadTranslationalLine_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_pos")]
  public static extern double LoadTranslationalLine_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_vals")]
  public static extern IntPtr LoadTranslationalLine_vals(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalLine_add_discontinuities")]
  public static extern void LoadTranslationalLine_add_discontinuities(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_SWIGUpcast")]
  public static extern IntPtr LoadTranslationalPoint_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadTranslationalPoint")]
  public static extern void delete_LoadTranslationalPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadTranslationalPoint__SWIG_1")]
  public static extern IntPtr new_LoadTranslationalPoint__SWIG_1(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadTranslationalPoint__SWIG_2")]
  public static extern IntPtr new_LoadTranslationalPoint__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_assign")]
  public static extern IntPtr LoadTranslationalPoint_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_clone__SWIG_0")]
  public static extern IntPtr LoadTranslationalPoint_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_clone__SWIG_1")]
  public static extern IntPtr LoadTranslationalPoint_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_copy")]
  public static extern void LoadTranslationalPoint_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_pos")]
  public static extern double LoadTranslationalPoint_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadTranslationalPoint_add_discontinuities")]
  public static extern void LoadTranslationalPoint_add_discontinuities(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_SWIGUpcast")]
  public static extern IntPtr LoadUniformlyDistributed_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_LoadUniformlyDistributed")]
  public static extern void delete_LoadUniformlyDistributed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadUniformlyDistributed__SWIG_1")]
  public static extern IntPtr new_LoadUniformlyDistributed__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_LoadUniformlyDistributed__SWIG_2")]
  public static extern IntPtr new_LoadUniformlyDistributed__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_assign")]
  public static extern IntPtr LoadUniformlyDistributed_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_clone__SWIG_0")]
  public static extern IntPtr LoadUniformlyDistributed_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_clone__SWIG_1")]
  public static extern IntPtr LoadUniformlyDistributed_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_copy")]
  public static extern void LoadUniformlyDistributed_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_update")]
  public static extern void LoadUniformlyDistributed_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_q_local")]
  public static extern IntPtr LoadUniformlyDistributed_q_local(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_LoadUniformlyDistributed_scale")]
  public static extern void LoadUniformlyDistributed_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_log__SWIG_0")]
  public static extern void Logger_log__SWIG_0(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_log__SWIG_1")]
  public static extern void Logger_log__SWIG_1(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_log__SWIG_2")]
  public static extern void Logger_log__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_log__SWIG_4")]
  public static extern void Logger_log__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_activate")]
  public static extern void Logger_activate();

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_deactivate")]
  public static extern void Logger_deactivate();

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_incCounter")]
  public static extern void Logger_incCounter(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_listCounters")]
  public static extern void Logger_listCounters();

  [DllImport("libquadaria", EntryPoint="CSharp_Logger_resetCounters")]
  public static extern void Logger_resetCounters();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Mapper")]
  public static extern void delete_Mapper(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Mapper__SWIG_0")]
  public static extern IntPtr new_Mapper__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Mapper__SWIG_1")]
  public static extern IntPtr new_Mapper__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_assign")]
  public static extern IntPtr Mapper_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_clone__SWIG_0")]
  public static extern IntPtr Mapper_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_clone__SWIG_1")]
  public static extern IntPtr Mapper_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_copy")]
  public static extern void Mapper_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_update__SWIG_0")]
  public static extern void Mapper_update__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_update__SWIG_1")]
  public static extern void Mapper_update__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_touch")]
  public static extern void Mapper_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_globalNodalDisps")]
  public static extern void Mapper_globalNodalDisps(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_equNum__SWIG_0")]
  public static extern int Mapper_equNum__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_equNum__SWIG_1")]
  public static extern int Mapper_equNum__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_equNums")]
  public static extern IntPtr Mapper_equNums(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_invEquNums")]
  public static extern IntPtr Mapper_invEquNums(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_equNumJoints")]
  public static extern IntPtr Mapper_equNumJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumJoints")]
  public static extern IntPtr Mapper_dofNumJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumTotal__SWIG_0")]
  public static extern int Mapper_dofNumTotal__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumTotal__SWIG_1")]
  public static extern int Mapper_dofNumTotal__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumsTotal")]
  public static extern IntPtr Mapper_dofNumsTotal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumGlobal__SWIG_0")]
  public static extern int Mapper_dofNumGlobal__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_dofNumGlobal__SWIG_1")]
  public static extern int Mapper_dofNumGlobal__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_numEquations")]
  public static extern int Mapper_numEquations(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_addEquationNumbersToMatrix")]
  public static extern IntPtr Mapper_addEquationNumbersToMatrix(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_isActive__SWIG_0")]
  public static extern bool Mapper_isActive__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_isActive__SWIG_1")]
  public static extern bool Mapper_isActive__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_isActive__SWIG_2")]
  public static extern bool Mapper_isActive__SWIG_2(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_activeNodeInd")]
  public static extern int Mapper_activeNodeInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_elementPartitioning")]
  public static extern IntPtr Mapper_elementPartitioning(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_localJointDisps")]
  public static extern IntPtr Mapper_localJointDisps(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mapper_nLocalDofs")]
  public static extern int Mapper_nLocalDofs(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_MatSymCSR_ElementUpperRightTriangleIterator")]
  public static extern void delete_MatSymCSR_ElementUpperRightTriangleIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_0")]
  public static extern IntPtr new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_1")]
  public static extern IntPtr new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_assign")]
  public static extern IntPtr MatSymCSR_ElementUpperRightTriangleIterator_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_copy")]
  public static extern void MatSymCSR_ElementUpperRightTriangleIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator___ref__")]
  public static extern IntPtr MatSymCSR_ElementUpperRightTriangleIterator___ref__(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator___deref__")]
  public static extern IntPtr MatSymCSR_ElementUpperRightTriangleIterator___deref__(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_0")]
  public static extern void MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_1")]
  public static extern void MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_0")]
  public static extern void MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_1")]
  public static extern void MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_MatSymCSR_ElementLowerLeftTriangleIterator")]
  public static extern void delete_MatSymCSR_ElementLowerLeftTriangleIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_0")]
  public static extern IntPtr new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_1")]
  public static extern IntPtr new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_assign")]
  public static extern IntPtr MatSymCSR_ElementLowerLeftTriangleIterator_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_copy")]
  public static extern void MatSymCSR_ElementLowerLeftTriangleIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator___ref__")]
  public static extern IntPtr MatSymCSR_ElementLowerLeftTriangleIterator___ref__(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator___deref__")]
  public static extern IntPtr MatSymCSR_ElementLowerLeftTriangleIterator___deref__(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_0")]
  public static extern void MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_1")]
  public static extern void MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_0")]
  public static extern void MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_1")]
  public static extern void MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_MatSymCSR")]
  public static extern void delete_MatSymCSR(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_0")]
  public static extern IntPtr new_MatSymCSR__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_1")]
  public static extern IntPtr new_MatSymCSR__SWIG_1(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_2")]
  public static extern IntPtr new_MatSymCSR__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_3")]
  public static extern IntPtr new_MatSymCSR__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_4")]
  public static extern IntPtr new_MatSymCSR__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatSymCSR__SWIG_5")]
  public static extern IntPtr new_MatSymCSR__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_assign")]
  public static extern IntPtr MatSymCSR_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clone")]
  public static extern IntPtr MatSymCSR_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_copy")]
  public static extern void MatSymCSR_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_row")]
  public static extern IntPtr MatSymCSR_row(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_col")]
  public static extern IntPtr MatSymCSR_col(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_data")]
  public static extern IntPtr MatSymCSR_data(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_p_row")]
  public static extern IntPtr MatSymCSR_p_row(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_p_col")]
  public static extern IntPtr MatSymCSR_p_col(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_p_data")]
  public static extern IntPtr MatSymCSR_p_data(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_nrows")]
  public static extern int MatSymCSR_nrows(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_scale")]
  public static extern void MatSymCSR_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_initialize")]
  public static extern void MatSymCSR_initialize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_isEmpty")]
  public static extern bool MatSymCSR_isEmpty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clear__SWIG_0")]
  public static extern void MatSymCSR_clear__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_index")]
  public static extern int MatSymCSR_index(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_resize__SWIG_0")]
  public static extern void MatSymCSR_resize__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_resize__SWIG_1")]
  public static extern void MatSymCSR_resize__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_maxDiaElem")]
  public static extern double MatSymCSR_maxDiaElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_maxAbsDiaElem")]
  public static extern double MatSymCSR_maxAbsDiaElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_meanAbsDiaElem")]
  public static extern double MatSymCSR_meanAbsDiaElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_column__SWIG_0")]
  public static extern void MatSymCSR_column__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_column__SWIG_1")]
  public static extern void MatSymCSR_column__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_diagonal")]
  public static extern IntPtr MatSymCSR_diagonal(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clear__SWIG_1")]
  public static extern void MatSymCSR_clear__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clear__SWIG_2")]
  public static extern void MatSymCSR_clear__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clear__SWIG_3")]
  public static extern void MatSymCSR_clear__SWIG_3(HandleRef jarg1, int jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_clear__SWIG_4")]
  public static extern void MatSymCSR_clear__SWIG_4(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_compress")]
  public static extern void MatSymCSR_compress(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_addLowerTriangle")]
  public static extern void MatSymCSR_addLowerTriangle(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_makeZeroBased")]
  public static extern void MatSymCSR_makeZeroBased(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_UpperRightTriangleItr__SWIG_0")]
  public static extern IntPtr MatSymCSR_UpperRightTriangleItr__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_UpperRightTriangleItr__SWIG_1")]
  public static extern IntPtr MatSymCSR_UpperRightTriangleItr__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_LowerLeftTriangleItr__SWIG_0")]
  public static extern IntPtr MatSymCSR_LowerLeftTriangleItr__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_MatSymCSR_LowerLeftTriangleItr__SWIG_1")]
  public static extern IntPtr MatSymCSR_LowerLeftTriangleItr__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_SWIGUpcast")]
  public static extern IntPtr Material_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Material")]
  public static extern void delete_Material(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_assign")]
  public static extern IntPtr Material_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_copy__SWIG_0")]
  public static extern void Material_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_copy__SWIG_1")]
  public static extern void Material_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_ind__SWIG_0")]
  public static extern int Material_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_ind__SWIG_1")]
  public static extern int Material_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_stress")]
  public static extern IntPtr Material_stress(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_stiff")]
  public static extern IntPtr Material_stiff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_kapaCT__SWIG_0")]
  public static extern IntPtr Material_kapaCT__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_kapaCT__SWIG_1")]
  public static extern IntPtr Material_kapaCT__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_comparative_stress")]
  public static extern double Material_comparative_stress(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_comparative_stress_signed")]
  public static extern double Material_comparative_stress_signed(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_utilization")]
  public static extern double Material_utilization(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_utilization_signed")]
  public static extern double Material_utilization_signed(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_E__SWIG_0")]
  public static extern double Material_E__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_E__SWIG_1")]
  public static extern double Material_E__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_Gip__SWIG_0")]
  public static extern double Material_Gip__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_Gip__SWIG_1")]
  public static extern double Material_Gip__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_Gtr__SWIG_0")]
  public static extern double Material_Gtr__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_Gtr__SWIG_1")]
  public static extern double Material_Gtr__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_ft__SWIG_0")]
  public static extern double Material_ft__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_ft__SWIG_1")]
  public static extern double Material_ft__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_fc__SWIG_0")]
  public static extern double Material_fc__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_fc__SWIG_1")]
  public static extern double Material_fc__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_eps__SWIG_0")]
  public static extern double Material_eps__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_eps__SWIG_1")]
  public static extern double Material_eps__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_c")]
  public static extern double Material_c(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_phi")]
  public static extern double Material_phi(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_t12")]
  public static extern double Material_t12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_f12")]
  public static extern double Material_f12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_alphaT__SWIG_0")]
  public static extern double Material_alphaT__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_alphaT__SWIG_1")]
  public static extern double Material_alphaT__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Material_gamma")]
  public static extern double Material_gamma(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_MaxDisplacementInfo")]
  public static extern void delete_MaxDisplacementInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MaxDisplacementInfo__SWIG_0")]
  public static extern IntPtr new_MaxDisplacementInfo__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_MaxDisplacementInfo__SWIG_1")]
  public static extern IntPtr new_MaxDisplacementInfo__SWIG_1(int jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MaxDisplacementInfo__SWIG_2")]
  public static extern IntPtr new_MaxDisplacementInfo__SWIG_2(int jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_type")]
  public static extern int MaxDisplacementInfo_type(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_item_idx")]
  public static extern int MaxDisplacementInfo_item_idx(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_load_case_idx")]
  public static extern int MaxDisplacementInfo_load_case_idx(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_disp_length")]
  public static extern double MaxDisplacementInfo_disp_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_disp")]
  public static extern IntPtr MaxDisplacementInfo_disp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_disp_proj_length")]
  public static extern double MaxDisplacementInfo_disp_proj_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_disp_proj")]
  public static extern IntPtr MaxDisplacementInfo_disp_proj(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_equals")]
  public static extern bool MaxDisplacementInfo_equals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_hash")]
  public static extern uint MaxDisplacementInfo_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_maxNodeDisplacement")]
  public static extern void MaxDisplacementInfo_maxNodeDisplacement(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_maxElementDisplacement")]
  public static extern void MaxDisplacementInfo_maxElementDisplacement(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_update")]
  public static extern void MaxDisplacementInfo_update(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_MaxDisplacementInfo_addUnitLoad")]
  public static extern void MaxDisplacementInfo_addUnitLoad(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_SWIGUpcast")]
  public static extern IntPtr Mesh_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Mesh")]
  public static extern void delete_Mesh(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Mesh__SWIG_0")]
  public static extern IntPtr new_Mesh__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Mesh__SWIG_1")]
  public static extern IntPtr new_Mesh__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Mesh__SWIG_2")]
  public static extern IntPtr new_Mesh__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_copy__SWIG_0")]
  public static extern void Mesh_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_copy__SWIG_1")]
  public static extern void Mesh_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_clone__SWIG_0")]
  public static extern IntPtr Mesh_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_clone__SWIG_1")]
  public static extern IntPtr Mesh_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_assign")]
  public static extern IntPtr Mesh_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_add__SWIG_0")]
  public static extern int Mesh_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_add__SWIG_1")]
  public static extern int Mesh_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_finalizeConstruction")]
  public static extern void Mesh_finalizeConstruction(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_numberOfFaces")]
  public static extern int Mesh_numberOfFaces(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_face__SWIG_0")]
  public static extern IntPtr Mesh_face__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_vertexIndexesOfFace")]
  public static extern IntPtr Mesh_vertexIndexesOfFace(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_faces__SWIG_0")]
  public static extern IntPtr Mesh_faces__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_numberOfVertexes")]
  public static extern int Mesh_numberOfVertexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_vertex__SWIG_0")]
  public static extern IntPtr Mesh_vertex__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_vertexes__SWIG_0")]
  public static extern IntPtr Mesh_vertexes__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_facesOfVertex")]
  public static extern IntPtr Mesh_facesOfVertex(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_facesOfEdge")]
  public static extern IntPtr Mesh_facesOfEdge(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_meshInd__SWIG_0")]
  public static extern int Mesh_meshInd__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Mesh_meshInd__SWIG_1")]
  public static extern int Mesh_meshInd__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_SWIGUpcast")]
  public static extern IntPtr Model_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Model")]
  public static extern void delete_Model(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_0")]
  public static extern IntPtr new_Model__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_1")]
  public static extern IntPtr new_Model__SWIG_1(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_2")]
  public static extern IntPtr new_Model__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_3")]
  public static extern IntPtr new_Model__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_4")]
  public static extern IntPtr new_Model__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Model__SWIG_5")]
  public static extern IntPtr new_Model__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_assign")]
  public static extern IntPtr Model_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_clone__SWIG_0")]
  public static extern IntPtr Model_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_clone__SWIG_1")]
  public static extern IntPtr Model_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_deepclone")]
  public static extern IntPtr Model_deepclone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_copy__SWIG_0")]
  public static extern void Model_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_copy__SWIG_1")]
  public static extern void Model_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_shallow_clone")]
  public static extern IntPtr Model_shallow_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_shallow_clone_elements")]
  public static extern void Model_shallow_clone_elements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_shallow_clone_nodes")]
  public static extern void Model_shallow_clone_nodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_init_states")]
  public static extern void Model_init_states(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_get_dof_mapper")]
  public static extern IntPtr Model_get_dof_mapper(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_get_solver")]
  public static extern IntPtr Model_get_solver(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_acquire_cross_sections_ownership")]
  public static extern void Model_acquire_cross_sections_ownership(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfLoadCases__SWIG_0")]
  public static extern int Model_numberOfLoadCases__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfLoadCases__SWIG_1")]
  public static extern int Model_numberOfLoadCases__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_load_case")]
  public static extern IntPtr Model_load_case(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfLoadCaseCombinations")]
  public static extern int Model_numberOfLoadCaseCombinations(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_0")]
  public static extern int Model_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_lc_combinations_begin")]
  public static extern IntPtr Model_lc_combinations_begin(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_lc_combinations_end")]
  public static extern IntPtr Model_lc_combinations_end(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_lc_combination")]
  public static extern IntPtr Model_lc_combination(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_clear_load_case_combinations")]
  public static extern IntPtr Model_clear_load_case_combinations(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_touch")]
  public static extern void Model_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_displacementsReady__SWIG_0")]
  public static extern bool Model_displacementsReady__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_memberForcesReady__SWIG_0")]
  public static extern bool Model_memberForcesReady__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_1")]
  public static extern int Model_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_2")]
  public static extern int Model_add__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_3")]
  public static extern int Model_add__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_4")]
  public static extern int Model_add__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_5")]
  public static extern int Model_add__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_6")]
  public static extern int Model_add__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_7")]
  public static extern int Model_add__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_8")]
  public static extern int Model_add__SWIG_8(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_9")]
  public static extern int Model_add__SWIG_9(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_10")]
  public static extern int Model_add__SWIG_10(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_11")]
  public static extern int Model_add__SWIG_11(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_add__SWIG_12")]
  public static extern int Model_add__SWIG_12(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_characteristicLength")]
  public static extern double Model_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_line_element_length")]
  public static extern double Model_line_element_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_displacementsReady__SWIG_1")]
  public static extern bool Model_displacementsReady__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_memberForcesReady__SWIG_1")]
  public static extern bool Model_memberForcesReady__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfNodes")]
  public static extern int Model_numberOfNodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_const_node")]
  public static extern IntPtr Model_const_node(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_node")]
  public static extern IntPtr Model_node(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_Nodes")]
  public static extern IntPtr Model_Nodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfElements")]
  public static extern int Model_numberOfElements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_element")]
  public static extern IntPtr Model_element(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_const_element")]
  public static extern IntPtr Model_const_element(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_elements")]
  public static extern IntPtr Model_elements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfEccentricities")]
  public static extern int Model_numberOfEccentricities(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_eccentricity")]
  public static extern IntPtr Model_eccentricity(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_eccentricities")]
  public static extern IntPtr Model_eccentricities(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfBoundaryConditions")]
  public static extern int Model_numberOfBoundaryConditions(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_boundaryCondition")]
  public static extern IntPtr Model_boundaryCondition(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_boundaryConditions")]
  public static extern IntPtr Model_boundaryConditions(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_constraints")]
  public static extern IntPtr Model_constraints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfCroSecs")]
  public static extern int Model_numberOfCroSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_elemCroSec")]
  public static extern IntPtr Model_elemCroSec(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_elemCroSecs")]
  public static extern IntPtr Model_elemCroSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfMaterials")]
  public static extern int Model_numberOfMaterials(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_material")]
  public static extern IntPtr Model_material(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_materials")]
  public static extern IntPtr Model_materials(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfJoints")]
  public static extern int Model_numberOfJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_joints")]
  public static extern IntPtr Model_joints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfTriMeshes")]
  public static extern int Model_numberOfTriMeshes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_triMesh")]
  public static extern IntPtr Model_triMesh(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_triMeshes")]
  public static extern IntPtr Model_triMeshes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_numberOfTriShells")]
  public static extern int Model_numberOfTriShells(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_state")]
  public static extern IntPtr Model_state(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_const_state")]
  public static extern IntPtr Model_const_state(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_states_collection")]
  public static extern IntPtr Model_states_collection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_const_states_collection")]
  public static extern IntPtr Model_const_states_collection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_get_model_states")]
  public static extern IntPtr Model_get_model_states(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_set_model_states")]
  public static extern void Model_set_model_states(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_clear_states_collection")]
  public static extern IntPtr Model_clear_states_collection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_clear_boundary_conditions")]
  public static extern void Model_clear_boundary_conditions(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_gravity__SWIG_0")]
  public static extern void Model_gravity__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_gravity__SWIG_1")]
  public static extern void Model_gravity__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_gravity__SWIG_2")]
  public static extern void Model_gravity__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_gravity__SWIG_3")]
  public static extern void Model_gravity__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_gravity__SWIG_4")]
  public static extern void Model_gravity__SWIG_4(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_weight__SWIG_0")]
  public static extern double Model_weight__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_weight__SWIG_1")]
  public static extern double Model_weight__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_remove_gravity")]
  public static extern void Model_remove_gravity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_initInitialState")]
  public static extern void Model_initInitialState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updatePosition__SWIG_0")]
  public static extern void Model_updatePosition__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updatePosition__SWIG_1")]
  public static extern void Model_updatePosition__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updatePosition__SWIG_2")]
  public static extern void Model_updatePosition__SWIG_2(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updatePosition__SWIG_3")]
  public static extern void Model_updatePosition__SWIG_3(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updatePosition__SWIG_4")]
  public static extern void Model_updatePosition__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_updateReactions")]
  public static extern void Model_updateReactions(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_force_to_mass_conversion_factor__SWIG_0")]
  public static extern double Model_force_to_mass_conversion_factor__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_force_to_mass_conversion_factor__SWIG_1")]
  public static extern double Model_force_to_mass_conversion_factor__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_loads_active")]
  public static extern bool Model_loads_active(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_loads_deactivate")]
  public static extern bool Model_loads_deactivate(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_softKillFactor__SWIG_0")]
  public static extern double Model_softKillFactor__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Model_softKillFactor__SWIG_1")]
  public static extern double Model_softKillFactor__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ModelDesigner")]
  public static extern void delete_ModelDesigner(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelDesigner__SWIG_0")]
  public static extern IntPtr new_ModelDesigner__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelDesigner__SWIG_1")]
  public static extern IntPtr new_ModelDesigner__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelDesigner__SWIG_2")]
  public static extern IntPtr new_ModelDesigner__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_add")]
  public static extern void ModelDesigner_add(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_optimize")]
  public static extern int ModelDesigner_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_crosecInd2DesignSpaceInd")]
  public static extern int ModelDesigner_crosecInd2DesignSpaceInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_elemInd2DesignSpaceInd")]
  public static extern int ModelDesigner_elemInd2DesignSpaceInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxULSDesignIterations__SWIG_0")]
  public static extern int ModelDesigner_maxULSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxULSDesignIterations__SWIG_1")]
  public static extern int ModelDesigner_maxULSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxSLSDesignIterations__SWIG_0")]
  public static extern int ModelDesigner_maxSLSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxSLSDesignIterations__SWIG_1")]
  public static extern int ModelDesigner_maxSLSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxDeformationTarget__SWIG_0")]
  public static extern double ModelDesigner_maxDeformationTarget__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelDesigner_maxDeformationTarget__SWIG_1")]
  public static extern double ModelDesigner_maxDeformationTarget__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_SWIGUpcast")]
  public static extern IntPtr ModelState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ModelState")]
  public static extern void delete_ModelState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelState__SWIG_0")]
  public static extern IntPtr new_ModelState__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelState__SWIG_1")]
  public static extern IntPtr new_ModelState__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelState__SWIG_2")]
  public static extern IntPtr new_ModelState__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_assign")]
  public static extern IntPtr ModelState_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clone")]
  public static extern IntPtr ModelState_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_copy")]
  public static extern void ModelState_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_const_nodeStates")]
  public static extern IntPtr ModelState_const_nodeStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_nodeState")]
  public static extern IntPtr ModelState_nodeState(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_const_nodeState")]
  public static extern IntPtr ModelState_const_nodeState(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_boundaryStates")]
  public static extern IntPtr ModelState_boundaryStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_elem_state_data")]
  public static extern IntPtr ModelState_elem_state_data(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearNII")]
  public static extern void ModelState_clearNII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_copyNII")]
  public static extern void ModelState_copyNII(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_updateNII")]
  public static extern void ModelState_updateNII(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_InitializeNII__SWIG_0")]
  public static extern void ModelState_InitializeNII__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_InitializeNII__SWIG_1")]
  public static extern void ModelState_InitializeNII__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_has_nonzero_NII")]
  public static extern bool ModelState_has_nonzero_NII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_has_updated_NII")]
  public static extern bool ModelState_has_updated_NII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_loadCaseHistory")]
  public static extern IntPtr ModelState_loadCaseHistory(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_addLoadCaseHistoryEntry__SWIG_0")]
  public static extern void ModelState_addLoadCaseHistoryEntry__SWIG_0(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_addLoadCaseHistoryEntry__SWIG_1")]
  public static extern void ModelState_addLoadCaseHistoryEntry__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearLoadCaseHistory")]
  public static extern void ModelState_clearLoadCaseHistory(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_numberOfElementStates")]
  public static extern int ModelState_numberOfElementStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_numberOfNodeStates")]
  public static extern int ModelState_numberOfNodeStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_init")]
  public static extern void ModelState_init(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_initElementStates")]
  public static extern void ModelState_initElementStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_set_BoundaryFextInc")]
  public static extern void ModelState_set_BoundaryFextInc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_set_BoundaryFextFintInc")]
  public static extern void ModelState_set_BoundaryFextFintInc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clear_BoundaryFextIte_DispNatIte")]
  public static extern void ModelState_clear_BoundaryFextIte_DispNatIte(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clear_DispNatIte")]
  public static extern void ModelState_clear_DispNatIte(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_incrementElementForces")]
  public static extern void ModelState_incrementElementForces(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearElemStateIte")]
  public static extern void ModelState_clearElemStateIte(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearFintFextIteBoundaryStates")]
  public static extern void ModelState_clearFintFextIteBoundaryStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearFintFextNodeStates")]
  public static extern void ModelState_clearFintFextNodeStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearFintIteBoundaryStates")]
  public static extern void ModelState_clearFintIteBoundaryStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearFintIteDispIteBoundaryStates")]
  public static extern void ModelState_clearFintIteDispIteBoundaryStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_clearFintFextNodal")]
  public static extern void ModelState_clearFintFextNodal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_setMemberForcesReady")]
  public static extern void ModelState_setMemberForcesReady(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelState_getMemberForcesReady")]
  public static extern bool ModelState_getMemberForcesReady(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_SWIGUpcast")]
  public static extern IntPtr ModelStateCollection_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ModelStateCollection")]
  public static extern void delete_ModelStateCollection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelStateCollection__SWIG_0")]
  public static extern IntPtr new_ModelStateCollection__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelStateCollection__SWIG_1")]
  public static extern IntPtr new_ModelStateCollection__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ModelStateCollection__SWIG_2")]
  public static extern IntPtr new_ModelStateCollection__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_assign")]
  public static extern IntPtr ModelStateCollection_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clone__SWIG_0")]
  public static extern IntPtr ModelStateCollection_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clone__SWIG_1")]
  public static extern IntPtr ModelStateCollection_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_deepclone")]
  public static extern IntPtr ModelStateCollection_deepclone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_shallow_clone")]
  public static extern IntPtr ModelStateCollection_shallow_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_copy__SWIG_0")]
  public static extern void ModelStateCollection_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_copy__SWIG_1")]
  public static extern void ModelStateCollection_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_size")]
  public static extern int ModelStateCollection_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_init__SWIG_0")]
  public static extern int ModelStateCollection_init__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_init__SWIG_1")]
  public static extern int ModelStateCollection_init__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_push_back")]
  public static extern void ModelStateCollection_push_back(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clear")]
  public static extern void ModelStateCollection_clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_model_states")]
  public static extern IntPtr ModelStateCollection_model_states(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_nodalDisplacement__SWIG_0")]
  public static extern IntPtr ModelStateCollection_nodalDisplacement__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_nodalDisplacement__SWIG_1")]
  public static extern IntPtr ModelStateCollection_nodalDisplacement__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_nodalDisplacement__SWIG_2")]
  public static extern IntPtr ModelStateCollection_nodalDisplacement__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_squaredNodalDisplacement__SWIG_0")]
  public static extern double ModelStateCollection_squaredNodalDisplacement__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_squaredNodalDisplacement__SWIG_1")]
  public static extern double ModelStateCollection_squaredNodalDisplacement__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_squaredNodalDisplacement__SWIG_2")]
  public static extern double ModelStateCollection_squaredNodalDisplacement__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_numberOfElementStates")]
  public static extern int ModelStateCollection_numberOfElementStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_numberOfNodeStates")]
  public static extern int ModelStateCollection_numberOfNodeStates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clearNII")]
  public static extern void ModelStateCollection_clearNII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_copyNII")]
  public static extern void ModelStateCollection_copyNII(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_0")]
  public static extern void ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_1")]
  public static extern void ModelStateCollection_clearFintFextIteBoundaryStates__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_SWIGUpcast")]
  public static extern IntPtr NIIVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NIIVisitor")]
  public static extern void delete_NIIVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_0")]
  public static extern IntPtr new_NIIVisitor__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4, double jarg5, bool jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_1")]
  public static extern IntPtr new_NIIVisitor__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4, double jarg5, bool jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_2")]
  public static extern IntPtr new_NIIVisitor__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4, double jarg5, bool jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_3")]
  public static extern IntPtr new_NIIVisitor__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_4")]
  public static extern IntPtr new_NIIVisitor__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_5")]
  public static extern IntPtr new_NIIVisitor__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_6")]
  public static extern IntPtr new_NIIVisitor__SWIG_6(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_7")]
  public static extern IntPtr new_NIIVisitor__SWIG_7(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_8")]
  public static extern IntPtr new_NIIVisitor__SWIG_8(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_9")]
  public static extern IntPtr new_NIIVisitor__SWIG_9(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_10")]
  public static extern IntPtr new_NIIVisitor__SWIG_10(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_11")]
  public static extern IntPtr new_NIIVisitor__SWIG_11(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_12")]
  public static extern IntPtr new_NIIVisitor__SWIG_12(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_13")]
  public static extern IntPtr new_NIIVisitor__SWIG_13(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_14")]
  public static extern IntPtr new_NIIVisitor__SWIG_14(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_15")]
  public static extern IntPtr new_NIIVisitor__SWIG_15(HandleRef jarg1, HandleRef jarg2, bool jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_16")]
  public static extern IntPtr new_NIIVisitor__SWIG_16(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NIIVisitor__SWIG_17")]
  public static extern IntPtr new_NIIVisitor__SWIG_17(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_0")]
  public static extern void NIIVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_1")]
  public static extern void NIIVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_2")]
  public static extern void NIIVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_3")]
  public static extern void NIIVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_4")]
  public static extern void NIIVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_visit__SWIG_5")]
  public static extern void NIIVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_incNIINorm2")]
  public static extern double NIIVisitor_incNIINorm2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NIIVisitor_nIINorm2")]
  public static extern double NIIVisitor_nIINorm2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_SWIGUpcast")]
  public static extern IntPtr NKDTree_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NKDTree")]
  public static extern void delete_NKDTree(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTree__SWIG_0")]
  public static extern IntPtr new_NKDTree__SWIG_0(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTree__SWIG_1")]
  public static extern IntPtr new_NKDTree__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTree__SWIG_2")]
  public static extern IntPtr new_NKDTree__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTree__SWIG_3")]
  public static extern IntPtr new_NKDTree__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_copy__SWIG_0")]
  public static extern void NKDTree_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_copy__SWIG_1")]
  public static extern void NKDTree_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_clone__SWIG_0")]
  public static extern IntPtr NKDTree_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_clone__SWIG_1")]
  public static extern IntPtr NKDTree_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_assign")]
  public static extern IntPtr NKDTree_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_insert")]
  public static extern void NKDTree_insert(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_nearest__SWIG_0")]
  public static extern int NKDTree_nearest__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_nearest__SWIG_1")]
  public static extern IntPtr NKDTree_nearest__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_isNear")]
  public static extern int NKDTree_isNear(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_nNearest")]
  public static extern IntPtr NKDTree_nNearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_rNearest")]
  public static extern IntPtr NKDTree_rNearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_point")]
  public static extern IntPtr NKDTree_point(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_snapIndex")]
  public static extern int NKDTree_snapIndex(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_snapIndex_nearest")]
  public static extern int NKDTree_snapIndex_nearest(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_snapPoint_nearest")]
  public static extern IntPtr NKDTree_snapPoint_nearest(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_snapIndex_isNear")]
  public static extern int NKDTree_snapIndex_isNear(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_order__SWIG_0")]
  public static extern void NKDTree_order__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_order__SWIG_1")]
  public static extern IntPtr NKDTree_order__SWIG_1(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_order__SWIG_2")]
  public static extern IntPtr NKDTree_order__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_containsNoElements")]
  public static extern bool NKDTree_containsNoElements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_numberOfPoints")]
  public static extern int NKDTree_numberOfPoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTree_limitDist")]
  public static extern double NKDTree_limitDist(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_SWIGUpcast")]
  public static extern IntPtr NKDTreeDupli_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NKDTreeDupli")]
  public static extern void delete_NKDTreeDupli(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTreeDupli__SWIG_0")]
  public static extern IntPtr new_NKDTreeDupli__SWIG_0(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTreeDupli__SWIG_1")]
  public static extern IntPtr new_NKDTreeDupli__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTreeDupli__SWIG_2")]
  public static extern IntPtr new_NKDTreeDupli__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NKDTreeDupli__SWIG_3")]
  public static extern IntPtr new_NKDTreeDupli__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_copy__SWIG_0")]
  public static extern void NKDTreeDupli_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_copy__SWIG_1")]
  public static extern void NKDTreeDupli_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_clone__SWIG_0")]
  public static extern IntPtr NKDTreeDupli_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_clone__SWIG_1")]
  public static extern IntPtr NKDTreeDupli_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_assign")]
  public static extern IntPtr NKDTreeDupli_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_snapIndex_minConnect__SWIG_0")]
  public static extern int NKDTreeDupli_snapIndex_minConnect__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_snapIndex_minConnect__SWIG_1")]
  public static extern int NKDTreeDupli_snapIndex_minConnect__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_initConnectionCount")]
  public static extern void NKDTreeDupli_initConnectionCount(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_order__SWIG_0")]
  public static extern void NKDTreeDupli_order__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_order__SWIG_1")]
  public static extern IntPtr NKDTreeDupli_order__SWIG_1(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NKDTreeDupli_order__SWIG_2")]
  public static extern IntPtr NKDTreeDupli_order__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_SWIGUpcast")]
  public static extern IntPtr NaturalVibe_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NaturalVibe")]
  public static extern void delete_NaturalVibe(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_0")]
  public static extern IntPtr new_NaturalVibe__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_1")]
  public static extern IntPtr new_NaturalVibe__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_2")]
  public static extern IntPtr new_NaturalVibe__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_3")]
  public static extern IntPtr new_NaturalVibe__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_4")]
  public static extern IntPtr new_NaturalVibe__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9, bool jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_5")]
  public static extern IntPtr new_NaturalVibe__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_6")]
  public static extern IntPtr new_NaturalVibe__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_7")]
  public static extern IntPtr new_NaturalVibe__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_8")]
  public static extern IntPtr new_NaturalVibe__SWIG_8(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12, bool jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_9")]
  public static extern IntPtr new_NaturalVibe__SWIG_9(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_10")]
  public static extern IntPtr new_NaturalVibe__SWIG_10(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10, bool jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_11")]
  public static extern IntPtr new_NaturalVibe__SWIG_11(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9, bool jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_12")]
  public static extern IntPtr new_NaturalVibe__SWIG_12(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8, bool jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_13")]
  public static extern IntPtr new_NaturalVibe__SWIG_13(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NaturalVibe__SWIG_14")]
  public static extern IntPtr new_NaturalVibe__SWIG_14(HandleRef jarg1, int jarg2, int jarg3, int jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_analyze__SWIG_0")]
  public static extern int NaturalVibe_analyze__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_analyze__SWIG_1")]
  public static extern int NaturalVibe_analyze__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_analyze__SWIG_2")]
  public static extern int NaturalVibe_analyze__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_naturalFrequencies")]
  public static extern IntPtr NaturalVibe_naturalFrequencies(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_modalMass")]
  public static extern IntPtr NaturalVibe_modalMass(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_partCoeff")]
  public static extern IntPtr NaturalVibe_partCoeff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_set_R")]
  public static extern void NaturalVibe_set_R(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_partCoeff_R")]
  public static extern IntPtr NaturalVibe_partCoeff_R(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NaturalVibe_nodalLumpedTranslationalMass")]
  public static extern IntPtr NaturalVibe_nodalLumpedTranslationalMass(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NeaerstElementDirectionStrategy_SWIGUpcast")]
  public static extern IntPtr NeaerstElementDirectionStrategy_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NeaerstElementDirectionStrategy")]
  public static extern void delete_NeaerstElementDirectionStrategy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NeaerstElementDirectionStrategy")]
  public static extern IntPtr new_NeaerstElementDirectionStrategy(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NeaerstElementDirectionStrategy_elementDir")]
  public static extern IntPtr NeaerstElementDirectionStrategy_elementDir(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_SWIGUpcast")]
  public static extern IntPtr Node_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Node")]
  public static extern void delete_Node(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_1")]
  public static extern IntPtr new_Node__SWIG_1(double jarg1, double jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_2")]
  public static extern IntPtr new_Node__SWIG_2(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_3")]
  public static extern IntPtr new_Node__SWIG_3(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_4")]
  public static extern IntPtr new_Node__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_5")]
  public static extern IntPtr new_Node__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Node__SWIG_6")]
  public static extern IntPtr new_Node__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_assign")]
  public static extern IntPtr Node_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_clone__SWIG_0")]
  public static extern IntPtr Node_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_clone__SWIG_1")]
  public static extern IntPtr Node_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_copy__SWIG_0")]
  public static extern void Node_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_copy__SWIG_1")]
  public static extern void Node_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatedPosition__SWIG_0")]
  public static extern IntPtr Node_updatedPosition__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatedPosition__SWIG_1")]
  public static extern IntPtr Node_updatedPosition__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatedPosition__SWIG_2")]
  public static extern IntPtr Node_updatedPosition__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatedPositionInc")]
  public static extern IntPtr Node_updatedPositionInc(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatePosition__SWIG_0")]
  public static extern void Node_updatePosition__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatePosition__SWIG_1")]
  public static extern void Node_updatePosition__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatePosition__SWIG_2")]
  public static extern void Node_updatePosition__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatePosition__SWIG_3")]
  public static extern void Node_updatePosition__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updatePosition__SWIG_4")]
  public static extern void Node_updatePosition__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_updateLocalForces")]
  public static extern void Node_updateLocalForces(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_nodeState")]
  public static extern IntPtr Node_nodeState(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_const_nodeState")]
  public static extern IntPtr Node_const_nodeState(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_newNodeState")]
  public static extern IntPtr Node_newNodeState(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_globalNodalLoad__SWIG_0")]
  public static extern IntPtr Node_globalNodalLoad__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_globalNodalLoad__SWIG_1")]
  public static extern IntPtr Node_globalNodalLoad__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_globalNodalLoad__SWIG_2")]
  public static extern IntPtr Node_globalNodalLoad__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_globalNodalLoad__SWIG_3")]
  public static extern IntPtr Node_globalNodalLoad__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_globalNodalLoad__SWIG_4")]
  public static extern IntPtr Node_globalNodalLoad__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_add__SWIG_0")]
  public static extern void Node_add__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_add__SWIG_1")]
  public static extern void Node_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_add__SWIG_2")]
  public static extern void Node_add__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_load_cases")]
  public static extern IntPtr Node_load_cases(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_activateElement")]
  public static extern void Node_activateElement(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_isActive")]
  public static extern bool Node_isActive(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_mass__SWIG_0")]
  public static extern double Node_mass__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_massDir")]
  public static extern IntPtr Node_massDir(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_mass__SWIG_1")]
  public static extern double Node_mass__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_addMass__SWIG_0")]
  public static extern void Node_addMass__SWIG_0(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_addMass__SWIG_1")]
  public static extern void Node_addMass__SWIG_1(HandleRef jarg1, double jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_rotation__SWIG_0")]
  public static extern IntPtr Node_rotation__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Node_rotation__SWIG_1")]
  public static extern IntPtr Node_rotation__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_SWIGUpcast")]
  public static extern IntPtr NodeState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_NodeState")]
  public static extern void delete_NodeState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NodeState__SWIG_0")]
  public static extern IntPtr new_NodeState__SWIG_0(int jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NodeState__SWIG_1")]
  public static extern IntPtr new_NodeState__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_NodeState__SWIG_2")]
  public static extern IntPtr new_NodeState__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_assign")]
  public static extern IntPtr NodeState_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_clone__SWIG_0")]
  public static extern IntPtr NodeState_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_clone__SWIG_1")]
  public static extern IntPtr NodeState_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_copy__SWIG_0")]
  public static extern void NodeState_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_copy__SWIG_1")]
  public static extern void NodeState_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_global__SWIG_0")]
  public static extern IntPtr NodeState_disp_trans_global__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_rotat_global")]
  public static extern IntPtr NodeState_disp_rotat_global(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_global__SWIG_1")]
  public static extern IntPtr NodeState_disp_trans_global__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_global_inc")]
  public static extern IntPtr NodeState_disp_trans_global_inc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_squared")]
  public static extern double NodeState_disp_trans_squared(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_rotat_global_ite")]
  public static extern IntPtr NodeState_disp_rotat_global_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_global_ite")]
  public static extern IntPtr NodeState_disp_trans_global_ite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_disp_trans_nodal")]
  public static extern IntPtr NodeState_disp_trans_nodal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_addDispIte")]
  public static extern void NodeState_addDispIte(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_clearDispIte")]
  public static extern void NodeState_clearDispIte(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_incrementDisp")]
  public static extern void NodeState_incrementDisp(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_clearFintFext")]
  public static extern void NodeState_clearFintFext(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_clearFint")]
  public static extern void NodeState_clearFint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_IncFextGlobal")]
  public static extern void NodeState_IncFextGlobal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_const_fext_global")]
  public static extern IntPtr NodeState_const_fext_global(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_fext_nodal")]
  public static extern IntPtr NodeState_fext_nodal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_IncFintGlobal")]
  public static extern void NodeState_IncFintGlobal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_const_fint_global")]
  public static extern IntPtr NodeState_const_fint_global(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_fint_nodal")]
  public static extern IntPtr NodeState_fint_nodal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_coosys")]
  public static extern IntPtr NodeState_coosys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_rotation__SWIG_0")]
  public static extern IntPtr NodeState_rotation__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_rotation__SWIG_1")]
  public static extern IntPtr NodeState_rotation__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_init")]
  public static extern void NodeState_init(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_NodeState_hasRotationDofs")]
  public static extern bool NodeState_hasRotationDofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_SWIGUpcast")]
  public static extern IntPtr OrthoMaterial_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_OrthoMaterial")]
  public static extern void delete_OrthoMaterial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_0")]
  public static extern IntPtr new_OrthoMaterial__SWIG_0(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_1")]
  public static extern IntPtr new_OrthoMaterial__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_2")]
  public static extern IntPtr new_OrthoMaterial__SWIG_2(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_3")]
  public static extern IntPtr new_OrthoMaterial__SWIG_3(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_4")]
  public static extern IntPtr new_OrthoMaterial__SWIG_4(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_5")]
  public static extern IntPtr new_OrthoMaterial__SWIG_5(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14, double jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_6")]
  public static extern IntPtr new_OrthoMaterial__SWIG_6(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, int jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_7")]
  public static extern IntPtr new_OrthoMaterial__SWIG_7(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_8")]
  public static extern IntPtr new_OrthoMaterial__SWIG_8(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_9")]
  public static extern IntPtr new_OrthoMaterial__SWIG_9(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_10")]
  public static extern IntPtr new_OrthoMaterial__SWIG_10(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_11")]
  public static extern IntPtr new_OrthoMaterial__SWIG_11(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_12")]
  public static extern IntPtr new_OrthoMaterial__SWIG_12(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_13")]
  public static extern IntPtr new_OrthoMaterial__SWIG_13(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_14")]
  public static extern IntPtr new_OrthoMaterial__SWIG_14(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_15")]
  public static extern IntPtr new_OrthoMaterial__SWIG_15(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_OrthoMaterial__SWIG_16")]
  public static extern IntPtr new_OrthoMaterial__SWIG_16(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_assign")]
  public static extern IntPtr OrthoMaterial_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_clone__SWIG_0")]
  public static extern IntPtr OrthoMaterial_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_clone__SWIG_1")]
  public static extern IntPtr OrthoMaterial_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_copy__SWIG_0")]
  public static extern void OrthoMaterial_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_copy__SWIG_1")]
  public static extern void OrthoMaterial_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_stress")]
  public static extern IntPtr OrthoMaterial_stress(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_stiff")]
  public static extern IntPtr OrthoMaterial_stiff(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_kapaCT__SWIG_0")]
  public static extern IntPtr OrthoMaterial_kapaCT__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_kapaCT__SWIG_1")]
  public static extern IntPtr OrthoMaterial_kapaCT__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_E__SWIG_0")]
  public static extern double OrthoMaterial_E__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_E__SWIG_1")]
  public static extern double OrthoMaterial_E__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_Gtr__SWIG_0")]
  public static extern double OrthoMaterial_Gtr__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_Gtr__SWIG_1")]
  public static extern double OrthoMaterial_Gtr__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_Gip__SWIG_0")]
  public static extern double OrthoMaterial_Gip__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_Gip__SWIG_1")]
  public static extern double OrthoMaterial_Gip__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_ft__SWIG_0")]
  public static extern double OrthoMaterial_ft__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_ft__SWIG_1")]
  public static extern double OrthoMaterial_ft__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_fc__SWIG_0")]
  public static extern double OrthoMaterial_fc__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_fc__SWIG_1")]
  public static extern double OrthoMaterial_fc__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_c")]
  public static extern double OrthoMaterial_c(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_phi")]
  public static extern double OrthoMaterial_phi(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_t12")]
  public static extern double OrthoMaterial_t12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_f12")]
  public static extern double OrthoMaterial_f12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_eps__SWIG_0")]
  public static extern double OrthoMaterial_eps__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_eps__SWIG_1")]
  public static extern double OrthoMaterial_eps__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_alphaT__SWIG_0")]
  public static extern double OrthoMaterial_alphaT__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_alphaT__SWIG_1")]
  public static extern double OrthoMaterial_alphaT__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_OrthoMaterial_gamma")]
  public static extern double OrthoMaterial_gamma(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_SWIGUpcast")]
  public static extern IntPtr ParallelElementVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ParallelElementVisitor")]
  public static extern void delete_ParallelElementVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_0")]
  public static extern void ParallelElementVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_1")]
  public static extern void ParallelElementVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_2")]
  public static extern void ParallelElementVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_3")]
  public static extern void ParallelElementVisitor_visit__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_4")]
  public static extern void ParallelElementVisitor_visit__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_5")]
  public static extern void ParallelElementVisitor_visit__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_6")]
  public static extern void ParallelElementVisitor_visit__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelElementVisitor_visit__SWIG_7")]
  public static extern void ParallelElementVisitor_visit__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelPartitionElementVisitor_SWIGUpcast")]
  public static extern IntPtr ParallelPartitionElementVisitor_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ParallelPartitionElementVisitor")]
  public static extern void delete_ParallelPartitionElementVisitor(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelPartitionElementVisitor_visit__SWIG_0")]
  public static extern void ParallelPartitionElementVisitor_visit__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelPartitionElementVisitor_visit__SWIG_1")]
  public static extern void ParallelPartitionElementVisitor_visit__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ParallelPartitionElementVisitor_visit__SWIG_2")]
  public static extern void ParallelPartitionElementVisitor_visit__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_SWIGUpcast")]
  public static extern IntPtr PardisoSolver_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PardisoSolver")]
  public static extern void delete_PardisoSolver(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_clone")]
  public static extern IntPtr PardisoSolver_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_init")]
  public static extern void PardisoSolver_init(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_triangulate")]
  public static extern void PardisoSolver_triangulate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_initialized")]
  public static extern bool PardisoSolver_initialized(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_solve__SWIG_0")]
  public static extern void PardisoSolver_solve__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_solve__SWIG_1")]
  public static extern void PardisoSolver_solve__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_solve__SWIG_2")]
  public static extern void PardisoSolver_solve__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_solve__SWIG_3")]
  public static extern void PardisoSolver_solve__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_nNegEigenvalues")]
  public static extern int PardisoSolver_nNegEigenvalues(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_nKinematicModes")]
  public static extern int PardisoSolver_nKinematicModes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_logDeterminantNumber")]
  public static extern double PardisoSolver_logDeterminantNumber(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_setMatrixType")]
  public static extern void PardisoSolver_setMatrixType(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PardisoSolver_touch")]
  public static extern void PardisoSolver_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_SWIGUpcast")]
  public static extern IntPtr Plane3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Plane3d")]
  public static extern void delete_Plane3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Plane3d__SWIG_1")]
  public static extern IntPtr new_Plane3d__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_intersects")]
  public static extern bool Plane3d_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_intersect__SWIG_0")]
  public static extern IntPtr Plane3d_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_intersect__SWIG_1")]
  public static extern IntPtr Plane3d_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_intersect__SWIG_2")]
  public static extern IntPtr Plane3d_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_orig")]
  public static extern IntPtr Plane3d_orig(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Plane3d_normal")]
  public static extern IntPtr Plane3d_normal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_SWIGUpcast")]
  public static extern IntPtr PlasticCroSecState_EC3_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PlasticCroSecState_EC3")]
  public static extern void delete_PlasticCroSecState_EC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_0")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_0(bool jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_1")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_1(bool jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_2")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_2(bool jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_3")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_3(bool jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_4")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_4(bool jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_5")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_5(bool jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_6")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_6();

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_7")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_7(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_8")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_8(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_9")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_9(HandleRef jarg1, bool jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_10")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_10(HandleRef jarg1, bool jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_11")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_11(HandleRef jarg1, bool jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_12")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_12(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_13")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_13(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3__SWIG_14")]
  public static extern IntPtr new_PlasticCroSecState_EC3__SWIG_14(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_assign")]
  public static extern IntPtr PlasticCroSecState_EC3_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_clone__SWIG_0")]
  public static extern IntPtr PlasticCroSecState_EC3_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_clone__SWIG_1")]
  public static extern IntPtr PlasticCroSecState_EC3_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_copy")]
  public static extern void PlasticCroSecState_EC3_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_init")]
  public static extern void PlasticCroSecState_EC3_init(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_SWIGUpcast")]
  public static extern IntPtr PlasticCroSecState_EC3_Simplified_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PlasticCroSecState_EC3_Simplified")]
  public static extern void delete_PlasticCroSecState_EC3_Simplified(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_0")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_0(bool jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_1")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_1(bool jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_2")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_2();

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_3")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_3(HandleRef jarg1, bool jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_4")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_4(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_5")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PlasticCroSecState_EC3_Simplified__SWIG_6")]
  public static extern IntPtr new_PlasticCroSecState_EC3_Simplified__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_assign")]
  public static extern IntPtr PlasticCroSecState_EC3_Simplified_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_clone__SWIG_0")]
  public static extern IntPtr PlasticCroSecState_EC3_Simplified_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_clone__SWIG_1")]
  public static extern IntPtr PlasticCroSecState_EC3_Simplified_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_copy")]
  public static extern void PlasticCroSecState_EC3_Simplified_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PlasticCroSecState_EC3_Simplified_init")]
  public static extern void PlasticCroSecState_EC3_Simplified_init(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_SWIGUpcast")]
  public static extern IntPtr Point3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Point3d")]
  public static extern void delete_Point3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Point3d__SWIG_0")]
  public static extern IntPtr new_Point3d__SWIG_0(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Point3d__SWIG_1")]
  public static extern IntPtr new_Point3d__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_pos")]
  public static extern IntPtr Point3d_pos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_tolerance")]
  public static extern double Point3d_tolerance(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersects")]
  public static extern bool Point3d_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersect__SWIG_0")]
  public static extern IntPtr Point3d_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersect__SWIG_1")]
  public static extern IntPtr Point3d_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersect__SWIG_2")]
  public static extern IntPtr Point3d_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersect__SWIG_3")]
  public static extern IntPtr Point3d_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Point3d_intersect__SWIG_4")]
  public static extern IntPtr Point3d_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointCloud3d")]
  public static extern void delete_PointCloud3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_pts_set")]
  public static extern void PointCloud3d_pts_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_pts_get")]
  public static extern IntPtr PointCloud3d_pts_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_kdtree_get_point_count")]
  public static extern int PointCloud3d_kdtree_get_point_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_kdtree_distance")]
  public static extern double PointCloud3d_kdtree_distance(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_kdtree_get_pt")]
  public static extern double PointCloud3d_kdtree_get_pt(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointCloud3d")]
  public static extern IntPtr new_PointCloud3d();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointCloud3d_Point")]
  public static extern void delete_PointCloud3d_Point(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointCloud3d_Point")]
  public static extern IntPtr new_PointCloud3d_Point(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_Point_v_set")]
  public static extern void PointCloud3d_Point_v_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointCloud3d_Point_v_get")]
  public static extern IntPtr PointCloud3d_Point_v_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_SWIGUpcast")]
  public static extern IntPtr PointState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointState")]
  public static extern void delete_PointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_1")]
  public static extern IntPtr new_PointState__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_2")]
  public static extern IntPtr new_PointState__SWIG_2(double jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_3")]
  public static extern IntPtr new_PointState__SWIG_3(double jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_4")]
  public static extern IntPtr new_PointState__SWIG_4(double jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_5")]
  public static extern IntPtr new_PointState__SWIG_5(double jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_6")]
  public static extern IntPtr new_PointState__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointState__SWIG_7")]
  public static extern IntPtr new_PointState__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_assign")]
  public static extern IntPtr PointState_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_clone__SWIG_0")]
  public static extern IntPtr PointState_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_clone__SWIG_1")]
  public static extern IntPtr PointState_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_copy__SWIG_0")]
  public static extern void PointState_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_copy__SWIG_1")]
  public static extern void PointState_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_update__SWIG_0")]
  public static extern void PointState_update__SWIG_0(HandleRef jarg1, double jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_update__SWIG_1")]
  public static extern void PointState_update__SWIG_1(HandleRef jarg1, double jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_update__SWIG_2")]
  public static extern void PointState_update__SWIG_2(HandleRef jarg1, double jarg2, HandleRef jarg3, bool jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_update__SWIG_3")]
  public static extern void PointState_update__SWIG_3(HandleRef jarg1, double jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_scale")]
  public static extern void PointState_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_scaleDisp")]
  public static extern void PointState_scaleDisp(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_add")]
  public static extern void PointState_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_pos__SWIG_0")]
  public static extern IntPtr PointState_pos__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_pos__SWIG_1")]
  public static extern IntPtr PointState_pos__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_pos__SWIG_2")]
  public static extern IntPtr PointState_pos__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_pos__SWIG_3")]
  public static extern IntPtr PointState_pos__SWIG_3(HandleRef jarg1, double jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_phi_x_pri_to_loc")]
  public static extern double PointState_phi_x_pri_to_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_dispGlobal")]
  public static extern IntPtr PointState_dispGlobal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_dispTransGlobal__SWIG_0")]
  public static extern IntPtr PointState_dispTransGlobal__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_dispTransGlobal__SWIG_1")]
  public static extern IntPtr PointState_dispTransGlobal__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_dispRotGlobal")]
  public static extern IntPtr PointState_dispRotGlobal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_dispRotGlobalIte")]
  public static extern IntPtr PointState_dispRotGlobalIte(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_resDispTrans__SWIG_0")]
  public static extern double PointState_resDispTrans__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_resDispTrans__SWIG_1")]
  public static extern double PointState_resDispTrans__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_coosys_pri__SWIG_0")]
  public static extern IntPtr PointState_coosys_pri__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_coosys_pri__SWIG_1")]
  public static extern IntPtr PointState_coosys_pri__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_coosys_loc__SWIG_0")]
  public static extern IntPtr PointState_coosys_loc__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_coosys_loc__SWIG_1")]
  public static extern IntPtr PointState_coosys_loc__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_coosys_rotated")]
  public static extern IntPtr PointState_coosys_rotated(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_transform_matrix_pri_to_glo")]
  public static extern IntPtr PointState_transform_matrix_pri_to_glo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_disp_pri__SWIG_0")]
  public static extern double PointState_disp_pri__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_disp_pri__SWIG_1")]
  public static extern IntPtr PointState_disp_pri__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_disp_pri_vect")]
  public static extern IntPtr PointState_disp_pri_vect(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_force_pri__SWIG_0")]
  public static extern double PointState_force_pri__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_force_pri__SWIG_1")]
  public static extern IntPtr PointState_force_pri__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_force_pri_vect")]
  public static extern IntPtr PointState_force_pri_vect(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_force_loc")]
  public static extern IntPtr PointState_force_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointState_force_loc_vect")]
  public static extern IntPtr PointState_force_loc_vect(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointStateAdapter")]
  public static extern void delete_PointStateAdapter(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateAdapter_disp_pri")]
  public static extern IntPtr PointStateAdapter_disp_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateAdapter_force_pri")]
  public static extern IntPtr PointStateAdapter_force_pri(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_SWIGUpcast")]
  public static extern IntPtr PolyElement_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PolyElement")]
  public static extern void delete_PolyElement(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PolyElement__SWIG_0")]
  public static extern IntPtr new_PolyElement__SWIG_0(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PolyElement__SWIG_1")]
  public static extern IntPtr new_PolyElement__SWIG_1();

  [DllImport("libquadaria", EntryPoint="CSharp_new_PolyElement__SWIG_2")]
  public static extern IntPtr new_PolyElement__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PolyElement__SWIG_3")]
  public static extern IntPtr new_PolyElement__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PolyElement__SWIG_4")]
  public static extern IntPtr new_PolyElement__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_clone__SWIG_0")]
  public static extern IntPtr PolyElement_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_clone__SWIG_1")]
  public static extern IntPtr PolyElement_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_AddElem")]
  public static extern void PolyElement_AddElem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_node_ind_at")]
  public static extern int PolyElement_node_ind_at(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_update")]
  public static extern void PolyElement_update(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_length")]
  public static extern double PolyElement_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_pointAt")]
  public static extern IntPtr PolyElement_pointAt(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_cooSys")]
  public static extern IntPtr PolyElement_cooSys(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PolyElement_minSplitLength")]
  public static extern double PolyElement_minSplitLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PropertyTypeMismatch")]
  public static extern void delete_PropertyTypeMismatch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PropertyTypeMismatch")]
  public static extern IntPtr new_PropertyTypeMismatch();

  [DllImport("libquadaria", EntryPoint="CSharp_ProxyStitch_SWIGUpcast")]
  public static extern IntPtr ProxyStitch_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ProxyStitch")]
  public static extern void delete_ProxyStitch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_1")]
  public static extern IntPtr new_ProxyStitch__SWIG_1(int jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_2")]
  public static extern IntPtr new_ProxyStitch__SWIG_2(int jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_3")]
  public static extern IntPtr new_ProxyStitch__SWIG_3(int jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_4")]
  public static extern IntPtr new_ProxyStitch__SWIG_4(HandleRef jarg1, int jarg2, HandleRef jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_5")]
  public static extern IntPtr new_ProxyStitch__SWIG_5(HandleRef jarg1, int jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_6")]
  public static extern IntPtr new_ProxyStitch__SWIG_6(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ProxyStitch__SWIG_7")]
  public static extern IntPtr new_ProxyStitch__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ProxyStitch_clone__SWIG_0")]
  public static extern IntPtr ProxyStitch_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ProxyStitch_clone__SWIG_1")]
  public static extern IntPtr ProxyStitch_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ProxyStitch_copy")]
  public static extern void ProxyStitch_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ProxyStitch_map")]
  public static extern void ProxyStitch_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Response")]
  public static extern void delete_Response(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Response__SWIG_1")]
  public static extern IntPtr new_Response__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Response__SWIG_2")]
  public static extern IntPtr new_Response__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_assign")]
  public static extern IntPtr Response_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_clone__SWIG_0")]
  public static extern IntPtr Response_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_clone__SWIG_1")]
  public static extern IntPtr Response_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_copy")]
  public static extern void Response_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_analysis")]
  public static extern IntPtr Response_analysis(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_model")]
  public static extern IntPtr Response_model(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_maxDisplacement")]
  public static extern double Response_maxDisplacement(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_maxLoadCaseDisplacement")]
  public static extern double Response_maxLoadCaseDisplacement(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_maxLoadCaseCombinationDisplacement")]
  public static extern IntPtr Response_maxLoadCaseCombinationDisplacement(HandleRef jarg1, int jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_maxLoadCaseCombinationDisplacementArray")]
  public static extern IntPtr Response_maxLoadCaseCombinationDisplacementArray(HandleRef jarg1, int jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_deadWeight")]
  public static extern double Response_deadWeight(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_update__SWIG_0")]
  public static extern int Response_update__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_update__SWIG_1")]
  public static extern int Response_update__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Response_touch")]
  public static extern void Response_touch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_SWIGUpcast")]
  public static extern IntPtr Seg3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Seg3d")]
  public static extern void delete_Seg3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Seg3d")]
  public static extern IntPtr new_Seg3d(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_length")]
  public static extern double Seg3d_length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_pointAt")]
  public static extern IntPtr Seg3d_pointAt(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_end")]
  public static extern IntPtr Seg3d_end(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_centroid")]
  public static extern double Seg3d_centroid(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_aaBox")]
  public static extern IntPtr Seg3d_aaBox(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersects")]
  public static extern bool Seg3d_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersect__SWIG_0")]
  public static extern IntPtr Seg3d_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersect__SWIG_1")]
  public static extern IntPtr Seg3d_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersect__SWIG_2")]
  public static extern IntPtr Seg3d_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersect__SWIG_3")]
  public static extern IntPtr Seg3d_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Seg3d_intersect__SWIG_4")]
  public static extern IntPtr Seg3d_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_SWIGUpcast")]
  public static extern IntPtr ShellMesh_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ShellMesh")]
  public static extern void delete_ShellMesh(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ShellMesh__SWIG_0")]
  public static extern IntPtr new_ShellMesh__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_ShellMesh__SWIG_1")]
  public static extern IntPtr new_ShellMesh__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ShellMesh__SWIG_2")]
  public static extern IntPtr new_ShellMesh__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_assign")]
  public static extern IntPtr ShellMesh_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_clone__SWIG_0")]
  public static extern IntPtr ShellMesh_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_clone__SWIG_1")]
  public static extern IntPtr ShellMesh_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_copy__SWIG_0")]
  public static extern void ShellMesh_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_copy__SWIG_1")]
  public static extern void ShellMesh_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_add__SWIG_0")]
  public static extern int ShellMesh_add__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_add__SWIG_1")]
  public static extern int ShellMesh_add__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_finalizeConstruction")]
  public static extern void ShellMesh_finalizeConstruction(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_mesh__SWIG_0")]
  public static extern IntPtr ShellMesh_mesh__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_meshInd__SWIG_0")]
  public static extern int ShellMesh_meshInd__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_meshInd__SWIG_1")]
  public static extern int ShellMesh_meshInd__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_facesOfEdge")]
  public static extern IntPtr ShellMesh_facesOfEdge(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_facesOfVertex")]
  public static extern IntPtr ShellMesh_facesOfVertex(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_numberOfElems")]
  public static extern int ShellMesh_numberOfElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elem__SWIG_0")]
  public static extern IntPtr ShellMesh_elem__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elems__SWIG_0")]
  public static extern IntPtr ShellMesh_elems__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_vertexIndexesOfFace")]
  public static extern IntPtr ShellMesh_vertexIndexesOfFace(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_numberOfVertexes")]
  public static extern int ShellMesh_numberOfVertexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_vertex__SWIG_0")]
  public static extern IntPtr ShellMesh_vertex__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_softKilled")]
  public static extern void ShellMesh_softKilled(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementScalarResult__SWIG_0")]
  public static extern IntPtr ShellMesh_elementScalarResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementScalarResult__SWIG_1")]
  public static extern IntPtr ShellMesh_elementScalarResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementPrincipalResult__SWIG_0")]
  public static extern IntPtr ShellMesh_elementPrincipalResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementPrincipalResult__SWIG_1")]
  public static extern IntPtr ShellMesh_elementPrincipalResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementVectorResult__SWIG_0")]
  public static extern IntPtr ShellMesh_elementVectorResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementVectorResult__SWIG_1")]
  public static extern IntPtr ShellMesh_elementVectorResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementVectorResult__SWIG_2")]
  public static extern IntPtr ShellMesh_elementVectorResult__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementVectorResult__SWIG_3")]
  public static extern IntPtr ShellMesh_elementVectorResult__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementSigEps__SWIG_0")]
  public static extern IntPtr ShellMesh_elementSigEps__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementSigEps__SWIG_1")]
  public static extern IntPtr ShellMesh_elementSigEps__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementSigEps__SWIG_2")]
  public static extern IntPtr ShellMesh_elementSigEps__SWIG_2(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementSigEps__SWIG_3")]
  public static extern IntPtr ShellMesh_elementSigEps__SWIG_3(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementResultants__SWIG_0")]
  public static extern IntPtr ShellMesh_elementResultants__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_elementResultants__SWIG_1")]
  public static extern IntPtr ShellMesh_elementResultants__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalVectorResult__SWIG_0")]
  public static extern IntPtr ShellMesh_nodalVectorResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalVectorResult__SWIG_1")]
  public static extern IntPtr ShellMesh_nodalVectorResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_0")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6, int jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_1")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_2")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_3")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, HandleRef jarg5, int jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_4")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_4(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, HandleRef jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalScalarResult__SWIG_5")]
  public static extern IntPtr ShellMesh_nodalScalarResult__SWIG_5(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalPrincipalResult__SWIG_0")]
  public static extern IntPtr ShellMesh_nodalPrincipalResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalPrincipalResult__SWIG_1")]
  public static extern IntPtr ShellMesh_nodalPrincipalResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalPrincipalResult__SWIG_2")]
  public static extern IntPtr ShellMesh_nodalPrincipalResult__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_0")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_1")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_2")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, HandleRef jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_3")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_4")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_5")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_6")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, HandleRef jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_ShellMesh_nodalFlowDirResult__SWIG_7")]
  public static extern IntPtr ShellMesh_nodalFlowDirResult__SWIG_7(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_SolutionInfo")]
  public static extern void delete_SolutionInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_SolutionInfo")]
  public static extern IntPtr new_SolutionInfo();

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_load_fac_set")]
  public static extern void SolutionInfo_load_fac_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_load_fac_get")]
  public static extern double SolutionInfo_load_fac_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_n_iter_set")]
  public static extern void SolutionInfo_n_iter_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_n_iter_get")]
  public static extern int SolutionInfo_n_iter_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_overall_err_set")]
  public static extern void SolutionInfo_overall_err_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_overall_err_get")]
  public static extern double SolutionInfo_overall_err_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_conv_rate_set")]
  public static extern void SolutionInfo_conv_rate_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_conv_rate_get")]
  public static extern double SolutionInfo_conv_rate_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_load_step_ind_set")]
  public static extern void SolutionInfo_load_step_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_load_step_ind_get")]
  public static extern int SolutionInfo_load_step_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_abs_set")]
  public static extern void SolutionInfo_force_abs_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_abs_get")]
  public static extern double SolutionInfo_force_abs_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_err_set")]
  public static extern void SolutionInfo_force_err_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_err_get")]
  public static extern double SolutionInfo_force_err_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_err_rel_set")]
  public static extern void SolutionInfo_force_err_rel_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_force_err_rel_get")]
  public static extern double SolutionInfo_force_err_rel_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_abs_set")]
  public static extern void SolutionInfo_disp_abs_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_abs_get")]
  public static extern double SolutionInfo_disp_abs_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_err_set")]
  public static extern void SolutionInfo_disp_err_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_err_get")]
  public static extern double SolutionInfo_disp_err_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_err_rel_set")]
  public static extern void SolutionInfo_disp_err_rel_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SolutionInfo_disp_err_rel_get")]
  public static extern double SolutionInfo_disp_err_rel_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_SWIGUpcast")]
  public static extern IntPtr Spring3D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Spring3D")]
  public static extern void delete_Spring3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_1")]
  public static extern IntPtr new_Spring3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_2")]
  public static extern IntPtr new_Spring3D__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_3")]
  public static extern IntPtr new_Spring3D__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_4")]
  public static extern IntPtr new_Spring3D__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_5")]
  public static extern IntPtr new_Spring3D__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_6")]
  public static extern IntPtr new_Spring3D__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6, HandleRef jarg7, HandleRef jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_7")]
  public static extern IntPtr new_Spring3D__SWIG_7(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_8")]
  public static extern IntPtr new_Spring3D__SWIG_8(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_9")]
  public static extern IntPtr new_Spring3D__SWIG_9(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_10")]
  public static extern IntPtr new_Spring3D__SWIG_10(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_11")]
  public static extern IntPtr new_Spring3D__SWIG_11(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, HandleRef jarg9, HandleRef jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_12")]
  public static extern IntPtr new_Spring3D__SWIG_12(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8, HandleRef jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_13")]
  public static extern IntPtr new_Spring3D__SWIG_13(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, double jarg5, double jarg6, double jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_14")]
  public static extern IntPtr new_Spring3D__SWIG_14(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_15")]
  public static extern IntPtr new_Spring3D__SWIG_15(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, HandleRef jarg10, HandleRef jarg11);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_16")]
  public static extern IntPtr new_Spring3D__SWIG_16(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9, HandleRef jarg10);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_17")]
  public static extern IntPtr new_Spring3D__SWIG_17(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6, double jarg7, double jarg8, int jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_18")]
  public static extern IntPtr new_Spring3D__SWIG_18(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_19")]
  public static extern IntPtr new_Spring3D__SWIG_19(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3D__SWIG_20")]
  public static extern IntPtr new_Spring3D__SWIG_20(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_assign")]
  public static extern IntPtr Spring3D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_clone__SWIG_0")]
  public static extern IntPtr Spring3D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_clone__SWIG_1")]
  public static extern IntPtr Spring3D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_copy__SWIG_0")]
  public static extern void Spring3D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_copy__SWIG_1")]
  public static extern void Spring3D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_nDofsGlobalPerNode")]
  public static extern int Spring3D_nDofsGlobalPerNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_nDofsLocalPerNode")]
  public static extern int Spring3D_nDofsLocalPerNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_nTranslationalDofsPerNode")]
  public static extern int Spring3D_nTranslationalDofsPerNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_dofInfo")]
  public static extern IntPtr Spring3D_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_volume")]
  public static extern double Spring3D_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_weight")]
  public static extern double Spring3D_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_interiorState__SWIG_0")]
  public static extern IntPtr Spring3D_interiorState__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_interiorState__SWIG_1")]
  public static extern IntPtr Spring3D_interiorState__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_interiorStates__SWIG_0")]
  public static extern IntPtr Spring3D_interiorStates__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_interiorStates__SWIG_1")]
  public static extern IntPtr Spring3D_interiorStates__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_deflection_global__SWIG_0")]
  public static extern IntPtr Spring3D_deflection_global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_deflection_global__SWIG_1")]
  public static extern IntPtr Spring3D_deflection_global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_strain__SWIG_0")]
  public static extern IntPtr Spring3D_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_strain__SWIG_1")]
  public static extern IntPtr Spring3D_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_strain__SWIG_2")]
  public static extern IntPtr Spring3D_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_strain__SWIG_3")]
  public static extern IntPtr Spring3D_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_pointOnAxis__SWIG_0")]
  public static extern IntPtr Spring3D_pointOnAxis__SWIG_0(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_pointOnAxis__SWIG_1")]
  public static extern IntPtr Spring3D_pointOnAxis__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_crosec__SWIG_0")]
  public static extern IntPtr Spring3D_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_crosec__SWIG_1")]
  public static extern IntPtr Spring3D_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_accept")]
  public static extern void Spring3D_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_SWIG_typeid")]
  public static extern int Spring3D_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_state_pointer")]
  public static extern IntPtr Spring3D_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3D_const_state_pointer")]
  public static extern IntPtr Spring3D_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_SWIGUpcast")]
  public static extern IntPtr Spring3DCroSec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Spring3DCroSec")]
  public static extern void delete_Spring3DCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_0")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_1")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_2")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_3")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_3(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_4")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_4(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_5")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_5(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_6")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_6(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_7")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_7(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_8")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_8(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_9")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_9(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_10")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_10(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_11")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_11(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_12")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_12(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_13")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_13(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_14")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_14(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_15")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_15(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DCroSec__SWIG_16")]
  public static extern IntPtr new_Spring3DCroSec__SWIG_16(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_assign")]
  public static extern IntPtr Spring3DCroSec_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_clone__SWIG_0")]
  public static extern IntPtr Spring3DCroSec_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_clone__SWIG_1")]
  public static extern IntPtr Spring3DCroSec_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_copy__SWIG_0")]
  public static extern void Spring3DCroSec_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_copy__SWIG_1")]
  public static extern void Spring3DCroSec_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_c")]
  public static extern IntPtr Spring3DCroSec_c(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_material__SWIG_0")]
  public static extern IntPtr Spring3DCroSec_material__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_material__SWIG_1")]
  public static extern IntPtr Spring3DCroSec_material__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_accept__SWIG_0")]
  public static extern void Spring3DCroSec_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DCroSec_accept__SWIG_1")]
  public static extern double Spring3DCroSec_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_SWIGUpcast")]
  public static extern IntPtr Spring3DState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Spring3DState")]
  public static extern void delete_Spring3DState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DState__SWIG_2")]
  public static extern IntPtr new_Spring3DState__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_nodes_count")]
  public static extern int Spring3DState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_dofs_nodal_count")]
  public static extern int Spring3DState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_force_nat_count")]
  public static extern int Spring3DState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_disp_nat_count")]
  public static extern int Spring3DState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_rigid_dofs_count")]
  public static extern int Spring3DState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DState_force_axial")]
  public static extern double Spring3DState_force_axial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitch_SWIGUpcast")]
  public static extern IntPtr StackedStitch_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_StackedStitch")]
  public static extern void delete_StackedStitch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitch__SWIG_1")]
  public static extern IntPtr new_StackedStitch__SWIG_1(int jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitch__SWIG_2")]
  public static extern IntPtr new_StackedStitch__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitch__SWIG_3")]
  public static extern IntPtr new_StackedStitch__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitch_clone__SWIG_0")]
  public static extern IntPtr StackedStitch_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitch_clone__SWIG_1")]
  public static extern IntPtr StackedStitch_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitch_map")]
  public static extern void StackedStitch_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitchV2_SWIGUpcast")]
  public static extern IntPtr StackedStitchV2_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_StackedStitchV2")]
  public static extern void delete_StackedStitchV2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitchV2__SWIG_1")]
  public static extern IntPtr new_StackedStitchV2__SWIG_1(int jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitchV2__SWIG_2")]
  public static extern IntPtr new_StackedStitchV2__SWIG_2(int jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitchV2__SWIG_3")]
  public static extern IntPtr new_StackedStitchV2__SWIG_3(HandleRef jarg1, int jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitchV2__SWIG_4")]
  public static extern IntPtr new_StackedStitchV2__SWIG_4(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StackedStitchV2__SWIG_5")]
  public static extern IntPtr new_StackedStitchV2__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitchV2_clone__SWIG_0")]
  public static extern IntPtr StackedStitchV2_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitchV2_clone__SWIG_1")]
  public static extern IntPtr StackedStitchV2_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitchV2_copy")]
  public static extern void StackedStitchV2_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StackedStitchV2_map")]
  public static extern void StackedStitchV2_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_SWIGUpcast")]
  public static extern IntPtr Stitch_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Stitch")]
  public static extern void delete_Stitch(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Stitch__SWIG_1")]
  public static extern IntPtr new_Stitch__SWIG_1(int jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Stitch__SWIG_2")]
  public static extern IntPtr new_Stitch__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Stitch__SWIG_3")]
  public static extern IntPtr new_Stitch__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_assign")]
  public static extern IntPtr Stitch_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_clone__SWIG_0")]
  public static extern IntPtr Stitch_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_clone__SWIG_1")]
  public static extern IntPtr Stitch_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_copy")]
  public static extern void Stitch_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_addEdge")]
  public static extern void Stitch_addEdge(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_edgesCount")]
  public static extern int Stitch_edgesCount(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_updatedEdges")]
  public static extern IntPtr Stitch_updatedEdges(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_parametersPerConnection")]
  public static extern int Stitch_parametersPerConnection(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_numberOfParameters")]
  public static extern int Stitch_numberOfParameters(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Stitch_map")]
  public static extern void Stitch_map(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_StressesBeam")]
  public static extern void delete_StressesBeam(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_StressesBeam")]
  public static extern IntPtr new_StressesBeam();

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_assign")]
  public static extern IntPtr StressesBeam_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_copy")]
  public static extern void StressesBeam_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_sig_xx_max_set")]
  public static extern void StressesBeam_sig_xx_max_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_sig_xx_max_get")]
  public static extern double StressesBeam_sig_xx_max_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_sig_xx_min_set")]
  public static extern void StressesBeam_sig_xx_min_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_sig_xx_min_get")]
  public static extern double StressesBeam_sig_xx_min_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_tau_max_set")]
  public static extern void StressesBeam_tau_max_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_StressesBeam_tau_max_get")]
  public static extern double StressesBeam_tau_max_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_SWIGUpcast")]
  public static extern IntPtr Surface3DCroSec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DCroSec")]
  public static extern void delete_Surface3DCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_h__SWIG_0")]
  public static extern double Surface3DCroSec_h__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_h__SWIG_1")]
  public static extern double Surface3DCroSec_h__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_0")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_1")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, double jarg4, bool jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_2")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_3")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_3(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_4")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_4(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_5")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_5(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_6")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_6(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, bool jarg6, int jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_7")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_7(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5, bool jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_8")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_8(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_9")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_9(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_10")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_10(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_11")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_11(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSec__SWIG_12")]
  public static extern IntPtr new_Surface3DCroSec__SWIG_12(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_assign")]
  public static extern IntPtr Surface3DCroSec_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_clone__SWIG_0")]
  public static extern IntPtr Surface3DCroSec_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_clone__SWIG_1")]
  public static extern IntPtr Surface3DCroSec_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_copy__SWIG_0")]
  public static extern void Surface3DCroSec_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_copy__SWIG_1")]
  public static extern void Surface3DCroSec_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_addLayer")]
  public static extern void Surface3DCroSec_addLayer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_strongerThan")]
  public static extern bool Surface3DCroSec_strongerThan(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_material__SWIG_0")]
  public static extern IntPtr Surface3DCroSec_material__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_material__SWIG_1")]
  public static extern IntPtr Surface3DCroSec_material__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_layers")]
  public static extern IntPtr Surface3DCroSec_layers(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_layer")]
  public static extern IntPtr Surface3DCroSec_layer(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_numberOfLayers")]
  public static extern int Surface3DCroSec_numberOfLayers(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_accept__SWIG_0")]
  public static extern void Surface3DCroSec_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSec_accept__SWIG_1")]
  public static extern double Surface3DCroSec_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_SWIGUpcast")]
  public static extern IntPtr Surface3DCroSecLayer_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DCroSecLayer")]
  public static extern void delete_Surface3DCroSecLayer(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_0")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_0(HandleRef jarg1, double jarg2, bool jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_1")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_1(HandleRef jarg1, double jarg2, bool jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_2")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_2(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_3")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_3(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_4")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DCroSecLayer__SWIG_5")]
  public static extern IntPtr new_Surface3DCroSecLayer__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_assign")]
  public static extern IntPtr Surface3DCroSecLayer_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_clone__SWIG_0")]
  public static extern IntPtr Surface3DCroSecLayer_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_clone__SWIG_1")]
  public static extern IntPtr Surface3DCroSecLayer_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_copy__SWIG_0")]
  public static extern void Surface3DCroSecLayer_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_copy__SWIG_1")]
  public static extern void Surface3DCroSecLayer_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_height__SWIG_0")]
  public static extern double Surface3DCroSecLayer_height__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_bending")]
  public static extern bool Surface3DCroSecLayer_bending(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_eccent")]
  public static extern double Surface3DCroSecLayer_eccent(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_direct")]
  public static extern double Surface3DCroSecLayer_direct(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DCroSecLayer_material")]
  public static extern IntPtr Surface3DCroSecLayer_material(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DResultants")]
  public static extern void delete_Surface3DResultants(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DResultants__SWIG_0")]
  public static extern IntPtr new_Surface3DResultants__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DResultants__SWIG_1")]
  public static extern IntPtr new_Surface3DResultants__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_assign")]
  public static extern IntPtr Surface3DResultants_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_clone")]
  public static extern IntPtr Surface3DResultants_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_copy")]
  public static extern void Surface3DResultants_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_M")]
  public static extern IntPtr Surface3DResultants_M(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_N")]
  public static extern IntPtr Surface3DResultants_N(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_V")]
  public static extern IntPtr Surface3DResultants_V(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DResultants_add")]
  public static extern void Surface3DResultants_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DSigEps")]
  public static extern void delete_Surface3DSigEps(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DSigEps__SWIG_0")]
  public static extern IntPtr new_Surface3DSigEps__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DSigEps__SWIG_1")]
  public static extern IntPtr new_Surface3DSigEps__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_assign")]
  public static extern IntPtr Surface3DSigEps_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_clone")]
  public static extern IntPtr Surface3DSigEps_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_copy")]
  public static extern void Surface3DSigEps_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_eps")]
  public static extern IntPtr Surface3DSigEps_eps(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_sig")]
  public static extern IntPtr Surface3DSigEps_sig(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_eps_princ")]
  public static extern IntPtr Surface3DSigEps_eps_princ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_sig_princ")]
  public static extern IntPtr Surface3DSigEps_sig_princ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_sigma_V")]
  public static extern double Surface3DSigEps_sigma_V(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_sigma_V_signed")]
  public static extern double Surface3DSigEps_sigma_V_signed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_utilization")]
  public static extern double Surface3DSigEps_utilization(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_utilization_signed")]
  public static extern double Surface3DSigEps_utilization_signed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_vecResult")]
  public static extern IntPtr Surface3DSigEps_vecResult(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_scalResult")]
  public static extern double Surface3DSigEps_scalResult(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_add")]
  public static extern void Surface3DSigEps_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_scale")]
  public static extern void Surface3DSigEps_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DSigEps_transformSigTo")]
  public static extern IntPtr Surface3DSigEps_transformSigTo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_SWIGUpcast")]
  public static extern IntPtr Surface3DState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DState")]
  public static extern void delete_Surface3DState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3DState__SWIG_2")]
  public static extern IntPtr new_Surface3DState__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_force_nat_count")]
  public static extern int Surface3DState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_disp_nat_count")]
  public static extern int Surface3DState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_rigid_dofs_count")]
  public static extern int Surface3DState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_addInfo")]
  public static extern void Surface3DState_addInfo(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_dispIncNatural")]
  public static extern IntPtr Surface3DState_dispIncNatural(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_nodes_count")]
  public static extern int Surface3DState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_dofs_nodal_count")]
  public static extern int Surface3DState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DState_rotatedCSForces")]
  public static extern IntPtr Surface3DState_rotatedCSForces(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3DVecEvalStrategy")]
  public static extern void delete_Surface3DVecEvalStrategy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DVecEvalStrategy_res")]
  public static extern IntPtr Surface3DVecEvalStrategy_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3DVecEvalStrategy_setLC")]
  public static extern void Surface3DVecEvalStrategy_setLC(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dFirstPrincipalKapa_SWIGUpcast")]
  public static extern IntPtr Surface3dFirstPrincipalKapa_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3dFirstPrincipalKapa")]
  public static extern void delete_Surface3dFirstPrincipalKapa(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3dFirstPrincipalKapa")]
  public static extern IntPtr new_Surface3dFirstPrincipalKapa(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dFirstPrincipalKapa_res")]
  public static extern IntPtr Surface3dFirstPrincipalKapa_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dFirstPrincipalStress_SWIGUpcast")]
  public static extern IntPtr Surface3dFirstPrincipalStress_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3dFirstPrincipalStress")]
  public static extern void delete_Surface3dFirstPrincipalStress(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3dFirstPrincipalStress")]
  public static extern IntPtr new_Surface3dFirstPrincipalStress(int jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dFirstPrincipalStress_res")]
  public static extern IntPtr Surface3dFirstPrincipalStress_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dSecondPrincipalKapa_SWIGUpcast")]
  public static extern IntPtr Surface3dSecondPrincipalKapa_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3dSecondPrincipalKapa")]
  public static extern void delete_Surface3dSecondPrincipalKapa(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3dSecondPrincipalKapa")]
  public static extern IntPtr new_Surface3dSecondPrincipalKapa(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dSecondPrincipalKapa_res")]
  public static extern IntPtr Surface3dSecondPrincipalKapa_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dSecondPrincipalStress_SWIGUpcast")]
  public static extern IntPtr Surface3dSecondPrincipalStress_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3dSecondPrincipalStress")]
  public static extern void delete_Surface3dSecondPrincipalStress(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3dSecondPrincipalStress")]
  public static extern IntPtr new_Surface3dSecondPrincipalStress(int jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dSecondPrincipalStress_res")]
  public static extern IntPtr Surface3dSecondPrincipalStress_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dTransverseShear_SWIGUpcast")]
  public static extern IntPtr Surface3dTransverseShear_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Surface3dTransverseShear")]
  public static extern void delete_Surface3dTransverseShear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Surface3dTransverseShear")]
  public static extern IntPtr new_Surface3dTransverseShear(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Surface3dTransverseShear_res")]
  public static extern IntPtr Surface3dTransverseShear_res(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_SystemState")]
  public static extern void delete_SystemState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SystemState_state_set")]
  public static extern void SystemState_state_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SystemState_state_get")]
  public static extern IntPtr SystemState_state_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_SystemState_disp_set")]
  public static extern void SystemState_disp_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_SystemState_disp_get")]
  public static extern IntPtr SystemState_disp_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_SystemState")]
  public static extern IntPtr new_SystemState();

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_SWIGUpcast")]
  public static extern IntPtr TriMembrane3D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriMembrane3D")]
  public static extern void delete_TriMembrane3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_1")]
  public static extern IntPtr new_TriMembrane3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_2")]
  public static extern IntPtr new_TriMembrane3D__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_3")]
  public static extern IntPtr new_TriMembrane3D__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_4")]
  public static extern IntPtr new_TriMembrane3D__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_5")]
  public static extern IntPtr new_TriMembrane3D__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_6")]
  public static extern IntPtr new_TriMembrane3D__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_7")]
  public static extern IntPtr new_TriMembrane3D__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3D__SWIG_8")]
  public static extern IntPtr new_TriMembrane3D__SWIG_8(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_assign")]
  public static extern IntPtr TriMembrane3D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_clone__SWIG_0")]
  public static extern IntPtr TriMembrane3D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_clone__SWIG_1")]
  public static extern IntPtr TriMembrane3D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_copy__SWIG_0")]
  public static extern void TriMembrane3D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_copy__SWIG_1")]
  public static extern void TriMembrane3D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_face")]
  public static extern IntPtr TriMembrane3D_face(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_characteristicLength")]
  public static extern double TriMembrane3D_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_nodalInfluence")]
  public static extern double TriMembrane3D_nodalInfluence(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_area")]
  public static extern double TriMembrane3D_area(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_edgeLength")]
  public static extern double TriMembrane3D_edgeLength(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_updateCooSys")]
  public static extern void TriMembrane3D_updateCooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_updatePosition")]
  public static extern void TriMembrane3D_updatePosition(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_coosys_loc")]
  public static extern IntPtr TriMembrane3D_coosys_loc(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_coosysDisplaced")]
  public static extern IntPtr TriMembrane3D_coosysDisplaced(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_pointOnAxis__SWIG_0")]
  public static extern IntPtr TriMembrane3D_pointOnAxis__SWIG_0(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_pointOnAxis__SWIG_1")]
  public static extern IntPtr TriMembrane3D_pointOnAxis__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_pointsOnAxis__SWIG_0")]
  public static extern IntPtr TriMembrane3D_pointsOnAxis__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_pointsOnAxis__SWIG_1")]
  public static extern IntPtr TriMembrane3D_pointsOnAxis__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_pointsOnAxis__SWIG_2")]
  public static extern IntPtr TriMembrane3D_pointsOnAxis__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_splitAtNode__SWIG_0")]
  public static extern IntPtr TriMembrane3D_splitAtNode__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_splitAtNode__SWIG_1")]
  public static extern IntPtr TriMembrane3D_splitAtNode__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_split__SWIG_0")]
  public static extern IntPtr TriMembrane3D_split__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_split__SWIG_1")]
  public static extern IntPtr TriMembrane3D_split__SWIG_1(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_dofInfo")]
  public static extern IntPtr TriMembrane3D_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_volume")]
  public static extern double TriMembrane3D_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_weight")]
  public static extern double TriMembrane3D_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_weight_per_unit")]
  public static extern double TriMembrane3D_weight_per_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_joints__SWIG_0")]
  public static extern IntPtr TriMembrane3D_joints__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_joints__SWIG_1")]
  public static extern void TriMembrane3D_joints__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_addJoints")]
  public static extern void TriMembrane3D_addJoints(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_addJoint")]
  public static extern void TriMembrane3D_addJoint(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_hasJoint")]
  public static extern bool TriMembrane3D_hasJoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_numberOfJoints")]
  public static extern int TriMembrane3D_numberOfJoints(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_numberOfJointDofs")]
  public static extern int TriMembrane3D_numberOfJointDofs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_jointInd")]
  public static extern int TriMembrane3D_jointInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_joint")]
  public static extern IntPtr TriMembrane3D_joint(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_strain__SWIG_0")]
  public static extern IntPtr TriMembrane3D_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_strain__SWIG_1")]
  public static extern IntPtr TriMembrane3D_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_strain__SWIG_2")]
  public static extern IntPtr TriMembrane3D_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_strain__SWIG_3")]
  public static extern IntPtr TriMembrane3D_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_crosec__SWIG_0")]
  public static extern IntPtr TriMembrane3D_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_crosec__SWIG_1")]
  public static extern IntPtr TriMembrane3D_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorState__SWIG_0")]
  public static extern IntPtr TriMembrane3D_interiorState__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorState__SWIG_1")]
  public static extern IntPtr TriMembrane3D_interiorState__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStateAtT__SWIG_0")]
  public static extern IntPtr TriMembrane3D_interiorStateAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStateAtT__SWIG_1")]
  public static extern IntPtr TriMembrane3D_interiorStateAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStates__SWIG_0")]
  public static extern IntPtr TriMembrane3D_interiorStates__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStates__SWIG_1")]
  public static extern IntPtr TriMembrane3D_interiorStates__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStatesAtT__SWIG_0")]
  public static extern IntPtr TriMembrane3D_interiorStatesAtT__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorStatesAtT__SWIG_1")]
  public static extern IntPtr TriMembrane3D_interiorStatesAtT__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_updateInteriorStates")]
  public static extern int TriMembrane3D_updateInteriorStates(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_interiorSamplingPoints")]
  public static extern IntPtr TriMembrane3D_interiorSamplingPoints(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_addDeflection__SWIG_0")]
  public static extern void TriMembrane3D_addDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_addDeflection__SWIG_1")]
  public static extern void TriMembrane3D_addDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_accept")]
  public static extern void TriMembrane3D_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_SWIG_typeid")]
  public static extern int TriMembrane3D_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_state_pointer")]
  public static extern IntPtr TriMembrane3D_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3D_const_state_pointer")]
  public static extern IntPtr TriMembrane3D_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_SWIGUpcast")]
  public static extern IntPtr TriMembrane3DState_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriMembrane3DState")]
  public static extern void delete_TriMembrane3DState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriMembrane3DState__SWIG_2")]
  public static extern IntPtr new_TriMembrane3DState__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_nodes_count")]
  public static extern int TriMembrane3DState_nodes_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_dofs_nodal_count")]
  public static extern int TriMembrane3DState_dofs_nodal_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_force_nat_count")]
  public static extern int TriMembrane3DState_force_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_disp_nat_count")]
  public static extern int TriMembrane3DState_disp_nat_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_rigid_dofs_count")]
  public static extern int TriMembrane3DState_rigid_dofs_count(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_addInfo")]
  public static extern void TriMembrane3DState_addInfo(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_dispIteNatural")]
  public static extern IntPtr TriMembrane3DState_dispIteNatural(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriMembrane3DState_rotatedCSForces")]
  public static extern IntPtr TriMembrane3DState_rotatedCSForces(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_SWIGUpcast")]
  public static extern IntPtr TriShell3D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriShell3D")]
  public static extern void delete_TriShell3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_1")]
  public static extern IntPtr new_TriShell3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_2")]
  public static extern IntPtr new_TriShell3D__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_3")]
  public static extern IntPtr new_TriShell3D__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_4")]
  public static extern IntPtr new_TriShell3D__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_5")]
  public static extern IntPtr new_TriShell3D__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, HandleRef jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_6")]
  public static extern IntPtr new_TriShell3D__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_7")]
  public static extern IntPtr new_TriShell3D__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D__SWIG_8")]
  public static extern IntPtr new_TriShell3D__SWIG_8(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_assign")]
  public static extern IntPtr TriShell3D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_clone__SWIG_0")]
  public static extern IntPtr TriShell3D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_clone__SWIG_1")]
  public static extern IntPtr TriShell3D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_copy__SWIG_0")]
  public static extern void TriShell3D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_copy__SWIG_1")]
  public static extern void TriShell3D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_dofInfo")]
  public static extern IntPtr TriShell3D_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_strain__SWIG_0")]
  public static extern IntPtr TriShell3D_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_strain__SWIG_1")]
  public static extern IntPtr TriShell3D_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_strain__SWIG_2")]
  public static extern IntPtr TriShell3D_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_strain__SWIG_3")]
  public static extern IntPtr TriShell3D_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_accept")]
  public static extern void TriShell3D_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_SWIG_typeid")]
  public static extern int TriShell3D_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_state_pointer")]
  public static extern IntPtr TriShell3D_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_const_state_pointer")]
  public static extern IntPtr TriShell3D_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriShell3DCroSecSpace")]
  public static extern void delete_TriShell3DCroSecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3DCroSecSpace")]
  public static extern IntPtr new_TriShell3DCroSecSpace();

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_add")]
  public static extern void TriShell3DCroSecSpace_add(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_croSecs")]
  public static extern IntPtr TriShell3DCroSecSpace_croSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_croSecIter__SWIG_0")]
  public static extern IntPtr TriShell3DCroSecSpace_croSecIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_croSecIter__SWIG_1")]
  public static extern void TriShell3DCroSecSpace_croSecIter__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_setLinearSearchIterator")]
  public static extern void TriShell3DCroSecSpace_setLinearSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_setBisectionSearchIterator")]
  public static extern void TriShell3DCroSecSpace_setBisectionSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3DCroSecSpace_mapCroSecToUID")]
  public static extern void TriShell3DCroSecSpace_mapCroSecToUID(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_CSFamily_SWIGUpcast")]
  public static extern IntPtr TriShell3D_CSFamily_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriShell3D_CSFamily")]
  public static extern void delete_TriShell3D_CSFamily(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3D_CSFamily")]
  public static extern IntPtr new_TriShell3D_CSFamily();

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_CSFamily_add__SWIG_0")]
  public static extern void TriShell3D_CSFamily_add__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3D_CSFamily_add__SWIG_1")]
  public static extern void TriShell3D_CSFamily_add__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3dLoadInfo_SWIGUpcast")]
  public static extern IntPtr TriShell3dLoadInfo_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriShell3dLoadInfo")]
  public static extern void delete_TriShell3dLoadInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3dLoadInfo_edgeLengthInitial_set")]
  public static extern void TriShell3dLoadInfo_edgeLengthInitial_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3dLoadInfo_edgeLengthInitial_get")]
  public static extern IntPtr TriShell3dLoadInfo_edgeLengthInitial_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3dLoadInfo_kapa_ct_set")]
  public static extern void TriShell3dLoadInfo_kapa_ct_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriShell3dLoadInfo_kapa_ct_get")]
  public static extern IntPtr TriShell3dLoadInfo_kapa_ct_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriShell3dLoadInfo")]
  public static extern IntPtr new_TriShell3dLoadInfo();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriStream")]
  public static extern void delete_TriStream(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStream__SWIG_0")]
  public static extern IntPtr new_TriStream__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStream__SWIG_1")]
  public static extern IntPtr new_TriStream__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStream__SWIG_2")]
  public static extern IntPtr new_TriStream__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStream__SWIG_3")]
  public static extern IntPtr new_TriStream__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_addNodalScals")]
  public static extern int TriStream_addNodalScals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_addNodalVecs")]
  public static extern int TriStream_addNodalVecs(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_addElemVecs")]
  public static extern int TriStream_addElemVecs(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_0")]
  public static extern void TriStream_traceNodalDirections__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, int jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_1")]
  public static extern void TriStream_traceNodalDirections__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_2")]
  public static extern void TriStream_traceNodalDirections__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6, bool jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_3")]
  public static extern void TriStream_traceNodalDirections__SWIG_3(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_4")]
  public static extern void TriStream_traceNodalDirections__SWIG_4(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceNodalDirections__SWIG_5")]
  public static extern void TriStream_traceNodalDirections__SWIG_5(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceIsoLine__SWIG_0")]
  public static extern double TriStream_traceIsoLine__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceIsoLine__SWIG_1")]
  public static extern IntPtr TriStream_traceIsoLine__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceIsoLine__SWIG_2")]
  public static extern IntPtr TriStream_traceIsoLine__SWIG_2(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceIsoLine__SWIG_3")]
  public static extern IntPtr TriStream_traceIsoLine__SWIG_3(HandleRef jarg1, int jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_traceIsoLine__SWIG_4")]
  public static extern IntPtr TriStream_traceIsoLine__SWIG_4(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_numberOfFlowPaths")]
  public static extern int TriStream_numberOfFlowPaths(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStream_flowpath")]
  public static extern IntPtr TriStream_flowpath(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriStreamParticle")]
  public static extern void delete_TriStreamParticle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStreamParticle__SWIG_0")]
  public static extern IntPtr new_TriStreamParticle__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStreamParticle__SWIG_1")]
  public static extern IntPtr new_TriStreamParticle__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_jumpTo")]
  public static extern void TriStreamParticle_jumpTo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_pathIsCircular__SWIG_0")]
  public static extern bool TriStreamParticle_pathIsCircular__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_pathIsCircular__SWIG_1")]
  public static extern bool TriStreamParticle_pathIsCircular__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_adjustBarycentricCoordinates")]
  public static extern void TriStreamParticle_adjustBarycentricCoordinates(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_L_set")]
  public static extern void TriStreamParticle_L_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_L_get")]
  public static extern IntPtr TriStreamParticle_L_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_b_set")]
  public static extern void TriStreamParticle_b_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_b_get")]
  public static extern IntPtr TriStreamParticle_b_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_dir_set")]
  public static extern void TriStreamParticle_dir_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_dir_get")]
  public static extern bool TriStreamParticle_dir_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_inertia_set")]
  public static extern void TriStreamParticle_inertia_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_inertia_get")]
  public static extern bool TriStreamParticle_inertia_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_edge_set")]
  public static extern void TriStreamParticle_edge_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_edge_get")]
  public static extern int TriStreamParticle_edge_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_path_set")]
  public static extern void TriStreamParticle_path_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_path_get")]
  public static extern IntPtr TriStreamParticle_path_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamParticle_edgeNodeInd")]
  public static extern int TriStreamParticle_edgeNodeInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriStreamTriangle")]
  public static extern void delete_TriStreamTriangle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStreamTriangle")]
  public static extern IntPtr new_TriStreamTriangle(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_global2barycentric")]
  public static extern IntPtr TriStreamTriangle_global2barycentric(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_barycentric2global")]
  public static extern IntPtr TriStreamTriangle_barycentric2global(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceVelocities__SWIG_0")]
  public static extern bool TriStreamTriangle_traceVelocities__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6, bool jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceVelocities__SWIG_1")]
  public static extern bool TriStreamTriangle_traceVelocities__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceVelocities__SWIG_2")]
  public static extern bool TriStreamTriangle_traceVelocities__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceVelocities__SWIG_3")]
  public static extern bool TriStreamTriangle_traceVelocities__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceVelocities__SWIG_4")]
  public static extern bool TriStreamTriangle_traceVelocities__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_0")]
  public static extern bool TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_1")]
  public static extern bool TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_2")]
  public static extern bool TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_3")]
  public static extern bool TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_traceIsoLine")]
  public static extern bool TriStreamTriangle_traceIsoLine(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_face")]
  public static extern IntPtr TriStreamTriangle_face(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_nodeInd")]
  public static extern int TriStreamTriangle_nodeInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle_elemInd")]
  public static extern int TriStreamTriangle_elemInd(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriStreamTriangle2ndOrder_SWIGUpcast")]
  public static extern IntPtr TriStreamTriangle2ndOrder_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriStreamTriangle2ndOrder")]
  public static extern void delete_TriStreamTriangle2ndOrder(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriStreamTriangle2ndOrder")]
  public static extern IntPtr new_TriStreamTriangle2ndOrder(HandleRef jarg1, int jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_SWIGUpcast")]
  public static extern IntPtr Triangle3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Triangle3d")]
  public static extern void delete_Triangle3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Triangle3d")]
  public static extern IntPtr new_Triangle3d(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_minMaxVerts")]
  public static extern void Triangle3d_minMaxVerts(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_isInside__SWIG_0")]
  public static extern bool Triangle3d_isInside__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_isInside__SWIG_1")]
  public static extern bool Triangle3d_isInside__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_max")]
  public static extern IntPtr Triangle3d_max(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_min")]
  public static extern IntPtr Triangle3d_min(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_centroid")]
  public static extern double Triangle3d_centroid(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_aaBox")]
  public static extern IntPtr Triangle3d_aaBox(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_intersect__SWIG_0")]
  public static extern IntPtr Triangle3d_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_intersect__SWIG_1")]
  public static extern IntPtr Triangle3d_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_intersect__SWIG_2")]
  public static extern IntPtr Triangle3d_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Triangle3d_intersect__SWIG_3")]
  public static extern IntPtr Triangle3d_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_SWIGUpcast")]
  public static extern IntPtr Truss3D_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_clone__SWIG_0")]
  public static extern IntPtr Truss3D_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_clone__SWIG_1")]
  public static extern IntPtr Truss3D_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_copy__SWIG_0")]
  public static extern void Truss3D_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_copy__SWIG_1")]
  public static extern void Truss3D_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_dofInfo")]
  public static extern IntPtr Truss3D_dofInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_dofInfoThII")]
  public static extern IntPtr Truss3D_dofInfoThII(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_convertFromRtoQ")]
  public static extern void Truss3D_convertFromRtoQ(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_volume")]
  public static extern double Truss3D_volume(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_weight")]
  public static extern double Truss3D_weight(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_weight_per_unit")]
  public static extern double Truss3D_weight_per_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_maxInteriorDeflection__SWIG_0")]
  public static extern IntPtr Truss3D_maxInteriorDeflection__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_maxInteriorDeflection__SWIG_1")]
  public static extern IntPtr Truss3D_maxInteriorDeflection__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_deflection_global__SWIG_0")]
  public static extern IntPtr Truss3D_deflection_global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_deflection_global__SWIG_1")]
  public static extern IntPtr Truss3D_deflection_global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_strain__SWIG_0")]
  public static extern IntPtr Truss3D_strain__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_strain__SWIG_1")]
  public static extern IntPtr Truss3D_strain__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_strain__SWIG_2")]
  public static extern IntPtr Truss3D_strain__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_strain__SWIG_3")]
  public static extern IntPtr Truss3D_strain__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_crosec__SWIG_0")]
  public static extern IntPtr Truss3D_crosec__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_crosec__SWIG_1")]
  public static extern IntPtr Truss3D_crosec__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_accept")]
  public static extern void Truss3D_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_SWIG_typeid")]
  public static extern int Truss3D_SWIG_typeid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_state_pointer")]
  public static extern IntPtr Truss3D_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_const_state_pointer")]
  public static extern IntPtr Truss3D_const_state_pointer(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_1")]
  public static extern IntPtr new_Truss3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, double jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_2")]
  public static extern IntPtr new_Truss3D__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, double jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_3")]
  public static extern IntPtr new_Truss3D__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_4")]
  public static extern IntPtr new_Truss3D__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_5")]
  public static extern IntPtr new_Truss3D__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_6")]
  public static extern IntPtr new_Truss3D__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_7")]
  public static extern IntPtr new_Truss3D__SWIG_7(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, double jarg7, double jarg8, double jarg9);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_8")]
  public static extern IntPtr new_Truss3D__SWIG_8(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, double jarg7, double jarg8);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_9")]
  public static extern IntPtr new_Truss3D__SWIG_9(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6, double jarg7);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_10")]
  public static extern IntPtr new_Truss3D__SWIG_10(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5, int jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_11")]
  public static extern IntPtr new_Truss3D__SWIG_11(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_12")]
  public static extern IntPtr new_Truss3D__SWIG_12(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_13")]
  public static extern IntPtr new_Truss3D__SWIG_13(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3D__SWIG_14")]
  public static extern IntPtr new_Truss3D__SWIG_14(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3D_assign")]
  public static extern IntPtr Truss3D_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3D")]
  public static extern void delete_Truss3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_SWIGUpcast")]
  public static extern IntPtr Truss3DCroSec_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_A_set")]
  public static extern void Truss3DCroSec_A_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_A_get")]
  public static extern double Truss3DCroSec_A_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_0")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_1")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_1(HandleRef jarg1, double jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_2")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_3")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_3(HandleRef jarg1, HandleRef jarg2, double jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_4")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_4(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_5")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSec__SWIG_6")]
  public static extern IntPtr new_Truss3DCroSec__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_assign")]
  public static extern IntPtr Truss3DCroSec_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_clone__SWIG_0")]
  public static extern IntPtr Truss3DCroSec_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_clone__SWIG_1")]
  public static extern IntPtr Truss3DCroSec_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_copy__SWIG_0")]
  public static extern void Truss3DCroSec_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_copy__SWIG_1")]
  public static extern void Truss3DCroSec_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_material__SWIG_0")]
  public static extern IntPtr Truss3DCroSec_material__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_material__SWIG_1")]
  public static extern IntPtr Truss3DCroSec_material__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_accept__SWIG_0")]
  public static extern void Truss3DCroSec_accept__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_accept__SWIG_1")]
  public static extern double Truss3DCroSec_accept__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_min__SWIG_0")]
  public static extern double Truss3DCroSec_sig_min__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_min__SWIG_1")]
  public static extern double Truss3DCroSec_sig_min__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_min__SWIG_2")]
  public static extern double Truss3DCroSec_sig_min__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_max__SWIG_0")]
  public static extern double Truss3DCroSec_sig_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_max__SWIG_1")]
  public static extern double Truss3DCroSec_sig_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_sig_max__SWIG_2")]
  public static extern double Truss3DCroSec_sig_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_y_max__SWIG_0")]
  public static extern double Truss3DCroSec_tau_y_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_y_max__SWIG_1")]
  public static extern double Truss3DCroSec_tau_y_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_y_max__SWIG_2")]
  public static extern double Truss3DCroSec_tau_y_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_z_max__SWIG_0")]
  public static extern double Truss3DCroSec_tau_z_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_z_max__SWIG_1")]
  public static extern double Truss3DCroSec_tau_z_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_z_max__SWIG_2")]
  public static extern double Truss3DCroSec_tau_z_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_max__SWIG_0")]
  public static extern double Truss3DCroSec_tau_max__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_max__SWIG_1")]
  public static extern double Truss3DCroSec_tau_max__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSec_tau_max__SWIG_2")]
  public static extern double Truss3DCroSec_tau_max__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3DCroSec")]
  public static extern void delete_Truss3DCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Truss3DCroSecSpace")]
  public static extern void delete_Truss3DCroSecSpace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Truss3DCroSecSpace")]
  public static extern IntPtr new_Truss3DCroSecSpace();

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_add")]
  public static extern void Truss3DCroSecSpace_add(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_croSecs")]
  public static extern IntPtr Truss3DCroSecSpace_croSecs(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_croSecIter__SWIG_0")]
  public static extern IntPtr Truss3DCroSecSpace_croSecIter__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_croSecIter__SWIG_1")]
  public static extern void Truss3DCroSecSpace_croSecIter__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_setLinearSearchIterator")]
  public static extern void Truss3DCroSecSpace_setLinearSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_setBisectionSearchIterator")]
  public static extern void Truss3DCroSecSpace_setBisectionSearchIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Truss3DCroSecSpace_mapCroSecToUID")]
  public static extern void Truss3DCroSecSpace_mapCroSecToUID(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_SWIGUpcast")]
  public static extern IntPtr UtilChecker_EC3_Elastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilChecker_EC3_Elastic")]
  public static extern void delete_UtilChecker_EC3_Elastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_0")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_1")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, bool jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_2")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_2(HandleRef jarg1, double jarg2, double jarg3, bool jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_3")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_3(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_4")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_4(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_5")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_6")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Elastic__SWIG_7")]
  public static extern IntPtr new_UtilChecker_EC3_Elastic__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_assign")]
  public static extern IntPtr UtilChecker_EC3_Elastic_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_clone__SWIG_0")]
  public static extern IntPtr UtilChecker_EC3_Elastic_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_clone__SWIG_1")]
  public static extern IntPtr UtilChecker_EC3_Elastic_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_copy__SWIG_0")]
  public static extern void UtilChecker_EC3_Elastic_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_copy__SWIG_1")]
  public static extern void UtilChecker_EC3_Elastic_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_accept")]
  public static extern void UtilChecker_EC3_Elastic_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_utilization_details")]
  public static extern IntPtr UtilChecker_EC3_Elastic_utilization_details(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Elastic_calculation_details")]
  public static extern IntPtr UtilChecker_EC3_Elastic_calculation_details(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_SWIGUpcast")]
  public static extern IntPtr UtilChecker_EC3_Plastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilChecker_EC3_Plastic")]
  public static extern void delete_UtilChecker_EC3_Plastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_0")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, bool jarg4, bool jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_1")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_1(HandleRef jarg1, double jarg2, double jarg3, bool jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_2")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_2(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_3")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_3(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_4")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_5")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Plastic__SWIG_6")]
  public static extern IntPtr new_UtilChecker_EC3_Plastic__SWIG_6(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_assign")]
  public static extern IntPtr UtilChecker_EC3_Plastic_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_clone__SWIG_0")]
  public static extern IntPtr UtilChecker_EC3_Plastic_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_clone__SWIG_1")]
  public static extern IntPtr UtilChecker_EC3_Plastic_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_copy__SWIG_0")]
  public static extern void UtilChecker_EC3_Plastic_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Plastic_copy__SWIG_1")]
  public static extern void UtilChecker_EC3_Plastic_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_SWIGUpcast")]
  public static extern IntPtr UtilChecker_EC3_Simple_Elastic_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilChecker_EC3_Simple_Elastic")]
  public static extern void delete_UtilChecker_EC3_Simple_Elastic(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_0")]
  public static extern IntPtr new_UtilChecker_EC3_Simple_Elastic__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_1")]
  public static extern IntPtr new_UtilChecker_EC3_Simple_Elastic__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_2")]
  public static extern IntPtr new_UtilChecker_EC3_Simple_Elastic__SWIG_2();

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_3")]
  public static extern IntPtr new_UtilChecker_EC3_Simple_Elastic__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilChecker_EC3_Simple_Elastic__SWIG_4")]
  public static extern IntPtr new_UtilChecker_EC3_Simple_Elastic__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_assign")]
  public static extern IntPtr UtilChecker_EC3_Simple_Elastic_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_clone__SWIG_0")]
  public static extern IntPtr UtilChecker_EC3_Simple_Elastic_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_clone__SWIG_1")]
  public static extern IntPtr UtilChecker_EC3_Simple_Elastic_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_copy__SWIG_0")]
  public static extern void UtilChecker_EC3_Simple_Elastic_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_copy__SWIG_1")]
  public static extern void UtilChecker_EC3_Simple_Elastic_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_accept")]
  public static extern void UtilChecker_EC3_Simple_Elastic_accept(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilChecker_EC3_Simple_Elastic_can_buckle")]
  public static extern bool UtilChecker_EC3_Simple_Elastic_can_buckle(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilDetailsEC3")]
  public static extern void delete_UtilDetailsEC3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_assign")]
  public static extern IntPtr UtilDetailsEC3_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_copy")]
  public static extern void UtilDetailsEC3_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_bending_Y_set")]
  public static extern void UtilDetailsEC3_bending_Y_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_bending_Y_get")]
  public static extern IntPtr UtilDetailsEC3_bending_Y_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_bending_Z_set")]
  public static extern void UtilDetailsEC3_bending_Z_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_bending_Z_get")]
  public static extern IntPtr UtilDetailsEC3_bending_Z_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_shear_set")]
  public static extern void UtilDetailsEC3_shear_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_shear_get")]
  public static extern IntPtr UtilDetailsEC3_shear_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_stresses_set")]
  public static extern void UtilDetailsEC3_stresses_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_stresses_get")]
  public static extern IntPtr UtilDetailsEC3_stresses_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilDetailsEC3_util")]
  public static extern double UtilDetailsEC3_util(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilDetailsEC3")]
  public static extern IntPtr new_UtilDetailsEC3();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_UtilShearBeam")]
  public static extern void delete_UtilShearBeam(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_UtilShearBeam")]
  public static extern IntPtr new_UtilShearBeam();

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Vy_set")]
  public static extern void UtilShearBeam_fac_Vy_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Vy_get")]
  public static extern double UtilShearBeam_fac_Vy_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Vz_set")]
  public static extern void UtilShearBeam_fac_Vz_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Vz_get")]
  public static extern double UtilShearBeam_fac_Vz_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Mt_set")]
  public static extern void UtilShearBeam_fac_Mt_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_fac_Mt_get")]
  public static extern double UtilShearBeam_fac_Mt_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_util")]
  public static extern double UtilShearBeam_util(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_assign")]
  public static extern IntPtr UtilShearBeam_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_UtilShearBeam_copy")]
  public static extern void UtilShearBeam_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_SWIGUpcast")]
  public static extern IntPtr Vec3DProjectorFixed_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vec3DProjectorFixed")]
  public static extern void delete_Vec3DProjectorFixed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorFixed__SWIG_0")]
  public static extern IntPtr new_Vec3DProjectorFixed__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorFixed__SWIG_1")]
  public static extern IntPtr new_Vec3DProjectorFixed__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_clone")]
  public static extern IntPtr Vec3DProjectorFixed_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_copy")]
  public static extern void Vec3DProjectorFixed_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_length")]
  public static extern double Vec3DProjectorFixed_length(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_dir")]
  public static extern IntPtr Vec3DProjectorFixed_dir(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorFixed_hash")]
  public static extern uint Vec3DProjectorFixed_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_SWIGUpcast")]
  public static extern IntPtr Vec3DProjectorOnPlane_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vec3DProjectorOnPlane")]
  public static extern void delete_Vec3DProjectorOnPlane(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorOnPlane__SWIG_0")]
  public static extern IntPtr new_Vec3DProjectorOnPlane__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorOnPlane__SWIG_1")]
  public static extern IntPtr new_Vec3DProjectorOnPlane__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_clone")]
  public static extern IntPtr Vec3DProjectorOnPlane_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_copy")]
  public static extern void Vec3DProjectorOnPlane_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_length")]
  public static extern double Vec3DProjectorOnPlane_length(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_dir")]
  public static extern IntPtr Vec3DProjectorOnPlane_dir(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnPlane_hash")]
  public static extern uint Vec3DProjectorOnPlane_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_SWIGUpcast")]
  public static extern IntPtr Vec3DProjectorOnVec3d_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vec3DProjectorOnVec3d")]
  public static extern void delete_Vec3DProjectorOnVec3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorOnVec3d__SWIG_0")]
  public static extern IntPtr new_Vec3DProjectorOnVec3d__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3DProjectorOnVec3d__SWIG_1")]
  public static extern IntPtr new_Vec3DProjectorOnVec3d__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_clone")]
  public static extern IntPtr Vec3DProjectorOnVec3d_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_copy")]
  public static extern void Vec3DProjectorOnVec3d_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_length")]
  public static extern double Vec3DProjectorOnVec3d_length(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_dir")]
  public static extern IntPtr Vec3DProjectorOnVec3d_dir(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3DProjectorOnVec3d_hash")]
  public static extern uint Vec3DProjectorOnVec3d_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vec3d")]
  public static extern void delete_Vec3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3d__SWIG_0")]
  public static extern IntPtr new_Vec3d__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3d__SWIG_1")]
  public static extern IntPtr new_Vec3d__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3d__SWIG_3")]
  public static extern IntPtr new_Vec3d__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3d__SWIG_4")]
  public static extern IntPtr new_Vec3d__SWIG_4(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_assign__SWIG_0")]
  public static extern IntPtr Vec3d_assign__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_clone")]
  public static extern IntPtr Vec3d_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_squaredLength")]
  public static extern double Vec3d_squaredLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_Length")]
  public static extern double Vec3d_Length(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_norm1")]
  public static extern double Vec3d_norm1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_norm2")]
  public static extern double Vec3d_norm2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_add")]
  public static extern void Vec3d_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_scale")]
  public static extern void Vec3d_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_unitize")]
  public static extern void Vec3d_unitize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_tanToRad")]
  public static extern void Vec3d_tanToRad(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_radToTan")]
  public static extern void Vec3d_radToTan(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_isParallel__SWIG_0")]
  public static extern bool Vec3d_isParallel__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_isParallel__SWIG_1")]
  public static extern bool Vec3d_isParallel__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_isPerpendicular__SWIG_0")]
  public static extern bool Vec3d_isPerpendicular__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_isPerpendicular__SWIG_1")]
  public static extern bool Vec3d_isPerpendicular__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_x__SWIG_0")]
  public static extern double Vec3d_x__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_x__SWIG_1")]
  public static extern double Vec3d_x__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_y__SWIG_0")]
  public static extern double Vec3d_y__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_y__SWIG_1")]
  public static extern double Vec3d_y__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_z__SWIG_0")]
  public static extern double Vec3d_z__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_z__SWIG_1")]
  public static extern double Vec3d_z__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_dot")]
  public static extern double Vec3d_dot(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_cross")]
  public static extern IntPtr Vec3d_cross(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_princ")]
  public static extern IntPtr Vec3d_princ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_first_princ")]
  public static extern IntPtr Vec3d_first_princ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_second_princ")]
  public static extern IntPtr Vec3d_second_princ(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_hash_key")]
  public static extern uint Vec3d_hash_key(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_data")]
  public static extern IntPtr Vec3d_data(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3d_size_get")]
  public static extern uint Vec3d_size_get();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vec3dProjector")]
  public static extern void delete_Vec3dProjector(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3dProjector__SWIG_0")]
  public static extern IntPtr new_Vec3dProjector__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vec3dProjector__SWIG_1")]
  public static extern IntPtr new_Vec3dProjector__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3dProjector_clone")]
  public static extern IntPtr Vec3dProjector_clone(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3dProjector_copy")]
  public static extern void Vec3dProjector_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3dProjector_length")]
  public static extern double Vec3dProjector_length(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3dProjector_dir")]
  public static extern IntPtr Vec3dProjector_dir(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vec3dProjector_hash")]
  public static extern uint Vec3dProjector_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VecSparse")]
  public static extern void delete_VecSparse(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectBool")]
  public static extern void delete_VectBool(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Clear")]
  public static extern void VectBool_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Add")]
  public static extern void VectBool_Add(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_size")]
  public static extern uint VectBool_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_capacity")]
  public static extern uint VectBool_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_reserve")]
  public static extern void VectBool_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectBool__SWIG_0")]
  public static extern IntPtr new_VectBool__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectBool__SWIG_1")]
  public static extern IntPtr new_VectBool__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectBool__SWIG_2")]
  public static extern IntPtr new_VectBool__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_getitemcopy")]
  public static extern bool VectBool_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_getitem")]
  public static extern bool VectBool_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_setitem")]
  public static extern void VectBool_setitem(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_AddRange")]
  public static extern void VectBool_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_GetRange")]
  public static extern IntPtr VectBool_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Insert")]
  public static extern void VectBool_Insert(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_InsertRange")]
  public static extern void VectBool_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_RemoveAt")]
  public static extern void VectBool_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_RemoveRange")]
  public static extern void VectBool_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Repeat")]
  public static extern IntPtr VectBool_Repeat(bool jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Reverse__SWIG_0")]
  public static extern void VectBool_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Reverse__SWIG_1")]
  public static extern void VectBool_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_SetRange")]
  public static extern void VectBool_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Contains")]
  public static extern bool VectBool_Contains(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_IndexOf")]
  public static extern int VectBool_IndexOf(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_LastIndexOf")]
  public static extern int VectBool_LastIndexOf(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectBool_Remove")]
  public static extern bool VectBool_Remove(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectConstCSOptiElem")]
  public static extern void delete_VectConstCSOptiElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstCSOptiElem__SWIG_0")]
  public static extern IntPtr new_VectConstCSOptiElem__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstCSOptiElem__SWIG_1")]
  public static extern IntPtr new_VectConstCSOptiElem__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Clear")]
  public static extern void VectConstCSOptiElem_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Add")]
  public static extern void VectConstCSOptiElem_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_size")]
  public static extern uint VectConstCSOptiElem_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_empty")]
  public static extern bool VectConstCSOptiElem_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_capacity")]
  public static extern uint VectConstCSOptiElem_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_reserve")]
  public static extern void VectConstCSOptiElem_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstCSOptiElem__SWIG_2")]
  public static extern IntPtr new_VectConstCSOptiElem__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_getitemcopy")]
  public static extern IntPtr VectConstCSOptiElem_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_getitem")]
  public static extern IntPtr VectConstCSOptiElem_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_setitem")]
  public static extern void VectConstCSOptiElem_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_AddRange")]
  public static extern void VectConstCSOptiElem_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_GetRange")]
  public static extern IntPtr VectConstCSOptiElem_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Insert")]
  public static extern void VectConstCSOptiElem_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_InsertRange")]
  public static extern void VectConstCSOptiElem_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_RemoveAt")]
  public static extern void VectConstCSOptiElem_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_RemoveRange")]
  public static extern void VectConstCSOptiElem_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Repeat")]
  public static extern IntPtr VectConstCSOptiElem_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Reverse__SWIG_0")]
  public static extern void VectConstCSOptiElem_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Reverse__SWIG_1")]
  public static extern void VectConstCSOptiElem_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_SetRange")]
  public static extern void VectConstCSOptiElem_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Contains")]
  public static extern bool VectConstCSOptiElem_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_IndexOf")]
  public static extern int VectConstCSOptiElem_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_LastIndexOf")]
  public static extern int VectConstCSOptiElem_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstCSOptiElem_Remove")]
  public static extern bool VectConstCSOptiElem_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectConstJoint")]
  public static extern void delete_VectConstJoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint__SWIG_0")]
  public static extern IntPtr new_VectConstJoint__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint__SWIG_1")]
  public static extern IntPtr new_VectConstJoint__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Clear")]
  public static extern void VectConstJoint_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Add")]
  public static extern void VectConstJoint_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_size")]
  public static extern uint VectConstJoint_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_empty")]
  public static extern bool VectConstJoint_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_capacity")]
  public static extern uint VectConstJoint_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_reserve")]
  public static extern void VectConstJoint_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint__SWIG_2")]
  public static extern IntPtr new_VectConstJoint__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_getitemcopy")]
  public static extern IntPtr VectConstJoint_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_getitem")]
  public static extern IntPtr VectConstJoint_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_setitem")]
  public static extern void VectConstJoint_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_AddRange")]
  public static extern void VectConstJoint_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_GetRange")]
  public static extern IntPtr VectConstJoint_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Insert")]
  public static extern void VectConstJoint_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_InsertRange")]
  public static extern void VectConstJoint_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_RemoveAt")]
  public static extern void VectConstJoint_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_RemoveRange")]
  public static extern void VectConstJoint_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Repeat")]
  public static extern IntPtr VectConstJoint_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Reverse__SWIG_0")]
  public static extern void VectConstJoint_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Reverse__SWIG_1")]
  public static extern void VectConstJoint_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_SetRange")]
  public static extern void VectConstJoint_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Contains")]
  public static extern bool VectConstJoint_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_IndexOf")]
  public static extern int VectConstJoint_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_LastIndexOf")]
  public static extern int VectConstJoint_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint_Remove")]
  public static extern bool VectConstJoint_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectConstJoint0D")]
  public static extern void delete_VectConstJoint0D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint0D__SWIG_0")]
  public static extern IntPtr new_VectConstJoint0D__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint0D__SWIG_1")]
  public static extern IntPtr new_VectConstJoint0D__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Clear")]
  public static extern void VectConstJoint0D_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Add")]
  public static extern void VectConstJoint0D_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_size")]
  public static extern uint VectConstJoint0D_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_empty")]
  public static extern bool VectConstJoint0D_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_capacity")]
  public static extern uint VectConstJoint0D_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_reserve")]
  public static extern void VectConstJoint0D_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint0D__SWIG_2")]
  public static extern IntPtr new_VectConstJoint0D__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_getitemcopy")]
  public static extern IntPtr VectConstJoint0D_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_getitem")]
  public static extern IntPtr VectConstJoint0D_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_setitem")]
  public static extern void VectConstJoint0D_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_AddRange")]
  public static extern void VectConstJoint0D_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_GetRange")]
  public static extern IntPtr VectConstJoint0D_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Insert")]
  public static extern void VectConstJoint0D_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_InsertRange")]
  public static extern void VectConstJoint0D_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_RemoveAt")]
  public static extern void VectConstJoint0D_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_RemoveRange")]
  public static extern void VectConstJoint0D_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Repeat")]
  public static extern IntPtr VectConstJoint0D_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Reverse__SWIG_0")]
  public static extern void VectConstJoint0D_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Reverse__SWIG_1")]
  public static extern void VectConstJoint0D_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_SetRange")]
  public static extern void VectConstJoint0D_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Contains")]
  public static extern bool VectConstJoint0D_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_IndexOf")]
  public static extern int VectConstJoint0D_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_LastIndexOf")]
  public static extern int VectConstJoint0D_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint0D_Remove")]
  public static extern bool VectConstJoint0D_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectConstJoint1D")]
  public static extern void delete_VectConstJoint1D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint1D__SWIG_0")]
  public static extern IntPtr new_VectConstJoint1D__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint1D__SWIG_1")]
  public static extern IntPtr new_VectConstJoint1D__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Clear")]
  public static extern void VectConstJoint1D_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Add")]
  public static extern void VectConstJoint1D_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_size")]
  public static extern uint VectConstJoint1D_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_empty")]
  public static extern bool VectConstJoint1D_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_capacity")]
  public static extern uint VectConstJoint1D_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_reserve")]
  public static extern void VectConstJoint1D_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectConstJoint1D__SWIG_2")]
  public static extern IntPtr new_VectConstJoint1D__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_getitemcopy")]
  public static extern IntPtr VectConstJoint1D_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_getitem")]
  public static extern IntPtr VectConstJoint1D_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_setitem")]
  public static extern void VectConstJoint1D_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_AddRange")]
  public static extern void VectConstJoint1D_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_GetRange")]
  public static extern IntPtr VectConstJoint1D_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Insert")]
  public static extern void VectConstJoint1D_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_InsertRange")]
  public static extern void VectConstJoint1D_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_RemoveAt")]
  public static extern void VectConstJoint1D_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_RemoveRange")]
  public static extern void VectConstJoint1D_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Repeat")]
  public static extern IntPtr VectConstJoint1D_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Reverse__SWIG_0")]
  public static extern void VectConstJoint1D_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Reverse__SWIG_1")]
  public static extern void VectConstJoint1D_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_SetRange")]
  public static extern void VectConstJoint1D_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Contains")]
  public static extern bool VectConstJoint1D_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_IndexOf")]
  public static extern int VectConstJoint1D_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_LastIndexOf")]
  public static extern int VectConstJoint1D_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectConstJoint1D_Remove")]
  public static extern bool VectConstJoint1D_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectElemStraightLine")]
  public static extern void delete_VectElemStraightLine(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElemStraightLine__SWIG_0")]
  public static extern IntPtr new_VectElemStraightLine__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElemStraightLine__SWIG_1")]
  public static extern IntPtr new_VectElemStraightLine__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Clear")]
  public static extern void VectElemStraightLine_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Add")]
  public static extern void VectElemStraightLine_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_size")]
  public static extern uint VectElemStraightLine_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_empty")]
  public static extern bool VectElemStraightLine_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_capacity")]
  public static extern uint VectElemStraightLine_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_reserve")]
  public static extern void VectElemStraightLine_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElemStraightLine__SWIG_2")]
  public static extern IntPtr new_VectElemStraightLine__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_getitemcopy")]
  public static extern IntPtr VectElemStraightLine_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_getitem")]
  public static extern IntPtr VectElemStraightLine_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_setitem")]
  public static extern void VectElemStraightLine_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_AddRange")]
  public static extern void VectElemStraightLine_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_GetRange")]
  public static extern IntPtr VectElemStraightLine_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Insert")]
  public static extern void VectElemStraightLine_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_InsertRange")]
  public static extern void VectElemStraightLine_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_RemoveAt")]
  public static extern void VectElemStraightLine_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_RemoveRange")]
  public static extern void VectElemStraightLine_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Repeat")]
  public static extern IntPtr VectElemStraightLine_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Reverse__SWIG_0")]
  public static extern void VectElemStraightLine_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Reverse__SWIG_1")]
  public static extern void VectElemStraightLine_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_SetRange")]
  public static extern void VectElemStraightLine_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Contains")]
  public static extern bool VectElemStraightLine_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_IndexOf")]
  public static extern int VectElemStraightLine_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_LastIndexOf")]
  public static extern int VectElemStraightLine_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElemStraightLine_Remove")]
  public static extern bool VectElemStraightLine_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectFlowPathPos")]
  public static extern void delete_VectFlowPathPos(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectFlowPathPos__SWIG_0")]
  public static extern IntPtr new_VectFlowPathPos__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectFlowPathPos__SWIG_1")]
  public static extern IntPtr new_VectFlowPathPos__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Clear")]
  public static extern void VectFlowPathPos_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Add")]
  public static extern void VectFlowPathPos_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_size")]
  public static extern uint VectFlowPathPos_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_empty")]
  public static extern bool VectFlowPathPos_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_capacity")]
  public static extern uint VectFlowPathPos_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_reserve")]
  public static extern void VectFlowPathPos_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectFlowPathPos__SWIG_2")]
  public static extern IntPtr new_VectFlowPathPos__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_getitemcopy")]
  public static extern IntPtr VectFlowPathPos_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_getitem")]
  public static extern IntPtr VectFlowPathPos_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_setitem")]
  public static extern void VectFlowPathPos_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_AddRange")]
  public static extern void VectFlowPathPos_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_GetRange")]
  public static extern IntPtr VectFlowPathPos_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Insert")]
  public static extern void VectFlowPathPos_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_InsertRange")]
  public static extern void VectFlowPathPos_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_RemoveAt")]
  public static extern void VectFlowPathPos_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_RemoveRange")]
  public static extern void VectFlowPathPos_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Repeat")]
  public static extern IntPtr VectFlowPathPos_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Reverse__SWIG_0")]
  public static extern void VectFlowPathPos_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_Reverse__SWIG_1")]
  public static extern void VectFlowPathPos_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectFlowPathPos_SetRange")]
  public static extern void VectFlowPathPos_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectIndexes")]
  public static extern void delete_VectIndexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Clear")]
  public static extern void VectIndexes_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Add")]
  public static extern void VectIndexes_Add(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_size")]
  public static extern uint VectIndexes_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_capacity")]
  public static extern uint VectIndexes_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_reserve")]
  public static extern void VectIndexes_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectIndexes__SWIG_0")]
  public static extern IntPtr new_VectIndexes__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectIndexes__SWIG_1")]
  public static extern IntPtr new_VectIndexes__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectIndexes__SWIG_2")]
  public static extern IntPtr new_VectIndexes__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_getitemcopy")]
  public static extern int VectIndexes_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_getitem")]
  public static extern int VectIndexes_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_setitem")]
  public static extern void VectIndexes_setitem(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_AddRange")]
  public static extern void VectIndexes_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_GetRange")]
  public static extern IntPtr VectIndexes_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Insert")]
  public static extern void VectIndexes_Insert(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_InsertRange")]
  public static extern void VectIndexes_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_RemoveAt")]
  public static extern void VectIndexes_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_RemoveRange")]
  public static extern void VectIndexes_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Repeat")]
  public static extern IntPtr VectIndexes_Repeat(int jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Reverse__SWIG_0")]
  public static extern void VectIndexes_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Reverse__SWIG_1")]
  public static extern void VectIndexes_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_SetRange")]
  public static extern void VectIndexes_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Contains")]
  public static extern bool VectIndexes_Contains(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_IndexOf")]
  public static extern int VectIndexes_IndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_LastIndexOf")]
  public static extern int VectIndexes_LastIndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectIndexes_Remove")]
  public static extern bool VectIndexes_Remove(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectJoint")]
  public static extern void delete_VectJoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJoint__SWIG_0")]
  public static extern IntPtr new_VectJoint__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJoint__SWIG_1")]
  public static extern IntPtr new_VectJoint__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Clear")]
  public static extern void VectJoint_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Add")]
  public static extern void VectJoint_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_size")]
  public static extern uint VectJoint_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_empty")]
  public static extern bool VectJoint_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_capacity")]
  public static extern uint VectJoint_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_reserve")]
  public static extern void VectJoint_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJoint__SWIG_2")]
  public static extern IntPtr new_VectJoint__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_getitemcopy")]
  public static extern IntPtr VectJoint_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_getitem")]
  public static extern IntPtr VectJoint_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_setitem")]
  public static extern void VectJoint_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_AddRange")]
  public static extern void VectJoint_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_GetRange")]
  public static extern IntPtr VectJoint_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Insert")]
  public static extern void VectJoint_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_InsertRange")]
  public static extern void VectJoint_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_RemoveAt")]
  public static extern void VectJoint_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_RemoveRange")]
  public static extern void VectJoint_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Repeat")]
  public static extern IntPtr VectJoint_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Reverse__SWIG_0")]
  public static extern void VectJoint_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Reverse__SWIG_1")]
  public static extern void VectJoint_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_SetRange")]
  public static extern void VectJoint_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Contains")]
  public static extern bool VectJoint_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_IndexOf")]
  public static extern int VectJoint_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_LastIndexOf")]
  public static extern int VectJoint_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJoint_Remove")]
  public static extern bool VectJoint_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectJointDof")]
  public static extern void delete_VectJointDof(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJointDof__SWIG_0")]
  public static extern IntPtr new_VectJointDof__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJointDof__SWIG_1")]
  public static extern IntPtr new_VectJointDof__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Clear")]
  public static extern void VectJointDof_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Add")]
  public static extern void VectJointDof_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_size")]
  public static extern uint VectJointDof_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_empty")]
  public static extern bool VectJointDof_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_capacity")]
  public static extern uint VectJointDof_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_reserve")]
  public static extern void VectJointDof_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectJointDof__SWIG_2")]
  public static extern IntPtr new_VectJointDof__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_getitemcopy")]
  public static extern IntPtr VectJointDof_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_getitem")]
  public static extern IntPtr VectJointDof_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_setitem")]
  public static extern void VectJointDof_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_AddRange")]
  public static extern void VectJointDof_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_GetRange")]
  public static extern IntPtr VectJointDof_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Insert")]
  public static extern void VectJointDof_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_InsertRange")]
  public static extern void VectJointDof_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_RemoveAt")]
  public static extern void VectJointDof_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_RemoveRange")]
  public static extern void VectJointDof_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Repeat")]
  public static extern IntPtr VectJointDof_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Reverse__SWIG_0")]
  public static extern void VectJointDof_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_Reverse__SWIG_1")]
  public static extern void VectJointDof_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectJointDof_SetRange")]
  public static extern void VectJointDof_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectMaterial")]
  public static extern void delete_VectMaterial(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaterial__SWIG_0")]
  public static extern IntPtr new_VectMaterial__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaterial__SWIG_1")]
  public static extern IntPtr new_VectMaterial__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Clear")]
  public static extern void VectMaterial_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Add")]
  public static extern void VectMaterial_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_size")]
  public static extern uint VectMaterial_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_empty")]
  public static extern bool VectMaterial_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_capacity")]
  public static extern uint VectMaterial_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_reserve")]
  public static extern void VectMaterial_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaterial__SWIG_2")]
  public static extern IntPtr new_VectMaterial__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_getitemcopy")]
  public static extern IntPtr VectMaterial_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_getitem")]
  public static extern IntPtr VectMaterial_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_setitem")]
  public static extern void VectMaterial_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_AddRange")]
  public static extern void VectMaterial_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_GetRange")]
  public static extern IntPtr VectMaterial_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Insert")]
  public static extern void VectMaterial_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_InsertRange")]
  public static extern void VectMaterial_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_RemoveAt")]
  public static extern void VectMaterial_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_RemoveRange")]
  public static extern void VectMaterial_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Repeat")]
  public static extern IntPtr VectMaterial_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Reverse__SWIG_0")]
  public static extern void VectMaterial_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Reverse__SWIG_1")]
  public static extern void VectMaterial_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_SetRange")]
  public static extern void VectMaterial_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Contains")]
  public static extern bool VectMaterial_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_IndexOf")]
  public static extern int VectMaterial_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_LastIndexOf")]
  public static extern int VectMaterial_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaterial_Remove")]
  public static extern bool VectMaterial_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectMaxDisplacementInfo")]
  public static extern void delete_VectMaxDisplacementInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaxDisplacementInfo__SWIG_0")]
  public static extern IntPtr new_VectMaxDisplacementInfo__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaxDisplacementInfo__SWIG_1")]
  public static extern IntPtr new_VectMaxDisplacementInfo__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Clear")]
  public static extern void VectMaxDisplacementInfo_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Add")]
  public static extern void VectMaxDisplacementInfo_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_size")]
  public static extern uint VectMaxDisplacementInfo_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_empty")]
  public static extern bool VectMaxDisplacementInfo_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_capacity")]
  public static extern uint VectMaxDisplacementInfo_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_reserve")]
  public static extern void VectMaxDisplacementInfo_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectMaxDisplacementInfo__SWIG_2")]
  public static extern IntPtr new_VectMaxDisplacementInfo__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_getitemcopy")]
  public static extern IntPtr VectMaxDisplacementInfo_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_getitem")]
  public static extern IntPtr VectMaxDisplacementInfo_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_setitem")]
  public static extern void VectMaxDisplacementInfo_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_AddRange")]
  public static extern void VectMaxDisplacementInfo_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_GetRange")]
  public static extern IntPtr VectMaxDisplacementInfo_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Insert")]
  public static extern void VectMaxDisplacementInfo_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_InsertRange")]
  public static extern void VectMaxDisplacementInfo_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_RemoveAt")]
  public static extern void VectMaxDisplacementInfo_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_RemoveRange")]
  public static extern void VectMaxDisplacementInfo_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Repeat")]
  public static extern IntPtr VectMaxDisplacementInfo_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Reverse__SWIG_0")]
  public static extern void VectMaxDisplacementInfo_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_Reverse__SWIG_1")]
  public static extern void VectMaxDisplacementInfo_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectMaxDisplacementInfo_SetRange")]
  public static extern void VectMaxDisplacementInfo_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectNode")]
  public static extern void delete_VectNode(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNode__SWIG_0")]
  public static extern IntPtr new_VectNode__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNode__SWIG_1")]
  public static extern IntPtr new_VectNode__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Clear")]
  public static extern void VectNode_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Add")]
  public static extern void VectNode_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_size")]
  public static extern uint VectNode_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_empty")]
  public static extern bool VectNode_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_capacity")]
  public static extern uint VectNode_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_reserve")]
  public static extern void VectNode_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNode__SWIG_2")]
  public static extern IntPtr new_VectNode__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_getitemcopy")]
  public static extern IntPtr VectNode_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_getitem")]
  public static extern IntPtr VectNode_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_setitem")]
  public static extern void VectNode_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_AddRange")]
  public static extern void VectNode_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_GetRange")]
  public static extern IntPtr VectNode_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Insert")]
  public static extern void VectNode_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_InsertRange")]
  public static extern void VectNode_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_RemoveAt")]
  public static extern void VectNode_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_RemoveRange")]
  public static extern void VectNode_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Repeat")]
  public static extern IntPtr VectNode_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Reverse__SWIG_0")]
  public static extern void VectNode_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Reverse__SWIG_1")]
  public static extern void VectNode_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_SetRange")]
  public static extern void VectNode_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Contains")]
  public static extern bool VectNode_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_IndexOf")]
  public static extern int VectNode_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_LastIndexOf")]
  public static extern int VectNode_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNode_Remove")]
  public static extern bool VectNode_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectNodeState")]
  public static extern void delete_VectNodeState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNodeState__SWIG_0")]
  public static extern IntPtr new_VectNodeState__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNodeState__SWIG_1")]
  public static extern IntPtr new_VectNodeState__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Clear")]
  public static extern void VectNodeState_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Add")]
  public static extern void VectNodeState_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_size")]
  public static extern uint VectNodeState_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_empty")]
  public static extern bool VectNodeState_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_capacity")]
  public static extern uint VectNodeState_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_reserve")]
  public static extern void VectNodeState_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectNodeState__SWIG_2")]
  public static extern IntPtr new_VectNodeState__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_getitemcopy")]
  public static extern IntPtr VectNodeState_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_getitem")]
  public static extern IntPtr VectNodeState_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_setitem")]
  public static extern void VectNodeState_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_AddRange")]
  public static extern void VectNodeState_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_GetRange")]
  public static extern IntPtr VectNodeState_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Insert")]
  public static extern void VectNodeState_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_InsertRange")]
  public static extern void VectNodeState_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_RemoveAt")]
  public static extern void VectNodeState_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_RemoveRange")]
  public static extern void VectNodeState_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Repeat")]
  public static extern IntPtr VectNodeState_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Reverse__SWIG_0")]
  public static extern void VectNodeState_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_Reverse__SWIG_1")]
  public static extern void VectNodeState_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectNodeState_SetRange")]
  public static extern void VectNodeState_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectPointState")]
  public static extern void delete_VectPointState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectPointState__SWIG_0")]
  public static extern IntPtr new_VectPointState__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectPointState__SWIG_1")]
  public static extern IntPtr new_VectPointState__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Clear")]
  public static extern void VectPointState_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Add")]
  public static extern void VectPointState_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_size")]
  public static extern uint VectPointState_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_empty")]
  public static extern bool VectPointState_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_capacity")]
  public static extern uint VectPointState_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_reserve")]
  public static extern void VectPointState_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectPointState__SWIG_2")]
  public static extern IntPtr new_VectPointState__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_getitemcopy")]
  public static extern IntPtr VectPointState_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_getitem")]
  public static extern IntPtr VectPointState_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_setitem")]
  public static extern void VectPointState_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_AddRange")]
  public static extern void VectPointState_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_GetRange")]
  public static extern IntPtr VectPointState_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Insert")]
  public static extern void VectPointState_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_InsertRange")]
  public static extern void VectPointState_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_RemoveAt")]
  public static extern void VectPointState_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_RemoveRange")]
  public static extern void VectPointState_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Repeat")]
  public static extern IntPtr VectPointState_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Reverse__SWIG_0")]
  public static extern void VectPointState_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Reverse__SWIG_1")]
  public static extern void VectPointState_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_SetRange")]
  public static extern void VectPointState_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Contains")]
  public static extern bool VectPointState_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_IndexOf")]
  public static extern int VectPointState_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_LastIndexOf")]
  public static extern int VectPointState_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectPointState_Remove")]
  public static extern bool VectPointState_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectReal")]
  public static extern void delete_VectReal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Clear")]
  public static extern void VectReal_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Add")]
  public static extern void VectReal_Add(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_size")]
  public static extern uint VectReal_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_capacity")]
  public static extern uint VectReal_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_reserve")]
  public static extern void VectReal_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectReal__SWIG_0")]
  public static extern IntPtr new_VectReal__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectReal__SWIG_1")]
  public static extern IntPtr new_VectReal__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectReal__SWIG_2")]
  public static extern IntPtr new_VectReal__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_getitemcopy")]
  public static extern double VectReal_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_getitem")]
  public static extern double VectReal_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_setitem")]
  public static extern void VectReal_setitem(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_AddRange")]
  public static extern void VectReal_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_GetRange")]
  public static extern IntPtr VectReal_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Insert")]
  public static extern void VectReal_Insert(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_InsertRange")]
  public static extern void VectReal_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_RemoveAt")]
  public static extern void VectReal_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_RemoveRange")]
  public static extern void VectReal_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Repeat")]
  public static extern IntPtr VectReal_Repeat(double jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Reverse__SWIG_0")]
  public static extern void VectReal_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Reverse__SWIG_1")]
  public static extern void VectReal_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_SetRange")]
  public static extern void VectReal_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Contains")]
  public static extern bool VectReal_Contains(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_IndexOf")]
  public static extern int VectReal_IndexOf(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_LastIndexOf")]
  public static extern int VectReal_LastIndexOf(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectReal_Remove")]
  public static extern bool VectReal_Remove(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectSolutionInfo")]
  public static extern void delete_VectSolutionInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSolutionInfo__SWIG_0")]
  public static extern IntPtr new_VectSolutionInfo__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSolutionInfo__SWIG_1")]
  public static extern IntPtr new_VectSolutionInfo__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Clear")]
  public static extern void VectSolutionInfo_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Add")]
  public static extern void VectSolutionInfo_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_size")]
  public static extern uint VectSolutionInfo_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_empty")]
  public static extern bool VectSolutionInfo_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_capacity")]
  public static extern uint VectSolutionInfo_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_reserve")]
  public static extern void VectSolutionInfo_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSolutionInfo__SWIG_2")]
  public static extern IntPtr new_VectSolutionInfo__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_getitemcopy")]
  public static extern IntPtr VectSolutionInfo_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_getitem")]
  public static extern IntPtr VectSolutionInfo_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_setitem")]
  public static extern void VectSolutionInfo_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_AddRange")]
  public static extern void VectSolutionInfo_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_GetRange")]
  public static extern IntPtr VectSolutionInfo_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Insert")]
  public static extern void VectSolutionInfo_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_InsertRange")]
  public static extern void VectSolutionInfo_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_RemoveAt")]
  public static extern void VectSolutionInfo_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_RemoveRange")]
  public static extern void VectSolutionInfo_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Repeat")]
  public static extern IntPtr VectSolutionInfo_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Reverse__SWIG_0")]
  public static extern void VectSolutionInfo_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_Reverse__SWIG_1")]
  public static extern void VectSolutionInfo_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSolutionInfo_SetRange")]
  public static extern void VectSolutionInfo_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectSurface3DResultants")]
  public static extern void delete_VectSurface3DResultants(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DResultants__SWIG_0")]
  public static extern IntPtr new_VectSurface3DResultants__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DResultants__SWIG_1")]
  public static extern IntPtr new_VectSurface3DResultants__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Clear")]
  public static extern void VectSurface3DResultants_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Add")]
  public static extern void VectSurface3DResultants_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_size")]
  public static extern uint VectSurface3DResultants_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_empty")]
  public static extern bool VectSurface3DResultants_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_capacity")]
  public static extern uint VectSurface3DResultants_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_reserve")]
  public static extern void VectSurface3DResultants_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DResultants__SWIG_2")]
  public static extern IntPtr new_VectSurface3DResultants__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_getitemcopy")]
  public static extern IntPtr VectSurface3DResultants_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_getitem")]
  public static extern IntPtr VectSurface3DResultants_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_setitem")]
  public static extern void VectSurface3DResultants_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_AddRange")]
  public static extern void VectSurface3DResultants_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_GetRange")]
  public static extern IntPtr VectSurface3DResultants_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Insert")]
  public static extern void VectSurface3DResultants_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_InsertRange")]
  public static extern void VectSurface3DResultants_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_RemoveAt")]
  public static extern void VectSurface3DResultants_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_RemoveRange")]
  public static extern void VectSurface3DResultants_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Repeat")]
  public static extern IntPtr VectSurface3DResultants_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Reverse__SWIG_0")]
  public static extern void VectSurface3DResultants_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_Reverse__SWIG_1")]
  public static extern void VectSurface3DResultants_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DResultants_SetRange")]
  public static extern void VectSurface3DResultants_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectSurface3DSigEps")]
  public static extern void delete_VectSurface3DSigEps(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DSigEps__SWIG_0")]
  public static extern IntPtr new_VectSurface3DSigEps__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DSigEps__SWIG_1")]
  public static extern IntPtr new_VectSurface3DSigEps__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Clear")]
  public static extern void VectSurface3DSigEps_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Add")]
  public static extern void VectSurface3DSigEps_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_size")]
  public static extern uint VectSurface3DSigEps_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_empty")]
  public static extern bool VectSurface3DSigEps_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_capacity")]
  public static extern uint VectSurface3DSigEps_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_reserve")]
  public static extern void VectSurface3DSigEps_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectSurface3DSigEps__SWIG_2")]
  public static extern IntPtr new_VectSurface3DSigEps__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_getitemcopy")]
  public static extern IntPtr VectSurface3DSigEps_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_getitem")]
  public static extern IntPtr VectSurface3DSigEps_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_setitem")]
  public static extern void VectSurface3DSigEps_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_AddRange")]
  public static extern void VectSurface3DSigEps_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_GetRange")]
  public static extern IntPtr VectSurface3DSigEps_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Insert")]
  public static extern void VectSurface3DSigEps_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_InsertRange")]
  public static extern void VectSurface3DSigEps_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_RemoveAt")]
  public static extern void VectSurface3DSigEps_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_RemoveRange")]
  public static extern void VectSurface3DSigEps_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Repeat")]
  public static extern IntPtr VectSurface3DSigEps_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Reverse__SWIG_0")]
  public static extern void VectSurface3DSigEps_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_Reverse__SWIG_1")]
  public static extern void VectSurface3DSigEps_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectSurface3DSigEps_SetRange")]
  public static extern void VectSurface3DSigEps_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectTriMembrane3D")]
  public static extern void delete_VectTriMembrane3D(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectTriMembrane3D__SWIG_0")]
  public static extern IntPtr new_VectTriMembrane3D__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectTriMembrane3D__SWIG_1")]
  public static extern IntPtr new_VectTriMembrane3D__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Clear")]
  public static extern void VectTriMembrane3D_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Add")]
  public static extern void VectTriMembrane3D_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_size")]
  public static extern uint VectTriMembrane3D_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_empty")]
  public static extern bool VectTriMembrane3D_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_capacity")]
  public static extern uint VectTriMembrane3D_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_reserve")]
  public static extern void VectTriMembrane3D_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectTriMembrane3D__SWIG_2")]
  public static extern IntPtr new_VectTriMembrane3D__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_getitemcopy")]
  public static extern IntPtr VectTriMembrane3D_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_getitem")]
  public static extern IntPtr VectTriMembrane3D_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_setitem")]
  public static extern void VectTriMembrane3D_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_AddRange")]
  public static extern void VectTriMembrane3D_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_GetRange")]
  public static extern IntPtr VectTriMembrane3D_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Insert")]
  public static extern void VectTriMembrane3D_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_InsertRange")]
  public static extern void VectTriMembrane3D_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_RemoveAt")]
  public static extern void VectTriMembrane3D_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_RemoveRange")]
  public static extern void VectTriMembrane3D_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Repeat")]
  public static extern IntPtr VectTriMembrane3D_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Reverse__SWIG_0")]
  public static extern void VectTriMembrane3D_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Reverse__SWIG_1")]
  public static extern void VectTriMembrane3D_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_SetRange")]
  public static extern void VectTriMembrane3D_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Contains")]
  public static extern bool VectTriMembrane3D_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_IndexOf")]
  public static extern int VectTriMembrane3D_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_LastIndexOf")]
  public static extern int VectTriMembrane3D_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectTriMembrane3D_Remove")]
  public static extern bool VectTriMembrane3D_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectVec3d")]
  public static extern void delete_VectVec3d(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3d__SWIG_0")]
  public static extern IntPtr new_VectVec3d__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3d__SWIG_1")]
  public static extern IntPtr new_VectVec3d__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Clear")]
  public static extern void VectVec3d_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Add")]
  public static extern void VectVec3d_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_size")]
  public static extern uint VectVec3d_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_empty")]
  public static extern bool VectVec3d_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_capacity")]
  public static extern uint VectVec3d_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_reserve")]
  public static extern void VectVec3d_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3d__SWIG_2")]
  public static extern IntPtr new_VectVec3d__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_getitemcopy")]
  public static extern IntPtr VectVec3d_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_getitem")]
  public static extern IntPtr VectVec3d_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_setitem")]
  public static extern void VectVec3d_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_AddRange")]
  public static extern void VectVec3d_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_GetRange")]
  public static extern IntPtr VectVec3d_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Insert")]
  public static extern void VectVec3d_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_InsertRange")]
  public static extern void VectVec3d_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_RemoveAt")]
  public static extern void VectVec3d_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_RemoveRange")]
  public static extern void VectVec3d_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Repeat")]
  public static extern IntPtr VectVec3d_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Reverse__SWIG_0")]
  public static extern void VectVec3d_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_Reverse__SWIG_1")]
  public static extern void VectVec3d_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3d_SetRange")]
  public static extern void VectVec3d_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectVec3dProjector")]
  public static extern void delete_VectVec3dProjector(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dProjector__SWIG_0")]
  public static extern IntPtr new_VectVec3dProjector__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dProjector__SWIG_1")]
  public static extern IntPtr new_VectVec3dProjector__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Clear")]
  public static extern void VectVec3dProjector_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Add")]
  public static extern void VectVec3dProjector_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_size")]
  public static extern uint VectVec3dProjector_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_empty")]
  public static extern bool VectVec3dProjector_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_capacity")]
  public static extern uint VectVec3dProjector_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_reserve")]
  public static extern void VectVec3dProjector_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dProjector__SWIG_2")]
  public static extern IntPtr new_VectVec3dProjector__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_getitemcopy")]
  public static extern IntPtr VectVec3dProjector_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_getitem")]
  public static extern IntPtr VectVec3dProjector_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_setitem")]
  public static extern void VectVec3dProjector_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_AddRange")]
  public static extern void VectVec3dProjector_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_GetRange")]
  public static extern IntPtr VectVec3dProjector_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Insert")]
  public static extern void VectVec3dProjector_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_InsertRange")]
  public static extern void VectVec3dProjector_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_RemoveAt")]
  public static extern void VectVec3dProjector_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_RemoveRange")]
  public static extern void VectVec3dProjector_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Repeat")]
  public static extern IntPtr VectVec3dProjector_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Reverse__SWIG_0")]
  public static extern void VectVec3dProjector_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Reverse__SWIG_1")]
  public static extern void VectVec3dProjector_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_SetRange")]
  public static extern void VectVec3dProjector_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Contains")]
  public static extern bool VectVec3dProjector_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_IndexOf")]
  public static extern int VectVec3dProjector_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_LastIndexOf")]
  public static extern int VectVec3dProjector_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dProjector_Remove")]
  public static extern bool VectVec3dProjector_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectVec3dpoi")]
  public static extern void delete_VectVec3dpoi(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dpoi__SWIG_0")]
  public static extern IntPtr new_VectVec3dpoi__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dpoi__SWIG_1")]
  public static extern IntPtr new_VectVec3dpoi__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Clear")]
  public static extern void VectVec3dpoi_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Add")]
  public static extern void VectVec3dpoi_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_size")]
  public static extern uint VectVec3dpoi_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_empty")]
  public static extern bool VectVec3dpoi_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_capacity")]
  public static extern uint VectVec3dpoi_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_reserve")]
  public static extern void VectVec3dpoi_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVec3dpoi__SWIG_2")]
  public static extern IntPtr new_VectVec3dpoi__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_getitemcopy")]
  public static extern IntPtr VectVec3dpoi_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_getitem")]
  public static extern IntPtr VectVec3dpoi_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_setitem")]
  public static extern void VectVec3dpoi_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_AddRange")]
  public static extern void VectVec3dpoi_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_GetRange")]
  public static extern IntPtr VectVec3dpoi_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Insert")]
  public static extern void VectVec3dpoi_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_InsertRange")]
  public static extern void VectVec3dpoi_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_RemoveAt")]
  public static extern void VectVec3dpoi_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_RemoveRange")]
  public static extern void VectVec3dpoi_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Repeat")]
  public static extern IntPtr VectVec3dpoi_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Reverse__SWIG_0")]
  public static extern void VectVec3dpoi_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Reverse__SWIG_1")]
  public static extern void VectVec3dpoi_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_SetRange")]
  public static extern void VectVec3dpoi_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Contains")]
  public static extern bool VectVec3dpoi_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_IndexOf")]
  public static extern int VectVec3dpoi_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_LastIndexOf")]
  public static extern int VectVec3dpoi_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVec3dpoi_Remove")]
  public static extern bool VectVec3dpoi_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectVectMaxDisplacementInfo")]
  public static extern void delete_VectVectMaxDisplacementInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVectMaxDisplacementInfo__SWIG_0")]
  public static extern IntPtr new_VectVectMaxDisplacementInfo__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVectMaxDisplacementInfo__SWIG_1")]
  public static extern IntPtr new_VectVectMaxDisplacementInfo__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Clear")]
  public static extern void VectVectMaxDisplacementInfo_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Add")]
  public static extern void VectVectMaxDisplacementInfo_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_size")]
  public static extern uint VectVectMaxDisplacementInfo_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_empty")]
  public static extern bool VectVectMaxDisplacementInfo_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_capacity")]
  public static extern uint VectVectMaxDisplacementInfo_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_reserve")]
  public static extern void VectVectMaxDisplacementInfo_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectVectMaxDisplacementInfo__SWIG_2")]
  public static extern IntPtr new_VectVectMaxDisplacementInfo__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_getitemcopy")]
  public static extern IntPtr VectVectMaxDisplacementInfo_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_getitem")]
  public static extern IntPtr VectVectMaxDisplacementInfo_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_setitem")]
  public static extern void VectVectMaxDisplacementInfo_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_AddRange")]
  public static extern void VectVectMaxDisplacementInfo_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_GetRange")]
  public static extern IntPtr VectVectMaxDisplacementInfo_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Insert")]
  public static extern void VectVectMaxDisplacementInfo_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_InsertRange")]
  public static extern void VectVectMaxDisplacementInfo_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_RemoveAt")]
  public static extern void VectVectMaxDisplacementInfo_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_RemoveRange")]
  public static extern void VectVectMaxDisplacementInfo_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Repeat")]
  public static extern IntPtr VectVectMaxDisplacementInfo_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Reverse__SWIG_0")]
  public static extern void VectVectMaxDisplacementInfo_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_Reverse__SWIG_1")]
  public static extern void VectVectMaxDisplacementInfo_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectVectMaxDisplacementInfo_SetRange")]
  public static extern void VectVectMaxDisplacementInfo_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_SWIGUpcast")]
  public static extern IntPtr Vertex_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Vertex")]
  public static extern void delete_Vertex(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vertex__SWIG_1")]
  public static extern IntPtr new_Vertex__SWIG_1(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vertex__SWIG_2")]
  public static extern IntPtr new_Vertex__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vertex__SWIG_3")]
  public static extern IntPtr new_Vertex__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Vertex__SWIG_4")]
  public static extern IntPtr new_Vertex__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_assign")]
  public static extern IntPtr Vertex_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_clone__SWIG_0")]
  public static extern IntPtr Vertex_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_clone__SWIG_1")]
  public static extern IntPtr Vertex_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_copy__SWIG_0")]
  public static extern void Vertex_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_copy__SWIG_1")]
  public static extern void Vertex_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_pos__SWIG_0")]
  public static extern IntPtr Vertex_pos__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_pos__SWIG_1")]
  public static extern void Vertex_pos__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_x")]
  public static extern double Vertex_x(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_y")]
  public static extern double Vertex_y(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_z")]
  public static extern double Vertex_z(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_setToPosition")]
  public static extern void Vertex_setToPosition(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_addToPosition")]
  public static extern void Vertex_addToPosition(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_ind__SWIG_0")]
  public static extern int Vertex_ind__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_ind__SWIG_1")]
  public static extern int Vertex_ind__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_distance")]
  public static extern double Vertex_distance(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_hasLocalCooSys")]
  public static extern bool Vertex_hasLocalCooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_coosys__SWIG_0")]
  public static extern IntPtr Vertex_coosys__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Vertex_coosys__SWIG_1")]
  public static extern void Vertex_coosys__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_SWIGUpcast")]
  public static extern IntPtr VertexSet_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VertexSet")]
  public static extern void delete_VertexSet(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VertexSet__SWIG_0")]
  public static extern IntPtr new_VertexSet__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VertexSet__SWIG_1")]
  public static extern IntPtr new_VertexSet__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VertexSet__SWIG_2")]
  public static extern IntPtr new_VertexSet__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VertexSet__SWIG_3")]
  public static extern IntPtr new_VertexSet__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_copy__SWIG_0")]
  public static extern void VertexSet_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_copy__SWIG_1")]
  public static extern void VertexSet_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_clone__SWIG_0")]
  public static extern IntPtr VertexSet_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_clone__SWIG_1")]
  public static extern IntPtr VertexSet_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_assign")]
  public static extern IntPtr VertexSet_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_addVertex")]
  public static extern void VertexSet_addVertex(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_setVertex")]
  public static extern void VertexSet_setVertex(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_vertex__SWIG_0")]
  public static extern IntPtr VertexSet_vertex__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_vertexes__SWIG_0")]
  public static extern IntPtr VertexSet_vertexes__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_nVertexes")]
  public static extern int VertexSet_nVertexes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_nEdges")]
  public static extern int VertexSet_nEdges(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_direction__SWIG_0")]
  public static extern IntPtr VertexSet_direction__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_direction__SWIG_1")]
  public static extern IntPtr VertexSet_direction__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_edge__SWIG_0")]
  public static extern IntPtr VertexSet_edge__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_edge__SWIG_1")]
  public static extern IntPtr VertexSet_edge__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_centerPoint")]
  public static extern IntPtr VertexSet_centerPoint(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_interiorAngle")]
  public static extern double VertexSet_interiorAngle(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_openTopology")]
  public static extern bool VertexSet_openTopology(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VertexSet_ind")]
  public static extern int VertexSet_ind(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VirtOptimizerInfo")]
  public static extern void delete_VirtOptimizerInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_virt_info_set")]
  public static extern void VirtOptimizerInfo_virt_info_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_virt_info_get")]
  public static extern IntPtr VirtOptimizerInfo_virt_info_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_target_delta_virt_set")]
  public static extern void VirtOptimizerInfo_target_delta_virt_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_target_delta_virt_get")]
  public static extern IntPtr VirtOptimizerInfo_target_delta_virt_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_max_delta_virt_set")]
  public static extern void VirtOptimizerInfo_max_delta_virt_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VirtOptimizerInfo_max_delta_virt_get")]
  public static extern IntPtr VirtOptimizerInfo_max_delta_virt_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VirtOptimizerInfo")]
  public static extern IntPtr new_VirtOptimizerInfo();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_aabbItem")]
  public static extern void delete_aabbItem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_ind")]
  public static extern int aabbItem_ind(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_setInd")]
  public static extern int aabbItem_setInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_centroid")]
  public static extern double aabbItem_centroid(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_aaBox")]
  public static extern IntPtr aabbItem_aaBox(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersects")]
  public static extern bool aabbItem_intersects(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersect__SWIG_0")]
  public static extern IntPtr aabbItem_intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersect__SWIG_1")]
  public static extern IntPtr aabbItem_intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersect__SWIG_2")]
  public static extern IntPtr aabbItem_intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersect__SWIG_3")]
  public static extern IntPtr aabbItem_intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_aabbItem_intersect__SWIG_4")]
  public static extern IntPtr aabbItem_intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_aabbItem")]
  public static extern IntPtr new_aabbItem();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_const_CSForceIterator")]
  public static extern void delete_const_CSForceIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_const_CSForceIterator")]
  public static extern IntPtr new_const_CSForceIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_const_CSForceIterator_assign")]
  public static extern IntPtr const_CSForceIterator_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_const_CSForceIterator_copy")]
  public static extern void const_CSForceIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_const_CSForceIterator_lc_ind")]
  public static extern int const_CSForceIterator_lc_ind(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSForceIterator")]
  public static extern void delete_CSForceIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSForceIterator")]
  public static extern IntPtr new_CSForceIterator(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceIterator_assign")]
  public static extern IntPtr CSForceIterator_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSForceIterator_copy")]
  public static extern void CSForceIterator_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiElement")]
  public static extern void delete_CSOptiElement(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_optimize")]
  public static extern void CSOptiElement_optimize(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_check_utilization")]
  public static extern void CSOptiElement_check_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_optiCrosec")]
  public static extern IntPtr CSOptiElement_optiCrosec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_setOptiCrosec__SWIG_0")]
  public static extern void CSOptiElement_setOptiCrosec__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_setOptiCrosec__SWIG_1")]
  public static extern void CSOptiElement_setOptiCrosec__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_optiCrosecUid")]
  public static extern int CSOptiElement_optiCrosecUid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_elems")]
  public static extern IntPtr CSOptiElement_elems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_setModelElementCroSec")]
  public static extern void CSOptiElement_setModelElementCroSec(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_crosecHasChanged")]
  public static extern bool CSOptiElement_crosecHasChanged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_Uid")]
  public static extern int CSOptiElement_Uid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_getState")]
  public static extern IntPtr CSOptiElement_getState(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_updateState")]
  public static extern void CSOptiElement_updateState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_setState")]
  public static extern void CSOptiElement_setState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_stateEquals")]
  public static extern bool CSOptiElement_stateEquals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_FamilyBased_SWIGUpcast")]
  public static extern IntPtr CSOptiElement_FamilyBased_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiElement_FamilyBased")]
  public static extern void delete_CSOptiElement_FamilyBased(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_FamilyBased_optimize")]
  public static extern void CSOptiElement_FamilyBased_optimize(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_FamilyBased_check_utilization")]
  public static extern void CSOptiElement_FamilyBased_check_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_FamilyBased_State_SWIGUpcast")]
  public static extern IntPtr CSOptiElement_FamilyBased_State_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiElement_State")]
  public static extern void delete_CSOptiElement_State(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiElement_State")]
  public static extern IntPtr new_CSOptiElement_State();

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_State_equals")]
  public static extern bool CSOptiElement_State_equals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElement_State_hash")]
  public static extern uint CSOptiElement_State_hash(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElementBeam_SWIGUpcast")]
  public static extern IntPtr CSOptiElementBeam_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiElementBeam")]
  public static extern void delete_CSOptiElementBeam(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiElementBeam__SWIG_0")]
  public static extern IntPtr new_CSOptiElementBeam__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiElementBeam__SWIG_1")]
  public static extern IntPtr new_CSOptiElementBeam__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiElementShell_SWIGUpcast")]
  public static extern IntPtr CSOptiElementShell_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiElementShell")]
  public static extern void delete_CSOptiElementShell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiElementShell__SWIG_0")]
  public static extern IntPtr new_CSOptiElementShell__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiElementShell__SWIG_1")]
  public static extern IntPtr new_CSOptiElementShell__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_CSOptiModel")]
  public static extern void delete_CSOptiModel(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModel__SWIG_0")]
  public static extern IntPtr new_CSOptiModel__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, int jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModel__SWIG_1")]
  public static extern IntPtr new_CSOptiModel__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModel__SWIG_2")]
  public static extern IntPtr new_CSOptiModel__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_CSOptiModel__SWIG_3")]
  public static extern IntPtr new_CSOptiModel__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_add")]
  public static extern void CSOptiModel_add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_csOptiElements")]
  public static extern IntPtr CSOptiModel_csOptiElements(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_optimize")]
  public static extern int CSOptiModel_optimize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxULSDesignIterations__SWIG_0")]
  public static extern int CSOptiModel_maxULSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxULSDesignIterations__SWIG_1")]
  public static extern int CSOptiModel_maxULSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxSLSDesignIterations__SWIG_0")]
  public static extern int CSOptiModel_maxSLSDesignIterations__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxSLSDesignIterations__SWIG_1")]
  public static extern int CSOptiModel_maxSLSDesignIterations__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxDeformationTarget__SWIG_0")]
  public static extern double CSOptiModel_maxDeformationTarget__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_CSOptiModel_maxDeformationTarget__SWIG_1")]
  public static extern double CSOptiModel_maxDeformationTarget__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_SWIGUpcast")]
  public static extern IntPtr Quaternion_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Quaternion")]
  public static extern void delete_Quaternion(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_0")]
  public static extern IntPtr new_Quaternion__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_1")]
  public static extern IntPtr new_Quaternion__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_2")]
  public static extern IntPtr new_Quaternion__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_3")]
  public static extern IntPtr new_Quaternion__SWIG_3(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_4")]
  public static extern IntPtr new_Quaternion__SWIG_4(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Quaternion__SWIG_5")]
  public static extern IntPtr new_Quaternion__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_assign")]
  public static extern IntPtr Quaternion_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_clone__SWIG_0")]
  public static extern IntPtr Quaternion_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_clone__SWIG_1")]
  public static extern IntPtr Quaternion_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_copy")]
  public static extern void Quaternion_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_x")]
  public static extern double Quaternion_x(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_y")]
  public static extern double Quaternion_y(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_z")]
  public static extern double Quaternion_z(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_w")]
  public static extern double Quaternion_w(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_is_unit")]
  public static extern bool Quaternion_is_unit(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_complex_part__SWIG_0")]
  public static extern IntPtr Quaternion_complex_part__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_complex_part__SWIG_1")]
  public static extern void Quaternion_complex_part__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_real_part__SWIG_0")]
  public static extern double Quaternion_real_part__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_real_part__SWIG_1")]
  public static extern void Quaternion_real_part__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_theta")]
  public static extern double Quaternion_theta(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_conjugate")]
  public static extern IntPtr Quaternion_conjugate(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_inverse")]
  public static extern IntPtr Quaternion_inverse(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_product")]
  public static extern IntPtr Quaternion_product(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_norm")]
  public static extern double Quaternion_norm(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_rotationMatrix")]
  public static extern IntPtr Quaternion_rotationMatrix(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_scaledAxis")]
  public static extern void Quaternion_scaledAxis(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_scale")]
  public static extern void Quaternion_scale(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_rotatedVector")]
  public static extern IntPtr Quaternion_rotatedVector(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_euler__SWIG_0")]
  public static extern void Quaternion_euler__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Quaternion_euler__SWIG_1")]
  public static extern IntPtr Quaternion_euler__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_SWIGUpcast")]
  public static extern IntPtr RCOptiElementShell_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_RCOptiElementShell")]
  public static extern void delete_RCOptiElementShell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell__SWIG_0")]
  public static extern IntPtr new_RCOptiElementShell__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell__SWIG_1")]
  public static extern IntPtr new_RCOptiElementShell__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell__SWIG_2")]
  public static extern IntPtr new_RCOptiElementShell__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell__SWIG_3")]
  public static extern IntPtr new_RCOptiElementShell__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_crosecHasChanged")]
  public static extern bool RCOptiElementShell_crosecHasChanged(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_concreteCrushed")]
  public static extern bool RCOptiElementShell_concreteCrushed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_nConcreteCrushed")]
  public static extern int RCOptiElementShell_nConcreteCrushed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_SWIGUpcast")]
  public static extern IntPtr RCOptiElementShell_Figueiras_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_RCOptiElementShell_Figueiras")]
  public static extern void delete_RCOptiElementShell_Figueiras(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Figueiras__SWIG_0")]
  public static extern IntPtr new_RCOptiElementShell_Figueiras__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Figueiras__SWIG_1")]
  public static extern IntPtr new_RCOptiElementShell_Figueiras__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Figueiras__SWIG_2")]
  public static extern IntPtr new_RCOptiElementShell_Figueiras__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Figueiras__SWIG_3")]
  public static extern IntPtr new_RCOptiElementShell_Figueiras__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_concreteCrushed")]
  public static extern bool RCOptiElementShell_Figueiras_concreteCrushed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_nConcreteCrushed")]
  public static extern int RCOptiElementShell_Figueiras_nConcreteCrushed(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_optimize")]
  public static extern void RCOptiElementShell_Figueiras_optimize(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_check_utilization")]
  public static extern void RCOptiElementShell_Figueiras_check_utilization(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_initialCrossSectionIsValid")]
  public static extern bool RCOptiElementShell_Figueiras_initialCrossSectionIsValid(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Figueiras_optiCroSecAsShell")]
  public static extern IntPtr RCOptiElementShell_Figueiras_optiCroSecAsShell(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_RCOptiElementShell_Marti_SWIGUpcast")]
  public static extern IntPtr RCOptiElementShell_Marti_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_RCOptiElementShell_Marti")]
  public static extern void delete_RCOptiElementShell_Marti(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Marti__SWIG_0")]
  public static extern IntPtr new_RCOptiElementShell_Marti__SWIG_0(HandleRef jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Marti__SWIG_1")]
  public static extern IntPtr new_RCOptiElementShell_Marti__SWIG_1(HandleRef jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Marti__SWIG_2")]
  public static extern IntPtr new_RCOptiElementShell_Marti__SWIG_2(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_RCOptiElementShell_Marti__SWIG_3")]
  public static extern IntPtr new_RCOptiElementShell_Marti__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ReorderHandler")]
  public static extern void delete_ReorderHandler(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ReorderHandler__SWIG_1")]
  public static extern IntPtr new_ReorderHandler__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ReorderHandler__SWIG_2")]
  public static extern IntPtr new_ReorderHandler__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_assign")]
  public static extern IntPtr ReorderHandler_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_clone__SWIG_0")]
  public static extern IntPtr ReorderHandler_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_clone__SWIG_1")]
  public static extern IntPtr ReorderHandler_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_copy")]
  public static extern void ReorderHandler_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_update")]
  public static extern void ReorderHandler_update(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_nodeInfo")]
  public static extern IntPtr ReorderHandler_nodeInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_nActiveNodes")]
  public static extern int ReorderHandler_nActiveNodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_nodeIsActive")]
  public static extern bool ReorderHandler_nodeIsActive(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_activeNodeInd")]
  public static extern int ReorderHandler_activeNodeInd(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_nActiveElems")]
  public static extern int ReorderHandler_nActiveElems(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_activeElemInds")]
  public static extern IntPtr ReorderHandler_activeElemInds(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_connectedNodes")]
  public static extern IntPtr ReorderHandler_connectedNodes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_elementPartitioning")]
  public static extern IntPtr ReorderHandler_elementPartitioning(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_xadj")]
  public static extern IntPtr ReorderHandler_xadj(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_adjncy")]
  public static extern IntPtr ReorderHandler_adjncy(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_ReorderHandler_NodeInfo")]
  public static extern void delete_ReorderHandler_NodeInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_ReorderHandler_NodeInfo")]
  public static extern IntPtr new_ReorderHandler_NodeInfo();

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_bc_set")]
  public static extern void ReorderHandler_NodeInfo_bc_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_bc_get")]
  public static extern IntPtr ReorderHandler_NodeInfo_bc_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_constraint_set")]
  public static extern void ReorderHandler_NodeInfo_constraint_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_constraint_get")]
  public static extern IntPtr ReorderHandler_NodeInfo_constraint_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_is_active_set")]
  public static extern void ReorderHandler_NodeInfo_is_active_set(HandleRef jarg1, bool jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_is_active_get")]
  public static extern bool ReorderHandler_NodeInfo_is_active_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_active_ind_set")]
  public static extern void ReorderHandler_NodeInfo_active_ind_set(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_ReorderHandler_NodeInfo_active_ind_get")]
  public static extern int ReorderHandler_NodeInfo_active_ind_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_SWIGUpcast")]
  public static extern IntPtr TriFace_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriFace")]
  public static extern void delete_TriFace(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFace__SWIG_1")]
  public static extern IntPtr new_TriFace__SWIG_1(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFace__SWIG_2")]
  public static extern IntPtr new_TriFace__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFace__SWIG_3")]
  public static extern IntPtr new_TriFace__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFace__SWIG_4")]
  public static extern IntPtr new_TriFace__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFace__SWIG_5")]
  public static extern IntPtr new_TriFace__SWIG_5(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_copy__SWIG_0")]
  public static extern void TriFace_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_copy__SWIG_1")]
  public static extern void TriFace_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_clone__SWIG_0")]
  public static extern IntPtr TriFace_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_clone__SWIG_1")]
  public static extern IntPtr TriFace_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_assign")]
  public static extern IntPtr TriFace_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_characteristicLength")]
  public static extern double TriFace_characteristicLength(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_area")]
  public static extern double TriFace_area(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_alpha")]
  public static extern double TriFace_alpha(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_edgeAlphas")]
  public static extern IntPtr TriFace_edgeAlphas(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_coosys")]
  public static extern IntPtr TriFace_coosys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_edgeCoosys")]
  public static extern IntPtr TriFace_edgeCoosys(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_addInfo")]
  public static extern void TriFace_addInfo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_localVertexCoordinates")]
  public static extern IntPtr TriFace_localVertexCoordinates(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_global2barycentric")]
  public static extern IntPtr TriFace_global2barycentric(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_flipZAxis")]
  public static extern void TriFace_flipZAxis(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFace_updateCooSys")]
  public static extern void TriFace_updateCooSys(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_TriFaceInfo")]
  public static extern void delete_TriFaceInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_localPos_set")]
  public static extern void TriFaceInfo_localPos_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_localPos_get")]
  public static extern IntPtr TriFaceInfo_localPos_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeVec_set")]
  public static extern void TriFaceInfo_edgeVec_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeVec_get")]
  public static extern IntPtr TriFaceInfo_edgeVec_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeUnitVec_set")]
  public static extern void TriFaceInfo_edgeUnitVec_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeUnitVec_get")]
  public static extern IntPtr TriFaceInfo_edgeUnitVec_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeLength_set")]
  public static extern void TriFaceInfo_edgeLength_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_edgeLength_get")]
  public static extern IntPtr TriFaceInfo_edgeLength_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_area_set")]
  public static extern void TriFaceInfo_area_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_TriFaceInfo_area_get")]
  public static extern double TriFaceInfo_area_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_TriFaceInfo")]
  public static extern IntPtr new_TriFaceInfo();

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_0")]
  public static extern IntPtr intersect__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_1")]
  public static extern IntPtr intersect__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_2")]
  public static extern IntPtr intersect__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_3")]
  public static extern IntPtr intersect__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_4")]
  public static extern IntPtr intersect__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_5")]
  public static extern IntPtr intersect__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_6")]
  public static extern IntPtr intersect__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersect__SWIG_7")]
  public static extern IntPtr intersect__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_intersectSegments")]
  public static extern IntPtr intersectSegments(HandleRef jarg1, HandleRef jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_encode_base64")]
  public static extern string encode_base64(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_decode_base64")]
  public static extern string decode_base64(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_license_type_from_string")]
  public static extern int license_type_from_string(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_minimum_lic_version_get")]
  public static extern double minimum_lic_version_get();

  [DllImport("libquadaria", EntryPoint="CSharp_license_mechanism_to_string")]
  public static extern string license_mechanism_to_string(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_license_mechanism_from_string")]
  public static extern int license_mechanism_from_string(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_to_time_t")]
  public static extern IntPtr to_time_t(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_from_time_t")]
  public static extern IntPtr from_time_t(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_compiled_at")]
  public static extern IntPtr compiled_at();

  [DllImport("libquadaria", EntryPoint="CSharp_as_utf8")]
  public static extern string as_utf8(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_as_utf16")]
  public static extern IntPtr as_utf16(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_widen_ascii")]
  public static extern string widen_ascii(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_wide_from_utf8")]
  public static extern string wide_from_utf8(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_wstring_info")]
  public static extern string wstring_info(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_without_nul")]
  public static extern string without_nul(string jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_csradd")]
  public static extern void csradd(HandleRef jarg1, HandleRef jarg2, double jarg3, HandleRef jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_0")]
  public static extern void print__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_1")]
  public static extern void print__SWIG_1(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_2")]
  public static extern void print__SWIG_2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_3")]
  public static extern void print__SWIG_3(HandleRef jarg1, string jarg2, HandleRef jarg3, double jarg4, int jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_4")]
  public static extern void print__SWIG_4(HandleRef jarg1, string jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_5")]
  public static extern void print__SWIG_5(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_6")]
  public static extern void print__SWIG_6(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_print__SWIG_7")]
  public static extern void print__SWIG_7(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_printMemoryDump")]
  public static extern void printMemoryDump();

  [DllImport("libquadaria", EntryPoint="CSharp_memoryUsageTest")]
  public static extern void memoryUsageTest();

  [DllImport("libquadaria", EntryPoint="CSharp_int_to_guid")]
  public static extern IntPtr int_to_guid(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_guid_to_int")]
  public static extern int guid_to_int(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_squared_distance")]
  public static extern double squared_distance(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_dot")]
  public static extern double dot(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_cross")]
  public static extern IntPtr cross(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_normalize")]
  public static extern IntPtr normalize(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_norm1")]
  public static extern double norm1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_norm2")]
  public static extern double norm2(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_rotationMatrix__SWIG_0")]
  public static extern IntPtr rotationMatrix__SWIG_0(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_rotationMatrix__SWIG_1")]
  public static extern IntPtr rotationMatrix__SWIG_1(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_all_loadcases_get")]
  public static extern int all_loadcases_get();

  [DllImport("libquadaria", EntryPoint="CSharp_MAX_NUM_INTERSECTIONS_get")]
  public static extern int MAX_NUM_INTERSECTIONS_get();

  [DllImport("libquadaria", EntryPoint="CSharp_NO_EXCENTRICITY_get")]
  public static extern int NO_EXCENTRICITY_get();

  [DllImport("libquadaria", EntryPoint="CSharp_getProjectors")]
  public static extern IntPtr getProjectors(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_M_PI_get")]
  public static extern double M_PI_get();

  [DllImport("libquadaria", EntryPoint="CSharp_N_DIMS_get")]
  public static extern int N_DIMS_get();

  [DllImport("libquadaria", EntryPoint="CSharp_K_LIMIT_BJ_REAL_get")]
  public static extern double K_LIMIT_BJ_REAL_get();

  [DllImport("libquadaria", EntryPoint="CSharp_VERY_SMALL_NUM_get")]
  public static extern double VERY_SMALL_NUM_get();

  [DllImport("libquadaria", EntryPoint="CSharp_SMALL_NUM_get")]
  public static extern double SMALL_NUM_get();

  [DllImport("libquadaria", EntryPoint="CSharp_SMALL_NUM3_get")]
  public static extern double SMALL_NUM3_get();

  [DllImport("libquadaria", EntryPoint="CSharp_DEFAULT_SPLIT_TOLERANCE_get")]
  public static extern double DEFAULT_SPLIT_TOLERANCE_get();

  [DllImport("libquadaria", EntryPoint="CSharp_ABS_BEAM_LENGTH_LIMIT_get")]
  public static extern double ABS_BEAM_LENGTH_LIMIT_get();

  [DllImport("libquadaria", EntryPoint="CSharp_REL_BEAM_LENGTH_LIMIT_get")]
  public static extern double REL_BEAM_LENGTH_LIMIT_get();

  [DllImport("libquadaria", EntryPoint="CSharp_TRIALVERSION_MAX_BEAMS_get")]
  public static extern int TRIALVERSION_MAX_BEAMS_get();

  [DllImport("libquadaria", EntryPoint="CSharp_TRIALVERSION_MAX_SHELLS_get")]
  public static extern int TRIALVERSION_MAX_SHELLS_get();

  [DllImport("libquadaria", EntryPoint="CSharp_delete_vecbytes")]
  public static extern void delete_vecbytes(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectCroSec")]
  public static extern void delete_VectCroSec(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectCroSec__SWIG_0")]
  public static extern IntPtr new_VectCroSec__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectCroSec__SWIG_1")]
  public static extern IntPtr new_VectCroSec__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Clear")]
  public static extern void VectCroSec_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Add")]
  public static extern void VectCroSec_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_size")]
  public static extern uint VectCroSec_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_empty")]
  public static extern bool VectCroSec_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_capacity")]
  public static extern uint VectCroSec_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_reserve")]
  public static extern void VectCroSec_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectCroSec__SWIG_2")]
  public static extern IntPtr new_VectCroSec__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_getitemcopy")]
  public static extern IntPtr VectCroSec_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_getitem")]
  public static extern IntPtr VectCroSec_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_setitem")]
  public static extern void VectCroSec_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_AddRange")]
  public static extern void VectCroSec_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_GetRange")]
  public static extern IntPtr VectCroSec_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Insert")]
  public static extern void VectCroSec_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_InsertRange")]
  public static extern void VectCroSec_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_RemoveAt")]
  public static extern void VectCroSec_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_RemoveRange")]
  public static extern void VectCroSec_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Repeat")]
  public static extern IntPtr VectCroSec_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Reverse__SWIG_0")]
  public static extern void VectCroSec_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Reverse__SWIG_1")]
  public static extern void VectCroSec_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_SetRange")]
  public static extern void VectCroSec_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Contains")]
  public static extern bool VectCroSec_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_IndexOf")]
  public static extern int VectCroSec_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_LastIndexOf")]
  public static extern int VectCroSec_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectCroSec_Remove")]
  public static extern bool VectCroSec_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectElem")]
  public static extern void delete_VectElem(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElem__SWIG_0")]
  public static extern IntPtr new_VectElem__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElem__SWIG_1")]
  public static extern IntPtr new_VectElem__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Clear")]
  public static extern void VectElem_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Add")]
  public static extern void VectElem_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_size")]
  public static extern uint VectElem_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_empty")]
  public static extern bool VectElem_empty(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_capacity")]
  public static extern uint VectElem_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_reserve")]
  public static extern void VectElem_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectElem__SWIG_2")]
  public static extern IntPtr new_VectElem__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_getitemcopy")]
  public static extern IntPtr VectElem_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_getitem")]
  public static extern IntPtr VectElem_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_setitem")]
  public static extern void VectElem_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_AddRange")]
  public static extern void VectElem_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_GetRange")]
  public static extern IntPtr VectElem_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Insert")]
  public static extern void VectElem_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_InsertRange")]
  public static extern void VectElem_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_RemoveAt")]
  public static extern void VectElem_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_RemoveRange")]
  public static extern void VectElem_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Repeat")]
  public static extern IntPtr VectElem_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Reverse__SWIG_0")]
  public static extern void VectElem_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Reverse__SWIG_1")]
  public static extern void VectElem_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_SetRange")]
  public static extern void VectElem_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Contains")]
  public static extern bool VectElem_Contains(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_IndexOf")]
  public static extern int VectElem_IndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_LastIndexOf")]
  public static extern int VectElem_LastIndexOf(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectElem_Remove")]
  public static extern bool VectElem_Remove(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_weightingInfo")]
  public static extern void delete_weightingInfo(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_weightingInfo")]
  public static extern IntPtr new_weightingInfo(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_tension_set")]
  public static extern void weightingInfo_fac_tension_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_tension_get")]
  public static extern double weightingInfo_fac_tension_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_compression_set")]
  public static extern void weightingInfo_fac_compression_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_compression_get")]
  public static extern double weightingInfo_fac_compression_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_shear_set")]
  public static extern void weightingInfo_fac_shear_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_shear_get")]
  public static extern double weightingInfo_fac_shear_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_moment_set")]
  public static extern void weightingInfo_fac_moment_set(HandleRef jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_weightingInfo_fac_moment_get")]
  public static extern double weightingInfo_fac_moment_get(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_License")]
  public static extern void delete_License(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_Instance")]
  public static extern IntPtr License_Instance();

  [DllImport("libquadaria", EntryPoint="CSharp_License_loadLicense")]
  public static extern void License_loadLicense(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_License_saveMachineID")]
  public static extern bool License_saveMachineID(HandleRef jarg1, string jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_License_test_withErrorMsg")]
  public static extern string License_test_withErrorMsg(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_License_test__SWIG_0")]
  public static extern void License_test__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_License_test__SWIG_1")]
  public static extern void License_test__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_License_expir_date")]
  public static extern string License_expir_date(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_licenseType")]
  public static extern int License_licenseType(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_licenseTypeAsString")]
  public static extern string License_licenseTypeAsString(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_License_user_name")]
  public static extern string License_user_name(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_user_email")]
  public static extern string License_user_email(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_hasExpired")]
  public static extern bool License_hasExpired(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_forCommercialUse")]
  public static extern bool License_forCommercialUse(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_error_flg")]
  public static extern bool License_error_flg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_License_error_msg")]
  public static extern string License_error_msg(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_MatrixNotPositiveDefinite")]
  public static extern void delete_MatrixNotPositiveDefinite(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_MatrixNotPositiveDefinite")]
  public static extern IntPtr new_MatrixNotPositiveDefinite();

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_SWIGUpcast")]
  public static extern IntPtr PointStateTrans_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointStateTrans")]
  public static extern void delete_PointStateTrans(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTrans__SWIG_0")]
  public static extern IntPtr new_PointStateTrans__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTrans__SWIG_1")]
  public static extern IntPtr new_PointStateTrans__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTrans__SWIG_2")]
  public static extern IntPtr new_PointStateTrans__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTrans__SWIG_3")]
  public static extern IntPtr new_PointStateTrans__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_assign")]
  public static extern IntPtr PointStateTrans_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_clone__SWIG_0")]
  public static extern IntPtr PointStateTrans_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_clone__SWIG_1")]
  public static extern IntPtr PointStateTrans_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_copy__SWIG_0")]
  public static extern void PointStateTrans_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_copy__SWIG_1")]
  public static extern void PointStateTrans_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTrans_dispTransGlobal")]
  public static extern IntPtr PointStateTrans_dispTransGlobal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_SWIGUpcast")]
  public static extern IntPtr PointStateTransRot_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_PointStateTransRot")]
  public static extern void delete_PointStateTransRot(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTransRot__SWIG_0")]
  public static extern IntPtr new_PointStateTransRot__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTransRot__SWIG_1")]
  public static extern IntPtr new_PointStateTransRot__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTransRot__SWIG_2")]
  public static extern IntPtr new_PointStateTransRot__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_PointStateTransRot__SWIG_3")]
  public static extern IntPtr new_PointStateTransRot__SWIG_3(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_assign")]
  public static extern IntPtr PointStateTransRot_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_clone__SWIG_0")]
  public static extern IntPtr PointStateTransRot_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_clone__SWIG_1")]
  public static extern IntPtr PointStateTransRot_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_copy__SWIG_0")]
  public static extern void PointStateTransRot_copy__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_copy__SWIG_1")]
  public static extern void PointStateTransRot_copy__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_PointStateTransRot_dispTransGlobal")]
  public static extern IntPtr PointStateTransRot_dispTransGlobal(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_SWIGUpcast")]
  public static extern IntPtr Spring3DProperties_SWIGUpcast(IntPtr jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_Spring3DProperties")]
  public static extern void delete_Spring3DProperties(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_0")]
  public static extern IntPtr new_Spring3DProperties__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_1")]
  public static extern IntPtr new_Spring3DProperties__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_2")]
  public static extern IntPtr new_Spring3DProperties__SWIG_2(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_3")]
  public static extern IntPtr new_Spring3DProperties__SWIG_3(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_4")]
  public static extern IntPtr new_Spring3DProperties__SWIG_4(double jarg1, double jarg2, double jarg3, double jarg4);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_5")]
  public static extern IntPtr new_Spring3DProperties__SWIG_5(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_6")]
  public static extern IntPtr new_Spring3DProperties__SWIG_6(double jarg1, double jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_7")]
  public static extern IntPtr new_Spring3DProperties__SWIG_7(double jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Spring3DProperties__SWIG_8")]
  public static extern IntPtr new_Spring3DProperties__SWIG_8(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_assign")]
  public static extern IntPtr Spring3DProperties_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_clone__SWIG_0")]
  public static extern IntPtr Spring3DProperties_clone__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_clone__SWIG_1")]
  public static extern IntPtr Spring3DProperties_clone__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_copy")]
  public static extern void Spring3DProperties_copy(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_Spring3DProperties_c")]
  public static extern IntPtr Spring3DProperties_c(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectInt")]
  public static extern void delete_VectInt(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Clear")]
  public static extern void VectInt_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Add")]
  public static extern void VectInt_Add(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_size")]
  public static extern uint VectInt_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_capacity")]
  public static extern uint VectInt_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_reserve")]
  public static extern void VectInt_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectInt__SWIG_0")]
  public static extern IntPtr new_VectInt__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectInt__SWIG_1")]
  public static extern IntPtr new_VectInt__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectInt__SWIG_2")]
  public static extern IntPtr new_VectInt__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_getitemcopy")]
  public static extern int VectInt_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_getitem")]
  public static extern int VectInt_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_setitem")]
  public static extern void VectInt_setitem(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_AddRange")]
  public static extern void VectInt_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_GetRange")]
  public static extern IntPtr VectInt_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Insert")]
  public static extern void VectInt_Insert(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_InsertRange")]
  public static extern void VectInt_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_RemoveAt")]
  public static extern void VectInt_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_RemoveRange")]
  public static extern void VectInt_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Repeat")]
  public static extern IntPtr VectInt_Repeat(int jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Reverse__SWIG_0")]
  public static extern void VectInt_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Reverse__SWIG_1")]
  public static extern void VectInt_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_SetRange")]
  public static extern void VectInt_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Contains")]
  public static extern bool VectInt_Contains(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_IndexOf")]
  public static extern int VectInt_IndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_LastIndexOf")]
  public static extern int VectInt_LastIndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectInt_Remove")]
  public static extern bool VectInt_Remove(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectLong")]
  public static extern void delete_VectLong(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Clear")]
  public static extern void VectLong_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Add")]
  public static extern void VectLong_Add(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_size")]
  public static extern uint VectLong_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_capacity")]
  public static extern uint VectLong_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_reserve")]
  public static extern void VectLong_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectLong__SWIG_0")]
  public static extern IntPtr new_VectLong__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectLong__SWIG_1")]
  public static extern IntPtr new_VectLong__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectLong__SWIG_2")]
  public static extern IntPtr new_VectLong__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_getitemcopy")]
  public static extern int VectLong_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_getitem")]
  public static extern int VectLong_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_setitem")]
  public static extern void VectLong_setitem(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_AddRange")]
  public static extern void VectLong_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_GetRange")]
  public static extern IntPtr VectLong_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Insert")]
  public static extern void VectLong_Insert(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_InsertRange")]
  public static extern void VectLong_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_RemoveAt")]
  public static extern void VectLong_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_RemoveRange")]
  public static extern void VectLong_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Repeat")]
  public static extern IntPtr VectLong_Repeat(int jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Reverse__SWIG_0")]
  public static extern void VectLong_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Reverse__SWIG_1")]
  public static extern void VectLong_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_SetRange")]
  public static extern void VectLong_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Contains")]
  public static extern bool VectLong_Contains(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_IndexOf")]
  public static extern int VectLong_IndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_LastIndexOf")]
  public static extern int VectLong_LastIndexOf(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectLong_Remove")]
  public static extern bool VectLong_Remove(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_delete_VectStrain")]
  public static extern void delete_VectStrain(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Clear")]
  public static extern void VectStrain_Clear(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Add")]
  public static extern void VectStrain_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_size")]
  public static extern uint VectStrain_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_capacity")]
  public static extern uint VectStrain_capacity(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_reserve")]
  public static extern void VectStrain_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectStrain__SWIG_0")]
  public static extern IntPtr new_VectStrain__SWIG_0();

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectStrain__SWIG_1")]
  public static extern IntPtr new_VectStrain__SWIG_1(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_new_VectStrain__SWIG_2")]
  public static extern IntPtr new_VectStrain__SWIG_2(int jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_getitemcopy")]
  public static extern IntPtr VectStrain_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_getitem")]
  public static extern IntPtr VectStrain_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_setitem")]
  public static extern void VectStrain_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_AddRange")]
  public static extern void VectStrain_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_GetRange")]
  public static extern IntPtr VectStrain_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Insert")]
  public static extern void VectStrain_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_InsertRange")]
  public static extern void VectStrain_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_RemoveAt")]
  public static extern void VectStrain_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_RemoveRange")]
  public static extern void VectStrain_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Repeat")]
  public static extern IntPtr VectStrain_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Reverse__SWIG_0")]
  public static extern void VectStrain_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_Reverse__SWIG_1")]
  public static extern void VectStrain_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_VectStrain_SetRange")]
  public static extern void VectStrain_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_required_lic_version_get")]
  public static extern string required_lic_version_get();

  [DllImport("libquadaria", EntryPoint="CSharp_rotationMatrix")]
  public static extern IntPtr rotationMatrix(double jarg1, double jarg2, double jarg3);

  [DllImport("libquadaria", EntryPoint="CSharp_prod")]
  public static extern IntPtr prod(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libquadaria", EntryPoint="CSharp_penalty_fac_get")]
  public static extern double penalty_fac_get();
}
