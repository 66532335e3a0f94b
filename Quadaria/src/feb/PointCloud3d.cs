/*
 * Wraps a native 3D point cloud. Its point storage is exposed through pts, and
 * kdtree_get_point_count, kdtree_distance and kdtree_get_pt read points by index and coordinate
 * dimension. The nested Point wraps a single native point built from three coordinates, and its
 * native v member is exposed as a property. Both types delete their native object on Dispose only
 * when they own it, and objects made through the public constructors do own it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class PointCloud3d : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal PointCloud3d(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointCloud3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointCloud3d() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_PointCloud3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Setting passes the given wrapper's pointer to the native setter, and a null value sends a zero
  /// handle. Getting returns null for a zero pointer and otherwise a wrapper that does not own the
  /// storage.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t pts {
    set {
      quadariaPINVOKE.PointCloud3d_pts_set(swigCPtr, SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariaPINVOKE.PointCloud3d_pts_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t(cPtr, false);
      return ret;
    } 
  }

  public uint kdtree_get_point_count() {
    uint ret = quadariaPINVOKE.PointCloud3d_kdtree_get_point_count(swigCPtr);
    return ret;
  }

  public double kdtree_distance(SWIGTYPE_p_double p1, uint idx_p2, uint size) {
    // p1 is passed as a raw native pointer wrapper, and idx_p2 and size are forwarded unchanged,
    // so no range check happens on this side.
    double ret = quadariaPINVOKE.PointCloud3d_kdtree_distance(swigCPtr, SWIGTYPE_p_double.getCPtr(p1), idx_p2, size);
    return ret;
  }

  public double kdtree_get_pt(uint idx, int dim) {
    // idx selects the point and dim the coordinate; both go to the native side without checks.
    double ret = quadariaPINVOKE.PointCloud3d_kdtree_get_pt(swigCPtr, idx, dim);
    return ret;
  }

  /// <summary>
  /// Creates and owns a new native cloud.
  /// </summary>
  public PointCloud3d() : this(quadariaPINVOKE.new_PointCloud3d(), true) {
  }

  public class Point : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal Point(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Point obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Point() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_PointCloud3d_Point(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// The getter returns null for a zero pointer and otherwise a non-owning wrapper over the
    /// native v member; the setter sends a zero handle for null.
    /// </summary>
    public SWIGTYPE_p_double v {
      set {
        quadariaPINVOKE.PointCloud3d_Point_v_set(swigCPtr, SWIGTYPE_p_double.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariaPINVOKE.PointCloud3d_Point_v_get(swigCPtr);
        SWIGTYPE_p_double ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
        return ret;
      } 
    }

    /// <summary>
    /// Creates and owns a native point from the three coordinates.
    /// </summary>
    public Point(double _x, double _y, double _z) : this(quadariaPINVOKE.new_PointCloud3d_Point(_x, _y, _z), true) {
    }

  }
  
}

}
