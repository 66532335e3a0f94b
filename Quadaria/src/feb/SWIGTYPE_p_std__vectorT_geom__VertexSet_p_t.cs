/*
 * Holds an opaque handle to a native vector so it can be passed between native calls. It has no
 * Dispose or finalizer, so it never frees the memory it points to.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t
  {
    private HandleRef swigCPtr;

    internal SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t(IntPtr cPtr, bool futureUse)
    {
      swigCPtr = new HandleRef(this, cPtr);
    }

    protected SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t()
    {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }

    internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }
}
