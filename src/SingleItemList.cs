using System.Collections;

/// <summary>
/// Read-only list that wraps exactly one item. Count is always 1, and every mutating member throws
/// NotSupportedException.
/// </summary>
internal sealed class SingleItemList<T>(T item) : ICollection, IList, IReadOnlyList<T>, IList<T>
{
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new SingleItemEnumerator(item);
    }

    int ICollection.Count => 1;

    bool ICollection.IsSynchronized => false;

    object ICollection.SyncRoot => this;

    void ICollection.CopyTo(Array array, int index)
    {
        // Writes only at index, so the array must have room at that position.
        array.SetValue(item, index);
    }

    object? IList.this[int index]
    {
        get
        {
            // Index 0 is the only valid index. Any other index throws, including a negative one.
            if (index != 0) throw new IndexOutOfRangeException();
            return item;
        }
        set => throw new NotSupportedException();
    }

    bool IList.IsFixedSize => true;

    bool IList.IsReadOnly => true;

    int IList.Add(object? value)
    {
        throw new NotSupportedException();
    }

    void IList.Clear()
    {
        throw new NotSupportedException();
    }

    bool IList.Contains(object? value)
    {
        // The cast throws InvalidCastException when value is not a T. A null value only compares
        // cleanly when T accepts null.
        return EqualityComparer<T>.Default.Equals(item, (T)value!);
    }

    int IList.IndexOf(object? value)
    {
        return EqualityComparer<T>.Default.Equals(item, (T)value!) ? 0 : -1;
    }

    void IList.Insert(int index, object? value)
    {
        throw new NotSupportedException();
    }

    void IList.Remove(object? value)
    {
        throw new NotSupportedException();
    }

    void IList.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return new SingleItemEnumerator(item);
    }

    int IReadOnlyCollection<T>.Count => 1;

    T IReadOnlyList<T>.this[int index]
    {
        get
        {
            if (index != 0) throw new IndexOutOfRangeException();
            return item;
        }
    }

    int ICollection<T>.Count => 1;
    bool ICollection<T>.IsReadOnly => true;

    void ICollection<T>.Add(T item1)
    {
        throw new NotSupportedException();
    }

    void ICollection<T>.Clear()
    {
        throw new NotSupportedException();
    }

    bool ICollection<T>.Contains(T item1)
    {
        return EqualityComparer<T>.Default.Equals(item, item1);
    }

    void ICollection<T>.CopyTo(T[] array, int arrayIndex)
    {
        // Writes one slot and does no bounds check beyond the array's own, so arrayIndex must be
        // inside the array.
        array[arrayIndex] = item;
    }

    bool ICollection<T>.Remove(T item1)
    {
        throw new NotSupportedException();
    }

    T IList<T>.this[int index]
    {
        get
        {
            if (index != 0) throw new IndexOutOfRangeException();
            return item;
        }
        set => throw new NotSupportedException();
    }

    int IList<T>.IndexOf(T value)
    {
        return EqualityComparer<T>.Default.Equals(item, value) ? 0 : -1;
    }

    void IList<T>.Insert(int index, T value)
    {
        throw new NotSupportedException();
    }

    void IList<T>.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Yields the item once. After that MoveNext returns false until Reset is called.
    /// </summary>
    private sealed class SingleItemEnumerator(T item) : IEnumerator<T>
    {
        public void Dispose()
        {
        }

        object? IEnumerator.Current => item;

        public bool MoveNext()
        {
            if (!called)
            {
                // Sets the flag and returns true on the first call only.
                return called = true;
            }

            return false;
        }

        public void Reset()
        {
            called = false;
        }

        public T Current => item;

        private bool called;
    }
}
