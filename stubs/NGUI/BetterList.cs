// Part of the replacement for the NGUI toolkit: BetterList<T>, a plain growable list.
using System.Collections.Generic;

public class BetterList<T>
{
	T[] buffer;
	public int size = 0;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length)
		{
			T[] newBuffer = new T[buffer == null ? 32 : buffer.Length * 2];
			if (buffer != null) System.Array.Copy(buffer, newBuffer, size);
			buffer = newBuffer;
		}
		buffer[size++] = item;
	}

	/// <summary>Empties the list (the buffer is kept).</summary>
	public void Clear()
	{
		size = 0;
	}
}
