/*
 * Quickselect routines reorder an array in place so that index key holds the value it would hold
 * after sorting, with no larger key before it and no smaller key after it. One copy works on
 * doubles. Three copies work on triangles keyed by centroid x, y or z and swap whole triangles.
 * Each uses three-way partitioning: keys equal to the pivot are parked at both ends, then moved
 * beside the pivot. The ranged qsT* overloads take a half-open range and select its midpoint,
 * which matches the split point in AABBTree.build_int_2.
 */
using System;

namespace Quadaria.Utilities.AABBTrees
{
  public class Selection
  {
    /// <summary>
    /// Lowercase main is not a C# entry point; it only runs testMedian.
    /// </summary>
    public static void main(string[] args)
    {
      testMedian();
    }

    public static double qs(double[] array)
    {
      // r is inclusive, hence Length - 1. key = Length / 2, so length 5 selects index 2, and
      // length 4 also selects index 2, the upper of the two middles.
      return quickselect(array, 0, array.Length - 1, array.Length / 2);
    }

    public static Triangle qsTx(Triangle[] array)
    {
      return quickselectTx(array, 0, array.Length - 1, array.Length / 2);
    }

    /// <summary>
    /// Converts the exclusive r to an inclusive one: l = 4, r = 9 calls quickselectTx(array, 4, 8,
    /// 6), where 6 equals the caller's mid.
    /// </summary>
    public static Triangle qsTx(Triangle[] array, int l, int r)
    {
      return quickselectTx(array, l, r - 1, l + ((r - l) >> 1));
    }

    public static Triangle qsTy(Triangle[] array)
    {
      return quickselectTy(array, 0, array.Length - 1, array.Length / 2);
    }

    public static Triangle qsTy(Triangle[] array, int l, int r)
    {
      return quickselectTy(array, l, r - 1, l + ((r - l) >> 1));
    }

    public static Triangle qsTz(Triangle[] array)
    {
      return quickselectTz(array, 0, array.Length - 1, array.Length / 2);
    }

    public static Triangle qsTz(Triangle[] array, int l, int r)
    {
      return quickselectTz(array, l, r - 1, l + ((r - l) >> 1));
    }

    /// <summary>
    /// l and r are inclusive, and key lies between them. Each pass narrows [l, r] to the side
    /// holding key until one element or none is left.
    /// </summary>
    public static double quickselect(double[] a, int l, int r, int key)
    {
      while (true)
      {
        int a_size = r - l;
        if (a_size <= 0)
        {
          return a[key];
        }

        // Takes the middle element as pivot and swaps it to a[r], so the rising scan of i stops at
        // r at the latest.
        int pivot_idx = l + (a_size >> 1);
        double tmp_pivot = a[pivot_idx];
        a[pivot_idx] = a[r];
        a[r] = tmp_pivot;

        // a[l..p] and a[q..r-1] collect keys equal to the pivot; p and q start just outside the
        // range.
        int i = l - 1;
        int j = r;
        int p = i;
        int q = j;
        while (true)
        {
          while (a[++i] < tmp_pivot)
            ;
          while (a[--j] > tmp_pivot)
          {
            // Nothing else stops the falling scan at the left end, so it halts at l.
            if (j == l)
              break;
          }
          if (i >= j)
            break;

          exchange(a, i, j);
          // After the swap, keys equal to the pivot move to the outer blocks and need no further
          // comparison.
          if (a[i] == tmp_pivot)
          {
            p++;
            exchange(a, p, i);
          }
          if (a[j] == tmp_pivot)
          {
            q--;
            exchange(a, q, j);
          }
        }

        // a[r] still holds the pivot, so this puts the pivot at i when a larger key sits there.
        if (a[i] > tmp_pivot)
        {
          a[r] = a[i];
          a[i] = tmp_pivot;
        }
        // Moves both equal blocks next to the pivot. Afterwards a[j+1..i-1] all equal the pivot,
        // keys before them are not larger and keys after them are not smaller.
        j = i - 1;
        i++;
        for (int k = l; k <= p; k++, j--)
        {
          exchange(a, k, j);
        }
        for (int k = r - 1; k >= q; k--, i++)
        {
          exchange(a, k, i);
        }

        // Continues on [l, j] when key < i, otherwise on [i, r]. If key falls in the equal block,
        // the left side is worked on and a[key] keeps the pivot value.
        if (i > key)
          r = j;
        else
          l = i;
      }
    }

