/*
 * Builds a binary tree of axis-aligned boxes over triangles and collects the points where a ray
 * segment hits them. build2 fills each triangle's centroid, then build_int_2 recursively boxes a
 * range, has Selection move the median centroid along the box's longest side to the range
 * midpoint, and splits the range there. intersect walks down from root, entering only boxes the
 * segment touches, and runs Triangle.intersect in nodes without children. root is null until
 * build2 runs, and both intersect and getNodes dereference it.
 */
using System;
using System.Collections.Generic;

namespace Quadaria.Utilities.AABBTrees
{
  public class AABBTree
  {
    public AABBTreeNode root;
    public AABBTree()
    { }
    /// <summary>
    /// Covers vertices a, b and c of triangles[l] to triangles[r - 1], and writes bbox as [minx,
    /// miny, minz, maxx, maxy, maxz]. An empty range leaves Double.MaxValue in the minima and
    /// Double.MinValue in the maxima.
    /// </summary>
    public static void bounding_box2(Triangle[] triangles, int l, int r, ref double[] bbox)
    {
      double minx = Double.MaxValue;
      double miny = Double.MaxValue;
      double minz = Double.MaxValue;
      double maxx = Double.MinValue;
      double maxy = Double.MinValue;
      double maxz = Double.MinValue;

      for (int i = l; i < r; i++)
      {
        Triangle t = triangles[i];
        double x, y, z;

        x = t.a.x; y = t.a.y; z = t.a.z;
        if (x < minx)
          minx = x;
        if (x > maxx)
          maxx = x;
        if (y < miny)
          miny = y;
        if (y > maxy)
          maxy = y;
        if (z < minz)
          minz = z;
        if (z > maxz)
          maxz = z;

        x = t.b.x; y = t.b.y; z = t.b.z;
        if (x < minx)
          minx = x;
        if (x > maxx)
          maxx = x;
        if (y < miny)
          miny = y;
        if (y > maxy)
          maxy = y;
        if (z < minz)
          minz = z;
        if (z > maxz)
          maxz = z;

        x = t.c.x; y = t.c.y; z = t.c.z;
        if (x < minx)
          minx = x;
        if (x > maxx)
          maxx = x;
        if (y < miny)
          miny = y;
        if (y > maxy)
          maxy = y;
        if (z < minz)
          minz = z;
        if (z > maxz)
          maxz = z;
      }

      bbox[0] = minx;
      bbox[1] = miny;
      bbox[2] = minz;
      bbox[3] = maxx;
      bbox[4] = maxy;
      bbox[5] = maxz;
    }



    public void build(double[] triangles)
    {
      // Each triangle takes 9 input doubles and gets 3 centre doubles, so i / 3 steps 0, 3, 6.
      // With 18 doubles, the second triangle (i = 9) fills centers[3..5].
      double[] centers = new double[triangles.Length / 3];
      for (int i = 0; i < triangles.Length; i += 9)
      {
        centers[i / 3] = (triangles[i] + triangles[i + 3] + triangles[i + 6]) / 3.0;
        centers[i / 3 + 1] = (triangles[i + 1] + triangles[i + 4] + triangles[i + 7]) / 3.0;
        centers[i / 3 + 2] = (triangles[i + 2] + triangles[i + 5] + triangles[i + 8]) / 3.0;
      }

      build_int(triangles, centers);
    }

    public void build2(Triangle[] triangles)
    {
      //compute center of triangle: average of the three vertices
      for (int i = 0; i < triangles.Length; i++)
      {
        Triangle t = triangles[i];
        t.cen.x = (t.a.x + t.b.x + t.c.x) / 3.0;
        t.cen.y = (t.a.y + t.b.y + t.c.y) / 3.0;
        t.cen.z = (t.a.z + t.b.z + t.c.z) / 3.0;
        // Triangle is a struct, so t is a copy and must be written back for the centroid to stay.
        // For example, corners (0,0,0), (3,0,0) and (0,3,0) give (1,1,0).
        triangles[i] = t;
      }
      root = build_int_2(ref triangles, 0, triangles.Length);
    }

    public List<AABBTreeNode> getNodes()
    {
      List<AABBTreeNode> nodes = new List<AABBTreeNode>();
      getNodes_int(root, ref nodes);
      return nodes;
    }

