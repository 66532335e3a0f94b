/*
 * Value types for ray casting. AABBVertex serves as point, direction and hit result, with valid
 * marking a hit. Triangle stores three corners and a centroid slot that AABBTree.build2 fills.
 * Triangle.intersect finds where the ray meets the triangle's plane, then checks barycentric
 * coordinates to decide whether that point lies inside.
 */
namespace Quadaria.Utilities.AABBTrees
{
  public struct AABBVertex
  {
    public double x;
    public double y;
    public double z;
    /// <summary>
    /// Only the constructor sets this to true; default(AABBVertex) has it false.
    /// </summary>
    public bool valid;

    public AABBVertex(double x, double y, double z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
      this.valid = true;
    }
  }

  public struct Ray
  {
    public AABBVertex origin;
    public AABBVertex direction;

    public Ray(AABBVertex o, AABBVertex dir)
    {
      this.origin = o;
      this.direction = dir;
    }
  }

  public struct Triangle
  {
    public AABBVertex a;
    public AABBVertex b;
    public AABBVertex c;
    public AABBVertex cen;
    /// <summary>
    /// cen starts equal to a; AABBTree.build2 overwrites it with the centroid.
    /// </summary>
    public Triangle(AABBVertex a, AABBVertex b, AABBVertex c)
    {
      this.a = a;
      this.b = b;
      this.c = c;
      this.cen = a;
    }
    public AABBVertex intersect(Ray ray)
    {
      double A_x = this.a.x;
      double A_y = this.a.y;
      double A_z = this.a.z;

      double B_x = b.x;
      double B_y = b.y;
      double B_z = b.z;

      double C_x = c.x;
      double C_y = c.y;
      double C_z = c.z;

      double E1x = B_x - A_x;
      double E1y = B_y - A_y;
      double E1z = B_z - A_z;

      double E2x = C_x - A_x;
      double E2y = C_y - A_y;
      double E2z = C_z - A_z;

      double Nx = E1y * E2z - E1z * E2y;
      double Ny = E1z * E2x - E1x * E2z;
      double Nz = E1x * E2y - E1y * E2x;

      double aox = A_x - ray.origin.x;
      double aoy = A_y - ray.origin.y;
      double aoz = A_z - ray.origin.z;

      AABBVertex invalid = new AABBVertex(0, 0, 0);
      invalid.valid = false;

      // N·d is zero when the ray runs parallel to the plane or the triangle is degenerate with a
      // zero normal; either case returns an invalid (0,0,0).
      double invDet = dotProd(Nx, Ny, Nz, ray.direction.x, ray.direction.y, ray.direction.z);

      //ray parallel to triangle
      if (invDet == 0)
        return invalid;

      double aoDotN = dotProd(Nx, Ny, Nz, aox, aoy, aoz);

      // Ray parameter of the plane hit, td = N·(A − O) / N·d. Example: A = (0,0,1), B = (1,0,1), C
      // = (0,1,1), origin (0,0,0) and direction (0.2,0.2,1) give N = (0,0,1), td = 1 and P =
      // (0.2,0.2,1).
      double td = aoDotN / invDet;

      //intersection point in 3d
      double px = ray.origin.x + td * ray.direction.x;
      double py = ray.origin.y + td * ray.direction.y;
      double pz = ray.origin.z + td * ray.direction.z;

      // The point is stored before the td < 0 check, so hits behind the origin keep their
      // coordinates with valid still false. Any td of 0 or more passes that check.
      invalid.x = px;
      invalid.y = py;
      invalid.z = pz;

      //check if inside triangle
      //behind plane
      if (td < 0)
        return invalid;

      //vector for calculation
      double v = py - A_y;
      double w = pz - A_z;
      double u = px - A_x;

      double v0 = E2x;
      double v0u = E2y;
      double v0v = E2z;

      double v1 = E1x;
      double v1u = E1y;
      double v1v = E1z;

      double dot00 = dotProd(v0, v0u, v0v, v0, v0u, v0v);
      double dot01 = dotProd(v0, v0u, v0v, v1, v1u, v1v);
      double dot02 = dotProd(v0, v0u, v0v, u, v, w);
      double dot11 = dotProd(v1, v1u, v1v, v1, v1u, v1v);
      double dot12 = dotProd(v1, v1u, v1v, u, v, w);

      //uv coordinates
      double denominator = dot00 * dot11 - dot01 * dot01;
      // vCoord is P's weight along AC (E2) and uCoord is its weight along AB (E1). P is inside
      // when both are at least 0 and their sum is at most 1, edges included. The example gives 0.2
      // and 0.2, sum 0.4, so the result is valid.
      double vCoord = (dot11 * dot02 - dot01 * dot12) / denominator;
      double uCoord = (dot00 * dot12 - dot01 * dot02) / denominator;

      invalid.valid = true;
      // check if inside
      if (vCoord < 0)
      {
        invalid.valid = false;
        return invalid;
      }
      if (uCoord < 0)
      {
        invalid.valid = false;
        return invalid;
      }
      if (uCoord + vCoord > 1)
      {
        invalid.valid = false;
        return invalid;
      }

      return invalid;
    }

    private double dotProd(double ax, double ay, double az, double bx, double by, double bz)
    {
      return ax * bx + ay * by + az * bz;
    }
  }
}
