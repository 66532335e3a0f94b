/*
 * Wraps a copied sequence so that enumeration never ends on its own: each item is yielded once in
 * order, and after that the enumerator keeps returning the last item. An empty sequence yields
 * nothing, so callers must bound the loop themselves, for example with Take.
 */
namespace Quadaria.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class InfiniteEnumerable<T> : IEnumerable<T>
    {
        [DataMember]
        private readonly IEnumerable<T> items_;

        /// <summary>
        /// Capacity only presizes the list; the sequence holds just this one item, which then
        /// repeats forever.
        /// </summary>
        public InfiniteEnumerable(T item, int capacity = 1)
        {
            items_ = new List<T>(capacity) { item };
        }

        public InfiniteEnumerable(IEnumerable<T> items)
        {
            items_ = new List<T>(items);
        }

        public InfiniteEnumerable(InfiniteEnumerable<T> other)
        {
            items_ = new List<T>(other.items_);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new InfiniteEnumerator(items_);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class InfiniteEnumerator : IEnumerator<T>
        {
            private readonly List<T> items_;

            private int currentIndex_;

            private bool started_;

            public InfiniteEnumerator(IEnumerable<T> items)
            {
                items_ = items.ToList();
                // An index of -1 marks the state before the first item, which Current rejects
                // until MoveNext has run.
                currentIndex_ = -1;
                started_ = false;
            }

            public T Current
            {
                get
                {
                    if (currentIndex_ < 0 || items_.Count == 0)
                    {
                        throw new InvalidOperationException("Enumeration has not started or collection is empty. Call MoveNext.");
                    }

                    return items_[currentIndex_];
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            public bool MoveNext()
            {
                // An empty list is the only case in which MoveNext returns false and enumeration
                // ends.
                if (items_.Count == 0)
                {
                    return false;
                }

                if (!started_)
                {
                    started_ = true;
                    currentIndex_ = 0;
                    return true;
                }

                // The index advances only while it is below the last index; for example, with
                // three items MoveNext yields indices 0, 1, 2, 2, 2 and keeps returning true.
                if (currentIndex_ < items_.Count - 1)
                {
                    currentIndex_++;
                }

                // When the last item is reached, the enumerator keeps returning it
                return true;
            }

            /// <summary>
            /// Restores the not-started state, so the next MoveNext begins again at the first item.
            /// </summary>
            public void Reset()
            {
                currentIndex_ = -1;
                started_ = false;
            }

            public void Dispose()
            {
                // No resources to dispose
            }
        }
    }
}
