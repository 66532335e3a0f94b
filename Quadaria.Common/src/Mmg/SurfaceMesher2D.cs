namespace Mmg {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Wrapper for Mmg2D mesh adaptation library.<br/>
  /// This library optimises the quality of a surface mesh in 2D. It has the ability to add additional passes for mesh refinement and geometry preservation.
  /// </summary>
  public class SurfaceMesher2D : IDisposable {
    /// <summary>
    /// Handle to the native mesher. HandleRef keeps this wrapper reachable for the length of each
    /// native call, so the finalizer cannot free the native object mid-call.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// When true, this wrapper deletes the native object on Dispose or finalize. When false, the
    /// native memory is left alone.
    /// </summary>
    public bool swigCMemOwn;

    internal SurfaceMesher2D(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null mesher maps to a zero handle rather than throwing, so the null check is left to the
    /// native side.
    /// </summary>
    internal static HandleRef getCPtr(SurfaceMesher2D obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// The finalizer runs only if Dispose was never called, because Dispose suppresses
    /// finalization. It still frees the native object when this wrapper owns it.
    /// </summary>
    ~SurfaceMesher2D() {
      Dispose(false);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the SurfaceMesher2D object.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Safe to call more than once. The owner flag is cleared before the delete, and the handle is
    /// zeroed afterwards, so a second call finds a zero handle and does nothing. The lock stops an
    /// explicit Dispose and the finalizer from deleting twice. After this, any other member passes
    /// a zero handle to native code.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            swigCMemOwn = false;
            mmgwrapperPINVOKE.delete_SurfaceMesher2D(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Constructor for 2D surface mesh adaptation library.<br/>
    /// This library optimises the quality of a surface mesh in 2D. It has the ability to add additional passes for mesh refinement and geometry preservation.
    /// </summary>
    public SurfaceMesher2D() : this(mmgwrapperPINVOKE.new_SurfaceMesher2D(), true) {
    }

    /// <summary>
    /// Read and written straight on the native object; no value is cached on the managed side.
    /// </summary>
    public bool debug {
      set {
        mmgwrapperPINVOKE.SurfaceMesher2D_debug_set(swigCPtr, value);
      } 
      get {
        bool ret = mmgwrapperPINVOKE.SurfaceMesher2D_debug_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Passed through to the native object unchanged. No range is checked here, so an out-of-range
    /// value is found, if at all, only by the native library.
    /// </summary>
    public double hgrad {
      set {
        mmgwrapperPINVOKE.SurfaceMesher2D_hgrad_set(swigCPtr, value);
      } 
      get {
        double ret = mmgwrapperPINVOKE.SurfaceMesher2D_hgrad_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Initial_Mesh2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lower value means a finer adapted mesh.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int InitialMesh2D(VectDouble in2DVertices, VectInt inEdges, double density) {
      // A native error is not thrown across the call. It is recorded as pending and rethrown here
      // as a managed exception, so the check must directly follow the call. Otherwise the return
      // code would be used, and the error would surface on a later unrelated call. A null vector
      // becomes a zero handle through getCPtr.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_InitialMesh2D__SWIG_0(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Initial_Mesh2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int InitialMesh2D(VectDouble in2DVertices, VectInt inEdges) {
      // Same as the overload above but without a density, so the native side chooses its own
      // value.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_InitialMesh2D__SWIG_1(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Initial_Mesh2D_Flexible(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lower value means a finer adapted mesh.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int InitialMeshFlexible2D(VectDouble in2DVertices, double density) {
      // Takes vertices only and no edges. The pending-exception check must stay right after the
      // call, as in the other methods.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_InitialMeshFlexible2D__SWIG_0(swigCPtr, VectDouble.getCPtr(in2DVertices), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Initial_Mesh2D_Flexible(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int InitialMeshFlexible2D(VectDouble in2DVertices) {
      // Same as the overload above but without a density argument.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_InitialMeshFlexible2D__SWIG_1(swigCPtr, VectDouble.getCPtr(in2DVertices));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Remesher2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lowers the value means generating a finer adapted mesh.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int Remesh2D(VectDouble in2DVertices, VectInt inEdges, VectInt inFaces, double density) {
      // Edges and faces hold vertex indexes into in2DVertices. Faces come in groups of three, so
      // inFaces.Count should be a multiple of 3; for example, 12 entries make 4 triangles. No
      // count is checked here.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_Remesh2D__SWIG_0(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon.<br/>
    /// Bindings to <c>int MMG2D_Remesher2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int Remesh2D(VectDouble in2DVertices, VectInt inEdges, VectInt inFaces) {
      // Same as the overload above but without a density argument.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_Remesh2D__SWIG_1(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon with tensors.<br/>
    /// Bindings to <c>int MMG2D_Remesher2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [(y, x1), (y, x2), ..., (y, xn), (x1, x1), (x1, x2), ..., (x1, xn), (x2, x1), (x2, x2), ..., (x2, xn), ..., (xn, x1), (xn, x2), ..., (xn, xn)].</param>
    /// <param name="inTensors">A vector of tensors corresponding to a vertex of in2DVertices [t1(y), t1(x1), t1(x2), ..., t1(xn), t2(y), t2(x1), t2(x2), ..., t2(xn), ..., tn(y), tn(x1), tn(x2), ..., tn(xn)].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int TensorRemesh2D(VectDouble in2DVertices, VectDouble inTensors, VectInt inEdges, VectInt inFaces) {
      // The tensor vector is passed through unchecked. Its length must match what the native side
      // expects per vertex.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_TensorRemesh2D(swigCPtr, VectDouble.getCPtr(in2DVertices), VectDouble.getCPtr(inTensors), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon but with the option to lock points and edges.<br/>
    /// Bindings to <c>int MMG2D_Mesh2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <param name="requiredVertices">A vector of vertex indexes to be locked. All provided vertices are locked.</param>
    /// <param name="requiredEdges">A vector of locked edges defined between locked vertex indexes.</param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lowers the value means generating a finer adapted mesh.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int ConstrainedRemesh2D(VectDouble in2DVertices, VectInt inEdges, VectInt inFaces, VectInt requiredVertices, VectInt requiredEdges, double density) {
      // requiredVertices and requiredEdges lock parts of the mesh against change. Each locked edge
      // should join two vertices that are also locked. Nothing here checks that.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_ConstrainedRemesh2D__SWIG_0(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces), VectInt.getCPtr(requiredVertices), VectInt.getCPtr(requiredEdges), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon but with the option to lock points and edges.<br/>
    /// Bindings to <c>int MMG2D_Mesh2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [y1, x1, y2, x2, ..., yn, xn].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <param name="requiredVertices">A vector of vertex indexes to be locked. All provided vertices are locked.</param>
    /// <param name="requiredEdges">A vector of locked edges defined between locked vertex indexes.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int ConstrainedRemesh2D(VectDouble in2DVertices, VectInt inEdges, VectInt inFaces, VectInt requiredVertices, VectInt requiredEdges) {
      // Same as the overload above but without a density argument.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_ConstrainedRemesh2D__SWIG_1(swigCPtr, VectDouble.getCPtr(in2DVertices), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces), VectInt.getCPtr(requiredVertices), VectInt.getCPtr(requiredEdges));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 2D mesh of a polygon with tensors but with the option to lock points and edges.<br/>
    /// Bindings to <c>int MMG2D_Mesh2D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in2DVertices">A vector of vertex points [(y, x1), (y, x2), ..., (y, xn), (x1, x1), (x1, x2), ..., (x1, xn), (x2, x1), (x2, x2), ..., (x2, xn), ..., (xn, x1), (xn, x2), ..., (xn, xn)].</param>
    /// <param name="inTensors">A vector of tensors corresponding to a vertex of in2DVertices [t1(y), t1(x1), t1(x2), ..., t1(xn), t2(y), t2(x1), t2(x2), ..., t2(xn), ..., tn(y), tn(x1), tn(x2), ..., tn(xn)].</param>
    /// <param name="inEdges">
    /// A vector of edges defined between point indexes [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn].
    /// Note these are made counter-clockwise.
    /// </param>
    /// <param name="inFaces">
    /// A vector of face references between groups of 3 point indexes [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3].
    /// </param>
    /// <param name="requiredVertices">A vector of vertex indexes to be locked. All provided vertices are locked.</param>
    /// <param name="requiredEdges">A vector of locked edges defined between locked vertex indexes.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int ConstrainedTensorRemesh2D(VectDouble in2DVertices, VectDouble inTensors, VectInt inEdges, VectInt inFaces, VectInt requiredVertices, VectInt requiredEdges) {
      // Combines the tensor guidance with locked vertices and edges. All six vectors go through
      // unchanged, and any native error is rethrown on the next line.
      int ret = mmgwrapperPINVOKE.SurfaceMesher2D_ConstrainedTensorRemesh2D(swigCPtr, VectDouble.getCPtr(in2DVertices), VectDouble.getCPtr(inTensors), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces), VectInt.getCPtr(requiredVertices), VectInt.getCPtr(requiredEdges));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Helper function to write a mesh to .mesh format for debugging purposes.<br/>
    /// Bindings to <c>int MMG2D_saveMesh(MMG5_pMesh mesh, const char* filename)</c>.
    /// </summary>
    /// <param name="filename">Path to write mesh data to.</param>
    /// <returns>A numeric value indicating whether the mesh was saved successfully.</returns>
    public int WriteMMG2DMsh(string filename) {
      // Unlike the remesh calls, no pending-exception check follows this call. Failure shows only
      // in the returned code.
      return mmgwrapperPINVOKE.SurfaceMesher2D_WriteMMG2DMsh(swigCPtr, filename);
    }

    /// <summary>
    /// The wrapper is built with ownership false, so disposing or finalizing it never frees the
    /// native vector. Read the result after a remesh call and before this mesher is disposed.
    /// </summary>
    public VectDouble GetVertices() {
      VectDouble ret = new VectDouble(mmgwrapperPINVOKE.SurfaceMesher2D_GetVertices(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetEdges() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher2D_GetEdges(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices. Each group of three entries is one triangle.
    /// </summary>
    public VectInt GetFaces() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher2D_GetFaces(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetVerticesRequired() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher2D_GetVerticesRequired(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetEdgesRequired() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher2D_GetEdgesRequired(swigCPtr), false);
      return ret;
    }
  }
}
