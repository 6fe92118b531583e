/*
 * Mailbox storage that holds newspaper objects in one row of m_iMailSlot cells. It shows how full
 * it is as a percentage label, and it keeps a static flag saying whether any mailbox on the map
 * has a free cell. Add, remove and enable rerun both RefreshMailBoxSlotFree, which scans every
 * LETTER_BOX object, and RefreshMailBoxFullDisplay, which rewrites the label; disable reruns only
 * the flag. The label is taken from GUIProvider on enable and hidden and released on disable.
 * GetNewsPaperVictimList gathers the victims of every stored newspaper, and EmptyMailBox
 * deactivates and clears the newspapers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapFuncStorageMailbox : ObjectOnMapFuncStorage
{
	/// <summary>
	/// Shared by all mailboxes. It is true when at least one cell in any mailbox is empty.
	/// </summary>
	public static bool m_bMailBoxFreeSlot = false;

	private GameObject m_oMailBoxPercentageFilledText;

	public GameObject m_oMailBoxPercentageFilledPos;

	public int m_iMailSlot = 10;

	public override void OnEnable()
	{
		base.OnEnable();
		RefreshMailBoxSlotFree();
		// The label is fetched only when none is held and GUIProvider exists. Without GUIProvider
		// the percentage is never shown.
		if (m_oMailBoxPercentageFilledText == null && GUIProvider.m_sGUIProvider != null)
		{
			m_oMailBoxPercentageFilledText = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.GENT_TEXT);
			m_oMailBoxPercentageFilledText.transform.SetParent(m_oMailBoxPercentageFilledPos.transform, false);
			m_oMailBoxPercentageFilledText.transform.localPosition = Vector3.zero;
			m_oMailBoxPercentageFilledText.layer = m_oMailBoxPercentageFilledPos.layer;
			// Shown at half scale under the anchor. OnDisable sets the scale back to one before
			// dropping the reference.
			m_oMailBoxPercentageFilledText.transform.localScale = Vector3.one * 0.5f;
		}
		RefreshMailBoxFullDisplay();
	}

	public override void OnDisable()
	{
		base.OnDisable();
		RefreshMailBoxSlotFree();
		if (m_oMailBoxPercentageFilledText != null)
		{
			// Hides the label and restores its scale. Clearing the reference makes the next
			// OnEnable fetch a label again.
			m_oMailBoxPercentageFilledText.SetActive(false);
			m_oMailBoxPercentageFilledText.transform.localScale = Vector3.one;
			m_oMailBoxPercentageFilledText = null;
		}
	}

	public override void AddObject(ObjectOnMapMoving oObjectToStore)
	{
		base.AddObject(oObjectToStore);
		RefreshMailBoxSlotFree();
		RefreshMailBoxFullDisplay();
	}

	public override void RemoveObject(ObjectOnMapMoving oObjectToStore)
	{
		base.RemoveObject(oObjectToStore);
		RefreshMailBoxSlotFree();
		RefreshMailBoxFullDisplay();
	}

	public override Vector3 GetPositionInStorage(int i, int j)
	{
		if (GridMap.m_sGridMap != null)
		{
			// All cells share the centre of the linked object's grid cell, so i and j are ignored.
			return GridMap.m_sGridMap.GetCenterCell(m_oObjectOnMapLinked.m_oGridPosition);
		}
		return Vector3.zero;
	}

	public override void InitStoreCell()
	{
		// One row with m_iMailSlot columns, ten by default.
		m_oObjectOnMapStore = new ObjectOnMap[1, m_iMailSlot];
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				m_oObjectOnMapStore[i, j] = null;
			}
		}
	}

	public List<CharacterType> GetNewsPaperVictimList()
	{
		List<CharacterType> oVictims = new List<CharacterType>();
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				if (m_oObjectOnMapStore[i, j] != null)
				{
					// Each stored object is cast to ObjectOnMapNewspaper and its victims are
					// appended, so a victim named by two newspapers appears twice.
					oVictims.AddRange(((ObjectOnMapNewspaper)m_oObjectOnMapStore[i, j]).GetVictim());
				}
			}
		}
		return oVictims;
	}

	public void EmptyMailBox()
	{
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				if (m_oObjectOnMapStore[i, j] != null)
				{
					// Stored objects are deactivated, not destroyed.
					m_oObjectOnMapStore[i, j].gameObject.SetActive(false);
					m_oObjectOnMapStore[i, j] = null;
				}
			}
		}
		// After emptying, this mailbox has free space whenever it has any slot, so the flag is set
		// directly without scanning the other mailboxes.
		m_bMailBoxFreeSlot = m_iMailSlot != 0;
	}

	public static void RefreshMailBoxSlotFree()
	{
		// With no LETTER_BOX entry in the list, the method falls through to false.
		if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.LETTER_BOX))
		{
			List<ObjectOnMap> oMailBoxes = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.LETTER_BOX];
			foreach (ObjectOnMap current in oMailBoxes)
			{
				ObjectOnMapFuncStorageMailbox oMailBox = current.GetComponent<ObjectOnMapFuncStorageMailbox>();
				int length = oMailBox.m_oObjectOnMapStore.GetLength(0);
				for (int i = 0; i < length; i++)
				{
					int length2 = oMailBox.m_oObjectOnMapStore.GetLength(1);
					for (int j = 0; j < length2; j++)
					{
						if (oMailBox.m_oObjectOnMapStore[i, j] == null)
						{
							// Stops at the first empty cell in any mailbox. The false below is
							// reached only when every cell of every mailbox is full.
							m_bMailBoxFreeSlot = true;
							return;
						}
					}
				}
			}
		}
		m_bMailBoxFreeSlot = false;
	}

	public void RefreshMailBoxFullDisplay()
	{
		int iNbFilled = 0;
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				if (m_oObjectOnMapStore[i, j] != null)
				{
					iNbFilled++;
				}
			}
		}
		if (m_oMailBoxPercentageFilledText != null)
		{
			// Integer division truncates. For example, 3 of 10 slots gives 30%, and 1 of 3 would
			// give 33%.
			m_oMailBoxPercentageFilledText.GetComponent<TMPro.TextMeshProUGUI>().text = (iNbFilled * 100 / m_iMailSlot).ToString() + "%";
		}
	}
}
