/*
 * A triangle of three AABB vertices, with a ray intersection test. The test intersects the ray
 * with the triangle's plane through the edge cross product, then checks barycentric coordinates.
 * It returns the hit point with a valid flag instead of a separate success value.
 */
using Rhino;
using Rhino.Geometry;

namespace Quadaria.Utilities.AABBTrees
{
  public struct Triangle
  {
    #region Constructors

    public Triangle(AABBVertex a, AABBVertex b, AABBVertex c)
    {
      this.a = a;
      this.b = b;
      this.c = c;

      this.cen = a;
    }

    #endregion

    #region Fields

    public AABBVertex a;
    public AABBVertex b;
    public AABBVertex c;
    public AABBVertex cen;

    #endregion

    #region Methods

    /// <summary>
    /// The returned vertex has valid false when there is no hit. When the ray is parallel it is
    /// (0,0,0); when the plane lies behind the origin it carries the plane point.
    /// </summary>
    public  AABBVertex intersect(Ray ray)
    {     
      double t;
      double u;
      double v;
      double px;
      double py;
      double pz;

      var edge1_x = this.b.x - this.a.x;
      var edge1_y = this.b.y - this.a.y;
      var edge1_z = this.b.z - this.a.z;

      var edge2_x = this.c.x - this.a.x;
      var edge2_y = this.c.y - this.a.y;
      var edge2_z = this.c.z - this.a.z;

      // pvec is edge1 × edge2, the unnormalised plane normal.
      var pvec_x = edge1_y * edge2_z - edge1_z * edge2_y;
      var pvec_y = edge1_z * edge2_x - edge1_x * edge2_z;
      var pvec_z = edge1_x * edge2_y - edge1_y * edge2_x;

      var tvec_x = this.a.x - ray.origin.x;
      var tvec_y = this.a.y - ray.origin.y;
      var tvec_z = this.a.z - ray.origin.z;

      AABBVertex new_p = new AABBVertex(0, 0, 0);
      new_p.valid = false;

      // det is normal · direction and is exactly zero when the ray runs parallel to the plane.
      double det = dotProd(pvec_x, pvec_y, pvec_z,
                           ray.direction.x, ray.direction.y, ray.direction.z);

      if (det == 0.0)
      {
        return new_p;
      }

      // t is in units of the direction's length. A plane z = 1, an origin at 0 and direction
      // (0,0,2) give t = 0.5 and the point z = 1.
      t = dotProd(pvec_x, pvec_y, pvec_z,
                  tvec_x, tvec_y, tvec_z) / det;

      px = ray.origin.x + t * ray.direction.x;
      py = ray.origin.y + t * ray.direction.y;
      pz = ray.origin.z + t * ray.direction.z;

      new_p.x = px;
      new_p.y = py;
      new_p.z = pz;

      if (t < 0.0)
      {
        return new_p;
      }

      var vp_x = px - this.a.x;
      var vp_y = py - this.a.y;
      var vp_z = pz - this.a.z;

      var dot00 = dotProd(edge2_x, edge2_y, edge2_z, edge1_x, edge1_y, edge1_z);
      var dot01 = dotProd(vp_x, vp_y, vp_z, edge1_x, edge1_y, edge1_z);
      var dot02 = dotProd(vp_x, vp_y, vp_z, edge2_x, edge2_y, edge2_z);
      var dot11 = dotProd(edge2_x, edge2_y, edge2_z, edge2_x, edge2_y, edge2_z);
      var dot22 = dotProd(edge1_x, edge1_y, edge1_z, edge1_x, edge1_y, edge1_z);

      // Solves vp = v·edge1 + u·edge2. For a=(0,0,0), b=(1,0,0), c=(0,1,0) and p=(0.25,0.5,0):
      // denom = −1, u = 0.5, v = 0.25, and u+v = 0.75 ≤ 1, so the hit is valid.
      var denom = (dot00 * dot00 - dot11 * dot22);

      u = (dot00 * dot01 - dot22 * dot02) / denom;
      v = (dot00 * dot02 - dot11 * dot01) / denom;

      new_p.valid = true;

      // Points on edges or corners count as inside; only strictly negative weights or a sum above
      // 1 are rejected.
      if (v < 0.0)
      {
        new_p.valid = false;
      }

      else if (u < 0.0)
      {
        new_p.valid = false;
      }

      else if ((u + v) > 1.0)
      {
        new_p.valid = false;
      }

      return new_p;
    }

    public double dotProd(double ax, double ay, double az, double bx, double by, double bz)
    {
      return ax * bx + ay * by + az * bz;
    }
    #endregion
  }
}
