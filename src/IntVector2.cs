using System;

/// <summary>
/// A cell of the map grid (x column, y row). A value type with value equality, so it keys
/// dictionaries and sets of cells, and it saves as { "x": .., "y": .. }.
/// </summary>
[Serializable]
public struct IntVector2 : IEquatable<IntVector2>
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public int x;
	public int y;

	/// <summary>
	/// (0, 0).
	/// </summary>
	public static readonly IntVector2 Zero = new IntVector2(0, 0);
	/// <summary>
	/// (-1, -1): no cell, e.g. the grid position of an object not placed on the map.
	/// </summary>
	public static readonly IntVector2 NegativeOne = new IntVector2(-1, -1);


	// -------------------------------------
	// Constructors
	// -------------------------------------
	public IntVector2(int iX, int iY)
	{
		x = iX;
		y = iY;
	}


	// -------------------------------------
	// Operators
	// -------------------------------------
	public static IntVector2 operator +(IntVector2 oA, IntVector2 oB)
	{
		return new IntVector2(oA.x + oB.x, oA.y + oB.y);
	}

	public static IntVector2 operator -(IntVector2 oA, IntVector2 oB)
	{
		return new IntVector2(oA.x - oB.x, oA.y - oB.y);
	}

	public static IntVector2 operator *(IntVector2 oA, int iFactor)
	{
		return new IntVector2(oA.x * iFactor, oA.y * iFactor);
	}

	public static bool operator ==(IntVector2 oA, IntVector2 oB)
	{
		return oA.x == oB.x && oA.y == oB.y;
	}

	public static bool operator !=(IntVector2 oA, IntVector2 oB)
	{
		return !(oA == oB);
	}


	// -------------------------------------
	// Equality
	// -------------------------------------
	public bool Equals(IntVector2 oOther)
	{
		return x == oOther.x && y == oOther.y;
	}

	public override bool Equals(object oOther)
	{
		return oOther is IntVector2 && Equals((IntVector2)oOther);
	}

	public override int GetHashCode()
	{
		return unchecked(x * 73856093 ^ y * 19349663);
	}


	// -------------------------------------
	// Distance
	// -------------------------------------
	/// <summary>
	/// Steps along the grid lines: |dx| + |dy|.
	/// </summary>
	public int CityBlockDistance(IntVector2 oOther)
	{
		return ToolExt.AbsInt(x - oOther.x) + ToolExt.AbsInt(y - oOther.y);
	}

	public override string ToString()
	{
		return "(" + x + ", " + y + ")";
	}
}
