/*
 * Scores the mansion from the objects and rooms on the map, places the score in the configured
 * level thresholds, and drops the current level's gold reward near the entrance.
 * ConvertMansionToMoneyAndRefreshLevel drives this: it computes the score, has RefreshMasionLevel
 * store the level index and progress, then reads that level's reward. The getters only return the
 * stored fields, so they reflect the last conversion.
 */
using System;

public class MansionQualityManager : Singleton<MansionQualityManager>
{

	[Serializable]
	public class MansionLevel
	{
		public int m_iMaxMasionValue;
		public int m_iNbMoneyWin;
	}

	/// <summary>
	/// Read as ascending thresholds; each entry's value is an exclusive upper bound on the score
	/// for that level.
	/// </summary>
	public MansionQualityManager.MansionLevel[] m_oMansionLevel;

	private int m_iMansionQualityLevel;

	private int m_iMansionQualityInCurrentLevel;

	private int m_iMansionQualityMaxInCurrentLevel;

	private int m_iValuePerSurface = 1;

	private int m_iValuePerRoom = 3;

	private int m_iValuePerFurniture = 2;

	private float m_fFinalFactor = 1f;

    public int GetMansionWallQuality()
	{
		int iQuality = 0;
		foreach (ObjectOnMap current in ObjectOnMap.m_oObjectOnMapList)
		{
			if (current is ObjectOnMapWall || current is ObjectOnMapFloor)
			{
				iQuality += this.m_iValuePerSurface;
			}
			if (current is ObjectOnMapFurniture)
			{
				ObjectOnMapFurniture objectOnMapFurniture = current as ObjectOnMapFurniture;
				// Furniture counts by footprint, so a 2x3 piece adds 2*2*3 = 12 with the default
				// weight.
				iQuality += this.m_iValuePerFurniture * objectOnMapFurniture.m_iGridHeight * objectOnMapFurniture.m_iGridWidth;
			}
		}
		iQuality += RoomManager.m_sRoomManager.m_oRoomList.Count * this.m_iValuePerRoom;
		// Example: 4 surfaces, that piece and 2 rooms give 4 + 12 + 6 = 22; the cast truncates any
		// fraction the factor leaves.
		iQuality = (int)(iQuality * this.m_fFinalFactor);
		return iQuality;
	}

	public void ConvertMansionToMoneyAndRefreshLevel()
	{
		this.RefreshMasionLevel(this.GetMansionWallQuality());
		IntVector2 position = IntVector2.Zero;
		if (ObjectOnMapDoor.m_oFrontDoor != null)
		{
			position = ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;
		}
		else
		{
			position = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
		}
		CraftList moneyWinCurrenLevel = this.GetMoneyWinCurrenLevel();
		if (!moneyWinCurrenLevel.IsEmpty())
		{
			Inventory.m_sInventory.Drop(this.GetMoneyWinCurrenLevel(), position, 20f);
		}
	}

	private void RefreshMasionLevel(int iQuality)
	{
		for (int i = 0; i < this.m_oMansionLevel.Length; i++)
		{
			if (iQuality < this.m_oMansionLevel[i].m_iMaxMasionValue)
			{
				this.m_iMansionQualityLevel = i;
				if (i == 0)
				{
					this.m_iMansionQualityInCurrentLevel = iQuality;
				}
				else
				{
					// Example: thresholds 10 and 30 with score 25 give level 1, progress 15 and
					// max 30, which is the absolute threshold and not the level's width.
					this.m_iMansionQualityInCurrentLevel = iQuality - this.m_oMansionLevel[i - 1].m_iMaxMasionValue;
				}
				this.m_iMansionQualityMaxInCurrentLevel = this.m_oMansionLevel[i].m_iMaxMasionValue;
				return;
			}
		}
		// When the score reaches every threshold, progress shows as full at the last threshold and
		// the level index keeps its previous value.
		this.m_iMansionQualityMaxInCurrentLevel = this.m_oMansionLevel[this.m_oMansionLevel.Length - 1].m_iMaxMasionValue;
		this.m_iMansionQualityInCurrentLevel = this.m_iMansionQualityMaxInCurrentLevel;
	}

	public string GetCurrentDisplayLevel()
	{
		string result;
		// The last level shows localized max text, and other levels show a 1-based number.
		if (this.m_iMansionQualityLevel == this.m_oMansionLevel.Length - 1)
		{
			result = ScriptLocalization.MANSION_QUALITY_MAX_LEVEL;
		}
		else
		{
			result = (this.m_iMansionQualityLevel + 1).ToString();
		}
		return result;
	}

	public CraftList GetMoneyWinCurrenLevel()
	{
		CraftList craftList = new CraftList();
		craftList.Add(ObjectOnMapType.GOLD, this.m_oMansionLevel[this.m_iMansionQualityLevel].m_iNbMoneyWin);
		return craftList;
	}

	public int GetQualityIncurrentLevel()
	{
		return this.m_iMansionQualityInCurrentLevel;
	}

	public int GetQualityMaxIncurrentLevel()
	{
		return this.m_iMansionQualityMaxInCurrentLevel;
	}
}
