/*
 * Fills the victim detail panel. SetVictim runs once per selected victim and fills the static
 * parts: the loot from the victim's head and body rows, and the label for its fear attitude. A
 * coroutine then refreshes the description, name and head sprite every half second. Awake
 * publishes the instance through a static field and hides the panel, and OnDestroy clears that
 * field.
 */
using System.Collections;
using System.Text;
using TMPro;
using UnityEngine;


public class VictimPanel : InGamePanel
{
	public static VictimPanel m_sVictimPanel;

	public TextMeshProUGUI m_oTextDescription;
	public TextMeshProUGUI m_oFoodProduce;
	public TextMeshProUGUI m_oScareBehave;
	public TextMeshProUGUI m_oName;
	public tk2dSprite m_oHeadSprite;

	private int m_iCoroutineID;

	public CraftListGUI m_oGUIList;



	public void Awake()
	{
		m_sVictimPanel = this;
		Hide();
	}

	public void OnDestroy()
	{
		m_sVictimPanel = null;
	}

	public void SetVictim(Victim oVictim)
	{
		CraftList oList = new CraftList();

		// Head and body loot are looked up through the character row's head type and body type.
		// Both are merged into one list.
		var headLoot = BodyDataBase.Instance.Rows[CharacterDataBase.Instance.Rows[oVictim.m_eCharacterType]._HeadType]._Loot;
		foreach (var item in headLoot)
		{
			// Each loot entry's second element is cast to ObjectOnMapType, and its first element
			// is passed as the other argument.
			oList.Add((ObjectOnMapType)item[1], item[0]);
		}

		var bodyLoot = BodyDataBase.Instance.Rows[CharacterDataBase.Instance.Rows[oVictim.m_eCharacterType]._BodyType]._Loot;
		foreach (var item in bodyLoot)
		{
			oList.Add((ObjectOnMapType)item[1], item[0]);
		}

		m_oGUIList.SetList(oList, false, CraftListGUI.DisplayType.HORIZONTAL_LEFT_ALIGN);

		m_oFoodProduce.text = ScriptLocalization.GUI_VICTIM_PRODUCE;
		// An attitude other than these three leaves the previous text in place.
		switch ((oVictim.m_oCharaterAI as VictimAI).m_eAfraidAttitude)
		{
			case VictimAI.AfraidAttitude.FREEZE:
				m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_FREZZE;
				break;
			case VictimAI.AfraidAttitude.RUN_AWAY:
				m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_RUN_AWWAY;
				break;
			case VictimAI.AfraidAttitude.FIGHT_BACK:
				m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_FIGHT;
				break;
		}
		StartCoroutine(RefreshVictimState(oVictim));
	}

	IEnumerator RefreshVictimState(Victim oVictim)
	{
		// Each call takes a new ID, and an older loop exits at its next check. Only the newest
		// SetVictim call keeps refreshing, within at most one 0.5-second wait.
		m_iCoroutineID++;
		int iCurrentCoroutineID = m_iCoroutineID;

		while (iCurrentCoroutineID == m_iCoroutineID)
		{
			StringBuilder oBuilder = new StringBuilder();

			if (oVictim.m_oDescription != LocalizeEnum.NO_TEXT)
			{
				oBuilder.AppendLine(ScriptLocalization.GeTerm(oVictim.m_oDescription));
			}

			m_oHeadSprite.SetSprite(oVictim.m_oCharacterDisplay.m_oHead.Collection, oVictim.m_oCharacterDisplay.m_oHead.spriteId);

			m_oTextDescription.text = oBuilder.ToString();
			m_oName.text = oVictim.GetName();
			yield return new WaitForSeconds(0.5f);
		}
	}
}
