/// <summary>
/// A cheap random sequence: a position in QuickRandomManager's table that moves on by one at each
/// draw. The position is all its state, so GetIndexToSave / RestoreIndexToLoad make a loaded game
/// draw again exactly what the saved one would have drawn next, and SetSeed makes the same seed
/// always give the same draws (AdvertisingManager seeds with the advert type).
/// </summary>
public class QuickRandom
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	private int m_iIndex = 0;


	// -------------------------------------
	// Seed and position
	// -------------------------------------
	/// <summary>
	/// Starts the sequence at a place of the table picked from the seed; close seeds start far
	/// apart.
	/// </summary>
	public void SetSeed(int iSeed)
	{
		uint uHash = unchecked((uint)iSeed * 2654435761u);
		m_iIndex = (int)(uHash % QuickRandomManager.I_NB_RANDOM_VALUE);
	}

	public int GetIndexToSave()
	{
		return m_iIndex;
	}

	public void RestoreIndexToLoad(int iIndex)
	{
		m_iIndex = iIndex;
	}


	// -------------------------------------
	// Draws
	// -------------------------------------
	/// <summary>
	/// A value in [0, 1).
	/// </summary>
	public float GetRandom()
	{
		float fValue = QuickRandomManager.GetValue(m_iIndex);
		m_iIndex = (m_iIndex + 1) % QuickRandomManager.I_NB_RANDOM_VALUE;
		return fValue;
	}

	/// <summary>
	/// An int from iMin included to iMax excluded, as an index into a list of iMax items. iMin when
	/// the range is empty.
	/// </summary>
	public int GetRandom(int iMin, int iMax)
	{
		if (iMax <= iMin)
		{
			return iMin;
		}
		int iValue = iMin + (int)(GetRandom() * (iMax - iMin));
		return iValue < iMax ? iValue : iMax - 1;
	}

	/// <summary>
	/// A float from fMin to fMax.
	/// </summary>
	public float GetRandom(float fMin, float fMax)
	{
		return fMin + GetRandom() * (fMax - fMin);
	}
}