    /// <summary>
    /// Follows the same steps as quickselect but compares cen.x. Triangle is a struct, so tmp_pivot
    /// is a copy, and the write at a[i] puts the pivot triangle back.
    /// </summary>
    public static Triangle quickselectTx(Triangle[] a, int l, int r, int key)
    {
      while (true)
      {
        int a_size = r - l;
        if (a_size <= 0)
        {
          return a[key];
        }

        int pivot_idx = l + (a_size >> 1);
        Triangle tmp_pivot = a[pivot_idx];
        double pivot = tmp_pivot.cen.x;
        a[pivot_idx] = a[r];
        a[r] = tmp_pivot;

        int i = l - 1;
        int j = r;
        int p = i;
        int q = j;
        while (true)
        {
          while (a[++i].cen.x < pivot)
            ;
          while (a[--j].cen.x > pivot)
          {
            if (j == l)
              break;
          }
          if (i >= j)
            break;

          exchangeT(a, i, j);
          if (a[i].cen.x == pivot)
          {
            p++;
            exchangeT(a, p, i);
          }
          if (a[j].cen.x == pivot)
          {
            q--;
            exchangeT(a, q, j);
          }
        }

        if (a[i].cen.x > pivot)
        {
          a[r] = a[i];
          a[i] = tmp_pivot;
        }
        j = i - 1;
        i++;
        for (int k = l; k <= p; k++, j--)
        {
          exchangeT(a, k, j);
        }
        for (int k = r - 1; k >= q; k--, i++)
        {
          exchangeT(a, k, i);
        }

        if (i > key)
          r = j;
        else
          l = i;
      }
    }

    /// <summary>
    /// Same as quickselectTx but compares cen.y.
    /// </summary>
    public static Triangle quickselectTy(Triangle[] a, int l, int r, int key)
    {
      while (true)
      {
        int a_size = r - l;
        if (a_size <= 0)
        {
          return a[key];
        }

        int pivot_idx = l + (a_size >> 1);
        Triangle tmp_pivot = a[pivot_idx];
        double pivot = tmp_pivot.cen.y;
        a[pivot_idx] = a[r];
        a[r] = tmp_pivot;

        int i = l - 1;
        int j = r;
        int p = i;
        int q = j;
        while (true)
        {
          while (a[++i].cen.y < pivot)
            ;
          while (a[--j].cen.y > pivot)
          {
            if (j == l)
              break;
          }
          if (i >= j)
            break;

          exchangeT(a, i, j);
          if (a[i].cen.y == pivot)
          {
            p++;
            exchangeT(a, p, i);
          }
          if (a[j].cen.y == pivot)
          {
            q--;
            exchangeT(a, q, j);
          }
        }

        if (a[i].cen.y > pivot)
        {
          a[r] = a[i];
          a[i] = tmp_pivot;
        }
        j = i - 1;
        i++;
        for (int k = l; k <= p; k++, j--)
        {
          exchangeT(a, k, j);
        }
        for (int k = r - 1; k >= q; k--, i++)
        {
          exchangeT(a, k, i);
        }

        if (i > key)
          r = j;
        else
          l = i;
      }
    }

    /// <summary>
    /// Same as quickselectTx but compares cen.z.
    /// </summary>
    public static Triangle quickselectTz(Triangle[] a, int l, int r, int key)
    {
      while (true)
      {
        int a_size = r - l;
        if (a_size <= 0)
        {
          return a[key];
        }

        int pivot_idx = l + (a_size >> 1);
        Triangle tmp_pivot = a[pivot_idx];
        double pivot = tmp_pivot.cen.z;
        a[pivot_idx] = a[r];
        a[r] = tmp_pivot;

        int i = l - 1;
        int j = r;
        int p = i;
        int q = j;
        while (true)
        {
          while (a[++i].cen.z < pivot)
            ;
          while (a[--j].cen.z > pivot)
          {
            if (j == l)
              break;
          }
          if (i >= j)
            break;

          exchangeT(a, i, j);
          if (a[i].cen.z == pivot)
          {
            p++;
            exchangeT(a, p, i);
          }
          if (a[j].cen.z == pivot)
          {
            q--;
            exchangeT(a, q, j);
          }
        }

        if (a[i].cen.z > pivot)
        {
          a[r] = a[i];
          a[i] = tmp_pivot;
        }
        j = i - 1;
        i++;
        for (int k = l; k <= p; k++, j--)
        {
          exchangeT(a, k, j);
        }
        for (int k = r - 1; k >= q; k--, i++)
        {
          exchangeT(a, k, i);
        }

        if (i > key)
          r = j;
        else
          l = i;
      }
    }

    /// <summary>
    /// Prints a one-element array before and after qs. Console.WriteLine puts each value on its own
    /// line, followed by a blank line.
    /// </summary>
    public static void testMedian()
    {
      double[] a = { 1 };
      for (int i = 0; i < a.Length; i++)
        Console.WriteLine(a[i].ToString() + " ");
      Console.WriteLine();

      qs(a);
      for (int i = 0; i < a.Length; i++)
        Console.WriteLine(a[i].ToString() + " ");
      Console.WriteLine();
    }

    private static void exchange(double[] a, int i, int j)
    {
      double tmp = a[i];
      a[i] = a[j];
      a[j] = tmp;
    }

    private static void exchangeT(Triangle[] a, int i, int j)
    {
      Triangle tmp = a[i];
      a[i] = a[j];
      a[j] = tmp;
    }
  }
}
