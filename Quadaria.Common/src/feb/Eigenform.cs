namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  /// <summary>
  ///  Class to perform eigenwert analysis. <br/> <br/> If the load case in
  ///  the model is valid for eigenwert analysis, this class calculates the
  ///  eigenforms(=diplacemnts) and the eigenwerts.
  /// </summary>
  /// <remarks>
  ///  the components of the eigenform are non-dimensional, in the sense that
  ///  the eigenwert that belongs to the eigenform gives the coefficient that
  ///  must be multiplied with the load-case to give an amplitude that
  ///  corresponds with the eigenpattern(=se also
  ///  description_of_the_analysis.pdf, par. 2.2.1.3).
  /// </remarks>
  public class Eigenform : DeformThII {
    /// <summary>
    /// Points at the Eigenform part of the native object. The base class keeps its own pointer,
    /// obtained through the upcast below.
    /// </summary>
    private HandleRef swigCPtr;
    
    /// <summary>
    /// The base gets the upcast pointer because the DeformThII part of the native object need not
    /// share its address. The ownership flag lives in the base and is set here once for both
    /// pointers.
    /// </summary>
    internal Eigenform(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Eigenform_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    /// <summary>
    /// A null wrapper yields a zero handle, so the native side receives a null pointer rather than
    /// this call throwing.
    /// </summary>
    internal static HandleRef getCPtr(Eigenform obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Hands ownership of the native object to the caller. Only an owning wrapper may do this; the
    /// wrapper is unusable afterwards because Dispose zeroes its handle.
    /// </summary>
    internal static HandleRef swigRelease(Eigenform obj) {
      if (obj != null) {
        if (!obj.swigCMemOwn)
          throw new ApplicationException("Cannot release ownership as memory is not owned");
        HandleRef ptr = obj.swigCPtr;
        // Must be cleared before Dispose runs, or Dispose would delete the native object whose
        // pointer is being returned.
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        return new HandleRef(null, IntPtr.Zero);
      }
    }
    
    /// <summary>
    /// The lock keeps an explicit Dispose and the finalizer from both reaching the delete. The flag
    /// is cleared before the delete, so a second call never frees twice.
    /// </summary>
    protected override void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_Eigenform(swigCPtr);
          }
          // Zeroed even when not owned, so repeated Dispose calls and later getCPtr calls see a
          // null pointer.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }
    
    /// <param name="model">
    ///  - Initialized model.
    /// </param>
    /// <param name="eigen_il">
    ///  - See eigenRange().
    /// </param>
    /// <param name="eigen_iu">
    ///  - See eigenRange().
    /// </param>
    /// <param name="max_iter">
    ///  - Maximum number of iterations in the analysis.
    /// </param>
    /// <param name="eps">
    ///  - Convergence criterion.
    /// </param>
    /// <param name="sign">
    ///  - -1: eigenvalues smaller then the given sigma value see EigenValue)
    ///  are sought.
    /// </param>
    /// <param name="eigen_fac">
    ///  - Eigen form values are multiplied with this factor.
    /// </param>
    /// <param name="nii_load_case_combination_inds">
    ///  - Indexes of the load case combinations for which a nii analysis must
    ///  be performed.
    /// </param>
    /// <param name="with_lccombi_nii">
    ///  - apply NII from the load case combination results on the eigenform. See
    ///  setWithLccombiNii().
    /// </param>
    /// <param name="with_initial_nii">
    ///  - apply NII from the load case results on the eigenform. See
    ///  setWithInitialNii(bool sw).
    /// </param>
    /// <param name="nii_lt0">
    ///  - true if only the nii analyses with limit values lower than zero must
    ///  be performed.
    /// </param>
    /// <param name="nii_lt0_limit">
    ///  - Limit value for consitions with configuration that gives rise to
    ///  internal forces smaller than zero.
    /// </param>
    /// <param name="nii_gt0">
    ///  - true if only the nii analyses with limit values higher than zero must
    ///  be performed.
    /// </param>
    /// <param name="nii_gt0_limit">
    ///  - Limit value for consitions with configuration that gives rise to
    ///  internal forces higher than zero.
    /// </param>
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_Eigenform__SWIG_0(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
      // Native errors are stored as a pending exception rather than thrown across the native
      // boundary. The check has to follow the call directly, or the error would surface on some
      // unrelated later call.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    /// Each shorter overload drops trailing arguments and lets the native constructor supply
    /// defaults, which this wrapper never sets.
    /// </summary>
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_Eigenform__SWIG_1(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_Eigenform__SWIG_2(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0) : this(quadariafebPINVOKE.new_Eigenform__SWIG_3(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii) : this(quadariafebPINVOKE.new_Eigenform__SWIG_4(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii) : this(quadariafebPINVOKE.new_Eigenform__SWIG_5(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds) : this(quadariafebPINVOKE.new_Eigenform__SWIG_6(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    /// Same as the list overloads, but with a single load case combination index instead of a
    /// VectIndexes list.
    /// </summary>
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_Eigenform__SWIG_7(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_Eigenform__SWIG_8(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_Eigenform__SWIG_9(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0) : this(quadariafebPINVOKE.new_Eigenform__SWIG_10(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii) : this(quadariafebPINVOKE.new_Eigenform__SWIG_11(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool with_lccombi_nii) : this(quadariafebPINVOKE.new_Eigenform__SWIG_12(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, with_lccombi_nii), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind) : this(quadariafebPINVOKE.new_Eigenform__SWIG_13(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    /// No NII load case combination is given, so none is applied to the eigenform.
    /// </summary>
    public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac) : this(quadariafebPINVOKE.new_Eigenform__SWIG_14(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    ///  Estimates the eigenvalues and the eigenvectors of a matrix
    ///  problem(displacements) Note that the Eigenvalues are squared to account
    ///  for relation between displacements and loads. The eigen vectors are not
    ///  squared.
    /// </summary>
    /// <param name="lc_combination_ind">
    ///  - See GCombiLC::analyze(int is).
    /// </param>
    public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
      // Passes the Eigenform pointer, not the base pointer, so the eigenwert analysis runs rather
      // than the DeformThII one. An eigenvalue of 2.5 means the eigenform pattern corresponds to
      // 2.5 times the load case.
      return quadariafebPINVOKE.Eigenform_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
    }
    
    /// <summary>
    ///  Wrapper to use analyzer as a Functor.
    /// </summary>
    public override int analyze(int lc_combination_ind) {
      // Same analysis without an explicit keepStiffnessMatrix flag; the native side picks its
      // value.
      return quadariafebPINVOKE.Eigenform_analyze__SWIG_1(swigCPtr, lc_combination_ind);
    }
    
    public override int analyze() {
      // Runs with the native default combination index.
      return quadariafebPINVOKE.Eigenform_analyze__SWIG_2(swigCPtr);
    }
    
    public VectReal eigenvalues() {
      // The returned VectReal owns a fresh native vector on every call, so callers should dispose
      // it. The values are the squared eigenvalues described for analyze.
      return new VectReal(quadariafebPINVOKE.Eigenform_eigenvalues(swigCPtr), true);
    }
    
    /// <summary>
    ///  Number of iterations performed in the iterative solver.
    /// </summary>
    public long nPerformedIter() {
      // Returned as long; the count comes from the last analysis.
      return quadariafebPINVOKE.Eigenform_nPerformedIter(swigCPtr);
    }
    
    /// <summary>
    ///  Scales all the results with the input scaling_type.
    /// </summary>
    /// <remarks>
    ///  The choice of scaling_type detemines the criteria for scaling seen
    ///  below.<br/> <br/> ResultScaling::NoScaling : No scaling is
    ///  performed.<br/> <br/> ResultScaling::Norm : Scaling is based on the
    ///  norm of the diplacements.<br/> <br/>
    /// </remarks>
    public void setResultScaling(int scaling_type) {
      // scaling_type takes the integer value of a ResultScaling member, such as NoScaling or Norm;
      // other values are passed through unchecked.
      quadariafebPINVOKE.Eigenform_setResultScaling(swigCPtr, scaling_type);
    }

}

}
