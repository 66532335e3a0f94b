/*
 * Finds the median of a double array, or of a triangle array ordered by the x, y or z coordinate
 * of each triangle's cen, and rearranges the array in place. Every quickselect variant runs the
 * same iterative loop. It swaps the middle element to the right end as pivot, partitions the range
 * three ways so that values equal to the pivot gather in the middle, then narrows to the side that
 * holds the key index. The qs wrappers pick the middle index as key. testMedian prints a small
 * array before and after selection.
 */
using System;

namespace Quadaria.Utilities.AABBTrees
{
	public class Selection
	{
		/// <summary>
		/// Selects index Length/2, which is the upper median for even lengths: four values pick
		/// index 2. An empty array throws IndexOutOfRangeException because a[0] is read.
		/// </summary>
		public static double qs(double[] array)
		{
			return quickselect(array, 0, array.Length - 1, array.Length / 2);
		}

		/// <summary>
		/// l and r are inclusive bounds, and key is the index whose value in sorted order is
		/// wanted; the array is reordered while searching.
		/// </summary>
		public static double quickselect(double[] a, int l, int r, int key)
		{
			while (true) {
				int span = r - l;

				// A range of one or zero elements means key has reached its place.
				if (span <= 0) return a[key];

				int ptr = l + (span >> 1);
				double pv = a[ptr];
				// Parking the pivot at r makes it a sentinel: the ++i scan stops there at the
				// latest, so only the --j scan needs the j == l bound.
				a[ptr] = a[r];
				a[r] = pv;

				int i = l - 1;
				int j = r;
				int p = i;
				int q = r;

				while (i < j) {
					while (a[++i] < pv) { }
					while (a[--j] > pv)
						if (j == l) break;

					if (i >= j) break;

					exchange(a, i, j);

					// Values equal to the pivot are swapped to the left end (up to p) and to the
					// right end (from q), so they can be moved beside the pivot after the scan.
					if (a[i] == pv) {
						p++;
						exchange(a, p, i);
					}

					if (a[j] == pv) {
						q--;
						exchange(a, q, j);
					}
				}
                
				// Puts the pivot at i, its final position between the smaller and larger values.
				if (a[i] > pv) {
					a[r] = a[i];
					a[i] = pv;
				}
                
				j = i - 1;
				i++;

				int k = l;

				// Moves the left-end equal values just left of the pivot and the right-end ones
				// just right of it. Afterwards [l..j] is smaller than the pivot, (j..i) is equal
				// to it and [i..r] is larger, and the loop keeps only the side that holds key.
				while (k <= p) {
					exchange(a, k, j);
					k++;
					j--;
				}
                    
				k = r - 1;

				while (k >= q) {
					exchange(a, k, i);
					k--;
					i++;
				}

				// Recursion?  Sorry, this ain't Lisp.
				if (i > key) r = j;
				else l = i;
			}
		}

		/// <summary>
		/// The same median selection, ordered by each triangle's cen.x, over the whole array.
		/// </summary>
		public static Triangle qsTx(Triangle[] array)
		{
			return quickselectTx(array, 0, array.Length - 1, array.Length / 2);
		}

		/// <summary>
		/// Here r is exclusive: l = 0 and r = 5 search indices 0 to 4 with key 2, so a subrange of
		/// a larger array can be split at its middle.
		/// </summary>
		public static Triangle qsTx(Triangle[] array, int l, int r)
		{
			return quickselectTx(array, l, r - 1, l + ((r - l) >> 1));
		}

		public static Triangle quickselectTx(Triangle[] a, int l, int r, int key)
		{
			while (true) {
				int span = r - l;

				if (span <= 0) return a[key];

				int ptr = l + (span >> 1);
				Triangle pv = a[ptr];
				// Comparisons use only cen.x, but whole triangles are moved.
				double pvx = pv.cen.x;
				a[ptr] = a[r];
				a[r] = pv;

				int i = l - 1;
				int j = r;
				int p = i;
				int q = r;

				while (i < j) {
					while (a[++i].cen.x < pvx) { }
					while (a[--j].cen.x > pvx)
						if (j == l) break;

					if (i >= j) break;

					exchangeT(a, i, j);

					if (a[i].cen.x == pvx) {
						p++;
						exchangeT(a, p, i);
					}

					if (a[j].cen.x == pvx) {
						q--;
						exchangeT(a, q, j);
					}
				}
                
				if (a[i].cen.x > pvx) {
					a[r] = a[i];
					a[i] = pv;
				}
                
				j = i - 1;
				i++;

				int k = l;

				while (k <= p) {
					exchangeT(a, k, j);
					k++;
					j--;
				}
                    
				k = r - 1;

				while (k >= q) {
					exchangeT(a, k, i);
					k--;
					i++;
				}

				// Recursion?  Sorry, this ain't Lisp.
				if (i > key) r = j;
				else l = i;
			}
		}