    /// <summary>
    /// Hits come back in traversal order, left subtree first, not sorted by distance.
    /// </summary>
    public List<AABBVertex> intersect(Ray ray)
    {
      List<AABBVertex> vertices = new List<AABBVertex>();
      traverse(root, ray, ref vertices);
      return vertices;
    }

    /// <summary>
    /// Reads the array as x, y, z triples. The bounds start at zero on each axis, so the box it
    /// writes always contains the origin.
    /// </summary>
    private static void bounding_box(double[] triangles, ref double[] bbox)
    {
      double minx = 0, miny = 0, minz = 0;
      double maxx = 0, maxy = 0, maxz = 0;
      for (int i = 0; i < triangles.Length; i += 3)
      {
        double x = triangles[i];
        double y = triangles[i + 1];
        double z = triangles[i + 2];
        if (x < minx)
          minx = x;
        else if (x > maxx)
          maxx = x;

        if (y < miny)
          miny = y;
        else if (y > maxy)
          maxy = y;

        if (z < minz)
          minz = z;
        else if (z > maxz)
          maxz = z;
      }
      bbox[0] = minx;
      bbox[1] = miny;
      bbox[2] = minz;
      bbox[3] = maxx;
      bbox[4] = maxy;
      bbox[5] = maxz;
    }

    private void build_int(double[] triangles, double[] centers)
    {
      double[] bbox = new double[6];
      bounding_box(triangles, ref bbox);

      //long side
      double dx = bbox[3] - bbox[0];
      double dy = bbox[4] - bbox[1];
      double dz = bbox[5] - bbox[2];

      if (dx > dy && dx > dz)
      {
        //compute median
        double median = bbox[0] + dx / 2;

        for (int i = 0; i < centers.Length; i += 3)
        {
          double x = centers[i];
        }
      }
    }

    /// <summary>
    /// Returns the subtree for triangles[l..r), with r exclusive. Each call boxes its own range
    /// first, so every node's box covers all the triangles beneath it.
    /// </summary>
    private AABBTreeNode build_int_2(ref Triangle[] triangles, int l, int r)
    {
      double[] bbox = new double[6];
      bounding_box2(triangles, l, r, ref bbox);

      //long side
      double dx = bbox[3] - bbox[0];
      double dy = bbox[4] - bbox[1];
      double dz = bbox[5] - bbox[2];

      if (r - l == 1)
      {
        AABBTreeNode leaf = new AABBTreeNode(bbox[0], bbox[1], bbox[2],
            bbox[3], bbox[4], bbox[5]);
        leaf.tris.Add(triangles[l]);
        return leaf;
      }
      else
      {
        // Midpoint as an absolute index: l = 2 and r = 7 give mid = 4, so the left child takes [2,
        // 4) and the right child takes [4, 7).
        int mid = l + ((r - l) >> 1);
        // Partitions along the longest side, and ties fall through, so dx = dy = 5 with dz = 1
        // picks y. The returned triangle is unused. The call matters for its in-place reorder,
        // which leaves the median centroid at mid with no larger centroid before it and no smaller
        // one after.
        if (dx > dy && dx > dz)
          Selection.qsTx(triangles, l, r);
        else if (dy > dz)
          Selection.qsTy(triangles, l, r);
        else
          Selection.qsTz(triangles, l, r);
        AABBTreeNode node = new AABBTreeNode(bbox[0], bbox[1], bbox[2],
            bbox[3], bbox[4], bbox[5]);
        if (mid != 0)
        {
          // mid is an absolute index while r - l is a count. For l = 0, r = 2 the test is 1 + 1 ==
          // 2, so both triangles share one leaf. For l = 3, r = 5 it is 5 != 2, so they are split
          // into children.
          if (mid + 1 == r - l)
          {
            AABBTreeNode leaf = new AABBTreeNode(bbox[0], bbox[1], bbox[2],
                bbox[3], bbox[4], bbox[5]);
            for (int i = l; i < r; i++)
            {
              leaf.tris.Add(triangles[i]);
            }
            return leaf;
          }
          node.left = build_int_2(ref triangles, l, mid);
        }
        // The test reduces to mid == 0, which in this branch needs l = 0 and r - l below 2.
        if ((r - l - mid) == (r - l))
        {
          AABBTreeNode leaf = new AABBTreeNode(bbox[0], bbox[1], bbox[2],
              bbox[3], bbox[4], bbox[5]);
          for (int i = l; i < r; i++)
          {
            leaf.tris.Add(triangles[i]);
          }
          return leaf;
        }
        else
        {
          node.right = build_int_2(ref triangles, mid, r);
        }
        return node;
      }
    }

