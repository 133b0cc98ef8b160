/*
 * THashSet<T> exposes a standard HashSet<T> as an ICollection<T> by forwarding every member to the
 * private set, so it stores each distinct value once and is always writable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Thrift.Collections
{
    //
    // Summary:
    //     Set functionality for use in containers.
    [System.Serializable]
    public class THashSet<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable, System.Collections.Generic.ICollection<T>
    {
        /// <summary>
        /// Backing store, which uses the default equality comparer for T.
        /// </summary>
        private System.Collections.Generic.HashSet<T> set = new System.Collections.Generic.HashSet<T>();

        System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<T>)set).GetEnumerator();
        }

        public int Count
        {
            get { return set.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// A duplicate item is dropped silently because the bool from HashSet.Add is discarded, so
        /// Count stays unchanged.
        /// </summary>
        public void Add(T item)
        {
            set.Add(item);
        }
        public void Clear()
        {
            set.Clear();
        }
        public bool Contains(T item)
        {
            return set.Contains(item);
        }
        public void CopyTo(T[] array, int arrayIndex)
        {
            set.CopyTo(array, arrayIndex);
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerable)set).GetEnumerator();
        }

        /// <summary>
        /// Returns false, leaving the set unchanged, when the item is absent.
        /// </summary>
        public bool Remove(T item)
        {
            return set.Remove(item);
        }
    }
}
