/*
 * Tracks an item count per branch in item_count. The list grows on demand by copying the last
 * branch's count, or 0 when empty, and never shrinks.
 */
using System.Collections.Generic;

namespace Quadaria.Utilities
{
    public class DataTreeStructure
    {
        public List<int> item_count = new List<int>();

        public int Count()
        {
            return item_count.Count;
        }
        /// <summary>
        /// Indexing past the end first extends the list: [3] with Count(2) becomes [3, 3, 3] and
        /// returns 3. A negative ind leaves the list unchanged and the indexer throws.
        /// </summary>
        public int Count(int ind)
        {
            setBranchCount(ind + 1);
            return item_count[ind];
        }

        public void setBranchCount(int n)
        {
            int last_count = 0;
            if (item_count.Count > 0)
                last_count = item_count[item_count.Count - 1];

            if (n > item_count.Count)
            {
                for (int i = item_count.Count; i < n; i++)
                {
                    item_count.Add(last_count);
                }
            }
        }

        public void setItemCount(int n)
        {
            for (int i = 0; i < item_count.Count; i++)
            {
                item_count[i] = n;
            }
        }

        /// <summary>
        /// Ensures at least list.Count branches and raises each of the first list.Count counts to
        /// at least 1, so zeros become 1 and larger counts stay.
        /// </summary>
        public void update<T>(List<T> list)
        {
            setBranchCount(list.Count);

            for (int i = 0; i < list.Count; i++)
            {
                item_count[i] = item_count[i] > 1 ? item_count[i] : 1;
            }
        }
    }
}
