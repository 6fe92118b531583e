using System;
using System.Collections.Generic;

/// <summary>
/// Equality comparer for dictionaries keyed by an enum (new Dictionary&lt;ObjectOnMapType, X&gt;(new
/// EnumComparer&lt;ObjectOnMapType&gt;())). It compares and hashes the enum values without boxing
/// them.
/// </summary>
public class EnumComparer<T> : IEqualityComparer<T> where T : struct, Enum
{
	// -------------------------------------
	// IEqualityComparer
	// -------------------------------------
	public bool Equals(T oA, T oB)
	{
		return EqualityComparer<T>.Default.Equals(oA, oB);
	}

	public int GetHashCode(T oValue)
	{
		return EqualityComparer<T>.Default.GetHashCode(oValue);
	}
}
