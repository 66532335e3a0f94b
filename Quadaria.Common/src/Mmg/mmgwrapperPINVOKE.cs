/*
 * Declares the native entry points that create, query, remesh with and free the 2D and 3D surface
 * meshers and the double, int and nested int vectors of libmmg, and bridges native errors into
 * managed exceptions. On first use of mmgwrapperPINVOKE, its static field creates a
 * SWIGExceptionHelper, whose static constructor hands the four error delegates to native code.
 * When native code reports an error, the matching delegate builds the managed exception and parks
 * it in SWIGPendingException, chaining any exception already parked. Each native call returns
 * normally, and a wrapper that checks Pending right after the call throws what Retrieve hands
 * back.
 */
using System;
using System.Runtime.InteropServices;

namespace Mmg {

/// <summary>
/// Raw P/Invoke entry points into the native mesher library "libmmg". The Mmg wrapper classes
/// (SurfaceMesher2D, SurfaceMesher3D, VectDouble, VectInt, VectVectInt) reach native code only
/// through the static members declared here.
/// </summary>
class mmgwrapperPINVOKE {

  /// <summary>
  /// Turns errors raised in native code into managed exceptions. Native code calls one of these
  /// delegates, which only stores an exception; the wrapper that made the call rethrows it once the
  /// call has returned.
  /// </summary>
  protected class SWIGExceptionHelper {

    /// <summary>
    /// Signature native code calls for a plain application error: only the message crosses the
    /// boundary.
    /// </summary>
    public delegate void SWIGExceptionDelegate(string message);
    /// <summary>
    /// Signature for the argument error kinds, which also carry the name of the offending
    /// parameter.
    /// </summary>
    public delegate void SWIGExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Held in static fields so the garbage collector keeps them alive while native code holds
    /// their function pointers.
    /// </summary>
    static SWIGExceptionDelegate applicationDelegate = new SWIGExceptionDelegate(SetPendingApplicationException);

    /// <summary>
    /// One delegate for each argument error kind; each fills its own position in the argument
    /// registration call.
    /// </summary>
    static SWIGExceptionArgumentDelegate argumentDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentException);
    static SWIGExceptionArgumentDelegate argumentNullDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentNullException);
    static SWIGExceptionArgumentDelegate argumentOutOfRangeDelegate = new SWIGExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// The position of each delegate decides which native error kind maps to which managed
    /// exception type. Keep the order in step with the native registration function.
    /// </summary>
    [DllImport("libmmg", EntryPoint="SWIGRegisterExceptionCallbacks_mmgwrapper")]
    public static extern void SWIGRegisterExceptionCallbacks_mmgwrapper(
      SWIGExceptionDelegate applicationDelegate);

