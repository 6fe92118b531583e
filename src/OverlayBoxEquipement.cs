/*
 * Shows either the title and extra info of an equipped object, or a slot name with the empty-slot
 * text. While an object is shown, the box subscribes to that object's change event so the info
 * text stays current.
 */
using UnityEngine;
using TMPro;

public class OverlayBoxEquipement : OverlayBox
{
	public TextMeshProUGUI m_oObjectOnMapTitle;
	public TextMeshProUGUI m_oObjectOnMapInfo;
	
	private ObjectOnMap m_oObjectOnMap;
	
	public override void Awake()
	{
		base.Awake ();

		// Starts inactive. A hover target activates it later.
		gameObject.SetActive(false);
	}

	public void OnDisable()
	{
		if (m_oObjectOnMap!=null)
		{
			// Unsubscribing on disable stops a hidden box from reacting to changes on its last
			// object.
			m_oObjectOnMap.m_oExtraInfoChange -= UpdateObjectOnMapText;
		}
		m_oObjectOnMap=null;
	}

	public void SetEmptySlot (string sSlotName)
	{
		m_oObjectOnMapTitle.text = sSlotName;
		m_oObjectOnMapInfo.text = ScriptLocalization.EQUIPEMENT_SLOT_EMPTY;
	}

	public void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		// The previous object's handler is removed first, so only one object at a time drives the
		// text.
		if (m_oObjectOnMap!=null)
		{
			m_oObjectOnMap.m_oExtraInfoChange -= UpdateObjectOnMapText;
		}
		m_oObjectOnMap =oObjectOnMap;
		m_oObjectOnMap.m_oExtraInfoChange += UpdateObjectOnMapText;

		
		UpdateObjectOnMapText();
	}

	private void UpdateObjectOnMapText()
	{
		m_oObjectOnMapTitle.text = InfoManager.m_sInfoManager.GetTitle(m_oObjectOnMap);
		m_oObjectOnMapInfo.text = m_oObjectOnMap.GetExtraInfo();
	}
}
