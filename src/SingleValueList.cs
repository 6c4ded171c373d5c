/// <summary>
/// A read-only list that always holds exactly one value. It exposes that value through every
/// generic and non-generic collection interface, all implemented explicitly, so the members are
/// reachable only through an interface. Every Count is 1, index 0 returns the value, any other
/// index throws IndexOutOfRangeException, and every mutating member throws NotSupportedException.
/// Contains and IndexOf use EqualityComparer&lt;T&gt;.Default; IndexOf gives 0 or -1, and the
/// non-generic forms cast the argument to T. Each GetEnumerator call creates a new enumerator whose
/// first MoveNext returns true and later calls return false until Reset.
/// </summary>
internal sealed class SingleValueList<T> : System.Collections.IEnumerable, System.Collections.ICollection, System.Collections.IList, System.Collections.Generic.IEnumerable<T>,  System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.ICollection<T>, System.Collections.Generic.IList<T>
{
	private sealed class SingleValueEnumerator : System.IDisposable, System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<T>
	{
		private readonly T current;

		private bool moved;

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return current;
			}
		}

		T System.Collections.Generic.IEnumerator<T>.Current
		{
			get
			{
				return current;
			}
		}

		public SingleValueEnumerator(T item)
		{
			current = item;
		}

		bool System.Collections.IEnumerator.MoveNext()
		{
			if (!moved)
			{
				return moved = true;
			}
			return false;
		}

		void System.Collections.IEnumerator.Reset()
		{
			moved = false;
		}

		void System.IDisposable.Dispose()
		{
		}
	}

	private readonly T value;

	int System.Collections.ICollection.Count => 1;

	bool System.Collections.ICollection.IsSynchronized => false;

	object System.Collections.ICollection.SyncRoot => this;

	object System.Collections.IList.this[int index]
	{
		get
		{
			if (index != 0)
			{
				throw new System.IndexOutOfRangeException();
			}
			return value;
		}
		set
		{
			throw new System.NotSupportedException();
		}
	}

	bool System.Collections.IList.IsFixedSize => true;

	bool System.Collections.IList.IsReadOnly => true;

	int System.Collections.Generic.IReadOnlyCollection<T>.Count => 1;

	T System.Collections.Generic.IReadOnlyList<T>.this[int index]
	{
		get
		{
			if (index != 0)
			{
				throw new System.IndexOutOfRangeException();
			}
			return value;
		}
	}

	int System.Collections.Generic.ICollection<T>.Count => 1;

	bool System.Collections.Generic.ICollection<T>.IsReadOnly => true;

	T System.Collections.Generic.IList<T>.this[int index]
	{
		get
		{
			if (index != 0)
			{
				throw new System.IndexOutOfRangeException();
			}
			return value;
		}
		set
		{
			throw new System.NotSupportedException();
		}
	}

	public SingleValueList(T item)
	{
		value = item;
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return new SingleValueList<T>.SingleValueEnumerator(value);
	}

	void System.Collections.ICollection.CopyTo(System.Array array, int index)
	{
		array.SetValue(value, index);
	}

	int System.Collections.IList.Add(object item)
	{
		throw new System.NotSupportedException();
	}

	void System.Collections.IList.Clear()
	{
		throw new System.NotSupportedException();
	}

	bool System.Collections.IList.Contains(object item)
	{
		return System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, (T)item);
	}

	int System.Collections.IList.IndexOf(object item)
	{
		if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, (T)item))
		{
			return -1;
		}
		return 0;
	}

	void System.Collections.IList.Insert(int index, object item)
	{
		throw new System.NotSupportedException();
	}

	void System.Collections.IList.Remove(object item)
	{
		throw new System.NotSupportedException();
	}

	void System.Collections.IList.RemoveAt(int index)
	{
		throw new System.NotSupportedException();
	}

	System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
	{
		return new SingleValueList<T>.SingleValueEnumerator(value);
	}

	void System.Collections.Generic.ICollection<T>.Add(T item)
	{
		throw new System.NotSupportedException();
	}

	void System.Collections.Generic.ICollection<T>.Clear()
	{
		throw new System.NotSupportedException();
	}

	bool System.Collections.Generic.ICollection<T>.Contains(T item)
	{
		return System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, item);
	}

	void System.Collections.Generic.ICollection<T>.CopyTo(T[] array, int arrayIndex)
	{
		array[arrayIndex] = value;
	}

	bool System.Collections.Generic.ICollection<T>.Remove(T item)
	{
		throw new System.NotSupportedException();
	}

	int System.Collections.Generic.IList<T>.IndexOf(T item)
	{
		if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, item))
		{
			return -1;
		}
		return 0;
	}

	void System.Collections.Generic.IList<T>.Insert(int index, T item)
	{
		throw new System.NotSupportedException();
	}

	void System.Collections.Generic.IList<T>.RemoveAt(int index)
	{
		throw new System.NotSupportedException();
	}
}
