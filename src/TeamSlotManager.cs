/*
 * Tracks how many team slots exist, saves that count, and on map load raises it to at least the
 * number of active monsters; setting m_iNbTotalSlot fires m_oSlotchangeCallback, whereas GetData
 * writes the backing field without it.
 */
using Newtonsoft.Json.Linq;

public class TeamSlotManager : Singleton<TeamSlotManager>, ISaveLoad
{
	public ToolExt.SimpleCallBack m_oSlotchangeCallback;

	public int m_iInternNbTotalSlot = 4;

	public int m_iNbTotalSlot
	{
		get
		{
			return m_iInternNbTotalSlot;
		}
		set
		{
			m_iInternNbTotalSlot = value;
			if (m_oSlotchangeCallback != null)
			{
				m_oSlotchangeCallback();
			}
		}
	}

	public void OnEnable()
	{
		if (MapManager.m_bIsMapLoaded)
		{
			Init();
		}
		else
		{
			MapManager.m_sOnMapLoaded += Init;
		}
	}

	public virtual void OnDisable()
	{
		MapManager.m_sOnMapLoaded -= Init;
	}

	/// <summary>
	/// Unsubscribes itself so it runs once per enable; with 6 active monsters and 4 slots, the
	/// total becomes 6.
	/// </summary>
	public virtual void Init()
	{
		if (Monster.m_sMonsterActiveList.Count > m_iNbTotalSlot)
		{
			m_iNbTotalSlot = Monster.m_sMonsterActiveList.Count;
		}
		MapManager.m_sOnMapLoaded -= Init;
	}

	public virtual void AddData(JObject oData)
	{
		oData["m_iNbTotalSlot"] = m_iInternNbTotalSlot;
	}

	public virtual void GetData(JObject oData)
	{
		JObjectExt.GetDataVerif(oData, "m_iNbTotalSlot", ref m_iInternNbTotalSlot);
	}

	public bool HasFreeSlot()
	{
		return Monster.m_sMonsterActiveList.Count < m_iNbTotalSlot;
	}
}