    /// <summary>
    /// Visits in pre-order: the node, then its left subtree, then its right. The node passed in
    /// must not be null.
    /// </summary>
    private void getNodes_int(AABBTreeNode node, ref List<AABBTreeNode> nodes)
    {
      nodes.Add(node);
      if (node.left != null)
        getNodes_int(node.left, ref nodes);
      if (node.right != null)
        getNodes_int(node.right, ref nodes);
    }

    /// <summary>
    /// A node without children tests each stored triangle and keeps only results with valid set. An
    /// inner node recurses into whichever children exist.
    /// </summary>
    private void traverse(AABBTreeNode node, Ray ray, ref List<AABBVertex> nodes)
    {
      if (node.intersect(ray))
      {
        if (node.left == null && node.right == null)
        {
          for (int i = 0; i < node.tris.Count; i++)
          {
            AABBVertex v = node.tris[i].intersect(ray);
            if (v.valid)
            {
              nodes.Add(v);
            }
          }
        }
        else
        {
          if (node.left != null)
            traverse(node.left, ray, ref nodes);
          if (node.right != null)
            traverse(node.right, ray, ref nodes);
        }
      }
    }
  }

  /// <summary>
  /// A box from lower corner (lx, ly, lz) to upper corner (ux, uy, uz). tris is filled only for
  /// nodes that build_int_2 returns as leaves.
  /// </summary>
  public class AABBTreeNode
  {
    //bbox
    public double lx;
    public double ly;
    public double lz;
    public double ux;
    public double uy;
    public double uz;

    public AABBTreeNode left;
    public AABBTreeNode right;

    //list of triangles
    public List<Triangle> tris;

    public AABBTreeNode(double lx, double ly, double lz, double ux, double uy, double uz)
    {
      this.lx = lx;
      this.ly = ly;
      this.lz = lz;

      this.ux = ux;
      this.uy = uy;
      this.uz = uz;

      this.tris = new List<Triangle>();
    }

    /// <summary>
    /// Slab test on the segment from origin to origin + direction: the per-axis entry and exit
    /// parameters are intersected, and the result must overlap (0, 1). Example: origin (0,0,0),
    /// direction (2,2,2) and box [1,3] on each axis give [0.5, 1.5] per axis. Since 0.5 &lt; 1 and
    /// 1.5 &gt; 0, it returns true.
    /// </summary>
    public bool intersect(Ray r)
    {
      double tmin = 0;
      double tmax = 1;

      double tminx, tmaxx;
      // A negative component meets the upper plane first, so the bounds swap to keep tminx no
      // greater than tmaxx.
      if (r.direction.x >= 0)
      {
        tminx = (lx - r.origin.x) / r.direction.x;
        tmaxx = (ux - r.origin.x) / r.direction.x;
      }
      else
      {
        tminx = (ux - r.origin.x) / r.direction.x;
        tmaxx = (lx - r.origin.x) / r.direction.x;
      }

      double tminy, tmaxy;
      if (r.direction.y >= 0)
      {
        tminy = (ly - r.origin.y) / r.direction.y;
        tmaxy = (uy - r.origin.y) / r.direction.y;
      }
      else
      {
        tminy = (uy - r.origin.y) / r.direction.y;
        tmaxy = (ly - r.origin.y) / r.direction.y;
      }

      // Disjoint x and y intervals share no point; otherwise the interval narrows to their overlap
      // before z is checked.
      if (tminx > tmaxy || tminy > tmaxx) return false;
      if (tminy > tminx) tminx = tminy;
      if (tmaxy < tmaxx) tmaxx = tmaxy;

      double tminz, tmaxz;
      if (r.direction.z >= 0)
      {
        tminz = (lz - r.origin.z) / r.direction.z;
        tmaxz = (uz - r.origin.z) / r.direction.z;
      }
      else
      {
        tminz = (uz - r.origin.z) / r.direction.z;
        tmaxz = (lz - r.origin.z) / r.direction.z;
      }

      if (tminx > tmaxz || tminz > tmaxx) return false;
      if (tminz > tminx) tminx = tminz;
      if (tmaxz < tmaxx) tmaxx = tmaxz;

      return (tminx < tmax && tmaxx > tmin);
    }
  }
}