    /// <summary>
    /// The managed name differs from the native EntryPoint, so callers use
    /// SWIGRegisterExceptionCallbacksArgument_mmgwrapper while the library exports
    /// SWIGRegisterExceptionArgumentCallbacks_mmgwrapper; the parameters map, in order, to
    /// ArgumentException, ArgumentNullException and ArgumentOutOfRangeException.
    /// </summary>
    [DllImport("libmmg", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_mmgwrapper")]
    public static extern void SWIGRegisterExceptionCallbacksArgument_mmgwrapper(
      SWIGExceptionArgumentDelegate argumentDelegate,
      SWIGExceptionArgumentDelegate argumentNullDelegate,
      SWIGExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Retrieve runs as a constructor argument, before Set, so it empties this thread's slot and
    /// Set does not throw its fatal error; any exception already parked becomes the inner exception
    /// of the new one.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new System.ApplicationException(message, SWIGPendingException.Retrieve()));
    }

    /// <summary>
    /// Same chaining as the application case, using the ArgumentException constructor that takes
    /// message, parameter name and inner exception.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new System.ArgumentException(message, paramName, SWIGPendingException.Retrieve()));
    }
    /// <summary>
    /// ArgumentNullException and ArgumentOutOfRangeException take no inner exception together with
    /// paramName, so an earlier pending exception survives only as text in the message.
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      // Taking the parked exception first both empties the slot for Set below and keeps its text
      // for the message.
      System.Exception e = SWIGPendingException.Retrieve();
      // Example: message "bad index" with a parked exception whose message is "x" becomes "bad
      // index Inner Exception: x".
      if (e != null) message = message + " Inner Exception: " + e.Message;
      // This constructor takes the parameter name first and the message second, the reverse of
      // ArgumentException.
      SWIGPendingException.Set(new System.ArgumentNullException(paramName, message));
    }
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      // Same handling as the null case: empty the slot and fold the earlier message into the new
      // one.
      System.Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      // Like ArgumentNullException, this constructor puts the parameter name before the message.
      SWIGPendingException.Set(new System.ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// Registers all handlers with the native side before any native call can report an error.
    /// </summary>
    static SWIGExceptionHelper() {
      // Native code keeps this function pointer; the static field holding the delegate keeps it
      // reachable.
      SWIGRegisterExceptionCallbacks_mmgwrapper(applicationDelegate);

      // The argument delegates must be passed in this order, since native code tells the three
      // kinds apart only by position.
      SWIGRegisterExceptionCallbacksArgument_mmgwrapper(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// This instance exists only to force the static constructor above to run when mmgwrapperPINVOKE
  /// is initialised.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// Holds at most one unthrown native error per thread; wrappers test Pending right after a
  /// native call and throw what Retrieve hands out.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// Each thread has its own slot, so an error raised during one thread's native call is seen
    /// only by that thread's wrapper check.
    /// </summary>
    [ThreadStatic]
    private static System.Exception pendingException = null;
    /// <summary>
    /// Unlike the slot, this counter is shared by all threads and counts parked exceptions across
    /// them; it lets Pending skip the thread-static read when nothing at all is parked.
    /// </summary>
    private static int numExceptionsPending = 0;
    /// <summary>
    /// Guards the shared counter updates in Set and Retrieve.
    /// </summary>
    private static readonly object exceptionsLock = new object();

    public static bool Pending {
      get {
        bool pending = false;
        // Example: thread A has one parked exception and thread B none; the counter is 1, but B's
        // slot is null, so B still reads false.
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      } 
    }

    /// <summary>
    /// Refuses to overwrite an exception this thread has not thrown yet: it throws an
    /// ApplicationException carrying the old one's text, with the new one as inner exception. The
    /// handlers above avoid this by calling Retrieve first.
    /// </summary>
    public static void Set(System.Exception e) {
      lock(exceptionsLock) {
      if (pendingException != null)
        throw new System.ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      // Storing and counting happen together under the lock, so the counter rises by one for each
      // exception stored.
      pendingException = e;
      numExceptionsPending++;
      }
    }

    /// <summary>
    /// Hands back this thread's parked exception and empties the slot, so a second call right after
    /// returns null.
    /// </summary>
    public static System.Exception Retrieve() {
      System.Exception e = null;
      lock(exceptionsLock) {
      // The shared counter is tested first; the slot is cleared and the counter lowered only when
      // this thread actually holds an exception.
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          numExceptionsPending--;
        }
      }
      }
      // Null when nothing was parked for this thread.
      return e;
    }
  }

  /// <summary>
  /// The explicit static constructor keeps the type from being marked beforefieldinit, so the
  /// callbacks are registered on first use of any member, before the first native call.
  /// </summary>
  static mmgwrapperPINVOKE() {
  }


  /// <summary>
  /// Creates a native 2D mesher and returns its raw pointer; the matching delete entry point frees
  /// it. Handles are passed as HandleRef, which keeps the owning wrapper reachable until the call
  /// returns.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_SurfaceMesher2D")]
  public static extern IntPtr new_SurfaceMesher2D();

