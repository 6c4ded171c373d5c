/*
 * Wraps a caller's array as a fixed-size, read-only list. Every member is an explicit interface
 * implementation, so it is reachable only through IList, IList<T0>, ICollection<T0> or
 * IReadOnlyList<T0>. Each read forwards to the array's own implementation of the same interface.
 * All three Count properties give items.Length, and the indexers, Contains, IndexOf and CopyTo
 * behave as they do on the array. The primary-constructor parameter is captured, not copied.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#region Array extensions

/// <summary>
/// A fixed, read-only view over an array that the view does not copy. Reads and lookups go to the
/// array, and every mutating member throws NotSupportedException; changes made to the array itself
/// still show through.
/// </summary>
internal sealed class ReadOnlyArray<T0>(T0[] items) : IList, IList<T0>, IReadOnlyList<T0>
{
    #region IList
    IEnumerator IEnumerable.GetEnumerator()
    {
        // The array's own enumerator yields the elements from index 0 to Length - 1.
        return ((IEnumerable)items).GetEnumerator();
    }

    int ICollection.Count
    {
        get
        {
            return items.Length;
        }
    }

    bool ICollection.IsSynchronized
    {
        get
        {
            return false;
        }
    }

    object ICollection.SyncRoot
    {
        get
        {
            // The view is its own sync root; IsSynchronized is false, so callers must lock on it
            // themselves.
            return this;
        }
    }

    void ICollection.CopyTo(Array array, int index)
    {
        ((ICollection)items).CopyTo(array, index);
    }

    object IList.this[int index]
    {
        get
        {
            // Plain array indexing means an index outside 0 to Length - 1 throws
            // IndexOutOfRangeException, not the ArgumentOutOfRangeException a List gives.
            return items[index];
        }
        set
        {
            throw new NotSupportedException();
        }
    }

    bool IList.IsFixedSize
    {
        get
        {
            return true;
        }
    }

    bool IList.IsReadOnly
    {
        get
        {
            return true;
        }
    }

    int IList.Add(object value)
    {
        throw new NotSupportedException();
    }

    void IList.Clear()
    {
        throw new NotSupportedException();
    }

    bool IList.Contains(object value)
    {
        // The non-generic IList of an array compares with Equals, so a boxed value matches an
        // equal element.
        return ((IList)items).Contains(value);
    }

    int IList.IndexOf(object value)
    {
        // A value not found gives -1.
        return ((IList)items).IndexOf(value);
    }

    void IList.Insert(int index, object value)
    {
        throw new NotSupportedException();
    }

    void IList.Remove(object value)
    {
        throw new NotSupportedException();
    }

    void IList.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }
    #endregion

    #region IReadOnlyList
    IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
    {
        return ((IEnumerable<T0>)items).GetEnumerator();
    }

    int IReadOnlyCollection<T0>.Count
    {
        get
        {
            // This Count and the two other Count properties all read items.Length, so all three
            // always agree.
            return items.Length;
        }
    }

    T0 IReadOnlyList<T0>.this[int index]
    {
        get
        {
            return items[index];
        }
    }

    int ICollection<T0>.Count
    {
        get
        {
            return items.Length;
        }
    }

    bool ICollection<T0>.IsReadOnly
    {
        get
        {
            return true;
        }
    }

    void ICollection<T0>.Add(T0 item)
    {
        throw new NotSupportedException();
    }

    void ICollection<T0>.Clear()
    {
        throw new NotSupportedException();
    }

    bool ICollection<T0>.Contains(T0 item)
    {
        // The generic path compares with EqualityComparer<T0>.Default, so no boxing takes place
        // for value types.
        return ((ICollection<T0>)items).Contains(item);
    }

    void ICollection<T0>.CopyTo(T0[] array, int arrayIndex)
    {
        ((ICollection<T0>)items).CopyTo(array, arrayIndex);
    }

    bool ICollection<T0>.Remove(T0 item)
    {
        throw new NotSupportedException();
    }

    T0 IList<T0>.this[int index]
    {
        get
        {
            // The IReadOnlyList and IList<T0> getters index the same array, so they return
            // identical elements.
            return items[index];
        }
        set
        {
            throw new NotSupportedException();
        }
    }

    int IList<T0>.IndexOf(T0 item)
    {
        return ((IList<T0>)items).IndexOf(item);
    }

    void IList<T0>.Insert(int index, T0 item)
    {
        throw new NotSupportedException();
    }

    void IList<T0>.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }
    #endregion
}
#endregion

