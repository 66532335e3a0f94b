/*
 * Wraps a native symmetric-matrix object and its two nested element iterators in managed classes.
 * Every operation is forwarded to a static quadariafebPINVOKE entry point, passing the native
 * pointer held in a HandleRef. Each wrapper pairs that pointer with an ownership flag. Objects
 * made by public constructors, by clone and by the iterator factory methods own their native
 * object and delete it on Dispose or finalization. Results of assign, row, col, data, the p_
 * accessors, diagonal and the iterators' ref methods only borrow memory held elsewhere. Most calls
 * check SWIGPendingException right after the native call, so a failure recorded natively is
 * rethrown at the call that caused it.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class MatSymCSR : IDisposable {
  /// <summary>
  /// Holds a native iterator over the matrix that is moved with incRow and incCol and read through
  /// __ref__ or __deref__; ElementLowerLeftTriangleIterator below has the same shape and lifetime
  /// rules.
  /// </summary>
  public class ElementUpperRightTriangleIterator : IDisposable {
    /// <summary>
    /// The HandleRef keeps this wrapper reachable for the length of each native call, so the
    /// finalizer cannot delete the native iterator while a call is still using it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper must delete the native iterator; it is public, so outside code
    /// can clear it to hand deletion to someone else.
    /// </summary>
    public bool swigCMemOwn;

    /// <summary>
    /// Takes the raw pointer as given; callers decide ownership, so factory methods pass true while
    /// assign passes false.
    /// </summary>
    internal ElementUpperRightTriangleIterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so the native side receives a null pointer rather than
    /// a managed NullReferenceException being thrown here.
    /// </summary>
    internal static HandleRef getCPtr(ElementUpperRightTriangleIterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization; it takes the
    /// same release path as Dispose.
    /// </summary>
    ~ElementUpperRightTriangleIterator() {
      Dispose(false);
    }

    /// <summary>
    /// Releases the native iterator now and removes the object from the finalizer queue, so the
    /// delete cannot happen twice.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposing argument is not consulted: explicit and finalizer-driven disposal do identical
    /// work.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      // Locking the wrapper serialises a concurrent Dispose call with the finalizer so the handle
      // is checked and zeroed as one step.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // The flag is cleared before the native delete, so a re-entrant or repeated Dispose
            // skips the delete even if the first one is still in progress.
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_MatSymCSR_ElementUpperRightTriangleIterator(swigCPtr);
          }
          // The handle is zeroed whether or not it was owned, so after Dispose a non-owning
          // wrapper also passes a null pointer to any later native call.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Builds a new native iterator on the given matrix at the given row and column and owns it;
    /// none of the arguments is copied or kept by the managed wrapper itself.
    /// </summary>
    public ElementUpperRightTriangleIterator(MatSymCSR mat, SWIGTYPE_p_MKL_INT row, SWIGTYPE_p_MKL_INT col) : this(quadariafebPINVOKE.new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_0(MatSymCSR.getCPtr(mat), SWIGTYPE_p_MKL_INT.getCPtr(row), SWIGTYPE_p_MKL_INT.getCPtr(col)), true) {
      // The native constructor can record an exception instead of throwing across the boundary; it
      // is rethrown here, after the owning wrapper already exists.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Row-only variant of the constructor above; the native side picks the starting column.
    /// </summary>
    public ElementUpperRightTriangleIterator(MatSymCSR mat, SWIGTYPE_p_MKL_INT row) : this(quadariafebPINVOKE.new_MatSymCSR_ElementUpperRightTriangleIterator__SWIG_1(MatSymCSR.getCPtr(mat), SWIGTYPE_p_MKL_INT.getCPtr(row)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Copies arg's position into this iterator natively and returns a non-owning wrapper around
    /// the pointer the native call returns, so disposing the result deletes nothing.
    /// </summary>
    public MatSymCSR.ElementUpperRightTriangleIterator assign(MatSymCSR.ElementUpperRightTriangleIterator arg) {
      MatSymCSR.ElementUpperRightTriangleIterator ret = new MatSymCSR.ElementUpperRightTriangleIterator(quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_assign(swigCPtr, MatSymCSR.ElementUpperRightTriangleIterator.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overwrites this iterator's state from orig in place; unlike assign, it returns nothing and
    /// creates no new wrapper.
    /// </summary>
    public void copy(MatSymCSR.ElementUpperRightTriangleIterator orig) {
      quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_copy(swigCPtr, MatSymCSR.ElementUpperRightTriangleIterator.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Wraps the current element's address without a null test, so the result is never null even if
    /// the native pointer is zero.
    /// </summary>
    public SWIGTYPE_p_double __ref__() {
      return new SWIGTYPE_p_double(quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator___ref__(swigCPtr), false);
    }

    /// <summary>
    /// Unlike __ref__, a zero pointer comes back as null, so callers can treat null as no current
    /// element.
    /// </summary>
    public SWIGTYPE_p_double __deref__() {
      IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator___deref__(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
    }

    /// <summary>
    /// Steps one row with no exception check afterwards; the counted overload below does check.
    /// </summary>
    public void incRow() {
      quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_0(swigCPtr);
    }

    /// <summary>
    /// nrow is passed as a pointer wrapper; a null wrapper reaches the native side as a null
    /// pointer through getCPtr.
    /// </summary>
    public void incRow(SWIGTYPE_p_MKL_INT nrow) {
      quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_incRow__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(nrow));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Single-step column move; like incRow(), it does not consult the pending-exception flag.
    /// </summary>
    public void incCol() {
      quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_0(swigCPtr);
    }

    /// <summary>
    /// Counted column step; any exception recorded by the native call is rethrown before returning.
    /// </summary>
    public void incCol(SWIGTYPE_p_MKL_INT ncol) {
      quadariafebPINVOKE.MatSymCSR_ElementUpperRightTriangleIterator_incCol__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(ncol));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Lower-left counterpart of the upper-right iterator, with the same ownership flag, locking
  /// Dispose, and ref, deref and step methods backed by their own native entry points.
  /// </summary>
  public class ElementLowerLeftTriangleIterator : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal ElementLowerLeftTriangleIterator(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElementLowerLeftTriangleIterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElementLowerLeftTriangleIterator() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Same release rules as the upper-right iterator: delete only when owned, flag cleared first,
    /// and the handle always zeroed so repeated calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_MatSymCSR_ElementLowerLeftTriangleIterator(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public ElementLowerLeftTriangleIterator(MatSymCSR mat, SWIGTYPE_p_MKL_INT row, SWIGTYPE_p_MKL_INT col) : this(quadariafebPINVOKE.new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_0(MatSymCSR.getCPtr(mat), SWIGTYPE_p_MKL_INT.getCPtr(row), SWIGTYPE_p_MKL_INT.getCPtr(col)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public ElementLowerLeftTriangleIterator(MatSymCSR mat, SWIGTYPE_p_MKL_INT row) : this(quadariafebPINVOKE.new_MatSymCSR_ElementLowerLeftTriangleIterator__SWIG_1(MatSymCSR.getCPtr(mat), SWIGTYPE_p_MKL_INT.getCPtr(row)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public MatSymCSR.ElementLowerLeftTriangleIterator assign(MatSymCSR.ElementLowerLeftTriangleIterator arg) {
      // The returned wrapper is built with ownership false, so it never deletes the native
      // iterator it refers to.
      MatSymCSR.ElementLowerLeftTriangleIterator ret = new MatSymCSR.ElementLowerLeftTriangleIterator(quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_assign(swigCPtr, MatSymCSR.ElementLowerLeftTriangleIterator.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void copy(MatSymCSR.ElementLowerLeftTriangleIterator orig) {
      quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_copy(swigCPtr, MatSymCSR.ElementLowerLeftTriangleIterator.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public SWIGTYPE_p_double __ref__() {
      return new SWIGTYPE_p_double(quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator___ref__(swigCPtr), false);
    }

    public SWIGTYPE_p_double __deref__() {
      IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator___deref__(swigCPtr);
      // A zero pointer from the native side is reported as null rather than wrapped.
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
    }

    public void incCol() {
      quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_0(swigCPtr);
    }

    public void incCol(SWIGTYPE_p_MKL_INT ncol) {
      quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_incCol__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(ncol));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void incRow() {
      quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_0(swigCPtr);
    }

    public void incRow(SWIGTYPE_p_MKL_INT nrow) {
      quadariafebPINVOKE.MatSymCSR_ElementLowerLeftTriangleIterator_incRow__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(nrow));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Native matrix pointer; after Dispose it is a zero handle, so further calls pass a null pointer
  /// to the native side.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native matrix; constructors set it true, assign sets it
  /// false.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Used by the public constructors and by methods that wrap a returned native matrix, with the
  /// ownership the caller chooses.
  /// </summary>
  internal MatSymCSR(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers, such as the iterator constructors, pass a matrix to native code; null
  /// becomes a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(MatSymCSR obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MatSymCSR() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native matrix at most once: the ownership flag is cleared before the delete and
  /// the handle is zeroed after it, under a lock on this object.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          quadariafebPINVOKE.delete_MatSymCSR(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a native matrix with the default native constructor and owns it; there is no exception
  /// check here, unlike the other constructors.
  /// </summary>
  public MatSymCSR() : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds the matrix from a native MatBndReal; clearA is passed through unchanged, and whatever
  /// it does to A happens on the native side.
  /// </summary>
  public MatSymCSR(SWIGTYPE_p_MatBndReal A, bool clearA) : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_1(SWIGTYPE_p_MatBndReal.getCPtr(A), clearA), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same source as the constructor above, but the native overload without the clearA argument is
  /// called.
  /// </summary>
  public MatSymCSR(SWIGTYPE_p_MatBndReal A) : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_2(SWIGTYPE_p_MatBndReal.getCPtr(A)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy construction from another matrix; the new wrapper owns the copy independently of
  /// arg.
  /// </summary>
  public MatSymCSR(MatSymCSR arg) : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_3(MatSymCSR.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the matrix from a Mapper; resize(Mapper) below uses the same kind of input on an
  /// existing matrix.
  /// </summary>
  public MatSymCSR(Mapper mapper) : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_4(Mapper.getCPtr(mapper)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the matrix from raw adjacency arrays and numbering vectors for nnodes nodes; resize
  /// with the same parameter list redoes this on an existing matrix.
  /// </summary>
  public MatSymCSR(SWIGTYPE_p_int xadj, SWIGTYPE_p_int adjncy, SWIGTYPE_p_VecIndexes dof_num, SWIGTYPE_p_VecIndexes equ_num, SWIGTYPE_p_VecIndexes inv_equ_num, int nnodes) : this(quadariafebPINVOKE.new_MatSymCSR__SWIG_5(SWIGTYPE_p_int.getCPtr(xadj), SWIGTYPE_p_int.getCPtr(adjncy), SWIGTYPE_p_VecIndexes.getCPtr(dof_num), SWIGTYPE_p_VecIndexes.getCPtr(equ_num), SWIGTYPE_p_VecIndexes.getCPtr(inv_equ_num), nnodes), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public MatSymCSR assign(MatSymCSR arg) {
    // assign hands back a wrapper that does not own the native result, like the iterator's
    // assign, so disposing it never deletes anything.
    MatSymCSR ret = new MatSymCSR(quadariafebPINVOKE.MatSymCSR_assign(swigCPtr, MatSymCSR.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Virtual, so subclasses can return their own type; a zero native result becomes null, and any
  /// other result is wrapped as owned.
  /// </summary>
  public virtual MatSymCSR clone() {
    IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_clone(swigCPtr);
    MatSymCSR ret = (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overwrites this matrix from orig in place and keeps this wrapper and its ownership unchanged.
  /// </summary>
  public void copy(MatSymCSR orig) {
    quadariafebPINVOKE.MatSymCSR_copy(swigCPtr, MatSymCSR.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned vector does not own its native storage, so it stays usable only while the native
  /// object that holds that storage is alive.
  /// </summary>
  public VectIndexes row() {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.MatSymCSR_row(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Borrowed like row(): disposing the result never frees anything.
  /// </summary>
  public VectIndexes col() {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.MatSymCSR_col(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The values come back as a borrowed VectReal; it is not a copy that outlives the matrix.
  /// </summary>
  public VectReal data() {
    VectReal ret = new VectReal(quadariafebPINVOKE.MatSymCSR_data(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Raw pointer accessor; a zero native pointer becomes null, otherwise the result is a non-owning
  /// wrapper.
  /// </summary>
  public SWIGTYPE_p_MKL_INT p_row() {
    IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_p_row(swigCPtr);
    SWIGTYPE_p_MKL_INT ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_MKL_INT(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_MKL_INT p_col() {
    IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_p_col(swigCPtr);
    SWIGTYPE_p_MKL_INT ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_MKL_INT(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_double p_data() {
    IntPtr cPtr = quadariafebPINVOKE.MatSymCSR_p_data(swigCPtr);
    SWIGTYPE_p_double ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The count comes straight from the native call and is returned only after the pending-exception
  /// check.
  /// </summary>
  public int nrows() {
    int ret = quadariafebPINVOKE.MatSymCSR_nrows(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes fac to the native matrix, which changes it in place.
  /// </summary>
  public void scale(double fac) {
    quadariafebPINVOKE.MatSymCSR_scale(swigCPtr, fac);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void initialize() {
    quadariafebPINVOKE.MatSymCSR_initialize(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isEmpty() {
    bool ret = quadariafebPINVOKE.MatSymCSR_isEmpty(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Parameterless clear; the overloads below take a column index together with either graph arrays
  /// or a Mapper.
  /// </summary>
  public void clear() {
    quadariafebPINVOKE.MatSymCSR_clear__SWIG_0(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native result for the (row_ind, col_ind) pair unchanged; the managed side performs
  /// no range check.
  /// </summary>
  public int index(int row_ind, int col_ind) {
    int ret = quadariafebPINVOKE.MatSymCSR_index(swigCPtr, row_ind, col_ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Raw-array form of resize, with the same arguments as the six-argument constructor.
  /// </summary>
  public void resize(SWIGTYPE_p_int xadj, SWIGTYPE_p_int adjncy, SWIGTYPE_p_VecIndexes dof_num, SWIGTYPE_p_VecIndexes equ_num, SWIGTYPE_p_VecIndexes inv_equ_num, int nnodes) {
    quadariafebPINVOKE.MatSymCSR_resize__SWIG_0(swigCPtr, SWIGTYPE_p_int.getCPtr(xadj), SWIGTYPE_p_int.getCPtr(adjncy), SWIGTYPE_p_VecIndexes.getCPtr(dof_num), SWIGTYPE_p_VecIndexes.getCPtr(equ_num), SWIGTYPE_p_VecIndexes.getCPtr(inv_equ_num), nnodes);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mapper form of resize, matching the Mapper constructor.
  /// </summary>
  public void resize(Mapper mapper) {
    quadariafebPINVOKE.MatSymCSR_resize__SWIG_1(swigCPtr, Mapper.getCPtr(mapper));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each of these three diagonal queries returns the native double as is, after the exception
  /// check.
  /// </summary>
  public double maxDiaElem() {
    double ret = quadariafebPINVOKE.MatSymCSR_maxDiaElem(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double maxAbsDiaElem() {
    double ret = quadariafebPINVOKE.MatSymCSR_maxAbsDiaElem(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double meanAbsDiaElem() {
    double ret = quadariafebPINVOKE.MatSymCSR_meanAbsDiaElem(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fills vec with column col_ind, using explicit adjacency arrays and numbering; the Mapper
  /// overload below passes that information as one object.
  /// </summary>
  public void column(VecSparse vec, int col_ind, SWIGTYPE_p_int xadj, SWIGTYPE_p_int adjncy, SWIGTYPE_p_VecIndexes dof_num, SWIGTYPE_p_VecIndexes equ_num, SWIGTYPE_p_VecIndexes node_num) {
    quadariafebPINVOKE.MatSymCSR_column__SWIG_0(swigCPtr, VecSparse.getCPtr(vec), col_ind, SWIGTYPE_p_int.getCPtr(xadj), SWIGTYPE_p_int.getCPtr(adjncy), SWIGTYPE_p_VecIndexes.getCPtr(dof_num), SWIGTYPE_p_VecIndexes.getCPtr(equ_num), SWIGTYPE_p_VecIndexes.getCPtr(node_num));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void column(VecSparse vec, int col_ind, Mapper mapper) {
    quadariafebPINVOKE.MatSymCSR_column__SWIG_1(swigCPtr, VecSparse.getCPtr(vec), col_ind, Mapper.getCPtr(mapper));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning pointer wrapper with no null test, so a zero native pointer still
  /// produces a non-null object.
  /// </summary>
  public SWIGTYPE_p_double diagonal(int idx) {
    SWIGTYPE_p_double ret = new SWIGTYPE_p_double(quadariafebPINVOKE.MatSymCSR_diagonal(swigCPtr, idx), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Column clear that also passes alpha; the next overload calls a separate native entry point
  /// that takes no alpha.
  /// </summary>
  public void clear(int col_ind, SWIGTYPE_p_int xadj, SWIGTYPE_p_int adjncy, SWIGTYPE_p_VecIndexes dof_nums, SWIGTYPE_p_VecIndexes equ_nums, SWIGTYPE_p_VecIndexes node_nums, double alpha) {
    quadariafebPINVOKE.MatSymCSR_clear__SWIG_1(swigCPtr, col_ind, SWIGTYPE_p_int.getCPtr(xadj), SWIGTYPE_p_int.getCPtr(adjncy), SWIGTYPE_p_VecIndexes.getCPtr(dof_nums), SWIGTYPE_p_VecIndexes.getCPtr(equ_nums), SWIGTYPE_p_VecIndexes.getCPtr(node_nums), alpha);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear(int col_ind, SWIGTYPE_p_int xadj, SWIGTYPE_p_int adjncy, SWIGTYPE_p_VecIndexes dof_nums, SWIGTYPE_p_VecIndexes equ_nums, SWIGTYPE_p_VecIndexes node_nums) {
    quadariafebPINVOKE.MatSymCSR_clear__SWIG_2(swigCPtr, col_ind, SWIGTYPE_p_int.getCPtr(xadj), SWIGTYPE_p_int.getCPtr(adjncy), SWIGTYPE_p_VecIndexes.getCPtr(dof_nums), SWIGTYPE_p_VecIndexes.getCPtr(equ_nums), SWIGTYPE_p_VecIndexes.getCPtr(node_nums));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mapper-based column clear with alpha; the overload after it omits alpha.
  /// </summary>
  public void clear(int col_ind, Mapper mapper, double alpha) {
    quadariafebPINVOKE.MatSymCSR_clear__SWIG_3(swigCPtr, col_ind, Mapper.getCPtr(mapper), alpha);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear(int col_ind, Mapper mapper) {
    quadariafebPINVOKE.MatSymCSR_clear__SWIG_4(swigCPtr, col_ind, Mapper.getCPtr(mapper));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Operates on the native matrix in place and returns nothing.
  /// </summary>
  public void compress() {
    quadariafebPINVOKE.MatSymCSR_compress(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This matrix is passed first and result second; the native call decides what is written to
  /// result.
  /// </summary>
  public void addLowerTriangle(MatSymCSR result) {
    quadariafebPINVOKE.MatSymCSR_addLowerTriangle(swigCPtr, MatSymCSR.getCPtr(result));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Changes the native matrix in place; nothing is returned to the managed side.
  /// </summary>
  public void makeZeroBased() {
    quadariafebPINVOKE.MatSymCSR_makeZeroBased(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the iterator's assign, the returned iterator owns its native object and must be
  /// disposed to free it promptly.
  /// </summary>
  public MatSymCSR.ElementUpperRightTriangleIterator UpperRightTriangleItr(SWIGTYPE_p_MKL_INT row, SWIGTYPE_p_MKL_INT col) {
    MatSymCSR.ElementUpperRightTriangleIterator ret = new MatSymCSR.ElementUpperRightTriangleIterator(quadariafebPINVOKE.MatSymCSR_UpperRightTriangleItr__SWIG_0(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(row), SWIGTYPE_p_MKL_INT.getCPtr(col)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Row-only overload, calling the native factory that takes no column.
  /// </summary>
  public MatSymCSR.ElementUpperRightTriangleIterator UpperRightTriangleItr(SWIGTYPE_p_MKL_INT row) {
    MatSymCSR.ElementUpperRightTriangleIterator ret = new MatSymCSR.ElementUpperRightTriangleIterator(quadariafebPINVOKE.MatSymCSR_UpperRightTriangleItr__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(row)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Lower-left counterpart of UpperRightTriangleItr; the returned iterator is also owned.
  /// </summary>
  public MatSymCSR.ElementLowerLeftTriangleIterator LowerLeftTriangleItr(SWIGTYPE_p_MKL_INT row, SWIGTYPE_p_MKL_INT col) {
    MatSymCSR.ElementLowerLeftTriangleIterator ret = new MatSymCSR.ElementLowerLeftTriangleIterator(quadariafebPINVOKE.MatSymCSR_LowerLeftTriangleItr__SWIG_0(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(row), SWIGTYPE_p_MKL_INT.getCPtr(col)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Row-only lower-left factory; its result is owned like the other factory results.
  /// </summary>
  public MatSymCSR.ElementLowerLeftTriangleIterator LowerLeftTriangleItr(SWIGTYPE_p_MKL_INT row) {
    MatSymCSR.ElementLowerLeftTriangleIterator ret = new MatSymCSR.ElementLowerLeftTriangleIterator(quadariafebPINVOKE.MatSymCSR_LowerLeftTriangleItr__SWIG_1(swigCPtr, SWIGTYPE_p_MKL_INT.getCPtr(row)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
