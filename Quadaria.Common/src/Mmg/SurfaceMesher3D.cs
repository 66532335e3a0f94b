namespace Mmg {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Wrapper for Mmgs remeshing library.<br/>
  /// This library allows to adapt a surface mesh in 3D. It has the ability to add additional passes for mesh refinement and geometry preservation.<br/>
  /// It requires a triangular mesh.
  /// </summary>
  public class SurfaceMesher3D : IDisposable {
    /// <summary>
    /// Handle to the native 3D mesher. HandleRef keeps this wrapper alive while a native call runs.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper created the native object and must delete it.
    /// </summary>
    public bool swigCMemOwn;

    internal SurfaceMesher3D(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null mesher maps to a zero handle instead of an exception.
    /// </summary>
    internal static HandleRef getCPtr(SurfaceMesher3D obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Frees the native object only if Dispose was never called and this wrapper owns it.
    /// </summary>
    ~SurfaceMesher3D() {
      Dispose(false);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the SurfaceMesher3D object.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Safe to call more than once. The owner flag is cleared before the delete and the handle
    /// zeroed after, and the lock stops Dispose and the finalizer from racing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            swigCMemOwn = false;
            mmgwrapperPINVOKE.delete_SurfaceMesher3D(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Constructor for Mmgs remeshing library.<br/>
    /// This library allows to adapt a surface mesh in 3D. It has the ability to add additional passes for mesh refinement and geometry preservation.<br/>
    /// It requires a triangular mesh.
    /// </summary>
    public SurfaceMesher3D() : this(mmgwrapperPINVOKE.new_SurfaceMesher3D(), true) {
    }

    /// <summary>
    /// Read and written straight on the native object; no value is cached on the managed side.
    /// </summary>
    public bool debug {
      set {
        mmgwrapperPINVOKE.SurfaceMesher3D_debug_set(swigCPtr, value);
      } 
      get {
        bool ret = mmgwrapperPINVOKE.SurfaceMesher3D_debug_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Re-meshes the provided 3D mesh of a surface using Mmgs remeshing library.<br/>
    /// Bindings to <c>int MMGS_Remesher(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in3DVertices">
    /// A vector of vertex points (rows of three: [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn]).
    /// </param>
    /// <param name="inFaces">
    /// A vector of faces defined between referenced vertex points in-3Dvertices (rows of three: [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3]).
    /// </param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lower value means a finer adapted mesh. Must be between 0.1 and 1.0 inclusive.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int Remesh3D(VectDouble in3DVertices, VectInt inFaces, double density) {
      // The vertex vector must hold three numbers per vertex; for example, 9 values make 3
      // vertices. Faces hold three vertex indexes each. The summary states density must lie
      // between 0.1 and 1.0, but nothing on this side checks it. A pending native error is
      // rethrown right after the call.
      int ret = mmgwrapperPINVOKE.SurfaceMesher3D_Remesh3D__SWIG_0(swigCPtr, VectDouble.getCPtr(in3DVertices), VectInt.getCPtr(inFaces), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 3D mesh of a surface using Mmgs remeshing library.<br/>
    /// Bindings to <c>int MMGS_Remesher(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in3DVertices">
    /// A vector of vertex points (rows of three: [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn]).
    /// </param>
    /// <param name="inFaces">
    /// A vector of faces defined between referenced vertex points in-3Dvertices (rows of three: [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3]).
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int Remesh3D(VectDouble in3DVertices, VectInt inFaces) {
      // Same as the overload above but without a density argument.
      int ret = mmgwrapperPINVOKE.SurfaceMesher3D_Remesh3D__SWIG_1(swigCPtr, VectDouble.getCPtr(in3DVertices), VectInt.getCPtr(inFaces));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 3D mesh of a surface using Mmgs remeshing library.<br/>
    /// Bindings to <c>int MMGS_Remesher(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in3DVertices">
    /// A vector of vertex points (rows of three: [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn]).
    /// </param>
    /// <param name="inFaces">
    /// A vector of faces defined between referenced vertex points in-3Dvertices (rows of three: [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3]).
    /// </param>
    /// <param name="solutionScalars">
    /// Numeric values for each vertex in 3D space that defines a solution field used to guide adaptivity (rows of one: [s1, s2, ..., sn]).
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int ScalarRemesh3D(VectDouble in3DVertices, VectInt inFaces, VectDouble solutionScalars) {
      // One scalar per vertex, so solutionScalars.Count should equal the vertex count. For 9
      // vertex values that is 3 scalars. The counts are not compared here.
      int ret = mmgwrapperPINVOKE.SurfaceMesher3D_ScalarRemesh3D(swigCPtr, VectDouble.getCPtr(in3DVertices), VectInt.getCPtr(inFaces), VectDouble.getCPtr(solutionScalars));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 3D mesh of a surface using Mmgs remeshing library.<br/>
    /// Bindings to <c>int MMGS_Remesher(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in3DVertices">
    /// A vector of vertex points (rows of three: [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn]).
    /// </param>
    /// <param name="inFaces">
    /// A vector of faces defined between referenced vertex points in-3Dvertices (rows of three: [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3]).
    /// </param>
    /// <param name="solutionVectors">
    /// Vectors in 3D space for each vertex that defines a solution field used to guide adaptivity: rows of three [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn].
    /// </param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int VectorRemesh3D(VectDouble in3DVertices, VectInt inFaces, VectDouble solutionVectors) {
      // Three components per vertex, so solutionVectors.Count should equal in3DVertices.Count. The
      // counts are not compared here.
      int ret = mmgwrapperPINVOKE.SurfaceMesher3D_VectorRemesh3D(swigCPtr, VectDouble.getCPtr(in3DVertices), VectInt.getCPtr(inFaces), VectDouble.getCPtr(solutionVectors));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Re-meshes the provided 3D mesh of a surface using Mmgs remeshing library but with the option to lock points and edges.<br/>
    /// Bindings to <c>int MMGS_Mesh3D(MMG5_pMesh mesh, MMG5_pSol *sol)</c>.
    /// </summary>
    /// <param name="in3DVertices">
    /// A vector of vertex points (rows of three: [y1, x1, z1, y2, x2, z2, ..., yn, xn, zn]).
    /// </param>
    /// <param name="inEdges">
    /// A vector of edges defined between referenced vertex points in-3Dvertices (rows of two: [p1, p2, p3, p4, p1, p2, p3, p4, ..., pn, pn]).
    /// </param>
    /// <param name="inFaces">
    /// A vector of faces defined between referenced vertex points in-3Dvertices (rows of three: [f1p1, f1p2, f1p3, f2p1, f2p2, f2p3, ..., fnp1, fnp2, fnp3]).
    /// </param>
    /// <param name="requiredVertices">A vector of vertex indexes to be locked. All provided vertices are locked.</param>
    /// <param name="requiredEdges">A vector of locked edges defined between locked vertex indexes.</param>
    /// <param name="density">Mesh gradation coefficient (Suggested value: 2e-1). Lower value means a finer adapted mesh.</param>
    /// <returns>An integer value indicating success or failure based on provided input.</returns>
    public int ConstrainedRemesh3D(VectDouble in3DVertices, VectInt inEdges, VectInt inFaces, VectInt requiredVertices, VectInt requiredEdges, double density) {
      // This method has no overload without a density. Locked edges should join locked vertices,
      // and nothing here checks that.
      int ret = mmgwrapperPINVOKE.SurfaceMesher3D_ConstrainedRemesh3D(swigCPtr, VectDouble.getCPtr(in3DVertices), VectInt.getCPtr(inEdges), VectInt.getCPtr(inFaces), VectInt.getCPtr(requiredVertices), VectInt.getCPtr(requiredEdges), density);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Helper function to write a mesh to .mesh format for debugging purposes.<br/>
    /// Bindings to <c>int MMGS_saveMesh(MMG5_pMesh mesh, const char* filename)</c>.
    /// </summary>
    /// <param name="filename">Path to write mesh data to.</param>
    /// <returns>A numeric value indicating whether the mesh was saved successfully.</returns>
    public int WriteMMGSMsh(string filename) {
      // No pending-exception check follows this call, so failure shows only in the returned code.
      return mmgwrapperPINVOKE.SurfaceMesher3D_WriteMMGSMsh(swigCPtr, filename);
    }

    /// <summary>
    /// Built with ownership false, so disposing the returned wrapper never frees the native vector.
    /// Read it while this mesher is still undisposed.
    /// </summary>
    public VectDouble GetVertices() {
      VectDouble ret = new VectDouble(mmgwrapperPINVOKE.SurfaceMesher3D_GetVertices(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetEdges() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher3D_GetEdges(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices. Each group of three entries is one triangle.
    /// </summary>
    public VectInt GetFaces() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher3D_GetFaces(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetVerticesRequired() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher3D_GetVerticesRequired(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// Not owned, like GetVertices: disposing the returned VectInt frees nothing native.
    /// </summary>
    public VectInt GetEdgesRequired() {
      VectInt ret = new VectInt(mmgwrapperPINVOKE.SurfaceMesher3D_GetEdgesRequired(swigCPtr), false);
      return ret;
    }
  }
}
