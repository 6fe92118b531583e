/// <summary>
/// The table of random values every QuickRandom reads from. MapSaveLoad fills it from the map's
/// saved ground seed before anything else is loaded, so a reloaded map draws from the same table;
/// until then it holds the table of seed 0.
/// </summary>
public static class QuickRandomManager
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public const int I_NB_RANDOM_VALUE = 8192;

	private static float[] m_sRandomValues = new float[I_NB_RANDOM_VALUE];


	// -------------------------------------
	// Constructors
	// -------------------------------------
	static QuickRandomManager()
	{
		InitSeed(0);
	}


	// -------------------------------------
	// Table
	// -------------------------------------
	/// <summary>
	/// Refills the table with values in [0, 1) drawn from the seed (the same seed always gives the
	/// same table).
	/// </summary>
	public static void InitSeed(int iSeed)
	{
		System.Random oRandom = new System.Random(iSeed);
		for (int i = 0; i < I_NB_RANDOM_VALUE; i++)
		{
			m_sRandomValues[i] = (float)oRandom.NextDouble();
		}
	}

	/// <summary>
	/// The value at iIndex, wrapping around the end of the table.
	/// </summary>
	public static float GetValue(int iIndex)
	{
		int iWrapped = iIndex % I_NB_RANDOM_VALUE;
		if (iWrapped < 0)
		{
			iWrapped += I_NB_RANDOM_VALUE;
		}
		return m_sRandomValues[iWrapped];
	}
}
