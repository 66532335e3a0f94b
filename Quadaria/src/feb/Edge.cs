/*
 * Wraps a native edge between two vertices as a subclass of VertexSet. The base wrapper receives
 * the pointer converted by Edge_SWIGUpcast, while this class keeps the edge's own pointer for
 * Edge-specific calls; both share the inherited ownership flag. Constructors allocate an owned
 * native edge from two vertices, optionally with a direction vector and an angle, or copy another
 * edge with or without a map argument. Returned vertices, coordinate systems, segments, clones and
 * assign results are wrapped without ownership, whereas returned vectors are owned.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class Edge : VertexSet
  {
    /// <summary>
    /// This handle is separate from the base wrapper's. Edge calls use it, while inherited
    /// VertexSet methods use the upcast pointer held by the base.
    /// </summary>
    private HandleRef swigCPtr;

    internal Edge(IntPtr cPtr, bool cMemoryOwn)
      : base(quadariaPINVOKE.Edge_SWIGUpcast(cPtr), cMemoryOwn)
    {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Edge obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Edge()
    {
      Dispose();
    }

    /// <summary>
    /// swigCMemOwn is inherited. Clearing it here before delete_Edge means base.Dispose, which runs
    /// afterwards, finds ownership already false.
    /// </summary>
    public override void Dispose()
    {
      lock (this)
      {
        if (swigCPtr.Handle != IntPtr.Zero)
        {
          if (swigCMemOwn)
          {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_Edge(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        // base.Dispose is reached on every call, including when this handle is already zero.
        base.Dispose();
      }
    }

    /// <summary>
    /// Constructors that take only vertices and a number do not check for a pending native
    /// exception; those that also take a Vec3d or an Edge do.
    /// </summary>
    public Edge(Vertex v0, Vertex v1, double theta)
      : this(quadariaPINVOKE.new_Edge__SWIG_1(Vertex.getCPtr(v0), Vertex.getCPtr(v1), theta), true)
    {
    }

    public Edge(Vertex v0, Vertex v1)
      : this(quadariaPINVOKE.new_Edge__SWIG_2(Vertex.getCPtr(v0), Vertex.getCPtr(v1)), true)
    {
    }

    public Edge(Vertex v0, Vertex v1, Vec3d dir, double theta)
      : this(quadariaPINVOKE.new_Edge__SWIG_3(Vertex.getCPtr(v0), Vertex.getCPtr(v1), Vec3d.getCPtr(dir), theta), true)
    {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public Edge(Vertex v0, Vertex v1, Vec3d dir)
      : this(quadariaPINVOKE.new_Edge__SWIG_4(Vertex.getCPtr(v0), Vertex.getCPtr(v1), Vec3d.getCPtr(dir)), true)
    {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// A null Edge or a null map becomes a zero pointer, and any native error is rethrown here.
    /// </summary>
    public Edge(Edge arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
      : this(quadariaPINVOKE.new_Edge__SWIG_5(getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true)
    {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public Edge(Edge arg) : this(quadariaPINVOKE.new_Edge__SWIG_6(getCPtr(arg)), true)
    {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Both copy overloads overwrite this edge's native state from orig; this one also passes the
    /// map handle through.
    /// </summary>
    public virtual void copy(Edge orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
    {
      quadariaPINVOKE.Edge_copy__SWIG_0(swigCPtr, getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void copy(Edge orig)
    {
      quadariaPINVOKE.Edge_copy__SWIG_1(swigCPtr, getCPtr(orig));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
    {
      IntPtr cPtr = quadariaPINVOKE.Edge_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // The clone is wrapped with ownership false, so disposing the returned object never deletes
      // the native clone. A zero pointer from the native call yields null.
      return (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
    }

    public override DeepCloneable clone()
    {
      IntPtr cPtr = quadariaPINVOKE.Edge_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
    }

    public Edge assign(Edge arg)
    {
      // The result wraps the pointer returned by the native assignment, without ownership, so
      // disposing it leaves that native object alone.
      Edge ret = new Edge(quadariaPINVOKE.Edge_assign(swigCPtr, getCPtr(arg)), false);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual double characteristicLength()
    {
      return quadariaPINVOKE.Edge_characteristicLength(swigCPtr);
    }

    public virtual double length()
    {
      return quadariaPINVOKE.Edge_length(swigCPtr);
    }

    public virtual SWIGTYPE_p_geom__Seg3d segment()
    {
      IntPtr cPtr = quadariaPINVOKE.Edge_segment(swigCPtr);
      // Seg3d has only an opaque wrapper here, and a zero pointer yields null.
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_geom__Seg3d(cPtr, false);
    }

    public virtual Vertex nearNode(Vertex node, double lim_distance)
    {
      IntPtr cPtr = quadariaPINVOKE.Edge_nearNode(swigCPtr, Vertex.getCPtr(node), lim_distance);
      // A zero pointer from Edge_nearNode becomes null, so callers must check the result before
      // using it.
      return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    }

    public virtual CooSys coosys()
    {
      IntPtr cPtr = quadariaPINVOKE.Edge_coosys(swigCPtr);
      // The coordinate system is wrapped without ownership and is never deleted through this
      // wrapper.
      return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
    }

    public Vec3d pointOnAxis(double t, Vec3d ex0, Vec3d ex1)
    {
      Vec3d ret = new Vec3d(quadariaPINVOKE.Edge_pointOnAxis(swigCPtr, t, Vec3d.getCPtr(ex0), Vec3d.getCPtr(ex1)), true);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The result is an owned vector. n is unsigned, so a negative count cannot be passed.
    /// </summary>
    public virtual VectVec3d pointsOnAxis(uint n, Vec3d ex0, Vec3d ex1)
    {
      VectVec3d ret = new VectVec3d(quadariaPINVOKE.Edge_pointsOnAxis(swigCPtr, n, Vec3d.getCPtr(ex0), Vec3d.getCPtr(ex1)), true);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void updateCooSys()
    {
      quadariaPINVOKE.Edge_updateCooSys__SWIG_0(swigCPtr);
    }

    /// <summary>
    /// The overload that takes a direction is checked for a pending native exception; the
    /// parameterless one is not.
    /// </summary>
    public virtual void updateCooSys(Vec3d dir)
    {
      quadariaPINVOKE.Edge_updateCooSys__SWIG_1(swigCPtr, Vec3d.getCPtr(dir));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// direction(edge_ind) and the overriding direction() call separate native functions, and both
    /// return owned vectors.
    /// </summary>
    public virtual Vec3d direction(uint edge_ind)
    {
      return new Vec3d(quadariaPINVOKE.Edge_direction__SWIG_0(swigCPtr, edge_ind), true);
    }

    public override Vec3d direction()
    {
      return new Vec3d(quadariaPINVOKE.Edge_direction__SWIG_1(swigCPtr), true);
    }

    public override bool openTopology()
    {
      return quadariaPINVOKE.Edge_openTopology(swigCPtr);
    }
  }
}
