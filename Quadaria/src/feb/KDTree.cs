/*
 * Wraps a native k-d tree of 3D points. insert adds coordinates, and the queries return either a
 * single int index or a VectInt of indexes wrapped with ownership, so the caller's wrapper deletes
 * it. Dispose releases an owned native tree once and zeroes the handle, so repeated calls do
 * nothing.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class KDTree : IDisposable
  {
    private HandleRef swigCPtr;
    /// <summary>
    /// When true, Dispose deletes the native tree; it is cleared before deletion.
    /// </summary>
    public bool swigCMemOwn;

    internal KDTree(IntPtr cPtr, bool cMemoryOwn)
    {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(KDTree obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~KDTree()
    {
      Dispose();
    }

    public virtual void Dispose()
    {
      lock (this)
      {
        if (swigCPtr.Handle != IntPtr.Zero)
        {
          if (swigCMemOwn)
          {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_KDTree(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public KDTree() : this(quadariaPINVOKE.new_KDTree(), true)
    {
    }

    public void insert(double x, double y, double z)
    {
      quadariaPINVOKE.KDTree_insert(swigCPtr, x, y, z);
    }

    /// <summary>
    /// Returns a single index; point(ind) turns an index back into coordinates.
    /// </summary>
    public int nearest(double x, double y, double z)
    {
      return quadariaPINVOKE.KDTree_nearest__SWIG_0(swigCPtr, x, y, z);
    }

    public VectInt nearest(double x, double y, double z, double limit_dist)
    {
      return new VectInt(quadariaPINVOKE.KDTree_nearest__SWIG_1(swigCPtr, x, y, z, limit_dist), true);
    }

    /// <summary>
    /// The limit is passed through unchanged. Its parameter is named square_limit_dist, unlike
    /// limit_dist and r in the other queries, so the two kinds of limit must not be mixed.
    /// </summary>
    public int isNear(double x, double y, double z, double square_limit_dist)
    {
      return quadariaPINVOKE.KDTree_isNear(swigCPtr, x, y, z, square_limit_dist);
    }

    /// <summary>
    /// n is a signed int here, while order takes its count as uint.
    /// </summary>
    public VectInt nNearest(double x, double y, double z, int n)
    {
      return new VectInt(quadariaPINVOKE.KDTree_nNearest(swigCPtr, x, y, z, n), true);
    }

    public VectInt rNearest(double x, double y, double z, double r)
    {
      return new VectInt(quadariaPINVOKE.KDTree_rNearest(swigCPtr, x, y, z, r), true);
    }

    public Vec3d point(int ind)
    {
      // The coordinates come back as an owned Vec3d, which the caller's wrapper deletes.
      return new Vec3d(quadariaPINVOKE.KDTree_point(swigCPtr, ind), true);
    }

    public int snapIndex(int ind)
    {
      return quadariaPINVOKE.KDTree_snapIndex(swigCPtr, ind);
    }

    public int snapIndex_nearest(double x, double y, double z)
    {
      return quadariaPINVOKE.KDTree_snapIndex_nearest(swigCPtr, x, y, z);
    }

    public int snapIndex_isNear(double x, double y, double z, double square_limit_dist)
    {
      return quadariaPINVOKE.KDTree_snapIndex_isNear(swigCPtr, x, y, z, square_limit_dist);
    }

    /// <summary>
    /// The parameterless order returns nothing, while the overloads that take a distance return a
    /// VectInt.
    /// </summary>
    public void order()
    {
      quadariaPINVOKE.KDTree_order__SWIG_0(swigCPtr);
    }

    /// <summary>
    /// do_not_snap_first_n is unsigned and passed through unchanged. The one-argument overload
    /// calls a separate native function rather than this one.
    /// </summary>
    public VectInt order(double limit_dist, uint do_not_snap_first_n)
    {
      return new VectInt(quadariaPINVOKE.KDTree_order__SWIG_1(swigCPtr, limit_dist, do_not_snap_first_n), true);
    }

    public VectInt order(double limit_dist)
    {
      return new VectInt(quadariaPINVOKE.KDTree_order__SWIG_2(swigCPtr, limit_dist), true);
    }
  }
}
