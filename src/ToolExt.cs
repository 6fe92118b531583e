using System;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Small integer helpers, random directions, unique keys and the game's plain callback type.
/// Also holds the extension methods on engine types that callers use with no class named.
/// </summary>
public static class ToolExt
{
	// -------------------------------------
	// Callback
	// -------------------------------------
	public delegate void SimpleCallBack();


	// -------------------------------------
	// Member data
	// -------------------------------------
	/// <summary>
	/// Number of directions in the table GetApproxim2DRandomDirection picks from: one every 5.625 degrees.
	/// </summary>
	private const int I_NB_APPROXIM_DIRECTION = 64;
	private static Vector2[] m_sApproximDirection = null;

	private static Stopwatch m_sProfileStopwatch = null;


	// -------------------------------------
	// Integer helpers
	// -------------------------------------
	public static int MinInt(int iA, int iB)
	{
		return iA < iB ? iA : iB;
	}

	public static int MaxInt(int iA, int iB)
	{
		return iA > iB ? iA : iB;
	}

	public static int AbsInt(int iValue)
	{
		return iValue < 0 ? -iValue : iValue;
	}

	/// <summary>
	/// Called as ToolExt.Clamp(i, 0, n - 1) and as (x + 1).Clamp(0, n - 1). iMin wins when iMin is
	/// above iMax, as for an empty range: Clamp(3, 0, -1) gives 0.
	/// </summary>
	public static int Clamp(this int iValue, int iMin, int iMax)
	{
		if (iValue > iMax) iValue = iMax;
		if (iValue < iMin) iValue = iMin;
		return iValue;
	}


	// -------------------------------------
	// Random
	// -------------------------------------
	/// <summary>
	/// A unit vector in one of I_NB_APPROXIM_DIRECTION directions around the circle, drawn with
	/// UnityEngine.Random, so a seeded run draws the same directions.
	/// </summary>
	public static Vector2 GetApproxim2DRandomDirection()
	{
		if (m_sApproximDirection == null)
		{
			m_sApproximDirection = new Vector2[I_NB_APPROXIM_DIRECTION];
			for (int i = 0; i < I_NB_APPROXIM_DIRECTION; i++)
			{
				float fAngle = i * 2f * Mathf.PI / I_NB_APPROXIM_DIRECTION;
				m_sApproximDirection[i] = new Vector2(Mathf.Cos(fAngle), Mathf.Sin(fAngle));
			}
		}
		return m_sApproximDirection[UnityEngine.Random.Range(0, I_NB_APPROXIM_DIRECTION)];
	}


	// -------------------------------------
	// Keys and text
	// -------------------------------------
	/// <summary>
	/// A new id for a character, an object on the map or a map. 32 hexadecimal digits, so it can
	/// also go into a file name (AutoSave puts the map id in the save name).
	/// </summary>
	public static string GetUniqueKey()
	{
		return Guid.NewGuid().ToString("N");
	}

	/// <summary>
	/// 1 gives "I", 4 "IV", 14 "XIV", 1999 "MCMXCIX". Zero or less gives an empty string.
	/// </summary>
	public static string ToRomanNumeral(int iNumber)
	{
		int[] iValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
		string[] sSymbols = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
		System.Text.StringBuilder oBuilder = new System.Text.StringBuilder();
		for (int i = 0; i < iValues.Length; i++)
		{
			while (iNumber >= iValues[i])
			{
				oBuilder.Append(sSymbols[i]);
				iNumber -= iValues[i];
			}
		}
		return oBuilder.ToString();
	}


	// -------------------------------------
	// Profiling
	// -------------------------------------
	/// <summary>
	/// Logs the time spent since the previous call, labelled with the step just finished
	/// (MapGeneratorRandom marks each generation step this way).
	/// </summary>
	public static void Profile(string sStepName)
	{
		if (m_sProfileStopwatch == null)
		{
			m_sProfileStopwatch = Stopwatch.StartNew();
			UnityEngine.Debug.Log("Profile " + sStepName);
			return;
		}
		UnityEngine.Debug.Log("Profile " + sStepName + " : " + m_sProfileStopwatch.Elapsed.TotalMilliseconds.ToString("0.0") + " ms");
		m_sProfileStopwatch.Reset();
		m_sProfileStopwatch.Start();
	}


	// -------------------------------------
	// Engine type extensions
	// -------------------------------------
	public static float SqrMagnitude(this Vector3 vVector)
	{
		return vVector.x * vVector.x + vVector.y * vVector.y + vVector.z * vVector.z;
	}

	/// <summary>
	/// World-space box of this object alone: its RectTransform rectangle when it has one, else its
	/// renderer's bounds, else an empty box at its position.
	/// </summary>
	public static Bounds GetWorldBound(this Transform oTransform)
	{
		RectTransform oRectTransform = oTransform as RectTransform;
		if (oRectTransform != null)
		{
			Vector3[] vCorners = new Vector3[4];
			oRectTransform.GetWorldCorners(vCorners);
			Bounds oRectBounds = new Bounds(vCorners[0], Vector3.zero);
			for (int i = 1; i < 4; i++)
			{
				oRectBounds.Encapsulate(vCorners[i]);
			}
			return oRectBounds;
		}
		Renderer oRenderer = oTransform.GetComponent<Renderer>();
		if (oRenderer != null)
		{
			return oRenderer.bounds;
		}
		return new Bounds(oTransform.position, Vector3.zero);
	}

	/// <summary>
	/// The world bounds of this object and all its children together, centred relative to this
	/// object's position (the same frame as Object2DInputEvent.FitRect uses).
	/// </summary>
	public static Bounds GetLocalBoundsWithChilds(this Transform oTransform)
	{
		Bounds oBounds = oTransform.GetWorldBound();
		bool bHasBounds = oBounds.size != Vector3.zero;
		foreach (Transform oChild in oTransform.GetComponentsInChildren<Transform>())
		{
			if (oChild == oTransform)
			{
				continue;
			}
			Bounds oChildBounds = oChild.GetWorldBound();
			if (oChildBounds.size == Vector3.zero)
			{
				continue;
			}
			if (bHasBounds)
			{
				oBounds.Encapsulate(oChildBounds);
			}
			else
			{
				oBounds = oChildBounds;
				bHasBounds = true;
			}
		}
		oBounds.center -= oTransform.position;
		return oBounds;
	}
}
