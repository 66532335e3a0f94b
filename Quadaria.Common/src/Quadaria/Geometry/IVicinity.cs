/*
 * Region test for nearness within a distance and being inside, optionally strict.
 */
namespace Quadaria.Geometry {
  public interface IVicinity {
    bool IsNear(Point3 p, double limitDist);
    bool IsInside(Point3 p, bool strict);
    string ToString();
  }
}
