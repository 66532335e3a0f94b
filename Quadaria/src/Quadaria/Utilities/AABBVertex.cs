/*
 * Plain value types for axis-aligned bounding box trees: a 3D vertex with a validity flag, and a
 * ray given as an origin vertex and a direction vertex.
 */
using Quadaria.Elements;

namespace Quadaria.Utilities
{
  namespace AABBTrees
  {

    public struct AABBVertex
    {
      public double x;
      public double y;
      public double z;

      /// <summary>
      /// Only the constructor sets this to true; a default-initialized vertex has valid false.
      /// </summary>
      public bool valid;

      public AABBVertex(double x, double y, double z)
      {
        this.x = x;
        this.y = y;
        this.z = z;
        valid = true;
      }
    }

    public struct Ray
    {
      public AABBVertex origin;

      public AABBVertex direction;

      public Ray(AABBVertex o, AABBVertex dir)
      {
        origin = o;
        direction = dir;
      }

    }
  }
}
