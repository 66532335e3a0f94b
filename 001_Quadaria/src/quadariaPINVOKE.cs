using System;
using System.Runtime.InteropServices;

/// <summary>
/// Raw P/Invoke entry points into the native "libquadaria" library. Every wrapper class reaches
/// native code only through the static members declared here.
/// </summary>
class quadariaPINVOKE {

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
  /// This instance exists only to force the static constructor above to run when quadariaPINVOKE is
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
  /// quadariaPINVOKE.
  /// </summary>
  static protected SWIGStringHelper swigStringHelper = new SWIGStringHelper();


  /// <summary>
  /// An explicit static constructor, even an empty one, stops the type from being marked
  /// beforefieldinit. The helper fields above are therefore initialised exactly on first use of any
  /// member of this class. That guarantees the callbacks are registered before the first native
  /// call.
  /// </summary>
  static quadariaPINVOKE() {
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
  /// __SWIG_1 takes 28 arguments, and each following overload drops one trailing argument, down to
  /// 11 in __SWIG_18. jarg15 is the only int. All others are doubles, so misordered arguments are
  /// not caught by the compiler.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_1")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_1(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27, double jarg28);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_2")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_2(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26, double jarg27);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_3")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_3(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25, double jarg26);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_4")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_4(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24, double jarg25);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_5")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_5(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23, double jarg24);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_6")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_6(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22, double jarg23);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_7")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_7(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21, double jarg22);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_8")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_8(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20, double jarg21);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_9")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_9(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19, double jarg20);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_10")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_10(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18, double jarg19);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_11")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_11(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17, double jarg18);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_12")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_12(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16, double jarg17);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_13")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_13(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15, double jarg16);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_14")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_14(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14, int jarg15);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_15")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_15(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13, double jarg14);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_16")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_16(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12, double jarg13);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_17")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_17(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11, double jarg12);

  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_18")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_18(double jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7, double jarg8, double jarg9, double jarg10, double jarg11);

  /// <summary>
  /// This builds a new native object from an existing one. A zero handle is passed through to
  /// native code, which may report an error through the pending-exception mechanism.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_new_Beam3DCroSec_I__SWIG_19")]
  public static extern IntPtr new_Beam3DCroSec_I__SWIG_19(HandleRef jarg1);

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
  public static extern uint Beam3DCroSec_I_croSecClass(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5);

  /// <summary>
  /// With default P/Invoke marshaling, a bool return is read as a 4-byte Win32 BOOL.
  /// </summary>
  [DllImport("libquadaria", EntryPoint="CSharp_Beam3DCroSec_I_isHollow")]
  public static extern bool Beam3DCroSec_I_isHollow(HandleRef jarg1);
}
