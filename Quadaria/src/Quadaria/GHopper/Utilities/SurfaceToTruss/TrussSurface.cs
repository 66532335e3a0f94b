using Rhino.Geometry;


namespace Quadaria.GHopper.Utilities.SurfaceToTruss
{
  /// <summary>
  /// Surface wraper for flips and swaps of u and v direction.
  /// </summary>
  public class TrussSurface 
  {
    protected Surface surface_;
    protected bool flipU_;
    protected bool flipV_;
    protected bool swapUV_;

    public TrussSurface(Surface surf, bool flipU, bool flipV, bool swapUV)
    {
      surface_ = surf;
      flipU_ = flipU;
      flipV_ = flipV;
      swapUV_ = swapUV;
    }

    public Point3d PointAt(double u, double v)
    {
      // Flipping mirrors a parameter within the range 0 to 1. The swap is applied after the flips,
      // so the flags act on the truss's own u and v.
      u = flipU_ ? 1.0 - u : u;
      v = flipV_ ? 1.0 - v : v;

      return swapUV_ ? surface_.PointAt(v, u) : surface_.PointAt(u, v);
    }
  }
}