		public static Triangle qsTy(Triangle[] array)
		{
			return quickselectTy(array, 0, array.Length - 1, array.Length / 2);
		}

		public static Triangle qsTy(Triangle[] array, int l, int r)
		{
			return quickselectTy(array, l, r - 1, l + ((r - l) >> 1));
		}

		/// <summary>
		/// Same as quickselectTx, but compares the y coordinate.
		/// </summary>
		public static Triangle quickselectTy(Triangle[] a, int l, int r, int key)
		{
			while (true) {
				int span = r - l;

				if (span <= 0) return a[key];

				int ptr = l + (span >> 1);
				Triangle pv = a[ptr];
				double pvy = pv.cen.y;
				a[ptr] = a[r];
				a[r] = pv;

				int i = l - 1;
				int j = r;
				int p = i;
				int q = r;

				while (i < j) {
					while (a[++i].cen.y < pvy) { }
					while (a[--j].cen.y > pvy)
						if (j == l) break;

					if (i >= j) break;

					exchangeT(a, i, j);

					if (a[i].cen.y == pvy) {
						p++;
						exchangeT(a, p, i);
					}

					if (a[j].cen.y == pvy) {
						q--;
						exchangeT(a, q, j);
					}
				}

				if (a[i].cen.y > pvy) {
					a[r] = a[i];
					a[i] = pv;
				}

				j = i - 1;
				i++;

				int k = l;

				while (k <= p) {
					exchangeT(a, k, j);
					k++;
					j--;
				}

				k = r - 1;

				while (k >= q) {
					exchangeT(a, k, i);
					k--;
					i++;
				}

				// Recursion?  Sorry, this ain't Lisp.
				if (i > key) r = j;
				else l = i;
			}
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
		/// Same as quickselectTx, but compares the z coordinate.
		/// </summary>
		public static Triangle quickselectTz(Triangle[] a, int l, int r, int key)
		{
			while (true) {
				int span = r - l;

				if (span <= 0) return a[key];

				int ptr = l + (span >> 1);
				Triangle pv = a[ptr];
				double pvz = pv.cen.z;
				a[ptr] = a[r];
				a[r] = pv;

				int i = l - 1;
				int j = r;
				int p = i;
				int q = r;

				while (i < j) {
					while (a[++i].cen.z < pvz) { }
					while (a[--j].cen.z > pvz)
						if (j == l) break;

					if (i >= j) break;

					exchangeT(a, i, j);

					if (a[i].cen.z == pvz) {
						p++;
						exchangeT(a, p, i);
					}

					if (a[j].cen.z == pvz) {
						q--;
						exchangeT(a, q, j);
					}
				}

				if (a[i].cen.z > pvz) {
					a[r] = a[i];
					a[i] = pv;
				}

				j = i - 1;
				i++;

				int k = l;

				while (k <= p) {
					exchangeT(a, k, j);
					k++;
					j--;
				}

				k = r - 1;

				while (k >= q) {
					exchangeT(a, k, i);
					k--;
					i++;
				}

				// Recursion?  Sorry, this ain't Lisp.
				if (i > key) r = j;
				else l = i;
			}
		}
        

		/// <summary>
		/// Swaps two entries; exchangeT does the same for triangles.
		/// </summary>
		static void exchange(double[] a, int i, int j)
		{
			var pv = a[i];
			a[i] = a[j];
			a[j] = pv;
		}

		static void exchangeT(Triangle[] a, int i, int j)
		{
			var pv = a[i];
			a[i] = a[j];
			a[j] = pv;
		}

		public static void main(string[] args)
		{
			testMedian();
		}

		/// <summary>
		/// Prints a one-element array before and after qs, one value per line.
		/// </summary>
		public static void testMedian()
		{
			double[] d = { 1 };
			for (int i=0; i<d.Length; i++)
				Console.WriteLine(d[i] + " ");
            
			Console.WriteLine();
			qs(d);
            
			for (int i = 0; i < d.Length; i++)
				Console.WriteLine(d[i] + " ");
            
			Console.WriteLine();
		}
	}
}
