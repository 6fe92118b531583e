/*
 * Builds a horizontal row of pooled item icons for a craft list, one per item type, plus an
 * optional time icon. Each icon can carry a quantity text. A DisplayType bit mask controls
 * alignment, spacing, scale, text placement, colors and overlays. When quantities are shown, the
 * component registers an inventory callback for every listed type. A change in the inventory then
 * rebuilds the whole row from the component's own copy of the list, using the settings of the last
 * call. Disabling the component returns the icons to their pool and unregisters the callbacks.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class CraftListGUI : MonoBehaviour
{
	/// <summary>
	/// The values are independent bits, combined with | and tested with &amp;. The long underlying
	/// type makes room for bits above 31.
	/// </summary>
	public enum DisplayType : long
	{
		HORIZONTAL_CENTERED = 1,
		HORIZONTAL_LEFT_ALIGN = 2,
		HORIZONTAL_RIGHT_ALIGN = 4,
		NO_OUTLINE = 8,
		DISPLAY_INVENTORY_QUANTITY = 32,
		TEXT_DARK = 16,
		HIDE_QUANTITY = 64,
		DISPLAY_TIME = 128,
		TEXT_RIGHT = 256,
		TEXT_CENTER = 512,
		IN_CRATE = 1024,
		HIDE_ICON_OVERLAY = 2048,
		INGAME = 4096,
		DISPLAY_INVENTORY_QUANTITY_LEFT = 8192,
		DISPLAY_TYPE_NAME = 16384,
		HIDE_LOCK = 32768,
		BIG = 65536,
		ICON = 1L << 17,
		NAME = 1L << 18,
		NEED = 1L << 19,
		NEED_4X = 1L << 20,
		PRODUCE = 1L << 21,
		HAVE = 1L << 22,
		QUALITY = 1L << 23,
		COMPARAISON = 1L << 24,
		COMPARE_MAP_INFO = 1L << 25,
		COMPARE_WAREHOUSE = 1L << 26,
		COST_IN_LICENSE = 1L << 27,
		DISPLAY_ICON = 1L << 28,
		DISPLAY_TEXT = 1L << 29,
		DISPLAY_TYPE_ICON = 1L << 30,
		DISPLAY_TYPE_INT = 1L << 31,
		HORIZONTAL_LEFT_TO_RIGHT_RESULT = 1L << 32,
		HORIZONTAL_PARENT_BY_LEFT = 1L << 33,
		VERTICAL_EXPORT_COST_TO_OTHER = 1L << 34,
		TOP_ALIGN = 1L << 35,
		OnlyObject = 1L << 36,
		PREVIEW_QUANTITY = 1L << 37,
		AVAILABLE_SHOP_QUANTITY = 1L << 38,
		SHOW_BAR = 1L << 39,
		SHOW_TYPE_QUANTITY_MEMORIZED = 1L << 40,
		TILE_COLOR = 1L << 41,
		WITH_ICON = 1L << 42,
		djICON = 1L << 43,
		djNAME = 1L << 44,
		djNB = 1L << 45,
	}

	/// <summary>
	/// These set the horizontal spacing between neighbouring icon centers. BIG takes priority over
	/// TEXT_RIGHT when both are set.
	/// </summary>
	const float F_DELTA_X = 30.0f;
	const float F_DELTA_X_TEXT_RIGHT = 30.0f;
	const float F_DELTA_X_BIG = 60.0f;

	static Color m_oColorTextDefault = Color.white;
	static Color m_oColorTextDark = Color.black;
	static Color m_oColorCantAfford = new Color(164.0f / 256.0f, 35.0f / 256.0f, 13.0f / 256.0f);

	/// <summary>
	/// A private copy of the costs, so callbacks and rebuilds do not depend on the caller's list
	/// object.
	/// </summary>
	CraftList			m_oCraftList = new CraftList();
	List<GameObject>	m_oIconList = new List<GameObject>();
	GameObject			m_oIconTime;

	/// <summary>
	/// Along with m_eLastDisplayType, this is kept so UpdateDisplayOnInventoryChange can repeat
	/// SetList with the same arguments.
	/// </summary>
	bool m_bCheckAfford = false;

	DisplayType m_eLastDisplayType;

	void OnEnable()
	{ 
		// Re-enabling starts with an empty flag set until SetList is called again.
		m_eLastDisplayType = 0;
	}

	void OnDisable()
	{ 
		ClearIcon();
		RemoveCallBack(m_oCraftList);
		m_oCraftList.Clear();
	}

	public void SetList(CraftList oCraftList, bool bCheckAfford = false, DisplayType eDisplayType = DisplayType.HORIZONTAL_CENTERED)
	{
		// Remove all the eventual callback from the current m_oCraftList
		RemoveCallBack(m_oCraftList);

		// RemoveCallBack runs first, while m_oCraftList still holds the entries it registered
		// callbacks for.
		m_eLastDisplayType = eDisplayType;

		oCraftList.CopyCostTo(m_oCraftList);
		m_bCheckAfford = bCheckAfford;

		// Callbacks exist only to refresh quantity texts, so they are skipped when quantities are
		// hidden.
		if ((eDisplayType & DisplayType.HIDE_QUANTITY) == 0)
		{
			// We have to re-add all the callback since we have a new list
			AddCallBack(m_oCraftList);
		}

		ClearIcon();

		int iListCount = oCraftList.m_oObjectOnMapTypeValueList.Count;

		if ((eDisplayType & DisplayType.DISPLAY_TIME) != 0)
		{
			// The time icon takes one extra slot in the row, so it counts toward the total width.
			iListCount++;
		}

		float fDeltaX = F_DELTA_X;

		if ((eDisplayType & DisplayType.TEXT_RIGHT) != 0)
		{
			fDeltaX = F_DELTA_X_TEXT_RIGHT;
		}

		if ((eDisplayType & DisplayType.BIG) != 0)
		{
			fDeltaX = F_DELTA_X_BIG;
		}

		// For three slots at a spacing of 30, the width is 60 and the centered origin is -30,
		// which places icons at -30, 0 and 30.
		float fWidth = (iListCount - 1) * fDeltaX;

		float fXOrigin = - (fWidth / 2); // For list of 1 element, center it, for list of 2 one at left and other at right. for more it will depend ...

		// Left align starts at 0 and extends right, while right align ends the last slot at 0.
		// Left align wins if both flags are set.
		if ((eDisplayType & DisplayType.HORIZONTAL_LEFT_ALIGN) != 0)
		{
			fXOrigin = 0;
		}
		else if ((eDisplayType & DisplayType.HORIZONTAL_RIGHT_ALIGN) != 0)
		{
			fXOrigin = -fWidth;
		}

		ObjectOnMapIcon.TextPosition eTextPosition = ObjectOnMapIcon.TextPosition.BOTTOM;

		if ((eDisplayType & DisplayType.TEXT_RIGHT) != 0)
		{
			eTextPosition = ObjectOnMapIcon.TextPosition.RIGHT;
		}

		// TEXT_CENTER is checked last, so it overrides TEXT_RIGHT.
		if ((eDisplayType & DisplayType.TEXT_CENTER) != 0)
		{
			eTextPosition = ObjectOnMapIcon.TextPosition.CENTER;
		}

		Error.Assert((eDisplayType & DisplayType.TEXT_CENTER) == 0 || !((eDisplayType & DisplayType.TEXT_CENTER) == (eDisplayType & DisplayType.TEXT_RIGHT)));

		foreach (KeyValuePair<ObjectOnMapType, int> oObjectOnMapTypeValuePair in oCraftList.m_oObjectOnMapTypeValueList)
		{
			// Icons come from a shared pool keyed by the item type's integer value.
			GameObject oIcon = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)oObjectOnMapTypeValuePair.Key, false);

			oIcon.transform.SetParent(this.transform, false);

			// The icon is first snapped onto this object, then shifted by fXOrigin in parent-local
			// space.
			oIcon.transform.position = this.transform.position;
			oIcon.transform.localPosition += new Vector3(fXOrigin, 0.0f);
			oIcon.transform.localScale = (eDisplayType & DisplayType.BIG) == 0 ? Vector3.one : new Vector3(1.8f, 1.8f, 1.8f);

			ObjectOnMapIcon oObjectOnMapIcon = oIcon.GetComponent<ObjectOnMapIcon>();
			oObjectOnMapIcon.SetObjectOnMapType(oObjectOnMapTypeValuePair.Key, (eDisplayType & DisplayType.HIDE_ICON_OVERLAY) == 0, (eDisplayType & DisplayType.HIDE_LOCK) == 0);

			// INGAME selects the in-game look; otherwise the GUI look is used.
			if ((eDisplayType & DisplayType.INGAME) == 0) // NOT in game ?
			{
				oObjectOnMapIcon.SetGUI();
			}
			else
			{
				oObjectOnMapIcon.SetInGame();
			}

			if ((eDisplayType & DisplayType.DISPLAY_TYPE_NAME) != 0)
			{
				oObjectOnMapIcon.AddTypeName();
			}

			if ((eDisplayType & DisplayType.HIDE_QUANTITY) == 0)
			{
				TextMeshProUGUI oTextMeshProUGUI = oObjectOnMapIcon.GetText(eTextPosition);

				oObjectOnMapIcon.DisplayText(eTextPosition);
				oTextMeshProUGUI.color = m_oColorTextDefault;

				if (bCheckAfford)
				{
					Error.Assert((eDisplayType & DisplayType.DISPLAY_INVENTORY_QUANTITY) == 0 || !((eDisplayType & DisplayType.DISPLAY_INVENTORY_QUANTITY) == (eDisplayType & DisplayType.DISPLAY_INVENTORY_QUANTITY_LEFT)));

					if ((eDisplayType & DisplayType.DISPLAY_INVENTORY_QUANTITY) != 0)
					{
						// Shows the count in inventory over the count needed, so 7 held against 5
						// needed gives "7/5".
						oTextMeshProUGUI.text = string.Format("{1}/{0}", oObjectOnMapTypeValuePair.Value, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(oObjectOnMapTypeValuePair.Key));
					}
					else if ((eDisplayType & DisplayType.DISPLAY_INVENTORY_QUANTITY_LEFT) != 0)
					{
						// Shows what would remain after paying, for example 7 - 5 = 2, or a
						// negative number when short.
						oTextMeshProUGUI.text = string.Format("{0}", Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(oObjectOnMapTypeValuePair.Key) - oObjectOnMapTypeValuePair.Value);
					}
					else
					{
						oTextMeshProUGUI.text = string.Format("{0}", oObjectOnMapTypeValuePair.Value);
					}

					SetTextDisplay(oTextMeshProUGUI, eDisplayType, Inventory.m_sInventory.CanAfford(oObjectOnMapTypeValuePair.Key, oObjectOnMapTypeValuePair.Value));
				}
				else
				{
					// Without an afford check, the text is always treated as affordable.
					oTextMeshProUGUI.text = oObjectOnMapTypeValuePair.Value.ToString();
					SetTextDisplay(oTextMeshProUGUI, eDisplayType, true);
				}
			}
			else
			{
				oObjectOnMapIcon.HideAllText();
			}

			// The crate overlay needs both the item data's in-crate setting and the IN_CRATE flag.
			if (ItemsDataBase.Instance.Rows[oObjectOnMapTypeValuePair.Key]._InCrate && (eDisplayType & DisplayType.IN_CRATE) != 0)
			{
				oObjectOnMapIcon.SetInCrate();
			}

			m_oIconList.Add(oIcon);

			// After the loop, fXOrigin points at the next free slot, which is where the time icon
			// goes.
			fXOrigin += fDeltaX;
		}
            
		if ((eDisplayType & DisplayType.DISPLAY_TIME) != 0)
		{
			if (GUIProvider.m_sGUIProvider != null)
			{
				m_oIconTime = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.ICON_TIME);

				m_oIconTime.transform.SetParent(this.transform, false);

				m_oIconTime.transform.position = this.transform.position + new Vector3(fXOrigin, 0.0f);
				m_oIconTime.transform.localScale = Vector3.one;


				ObjectOnMapIcon oObjectOnMapIcon = m_oIconTime.GetComponent<ObjectOnMapIcon>();

				TextMeshProUGUI oTextMeshProUGUI = oObjectOnMapIcon.GetText(eTextPosition);

				oObjectOnMapIcon.DisplayText(eTextPosition);


				// Splits the hours into whole days and the remaining hours. For example, 30.5
				// becomes "1 day 6.5 h", 48 becomes "2 days", and 0 becomes empty text.
				int iDay = (int)(oCraftList.m_fTimeInHour / 24);

				float fTimeInHourDisplay = oCraftList.m_fTimeInHour - (24 * iDay);

				if (fTimeInHourDisplay == 0)
				{
					if (iDay != 0)
					{
						oTextMeshProUGUI.text = string.Format("{0} {1}", iDay, ScriptLocalization.GUI_DAYS_SHORT);
					}
					else
					{
						oTextMeshProUGUI.text = string.Empty;
					}
				}
				else
                {
                    if (iDay != 0)
					{
						oTextMeshProUGUI.text = string.Format("{0} {1} {2:0.#} {3}", iDay, ScriptLocalization.GUI_DAYS_SHORT, fTimeInHourDisplay, ScriptLocalization.GUI_HOURS_SHORT);
					}
					else
					{
						oTextMeshProUGUI.text = string.Format("{0:0.#} {1}", fTimeInHourDisplay, ScriptLocalization.GUI_HOURS_SHORT);
					}
				}

				SetTextDisplay(oTextMeshProUGUI, eDisplayType, true);
			}
		}
	}

	/// <summary>
	/// The cannot-afford color takes priority over TEXT_DARK. The outline is 0.2 unless NO_OUTLINE
	/// is set.
	/// </summary>
	void SetTextDisplay(TextMeshProUGUI oText, DisplayType eDisplayType, bool bCanAfford)
	{
		if (!bCanAfford)
		{
			oText.color = m_oColorCantAfford;
		}
		else if ((eDisplayType & DisplayType.TEXT_DARK) != 0)
		{
			oText.color = m_oColorTextDark;
		}
		else
		{
			oText.color = m_oColorTextDefault;
		}

		if ((eDisplayType & DisplayType.NO_OUTLINE) != 0)
		{
			oText.outlineWidth = 0;
		}
		else
		{
			oText.outlineWidth = 0.2f;
		}
	}

	/// <summary>
	/// Icons go back to the pool only if the pool still exists, but the list is cleared either way.
	/// The time icon is just disabled.
	/// </summary>
	void ClearIcon()
	{
		if (ObjectOnMapIcons.m_sObjectOnMapIcons != null)
		{
			foreach (GameObject oIcon in m_oIconList)
			{
				ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(oIcon);
			}
		}

		m_oIconList.Clear();

		if (m_oIconTime != null)
		{
			m_oIconTime.SetActive(false);
			m_oIconTime = null;
		}
	}

	/// <summary>
	/// This guards RemoveCallBack so it unregisters only after AddCallBack has run, and it is reset
	/// once the callbacks are removed.
	/// </summary>
	bool m_bAddcallback = false;
	void AddCallBack(CraftList oCraftList)
	{
		if (Inventory.m_sInventory != null)
		{
			foreach (KeyValuePair<ObjectOnMapType, int> oObjectOnMapTypeValuePair in oCraftList.m_oObjectOnMapTypeValueList)
			{
				Inventory.m_sInventory.AddCallback(oObjectOnMapTypeValuePair.Key, UpdateDisplayOnInventoryChange);
			}
		}

		m_bAddcallback = true;
	}

	void RemoveCallBack(CraftList oCraftList)
	{
		if (Inventory.m_sInventory != null && m_bAddcallback)
		{
			foreach (KeyValuePair<ObjectOnMapType, int> oObjectOnMapTypeValuePair in oCraftList.m_oObjectOnMapTypeValueList)
			{
				Inventory.m_sInventory.RemoveCallback(oObjectOnMapTypeValuePair.Key, UpdateDisplayOnInventoryChange);
			}

			m_bAddcallback = false;
		}
	}

	/// <summary>
	/// Rebuilds the entire row from the stored copy and settings. The rebuild is skipped once the
	/// icon pool is gone.
	/// </summary>
	void UpdateDisplayOnInventoryChange()
	{
		if (ObjectOnMapIcons.m_sObjectOnMapIcons != null)
		{
			SetList(m_oCraftList, m_bCheckAfford, m_eLastDisplayType);
		}
	}
}
