// Stand-in of the visual-scripting host's GH_IO: plain coordinate records stored in archives.
namespace GH_IO.Types
{
  public struct GH_Point2D
  {
    public double x, y;
    public GH_Point2D(double x, double y) { this.x = x; this.y = y; }
  }

  public struct GH_Point3D
  {
    public double x, y, z;
    public GH_Point3D(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
  }
}
