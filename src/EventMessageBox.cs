/*
 * Extends the message box with event content: an optional craft list, a vertical list of pooled
 * choice buttons, an optional later button and special loot box layouts. StartMessageBox clears
 * the pooled choices and the craft list, runs the base setup, fills these parts from an event
 * config and finally calls its open callback. The last event config stays in
 * m_oMessageBoxConfigEvent, which the manager compares against when closing the box.
 * DisplayImpossible shows short-lived warning text that a coroutine fades out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class EventMessageBox : MessageBox
{
	public MessageBoxConfigEvent m_oMessageBoxConfigEvent;

	public class MessageBoxConfigEvent : MessageBoxConfig
	{
		public CraftList m_oCraftlist = new CraftList();
		public List<EventChoice> m_oChoiceList;
		public ToolExt.SimpleCallBack m_oOnLater;
		public ToolExt.SimpleCallBack m_oOnOpen;
		public SpecificEventUI m_oSpecificEventUI = SpecificEventUI.NO_SPECIFIC_UI;
		public List<CraftList> m_oLootBoxContain;
	}

	/// <summary>
	/// Every value other than NO_SPECIFIC_UI indexes m_oSpecicifvEventRoot, so that array's order
	/// must match this enum.
	/// </summary>
	public enum SpecificEventUI { NO_SPECIFIC_UI = -1, ONE_LOOT_BOX = 0, THREE_LOOT_BOX }

	public CraftListGUI m_oCraftListGUI;
	public PoolManager m_oChoicePool;
	public GameObject m_oAnchor;
	public TextMeshProUGUI m_oActionImpossibleText;

	private const float F_CHOICE_Y_MARGIN = 30;

	public GameObject m_oLaterButton;

	ToolExt.SimpleCallBack m_oOnLaterCallBack;

	public GameObject[] m_oSpecicifvEventRoot;


	private void OnEnable()
	{
		m_oActionImpossibleText.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		m_oChoicePool.FreeAll();
		m_oCraftListGUI.gameObject.SetActive(false);

		foreach (GameObject oGameObject in m_oSpecicifvEventRoot)
		{
			oGameObject.SetActive(false);
		}
	}

	public override void StartMessageBox(MessageBoxConfig oMessageBoxConfig)
	{
		m_oChoicePool.FreeAll();
		m_oCraftListGUI.gameObject.SetActive(false);
		base.StartMessageBox(oMessageBoxConfig);

		// Plain configs get only the base setup, and nothing below runs for them.
		if (oMessageBoxConfig is MessageBoxConfigEvent)
		{
			m_oMessageBoxConfigEvent = oMessageBoxConfig as MessageBoxConfigEvent;
			if (m_oMessageBoxConfigEvent.m_oCraftlist.IsEmpty() == false)
				AddCraftList(m_oMessageBoxConfigEvent.m_oCraftlist);
			if (m_oMessageBoxConfigEvent.m_oChoiceList != null)
				AddChoices(m_oMessageBoxConfigEvent.m_oChoiceList);

			m_oOnLaterCallBack = m_oMessageBoxConfigEvent.m_oOnLater;

			if (m_oLaterButton != null)
				m_oLaterButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_LATER) != 0);


			// All special roots are hidden first, so a root left active by the previous event does
			// not stay visible.
			foreach (GameObject oGameObject in m_oSpecicifvEventRoot)
			{
				oGameObject.SetActive(false);
			}

			if (m_oMessageBoxConfigEvent.m_oSpecificEventUI != SpecificEventUI.NO_SPECIFIC_UI)
				m_oSpecicifvEventRoot[(int)m_oMessageBoxConfigEvent.m_oSpecificEventUI].SetActive(true);

			if (m_oMessageBoxConfigEvent.m_oSpecificEventUI == SpecificEventUI.ONE_LOOT_BOX || m_oMessageBoxConfigEvent.m_oSpecificEventUI == SpecificEventUI.THREE_LOOT_BOX)
			{
				LootBoxUI[] oLootBoxUI = GetComponentsInChildren<LootBoxUI>();
				// Each loot box UI found among the children is paired by index with one entry of
				// m_oLootBoxContain.
				Error.Assert(oLootBoxUI.Length == m_oMessageBoxConfigEvent.m_oLootBoxContain.Count);
				for (int i = 0;i<oLootBoxUI.Length;i++)
				{
					oLootBoxUI[i].SetContain(m_oMessageBoxConfigEvent.m_oLootBoxContain[i]);
				}
			}

			if (m_oMessageBoxConfigEvent.m_oOnOpen != null)
				m_oMessageBoxConfigEvent.m_oOnOpen();
		}
	}

	private void AddCraftList(CraftList oCraftlist)
	{
		m_oCraftListGUI.gameObject.SetActive(true);
		m_oCraftListGUI.SetList(oCraftlist, false, CraftListGUI.DisplayType.HORIZONTAL_CENTERED);
	}

	void AddChoices(List<EventChoice> m_oChoiceList)
	{
		Vector3 iPosition = m_oAnchor.transform.position;
		int iIndex = 0;

		foreach (EventChoice oEventChoice in m_oChoiceList)
		{
			GameObject oGameObject = m_oChoicePool.GetFreeGameObject(0);

			EventChoiceItem oEventChoiceItem = oGameObject.GetComponent<EventChoiceItem>();
			oGameObject.transform.position = iPosition;
			oEventChoiceItem.SetChoice(iIndex, this, oEventChoice);
			// Each next choice moves down by twice the item height plus the margin. From y 100
			// with height 20, the next choice sits at 30.
			iPosition.y = iPosition.y - oEventChoiceItem.GetHeight()*2 - F_CHOICE_Y_MARGIN;
			iIndex++;
		}
	}

	/// <summary>
	/// Ignored once m_bButtonPushed is set. The callback is cleared after it runs, so it fires at
	/// most once per event.
	/// </summary>
	public void OnLater()
	{
		if (m_bButtonPushed == false )
		{
			if (m_oOnLaterCallBack != null)
			{
				m_oOnLaterCallBack();
				m_oOnLaterCallBack = null;
			}
			CloseMessageBox();
		}	
	}

	public override void SetIllustration(MessageBoxConfig oMessageBoxConfig)
	{
		// Only the first illustration is supported in this box.
		Error.Assert(oMessageBoxConfig.m_oSpriteIllustration2 == null);
		if (oMessageBoxConfig.m_oSpriteIllustration1 != null)
		{
			m_oImageIllustre1.gameObject.SetActive(true);
			m_oImageIllustre1.sprite = oMessageBoxConfig.m_oSpriteIllustration1;
		}
		else
		{
			m_oImageIllustre1.gameObject.SetActive(false);
		}
	}

	public void DisplayImpossible( string oTextImpossible )
	{
		m_oActionImpossibleText.gameObject.SetActive(true);
		m_oActionImpossibleText.text = oTextImpossible;
		StartCoroutine( FadeOut( m_oActionImpossibleText, 4 ) );
	}

	public IEnumerator FadeOut(TextMeshProUGUI oText, float fDuration)
	{
		float fDurationLeft = fDuration;
		while (fDurationLeft > 0)
		{
			fDurationLeft -= Time.deltaTime;
			// Alpha follows the share of time left. With 4 seconds, alpha is 0.75 after 1 second.
			oText.color = new Color(oText.color.r, oText.color.g, oText.color.b, fDurationLeft / fDuration);
			yield return null;
		}
		m_oActionImpossibleText.gameObject.SetActive(false);
	}
}