  [DllImport("libmmg", EntryPoint="CSharp_delete_SurfaceMesher2D")]
  public static extern void delete_SurfaceMesher2D(HandleRef jarg1);

  /// <summary>
  /// Properties cross the boundary as separate set and get entry points, each taking the mesher
  /// handle first.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_debug_set")]
  public static extern void SurfaceMesher2D_debug_set(HandleRef jarg1, bool jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_debug_get")]
  public static extern bool SurfaceMesher2D_debug_get(HandleRef jarg1);

  /// <summary>
  /// hgrad exists for the 2D mesher only; the 3D entry points below have no counterpart.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_hgrad_set")]
  public static extern void SurfaceMesher2D_hgrad_set(HandleRef jarg1, double jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_hgrad_get")]
  public static extern double SurfaceMesher2D_hgrad_get(HandleRef jarg1);

  /// <summary>
  /// In each __SWIG_0 and __SWIG_1 pair the handle arguments match, and only __SWIG_0 takes the
  /// trailing double.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_InitialMesh2D__SWIG_0")]
  public static extern int SurfaceMesher2D_InitialMesh2D__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_InitialMesh2D__SWIG_1")]
  public static extern int SurfaceMesher2D_InitialMesh2D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_InitialMeshFlexible2D__SWIG_0")]
  public static extern int SurfaceMesher2D_InitialMeshFlexible2D__SWIG_0(HandleRef jarg1, HandleRef jarg2, double jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_InitialMeshFlexible2D__SWIG_1")]
  public static extern int SurfaceMesher2D_InitialMeshFlexible2D__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_Remesh2D__SWIG_0")]
  public static extern int SurfaceMesher2D_Remesh2D__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, double jarg5);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_Remesh2D__SWIG_1")]
  public static extern int SurfaceMesher2D_Remesh2D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  /// <summary>
  /// The tensor variant takes five handles and no double, and has no second overload.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_TensorRemesh2D")]
  public static extern int SurfaceMesher2D_TensorRemesh2D(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

  /// <summary>
  /// The constrained variants take six handles; the __SWIG_0 one adds a double at the end.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_ConstrainedRemesh2D__SWIG_0")]
  public static extern int SurfaceMesher2D_ConstrainedRemesh2D__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, double jarg7);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_ConstrainedRemesh2D__SWIG_1")]
  public static extern int SurfaceMesher2D_ConstrainedRemesh2D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

  /// <summary>
  /// Seven handles and no double; no __SWIG_ pair exists for this method.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_ConstrainedTensorRemesh2D")]
  public static extern int SurfaceMesher2D_ConstrainedTensorRemesh2D(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

  /// <summary>
  /// The file name goes as a string with default DllImport marshalling, that is, a null-terminated
  /// narrow string. The result comes back as a plain int.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_WriteMMG2DMsh")]
  public static extern int SurfaceMesher2D_WriteMMG2DMsh(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The getters return raw pointers to native vectors. A wrapper such as VectInt built on such a
  /// pointer frees it on Dispose only when it was constructed with its memory-own flag set.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_GetVertices")]
  public static extern IntPtr SurfaceMesher2D_GetVertices(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_GetEdges")]
  public static extern IntPtr SurfaceMesher2D_GetEdges(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_GetFaces")]
  public static extern IntPtr SurfaceMesher2D_GetFaces(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_GetVerticesRequired")]
  public static extern IntPtr SurfaceMesher2D_GetVerticesRequired(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher2D_GetEdgesRequired")]
  public static extern IntPtr SurfaceMesher2D_GetEdgesRequired(HandleRef jarg1);

  /// <summary>
  /// The 3D mesher follows the same create, delete and debug pattern as the 2D one.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_SurfaceMesher3D")]
  public static extern IntPtr new_SurfaceMesher3D();

  [DllImport("libmmg", EntryPoint="CSharp_delete_SurfaceMesher3D")]
  public static extern void delete_SurfaceMesher3D(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_debug_set")]
  public static extern void SurfaceMesher3D_debug_set(HandleRef jarg1, bool jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_debug_get")]
  public static extern bool SurfaceMesher3D_debug_get(HandleRef jarg1);

  /// <summary>
  /// Same overload pattern as the 2D remesh: __SWIG_0 adds a trailing double to the handles of
  /// __SWIG_1.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_Remesh3D__SWIG_0")]
  public static extern int SurfaceMesher3D_Remesh3D__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, double jarg4);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_Remesh3D__SWIG_1")]
  public static extern int SurfaceMesher3D_Remesh3D__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// The scalar and vector variants take four handles each and no double.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_ScalarRemesh3D")]
  public static extern int SurfaceMesher3D_ScalarRemesh3D(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_VectorRemesh3D")]
  public static extern int SurfaceMesher3D_VectorRemesh3D(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

  /// <summary>
  /// Six handles plus a trailing double, with no second overload, unlike the 2D constrained remesh.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_ConstrainedRemesh3D")]
  public static extern int SurfaceMesher3D_ConstrainedRemesh3D(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, double jarg7);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_WriteMMGSMsh")]
  public static extern int SurfaceMesher3D_WriteMMGSMsh(HandleRef jarg1, string jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_GetVertices")]
  public static extern IntPtr SurfaceMesher3D_GetVertices(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_GetEdges")]
  public static extern IntPtr SurfaceMesher3D_GetEdges(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_GetFaces")]
  public static extern IntPtr SurfaceMesher3D_GetFaces(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_GetVerticesRequired")]
  public static extern IntPtr SurfaceMesher3D_GetVerticesRequired(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_SurfaceMesher3D_GetEdgesRequired")]
  public static extern IntPtr SurfaceMesher3D_GetEdgesRequired(HandleRef jarg1);

  /// <summary>
  /// VectDouble has three constructors: no arguments, one handle, or one int.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_VectDouble__SWIG_0")]
  public static extern IntPtr new_VectDouble__SWIG_0();

  [DllImport("libmmg", EntryPoint="CSharp_new_VectDouble__SWIG_1")]
  public static extern IntPtr new_VectDouble__SWIG_1(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_new_VectDouble__SWIG_2")]
  public static extern IntPtr new_VectDouble__SWIG_2(int jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_delete_VectDouble")]
  public static extern void delete_VectDouble(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Clear")]
  public static extern void VectDouble_Clear(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Add")]
  public static extern void VectDouble_Add(HandleRef jarg1, double jarg2);

  /// <summary>
  /// Sizes and capacities come back as uint, while indices and counts passed in are int.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_size")]
  public static extern uint VectDouble_size(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_empty")]
  public static extern bool VectDouble_empty(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_capacity")]
  public static extern uint VectDouble_capacity(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_reserve")]
  public static extern void VectDouble_reserve(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Both item getters return the double by value on this side.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_getitemcopy")]
  public static extern double VectDouble_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_getitem")]
  public static extern double VectDouble_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_setitem")]
  public static extern void VectDouble_setitem(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_AddRange")]
  public static extern void VectDouble_AddRange(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a newly created native vector, which the caller must wrap in order to free it.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_GetRange")]
  public static extern IntPtr VectDouble_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Insert")]
  public static extern void VectDouble_Insert(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_InsertRange")]
  public static extern void VectDouble_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_RemoveAt")]
  public static extern void VectDouble_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_RemoveRange")]
  public static extern void VectDouble_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Static on the native side: it takes the value and a count, but no vector handle.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Repeat")]
  public static extern IntPtr VectDouble_Repeat(double jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Reverse__SWIG_0")]
  public static extern void VectDouble_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Reverse__SWIG_1")]
  public static extern void VectDouble_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_SetRange")]
  public static extern void VectDouble_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Contains")]
  public static extern bool VectDouble_Contains(HandleRef jarg1, double jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_IndexOf")]
  public static extern int VectDouble_IndexOf(HandleRef jarg1, double jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_LastIndexOf")]
  public static extern int VectDouble_LastIndexOf(HandleRef jarg1, double jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectDouble_Remove")]
  public static extern bool VectDouble_Remove(HandleRef jarg1, double jarg2);

  /// <summary>
  /// VectInt exposes only eight entry points: two constructors, delete, Add, size, getitem, setitem
  /// and RemoveAt, which are all the VectInt class calls.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_VectInt__SWIG_0")]
  public static extern IntPtr new_VectInt__SWIG_0();

  /// <summary>
  /// Copy constructor; VectInt.getCPtr turns a null source into a zero handle before it reaches
  /// this call.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_VectInt__SWIG_1")]
  public static extern IntPtr new_VectInt__SWIG_1(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_delete_VectInt")]
  public static extern void delete_VectInt(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectInt_Add")]
  public static extern void VectInt_Add(HandleRef jarg1, int jarg2);

  /// <summary>
  /// VectInt.Count casts this uint straight to int.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectInt_size")]
  public static extern uint VectInt_size(HandleRef jarg1);

  /// <summary>
  /// The VectInt indexer checks Pending right after this call, so any error the native side reports
  /// through the callbacks surfaces there as an exception.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectInt_getitem")]
  public static extern int VectInt_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectInt_setitem")]
  public static extern void VectInt_setitem(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// VectInt.RemoveAt also checks Pending after this call; Add does not.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectInt_RemoveAt")]
  public static extern void VectInt_RemoveAt(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Vector of int vectors, with the same three constructor shapes as VectDouble.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_new_VectVectInt__SWIG_0")]
  public static extern IntPtr new_VectVectInt__SWIG_0();

  [DllImport("libmmg", EntryPoint="CSharp_new_VectVectInt__SWIG_1")]
  public static extern IntPtr new_VectVectInt__SWIG_1(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_new_VectVectInt__SWIG_2")]
  public static extern IntPtr new_VectVectInt__SWIG_2(int jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_delete_VectVectInt")]
  public static extern void delete_VectVectInt(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Clear")]
  public static extern void VectVectInt_Clear(HandleRef jarg1);

  /// <summary>
  /// Elements go in as handles to native int vectors rather than as managed values.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Add")]
  public static extern void VectVectInt_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_size")]
  public static extern uint VectVectInt_size(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_empty")]
  public static extern bool VectVectInt_empty(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_capacity")]
  public static extern uint VectVectInt_capacity(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_reserve")]
  public static extern void VectVectInt_reserve(HandleRef jarg1, uint jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_getitemcopy")]
  public static extern IntPtr VectVectInt_getitemcopy(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Both item getters return a raw pointer to an inner vector instead of a value.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_getitem")]
  public static extern IntPtr VectVectInt_getitem(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_setitem")]
  public static extern void VectVectInt_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_AddRange")]
  public static extern void VectVectInt_AddRange(HandleRef jarg1, HandleRef jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_GetRange")]
  public static extern IntPtr VectVectInt_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Insert")]
  public static extern void VectVectInt_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_InsertRange")]
  public static extern void VectVectInt_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_RemoveAt")]
  public static extern void VectVectInt_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_RemoveRange")]
  public static extern void VectVectInt_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Repeat takes the element as a handle plus a count, and no handle of its own vector.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Repeat")]
  public static extern IntPtr VectVectInt_Repeat(HandleRef jarg1, int jarg2);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Reverse__SWIG_0")]
  public static extern void VectVectInt_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_Reverse__SWIG_1")]
  public static extern void VectVectInt_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Overwrites elements starting at the given index with those of the vector passed as a handle.
  /// </summary>
  [DllImport("libmmg", EntryPoint="CSharp_VectVectInt_SetRange")]
  public static extern void VectVectInt_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);
}

}
